using System;

namespace ASD_CPP2C
{
    // std::string and basic_streambuf members.
    internal partial class Module1
    {
        /// <summary>
        /// Frees the heap buffer (capacity + 1 bytes) when the string has one, then leaves it
        /// empty in inline form.
        /// </summary>
        internal unsafe static void _Tidy_deallocate(std.basic_string_char* self)
        {
            uint capacity;
            capacity = ((uint*)self + 5)[0];
            if (capacity >= 16)
            {
                _Deallocate((void*)*((int*)self + 0), capacity + 1);
            }
            _Tidy_init(self);
        }

        /// <summary>
        /// Copies _Right into the empty string self: inline below 16 characters, else into a heap
        /// buffer of capacity size | 15.
        /// </summary>
        internal unsafe static void _Construct_lv_contents(std.basic_string_char* self, std.basic_string_char* _Right)
        {
            uint size;
            uint capacity;
            void* buffer;
            size = ((uint*)_Right + 4)[0];
            if (size < 16)
            {
                memmove(self, c_str(_Right), size + 1);
            }
            else
            {
                capacity = size | 15;
                if (capacity + 1 >= 4096)
                {
                    buffer = _Allocate_manually_vector_aligned(capacity + 1);
                }
                else
                {
                    buffer = @new(capacity + 1);
                }
                memmove(buffer, c_str(_Right), size + 1);
                *((int*)self + 0) = (int)buffer;
                *((int*)self + 5) = (int)capacity;
            }
            *((int*)self + 4) = (int)size;
        }

        /// <summary>
        /// Assigns _Count characters at _Ptr: in place when they fit the capacity; else into a new
        /// heap buffer of capacity max(_Count | 15, capacity * 3 / 2), the old one freed after the
        /// copy.
        /// </summary>
        internal unsafe static std.basic_string_char* assign(std.basic_string_char* self, sbyte* _Ptr, uint _Count)
        {
            uint capacity;
            uint newcapacity;
            sbyte* buffer;
            capacity = ((uint*)self + 5)[0];
            if (_Count <= capacity)
            {
                buffer = c_str(self);
                memmove(buffer, _Ptr, _Count);
            }
            else
            {
                if (_Count > max_size(self))
                {
                    throw new ArgumentOutOfRangeException("_Count", "string too long");
                }
                newcapacity = _Count | 15;
                if (newcapacity < capacity + capacity / 2)
                {
                    newcapacity = capacity + capacity / 2;
                }
                if (newcapacity + 1 >= 4096)
                {
                    buffer = (sbyte*)_Allocate_manually_vector_aligned(newcapacity + 1);
                }
                else
                {
                    buffer = (sbyte*)@new(newcapacity + 1);
                }
                memmove(buffer, _Ptr, _Count);
                if (capacity >= 16)
                {
                    _Deallocate((void*)*((int*)self + 0), capacity + 1);
                }
                *((int*)self + 0) = (int)buffer;
                *((int*)self + 5) = (int)newcapacity;
            }
            *((int*)self + 4) = (int)_Count;
            buffer[_Count] = 0;
            return self;
        }

        /// <summary>
        /// Swaps the two 24-byte string objects: the inline text or heap pointer, size and
        /// capacity.
        /// </summary>
        internal unsafe static void swap(std.basic_string_char* self, std.basic_string_char* _Right)
        {
            int i;
            int temp;
            for (i = 0; i < 6; i++)
            {
                temp = ((int*)self + i)[0];
                ((int*)self + i)[0] = ((int*)_Right + i)[0];
                ((int*)_Right + i)[0] = temp;
            }
        }

        /// <summary>
        /// First index at or after _Start_at where the _Needle_size characters of _Needle occur in
        /// the haystack; an empty needle is found at _Start_at. 0xFFFFFFFF when there is none.
        /// </summary>
        internal unsafe static uint _Traits_find(char* _Haystack, uint _Hay_size, uint _Start_at, char* _Needle, uint _Needle_size, std.cc _Tag)
        {
            uint i;
            uint j;
            if (_Needle_size > _Hay_size || _Start_at > _Hay_size - _Needle_size)
            {
                return 4294967295u;
            }
            for (i = _Start_at; i <= _Hay_size - _Needle_size; i++)
            {
                for (j = 0; j < _Needle_size && _Haystack[i + j] == _Needle[j]; j++)
                {
                }
                if (j == _Needle_size)
                {
                    return i;
                }
            }
            return 4294967295u;
        }

        internal unsafe static sbyte* gptr(std.basic_streambuf_char* self)
        {
            return (sbyte*)*(int*)*((int*)self + 7);
        }

        internal unsafe static sbyte* eback(std.basic_streambuf_char* self)
        {
            return (sbyte*)*(int*)*((int*)self + 3);
        }

        internal unsafe static void gbump(std.basic_streambuf_char* self, int _Off)
        {
            *(int*)*((int*)self + 11) -= _Off;
            *(int*)*((int*)self + 7) += _Off;
        }
    }
}
