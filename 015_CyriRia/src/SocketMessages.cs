using System;
using System.IO;
using System.Text;

namespace CyriRia
{
    /// <summary>
    /// Byte framing shared by the analog (AnalogMessages) and digital (DigitalMessages) codecs:
    /// sync byte 0x47, message id, payload length (ushort, little endian), payload. A reply
    /// carries the id of its request with bit 7 set. Numbers are little endian, strings are
    /// length-prefixed ASCII.
    /// </summary>
    public abstract class SocketMessages
    {
        public const byte SYNC = 0x47;
        public const byte REPLY = 0x80;
        public const int HEADER = 4;

        /// <summary>
        /// Frames id and payload into buffer (grown when too small) and gives the length.
        /// </summary>
        public static void Build(byte id, byte[] payload, ref byte[] buffer, out int length)
        {
            length = HEADER + payload.Length;
            if (buffer == null || buffer.Length < length)
                buffer = new byte[length];
            buffer[0] = SYNC;
            buffer[1] = id;
            buffer[2] = (byte)(payload.Length & 0xff);
            buffer[3] = (byte)(payload.Length >> 8);
            Array.Copy(payload, 0, buffer, HEADER, payload.Length);
        }

        public static byte[] Build(byte id, byte[] payload)
        {
            byte[] buffer = null;
            int n;
            Build(id, payload, ref buffer, out n);
            return buffer;
        }

        /// <summary>
        /// Checks the frame in data[0..n) and returns its payload, or null when the bytes are no
        /// complete frame with this id.
        /// </summary>
        public static byte[] Parse(byte id, byte[] data, int n)
        {
            if (data == null || n < HEADER || data[0] != SYNC || data[1] != id)
                return null;
            int len = data[2] | (data[3] << 8);
            if (n < HEADER + len)
                return null;
            byte[] payload = new byte[len];
            Array.Copy(data, HEADER, payload, 0, len);
            return payload;
        }

        /// <summary>
        /// Payload of a plain acknowledge: one status byte, 0 meaning done.
        /// </summary>
        protected static int HandleAck(byte requestId, byte[] data, int n)
        {
            byte[] p = Parse((byte)(requestId | REPLY), data, n);
            if (p == null || p.Length < 1)
                return -1;
            return p[0];
        }

        protected static void Create(byte id, ref byte[] buffer, out int length, Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                if (write != null)
                    write(w);
            }
            Build(id, ms.ToArray(), ref buffer, out length);
        }

        public static void WriteString(BinaryWriter w, string s)
        {
            byte[] b = Encoding.ASCII.GetBytes(s ?? string.Empty);
            w.Write((ushort)b.Length);
            w.Write(b);
        }

        public static string ReadString(BinaryReader r)
        {
            int len = r.ReadUInt16();
            return Encoding.ASCII.GetString(r.ReadBytes(len));
        }
    }
}
