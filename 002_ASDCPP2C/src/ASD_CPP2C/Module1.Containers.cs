using System;

namespace ASD_CPP2C
{
    // std::vector members: tidy, reserve, resize, insert and their errors.
    internal partial class Module1
    {
        internal static void aka()
        {
            throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
        }

        internal static void akd()
        {
            throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
        }

        internal static void akr()
        {
            throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
        }

        internal static void akw()
        {
            throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
        }

        internal static void agv()
        {
            throw new OutOfMemoryException("bad array new length");
        }

        internal static void bdf()
        {
            throw new ArgumentOutOfRangeException("_Pos", "invalid vector subscript");
        }

        internal unsafe static void ajz(std.ct* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void akb(std.cq* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void ake(std.cu* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void akg(std.cw* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void aki(std.cy* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void akj(std.cz* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void akm(std.dc* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void akn(std.dd* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void ako(std.cr* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void aks(std.cs* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void akx(std.cj* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void akz(std.de* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void ala(std.dg* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void bav(std.hf* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void baw(std.iy* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void bdg(std.jg* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void bfn(std.jk* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void akc(std.cq* self, uint _Newcapacity)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void akf(std.cu* self, uint _Newcapacity)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void aku(std.cs* self, uint _Newcapacity)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void aky(std.cj* self, uint _Newcapacity)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void bbm(std.hf* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void ark(std.dd* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void arx(std.dg* self, uint _Newsize, int* _Val)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void aoj(std.cj* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            throw new NotImplementedException();
        }

        internal unsafe static uint* bbn(uint* _Dest, uint _Count, std.ja* _Al)
        {
            throw new NotImplementedException();
        }

        internal unsafe static double* arm(double* _Dest, uint _Count, std.ee* _Al)
        {
            throw new NotImplementedException();
        }

        internal unsafe static int* asa(int* _Dest, uint _Count, int* _Val, std.ef* _Al)
        {
            throw new NotImplementedException();
        }

        internal unsafe static cv.Mat* aop(cv.Mat* _Dest, uint _Count, std.dx* _Al)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void arr(std.dd* self, uint _Newsize)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void asd(std.dg* self, uint _Newsize)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void amz(std.cz* self, uint _Whereptr, std.cg* _Val)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void ane(std.cj* self, uint _Whereptr, cv.Mat* _Val)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void bfr(std.jk* self, uint _Whereptr, cv.bc* _Pos, double* _Score, c.ae* _Extra)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void aiv(std.cz* self, std.cg* _Val)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void bih(std.cw* self, cv.bc* _Val)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void bgg(std.jl* self, std._Exact_args_t __unnamed000, cv.bc* _Pos, double* _Score, c.ae* _Extra)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void bgv(std.jl* _Left, std.jl* _Right)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void apn(cv.DMatch* _First, cv.DMatch* _Mid, cv.DMatch* _Last, std.ce _Pred)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void ahl(uint _Rep)
        {
            throw new NotImplementedException();
        }
    }
}
