/*
 * One flash page: lock and target flags, CRC, status and bytes; data starts null.
 */
using System;

namespace nBlue_Programmer
{
    public struct PageStruct
    {
        public bool locked;
        public bool targeted;
        public UInt16 crc;
        public PageStatus status;
        public byte[] data;
    }
}
