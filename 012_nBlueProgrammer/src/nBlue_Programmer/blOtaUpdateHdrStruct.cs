/*
 * Update header with a fixed byte layout; a packing of 1 leaves no padding, so it marshals to
 * exactly 17 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace nBlue_Programmer
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct blOtaUpdateHdrStruct
    {
        public byte ledsEnabled;
        public byte messagesEnabled;
        public byte eraseLedRate;
        public byte writeLedRate;
        public byte verifyLedRate;
        public byte eraseStartPage;
        public byte eraseEndPage;
        /// <summary>
        /// Sits at byte offset 7, right after the seven single-byte fields.
        /// </summary>
        public UInt16 fwCrc;
        public UInt32 fwStartAddr;
        public UInt32 fwLen;
    }
}
