/*
 * Drives Module1's image-processing objects on hand-made buffers, setting and reading their fields
 * at fixed byte offsets. It checks that projection settings free both cached buffers and switch
 * flags. It checks that the sharpening mask passes, steepens or rejects a step edge by type and
 * depth, and that skew detection recovers the tilt of drawn lines. It also checks small behaviours
 * of the deskew, RGB packing and ARP objects.
 */
using System;
using ASD_CPP2C;

public unsafe class ImageTests
{
    [Fact]
    public void ProjectionSettingsReleaseBothCachedMasksAndSwitchBinaryChange()
    {
        byte* p = (byte*)Module1.GlobalAlloc(0x40, 132904);
        CImagePreProcess* process = (CImagePreProcess*)p;
        void* calibration = Module1.@new(1111), print = Module1.@new(1111);
        *(int*)(p + 1388) = (int)calibration;
        *(int*)(p + 1392) = (int)print;
        // SetProjection frees the buffers stored at bytes 1388 and 1392, nulls both fields and
        // sets the flag at 1372. A later 1111-byte allocation therefore gets one of them back.
        Module1.SetProjection(process, 0, 1, 200, 50);
        Assert.Equal((0, 0, 1), (*(int*)(p + 1388), *(int*)(p + 1392), *(int*)(p + 1372)));
        void* again = Module1.@new(1111);
        Assert.True(again == print || again == calibration);
        Module1.SetProjection(process, 0, 0, 200, 50);
        Assert.Equal(0, *(int*)(p + 1372));
        Module1.SetLossOutline(process, 1, 0);
        Assert.Equal(1, *(int*)(p + 132556));
        Module1.SetLossOutline(process, 0, 0);
        Assert.Equal(0, *(int*)(p + 132556));
        // Index 2 and index 3 map to separate Mats, while indices 0 and 1 both map to the Mat at
        // 132736.
        Assert.True(Module1.GetMat(process, 2) == p + 132792 && Module1.GetMat(process, 3) == p + 132848);
        Assert.True(Module1.GetMat(process, 1) == p + 132736 && Module1.GetMat(process, 0) == p + 132736);
    }

    /// <summary>
    /// A 16x6 8-bit band whose left eight columns hold left and right eight hold right: a vertical
    /// step edge.
    /// </summary>
    static byte* Band(int left, int right)
    {
        byte* band = (byte*)Module1.GlobalAlloc(0x40, 96);
        for (int i = 0; i < 96; i++)
        {
            band[i] = (byte)(i % 16 < 8 ? left : right);
        }
        return band;
    }

    static byte* Sharpen(CIpMask* mask, byte* band)
    {
        byte* o;
        uint w, h, rowBytes;
        // Applies the mask to a 16x6 band with 16-byte rows, and requires success with output
        // dimensions equal to the input's.
        Assert.Equal(1, Module1.ApplyMask(mask, band, 16, 6, 16, 8, 0, &o, &w, &h, &rowBytes));
        Assert.Equal((16u, 6u, 16u), (w, h, rowBytes));
        return o;
    }

    [Fact]
    public void SharpeningMaskPassesTypeZeroAndSteepensAStepEdge()
    {
        CIpMask* mask = (CIpMask*)Module1.GlobalAlloc(0x40, 512);
        byte* edge = Band(50, 200);
        Assert.Equal(1, Module1.InitMask(mask, 16, 8, 0, 9, 4));
        // Type 0 returns the input buffer itself instead of a new one.
        Assert.True(Sharpen(mask, edge) == edge);
        Module1.InitMask(mask, 16, 8, 1, 9, 4);
        byte* o = Sharpen(mask, Band(100, 100));
        Assert.True(new Span<byte>(o, 96).IndexOfAnyExcept((byte)100) < 0);
        o = Sharpen(mask, edge);
        // On the last row, type 1 overshoots beside the step, clamping to 0 and 255, while the
        // band ends keep 50 and 200.
        Assert.Equal(new byte[] { 50, 0, 255, 200 }, new[] { o[80], o[87], o[88], o[95] });
    }

    [Fact]
    public void SharpeningMaskRulesLimitGaussianTypeAndDepth()
    {
        CIpMask* mask = (CIpMask*)Module1.GlobalAlloc(0x40, 512);
        byte* edge = Band(50, 200);
        Module1.InitMask(mask, 16, 8, 2, 9, 4);
        Module1.SetUnsharpParam(mask, 1.0, 5);
        byte* o = Sharpen(mask, edge);
        // Type 2 with SetUnsharpParam(1.0, 5) gives a milder overshoot: 45 and 205.
        Assert.Equal(new byte[] { 45, 205 }, new[] { o[7], o[8] });
        uint w, h, rowBytes;
        // With a height of 17, ApplyMask returns 0.
        Assert.Equal(0, Module1.ApplyMask(mask, edge, 16, 17, 16, 8, 0, &o, &w, &h, &rowBytes));
        Module1.InitMask(mask, 16, 8, 3, 9, 4);
        Assert.Equal(1, Module1.SetGaussParam(mask, 2.0, 1.0, 1280));
        o = Sharpen(mask, edge);
        // Type 3 with Gaussian parameters still overshoots at the edge and leaves both row ends
        // unchanged.
        Assert.True(o[7] < 50 && o[8] > 200 && o[0] == 50 && o[15] == 200);
        Module1.InitMask(mask, 16, 8, 7, 9, 4);
        // Type 7 is rejected when applied, and InitMask returns 0 when its second argument is 16
        // instead of 8.
        Assert.Equal(0, Module1.ApplyMask(mask, edge, 16, 6, 16, 8, 0, &o, &w, &h, &rowBytes));
        Assert.Equal(0, Module1.InitMask(mask, 16, 16, 1, 9, 4));
    }

