/*
 * Wraps or copies a raw 8-, 24- or 32-bit pixel buffer into a Mat header, and counts where a
 * template Mat matches inside an image Mat. FindTemplate reads the header at the byte offsets
 * CV_Imgbuf2Mat_8U writes: rows at 8, cols at 12, data at 16, step at 48 and element size at 52. A
 * Mat filled there can be passed straight to the search. The search scores a coarse grid in
 * parallel and keeps grid peaks. It refines each peak locally, filters by the minimum score, and
 * then takes the best candidates greedily while rejecting overlapping ones.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ASD_CPP2C
{
    // Template matching: the image-buffer conversion and the search.
    internal partial class Module1
    {
        /// <summary>
        /// Describes an 8/24/32-bit image in the Mat as CV_8UC1/3/4 after releasing what it held:
        /// with bCopy the rows are copied into a continuous block the Mat owns (count 1), else the
        /// Mat uses lpImgSrc itself with step rowBytes and owns nothing.
        /// </summary>
        internal unsafe static bool CV_Imgbuf2Mat_8U(byte* lpImgSrc, int width, int height, int depth, int rowBytes, cv.Mat* mat, bool bCopy)
        {
            int type;
            int elemSize;
            int lineBytes;
            int step;
            byte* data;
            int* refcount;
            switch (depth)
            {
                case 8:
                    type = 0;
                    break;
                case 24:
                    type = 16;
                    break;
                case 32:
                    type = 24;
                    break;
                default:
                    return false;
            }
            if (lpImgSrc == null || width <= 0 || height <= 0)
            {
                return false;
            }
            // This runs only after both checks pass, so a rejected call returns false with the Mat
            // unchanged.
            Destruct(mat);
            elemSize = depth / 8;
            lineBytes = width * elemSize;
            refcount = null;
            if (bCopy)
            {
                // Rows are packed without padding. Example: width 10, depth 24, rowBytes 32,
                // height 4 gives lineBytes 30 and a 120-byte block. Row y is read from offset y*32
                // and written at y*30.
                data = (byte*)@new((uint)(lineBytes * height));
                for (int y = 0; y < height; y++)
                {
                    memmove(data + y * lineBytes, lpImgSrc + y * rowBytes, (uint)lineBytes);
                }
                // The count word exists only for the copy; the wrapping path keeps refcount null,
                // so nothing is freed later.
                refcount = (int*)@new(4u);
                *refcount = 1;
                step = lineBytes;
            }
            else
            {
                data = lpImgSrc;
                step = rowBytes;
            }
            *(int*)((byte*)mat + 0) = 0x42FF0000 | (step == lineBytes ? 0x4000 : 0) | type;
            *(int*)((byte*)mat + 4) = 2;
            *(int*)((byte*)mat + 8) = height;
            *(int*)((byte*)mat + 12) = width;
            *(int*)((byte*)mat + 16) = (int)data;
            *(int*)((byte*)mat + 20) = (int)data;
            *(int*)((byte*)mat + 24) = (int)(data + step * (height - 1) + lineBytes);
            *(int*)((byte*)mat + 28) = (int)(data + step * height);
            *(int*)((byte*)mat + 32) = 0;
            *(int*)((byte*)mat + 36) = (int)refcount;
            *(int*)((byte*)mat + 40) = (int)((byte*)mat + 8);
            *(int*)((byte*)mat + 44) = (int)((byte*)mat + 48);
            *(int*)((byte*)mat + 48) = step;
            *(int*)((byte*)mat + 52) = elemSize;
            return true;
        }

        /// <summary>
        /// Searches the image for the template (Mat at 72) and returns how many positions were taken,
        /// or -1 when either is empty or the template is larger. Scores are zero-mean normalised
        /// cross-correlations of gray values; a flat window or template scores 0. A position is too
        /// close to a taken one when it is nearer than half the template size on both axes.
        /// </summary>
        internal unsafe static int FindTemplate(CIpMatch* match, cv.Mat* image)
        {
            cv.Mat* templ = (cv.Mat*)((byte*)match + 72);
            int tRows = *(int*)((byte*)templ + 8);
            int tCols = *(int*)((byte*)templ + 12);
            int iRows = *(int*)((byte*)image + 8);
            int iCols = *(int*)((byte*)image + 12);
            if (*(int*)((byte*)templ + 16) == 0 || *(int*)((byte*)image + 16) == 0 || tRows > iRows || tCols > iCols)
            {
                return -1;
            }
            // Channel sums: the score does not change with the scale, so they stand for the channel mean.
            static int[] Gray(cv.Mat* m)
            {
                int rows = *(int*)((byte*)m + 8);
                int cols = *(int*)((byte*)m + 12);
                byte* data = (byte*)*(int*)((byte*)m + 16);
                int step = *(int*)((byte*)m + 48);
                int elemSize = *(int*)((byte*)m + 52);
                // Example: a 24-bit pixel with bytes 10, 20 and 30 gives 60, and an 8-bit pixel
                // keeps its value.
                int[] gray = new int[rows * cols];
                for (int y = 0; y < rows; y++)
                {
                    for (int x = 0; x < cols; x++)
                    {
                        byte* p = data + y * step + x * elemSize;
                        for (int c = 0; c < elemSize; c++)
                        {
                            gray[y * cols + x] += p[c];
                        }
                    }
                }
                return gray;
            }
            int[] t = Gray(templ);
            int[] img = Gray(image);
            long n = t.Length;
            long sumT = 0;
            long sumTT = 0;
            foreach (int v in t)
            {
                sumT += v;
                sumTT += (long)v * v;
            }
            // This is n squared times the template variance. It is 0 exactly when every template
            // value is equal, which makes Score return 0.
            long tVar = n * sumTT - sumT * sumT;
            double Score(int x, int y)
            {
                long sumI = 0;
                long sumII = 0;
                long sumTI = 0;
                for (int i = 0; i < tRows; i++)
                {
                    int row = (y + i) * iCols + x;
                    int tRow = i * tCols;
                    for (int j = 0; j < tCols; j++)
                    {
                        int v = img[row + j];
                        sumI += v;
                        sumII += v * v;
                        sumTI += t[tRow + j] * v;
                    }
                }
                long iVar = n * sumII - sumI * sumI;
                // The result is the Pearson correlation, in the range -1 to 1. A window identical
                // to the template, or any positive linear scaling of it, scores 1.
                return tVar == 0 || iVar == 0 ? 0d : (n * sumTI - sumT * sumI) / Math.Sqrt((double)tVar * iVar);
            }
            double scale = *(double*)((byte*)match + 32);
            // This is the grid step. Example: scale 0.25 gives (int)4.5 = 4, scale 0.3 gives
            // (int)3.83 = 3, and scale 0 gives 1, which scores every position.
            int k = scale == 0d ? 1 : (int)(1d / scale + 0.5);
            // These are the counts of valid top-left positions. Example: a 100-column image and a
            // 20-column template give w = 81.
            int w = iCols - tCols + 1;
            int h = iRows - tRows + 1;
            // This is a ceiling division so the last positions are covered. Example: w = 81 and k
            // = 4 give gw = 21, sampling x = 0 to 80.
            int gw = (w + k - 1) / k;
            int gh = (h + k - 1) / k;
            double[] grid = new double[gw * gh];
            int threads = *(int*)((byte*)match + 208);
            // A thread count of 0 means one per processor. Each gy writes only its own grid row,
            // so the parallel loop needs no locking.
            ParallelOptions options = new ParallelOptions { MaxDegreeOfParallelism = threads == 0 ? Environment.ProcessorCount : threads };
            Parallel.For(0, gh, options, gy =>
            {
                for (int gx = 0; gx < gw; gx++)
                {
                    grid[gy * gw + gx] = Score(gx * k, gy * k);
                }
            });
            double minScore = *(double*)((byte*)match + 48);
            List<(double score, int x, int y)> found = new List<(double score, int x, int y)>();
            for (int gy = 0; gy < gh; gy++)
            {
                for (int gx = 0; gx < gw; gx++)
                {
                    double best = grid[gy * gw + gx];
                    // A cell is a peak when no neighbour within one cell scores higher. Ties still
                    // count, so a plateau can yield several candidates, and the overlap test below
                    // removes them.
                    bool peak = true;
                    for (int ny = Math.Max(gy - 1, 0); ny <= Math.Min(gy + 1, gh - 1); ny++)
                    {
                        for (int nx = Math.Max(gx - 1, 0); nx <= Math.Min(gx + 1, gw - 1); nx++)
                        {
                            peak &= grid[ny * gw + nx] <= best;
                        }
                    }
                    if (!peak)
                    {
                        continue;
                    }
                    int bx = gx * k;
                    int by = gy * k;
                    // The refinement searches up to k-1 pixels either side of the grid point,
                    // clamped to valid positions. Example: k = 4 and gx = 2 give x from 5 to 11,
                    // and k = 1 checks only the point itself.
                    for (int y = Math.Max(gy * k - k + 1, 0); y <= Math.Min(gy * k + k - 1, h - 1); y++)
                    {
                        for (int x = Math.Max(gx * k - k + 1, 0); x <= Math.Min(gx * k + k - 1, w - 1); x++)
                        {
                            double score = Score(x, y);
                            if (score > best)
                            {
                                best = score;
                                bx = x;
                                by = y;
                            }
                        }
                    }
                    // The threshold is applied to the refined score, so a grid value below
                    // minScore can still pass after refinement.
                    if (best >= minScore)
                    {
                        found.Add((best, bx, by));
                    }
                }
            }
            // Sorting by descending score makes the greedy pass below keep the strongest of any
            // overlapping group.
            found.Sort((a, b) => b.score.CompareTo(a.score));
            uint maxPositions = *(uint*)((byte*)match + 40);
            List<(double score, int x, int y)> taken = new List<(double score, int x, int y)>();
            foreach ((double score, int x, int y) c in found)
            {
                // A maxPositions of 0 yields a count of 0.
                if (taken.Count >= maxPositions)
                {
                    break;
                }
                // Example: with a 20x10 template, a candidate 9 columns and 4 rows from a taken
                // one is rejected (18 < 20 and 8 < 10). One that is 10 columns away is kept.
                if (!taken.Exists(p => 2 * Math.Abs(c.x - p.x) < tCols && 2 * Math.Abs(c.y - p.y) < tRows))
                {
                    taken.Add(c);
                }
            }
            return taken.Count;
        }
    }
}
