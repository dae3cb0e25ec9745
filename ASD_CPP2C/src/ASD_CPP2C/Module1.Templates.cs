/*
 * Low-level helpers that work on raw memory laid out like C++ library and OpenCV objects, each
 * reading or writing 32-bit fields at fixed offsets from a pointer it is given. Every vector here
 * uses one layout of three 32-bit words: first at index 0, last at index 1 and end at index 2.
 * Size is (last - first) divided by the element size, and capacity is (end - first) divided by it.
 * Growth flows from push_back, reserve, _Resize and _Assign_range through _Calculate_growth or a
 * reallocation into the allocate family, which picks plain new or
 * _Allocate_manually_vector_aligned. Strings keep a size word at index 4 and a capacity word at
 * index 5, with text inline while capacity is below 16. Because pointers are stored and read back
 * as int, these layouts hold only for a 32-bit address space.
 */
using System;
using System.Runtime.InteropServices;
using asdIpVec;

namespace ASD_CPP2C
{
    internal partial class Module1
    {
        internal unsafe static void Destruct(std._Ref_count_base* self)
        {
        }

        /// <summary>
        /// Fills a four-word input-array record. The word at index 0 gets a fixed flag value, index
        /// 1 holds the Mat address as a 32-bit int, and indexes 2 and 3 are zeroed. Only the
        /// address is kept, so the Mat must outlive the record.
        /// </summary>
        internal unsafe static cv._InputArray* Construct(cv._InputArray* self, cv.Mat* mat)
        {
            *((int*)self + 2) = 0;
            *((int*)self + 3) = 0;
            *((int*)self + 0) = 16842752;
            *((int*)self + 1) = (int)mat;
            return self;
        }

        internal unsafe static void Destruct(cv._InputArray* self)
        {
        }

        internal unsafe static void Destruct(cv._OutputArray* self)
        {
        }

        /// <summary>
        /// Releases the reference held in the second 32-bit word. A zero word means nothing is
        /// held, and _Decref is then skipped.
        /// </summary>
        internal unsafe static void Destruct(cv.ck* self)
        {
            uint rep;
            rep = *((uint*)self + 1);
            if (rep != 0)
            {
                _Decref(rep);
            }
        }

        /// <summary>
        /// Only the Mat embedded at byte offset 60 gets cleanup here; no other field of the object
        /// is touched.
        /// </summary>
        internal unsafe static void Destruct(CARP* self)
        {
            Destruct((cv.Mat*)((byte*)self + 60));
        }

        internal unsafe static int HasImage(CARP* self)
        {
            // Forwards unchanged to HasImageData, so the result is whatever that call returns.
            return HasImageData(self);
        }

        /// <summary>
        /// Same release rule: a nonzero second word goes to _Decref, and zero is left alone.
        /// </summary>
        internal unsafe static void Destruct(cv.co* self)
        {
            uint rep;
            rep = *((uint*)self + 1);
            if (rep != 0)
            {
                _Decref(rep);
            }
        }

        /// <summary>
        /// A zero second word is skipped; any other value is handed to _Decref once.
        /// </summary>
        internal unsafe static void Destruct(cv.cp* self)
        {
            uint rep;
            rep = *((uint*)self + 1);
            if (rep != 0)
            {
                _Decref(rep);
            }
        }

        internal unsafe static void Destruct(cv._InputOutputArray* self)
        {
        }

        internal unsafe static void Destruct(std.vector_Rect* self)
        {
            // _Tidy does all the release work for this vector; the destructors of this shape below
            // delegate to it the same way.
            _Tidy(self);
        }

        /// <summary>
        /// Reserve for a 16-byte element vector: this does nothing unless the request exceeds
        /// current capacity ((end - first) &gt;&gt; 4), and a request above the 16-byte element
        /// limit goes to _Xlength_Vec4i before any reallocation.
        /// </summary>
        internal unsafe static void reserve(std.vector_Vec4i* self, uint _Newcapacity)
        {
            int first;
            first = *((int*)self + 0);
            // Example: first 0x1000 and end 0x1100 span 256 bytes, which is 16 elements, so any
            // request of 16 or fewer returns without doing anything.
            if (_Newcapacity > (uint)(*((int*)self + 2) - first >> 4))
            {
                // 268435455 is the largest count whose 16-byte total still fits in 32 bits.
                if (_Newcapacity > 268435455)
                {
                    _Xlength_Vec4i();
                }
                _Reallocate_exactly(self, _Newcapacity);
            }
        }

        internal unsafe static void Destruct(std.vector_Vec4i* self)
        {
            _Tidy(self);
        }

        /// <summary>
        /// Point elements are 8 bytes, so capacity is the byte span shifted right by 3. The cap of
        /// 536870911 is the largest count whose byte size fits in 32 bits.
        /// </summary>
        internal unsafe static void reserve(std.vector_Point* self, uint _Newcapacity)
        {
            int first;
            first = *((int*)self + 0);
            if (_Newcapacity > (uint)(*((int*)self + 2) - first >> 3))
            {
                if (_Newcapacity > 536870911)
                {
                    _Xlength_Point();
                }
                _Reallocate_exactly(self, _Newcapacity);
            }
        }

        internal unsafe static void Destruct(std.vector_Point* self)
        {
            _Tidy(self);
        }

        internal unsafe static void Destruct(std.vector_bc* self)
        {
            _Tidy(self);
        }

        internal unsafe static void Destruct(std.cy* self)
        {
            _Tidy(self);
        }

        /// <summary>
        /// Push-back: when last != end there is spare capacity and _Emplace_back_with_unused_capacity constructs in place; when
        /// the vector is full, _Emplace_reallocate reallocates and inserts at last.
        /// </summary>
        internal unsafe static void push_back(std.vector_basic_string_char* self, std.basic_string_char* value)
        {
            uint last;
            last = (uint)*((int*)self + 1);
            if ((int)last != *((int*)self + 2))
            {
                _Emplace_back_with_unused_capacity(self, value);
            }
            else
            {
                // The old last is passed as the insertion position, so the new string lands after
                // every existing element.
                _Emplace_reallocate(self, last, value);
            }
        }

        internal unsafe static void Destruct(std.vector_basic_string_char* self)
        {
            _Tidy(self);
        }

