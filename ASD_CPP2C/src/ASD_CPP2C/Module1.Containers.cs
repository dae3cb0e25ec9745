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

        /// <summary>
        /// Frees vector storage of _Bytes bytes: storage of 4096 bytes or more came from aok, so the
        /// block to free is the raw address aok kept just below _Ptr.
        /// </summary>
        internal unsafe static void _Deallocate(void* _Ptr, uint _Bytes)
        {
            if (_Bytes >= 4096)
            {
                _Ptr = (void*)*((int*)_Ptr - 1);
            }
            delete(_Ptr, _Bytes);
        }

        /// <summary>
        /// Tidy: frees the storage and clears first, last and end. The tidies of the other vectors
        /// whose elements need no destructor are the same code and forward here; akj and akx
        /// destroy the strings or Mats first.
        /// </summary>
        internal unsafe static void ajz(std.ct* self)
        {
            int first;
            first = *((int*)self + 0);
            if (first != 0)
            {
                _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
                *((int*)self + 0) = 0;
                *((int*)self + 1) = 0;
                *((int*)self + 2) = 0;
            }
        }

        internal unsafe static void akb(std.cq* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void ake(std.cu* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void akg(std.cw* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void aki(std.cy* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void akj(std.cz* self)
        {
            int current;
            for (current = *((int*)self + 0); current != *((int*)self + 1); current += 24)
            {
                alb((std.cg*)current);
            }
            ajz((std.ct*)self);
        }

        internal unsafe static void akm(std.dc* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void akn(std.dd* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void ako(std.cr* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void aks(std.cs* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void akx(std.cj* self)
        {
            amf(self, (cv.Mat*)*((int*)self + 0), (cv.Mat*)*((int*)self + 1));
            ajz((std.ct*)self);
        }

        internal unsafe static void akz(std.de* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void ala(std.dg* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void bav(std.hf* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void baw(std.iy* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void bdg(std.jg* self)
        {
            ajz((std.ct*)self);
        }

        internal unsafe static void bfn(std.jk* self)
        {
            ajz((std.ct*)self);
        }

        /// <summary>
        /// Reserve: new storage of exactly _Newcapacity elements; the elements move into it and the
        /// old storage is freed. akf and aku do the same for their element sizes.
        /// </summary>
        internal unsafe static void akc(std.cq* self, uint _Newcapacity)
        {
            int first;
            int last;
            cv.ec* newvec;
            newvec = aln((std.eb*)self, _Newcapacity);
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            memmove(newvec, (void*)first, (uint)(last - first));
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first;
            *((int*)self + 2) = (int)((byte*)newvec + _Newcapacity * 16);
        }

        internal unsafe static void akf(std.cu* self, uint _Newcapacity)
        {
            int first;
            int last;
            cv.bd* newvec;
            newvec = als((std.ed*)self, _Newcapacity);
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            memmove(newvec, (void*)first, (uint)(last - first));
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first;
            *((int*)self + 2) = (int)((byte*)newvec + _Newcapacity * 8);
        }

        internal unsafe static void aku(std.cs* self, uint _Newcapacity)
        {
            int first;
            int last;
            cv.DMatch* newvec;
            newvec = amc((std.dw*)self, _Newcapacity);
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            memmove(newvec, (void*)first, (uint)(last - first));
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first;
            *((int*)self + 2) = (int)((byte*)newvec + _Newcapacity * 16);
        }

        /// <summary>
        /// Reserve for Mats: each Mat is copied into the new storage (ccc) and the old one destroyed.
        /// </summary>
        internal unsafe static void aky(std.cj* self, uint _Newcapacity)
        {
            int first;
            int last;
            int current;
            cv.Mat* newvec;
            newvec = amg((std.dx*)self, _Newcapacity);
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            for (current = first; current != last; current += 56)
            {
                ccc((cv.Mat*)((int)newvec + current - first), (cv.Mat*)current);
            }
            amf(self, (cv.Mat*)first, (cv.Mat*)last);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first;
            *((int*)self + 2) = (int)((byte*)newvec + _Newcapacity * 56);
        }

        /// <summary>
        /// Resize past capacity: storage of growth(_Newsize) elements, the new tail filled, the old
        /// elements moved in front of it, the old storage freed. ark and arx do the same.
        /// </summary>
        internal unsafe static void bbm(std.hf* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            int first;
            int last;
            uint newcapacity;
            uint* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            newcapacity = bbr(self, _Newsize);
            newvec = bbs((std.ja*)self, newcapacity);
            bbn((uint*)((byte*)newvec + (last - first)), _Newsize - (uint)(last - first >> 2), (std.ja*)self);
            bbt((uint*)first, (uint*)last, newvec, (std.ja*)self);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)(newvec + _Newsize);
            *((int*)self + 2) = (int)(newvec + newcapacity);
        }

        internal unsafe static void ark(std.dd* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            int first;
            int last;
            uint newcapacity;
            double* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            newcapacity = arq(self, _Newsize);
            newvec = arj((std.ee*)self, newcapacity);
            arm((double*)((byte*)newvec + (last - first)), _Newsize - (uint)(last - first >> 3), (std.ee*)self);
            arw((double*)first, (double*)last, newvec, (std.ee*)self);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)(newvec + _Newsize);
            *((int*)self + 2) = (int)(newvec + newcapacity);
        }

        internal unsafe static void arx(std.dg* self, uint _Newsize, int* _Val)
        {
            int first;
            int last;
            uint newcapacity;
            int* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            newcapacity = aru(self, _Newsize);
            newvec = arv((std.ef*)self, newcapacity);
            asa((int*)((byte*)newvec + (last - first)), _Newsize - (uint)(last - first >> 2), _Val, (std.ef*)self);
            arz((int*)first, (int*)last, newvec, (std.ef*)self);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)(newvec + _Newsize);
            *((int*)self + 2) = (int)(newvec + newcapacity);
        }

        internal unsafe static void aoj(std.cj* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            int first;
            int last;
            int current;
            uint newcapacity;
            cv.Mat* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            newcapacity = anx(self, _Newsize);
            newvec = amg((std.dx*)self, newcapacity);
            aop((cv.Mat*)((int)newvec + last - first), _Newsize - (uint)((last - first) / 56), (std.dx*)self);
            for (current = first; current != last; current += 56)
            {
                ccc((cv.Mat*)((int)newvec + current - first), (cv.Mat*)current);
            }
            amf(self, (cv.Mat*)first, (cv.Mat*)last);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)((byte*)newvec + _Newsize * 56);
            *((int*)self + 2) = (int)((byte*)newvec + newcapacity * 56);
        }

        internal unsafe static uint* bbn(uint* _Dest, uint _Count, std.ja* _Al)
        {
            for (; _Count != 0; _Count--)
            {
                *_Dest = 0;
                _Dest++;
            }
            return _Dest;
        }

        internal unsafe static double* arm(double* _Dest, uint _Count, std.ee* _Al)
        {
            for (; _Count != 0; _Count--)
            {
                *_Dest = 0;
                _Dest++;
            }
            return _Dest;
        }

        internal unsafe static int* asa(int* _Dest, uint _Count, int* _Val, std.ef* _Al)
        {
            for (; _Count != 0; _Count--)
            {
                *_Dest = *_Val;
                _Dest++;
            }
            return _Dest;
        }

        /// <summary>
        /// Builds _Count empty Mats at _Dest: flags 0x42FF0000, all else zero, with size.p and
        /// step.p pointing into each Mat.
        /// </summary>
        internal unsafe static cv.Mat* aop(cv.Mat* _Dest, uint _Count, std.dx* _Al)
        {
            int i;
            for (; _Count != 0; _Count--)
            {
                for (i = 1; i < 14; i++)
                {
                    *((int*)_Dest + i) = 0;
                }
                *((int*)_Dest + 0) = 1124007936;
                *((int*)_Dest + 10) = (int)((byte*)_Dest + 8);
                *((int*)_Dest + 11) = (int)((byte*)_Dest + 48);
                _Dest = (cv.Mat*)((byte*)_Dest + 56);
            }
            return _Dest;
        }

        /// <summary>
        /// Assign past capacity: the capacity is grown from the old one, then the old storage is
        /// released and a fresh empty buffer of that capacity taken.
        /// </summary>
        internal unsafe static void arr(std.dd* self, uint _Newsize)
        {
            uint newcapacity;
            newcapacity = arq(self, _Newsize);
            akn(self);
            ari(self, newcapacity);
        }

        internal unsafe static void asd(std.dg* self, uint _Newsize)
        {
            uint newcapacity;
            newcapacity = aru(self, _Newsize);
            ala(self);
            ase(self, newcapacity);
        }

        /// <summary>
        /// Insert into a full vector: storage of growth(size + 1) elements, the new element copied
        /// to its place first, then the old strings moved (relocated) around it and the old storage
        /// freed. ane and bfr do the same for Mats and match results.
        /// </summary>
        internal unsafe static void amz(std.cz* self, uint _Whereptr, std.cg* _Val)
        {
            int first;
            int last;
            int whereoff;
            uint newcapacity;
            std.cg* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            if ((uint)((last - first) / 24) == 178956970)
            {
                agv();
            }
            newcapacity = anu(self, (uint)((last - first) / 24) + 1);
            newvec = anv((std.du*)self, newcapacity);
            whereoff = (int)_Whereptr - first;
            alc((std.cg*)((byte*)newvec + whereoff));
            alg((std.cg*)((byte*)newvec + whereoff), _Val);
            memmove(newvec, (void*)first, (uint)whereoff);
            memmove((byte*)newvec + whereoff + 24, (void*)_Whereptr, (uint)(last - (int)_Whereptr));
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first + 24;
            *((int*)self + 2) = (int)((byte*)newvec + newcapacity * 24);
        }

        internal unsafe static void ane(std.cj* self, uint _Whereptr, cv.Mat* _Val)
        {
            int first;
            int last;
            int current;
            uint newcapacity;
            cv.Mat* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            if ((uint)((last - first) / 56) == 76695844)
            {
                akw();
            }
            newcapacity = anx(self, (uint)((last - first) / 56) + 1);
            newvec = amg((std.dx*)self, newcapacity);
            ccc((cv.Mat*)((int)newvec + (int)_Whereptr - first), _Val);
            for (current = first; current != last; current += 56)
            {
                ccc((cv.Mat*)((int)newvec + current - first + (current < (int)_Whereptr ? 0 : 56)), (cv.Mat*)current);
            }
            amf(self, (cv.Mat*)first, (cv.Mat*)last);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first + 56;
            *((int*)self + 2) = (int)((byte*)newvec + newcapacity * 56);
        }

        internal unsafe static void bfr(std.jk* self, uint _Whereptr, cv.bc* _Pos, double* _Score, c.ae* _Extra)
        {
            int first;
            int last;
            int whereoff;
            uint newcapacity;
            std.jl* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            if ((uint)((last - first) / 40) == 107374182)
            {
                agv();
            }
            newcapacity = bfx(self, (uint)((last - first) / 40) + 1);
            newvec = bfy((std.jm*)self, newcapacity);
            whereoff = (int)_Whereptr - first;
            bgg((std.jl*)((byte*)newvec + whereoff), default(std._Exact_args_t), _Pos, _Score, _Extra);
            memmove(newvec, (void*)first, (uint)whereoff);
            memmove((byte*)newvec + whereoff + 40, (void*)_Whereptr, (uint)(last - (int)_Whereptr));
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first + 40;
            *((int*)self + 2) = (int)((byte*)newvec + newcapacity * 40);
        }

        /// <summary>
        /// Appends a copy of the string at last, where the caller has checked there is room.
        /// </summary>
        internal unsafe static void aiv(std.cz* self, std.cg* _Val)
        {
            std.cg* last;
            last = (std.cg*)*((int*)self + 1);
            alc(last);
            alg(last, _Val);
            *((int*)self + 1) = (int)last + 24;
        }

        /// <summary>
        /// Push-back of an 8-byte element: in place when there is room, else into storage of
        /// growth(size + 1) elements with the old ones moved in front of it.
        /// </summary>
        internal unsafe static void bih(std.cw* self, cv.bc* _Val)
        {
            int first;
            int last;
            uint newcapacity;
            cv.bc* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            if (last != *((int*)self + 2))
            {
                *(long*)last = *(long*)_Val;
                *((int*)self + 1) = last + 8;
                return;
            }
            newcapacity = bjb(self, (uint)(last - first >> 3) + 1);
            newvec = aog((std.cx*)self, newcapacity);
            *(long*)((byte*)newvec + (last - first)) = *(long*)_Val;
            memmove(newvec, (void*)first, (uint)(last - first));
            _Deallocate((void*)first, (uint)(last - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first + 8;
            *((int*)self + 2) = (int)((byte*)newvec + newcapacity * 8);
        }

        /// <summary>
        /// Builds a 40-byte match result: the position at 0, the 16 extra bytes at 8, the score at
        /// 24 and zero at 32.
        /// </summary>
        internal unsafe static void bgg(std.jl* self, std._Exact_args_t __unnamed000, cv.bc* _Pos, double* _Score, c.ae* _Extra)
        {
            *((long*)self + 0) = *(long*)_Pos;
            *((long*)self + 1) = *((long*)_Extra + 0);
            *((long*)self + 2) = *((long*)_Extra + 1);
            *((double*)self + 3) = *_Score;
            *((long*)self + 4) = 0;
        }

        internal unsafe static void bgv(std.jl* _Left, std.jl* _Right)
        {
            int i;
            long temp;
            for (i = 0; i < 5; i++)
            {
                temp = *((long*)_Left + i);
                *((long*)_Left + i) = *((long*)_Right + i);
                *((long*)_Right + i) = temp;
            }
        }

        /// <summary>
        /// Median of three DMatch by distance (the float at 12), with the swaps of bgu under &lt;.
        /// </summary>
        internal unsafe static void apn(cv.DMatch* _First, cv.DMatch* _Mid, cv.DMatch* _Last, std.ce _Pred)
        {
            long low;
            long high;
            if (*(float*)((byte*)_Mid + 12) < *(float*)((byte*)_First + 12))
            {
                low = *((long*)_Mid + 0);
                high = *((long*)_Mid + 1);
                *((long*)_Mid + 0) = *((long*)_First + 0);
                *((long*)_Mid + 1) = *((long*)_First + 1);
                *((long*)_First + 0) = low;
                *((long*)_First + 1) = high;
            }
            if (*(float*)((byte*)_Last + 12) < *(float*)((byte*)_Mid + 12))
            {
                low = *((long*)_Last + 0);
                high = *((long*)_Last + 1);
                *((long*)_Last + 0) = *((long*)_Mid + 0);
                *((long*)_Last + 1) = *((long*)_Mid + 1);
                *((long*)_Mid + 0) = low;
                *((long*)_Mid + 1) = high;
                if (*(float*)((byte*)_Mid + 12) < *(float*)((byte*)_First + 12))
                {
                    low = *((long*)_Mid + 0);
                    high = *((long*)_Mid + 1);
                    *((long*)_Mid + 0) = *((long*)_First + 0);
                    *((long*)_Mid + 1) = *((long*)_First + 1);
                    *((long*)_First + 0) = low;
                    *((long*)_First + 1) = high;
                }
            }
        }

        /// <summary>
        /// Drops one use of the shared control block at _Rep; the last use drops the weak count
        /// the uses held, and the last weak reference frees the block.
        /// </summary>
        internal unsafe static void ahl(uint _Rep)
        {
            if (--*(int*)(_Rep + 4) == 0)
            {
                if (--*(int*)(_Rep + 8) == 0)
                {
                    delete((void*)_Rep, 12u);
                }
            }
        }
    }
}