    [Fact]
    public void SkewAngleOfTiltedLinesIsFoundAndABlankPageHasNone()
    {
        byte* page = (byte*)Module1.GlobalAlloc(0x40, 120000);
        float angle;
        foreach (double degrees in new[] { 3.0, -2.0 })
        {
            new Span<byte>(page, 120000).Fill(255);
            // Draws eight black lines, at rows 40 to 250 in steps of 30, across a white 400x300
            // page, each tilted by degrees.
            for (int y0 = 40; y0 < 260; y0 += 30)
            {
                for (int x = 0; x < 400; x++)
                {
                    page[(y0 + (int)Math.Round(x * Math.Tan(degrees * Math.PI / 180))) * 400 + x] = 0;
                }
            }
            // The angle found must be within 0.2 degrees of the drawn tilt, for both signs.
            Assert.Equal(1, Module1.GetSkewAngle(null, page, 400, 300, 400, 8, &angle, 128, 0));
            Assert.InRange(angle, degrees - 0.2, degrees + 0.2);
        }
        // A depth of 16 is refused, and so is a blank page.
        Assert.Equal(0, Module1.GetSkewAngle(null, page, 400, 300, 400, 16, &angle, 128, 0));
        new Span<byte>(page, 120000).Fill(255);
        Assert.Equal(0, Module1.GetSkewAngle(null, page, 400, 300, 400, 8, &angle, 128, 0));
        for (int y = 50; y < 250; y++)
        {
            // A single vertical line yields a found angle of exactly 0.
            page[y * 400 + 200] = 0;
        }
        Assert.Equal(1, Module1.GetSkewAngle(null, page, 400, 300, 400, 8, &angle, 128, 0));
        Assert.Equal(0f, angle);
    }

    [Fact]
    public void DeskewTurnsAPointByAQuarterAndIsDeletedByItsDeletingDestructor()
    {
        CAutoCropDeskew* deskew = (CAutoCropDeskew*)Module1.@new(192);
        float x = 1, y = 0;
        // Rotating (1,0) by 90 about the origin gives (0,1), to within float error.
        Assert.Equal(1, Module1.RotatePoint(deskew, 0, 0, 0, 0, 90, &x, &y));
        Assert.InRange(x, -1e-6f, 1e-6f);
        Assert.InRange(y, 1 - 1e-6f, 1 + 1e-6f);
        Module1.SetAutoLevel(deskew, 0.1f, 2.5f, 30, (EAutoLevel)2);
        // The auto-level mode is stored at int 15.
        Assert.Equal(2, ((int*)deskew)[15]);
        Module1.SetRotateMirror(deskew, 90, 1);
        Module1.SetMethod(deskew, 3);
        Assert.Equal(1, Module1.Reset(deskew));
        // Reset clears the short at byte 56 and ints 12 and 13.
        Assert.Equal((0, 0, 0), (*(short*)((byte*)deskew + 56), ((int*)deskew)[12], ((int*)deskew)[13]));
        // DeletingDestruct frees the object, so the next 192-byte allocation returns it; a null
        // argument is also accepted.
        Module1.DeletingDestruct(deskew);
        Assert.True(Module1.@new(192) == deskew);
        Module1.DeletingDestruct(null);
    }

    [Fact]
    public void RgbPackingKeepsTheModelCodesAndItsInfoClears()
    {
        uint* packing = (uint*)Module1.GlobalAlloc(0x40, 8);
        // SetModel stores both codes unchanged in the two uints.
        Assert.Equal(1, Module1.SetModel((CIpRgbPacking*)packing, 0x5120, 7));
        Assert.Equal((0x5120u, 7u), (packing[0], packing[1]));
        float* info = (float*)Module1.@new(32);
        new Span<float>(info, 8).Fill(1.5f);
        // Construct returns its argument and zeroes all eight floats.
        Assert.True(Module1.Construct((stPackingInfo*)info) == info);
        Assert.True(new Span<float>(info, 8).IndexOfAnyExcept(0f) < 0);
    }

    [Fact]
    public void ArpHasAnImageOnlyWhileItsMatHoldsData()
    {
        byte* arp = (byte*)Module1.GlobalAlloc(0x40, 116);
        Assert.Equal(0, Module1.HasImage((CARP*)arp));
        // The Mat lives at byte 60. Zeroed, it has no data, so HasImage is 0; after a 2x6 header
        // with data and a refcount is filled in, it is 1, and Destruct takes it back to 0.
        int* mat = (int*)(arp + 60);
        int data = (int)Module1.@new(12);
        int* refcount = (int*)Module1.@new(4);
        *refcount = 1;
        mat[2] = 2;
        mat[3] = 6;
        mat[4] = mat[5] = data;
        mat[6] = mat[7] = data + 12;
        mat[9] = (int)refcount;
        Assert.Equal(1, Module1.HasImage((CARP*)arp));
        Module1.Destruct((CARP*)arp);
        Assert.Equal(0, Module1.HasImage((CARP*)arp));
    }
}
