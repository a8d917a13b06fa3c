namespace SinuTestCommunication.Packet
{
    /// <summary>
    /// Byte positions in a packet frame: slave id, function, length, then the data.
    /// </summary>
    public enum Position
    {
        SLAVEID = 0,
        FUNCTION = 1,
        LENGTH = 2,
        DATA = 3
    }
}
