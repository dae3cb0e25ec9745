/*
 * Exercises Module1 through hand-built native structs: each test zero-fills a block with
 * GlobalAlloc, writes or reads its fields at fixed byte offsets, and checks what the call left
 * there. The work buffer tests pair a path with a size above Alloc's last argument and expect a
 * file mapping (mode 1 in the short at 4). A size at or below that argument gives a memory block
 * (mode 2). They then switch between the two and free with and without deleting the file. Other
 * tests cover MiiGlobalAlloc, ImgBufNew, CopyData, CreateFolder with inline and heap strings, and
 * the aligned allocator.
 */
using System;
using System.IO;
using System.Text;
using ASD_CPP2C;
using MiiSaveRaw;

public unsafe class BuildTests
{
    [Fact]
    public void ImageScaleCodesDivideASizeIntoItsFractions()
    {
        // The codes act as divisors: 800 over them gives 800, 400, 200 and 100, each size half the
        // one before.
        uint size = 800;
        Assert.Equal(new uint[] { 800, 400, 200, 100 }, new[]
        {
            size / MiiRawImageFormat.imagescale_100, size / MiiRawImageFormat.imagescale_50,
            size / MiiRawImageFormat.imagescale_25, size / MiiRawImageFormat.imagescale_12_5,
        });
    }

    [Fact]
    public void WorkBufferAboveThresholdIsAFileMappingKeptUntilItGrows()
    {
        // 2112 bytes reach past the MiiMemBuf at 2098, whose 12 bytes end at 2110; zero in the
        // handles at 2054 and 2058 means nothing is open yet.
        FileBufferW* buffer = (FileBufferW*)Module1.GlobalAlloc(0x40, 2112);
        string path = Path.Combine(Path.GetTempPath(), "Alloc" + Guid.NewGuid().ToString("N"));
        fixed (char* szPath = path)
        {
            Assert.Equal(1, Module1.Alloc(buffer, szPath, 4096, 100));
            Assert.Equal(1, *(short*)((nint)buffer + 4));
            Assert.Equal(4096, new FileInfo(path).Length);
            int handle = *(int*)((nint)buffer + 2054);
            // A second Alloc of the same size keeps the open file handle, while a larger size
            // replaces it and grows the file to 8192 bytes.
            Assert.Equal(1, Module1.Alloc(buffer, szPath, 4096, 100));
            Assert.Equal(handle, *(int*)((nint)buffer + 2054));
            Assert.Equal(1, Module1.Alloc(buffer, szPath, 8192, 100));
            Assert.NotEqual(handle, *(int*)((nint)buffer + 2054));
            Assert.Equal(8192, new FileInfo(path).Length);
            Module1.Free(buffer, 0);
            // After Free without deleting, the file keeps its 8192 bytes, and a smaller mapping
            // leaves it at that size.
            Assert.Equal(1, Module1.Alloc(buffer, szPath, 4096, 100));
            Assert.Equal(8192, new FileInfo(path).Length);
            Module1.Free(buffer, 1);
        }
        Assert.False(File.Exists(path));
        Assert.Equal(0, *(short*)((nint)buffer + 4));
    }

    [Fact]
    public void WorkBufferAtThresholdIsAZeroedBlockReusedForEqualSize()
    {
        FileBufferW* buffer = (FileBufferW*)Module1.GlobalAlloc(0x40, 2112);
        Assert.Equal(1, Module1.Alloc(buffer, null, 100, 100));
        Assert.Equal(2, *(short*)((nint)buffer + 4));
        // The block pointer of the MiiMemBuf at 2102 is also the data pointer at 2062, and its 100
        // bytes start zeroed.
        int block = *(int*)((nint)buffer + 2102);
        Assert.Equal(block, *(int*)((nint)buffer + 2062));
        Assert.True(new Span<byte>((void*)block, 100).IndexOfAnyExcept((byte)0) < 0);
        Assert.Equal(1, Module1.Alloc(buffer, null, 100, 100));
        Assert.Equal(block, *(int*)((nint)buffer + 2102));
        // A larger size replaces the block and records 200 as the MiiMemBuf size at 2106.
        Assert.Equal(1, Module1.Alloc(buffer, null, 200, 1000));
        Assert.NotEqual(block, *(int*)((nint)buffer + 2102));
        Assert.Equal(200, *(int*)((nint)buffer + 2106));
        Module1.Free(buffer, 0);
        Assert.Equal(0, *(int*)((nint)buffer + 2098));

        string path = Path.Combine(Path.GetTempPath(), "Alloc" + Guid.NewGuid().ToString("N"));
        fixed (char* szPath = path)
        {
            // Alloc goes from memory to a file mapping and back, and again to a file, each time
            // setting the mode to match the case.
            Module1.Alloc(buffer, null, 100, 1000);
            Module1.Alloc(buffer, szPath, 4096, 100);
            Assert.Equal(1, Module1.Alloc(buffer, null, 200, 1000));
            Assert.Equal((2, 200), (*(short*)((nint)buffer + 4), *(int*)((nint)buffer + 2106)));
            Module1.Alloc(buffer, null, 5000, 10000);
            Assert.Equal(1, Module1.Alloc(buffer, szPath, 4500, 100));
            Assert.Equal((1, 4500L), (*(short*)((nint)buffer + 4), new FileInfo(path).Length));
            Module1.Free(buffer, 1);
        }
    }

