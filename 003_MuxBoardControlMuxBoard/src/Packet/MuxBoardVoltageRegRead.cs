/*
 * Builds or parses a voltage register read request carrying one data byte. ToByte emits the slave
 * id, the function, the length and the data byte. It then appends the CCITT CRC over those four
 * bytes, high byte first, for six bytes in total.
 */
using System;
using System.Collections.Generic;

namespace MuxBoardControl.MuxBoard.Packet
{
    /* Class MuxBoardVoltageRegRead */

    public class MuxBoardVoltageRegRead : BasePacket
    {
        private const int MINSIZE = 6;
        /// <summary>
        /// Data byte sent in a request built from a slave id. It stays 0xff unless the byte-array
        /// constructor overwrites it.
        /// </summary>
        private byte m_data = 0xff;

        public MuxBoardVoltageRegRead(byte slaveId)
            : base(slaveId)
        {
            // Function 1 is also the code that Type gives MuxBoardVoltageRegWritePacket and that
            // the write packet uses. Only the data byte differs: 0xff here, and at most 15 in the
            // write packet.
            p_function = 1;
            p_slaveId = slaveId;
            p_length = 0x1;
        }

        /// <summary>
        /// Needs at least six bytes. The CRC at indexes 4 and 5 is kept as received and is replaced
        /// the next time ToByte runs.
        /// </summary>
        public MuxBoardVoltageRegRead(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                // We don't have enough data to be a packet */
                throw new Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }
            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_data = data[3];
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
                string.Format("{0:X2}", m_data) +
                string.Format("{0:X2}", p_crc_high) +
                string.Format("{0:X2}", p_crc_low);
        }

        /// <summary>
        /// p_crc is recalculated on each call from the four leading bytes.
        /// </summary>
        public override byte[] ToByte()
        {
            // Prepare 
            List<byte> data = new List<byte>
                    {
                    p_slaveId,
                    p_function,
                    p_length,
                    m_data,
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

    /* Class MuxBoardVoltageRegRead */
}
