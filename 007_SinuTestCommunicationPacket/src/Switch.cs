/*
 * Builds and parses the serial packet that sets the SinuTest switch outputs, and reads the
 * device's one-byte answer. SinuTestSwitchInfo carries boolean flags that the outgoing constructor
 * packs into a single data byte. ToByte frames slave id, function, length and that byte, then
 * appends a CRC16 computed over those four bytes. The byte-array constructor reads the same
 * six-byte layout back. SinuTestSwitchReply takes a received frame and sets p_ack from its
 * function, length and data bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SinuTestCommunication.Packet
{
    public class SinuTestSwitchPacket : BasePacket
    {
        private byte m_data;
        private const int MINSIZE = 6;
        public SinuTestSwitchPacket(byte slaveId, SinuTestSwitchInfo info) : base (slaveId)
        {

            // The function byte 2 marks a switch request; SinuTestSwitchReply expects the answer
            // to carry 130.
            p_function = (int)Type.SinuTestSwitchPacket;
            p_slaveId = slaveId;
            p_data = 0;
            // Each set flag ORs in one bit; for example p_sinuTestOff and p_outputUS3 give 1 | 16
            // = 0x11, and bit 3 stays clear.
            if (info.p_sinuTestOff) p_data |= (1 << 0);
            if (info.p_outputUS1) p_data |= (1 << 1);
            if (info.p_outputUS2) p_data |= (1 << 2);
            if (info.p_outputUS3) p_data |= (1 << 4);
            if (info.p_onewireUS1) p_data |= (1 << 5);
            if (info.p_batteryLed) p_data |= (1 << 6);

            // Length counts payload bytes only, so it is 1 for the single bitmask byte.
            p_length = 1;
        }

        public SinuTestSwitchPacket(byte[] data)
        {
            // Needs slave id, function, length, data and the two CRC bytes; bytes past index 5 are
            // ignored.
            if (data.Length < MINSIZE)
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            p_data = data[3];
            // The CRC is read high byte first and stored as received, without checking it against
            // the first four bytes.
            p_crc = (ushort)((data[4] << 8) | data[5]);
        }

        public override string ToString()
        {
            String s = "";
            // UpdateCrc runs first so the CRC digits match the current fields; the result is
            // twelve uppercase hex characters, two per byte.
            UpdateCrc();
            s = s + String.Format("{0:X2}", p_slaveId);
            s = s + String.Format("{0:X2}", p_function);
            s = s + String.Format("{0:X2}", p_length);
            s = s + String.Format("{0:X2}", p_data);
            s = s + String.Format("{0:X2}", p_crc_high);
            s = s + String.Format("{0:X2}", p_crc_low);
            return s;
        }

        public override byte[] ToByte()
        {
            List<byte> list = new List<byte>()
            {
                p_slaveId,
                p_function,
                p_length,
                p_data
            };
            byte[] NOcrcData = list.ToArray();
            // The CRC covers only the four body bytes and is written back to p_crc, so calling
            // ToByte also refreshes the stored checksum.
            p_crc = Crc16.Crc16CITT(NOcrcData, NOcrcData.Length);
            list.Add(p_crc_high);
            list.Add(p_crc_low);
            return list.ToArray();
        }

        public byte p_data { get { return m_data; } set { m_data = value; } }
    }

    public class SinuTestSwitchInfo
    {
        private bool m_sinuTestOff;
        private bool m_outputUS1;
        private bool m_outputUS2;
        private bool m_outputUS3;
        private bool m_onewireUS1;
        private bool m_batteryLed;
        private bool m_outputLemo17;


        public bool p_sinuTestOff { get { return m_sinuTestOff; } set { m_sinuTestOff = value; } }
        public bool p_outputUS1 { get { return m_outputUS1; } set { m_outputUS1 = value; } }
        public bool p_outputUS2 { get { return m_outputUS2; } set { m_outputUS2 = value; } }
        public bool p_outputUS3 { get { return m_outputUS3; } set { m_outputUS3 = value; } }
        public bool p_onewireUS1 { get { return m_onewireUS1; } set { m_onewireUS1 = value; } }
        public bool p_batteryLed { get { return m_batteryLed; } set { m_batteryLed = value; } }
        public bool p_outputLemo17 { get { return m_outputLemo17; } set { m_outputLemo17 = value; } }
    }

    class SinuTestSwitchReply : BasePacket
    {
        private const int m_MINSIZE = 6;
        private bool m_ack;
        public SinuTestSwitchReply(byte[] data) : base(data)
        {
            if (data.Length < m_MINSIZE)
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));
            // Acknowledgement starts true and any mismatch clears it; for example function 130 and
            // length 1 with data 0 gives false. Only a short buffer throws.
            p_ack = true;
            if (data[(int)Position.FUNCTION] != (int)Type.SinuTestSwitchPacketReply)
                p_ack = false;
            if (data[(int)Position.LENGTH] != 1)
                p_ack = false;
            if (data[(int)Position.DATA] != 1)
                p_ack = false;
        }
        public bool p_ack
        {
            get { return m_ack; }
            set { m_ack = value; }
        }
        /// <summary>
        /// Lets callers confirm a buffer holds six bytes before constructing, since the constructor
        /// throws otherwise.
        /// </summary>
        public static int p_MINSIZE
        {
            get { return m_MINSIZE; }
        }

    }
}
