/*
 * Builds or parses the serial-ID read request, which uses function code 0 with a length byte of 1.
 * ToByte lays out the slave id, the function, the length and a zero data byte. It then computes
 * the CCITT CRC over those four bytes and appends it high byte first, giving the six bytes MINSIZE
 * expects.
 */
using System;
using System.Collections.Generic;

namespace MuxBoardControl.MuxBoard.Packet
{
    /* Class MuxBoardSerialIDReadPacket */

    public class MuxBoardSerialIDReadPacket : BasePacket
    {
        private const int MINSIZE = 6;

        public MuxBoardSerialIDReadPacket(byte slaveId)
            : base(slaveId)
        {
            p_function = 0;
            p_slaveId = slaveId;
            p_length = 0x1;
        }

        /// <summary>
        /// Parsing skips the data byte at index 3 and reads the CRC from indexes 4 and 5, high byte
        /// first. The CRC is stored as received, not verified.
        /// </summary>
        public MuxBoardSerialIDReadPacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                // We don't have enough data to be a packet */
                throw new Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }
            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            p_crc = (ushort)((data[4] << 8) | data[5]);
        }

        public override string ToString()
        {
            // Get the data */
            string rep = string.Empty;

            // Update CRC */
            UpdateCrc();

            // Return string */
            return rep +                                            
                string.Format("{0:X2}", p_slaveId) +
                string.Format("{0:X2}", p_function) +
                string.Format("{0:X2}", p_length) +
                string.Format("{0:X2}", p_crc_high) +
                string.Format("{0:X2}", p_crc_low) ;
        }

        /// <summary>
        /// Each call recomputes p_crc from the current slave id, function and length. The output
        /// never carries a CRC that was parsed earlier.
        /// </summary>
        public override byte[] ToByte()
        {
            // Prepare */
            List<byte> data = new System.Collections.Generic.List<byte>
                    {
                    p_slaveId,
                    p_function,
                    p_length,
                    0,
                    };

            // calculate the CRC */
            byte[] CRCdata = data.ToArray();

            // CITT CCITT */
            p_crc = Crc16.Crc16CITT(CRCdata, CRCdata.Length);

            // Copy CRC data */
            data.Add(p_crc_high);
            data.Add(p_crc_low);

            // Return the data set */
            return data.ToArray();
        }
    }

    /* Class MuxBoardSerialIDReadPacket */
}