        /// <summary>
        /// Puts a character back into the get area. It succeeds only when the get pointer is
        /// non-null and past eback, and then only if _Meta is -1, equals the byte just before the
        /// get pointer, or bit 2 of the word at index 15 is clear. Every other case returns -1.
        /// </summary>
        internal unsafe static int pbackfail(std.basic_stringbuf_char* self, int _Meta)
        {
            sbyte* pnext;
            int result;
            pnext = gptr((std.basic_streambuf_char*)self);
            // A null get pointer, or one already at eback, leaves no byte to step back over.
            if (pnext != null && (nuint)pnext > (nuint)eback((std.basic_streambuf_char*)self))
            {
                if (-1 == _Meta || (sbyte)_Meta == pnext[-1] || (*((int*)self + 15) & 2) == 0)
                {
                    // The pointer steps back before the write, so the write below lands on the
                    // byte that was just consumed.
                    gbump((std.basic_streambuf_char*)self, -1);
                    // With -1 only the position moves; the stored byte stays as it was.
                    if (-1 != _Meta)
                    {
                        *gptr((std.basic_streambuf_char*)self) = (sbyte)_Meta;
                    }
                    // Success with -1 returns 0, not -1, so callers can tell it apart from
                    // failure. Example: _Meta 65 returns 65, and _Meta -1 returns 0.
                    if (_Meta == -1)
                    {
                        result = 0;
                    }
                    else
                    {
                        result = _Meta;
                    }
                    return result;
                }
            }
            return -1;
        }

        internal unsafe static void Destruct(std.dc* self)
        {
            _Tidy(self);
        }

        internal unsafe static void Destruct(std.vector_double* self)
        {
            _Tidy(self);
        }

        internal unsafe static void Destruct(std.cr* self)
        {
            _Tidy(self);
        }

        /// <summary>
        /// DMatch elements are treated as 16 bytes, with the same shift-by-4 capacity and 268435455
        /// cap as the Vec4i reserve.
        /// </summary>
        internal unsafe static void reserve(std.vector_DMatch* self, uint _Newcapacity)
        {
            int first;
            first = *((int*)self + 0);
            if (_Newcapacity > (uint)(*((int*)self + 2) - first >> 4))
            {
                if (_Newcapacity > 268435455)
                {
                    _Xlength_DMatch();
                }
                _Reallocate_exactly(self, _Newcapacity);
            }
        }

        internal unsafe static void Destruct(std.vector_DMatch* self)
        {
            _Tidy(self);
        }

        /// <summary>
        /// The element address is first + _Pos * 56. Example: _Pos 2 with first 0x2000 gives
        /// 0x2070. The caller must keep _Pos below size.
        /// </summary>
        internal unsafe static cv.Mat* Subscript(std.vector_Mat* self, uint _Pos)
        {
            return (cv.Mat*)((int)(_Pos * 56) + *((int*)self + 0));
        }

        internal unsafe static uint size(std.vector_Mat* self)
        {
            // Mat elements are 56 bytes, not a power of two, so this divides instead of shifting.
            // A 168-byte span gives 3.
            return (uint)((*((int*)self + 1) - *((int*)self + 0)) / 56);
        }

        internal unsafe static void reserve(std.vector_Mat* self, uint _Newcapacity)
        {
            uint capacity;
            capacity = (uint)((*((int*)self + 2) - *((int*)self + 0)) / 56);
            if (_Newcapacity > capacity)
            {
                // 76695844 is the largest count whose 56-byte total fits in 32 bits.
                if (_Newcapacity > 76695844)
                {
                    _Xlength_Mat();
                }
                _Reallocate_exactly(self, _Newcapacity);
            }
        }

        /// <summary>
        /// Push-back for the cv.Mat vector: with room left, the Mat is copy-constructed at last and
        /// last advances by one 56-byte element. When full, _Emplace_reallocate handles the grow-and-insert.
        /// </summary>
        internal unsafe static void push_back(std.vector_Mat* self, cv.Mat* value)
        {
            cv.Mat** last;
            uint lastValue;
            // Last is read from byte offset 4 and compared with end at byte offset 8.
            lastValue = ((uint*)((byte*)self + 4))[0];
            if ((int)lastValue != ((int*)((byte*)self + 8))[0])
            {
                last = (cv.Mat**)((byte*)self + 4);
                // The copy is built in the raw slot before last moves. If CopyConstruct does not
                // complete, the size stays unchanged.
                CopyConstruct((cv.Mat*)*(int*)last, value);
                *(int*)last = *(int*)last + 56;
            }
            else
            {
                _Emplace_reallocate(self, lastValue, value);
            }
        }

        internal unsafe static void Destruct(std.vector_Mat* self)
        {
            _Tidy(self);
        }

        internal unsafe static void Destruct(std.vector_uchar* self)
        {
            _Tidy(self);
        }

        internal unsafe static void Destruct(std.vector_int* self)
        {
            _Tidy(self);
        }

        /// <summary>
        /// An empty vector has all three pointers zero, so size and capacity both read 0.
        /// </summary>
        internal unsafe static std.vector_int* Construct(std.vector_int* self)
        {
            *((int*)self + 0) = 0;
            *((int*)self + 1) = 0;
            *((int*)self + 2) = 0;
            return self;
        }

        /// <summary>
        /// The capacity word at index 5 decides where the text lives. Below 16 it sits inline at
        /// the start of the object; otherwise index 0 holds a heap pointer. After _Tidy_init
        /// capacity is 15, so the inline buffer is returned.
        /// </summary>
        internal unsafe static sbyte* c_str(std.basic_string_char* self)
        {
            sbyte* data;
            data = (sbyte*)self;
            if ((uint)((int*)self + 5)[0] >= 16)
            {
                data = (sbyte*)*((int*)self + 0);
            }
            return data;
        }

        internal unsafe static std.basic_string_char* Assign(std.basic_string_char* self, sbyte* _Ptr)
        {
            sbyte* end;
            int length;
            end = _Ptr;
            // Scans for the terminating zero byte. An empty string leaves end at _Ptr, giving
            // length 0.
            if (*_Ptr != 0)
            {
                do
                {
                    end++;
                }
                while (end[0] != 0);
            }
            // The length excludes the terminator. Example: a two-character text ends two bytes on,
            // so assign receives 2.
            length = (int)end - (int)_Ptr;
            return assign(self, _Ptr, (uint)length);
        }

        internal unsafe static std.basic_string_char* Assign(std.basic_string_char* self, std.basic_string_char* _Right)
        {
            // Self-assignment is skipped because _Tidy_deallocate would free the very buffer that
            // _Construct_lv_contents must copy from.
            if (self != _Right)
            {
                _Tidy_deallocate(self);
                _Construct_lv_contents(self, _Right);
            }
            return self;
        }

        internal unsafe static void ajw(std.dq* self)
        {
        }

        /// <summary>
        /// Only the element pointer is stored; _Pvector is not used.
        /// </summary>
        internal static unsafe std._Vector_const_iterator_DMatch* Construct(std._Vector_const_iterator_DMatch* self, cv.DMatch* _Parg, std._Container_base0* _Pvector)
        {
            *((int*)self + 0) = (int)_Parg;
            return self;
        }

