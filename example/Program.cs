// A short run of both parts: the raw format's version, then one image buffer for each scale.
using System;
using ASD_CPP2C;
using MiiSaveRaw;

// Prints the raw format version, then for each scale code builds a 24-bit IMAGEBUF of 640 x 480
// divided by that code and prints its size and byte count. It frees the block through the handle
// before the next pass, and a failed build ends the run with exit code 1.
Console.WriteLine($"MiiRawImageFormat {MiiRawImageFormat.MiiRawVerMajor}.{MiiRawImageFormat.MiiRawVerMinor}");
uint[] scales = { MiiRawImageFormat.imagescale_100, MiiRawImageFormat.imagescale_50, MiiRawImageFormat.imagescale_25, MiiRawImageFormat.imagescale_12_5 };
unsafe
{
    IMAGEBUF* image = (IMAGEBUF*)Module1.GlobalAlloc(0x40, 32);
    void** handle = (void**)Module1.GlobalAlloc(0x40, 8);
    foreach (uint scale in scales)
    {
        // Scale code 8 gives an 80 x 60 image with rows of 240 bytes.
        int width = (int)(640 / scale);
        int height = (int)(480 / scale);
        if (!Module1.ImgBufNew(image, handle, width, height, 24, width * 3))
        {
            Console.WriteLine($"1/{scale}: no memory");
            return 1;
        }
        int bytes = *(int*)((nint)image + 24) - *(int*)((nint)image + 16);
        Console.WriteLine($"1/{scale}: {*(int*)((nint)image + 8)} x {*(int*)((nint)image + 12)}, {bytes} bytes");
        Module1.GlobalFree((void*)*(int*)handle);
        *(int*)handle = 0;
    }
}
return 0;
