/*
 * Grows, shrinks and tears down vectors stored as three 32-bit words at the start of each vector:
 * first, last and end, at int offsets 0, 1 and 2. Every reallocating path follows the same order:
 * take a capacity (exact, or from _Calculate_growth), allocate, build any new elements, copy or
 * move the old ones across, destroy old Mats where needed, free the old block with _Deallocate,
 * and only then rewrite the triple. Sizes are passed to _Deallocate in bytes (end - first),
 * because _Deallocate uses that byte count to find the raw address it must free. Elements with no
 * self-pointers are moved with memmove, while Mats are copied one at a time. The error helpers,
 * the DMatch median step and the shared control-block release support these paths.
 */
using System;

namespace ASD_CPP2C
{
    // std::vector members: tidy, reserve, resize, insert and their errors.
    internal partial class Module1
    {
        /// <summary>
        /// _Xlength_Mat is reached from the Mat _Emplace_reallocate when the size is already at its
        /// cap; the other _Xlength_ helpers throw the same exception.
        /// </summary>
        internal static void _Xlength_Vec4i()
        {
            throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
        }

        internal static void _Xlength_Point()
        {
            throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
        }

        internal static void _Xlength_DMatch()
        {
            throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
        }

        internal static void _Xlength_Mat()
        {
            throw new ArgumentOutOfRangeException("_Newcapacity", "vector too long");
        }

        /// <summary>
        /// Thrown from the string and match-result inserts when the element count is already at its
        /// cap.
        /// </summary>
        internal static void _Throw_bad_array_new_length()
        {
            throw new OutOfMemoryException("bad array new length");
        }

        internal static void _Xrange()
        {
            throw new ArgumentOutOfRangeException("_Pos", "invalid vector subscript");
        }

        /// <summary>
        /// Frees vector storage of _Bytes bytes: storage of 4096 bytes or more came from _Allocate_manually_vector_aligned, so the
        /// block to free is the raw address _Allocate_manually_vector_aligned kept just below _Ptr.
        /// </summary>
        internal unsafe static void _Deallocate(void* _Ptr, uint _Bytes)
        {
            // For example, with _Bytes 8000 the pointer is replaced by the int stored just before
            // it, and that raw address is what gets freed; with _Bytes 200 _Ptr is freed as given.
            if (_Bytes >= 4096)
            {
                _Ptr = (void*)*((int*)_Ptr - 1);
            }
            delete(_Ptr, _Bytes);
        }

        /// <summary>
        /// Tidy: frees the storage and clears first, last and end. The tidies of the other vectors
        /// whose elements need no destructor are the same code and forward here; the string and Mat
        /// vectors' _Tidy destroy the strings or Mats first.
        /// </summary>
        internal unsafe static void _Tidy(std.vector_Rect* self)
        {
            int first;
            first = *((int*)self + 0);
            // An empty vector (first 0) owns nothing and is left as it is. The byte count passed
            // to _Deallocate is end - first, the full capacity rather than the size, so the 4096
            // test sees the size the block was allocated with.
            if (first != 0)
            {
                _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
                *((int*)self + 0) = 0;
                *((int*)self + 1) = 0;
                *((int*)self + 2) = 0;
            }
        }

