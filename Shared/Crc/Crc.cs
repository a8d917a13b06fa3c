namespace GARRALIA
{
    /// <summary>
    /// CRC-16-CCITT (polynomial 0x1021, start 0xFFFF, MSB first) of the RS485 packet frames.
    /// Not static, so a part's packet namespace can name it through a subclass.
    /// </summary>
    public class Crc16
    {
        public static ushort Crc16CITT(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }

    /// <summary>
    /// CRC-8-CCITT (polynomial 0x07, start 0x00, MSB first).
    /// </summary>
    public class Crc8
    {
        public static byte Crc8CITT(byte[] data, int len)
        {
            byte crc = 0;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x80) != 0 ? (byte)((crc << 1) ^ 0x07) : (byte)(crc << 1);
            }
            return crc;
        }
    }
}
