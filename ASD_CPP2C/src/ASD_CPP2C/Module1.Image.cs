using System;
using System.Collections.Generic;

namespace ASD_CPP2C
{
    // Cached masks, the sharpening mask, the skew angle, deskew, RGB packing and ARP.
    internal partial class Module1
    {
        /// <summary>
        /// Frees a cached mask block taken with @new; its size is not known here, the heap keeps it.
        /// </summary>
        internal unsafe static void FreeMask(uint mask)
        {
            delete((void*)mask, 0u);
        }

        internal unsafe static uint GetMaskPixelCount(CIpMask* mask)
        {
            return *(uint*)((byte*)mask + 488) * *(uint*)((byte*)mask + 488);
        }

        /// <summary>
        /// Takes the band output buffer into the MiiMemBuf at 464: value(508) rows of dwWidth
        /// pixels of wDepth / 8 bytes. Depths other than 8, 24 and 32 return 0.
        /// </summary>
        internal unsafe static int AllocOutputBuffer(CIpMask* mask, uint dwWidth, ushort wDepth)
        {
            if (wDepth != 8 && wDepth != 24 && wDepth != 32)
            {
                return 0;
            }
            if (!MiiGlobalAlloc((MiiMemBuf*)((byte*)mask + 464), (int)(dwWidth * (uint)(wDepth / 8) * *(uint*)((byte*)mask + 508))))
            {
                return 0;
            }
            return 1;
        }