        /// <summary>
        /// Exchanges the 32-bit words at byte offsets 0, 4 and 8 between the two objects, one pair
        /// at a time. No memory is allocated or freed.
        /// </summary>
        internal static unsafe void swap(std.dv* self, std.dv* _Right)
        {
            int first;
            int last;
            int end;
            first = ((int*)((byte*)self + 0))[0];
            ((int*)((byte*)self + 0))[0] = ((int*)((byte*)_Right + 0))[0];
            ((int*)((byte*)_Right + 0))[0] = first;
            last = ((int*)((byte*)self + 4))[0];
            ((int*)((byte*)self + 4))[0] = ((int*)((byte*)_Right + 4))[0];
            ((int*)((byte*)_Right + 4))[0] = last;
            end = ((int*)((byte*)self + 8))[0];
            ((int*)((byte*)self + 8))[0] = ((int*)((byte*)_Right + 8))[0];
            ((int*)((byte*)_Right + 8))[0] = end;
        }

        internal unsafe static std.allocator_DMatch* _Getal(std.vector_DMatch* self)
        {
            // The allocator has no state of its own and shares the vector's address, so the cast
            // returns self unchanged.
            return (std.allocator_DMatch*)self;
        }

        internal unsafe static void _Destroy(std.vector_DMatch* self, cv.DMatch* _First, cv.DMatch* _Last)
        {
        }

        internal static unsafe std.allocator_Mat* _Getal(std.vector_Mat* self)
        {
            return (std.allocator_Mat*)self;
        }

        /// <summary>
        /// Resets to the empty inline state: size 0 at index 4, capacity 15 at index 5, and a zero
        /// first byte so c_str yields an empty text.
        /// </summary>
        internal unsafe static void _Tidy_init(std.basic_string_char* self)
        {
            *((int*)self + 4) = 0;
            *((int*)self + 5) = 15;
            *((sbyte*)self + 0) = 0;
        }

        internal unsafe static void Destruct(std._String_val_char._Bxty* self)
        {
        }

        internal unsafe static void _Destroy(std.vector_Rect* self, cv.Rect* _First, cv.Rect* _Last)
        {
        }

        internal unsafe static std.allocator_Vec4i* _Getal(std.vector_Vec4i* self)
        {
            return (std.allocator_Vec4i*)self;
        }

        /// <summary>
        /// Allocates room for _Count 16-byte elements. Counts above the cap go to _Throw_bad_array_new_length before the
        /// shift so _Count &lt;&lt; 4 cannot wrap. Sizes of 4096 bytes or more take the aligned
        /// path through _Allocate_manually_vector_aligned, smaller nonzero sizes take plain new, and zero yields null. Every
        /// sibling allocator below follows this same pattern with its own element size.
        /// </summary>
        internal unsafe static cv.Vec4i* allocate(std.allocator_Vec4i* self, uint _Count)
        {
            uint size;
            void* block;
            if (_Count > 268435455)
            {
                _Throw_bad_array_new_length();
            }
            // Example: 255 elements take 4080 bytes and go through new. 256 take exactly 4096
            // bytes and take the aligned path.
            size = _Count << 4;
            if (size >= 4096)
            {
                block = _Allocate_manually_vector_aligned(size);
            }
            else if (size != 0)
            {
                block = @new(size);
            }
            else
            {
                block = null;
            }
            return (cv.Vec4i*)block;
        }

        internal unsafe static std.allocator_Point* _Getal(std.vector_Point* self)
        {
            return (std.allocator_Point*)self;
        }

        internal unsafe static void _Destroy(std.vector_Point* self, cv.Point* _First, cv.Point* _Last)
        {
        }

        /// <summary>
        /// Same scheme as the Vec4i allocator with 8-byte elements. 511 Points take 4088 bytes
        /// through new; 512 reach 4096 and the aligned path.
        /// </summary>
        internal unsafe static cv.Point* allocate(std.allocator_Point* self, uint _Count)
        {
            uint size;
            void* block;
            if (_Count > 536870911)
            {
                _Throw_bad_array_new_length();
            }
            size = _Count << 3;
            if (size >= 4096)
            {
                block = _Allocate_manually_vector_aligned(size);
            }
            else if (size != 0)
            {
                block = @new(size);
            }
            else
            {
                block = null;
            }
            return (cv.Point*)block;
        }

        internal static unsafe void _Destroy(std.vector_bc* self, cv.bc* _First, cv.bc* _Last)
        {
        }

        /// <summary>
        /// Translates mode bits into state flags. Bit 1 clear adds 4, bit 2 clear adds 2, bit 8
        /// carries over as 8, and bit 4 becomes 16. Example: _Mode 1 gives 2, _Mode 3 gives 0, and
        /// _Mode 10 gives 4 | 8 = 12.
        /// </summary>
        internal static int _Getstate(int _Mode)
        {
            int flags;
            int result;
            flags = 0;
            if ((_Mode & 1) != 0)
            {
                result = flags;
            }
            else
            {
                result = 4;
            }
            flags = result;
            if ((_Mode & 2) == 0)
            {
                flags |= 2;
            }
            if ((_Mode & 8) != 0)
            {
                flags |= 8;
            }
            if ((_Mode & 4) != 0)
            {
                flags |= 16;
            }
            return flags;
        }

        internal unsafe static std.allocator_double* _Getal(std.vector_double* self)
        {
            return (std.allocator_double*)self;
        }

        internal unsafe static void _Destroy(std.vector_double* self, double* _First, double* _Last)
        {
        }

        /// <summary>
        /// DMatch is allocated as 16-byte elements, with the same 268435455 cap as Vec4i.
        /// </summary>
        internal unsafe static cv.DMatch* allocate(std.allocator_DMatch* self, uint _Count)
        {
            uint size;
            void* block;
            if (_Count > 268435455)
            {
                _Throw_bad_array_new_length();
            }
            size = _Count << 4;
            if (size >= 4096)
            {
                block = _Allocate_manually_vector_aligned(size);
            }
            else if (size != 0)
            {
                block = @new(size);
            }
            else
            {
                block = null;
            }
            return (cv.DMatch*)block;
        }

        /// <summary>
        /// Mat needs a real destructor, unlike the empty _Destroy overloads for plain element
        /// types. Each 56-byte slot in [_First, _Last) is destroyed in order, and an empty range
        /// does nothing.
        /// </summary>
        internal static unsafe void _Destroy(std.vector_Mat* self, cv.Mat* _First, cv.Mat* _Last)
        {
            cv.Mat* current = _First;
            if (_First != _Last)
            {
                do
                {
                    Destruct(current);
                    current = (cv.Mat*)((byte*)current + 56);
                }
                while (current != _Last);
            }
        }

