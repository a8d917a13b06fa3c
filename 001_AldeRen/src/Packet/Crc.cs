namespace AldeRen.Packet
{
    // The packets name Crc16/Crc8 from this namespace: the maker's shared CRC helpers (Shared/Crc).
    class Crc16 : GARRALIA.Crc16 { }
    class Crc8 : GARRALIA.Crc8 { }
}