        internal unsafe static void _Tidy(std.vector_Vec4i* self)
        {
            // The cast works because every vector here keeps first, last and end as the first
            // three 32-bit words, and these elements need no per-element teardown.
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_Point* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_bc* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.cy* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_basic_string_char* self)
        {
            int current;
            // Strings are 24 bytes each; each one's own buffer is released first, because the
            // forwarded _Tidy frees only the vector's block.
            for (current = *((int*)self + 0); current != *((int*)self + 1); current += 24)
            {
                _Tidy_deallocate((std.basic_string_char*)current);
            }
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.dc* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_double* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.cr* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_DMatch* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_Mat* self)
        {
            // The Mats in [first, last) are destroyed before the block that holds them is freed.
            _Destroy(self, (cv.Mat*)*((int*)self + 0), (cv.Mat*)*((int*)self + 1));
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_uchar* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_int* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_uint* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_CImgBlock_ptr* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_eh* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        internal unsafe static void _Tidy(std.vector_tuple_bc_double_ae* self)
        {
            _Tidy((std.vector_Rect*)self);
        }

        /// <summary>
        /// Reserve: new storage of exactly _Newcapacity elements; the elements move into it and the
        /// old storage is freed. The other vectors' _Reallocate_exactly do the same for their element sizes.
        /// </summary>
        internal unsafe static void _Reallocate_exactly(std.vector_Vec4i* self, uint _Newcapacity)
        {
            int first;
            int last;
            cv.Vec4i* newvec;
            newvec = allocate((std.allocator_Vec4i*)self, _Newcapacity);
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            // A bytewise move works because a Vec4i holds no pointers into itself. It copies last
            // - first bytes, so _Newcapacity must hold at least the current size.
            memmove(newvec, (void*)first, (uint)(last - first));
            // Example: 3 Vec4i (48 bytes) reserved to 10 gives last = newvec + 48 and end = newvec
            // + 160.
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first;
            *((int*)self + 2) = (int)((byte*)newvec + _Newcapacity * 16);
        }

        internal unsafe static void _Reallocate_exactly(std.vector_Point* self, uint _Newcapacity)
        {
            int first;
            int last;
            cv.Point* newvec;
            // Same steps with 8-byte Points: 5 Points reserved to 8 give last = newvec + 40 and
            // end = newvec + 64.
            newvec = allocate((std.allocator_Point*)self, _Newcapacity);
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            memmove(newvec, (void*)first, (uint)(last - first));
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first;
            *((int*)self + 2) = (int)((byte*)newvec + _Newcapacity * 8);
        }

        internal unsafe static void _Reallocate_exactly(std.vector_DMatch* self, uint _Newcapacity)
        {
            int first;
            int last;
            cv.DMatch* newvec;
            // Same steps with 16-byte DMatch elements.
            newvec = allocate((std.allocator_DMatch*)self, _Newcapacity);
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            memmove(newvec, (void*)first, (uint)(last - first));
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first;
            *((int*)self + 2) = (int)((byte*)newvec + _Newcapacity * 16);
        }

        /// <summary>
        /// Reserve for Mats: each Mat is copied into the new storage (CopyConstruct) and the old one destroyed.
        /// </summary>
        internal unsafe static void _Reallocate_exactly(std.vector_Mat* self, uint _Newcapacity)
        {
            int first;
            int last;
            int current;
            cv.Mat* newvec;
            newvec = allocate((std.allocator_Mat*)self, _Newcapacity);
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            // A bytewise move would not work for Mats: offsets 40 and 44 of each Mat point inside
            // that Mat (see the Mat _Uninitialized_value_construct_n), so a raw copy would leave
            // them pointing into the old block.
            for (current = first; current != last; current += 56)
            {
                CopyConstruct((cv.Mat*)((int)newvec + current - first), (cv.Mat*)current);
            }
            // The old Mats are destroyed only after every copy exists, so each source is still
            // intact while it is being copied.
            _Destroy(self, (cv.Mat*)first, (cv.Mat*)last);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first;
            *((int*)self + 2) = (int)((byte*)newvec + _Newcapacity * 56);
        }

        /// <summary>
        /// Resize past capacity: storage of growth(_Newsize) elements, the new tail filled, the old
        /// elements moved in front of it, the old storage freed. The other vectors' _Resize_reallocate do the same.
        /// </summary>
        internal unsafe static void _Resize_reallocate(std.vector_uint* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            int first;
            int last;
            uint newcapacity;
            uint* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            // The capacity may exceed _Newsize, and end is set from it while last is set from
            // _Newsize.
            newcapacity = _Calculate_growth(self, _Newsize);
            newvec = allocate((std.allocator_uint*)self, newcapacity);
            // The tail starts at byte offset last - first and holds _Newsize minus the old count
            // (bytes >> 2). Example: 3 uints resized to 10 gives 7 zeros starting 12 bytes into
            // the new block.
            _Uninitialized_value_construct_n((uint*)((byte*)newvec + (last - first)), _Newsize - (uint)(last - first >> 2), (std.allocator_uint*)self);
            // The old elements go in front of the tail only after the tail is built; the typed
            // pointer sums that follow scale by 4 bytes.
            _Uninitialized_move((uint*)first, (uint*)last, newvec, (std.allocator_uint*)self);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)(newvec + _Newsize);
            *((int*)self + 2) = (int)(newvec + newcapacity);
        }

