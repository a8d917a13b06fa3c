using System;
using System.Collections.Generic;

namespace MuxBoardControl.MuxBoard.Packet
{
    /* Class MuxBoardStatusRead */

    public class MuxBoardStatusRead : BasePacket
    {
        private const int MINSIZE = 5;

        /// <summary>
        /// Status request: function 3 and length 0, with no data bytes between the header and the
        /// CRC.
        /// </summary>
        public MuxBoardStatusRead(byte slaveId)
            : base(slaveId)
        {
            p_function = 0x3;
            p_slaveId = slaveId;
            p_length = 0x0;
        }

        /// <summary>
        /// Rebuilds the request from received bytes. Fewer than five bytes throws.
        /// </summary>
        public MuxBoardStatusRead(byte[] data)
        {
            if (data.Length < MINSIZE)
            {
                // We don't have enough data to be a packet */
                throw new Exception(string.Format("Data length {0} too small to be a packet.", data.Length));
            }
            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            p_crc = (ushort)((data[3] << 8) | data[4]);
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
                string.Format("{0:X2}", p_crc_low);
        }

        /// <summary>
        /// Five bytes on the wire: slave, function, length 0, CRC high, CRC low. The CRC covers the
        /// first three bytes.
        /// </summary>
        public override byte[] ToByte()
        {
            // Prepare */
            List<byte> data = new List<byte>
                    {
                    p_slaveId,
                    p_function,
                    p_length,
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

    /* Class MuxBoardStatusRead */
}
