/*
 * Flash layout numbers for each of the S2, D2, SS1BLE and EB modules, plus two colon-separated
 * hardware address prefixes.
 */
using System;

namespace nBlue_Programmer
{
    static class ModuleConstants
    {
        public const UInt32 PageSizeS2 = 2048;
        public const UInt32 PageSizeD2 = 512;
        public const UInt32 PageSizeSS1BLE = 1024;
        public const UInt32 PageSizeEB = 4096;

        /// <summary>
        /// Each equals its page size divided by 256, for example 2048 / 256 = 8 for S2, so change
        /// both together.
        /// </summary>
        public const UInt32 PageSizeDiv256S2 = 8;
        public const UInt32 PageSizeDiv256D2 = 2;
        public const UInt32 PageSizeDiv256SS1BLE = 4;
        public const UInt32 PageSizeDiv256EB = 16;

        /// <summary>
        /// Divided by page size these give 128 pages for S2, SS1BLE and EB, but 512 for D2 (0x40000
        /// / 512).
        /// </summary>
        public const UInt32 FlashSizeS2 = 0x40000;
        public const UInt32 FlashSizeD2 = 0x40000;
        public const UInt32 FlashSizeSS1BLE = 0x20000;
        public const UInt32 FlashSizeEB = 0x80000;

        public const UInt32 FlashAddrOffsetS2 = 0;
        public const UInt32 FlashAddrOffsetD2 = 0x5C00;
        public const UInt32 FlashAddrOffsetSS1BLE = 0x0;
        public const UInt32 FlashAddrOffsetEB = 0x1D00;

        public const UInt32 IeeeAddrS2 = 0x3FFEA;
        public const UInt32 IeeeAddrD2 = 0x17EA;
        public const UInt32 IeeeAddrSS1BLE = 0x0;
        public const UInt32 IeeeAddrEB = 0x0;

        public const UInt32 FlashOkAddrS2 = 0x1800;
        public const UInt32 FlashOkAddrD2 = 0x5C00;
        public const UInt32 FlashOkAddrSS1BLE = 0x2000;
        public const UInt32 FlashOkAddrEB = 0x0;

        /// <summary>
        /// Start page times page size gives the matching FlashOkAddr for S2, D2 and SS1BLE, for
        /// example 46 × 512 = 0x5C00 for D2.
        /// </summary>
        public const UInt32 FlashStartPageS2 = 3;
        public const UInt32 FlashStartPageD2 = 46;
        public const UInt32 FlashStartPageSS1BLE = 8;
        public const UInt32 FlashStartPageEB = 0;

        public const UInt32 MaxPageCount = 558;

        public const string MelmeZaOUI = "EC:FE:7E";
        public const string PanasonicOUI = "00:13:43";
    }
}
