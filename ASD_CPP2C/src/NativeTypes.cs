// The native types that Module1 names. The module reaches every field through byte offsets,
// so each type is an empty struct.

internal struct CARP { }
/// <summary>
/// Each of these empty structs has a size of 1 in C#, so block sizes and pointer steps come from
/// the byte offsets, never from sizeof.
/// </summary>
internal struct CAutoCropDeskew { }
internal struct CImagePreProcess { }
/// <summary>
/// The byte count is an int at 0, the source offset a long at 8 and the pointer to the copied block
/// an int at 16; the tests allocate 20 bytes.
/// </summary>
internal struct CImgBlock { }
internal struct CIpImgPrc { }
/// <summary>
/// Module1 reads the box sum divisor at 376, the sigmas at 420 and 428, and the gains at 436 and
/// 444. It also uses the difference limit at 460, a MiiMemBuf at 464 with its pointer at 468 and
/// size at 472, the window size at 488, its half at 492 and the band row count at 508.
/// </summary>
internal struct CIpMask { }
internal struct CIpMatch { }
internal struct CIpRgbPacking { }
/// <summary>
/// A mode short sits at 4 (1 for a file mapping, 2 for memory, 0 after Free) and the wide path at
/// 6. The file handle is at 2054, the mapping at 2058 and the data pointer at 2062, with a
/// MiiMemBuf at 2098.
/// </summary>
internal struct FileBufferW { }
/// <summary>
/// The depth is a short at 0, followed by row bytes at 4, width at 8, height at 12, and the block
/// start at 16 and its end at 24.
/// </summary>
internal struct IMAGEBUF { }
internal struct MatchPosition { }
/// <summary>
/// The 12 bytes hold a handle at 0, the block pointer at 4 (equal to it in the tests) and the size
/// at 8.
/// </summary>
internal struct MiiMemBuf { }
internal struct stPackingInfo { }
internal enum EAutoLevel { }
internal enum E_CORRELATION_MODE { }

namespace asdIpVec
{
    internal struct CAsdIpVec { }
}

namespace c
{
    internal struct ae { }
}

namespace f
{
    internal struct __clr_placement_new_t { }
}

namespace i.__l3
{
    internal struct ByScoreDescending { }
}

namespace cv
{
    internal struct DMatch { }
    internal struct Mat { }
    internal struct MatConstIterator { }
    internal struct MatStep { }
    internal struct Matx_ScaleOp { }
    internal struct _InputArray { }
    internal struct _InputOutputArray { }
    internal struct _OutputArray { }
    internal struct Size { }
    internal struct bc { }
    internal struct Point { }
    internal struct Rect { }
    internal struct ck { }
    internal struct cl { }
    internal struct Scalar { }
    internal struct co { }
    internal struct cp { }
    internal struct Vec4i { }
    internal struct eh { }
    internal struct Vec4d { }
    internal struct Matx41d { }
    internal struct gf { }
    internal struct ka { }
}

namespace std
{
    internal struct _Container_base0 { }
    internal struct _Equal_allocators { }
    internal struct _Exact_args_t { }
    internal struct _Ref_count_base { }
    internal struct _Value_init_tag { }
    internal struct forward_iterator_tag { }
    internal struct cc { }
    internal struct less_void { }
    /// <summary>
    /// The 24 bytes hold the text inline in the first 16, or a heap pointer at 0 once the capacity
    /// at 20 is 16 or more, with the size at 16.
    /// </summary>
    internal struct basic_string_char { }
    internal struct basic_string_wchar_t { }
    internal struct vector_Mat { }
    internal struct basic_ostream_char { }
    internal struct vector_Vec4i { }
    internal struct cr { }
    internal struct vector_DMatch { }
    internal struct vector_Rect { }
    internal struct vector_Point { }
    internal struct vector_bc { }
    internal struct allocator_bc { }
    internal struct cy { }
    internal struct vector_basic_string_char { }
    internal struct basic_stringbuf_char { }
    internal struct dc { }
    internal struct vector_double { }
    internal struct vector_uchar { }
    internal struct vector_int { }
    internal struct basic_ostream_wchar_t { }
    internal struct basic_streambuf_char { }
    internal struct dp { }
    internal struct dq { }
    internal struct _Vector_const_iterator_DMatch { }
    internal struct allocator_basic_string_char { }
    internal struct dv { }
    internal struct allocator_DMatch { }
    internal struct allocator_Mat { }
    internal struct allocator_wchar_t { }
    internal struct allocator_Rect { }
    internal struct allocator_Vec4i { }
    internal struct allocator_Point { }
    internal struct allocator_double { }
    internal struct allocator_int { }
    internal struct _Uninitialized_backout_al_allocator_Mat { }
    internal struct en { }
    internal struct eo { }
    internal struct _Uninitialized_backout_al_allocator_Vec4i { }
    internal struct _Tidy_guard_vector_uchar { }
    internal struct _Tidy_guard_vector_bc { }
    internal struct ey { }
    internal struct fb { }
    internal struct _Tidy_guard_vector_double { }
    internal struct vector_uint { }
    internal struct vector_CImgBlock_ptr { }
    internal struct allocator_CImgBlock_ptr { }
    internal struct allocator_uint { }
    internal struct vector_eh { }
    internal struct vector_tuple_bc_double_ae { }
    internal struct tuple_bc_double_ae { }
    internal struct allocator_tuple_bc_double_ae { }
    internal struct _Tidy_guard_vector_Mat { }
    internal struct tuple_double_basic_string_char { }
    internal struct tuple_basic_string_char { }
    internal struct _Tidy_guard_vector_tuple_bc_double_ae { }
    internal struct _Tidy_guard_vector_Rect { }
    internal struct kb { }
    internal struct _String_val_wchar_t { internal struct _Bxty { } }
    internal struct _String_val_char { internal struct _Bxty { } }
}
