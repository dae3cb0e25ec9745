// The native types that Module1 names. The module reaches every field through byte offsets,
// so each type is an empty struct; the layouts are in shared/GAPS.md section 0.

internal struct CARP { }
internal struct CAutoCropDeskew { }
internal struct CImagePreProcess { }
internal struct CImgBlock { }
internal struct CIpImgPrc { }
internal struct CIpMask { }
internal struct CIpMatch { }
internal struct CIpRgbPacking { }
internal struct FileBufferW { }
internal struct IMAGEBUF { }
internal struct MatchPosition { }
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
    internal struct jj { }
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
    internal struct ax { }
    internal struct bc { }
    internal struct bd { }
    internal struct be { }
    internal struct ck { }
    internal struct cl { }
    internal struct cn { }
    internal struct co { }
    internal struct cp { }
    internal struct ec { }
    internal struct eh { }
    internal struct ei { }
    internal struct ek { }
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
    internal struct ce { }
    internal struct cg { }
    internal struct ch { }
    internal struct cj { }
    internal struct cm { }
    internal struct cq { }
    internal struct cr { }
    internal struct cs { }
    internal struct ct { }
    internal struct cu { }
    internal struct cw { }
    internal struct cx { }
    internal struct cy { }
    internal struct cz { }
    internal struct da { }
    internal struct dc { }
    internal struct dd { }
    internal struct de { }
    internal struct dg { }
    internal struct di { }
    internal struct dm { }
    internal struct dp { }
    internal struct dq { }
    internal struct dt { }
    internal struct du { }
    internal struct dv { }
    internal struct dw { }
    internal struct dx { }
    internal struct dy { }
    internal struct ea { }
    internal struct eb { }
    internal struct ed { }
    internal struct ee { }
    internal struct ef { }
    internal struct em { }
    internal struct en { }
    internal struct eo { }
    internal struct ep { }
    internal struct eq { }
    internal struct er { }
    internal struct ey { }
    internal struct fb { }
    internal struct gp { }
    internal struct hf { }
    internal struct iy { }
    internal struct iz { }
    internal struct ja { }
    internal struct jg { }
    internal struct jk { }
    internal struct jl { }
    internal struct jm { }
    internal struct jn { }
    internal struct jo { }
    internal struct jp { }
    internal struct jy { }
    internal struct jz { }
    internal struct kb { }
    internal struct dr { internal struct _Bxty { } }
    internal struct ds { internal struct _Bxty { } }
}
