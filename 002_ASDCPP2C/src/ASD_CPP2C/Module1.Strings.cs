using System;

namespace ASD_CPP2C
{
    // std::string and basic_streambuf members.
    internal partial class Module1
    {
        internal unsafe static void alb(std.cg* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void alg(std.cg* self, std.cg* _Right)
        {
            throw new NotImplementedException();
        }

        internal unsafe static std.cg* ald(std.cg* self, sbyte* _Ptr, uint _Count)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void bgy(std.cg* self, std.cg* _Right)
        {
            throw new NotImplementedException();
        }

        internal unsafe static uint bci(char* _Haystack, uint _Hay_size, uint _Start_at, char* _Needle, uint _Needle_size, std.cc __unnamed005)
        {
            throw new NotImplementedException();
        }

        internal unsafe static sbyte* bvu(std.dm* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static sbyte* bvv(std.dm* self)
        {
            throw new NotImplementedException();
        }

        internal unsafe static void bvr(std.dm* self, int _Off)
        {
            throw new NotImplementedException();
        }
    }
}
