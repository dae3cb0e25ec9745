// Stand-in for the three OpenCV members Module1 calls on cv::Mat (copy constructor, destructor
// and MatConstIterator::seek), over the Mat's 32-bit layout. u points to a 4-byte reference
// count taken with @new; a Mat whose u is 0 does not own its data.
using System;

namespace ASD_CPP2C;

internal partial class Module1
{
    internal static unsafe cv.Mat* CopyConstruct(cv.Mat* self, cv.Mat* m)
    {
        Buffer.MemoryCopy(m, self, 56, 56);
        // The count is a bare int, not OpenCV's shared data record.
        int* refcount = (int*)*(int*)((nint)m + 36);
        if (refcount != null)
        {
            *refcount += 1;
        }
        *(int*)((nint)self + 40) = (int)((nint)self + 8);
        *(int*)((nint)self + 44) = (int)((nint)self + 48);
        return self;
    }

    internal static unsafe void Destruct(cv.Mat* self)
    {
        int* refcount = (int*)*(int*)((nint)self + 36);
        if (refcount != null && --*refcount == 0)
        {
            // Data is freed directly with delete, not through an OpenCV allocator.
            int datastart = *(int*)((nint)self + 20);
            delete((void*)datastart, (uint)(*(int*)((nint)self + 24) - datastart));
            delete(refcount, 4u);
        }
        *(int*)((nint)self + 16) = 0;
        *(int*)((nint)self + 20) = 0;
        *(int*)((nint)self + 24) = 0;
        *(int*)((nint)self + 28) = 0;
        *(int*)((nint)self + 36) = 0;
        *(int*)((nint)self + 8) = 0;
        *(int*)((nint)self + 12) = 0;
    }

    internal static unsafe void seek(cv.MatConstIterator* it, int ofs, bool relative)
    {
        nint m = *(int*)it;
        int elemSize = *(int*)((nint)it + 4);
        int rows = *(int*)(m + 8);
        int cols = *(int*)(m + 12);
        int data = *(int*)(m + 16);
        int step = *(int*)(m + 48);
        if ((*(int*)m & 0x4000) != 0)
        {
            int start = data;
            int end = data + rows * cols * elemSize;
            int ptr = (relative ? *(int*)((nint)it + 8) : start) + ofs * elemSize;
            *(int*)((nint)it + 8) = ptr < start ? start : ptr > end ? end : ptr;
            *(int*)((nint)it + 12) = start;
            *(int*)((nint)it + 16) = end;
            return;
        }
        // Only the two-dimensional layout is handled here; OpenCV's seek also walks mats with more
        // dimensions.
        if (relative)
        {
            int offset = *(int*)((nint)it + 8) - data;
            ofs += offset / step * cols + offset % step / elemSize;
        }
        int y = ofs < 0 ? 0 : ofs / cols;
        int row = y >= rows ? rows - 1 : y;
        int sliceStart = data + row * step;
        int sliceEnd = sliceStart + cols * elemSize;
        *(int*)((nint)it + 12) = sliceStart;
        *(int*)((nint)it + 16) = sliceEnd;
        *(int*)((nint)it + 8) = ofs < 0 ? sliceStart : y >= rows ? sliceEnd : sliceStart + (ofs - y * cols) * elemSize;
    }
}
