/*
 * Builds and parses the five-byte request that reads the sensor power state: slave id, function
 * 0x0A, length 0 and a two-byte CRC, with no payload. The byte-array constructor splits a received
 * frame into the same fields. ToByte yields raw bytes and ToString yields uppercase hex.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace AldeRen.Packet
{
    /// <summary>
    /// Packet to read sensor power state
    /// </summary>
    public class SinuTestSensorPowerReadPacket : BasePacket
    {              
        /// <summary>
        /// Three header bytes plus two CRC bytes.
        /// </summary>
        const int MINSIZE = 5;

        #region Constructor
        public SinuTestSensorPowerReadPacket(byte slaveId)
            : base(slaveId)
        {
            p_function = 0x0a;
            p_slaveId = slaveId;
            // There is no payload, so the frame stays at five bytes.
            p_length = 0;

        }
        //constructor with the return data received on serial port
        public SinuTestSensorPowerReadPacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            }
            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[0x2];            
            // The CRC is big-endian in bytes 3 and 4, right after the length byte.
            p_crc = (ushort)((data[3] << 8) | data[4]);
        }

        #endregion
        public override string ToString()
        {
            string packetStream = "";

            UpdateCrc();

            packetStream += String.Format(@"{0:X2}", p_slaveId);
            packetStream += String.Format(@"{0:X2}", p_function);
            // For slave 2 this prints 020A00 followed by four CRC hex digits.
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
            // The CRC is computed over the three header bytes only.
            p_crc = Crc16.Crc16CITT(b, b.Length);

            data.Add(p_crc_high);
            data.Add(p_crc_low);

            return data.ToArray();
        }
    }
}
