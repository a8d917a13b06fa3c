/*
 * Builds and parses the five-byte request for an id: slave id, function 0x0B, length 0 and a
 * two-byte CRC, with no payload. The byte-array constructor reads those fields back from a
 * received frame. ToByte gives the raw bytes and ToString gives the same frame as uppercase hex.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AldeRen.Packet
{
    public class SinuTestKeithleyIdReadPacket : BasePacket
    {              
        /// <summary>
        /// Three header bytes plus two CRC bytes.
        /// </summary>
        const int MINSIZE = 5;

        #region Constructor
        public SinuTestKeithleyIdReadPacket(byte slaveId)
            : base(slaveId)
        {
            p_function = 0x0b;
            p_slaveId = slaveId;
            // A length of 0 means no payload, so the CRC follows the length byte directly.
            p_length = 0;

        }
        //constructor with the return data received on serial port
        public SinuTestKeithleyIdReadPacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            }
            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[0x2];            
            // The CRC is read big-endian from bytes 3 and 4.
            p_crc = (ushort)((data[3] << 8) | data[4]);
        }

        #endregion
        public override string ToString()
        {
            string packetStream = "";

            UpdateCrc();

            packetStream += String.Format(@"{0:X2}", p_slaveId);
            packetStream += String.Format(@"{0:X2}", p_function);
            // For slave 1 this prints 010B00 followed by four CRC hex digits.
            packetStream += String.Format(@"{0:X2}", p_length);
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
            p_length
            };
            byte[] b = data.ToArray();
            // The CRC is computed over just the three header bytes.
            p_crc = Crc16.Crc16CITT(b, b.Length);

            data.Add(p_crc_high);
            data.Add(p_crc_low);

            return data.ToArray();
        }
    }
}
