/*
 * Builds and parses the seven-byte frame that writes an analog output value: slave id, function 9,
 * length 2, the value as two big-endian bytes, then a two-byte CRC. One constructor fills the
 * fields for sending and the other splits a received frame back into the same fields. ToByte turns
 * the fields into raw bytes and ToString into an uppercase hex string.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AldeRen.Packet
{
    /// <summary>
    /// Packet to set analog out values
    /// </summary>
    public class SinuTestAnalogOutWritePacket : BasePacket
    {              
        /// <summary>
        /// Three header bytes, two value bytes and two CRC bytes.
        /// </summary>
        const int MINSIZE = 7;
        int m_data;

        #region Constructor
        public SinuTestAnalogOutWritePacket(byte slaveId, int value)
            : base(slaveId)
        {
            p_function = 9;
            p_slaveId = slaveId;
            p_data = value;
            p_length = 2;

        }
        //constructor with the return data received on serial port
        public SinuTestAnalogOutWritePacket(byte[] data)
        {
            // A longer array is accepted and bytes past index 6 are ignored.
            if (data.Length < MINSIZE)
            {
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            }
            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[0x2];
            // Big-endian, so bytes 0x01 0xF4 give 500.
            p_data = (data[3] << 8) | data[4];
            p_crc = (ushort)((data[5] << 8) | data[6]);
        }

        #endregion
        public override string ToString()
        {
            string packetStream = "";

            UpdateCrc();

            packetStream += String.Format(@"{0:X2}", p_slaveId);
            packetStream += String.Format(@"{0:X2}", p_function);
            packetStream += String.Format(@"{0:X2}", p_length);
            // Only the low 16 bits of p_data are written, so 70000 (0x11170) goes out as 11 70.
            packetStream += String.Format(@"{0:X2}", (p_data >> 8) & 0xff);
            packetStream += String.Format(@"{0:X2}", p_data & 0xff);
            packetStream += String.Format(@"{0:X2}", p_crc_high);
            packetStream += String.Format(@"{0:X2}", p_crc_low);


            return packetStream;
        }
        public override byte[] ToByte()
        {

            List<byte> data = new List<byte>
            {
            p_slaveId,
            p_function,
            p_length,
            (byte)((p_data >> 8) & 0xff),
            (byte)(p_data & 0xff)
            };
            byte[] b = data.ToArray();
            // The CRC covers only the five bytes before it and is appended after them.
            p_crc = Crc16.Crc16CITT(b, b.Length);

            data.Add(p_crc_high);
            data.Add(p_crc_low);

            return data.ToArray();
        }
        #region getter-setter
        public Int32 p_data
        {
            get { return m_data; }
            set { m_data = value; }
        }

        #endregion
    }
}
