namespace GARRALIA
{
    /// <summary>
    /// Function codes of the SinuTest board protocol (the request codes of the packet Type enum).
    /// A reply carries its request code with the top bit set: code | ReplyMask.
    /// </summary>
    public static class SinuTestFunctions
    {
        public const byte AttentuationFunc = 1;
        public const byte SwitchFunc = 2;
        public const byte ProcessingFunc = 3;
        public const byte PotmeterWriteFunc = 4;
        public const byte PotmeterReadFunc = 5;
        public const byte DDSFrequencyWriteFunc = 6;
        public const byte DDSFrequencyReadFunc = 7;
        public const byte SerialIDReadFunc = 8;
        public const byte AnalogOutWriteFunc = 9;
        public const byte IDDpowerReadFunc = 10;
        public const byte FirmwareVersionReadFunc = 11;
        public const byte KeithleyIdReadFunc = 11;

        public const byte ReplyMask = 0x80;
    }
}