        internal unsafe static cv.Mat* allocate(std.allocator_Mat* self, uint _Count)
        {
            uint size;
            void* block;
            if (_Count > 76695844)
            {
                _Throw_bad_array_new_length();
            }
            // This cannot wrap after the cap check, since 76695844 * 56 is 4294967264, just below
            // 2^32. Example: 73 Mats take 4088 bytes through new; 74 take 4144 through the aligned
            // path.
            size = _Count * 56;
            if (size >= 4096)
            {
                block = _Allocate_manually_vector_aligned(size);
            }
            else if (size != 0)
            {
                block = @new(size);
            }
            else
            {
                block = null;
            }
            return (cv.Mat*)block;
        }

        internal unsafe static std.allocator_int* _Getal(std.vector_int* self)
        {
            return (std.allocator_int*)self;
        }

        internal unsafe static void _Destroy(std.vector_int* self, int* _First, int* _Last)
        {
        }

        /// <summary>
        /// Returns a fixed limit that does not depend on the string's contents.
        /// </summary>
        internal unsafe static uint max_size(std.basic_string_char* self)
        {
            return 2147483647u;
        }

        internal unsafe static cv.Size* Construct(cv.Size* self, int _width, int _height)
        {
            *((int*)self + 0) = _width;
            *((int*)self + 1) = _height;
            return self;
        }

        internal unsafe static cv.Size* Construct(cv.Size* self)
        {
            *((int*)self + 0) = 0;
            *((int*)self + 1) = 0;
            return self;
        }

        internal unsafe static cv.Point* Construct(cv.Point* self)
        {
            *((int*)self + 0) = 0;
            *((int*)self + 1) = 0;
            return self;
        }

        internal unsafe static cv.Rect* Construct(cv.Rect* self, int _x, int _y, int _width, int _height)
        {
            *((int*)self + 0) = _x;
            *((int*)self + 1) = _y;
            *((int*)self + 2) = _width;
            *((int*)self + 3) = _height;
            return self;
        }

        /// <summary>
        /// Only the first channel gets v0; the other three are set to zero.
        /// </summary>
        internal unsafe static cv.Scalar* Construct(cv.Scalar* self, double v0)
        {
            *((double*)self + 0) = v0;
            *((double*)self + 3) = 0;
            *((double*)self + 2) = 0;
            *((double*)self + 1) = 0;
            return self;
        }

        internal unsafe static cv.Scalar* Construct(cv.Scalar* self, double v0, double v1, double v2, double v3)
        {
            *((double*)self + 0) = v0;
            *((double*)self + 1) = v1;
            *((double*)self + 2) = v2;
            *((double*)self + 3) = v3;
            return self;
        }

