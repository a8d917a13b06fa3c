/*
 * Models the common frame of this protocol: slave id, function code and payload length as a
 * three-byte header, followed by a 16-bit CRC sent high byte first. Subclasses override ToByte to
 * put their payload between the header and the CRC. ValidateCrc and UpdateCrc call the virtual
 * ToByte, so they work on whichever layout the concrete packet defines. Building a frame also
 * stores the computed CRC in m_crc, so the CRC properties show the last serialization until a
 * parse or a setter replaces them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SinuTestCommunication.Packet

{
    //***********************
    //** Class BasePacket ***
    //***********************
    public class BasePacket
    {
        private byte m_slaveId;
        private byte m_function;
        private byte m_length;
        private ushort m_crc;
        /// <summary>
        /// Holds the result of the last ValidateCrc call; it stays false until that method or the
        /// setter assigns it.
        /// </summary>
        private bool m_validcrc;
        //******************************
        //** Members for de-serializing
        //******************************
        //First 3 bytes of the packet are the slaveId, TxData func.code and the length, then the 2 CRC bytes
        private const int MINSIZE = 5;

        public BasePacket()
        {
        }

        /// <summary>
        /// Function code 10 is only a default; the derived packets assign their own code right
        /// after this constructor runs.
        /// </summary>
        public BasePacket(byte slaveId)
        {
            m_slaveId = slaveId;
            m_function = 10;
            m_crc = 0;
        }

        public BasePacket(BasePacket p)
        {
            m_slaveId = p.m_slaveId;
            m_function = p.m_function;
            p_length = p.p_length;
            m_crc = p.p_crc;
        }

        /// <summary>
        /// Reads the header and the CRC from a received buffer and rejects anything shorter than the
        /// three header bytes and the two CRC bytes.
        /// </summary>
        public BasePacket(byte[] data)
        {
            // A short buffer throws before any index is read, and extra trailing bytes are
            // ignored. The CRC is only stored here, not checked; ValidateCrc must be called to set
            // p_validcrc.
            if (data.Length < MINSIZE)
                throw new Exception(String.Format("Data length {0} too small to be a packet.", data.Length));

            p_slaveId = data[0];
            p_function = data[1];
            p_length = data[2];
            // The checksum is taken from indexes 3 and 4, high byte first.
            p_crc_high = data[3];
            p_crc_low = data[4];
        }

        public virtual byte[] ToByte()
        {
            var block = new List<byte> { m_slaveId, m_function, m_length };
            var blockarray = block.ToArray();
            m_crc = Crc16.Crc16CITT(blockarray, blockarray.Length);
            block.Add((byte)p_crc_high);
            block.Add((byte)p_crc_low);
            return block.ToArray();
        }

        public override string ToString()
        {
            string pack = "";
            pack += String.Format("{0:X2}", m_slaveId);
            pack += String.Format("{0:X2}", m_function);
            pack += String.Format("{0:X2}", m_length);
            pack += String.Format("{0:X2}", m_crc);
            return pack;
        }

        public virtual void ValidateCrc()
        {
            // ToByte rewrites m_crc from the current fields, so the stored value is kept aside and
            // restored before the comparison below.
            ushort storedcrc = m_crc;
            byte[] block = ToByte();
            m_crc = storedcrc;
            byte crclo;
            byte crchi;

            // ToByte appended two CRC bytes, so length minus 2 covers exactly the header and
            // payload. For a bare 5-byte frame that is the first 3 bytes.
            var newcrc = Crc16.Crc16CITT(block, (block.Length - 2));
            crclo = (byte)(newcrc & 0x00FF);
            crchi = (byte)((newcrc & 0xFF00) >> 8);
            if (p_crc_high == crchi)
            {
                if (p_crc_low == crclo)
                {
                    p_validcrc = true;
                    return;
                }
                p_validcrc = false;
                return;
            }
            p_validcrc = false;
        }

        public virtual void UpdateCrc()
        {
            byte[] block = ToByte();
            byte newcrc = (byte)Crc8.Crc8CITT(block, (block.Length - 1));
            p_crc = newcrc;
        }

        public byte p_function
        {
            get { return m_function; }
            set { m_function = value; }
        }

        public ushort p_crc
        {
            get { return m_crc; }
            set { m_crc = value; }
        }

        public byte p_crc_high
        {
            get { return (byte)(m_crc >> 8); }
            set
            {
                // Keeps the low byte and replaces the high one: with m_crc 0x1234, assigning 0xAB
                // gives 0xAB34.
                m_crc &= 0xFF;
                m_crc |= (ushort)((value) << 8);
            }

        }

        public byte p_crc_low
        {
            get { return (byte)(m_crc & 0xFF); }
            set
            {
                // Mirror of p_crc_high: 0x1234 with low byte 0xCD becomes 0x12CD.
                m_crc &= 0xFF00;
                m_crc |= value;
            }
        }

        public byte p_length
        {
            get { return m_length; }
            set { m_length = value; }
        }

        public byte p_slaveId
        {
            get { return m_slaveId; }
            set { m_slaveId = value; }
        }

        public bool p_validcrc
        {
            get { return m_validcrc; }
            set { m_validcrc = value; }
        }
    } //End class
} //End namespace
