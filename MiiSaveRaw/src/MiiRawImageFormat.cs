using System;

namespace MiiSaveRaw
{
    /// <summary>Raw image format type for Mii Maker.</summary>
    public static class MiiRawImageFormat
    {
        /// <summary>Mii binary image format version</summary>
        public const UInt32 MiiRawVerMajor = 0x02;
        public const UInt32 MiiRawVerMinor = 0x00;

        /// <summary>
        /// Values double as the size halves: 100% is 1, 50% is 2, 12.5% is 8.
        /// </summary>
        public const UInt32 imagescale_100 = 0x01;

        public const UInt32 imagescale_50 = 0x02;

        public const UInt32 imagescale_25 = 0x04;

        public const UInt32 imagescale_12_5 = 0x08;
    }
}