        internal unsafe static int CheckSigma(CIpMask* mask)
        {
            if (*(double*)((byte*)mask + 420) > 0.0)
            {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Unsharp mask with the box mean: out = pixel + gain(436) * (pixel - mean), the difference
        /// held within the limit (460). Window pixels outside the band take the nearest edge pixel.
        /// </summary>
        internal unsafe static int ApplyBoxMask(CIpMask* mask, byte* lpImgDataIn, uint dwWidth, uint dwHeight, uint dwRowBytes, ushort wDepth, int bImageEnd, byte** lpImgDataOut, uint* dwWOut, uint* dwHOut, uint* dwRowBytesOut)
        {
            int bpp;
            int rowBytesOut;
            byte* buffer;
            int size;
            int half;
            int limit;
            double gain;
            int sum;
            int pixel;
            byte* row;
            bpp = wDepth / 8;
            rowBytesOut = (int)dwWidth * bpp;
            buffer = (byte*)*(uint*)((byte*)mask + 468);
            if (buffer == null || (long)rowBytesOut * dwHeight > *(uint*)((byte*)mask + 472))
            {
                return 0;
            }
            size = *(int*)((byte*)mask + 488);
            half = *(int*)((byte*)mask + 492);
            limit = *(int*)((byte*)mask + 460);
            gain = *(double*)((byte*)mask + 436);
            for (int y = 0; y < (int)dwHeight; y++)
            {
                for (int x = 0; x < (int)dwWidth; x++)
                {
                    for (int c = 0; c < bpp; c++)
                    {
                        sum = 0;
                        for (int j = 0; j < size; j++)
                        {
                            row = lpImgDataIn + Math.Clamp(y + j - half, 0, (int)dwHeight - 1) * dwRowBytes;
                            for (int i = 0; i < size; i++)
                            {
                                sum += row[Math.Clamp(x + i - half, 0, (int)dwWidth - 1) * bpp + c];
                            }
                        }
                        pixel = lpImgDataIn[y * dwRowBytes + x * bpp + c];
                        buffer[y * rowBytesOut + x * bpp + c] = (byte)Math.Clamp(Math.Round(pixel + gain * Math.Min(Math.Max(pixel - (double)sum / *(int*)((byte*)mask + 376), -limit), limit)), 0, 255);
                    }
                }
            }
            *lpImgDataOut = buffer;
            *dwWOut = dwWidth;
            *dwHOut = dwHeight;
            *dwRowBytesOut = (uint)rowBytesOut;
            return 1;
        }

        /// <summary>
        /// Difference-of-Gaussians sharpening: detail = Gaussian mean with sigma(428) minus Gaussian
        /// mean with sigma(420) over the size x size window; out = pixel + gain(444) * detail, the
        /// detail held within the limit (460). Window pixels outside the band take the nearest edge
        /// pixel.
        /// </summary>
        internal unsafe static int ApplyDogMask(CIpMask* mask, byte* lpImgDataIn, uint dwWidth, uint dwHeight, uint dwRowBytes, ushort wDepth, int bImageEnd, byte** lpImgDataOut, uint* dwWOut, uint* dwHOut, uint* dwRowBytesOut)
        {
            int bpp;
            int rowBytesOut;
            byte* buffer;
            int size;
            int half;
            int limit;
            double gain;
            double sigmaNarrow;
            double sigmaWide;
            double[] narrow;
            double[] wide;
            double narrowSum;
            double wideSum;
            double detail;
            int pixel;
            byte* row;
            bpp = wDepth / 8;
            rowBytesOut = (int)dwWidth * bpp;
            buffer = (byte*)*(uint*)((byte*)mask + 468);
            if (buffer == null || (long)rowBytesOut * dwHeight > *(uint*)((byte*)mask + 472))
            {
                return 0;
            }
            size = *(int*)((byte*)mask + 488);
            half = *(int*)((byte*)mask + 492);
            limit = *(int*)((byte*)mask + 460);
            gain = *(double*)((byte*)mask + 444);
            sigmaWide = *(double*)((byte*)mask + 420);
            sigmaNarrow = *(double*)((byte*)mask + 428);
            narrow = new double[size * size];
            wide = new double[size * size];
            narrowSum = 0.0;
            wideSum = 0.0;
            for (int k = 0; k < size * size; k++)
            {
                double d2 = (k % size - half) * (k % size - half) + (k / size - half) * (k / size - half);
                narrow[k] = Math.Exp(-d2 / (2.0 * sigmaNarrow * sigmaNarrow));
                wide[k] = Math.Exp(-d2 / (2.0 * sigmaWide * sigmaWide));
                narrowSum += narrow[k];
                wideSum += wide[k];
            }
            for (int k = 0; k < size * size; k++)
            {
                narrow[k] = narrow[k] / narrowSum - wide[k] / wideSum;
            }
            for (int y = 0; y < (int)dwHeight; y++)
            {
                for (int x = 0; x < (int)dwWidth; x++)
                {
                    for (int c = 0; c < bpp; c++)
                    {
                        detail = 0.0;
                        for (int j = 0; j < size; j++)
                        {
                            row = lpImgDataIn + Math.Clamp(y + j - half, 0, (int)dwHeight - 1) * dwRowBytes;
                            for (int i = 0; i < size; i++)
                            {
                                detail += narrow[j * size + i] * row[Math.Clamp(x + i - half, 0, (int)dwWidth - 1) * bpp + c];
                            }
                        }
                        pixel = lpImgDataIn[y * dwRowBytes + x * bpp + c];
                        buffer[y * rowBytesOut + x * bpp + c] = (byte)Math.Clamp(Math.Round(pixel + gain * Math.Min(Math.Max(detail, -limit), limit)), 0, 255);
                    }
                }
            }
            *lpImgDataOut = buffer;
            *dwWOut = dwWidth;
            *dwHOut = dwHeight;
            *dwRowBytesOut = (uint)rowBytesOut;
            return 1;
        }

        /// <summary>
        /// Skew angle of a page: ink is a pixel whose channel mean is below 128. Each angle from -10
        /// to +10 degrees in 0.1 steps projects the ink onto lines of y - x * tan(angle); the angle
        /// with the largest sum of squared line counts wins, the one nearest 0 among equals, positive
        /// when lines fall to the right. Returns 0 for a page without ink or a depth other than 8, 24
        /// and 32.
        /// </summary>
        internal unsafe static int DetectSkewAngle(CIpImgPrc* processor, byte* image, uint dwWidth, uint dwHeight, uint dwRowBytes, ushort wDepth, float* fAng, int bSave)
        {
            int bpp;
            int gray;
            List<int> inkX;
            List<int> inkY;
            int offset;
            int[] counts;
            double slope;
            long score;
            long bestScore;
            int bestStep;
            if (wDepth != 8 && wDepth != 24 && wDepth != 32)
            {
                return 0;
            }
            bpp = wDepth / 8;
            inkX = new List<int>();
            inkY = new List<int>();
            for (int y = 0; y < (int)dwHeight; y++)
            {
                for (int x = 0; x < (int)dwWidth; x++)
                {
                    gray = 0;
                    for (int c = 0; c < bpp; c++)
                    {
                        gray += image[y * dwRowBytes + x * bpp + c];
                    }
                    if (gray < 128 * bpp)
                    {
                        inkX.Add(x);
                        inkY.Add(y);
                    }
                }
            }
            if (inkX.Count == 0)
            {
                return 0;
            }
            offset = (int)Math.Ceiling(dwWidth * Math.Tan(10.0 * Math.PI / 180.0)) + 1;
            counts = new int[dwHeight + 2 * offset];
            bestScore = -1;
            bestStep = 0;
            for (int step = -100; step <= 100; step++)
            {
                slope = Math.Tan(step * Math.PI / 1800.0);
                Array.Clear(counts);
                for (int k = 0; k < inkX.Count; k++)
                {
                    counts[(int)Math.Round(inkY[k] - inkX[k] * slope) + offset]++;
                }
                score = 0;
                foreach (int count in counts)
                {
                    score += (long)count * count;
                }
                if (score > bestScore || (score == bestScore && Math.Abs(step) < Math.Abs(bestStep)))
                {
                    bestScore = score;
                    bestStep = step;
                }
            }
            *fAng = bestStep / 10f;
            return 1;
        }

        internal unsafe static void Destruct(CAutoCropDeskew* self)
        {
        }

        internal unsafe static int StoreModelCode(CIpRgbPacking* packing, uint dwModelCode, uint dwModelCodeSub)
        {
            ((uint*)packing)[0] = dwModelCode;
            ((uint*)packing)[1] = dwModelCodeSub;
            return 1;
        }

        /// <summary>
        /// 1 when the image Mat at 60 holds data (its data field at 16 is set), else 0.
        /// </summary>
        internal unsafe static int HasImageData(CARP* self)
        {
            if (*(uint*)((byte*)self + 76) != 0)
            {
                return 1;
            }
            return 0;
        }
    }
}