        internal unsafe static void _Resize_reallocate(std.vector_double* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            int first;
            int last;
            uint newcapacity;
            double* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            newcapacity = _Calculate_growth(self, _Newsize);
            newvec = allocate((std.allocator_double*)self, newcapacity);
            // Doubles are 8 bytes, so the old count is the byte span >> 3. Example: 2 doubles
            // resized to 5 gives 3 zeros starting at byte 16.
            _Uninitialized_value_construct_n((double*)((byte*)newvec + (last - first)), _Newsize - (uint)(last - first >> 3), (std.allocator_double*)self);
            _Uninitialized_move((double*)first, (double*)last, newvec, (std.allocator_double*)self);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)(newvec + _Newsize);
            *((int*)self + 2) = (int)(newvec + newcapacity);
        }

        internal unsafe static void _Resize_reallocate(std.vector_int* self, uint _Newsize, int* _Val)
        {
            int first;
            int last;
            uint newcapacity;
            int* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            newcapacity = _Calculate_growth(self, _Newsize);
            newvec = allocate((std.allocator_int*)self, newcapacity);
            // Unlike the value-initialising overloads, the int version fills the new tail with
            // copies of *_Val.
            _Uninitialized_fill_n((int*)((byte*)newvec + (last - first)), _Newsize - (uint)(last - first >> 2), _Val, (std.allocator_int*)self);
            _Uninitialized_move((int*)first, (int*)last, newvec, (std.allocator_int*)self);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)(newvec + _Newsize);
            *((int*)self + 2) = (int)(newvec + newcapacity);
        }

        internal unsafe static void _Resize_reallocate(std.vector_Mat* self, uint _Newsize, std._Value_init_tag* _Val)
        {
            int first;
            int last;
            int current;
            uint newcapacity;
            cv.Mat* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            newcapacity = _Calculate_growth(self, _Newsize);
            newvec = allocate((std.allocator_Mat*)self, newcapacity);
            // The old Mat count is the byte span / 56, and the new Mats are built empty at the
            // tail before the old ones are copied in front of them.
            _Uninitialized_value_construct_n((cv.Mat*)((int)newvec + last - first), _Newsize - (uint)((last - first) / 56), (std.allocator_Mat*)self);
            for (current = first; current != last; current += 56)
            {
                CopyConstruct((cv.Mat*)((int)newvec + current - first), (cv.Mat*)current);
            }
            _Destroy(self, (cv.Mat*)first, (cv.Mat*)last);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)((byte*)newvec + _Newsize * 56);
            *((int*)self + 2) = (int)((byte*)newvec + newcapacity * 56);
        }

        internal unsafe static uint* _Uninitialized_value_construct_n(uint* _Dest, uint _Count, std.allocator_uint* _Al)
        {
            // Value-initialising a uint writes zero; the returned pointer is one past the last
            // element written.
            for (; _Count != 0; _Count--)
            {
                *_Dest = 0;
                _Dest++;
            }
            return _Dest;
        }

        internal unsafe static double* _Uninitialized_value_construct_n(double* _Dest, uint _Count, std.allocator_double* _Al)
        {
            for (; _Count != 0; _Count--)
            {
                *_Dest = 0;
                _Dest++;
            }
            return _Dest;
        }

        internal unsafe static int* _Uninitialized_fill_n(int* _Dest, uint _Count, int* _Val, std.allocator_int* _Al)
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
        internal unsafe static cv.Mat* _Uninitialized_value_construct_n(cv.Mat* _Dest, uint _Count, std.allocator_Mat* _Al)
        {
            int i;
            for (; _Count != 0; _Count--)
            {
                // A Mat is 14 ints (56 bytes); ints 1 to 13 are cleared here, and the flags and
                // the two self-pointers are then written on top.
                for (i = 1; i < 14; i++)
                {
                    *((int*)_Dest + i) = 0;
                }
                *((int*)_Dest + 0) = 1124007936;
                *((int*)_Dest + 10) = (int)((byte*)_Dest + 8);
                *((int*)_Dest + 11) = (int)((byte*)_Dest + 48);
                // Advances by one Mat, 56 bytes.
                _Dest = (cv.Mat*)((byte*)_Dest + 56);
            }
            return _Dest;
        }

        /// <summary>
        /// Assign past capacity: the capacity is grown from the old one, then the old storage is
        /// released and a fresh empty buffer of that capacity taken.
        /// </summary>
        internal unsafe static void _Clear_and_reserve_geometric(std.vector_double* self, uint _Newsize)
        {
            uint newcapacity;
            // The capacity is taken before _Tidy, because _Tidy clears the first, last and end
            // words that the growth is based on. The old contents are discarded, not kept.
            newcapacity = _Calculate_growth(self, _Newsize);
            _Tidy(self);
            _Buy_raw(self, newcapacity);
        }

        internal unsafe static void _Clear_and_reserve_geometric(std.vector_int* self, uint _Newsize)
        {
            uint newcapacity;
            newcapacity = _Calculate_growth(self, _Newsize);
            _Tidy(self);
            _Buy_raw(self, newcapacity);
        }

        /// <summary>
        /// Insert into a full vector: storage of growth(size + 1) elements, the new element copied
        /// to its place first, then the old strings moved (relocated) around it and the old storage
        /// freed. The Mat and match-result vectors' _Emplace_reallocate do the same.
        /// </summary>
        internal unsafe static void _Emplace_reallocate(std.vector_basic_string_char* self, uint _Whereptr, std.basic_string_char* _Val)
        {
            int first;
            int last;
            int whereoff;
            uint newcapacity;
            std.basic_string_char* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            // 178956970 is 0xFFFFFFFF / 24 rounded down, the largest count of 24-byte strings
            // whose byte size fits in 32 bits, so there is no room to add one more.
            if ((uint)((last - first) / 24) == 178956970)
            {
                _Throw_bad_array_new_length();
            }
            newcapacity = _Calculate_growth(self, (uint)((last - first) / 24) + 1);
            newvec = allocate((std.allocator_basic_string_char*)self, newcapacity);
            // whereoff is a byte offset; inserting at index 2 gives 48.
            whereoff = (int)_Whereptr - first;
            // The new string is built before anything is moved or freed, so a _Val that refers to
            // a string inside this vector is still intact when it is read.
            _Tidy_init((std.basic_string_char*)((byte*)newvec + whereoff));
            _Construct_lv_contents((std.basic_string_char*)((byte*)newvec + whereoff), _Val);
            // The old strings are relocated bytewise, the ones before the slot first and then
            // those after it, shifted 24 bytes to open the slot. Their own buffers now belong to
            // the copies, which is why the old block is freed without destroying them.
            memmove(newvec, (void*)first, (uint)whereoff);
            memmove((byte*)newvec + whereoff + 24, (void*)_Whereptr, (uint)(last - (int)_Whereptr));
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first + 24;
            *((int*)self + 2) = (int)((byte*)newvec + newcapacity * 24);
        }

        internal unsafe static void _Emplace_reallocate(std.vector_Mat* self, uint _Whereptr, cv.Mat* _Val)
        {
            int first;
            int last;
            int current;
            uint newcapacity;
            cv.Mat* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            // 76695844 is 0xFFFFFFFF / 56 rounded down, the cap for 56-byte Mats.
            if ((uint)((last - first) / 56) == 76695844)
            {
                _Xlength_Mat();
            }
            newcapacity = _Calculate_growth(self, (uint)((last - first) / 56) + 1);
            newvec = allocate((std.allocator_Mat*)self, newcapacity);
            // The new Mat goes to the slot at byte offset _Whereptr - first, before the old Mats
            // are copied or destroyed.
            CopyConstruct((cv.Mat*)((int)newvec + (int)_Whereptr - first), _Val);
            for (current = first; current != last; current += 56)
            {
                // Mats before the slot keep their offset, and those at or after it move up 56
                // bytes. Example: inserting at index 1 of 3 puts old 0 at 0, the new Mat at 56,
                // old 1 at 112 and old 2 at 168.
                CopyConstruct((cv.Mat*)((int)newvec + current - first + (current < (int)_Whereptr ? 0 : 56)), (cv.Mat*)current);
            }
            _Destroy(self, (cv.Mat*)first, (cv.Mat*)last);
            _Deallocate((void*)first, (uint)(*((int*)self + 2) - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first + 56;
            *((int*)self + 2) = (int)((byte*)newvec + newcapacity * 56);
        }

        internal unsafe static void _Emplace_reallocate(std.vector_tuple_bc_double_ae* self, uint _Whereptr, cv.bc* _Pos, double* _Score, c.ae* _Extra)
        {
            int first;
            int last;
            int whereoff;
            uint newcapacity;
            std.tuple_bc_double_ae* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            // 107374182 is 0xFFFFFFFF / 40 rounded down, the cap for 40-byte match results.
            if ((uint)((last - first) / 40) == 107374182)
            {
                _Throw_bad_array_new_length();
            }
            newcapacity = _Calculate_growth(self, (uint)((last - first) / 40) + 1);
            newvec = allocate((std.allocator_tuple_bc_double_ae*)self, newcapacity);
            whereoff = (int)_Whereptr - first;
            // The result is built in its slot before the old 40-byte elements are relocated around
            // it with memmove, so arguments that point into the old block are read first.
            Construct((std.tuple_bc_double_ae*)((byte*)newvec + whereoff), default(std._Exact_args_t), _Pos, _Score, _Extra);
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
        internal unsafe static void _Emplace_back_with_unused_capacity(std.vector_basic_string_char* self, std.basic_string_char* _Val)
        {
            std.basic_string_char* last;
            last = (std.basic_string_char*)*((int*)self + 1);
            // The slot at last is raw storage, so it is put into the empty string state before the
            // contents are copied in.
            _Tidy_init(last);
            _Construct_lv_contents(last, _Val);
            *((int*)self + 1) = (int)last + 24;
        }

        /// <summary>
        /// Push-back of an 8-byte element: in place when there is room, else into storage of
        /// growth(size + 1) elements with the old ones moved in front of it.
        /// </summary>
        internal unsafe static void emplace_back(std.vector_bc* self, cv.bc* _Val)
        {
            int first;
            int last;
            uint newcapacity;
            cv.bc* newvec;
            first = *((int*)self + 0);
            last = *((int*)self + 1);
            // last differs from end only when there is spare capacity; the 8-byte element is then
            // copied in as one long.
            if (last != *((int*)self + 2))
            {
                *(long*)last = *(long*)_Val;
                *((int*)self + 1) = last + 8;
                return;
            }
            // The vector is full here (last == end), so growth is asked for size + 1. Example: 4
            // elements (32 bytes) put the new one at byte 32 of the new block and set last to
            // newvec + 40.
            newcapacity = _Calculate_growth(self, (uint)(last - first >> 3) + 1);
            newvec = allocate((std.allocator_bc*)self, newcapacity);
            *(long*)((byte*)newvec + (last - first)) = *(long*)_Val;
            memmove(newvec, (void*)first, (uint)(last - first));
            // Because last == end on this path, last - first is the full capacity in bytes that
            // _Deallocate expects.
            _Deallocate((void*)first, (uint)(last - first));
            *((int*)self + 0) = (int)newvec;
            *((int*)self + 1) = (int)newvec + last - first + 8;
            *((int*)self + 2) = (int)((byte*)newvec + newcapacity * 8);
        }

        /// <summary>
        /// Builds a 40-byte match result: the position at 0, the 16 extra bytes at 8, the score at
        /// 24 and zero at 32.
        /// </summary>
        internal unsafe static void Construct(std.tuple_bc_double_ae* self, std._Exact_args_t _Tag, cv.bc* _Pos, double* _Score, c.ae* _Extra)
        {
            *((long*)self + 0) = *(long*)_Pos;
            *((long*)self + 1) = *((long*)_Extra + 0);
            *((long*)self + 2) = *((long*)_Extra + 1);
            *((double*)self + 3) = *_Score;
            *((long*)self + 4) = 0;
        }

        internal unsafe static void swap(std.tuple_bc_double_ae* _Left, std.tuple_bc_double_ae* _Right)
        {
            int i;
            long temp;
            for (i = 0; i < 5; i++)
            {
                // A match result is 40 bytes, so five 8-byte words are exchanged.
                temp = *((long*)_Left + i);
                *((long*)_Left + i) = *((long*)_Right + i);
                *((long*)_Right + i) = temp;
            }
        }

        /// <summary>
        /// Median of three DMatch by distance (the float at 12), with the swaps of _Med3_unchecked under &lt;.
        /// </summary>
        internal unsafe static void _Med3_unchecked(cv.DMatch* _First, cv.DMatch* _Mid, cv.DMatch* _Last, std.less_void _Pred)
        {
            long low;
            long high;
            // Each swap moves a whole 16-byte DMatch as two longs. Example: distances 5, 1, 3
            // become 1, 5, 3 after the first swap and 1, 3, 5 after the second, and the third test
            // then finds nothing out of order.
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
        internal unsafe static void _Decref(uint _Rep)
        {
            // The use count is at offset 4 and the weak count at offset 8. Example: with uses 1
            // and weaks 1, both fall to 0 and the 12-byte block is deleted; with weaks 2, the
            // block stays.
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
