using System;

namespace ASD_CPP2C
{
    internal partial class Module1
    {
        /// <summary>
        /// Releases what Alloc set up: the mapping and file handles (deleting the file when
        /// bDeleteFile is nonzero) or the memory block, then clears the fields that describe them.
        /// </summary>
        internal unsafe static void Free(FileBufferW* buffer, int bDeleteFile)
        {
            uint mapping;
            uint file;
            mapping = *(uint*)((byte*)buffer + 2058);
            if (mapping != 0)
            {
                CloseHandle((void*)mapping);
            }
            file = *(uint*)((byte*)buffer + 2054);
            if (file != 0 && file != uint.MaxValue)
            {
                CloseHandle((void*)file);
                if (bDeleteFile != 0)
                {
                    DeleteFileW((char*)((byte*)buffer + 6));
                }
            }
            MiiGlobalFree((MiiMemBuf*)((byte*)buffer + 2098));
            *(int*)((byte*)buffer + 2054) = 0;
            *(int*)((byte*)buffer + 2058) = 0;
            *(int*)((byte*)buffer + 2062) = 0;
            *(long*)((byte*)buffer + 2082) = 0;
            *(int*)((byte*)buffer + 2094) = 0;
            *(short*)((byte*)buffer + 4) = 0;
        }

        /// <summary>
        /// Replaces the block held in *pdwBlock with a copy of the dwSize bytes at qwOffset into
        /// lpImgData. Returns 0 when no memory could be had.
        /// </summary>
        internal unsafe static int CopyImageBlock(uint dwSize, sbyte* lpImgData, ulong qwOffset, uint* pdwBlock)
        {
            void* block;
            if (*pdwBlock != 0)
            {
                delete((void*)*pdwBlock, dwSize);
                *pdwBlock = 0;
            }
            try
            {
                block = @new(dwSize);
            }
            catch (OutOfMemoryException)
            {
                return 0;
            }
            memmove(block, lpImgData + qwOffset, dwSize);
            *pdwBlock = (uint)block;
            return 1;
        }
    }
}
