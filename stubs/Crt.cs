// Stand-in for the C runtime of the 32-bit process that hosts Module1: a heap that hands out
// memory below 2 GiB, so every address fits the module's 32-bit fields, and the few CRT calls
// the module makes.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace ASD_CPP2C;

internal partial class Module1
{
    private const nint HeapSize = 0x40000000;
    private static readonly object HeapLock = new object();
    private static readonly Dictionary<uint, Stack<nint>> FreeBlocks = new Dictionary<uint, Stack<nint>>();
    private static nint heapNext;
    private static nint heapEnd;

    [DllImport("libc", SetLastError = true)]
    private static extern nint mmap(nint addr, nuint length, int prot, int flags, int fd, nint offset);

    [DllImport("libc")]
    private static extern int munmap(nint addr, nuint length);

    /// <summary>
    /// Reserves the heap region at the first hint whose mapping ends below 0x80000000. Each block
    /// keeps its size in the 16 bytes in front of it; freed blocks wait for a request of that size.
    /// </summary>
    private static unsafe void* HeapAlloc(uint size)
    {
        lock (HeapLock)
        {
            // Unlike the CRT heap, one fixed region is reserved on first use and never grown or
            // released.
            if (heapEnd == 0)
            {
                for (nint hint = 0x10000000; hint + HeapSize <= 0x80000000 && heapEnd == 0; hint += 0x10000000)
                {
                    nint region = mmap(hint, (nuint)HeapSize, 3, 0x4022, -1, 0);
                    if (region == -1)
                    {
                        continue;
                    }
                    if (region + HeapSize > 0x80000000)
                    {
                        munmap(region, (nuint)HeapSize);
                        continue;
                    }
                    heapNext = region;
                    heapEnd = region + HeapSize;
                }
                if (heapEnd == 0)
                {
                    return null;
                }
            }
            nint block;
            if (FreeBlocks.TryGetValue(size, out Stack<nint> reuse) && reuse.Count != 0)
            {
                block = reuse.Pop();
            }
            else
            {
                nint bytes = ((nint)size + 31) & ~(nint)15;
                if (bytes > heapEnd - heapNext)
                {
                    return null;
                }
                block = heapNext + 16;
                heapNext += bytes;
                *(uint*)(block - 16) = size;
            }
            return (void*)block;
        }
    }

    internal static unsafe void* @new(uint size)
    {
        void* block = HeapAlloc(size);
        if (block == null)
        {
            throw new OutOfMemoryException();
        }
        return block;
    }

    /// <summary>
    /// The size argument is ignored, and the block is kept for reuse by the same size rather than
    /// released.
    /// </summary>
    internal static unsafe void delete(void* block, uint size)
    {
        if (block == null)
        {
            return;
        }
        lock (HeapLock)
        {
            uint recorded = *(uint*)((nint)block - 16);
            if (!FreeBlocks.TryGetValue(recorded, out Stack<nint> reuse))
            {
                reuse = new Stack<nint>();
                FreeBlocks[recorded] = reuse;
            }
            reuse.Push((nint)block);
        }
    }

    internal static unsafe void* memmove(void* dest, void* src, uint count)
    {
        Buffer.MemoryCopy(src, dest, count, count);
        return dest;
    }

    /// <summary>
    /// Errors return codes directly, without first calling the invalid parameter handler as the CRT
    /// does.
    /// </summary>
    internal static unsafe int wcscpy_s(char* dest, uint size, char* src)
    {
        if (dest == null || src == null)
        {
            return 22;
        }
        uint length = 0;
        while (src[length] != '\0')
        {
            length++;
        }
        if (length + 1 > size)
        {
            *dest = '\0';
            return 34;
        }
        Buffer.MemoryCopy(src, dest, (length + 1) * 2L, (length + 1) * 2L);
        return 0;
    }

    /// <summary>
    /// Throws a catchable exception, whereas the CRT function ends the process.
    /// </summary>
    internal static void _invalid_parameter_noinfo_noreturn()
    {
        throw new ArgumentException("invalid parameter");
    }
}