    [Fact]
    public void WorkBufferInAMissingFolderFails()
    {
        FileBufferW* buffer = (FileBufferW*)Module1.GlobalAlloc(0x40, 2112);
        fixed (char* szPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), "file"))
        {
            Assert.Equal(0, Module1.Alloc(buffer, szPath, 4096, 100));
        }
    }

    [Fact]
    public void GlobalBuffersAndImageBuffersDescribeTheirBlock()
    {
        MiiMemBuf* mem = (MiiMemBuf*)Module1.GlobalAlloc(0x40, 12);
        Assert.True(Module1.MiiGlobalAlloc(mem, 100));
        Assert.NotEqual(0, *(int*)mem);
        Assert.Equal(*(int*)mem, *(int*)((nint)mem + 4));
        Assert.Equal(100, *(int*)((nint)mem + 8));
        Module1.MiiGlobalFree(mem);
        Assert.Equal(0L, *(long*)mem + *(int*)((nint)mem + 8));

        IMAGEBUF* image = (IMAGEBUF*)Module1.GlobalAlloc(0x40, 32);
        void** handle = (void**)Module1.GlobalAlloc(0x40, 8);
        // Row bytes of 32 exceed 10 pixels times 3 bytes, and the block spans 32 x 5 = 160 bytes,
        // so the stride, not the width, sets its size.
        Assert.True(Module1.ImgBufNew(image, handle, 10, 5, 24, 32));
        Assert.Equal(new[] { 24, 32, 10, 5 }, new[] { *(short*)image, *(int*)((nint)image + 4), *(int*)((nint)image + 8), *(int*)((nint)image + 12) });
        Assert.Equal(*(int*)handle, *(int*)((nint)image + 16));
        Assert.Equal(160, *(int*)((nint)image + 24) - *(int*)((nint)image + 16));
        // Rows of 65535 bytes over a height of 65536 ask for 4294901760 bytes, and ImgBufNew must
        // report failure.
        Assert.False(Module1.ImgBufNew(image, handle, 65535, 65536, 8, 65535));
        Assert.Equal(0, *(int*)handle);
    }

    [Fact]
    public void ImageBlockKeepsACopyFromItsOffsetAndEmptyBlocksAreSkipped()
    {
        CImgBlock* block = (CImgBlock*)Module1.GlobalAlloc(0x40, 20);
        byte* data = (byte*)Module1.GlobalAlloc(0x40, 8);
        for (int i = 0; i < 8; i++)
        {
            data[i] = (byte)(i + 1);
        }
        // A block whose byte count at 0 is zero gives 0. Then 3 bytes from offset 2 copy the
        // values 3, 4 and 5, and clearing data[2] afterwards shows the block holds its own copy.
        Assert.Equal(0, Module1.CopyData(block, data));
        *(int*)block = 3;
        *(long*)((nint)block + 8) = 2;
        Assert.Equal(1, Module1.CopyData(block, data));
        byte* copy = (byte*)*(int*)((nint)block + 16);
        data[2] = 0;
        Assert.Equal(new byte[] { 3, 4, 5 }, new Span<byte>(copy, 3).ToArray());
    }

    [Fact]
    public void CreateFolderTakesShortAndLongPathsAndRefusesAnExistingOne()
    {
        std.basic_string_char* shortPath = (std.basic_string_char*)Module1.GlobalAlloc(0x40, 24);
        byte[] text = Encoding.ASCII.GetBytes("/tmp/cf" + Guid.NewGuid().ToString("N").Substring(0, 6));
        // The 13-character path fits the 16 inline bytes, and capacity 15 keeps it in inline form,
        // since a heap buffer is assumed only from 16 up.
        text.CopyTo(new Span<byte>(shortPath, 16));
        *(int*)((nint)shortPath + 16) = text.Length;
        *(int*)((nint)shortPath + 20) = 15;
        Assert.Equal(1, Module1.CreateFolder(shortPath));
        Assert.Equal(0, Module1.CreateFolder(shortPath));
        Directory.Delete(Encoding.ASCII.GetString(text));

        std.basic_string_char* longPath = (std.basic_string_char*)Module1.GlobalAlloc(0x40, 24);
        string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        // Two spare bytes leave room for a trailing separator and the zero after it, which the
        // zero-filled block already supplies.
        byte* heap = (byte*)Module1.GlobalAlloc(0x40, (uint)folder.Length + 2);
        Encoding.ASCII.GetBytes(folder).CopyTo(new Span<byte>(heap, folder.Length));
        *(int*)longPath = (int)heap;
        *(int*)((nint)longPath + 16) = folder.Length;
        *(int*)((nint)longPath + 20) = folder.Length | 15;
        // Capacity length | 15 is at least 16 for a temp path followed by 32 hex digits, so the
        // pointer at 0 is read as the heap text.
        Assert.Equal(1, Module1.CreateFolder(longPath));
        Assert.True(Directory.Exists(folder));
        Directory.Delete(folder);
        heap[folder.Length] = (byte)'/';
        *(int*)((nint)longPath + 16) = folder.Length + 1;
        Assert.Equal(1, Module1.CreateFolder(longPath));
        Assert.True(Directory.Exists(folder));
        Directory.Delete(folder);
    }

    [Fact]
    public void AlignedBlockKeepsItsRawAddressBelowAndAWrappingSizeThrows()
    {
        byte* block = (byte*)Module1._Allocate_manually_vector_aligned(5000);
        // The heap's raw address sits in the 4 bytes just below the aligned block, which lies 4 to
        // 35 bytes above it on a 32-byte boundary.
        int raw = *(int*)(block - 4);
        Assert.Equal(0, (int)block % 32);
        Assert.InRange((int)block - raw, 4, 35);
        // A size this close to 2^32 wraps once the padding is added, so the call must throw rather
        // than hand back a short block.
        Assert.Throws<OutOfMemoryException>(() => Module1._Allocate_manually_vector_aligned(0xFFFFFFF0));
    }
}
