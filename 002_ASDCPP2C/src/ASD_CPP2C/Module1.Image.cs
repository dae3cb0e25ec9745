using System;

namespace ASD_CPP2C
{
    // Cached masks, the sharpening mask, the skew angle, deskew, RGB packing and ARP.
    internal partial class Module1
    {
        internal unsafe static void bxt(uint mask)
        {
            throw new NotImplementedException();
        }

        internal unsafe static uint bdu(CIpMask* mask)
        {
            throw new NotImplementedException();
        }

        internal unsafe static int bds(CIpMask* mask, uint dwWidth, ushort wDepth)
        {
            throw new NotImplementedException();
        }

        internal unsafe static int bdt(CIpMask* mask)
        {
            throw new NotImplementedException();
        }

        internal unsafe static int bdw(CIpMask* mask, byte* lpImgDataIn, uint dwWidth, uint dwHeight, uint dwRowBytes, ushort wDepth, int bImageEnd, byte** lpImgDataOut, uint* dwWOut, uint* dwHOut, uint* dwRowBytesOut)
        {
            throw new NotImplementedException();
        }

        internal unsafe static int bdv(CIpMask* mask, byte* lpImgDataIn, uint dwWidth, uint dwHeight, uint dwRowBytes, ushort wDepth, int bImageEnd, byte** lpImgDataOut, uint* dwWOut, uint* dwHOut, uint* dwRowBytesOut)
        {
            throw new NotImplementedException();
        }

        internal unsafe static int bcz(CIpImgPrc* processor, byte* buffer1, uint dwWidth, uint dwHeight, uint dwRowBytes, ushort wDepth, float* fAng, int bSave)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void asl(CAutoCropDeskew* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static int bho(CIpRgbPacking* packing, uint dwModelCode, uint dwModelCodeSub)
        {
            throw new NotImplementedException();
        }

        internal unsafe static int aib(CARP* self)
        {
            throw new NotImplementedException();
        }
    }
}
