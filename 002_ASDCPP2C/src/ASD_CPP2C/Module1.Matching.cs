using System;

namespace ASD_CPP2C
{
    // Template matching: the image-buffer conversion and the search.
    internal partial class Module1
    {
        internal unsafe static bool CV_Imgbuf2Mat_8U(byte* lpImgSrc, int width, int height, int depth, int rowBytes, cv.Mat* mat, bool bCopy)
        {
            throw new NotImplementedException();
        }

        internal unsafe static int bfe(CIpMatch* match, cv.Mat* image)
        {
            throw new NotImplementedException();
        }
    }
}