        /// <summary>
        /// Finds the data pointer the same way c_str does and passes the size from index 4. Because
        /// the length comes from the size word, embedded zero bytes are written too instead of
        /// ending the output.
        /// </summary>
        internal unsafe static std.basic_ostream_char* Insert(std.basic_ostream_char* _Ostr, std.basic_string_char* _Str)
        {
            uint _Size;
            sbyte* _Ptr;
            _Size = ((uint*)_Str + 4)[0];
            _Ptr = (sbyte*)_Str;
            if ((uint)((int*)_Str + 5)[0] >= 16)
            {
                _Ptr = (sbyte*)*((int*)_Str + 0);
            }
            return _Insert_string(_Ostr, _Ptr, _Size);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool IsEqual(std.basic_string_char* _Left, sbyte* _Right)
        {
            // Delegates to _Equal; the bool result is marshalled as a single byte.
            return _Equal(_Left, _Right);
        }

        /// <summary>
        /// Resize for the cv.Mat vector. Shrinking destroys each Mat from the new end up to the old
        /// end before moving last, so released Mats never stay reachable past size. Growing beyond
        /// capacity reallocates through _Resize_reallocate; growing within capacity value-initialises the new tail
        /// in place.
        /// </summary>
        internal unsafe static void _Resize(std.vector_Mat* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            uint count;
            cv.Mat* newLast;
            cv.Mat* current;
            cv.Mat* oldLast;
            int last;
            int first;
            last = ((int*)self + 1)[0];
            first = ((int*)self + 0)[0];
            count = (uint)((last - first) / 56);
            if (_Newsize < count)
            {
                // Address of the first Mat to drop. Example: shrinking 5 Mats to 3 gives first +
                // 168, so the Mats at byte offsets 168 and 224 are destroyed.
                newLast = (cv.Mat*)((int)(_Newsize * 56) + first);
                oldLast = (cv.Mat*)last;
                current = newLast;
                if (current != oldLast)
                {
                    do
                    {
                        Destruct(current);
                        current = (cv.Mat*)((byte*)current + 56);
                    }
                    while (current != oldLast);
                }
                ((int*)self + 1)[0] = (int)newLast;
            }
            else if (_Newsize > count)
            {
                // Growth that fits in the current capacity avoids reallocation: the tail is
                // constructed in place, and last takes the returned end.
                if (_Newsize > (uint)((((int*)self + 2)[0] - first) / 56))
                {
                    _Resize_reallocate(self, _Newsize, _Val);
                }
                else
                {
                    ((int*)self + 1)[0] = (int)_Uninitialized_value_construct_n((cv.Mat*)last, _Newsize - count, (std.allocator_Mat*)self);
                }
            }
        }

        internal unsafe static void construct(std.allocator_Mat* _Al, cv.Mat* _Ptr, cv.Mat* source)
        {
            CopyConstruct(_Ptr, source);
        }

        /// <summary>
        /// Destroys every Mat from the pointer at byte 0 up to the one at byte 4. An equal pair
        /// means nothing needs undoing.
        /// </summary>
        internal unsafe static void Destruct(std._Uninitialized_backout_al_allocator_Mat* self)
        {
            cv.Mat* first;
            cv.Mat* last;
            last = (cv.Mat*)((int*)((byte*)self + 4))[0];
            first = (cv.Mat*)((int*)((byte*)self + 0))[0];
            if (first != last)
            {
                do
                {
                    Destruct(first);
                    first = (cv.Mat*)((byte*)first + 56);
                }
                while (first != last);
            }
        }

        internal unsafe static void Destruct(std.en* self)
        {
        }

        internal unsafe static void Destruct(std.eo* self)
        {
        }

        internal unsafe static void Destruct(std._Uninitialized_backout_al_allocator_Vec4i* self)
        {
        }

        /// <summary>
        /// A zero target word means the guard holds no vector, so no cleanup runs.
        /// </summary>
        internal unsafe static void Destruct(std._Tidy_guard_vector_uchar* self)
        {
            uint target;
            target = *((uint*)self + 0);
            if (target != 0)
            {
                _Tidy((std.vector_uchar*)target);
            }
        }

        /// <summary>
        /// Same guard rule: only a nonzero target word is passed to _Tidy.
        /// </summary>
        internal unsafe static void Destruct(std._Tidy_guard_vector_bc* self)
        {
            uint target;
            target = *((uint*)self + 0);
            if (target != 0)
            {
                _Tidy((std.vector_bc*)target);
            }
        }

        /// <summary>
        /// Proposes 1.5 times the current capacity, or _Newsize if that is larger, capped at
        /// 178956970 strings of 24 bytes. The test capacity &lt;= cap - half stops capacity + half
        /// from passing the cap. Example: capacity 10 gives 15, and _Newsize 20 makes it 20.
        /// </summary>
        internal static unsafe uint _Calculate_growth(std.vector_basic_string_char* self, uint _Newsize)
        {
            uint capacity;
            uint newCapacity;
            uint half;
            capacity = (uint)((((int*)self + 2)[0] - ((int*)self + 0)[0]) / 24);
            half = capacity >> 1;
            if (capacity <= 178956970 - half)
            {
                capacity = half + capacity;
                if (capacity >= _Newsize)
                {
                    newCapacity = capacity;
                }
                else
                {
                    newCapacity = _Newsize;
                }
            }
            else
            {
                newCapacity = 178956970;
            }
            return newCapacity;
        }

        /// <summary>
        /// String objects are 24 bytes; 178956970 is the largest count whose total fits in 32 bits.
        /// </summary>
        internal unsafe static std.basic_string_char* allocate(std.allocator_basic_string_char* self, uint _Count)
        {
            uint size;
            void* block;
            if (_Count > 178956970)
            {
                _Throw_bad_array_new_length();
            }
            size = _Count * 24;
            if (size >= 4096)
            {
                block = _Allocate_manually_vector_aligned(size);
            }
            else if (size != 0)
            {
                block = @new(size);
            }
            else
            {
                block = null;
            }
            return (std.basic_string_char*)block;
        }

        /// <summary>
        /// Same 1.5x rule with 16-byte elements and a cap of 268435455. Example: capacity 4 gives 6
        /// unless _Newsize asks for more.
        /// </summary>
        internal unsafe static uint _Calculate_growth(std.vector_DMatch* self, uint _Newsize)
        {
            uint capacity;
            uint newCapacity;
            uint half;
            capacity = (uint)(((int*)self + 2)[0] - ((int*)self + 0)[0] >> 4);
            half = capacity >> 1;
            if (capacity <= 268435455 - half)
            {
                capacity += half;
                if (capacity >= _Newsize)
                {
                    newCapacity = capacity;
                }
                else
                {
                    newCapacity = _Newsize;
                }
            }
            else
            {
                newCapacity = 268435455;
            }
            return newCapacity;
        }

        /// <summary>
        /// Same rule for 56-byte Mats, capped at 76695844. Example: at capacity 60000000 the half
        /// is 30000000 and the sum would pass the cap, so the cap itself is returned.
        /// </summary>
        internal unsafe static uint _Calculate_growth(std.vector_Mat* self, uint _Newsize)
        {
            uint capacity;
            uint newCapacity;
            uint half;
            capacity = (uint)((((int*)self + 2)[0] - ((int*)self + 0)[0]) / 56);
            half = capacity >> 1;
            if (capacity <= 76695844 - half)
            {
                capacity = half + capacity;
                if (capacity >= _Newsize)
                {
                    newCapacity = capacity;
                }
                else
                {
                    newCapacity = _Newsize;
                }
            }
            else
            {
                newCapacity = 76695844;
            }
            return newCapacity;
        }

        internal unsafe static std.allocator_Mat* Construct(std.allocator_Mat* self)
        {
            return self;
        }

        /// <summary>
        /// Lengths are compared first, so a mismatch fails without reading any bytes. Two empty
        /// texts compare equal.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        internal unsafe static bool _Equal(std.basic_string_char* self, sbyte* _Ptr)
        {
            sbyte* end;
            sbyte* data;
            uint size;
            uint length;
            uint i;
            int equal;
            end = _Ptr;
            if (*_Ptr != 0)
            {
                do
                {
                    end++;
                }
                while (end[0] != 0);
            }
            length = (uint)((int)end - (int)_Ptr);
            data = (sbyte*)self;
            // The data location follows the same capacity rule as c_str.
            if ((uint)((int*)self + 5)[0] >= 16)
            {
                data = (sbyte*)*((int*)self + 0);
            }
            size = ((uint*)self + 4)[0];
            equal = 0;
            if (size == length)
            {
                equal = 1;
                for (i = 0; i < size; i++)
                {
                    if ((byte)data[i] != (byte)_Ptr[i])
                    {
                        equal = 0;
                        break;
                    }
                }
            }
            return (byte)equal != 0;
        }

        /// <summary>
        /// Sets up an empty vector over a fresh buffer: first and last both point at its start, and
        /// end at start + capacity * 8. Size becomes 0 and capacity _Newcapacity.
        /// </summary>
        internal unsafe static void _Buy_raw(std.vector_bc* self, uint _Newcapacity)
        {
            cv.bc* buffer;
            buffer = allocate((std.allocator_bc*)self, _Newcapacity);
            *((int*)self + 0) = (int)buffer;
            *((int*)self + 1) = (int)buffer;
            *((int*)self + 2) = (int)((byte*)buffer + _Newcapacity * 8);
        }

        /// <summary>
        /// Elements are bytes, so _Newcapacity is already the byte count and the 4096 threshold
        /// applies to it directly. A zero capacity leaves all three words zero.
        /// </summary>
        internal unsafe static void _Buy_raw(std.vector_uchar* self, uint _Newcapacity)
        {
            void* buffer;
            byte** last;
            nint end;
            last = (byte**)((byte*)self + 4);
            end = (nint)self + 8;
            if (_Newcapacity >= 4096)
            {
                buffer = _Allocate_manually_vector_aligned(_Newcapacity);
            }
            else if (_Newcapacity != 0)
            {
                buffer = @new(_Newcapacity);
            }
            else
            {
                buffer = null;
            }
            *(int*)self = (int)buffer;
            *(int*)last = (int)buffer;
            ((int*)end)[0] = (int)((byte*)buffer + (int)_Newcapacity);
        }

        /// <summary>
        /// 8-byte elements with a cap of 536870911, the largest count whose byte size fits in 32
        /// bits.
        /// </summary>
        internal unsafe static cv.bc* allocate(std.allocator_bc* self, uint _Count)
        {
            uint size;
            void* block;
            if (_Count > 536870911)
            {
                _Throw_bad_array_new_length();
            }
            size = _Count * 8;
            if (size >= 4096)
            {
                block = _Allocate_manually_vector_aligned(size);
            }
            else if (size != 0)
            {
                block = @new(size);
            }
            else
            {
                block = null;
            }
            return (cv.bc*)block;
        }

        internal unsafe static void* _Allocate_manually_vector_aligned(uint _Bytes)
        {
            uint blockSize;
            byte* aligned;
            uint raw;
            // Adding 35 can wrap a uint; blockSize <= _Bytes catches that wrap, e.g. 0xFFFFFFF0 +
            // 35 wraps to 0x13, and routes it to _Throw_bad_array_new_length instead of allocating a tiny block.
            blockSize = _Bytes + 35;
            if (blockSize <= _Bytes)
            {
                _Throw_bad_array_new_length();
            }
            // The 35 extra bytes cover up to 31 bytes of padding to a 32-byte boundary, plus 4
            // bytes to store the raw address.
            raw = (uint)@new(blockSize);
            if (raw != 0)
            {
                // Rounds raw + 35 down to a multiple of 32, which always leaves at least 4 bytes
                // below it. Example: raw 0x1000 gives 0x1020, and the raw address goes into the
                // word at 0x101C.
                aligned = (byte*)(raw + 35 & 4294967264u);
                *((int*)aligned - 1) = (int)raw;
                return aligned;
            }
            else
            {
                // A zero result from new goes to _invalid_parameter_noinfo_noreturn instead of
                // producing an aligned address.
                _invalid_parameter_noinfo_noreturn();
                return null;
            }
        }

        /// <summary>
        /// Copies the four ints of value into the slot named by the word at index 1, then advances
        /// that word by 16 bytes to the next free slot.
        /// </summary>
        internal static unsafe void _Emplace_back(std._Uninitialized_backout_al_allocator_Vec4i* self, cv.Vec4i* value)
        {
            cv.Vec4i* last;
            last = (cv.Vec4i*)((int*)self + 1)[0];
            *((int*)last + 0) = *((int*)value + 0);
            *((int*)last + 1) = *((int*)value + 1);
            *((int*)last + 2) = *((int*)value + 2);
            *((int*)last + 3) = *((int*)value + 3);
            ((int*)self + 1)[0] = ((int*)self + 1)[0] + 16;
        }

        internal unsafe static void Destruct(std.ey* self)
        {
        }

        /// <summary>
        /// Takes over the three pointers and zeroes them in _Right. The source is left an empty
        /// vector, and the buffer is owned by self alone.
        /// </summary>
        internal unsafe static std.vector_Point* MoveConstruct(std.vector_Point* self, std.vector_Point* _Right)
        {
            int first;
            int last;
            int end;
            end = ((int*)((byte*)_Right + 8))[0];
            ((int*)((byte*)_Right + 8))[0] = 0;
            last = ((int*)((byte*)_Right + 4))[0];
            ((int*)((byte*)_Right + 4))[0] = 0;
            first = ((int*)_Right + 0)[0];
            ((int*)_Right + 0)[0] = 0;
            ((int*)self + 0)[0] = first;
            ((int*)self + 1)[0] = last;
            ((int*)self + 2)[0] = end;
            return self;
        }

        /// <summary>
        /// Moves [_First, _Last) so that it ends at _Dest, and returns the new start, _Dest minus
        /// the byte count. memmove copes with the overlap that copies within one buffer can have.
        /// Example: two 16-byte DMatch are 32 bytes, so the start is _Dest - 32.
        /// </summary>
        internal unsafe static cv.DMatch* _Copy_backward_memmove(cv.DMatch* _First, cv.DMatch* _Last, cv.DMatch* _Dest)
        {
            uint count;
            count = (uint)(int)((byte*)_Last - (byte*)_First);
            return (cv.DMatch*)memmove((byte*)_Dest - count, _First, count);
        }

        /// <summary>
        /// Picks a pivot sample around _Mid. The count is the byte span from _First to _Last
        /// divided by 16. Above 40, it runs median-of-three on three triples spaced an eighth
        /// apart, then on their middles. Otherwise it takes one median of _First, _Mid and _Last.
        /// </summary>
        internal unsafe static void _Guess_median_unchecked(cv.DMatch* _First, cv.DMatch* _Mid, cv.DMatch* _Last, std.less_void _Pred)
        {
            int count;
            int eighth;
            int step;
            int doubleStep;
            cv.DMatch* lastStep;
            count = (int)(((byte*)_Last - (byte*)_First) >> 4);
            if (40 < count)
            {
                // Example: count 80 gives eighth 10, so step is 160 bytes and doubleStep is 320.
                eighth = count + 1 >> 3;
                doubleStep = (eighth << 1) * 16;
                step = eighth * 16;
                _Med3_unchecked(_First, (cv.DMatch*)((byte*)_First + step), (cv.DMatch*)((byte*)_First + doubleStep), _Pred);
                _Med3_unchecked((cv.DMatch*)((byte*)_Mid - step), _Mid, (cv.DMatch*)((byte*)_Mid + step), _Pred);
                lastStep = (cv.DMatch*)((byte*)_Last - step);
                _Med3_unchecked((cv.DMatch*)((byte*)_Last - doubleStep), lastStep, _Last, _Pred);
                _Med3_unchecked((cv.DMatch*)((byte*)_First + step), _Mid, lastStep, _Pred);
            }
            else
            {
                _Med3_unchecked(_First, _Mid, _Last, _Pred);
            }
        }

        internal unsafe static int type(cv.Mat* self)
        {
            // Keeps only the low 12 bits of the first word.
            return *((int*)self + 0) & 0xfff;
        }

        internal unsafe static uint ConvertToSize_t(cv.MatStep* self)
        {
            // Returns the 32-bit word at byte offset 4.
            return ((uint*)((byte*)self + 4))[0];
        }

        internal unsafe static void Destruct(cv.cl* self)
        {
            uint rep;
            rep = *((uint*)self + 1);
            if (rep != 0)
            {
                _Decref(rep);
            }
        }

        /// <summary>
        /// Only the first word is zeroed.
        /// </summary>
        internal unsafe static asdIpVec.CAsdIpVec* Construct(asdIpVec.CAsdIpVec* self)
        {
            *((int*)self + 0) = 0;
            return self;
        }

        internal unsafe static void Destruct(asdIpVec.CAsdIpVec* self)
        {
        }

        /// <summary>
        /// Self-assignment is skipped. Otherwise the right vector's [first, last) range is copied
        /// over, and the existing capacity is reused when it is large enough.
        /// </summary>
        internal static unsafe std.vector_double* Assign(std.vector_double* self, std.vector_double* _Right)
        {
            double* _First;
            double* _Last;
            if (self != _Right)
            {
                _First = (double*)((int*)_Right + 0)[0];
                _Last = (double*)((int*)_Right + 1)[0];
                _Assign_range(self, _First, _Last, default(std.forward_iterator_tag));
            }
            return self;
        }

        internal static unsafe void _Resize(std.vector_double* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            uint count;
            int last;
            int first;
            last = ((int*)self + 1)[0];
            first = ((int*)self + 0)[0];
            count = (uint)(last - first >> 3);
            // Doubles need no destructor, so shrinking only moves last. Example: cutting 6
            // elements to 4 sets last to first + 32.
            if (_Newsize < count)
            {
                ((int*)self + 1)[0] = (int)_Newsize * 8 + first;
            }
            else if (_Newsize > count)
            {
                // Growth beyond capacity goes through _Resize_reallocate. Within capacity, the
                // tail is value-constructed in place and last moves to its end.
                if (_Newsize > (uint)(((int*)self + 2)[0] - first >> 3))
                {
                    _Resize_reallocate(self, _Newsize, _Val);
                }
                else
                {
                    ((int*)self + 1)[0] = (int)_Uninitialized_value_construct_n((double*)last, _Newsize - count, (std.allocator_double*)self);
                }
            }
        }

        internal unsafe static void Destruct(std._Tidy_guard_vector_double* self)
        {
            uint target;
            target = *((uint*)self + 0);
            if (target != 0)
            {
                _Tidy((std.vector_double*)target);
            }
        }

        internal unsafe static uint _Calculate_growth(std.vector_Point* self, uint _Newsize)
        {
            uint capacity;
            uint newCapacity;
            uint half;
            capacity = (uint)(((int*)self + 2)[0] - ((int*)self + 0)[0] >> 3);
            half = capacity >> 1;
            if (capacity <= 536870911 - half)
            {
                capacity = half + capacity;
                if (capacity >= _Newsize)
                {
                    newCapacity = capacity;
                }
                else
                {
                    newCapacity = _Newsize;
                }
            }
            else
            {
                newCapacity = 536870911;
            }
            return newCapacity;
        }

        internal static unsafe std.vector_int* Assign(std.vector_int* self, std.vector_int* _Right)
        {
            int* _First;
            int* _Last;
            if (self != _Right)
            {
                _First = (int*)((int*)_Right + 0)[0];
                _Last = (int*)((int*)_Right + 1)[0];
                _Assign_range(self, _First, _Last, default(std.forward_iterator_tag));
            }
            return self;
        }

        internal unsafe static void _Buy_raw(std.vector_double* self, uint _Newcapacity)
        {
            double* buffer;
            buffer = allocate((std.allocator_double*)self, _Newcapacity);
            *((int*)self + 0) = (int)buffer;
            *((int*)self + 1) = (int)buffer;
            *((int*)self + 2) = (int)((byte*)buffer + _Newcapacity * 8);
        }

        internal unsafe static double* allocate(std.allocator_double* self, uint _Count)
        {
            uint size;
            void* block;
            if (_Count > 536870911)
            {
                _Throw_bad_array_new_length();
            }
            size = _Count * 8;
            if (size >= 4096)
            {
                block = _Allocate_manually_vector_aligned(size);
            }
            else if (size != 0)
            {
                block = @new(size);
            }
            else
            {
                block = null;
            }
            return (double*)block;
        }

        /// <summary>
        /// Replaces the contents with a copy of [_First, _Last). Only a count above capacity calls
        /// _Clear_and_reserve_geometric. First is read after that call because the buffer may have
        /// changed. Example: 3 doubles are 24 bytes, so newSize is 3 and last becomes first + 24.
        /// </summary>
        internal unsafe static void _Assign_range(std.vector_double* self, double* _First, double* _Last, std.forward_iterator_tag _Tag)
        {
            uint byteCount;
            sbyte* first;
            uint newSize;
            int length;
            length = (int)((byte*)_Last - (byte*)_First);
            newSize = (uint)(length >> 3);
            if (newSize > (uint)(((int*)self + 2)[0] - ((int*)self + 0)[0] >> 3))
            {
                _Clear_and_reserve_geometric(self, newSize);
            }
            first = (sbyte*)((int*)self + 0)[0];
            byteCount = (uint)length;
            memmove(first, _First, byteCount);
            ((int*)self + 1)[0] = (int)(first + byteCount);
        }

        /// <summary>
        /// Shrinking only moves last. Growing fills the new tail with copies of *_Val, through
        /// _Resize_reallocate when capacity is short or _Uninitialized_fill_n in place.
        /// </summary>
        internal unsafe static void _Resize(std.vector_int* self, uint _Newsize, int* _Val)
        {
            uint count;
            int last;
            int first;
            last = ((int*)self + 1)[0];
            first = ((int*)self + 0)[0];
            count = (uint)(last - first >> 2);
            if (_Newsize < count)
            {
                ((int*)self + 1)[0] = (int)_Newsize * 4 + first;
            }
            else if (_Newsize > count)
            {
                if (_Newsize > (uint)(((int*)self + 2)[0] - first >> 2))
                {
                    _Resize_reallocate(self, _Newsize, _Val);
                }
                else
                {
                    ((int*)self + 1)[0] = (int)_Uninitialized_fill_n((int*)last, _Newsize - count, _Val, (std.allocator_int*)self);
                }
            }
        }

        /// <summary>
        /// 8-byte elements, capped at 536870911, with the same 1.5x rule.
        /// </summary>
        internal unsafe static uint _Calculate_growth(std.vector_double* self, uint _Newsize)
        {
            uint capacity;
            uint newCapacity;
            uint half;
            capacity = (uint)(((int*)self + 2)[0] - ((int*)self + 0)[0] >> 3);
            half = capacity >> 1;
            if (capacity <= 536870911 - half)
            {
                capacity = half + capacity;
                if (capacity >= _Newsize)
                {
                    newCapacity = capacity;
                }
                else
                {
                    newCapacity = _Newsize;
                }
            }
            else
            {
                newCapacity = 536870911;
            }
            return newCapacity;
        }

        /// <summary>
        /// 4-byte ints capped at 1073741823. Example: capacity 1 has half 0, so 1.5x stays 1 and a
        /// _Newsize of 2 wins.
        /// </summary>
        internal unsafe static uint _Calculate_growth(std.vector_int* self, uint _Newsize)
        {
            uint capacity;
            uint newCapacity;
            uint half;
            capacity = (uint)(((int*)self + 2)[0] - ((int*)self + 0)[0] >> 2);
            half = capacity >> 1;
            if (capacity <= 1073741823 - half)
            {
                capacity = half + capacity;
                if (capacity >= _Newsize)
                {
                    newCapacity = capacity;
                }
                else
                {
                    newCapacity = _Newsize;
                }
            }
            else
            {
                newCapacity = 1073741823;
            }
            return newCapacity;
        }

        /// <summary>
        /// The cap of 1073741823 keeps _Count * 4 within 32 bits. 1024 ints reach 4096 bytes and
        /// the aligned path.
        /// </summary>
        internal unsafe static int* allocate(std.allocator_int* self, uint _Count)
        {
            uint size;
            void* block;
            if (_Count > 1073741823)
            {
                _Throw_bad_array_new_length();
            }
            size = _Count * 4;
            if (size >= 4096)
            {
                block = _Allocate_manually_vector_aligned(size);
            }
            else if (size != 0)
            {
                block = @new(size);
            }
            else
            {
                block = null;
            }
            return (int*)block;
        }

        /// <summary>
        /// Plain doubles need no per-element construction, so the raw bytes are copied. (byteCount
        /// &gt;&gt; 3) * 8 equals byteCount for a whole number of elements, so the result is the
        /// end of the destination.
        /// </summary>
        internal unsafe static double* _Uninitialized_move(double* _First, double* _Last, double* _Dest, std.allocator_double* _Al)
        {
            int byteCount;
            byteCount = (int)((byte*)_Last - (byte*)_First);
            memmove(_Dest, _First, (uint)byteCount);
            return (double*)((byte*)_Dest + (byteCount >> 3) * 8);
        }

        /// <summary>
        /// Int version of the range assignment. The span is shifted right by 2 to get the element
        /// count, and the buffer is grown only when that count exceeds capacity.
        /// </summary>
        internal static unsafe void _Assign_range(std.vector_int* self, int* _First, int* _Last, std.forward_iterator_tag _Tag)
        {
            uint byteCount;
            sbyte* first;
            uint newSize;
            int length;
            length = (int)((byte*)_Last - (byte*)_First);
            newSize = (uint)(length >> 2);
            if (newSize > (uint)(((int*)self + 2)[0] - ((int*)self + 0)[0] >> 2))
            {
                _Clear_and_reserve_geometric(self, newSize);
            }
            first = (sbyte*)((int*)self + 0)[0];
            byteCount = (uint)length;
            memmove(first, _First, byteCount);
            ((int*)self + 1)[0] = (int)(first + byteCount);
        }

        /// <summary>
        /// Same byte copy for ints; the returned end is _Dest plus whole 4-byte elements.
        /// </summary>
        internal unsafe static int* _Uninitialized_move(int* _First, int* _Last, int* _Dest, std.allocator_int* _Al)
        {
            int byteCount;
            byteCount = (int)((byte*)_Last - (byte*)_First);
            memmove(_Dest, _First, (uint)byteCount);
            return (int*)((byte*)_Dest + (byteCount >> 2) * 4);
        }

        /// <summary>
        /// A copy and a move of doubles are the same memmove here.
        /// </summary>
        internal unsafe static double* _Uninitialized_copy(double* _First, double* _Last, double* _Dest, std.allocator_double* _Al)
        {
            int byteCount;
            byteCount = (int)((byte*)_Last - (byte*)_First);
            memmove(_Dest, _First, (uint)byteCount);
            return (double*)((byte*)_Dest + (byteCount >> 3) * 8);
        }

        internal unsafe static void Destruct(std.fb* self)
        {
        }

        /// <summary>
        /// Empty vector over a new buffer of _Newcapacity ints: first = last = buffer, and end =
        /// buffer + 4 * _Newcapacity.
        /// </summary>
        internal unsafe static void _Buy_raw(std.vector_int* self, uint _Newcapacity)
        {
            int* buffer;
            buffer = allocate((std.allocator_int*)self, _Newcapacity);
            *((int*)self + 0) = (int)buffer;
            *((int*)self + 1) = (int)buffer;
            *((int*)self + 2) = (int)((byte*)buffer + _Newcapacity * 4);
        }

        internal unsafe static void delete(void* _Block, void* _Where, f.__clr_placement_new_t _Tag)
        {
        }

        /// <summary>
        /// Returns the address of the Mat embedded at byte offset 1252, not a copy of it.
        /// </summary>
        internal unsafe static cv.Mat* asg(CImagePreProcess* self)
        {
            return (cv.Mat*)((byte*)self + 1252);
        }

        internal unsafe static int ash(CImagePreProcess* self)
        {
            // Reads the int at index 360, which is byte offset 1440.
            return ((int*)self + 360)[0];
        }

        /// <summary>
        /// Deleting destructor: Destruct runs the cleanup first, then the 192-byte object is freed. A
        /// null pointer is ignored.
        /// </summary>
        internal unsafe static void DeletingDestruct(CAutoCropDeskew* self)
        {
            if (self != null)
            {
                Destruct(self);
                delete(self, 192u);
            }
        }

        /// <summary>
        /// Rotation goes to the word at byte 48 and mirror to the word at byte 52; Reset clears
        /// both.
        /// </summary>
        internal unsafe static void SetRotateMirror(CAutoCropDeskew* self, int nRotate, int nMirror)
        {
            *((int*)self + 12) = nRotate;
            *((int*)self + 13) = nMirror;
        }

        /// <summary>
        /// Clears the 16-bit word at byte 56 that SetMethod writes, plus rotation and mirror, and
        /// always returns 1.
        /// </summary>
        internal unsafe static short Reset(CAutoCropDeskew* self)
        {
            *(short*)((byte*)self + 56) = 0;
            *((int*)self + 12) = 0;
            *((int*)self + 13) = 0;
            return 1;
        }

        internal unsafe static void SetMethod(CAutoCropDeskew* self, ushort wMethod)
        {
            *(ushort*)((byte*)self + 56) = wMethod;
        }

        /// <summary>
        /// The two floats go to bytes 180 and 184 and the range to byte 188. The method goes to
        /// byte 60, separate from the other three.
        /// </summary>
        internal unsafe static void SetAutoLevel(CAutoCropDeskew* self, float fDmin, float fDmax, int nMinLevelRange, EAutoLevel uMethod_AutoLevel)
        {
            *((float*)self + 45) = fDmin;
            *((float*)self + 46) = fDmax;
            *((int*)self + 47) = nMinLevelRange;
            *((int*)self + 15) = (int)(uint)uMethod_AutoLevel;
        }

        /// <summary>
        /// Maps one point from a source frame to a destination frame: subtract the source center,
        /// rotate by fAngle degrees, then add the destination center. The result is written back
        /// through fPtx and fPty, and the method always returns 1.
        /// </summary>
        internal unsafe static int RotatePoint(CAutoCropDeskew* self, float SrcCX, float SrcCY, float DstCX, float DstCY, float fAngle, float* fPtx, float* fPty)
        {
            double fX;
            double fY;
            double fNewY;
            double fCos;
            double fSin;

            // Degrees become radians in double precision before cos and sin are taken.
            fCos = global::System.Math.Cos(fAngle * global::System.Math.PI / 180);

            fSin = global::System.Math.Sin(fAngle * global::System.Math.PI / 180);

            fX = fPtx[0] - SrcCX;
            fY = fPty[0] - SrcCY;
            // y' = x sin + y cos + DstCY, and the next line gives x' = x cos - y sin + DstCX.
            // Example: at fAngle 90, a point one unit right of the source center lands at (DstCX,
            // DstCY + 1), up to rounding.
            fNewY = fX * fSin + DstCY + fY * fCos;
            fPtx[0] = (float)(fX * fCos + DstCX - fY * fSin);
            fPty[0] = (float)fNewY;
            return 1;
        }
    }
}
