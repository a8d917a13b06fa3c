namespace MuxBoardControl.MuxBoard.Packet
{
    /// <summary>
    /// The packets call Crc16.Crc16CITT / Crc8.Crc8CITT in this namespace: the shared CRC helpers.
    /// </summary>
    class Crc16 : GARRALIA.Crc16 { }

    class Crc8 : GARRALIA.Crc8 { }
}
