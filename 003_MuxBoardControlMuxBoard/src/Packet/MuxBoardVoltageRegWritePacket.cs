/*
 * Builds or parses the voltage register write request: function 1, one data byte holding the
 * requested setting. ToByte sends the slave id, the function, the length and that byte. It then
 * appends the CCITT CRC over those four bytes, high byte first.
 */
using System.Collections.Generic;

namespace MuxBoardControl.MuxBoard.Packet
{
    /* Class MuxBoardVoltageRegWritePacket */

    public class MuxBoardVoltageRegWritePacket : BasePacket
    {
        private byte m_voltage;
        private const int MINSIZE = 6;

        public MuxBoardVoltageRegWritePacket(byte slaveId, int voltage)
            : base(slaveId)
        {
            p_function = 1;
            p_slaveId = slaveId;
            // Only the low four bits survive, so the setting is limited to 0 to 15. For example, 5
            // stays 5, 18 becomes 2 and 16 becomes 0.
            m_voltage = (byte) (voltage & 0xf);
            p_length = 0x1;
        }

        /// <summary>
        /// The parsed data byte at index 3 is kept whole, without the four-bit mask the other
        /// constructor applies. A parsed request can therefore carry values above 15.
        /// </summary>
        public MuxBoardVoltageRegWritePacket(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                // We don't have enough data to be a packet */
                throw new System.Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }
            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            m_voltage = data[3];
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
                string.Format("{0:X2}", m_voltage) +
                string.Format("{0:X2}", p_crc_high) +
                string.Format("{0:X2}", p_crc_low);
        }

        /// <summary>
        /// p_crc is recalculated on each call from the current header and voltage byte, so editing
        /// fields after construction still yields a matching CRC.
        /// </summary>
        public override byte[] ToByte()
        {
            // Prepare 
            List<byte> data = new List<byte>
                    {
                    p_slaveId,
                    p_function,
                    p_length,
                    m_voltage,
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

    /* Class MuxBoardVoltageRegWritePacket */
}
