/*
 * Holds one parsed hex record; type uses the Intel HEX record codes.
 */
namespace nBlue_Programmer
{
    public struct HexRecordStruct
    {
        public recordType type;
        public bool empty;
        public byte len;
        public uint addr;
        public uint page;
        public uint pageAddr;
        public byte[] data;

    }
}
