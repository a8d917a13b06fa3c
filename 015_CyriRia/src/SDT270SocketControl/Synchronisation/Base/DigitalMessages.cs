/*
 * Frames the update-service and record-channel requests and checks the device's replies to them.
 * Each Create* method passes a command byte and an optional body writer to the base Create, or raw
 * key bytes to Build, along with the caller's buffer by ref, and gets the frame length back. Plain
 * acknowledgements go to HandleAck with the request's own command. Replies that carry data are
 * unpacked by Parse under the command ORed with REPLY, then read from its payload. A null or
 * too-short payload makes a Handle* method return -1.
 */
using System;
using System.IO;
using System.Text;

namespace CyriRia.SDT270SocketControl.Synchronisation.Base
{
    /// <summary>
    /// Messages of the update service (TCP 3491, backup 3493) and of the digital record channel:
    /// each Create* frames a request, each Handle* checks the reply and returns 0 when the device
    /// accepted it.
    /// </summary>
    public class DigitalMessages : SocketMessages
    {
        /// <summary>
        /// Update-service commands take codes 0x20 to 0x2B and the record channel takes 0x30 to
        /// 0x32. Every data reply below is looked up under one of these codes ORed with REPLY.
        /// </summary>
        public const byte FILE_COPY = 0x20;
        public const byte SOURCE_FILE = 0x21;
        public const byte TARGET_FILE = 0x22;
        public const byte COPY_CMD = 0x23;
        public const byte PROCESS_REQUEST = 0x24;
        public const byte PROCESS_STOP = 0x25;
        public const byte RUN_CMD_REQUEST = 0x26;
        public const byte RUN_CMD = 0x27;
        public const byte SET_TIME_DATE = 0x28;
        public const byte KEY_SIZE_UPLOAD = 0x29;
        public const byte KEY_UPLOAD = 0x2A;
        public const byte UPDATESERVER_VERSION = 0x2B;
        public const byte RECORD_READ = 0x30;
        public const byte RECORD_WRITE = 0x31;
        public const byte TEMPERATURE_READ = 0x32;

        public void CreateFileCopyMessage(ref byte[] buffer, out int length)
        {
            // A null body writer sends the command with no payload. FILE_COPY, COPY_CMD,
            // PROCESS_REQUEST, RUN_CMD_REQUEST, UPDATESERVER_VERSION and TEMPERATURE_READ are all
            // sent this way.
            Create(FILE_COPY, ref buffer, out length, null);
        }

        public int HandleFileCopyAckMessage(byte[] data, int n)
        {
            return HandleAck(FILE_COPY, data, n);
        }

        public void CreateSourceFileMessage(string name, ref byte[] buffer, out int length)
        {
            // The name goes through the base WriteString, the same string layout the target-file,
            // process, command and record messages use.
            Create(SOURCE_FILE, ref buffer, out length, w => WriteString(w, name));
        }

        public int HandleSourceFileAckMessage(byte[] data, int n)
        {
            return HandleAck(SOURCE_FILE, data, n);
        }

        public void CreateTargetFileMessage(string name, ref byte[] buffer, out int length)
        {
            Create(TARGET_FILE, ref buffer, out length, w => WriteString(w, name));
        }

        public int HandleTargetFileAckMessage(byte[] data, int n)
        {
            return HandleAck(TARGET_FILE, data, n);
        }

        public void CreateCopyCmdMessage(ref byte[] buffer, out int length)
        {
            Create(COPY_CMD, ref buffer, out length, null);
        }

        public int HandleCopyCmdAckMessage(byte[] data, int n)
        {
            return HandleAck(COPY_CMD, data, n);
        }

        public void CreateProcessRequestMessage(ref byte[] buffer, out int length)
        {
            Create(PROCESS_REQUEST, ref buffer, out length, null);
        }

        public int HandleProcessRequestAckMessage(byte[] data, int n)
        {
            return HandleAck(PROCESS_REQUEST, data, n);
        }

        public void CreateProcessStopMessage(string processName, ref byte[] buffer, out int length)
        {
            Create(PROCESS_STOP, ref buffer, out length, w => WriteString(w, processName));
        }

        public int HandleProcessStopAckMessage(byte[] data, int n)
        {
            return HandleAck(PROCESS_STOP, data, n);
        }

        public void CreateRunCmdRequestMessage(ref byte[] buffer, out int length)
        {
            Create(RUN_CMD_REQUEST, ref buffer, out length, null);
        }

        public int HandleRunCmdRequestAckMessage(byte[] data, int n)
        {
            return HandleAck(RUN_CMD_REQUEST, data, n);
        }

        public void CreateRunCmdMessage(string command, ref byte[] buffer, out int length)
        {
            Create(RUN_CMD, ref buffer, out length, w => WriteString(w, command));
        }

        public int HandleRunCmdAckMessage(byte[] data, int n)
        {
            return HandleAck(RUN_CMD, data, n);
        }

        public void CreateSetTimeDateMessage(DateTime time, ref byte[] buffer, out int length)
        {
            // The body is seven bytes: the year as a little-endian ushort, then month, day, hour,
            // minute and second as one byte each. The DateTime is written as given, with no
            // time-zone conversion and no milliseconds.
            Create(SET_TIME_DATE, ref buffer, out length, w =>
            {
                w.Write((ushort)time.Year);
                w.Write((byte)time.Month);
                w.Write((byte)time.Day);
                w.Write((byte)time.Hour);
                w.Write((byte)time.Minute);
                w.Write((byte)time.Second);
            });
        }

        /// <summary>
        /// The reply is checked against SET_TIME_DATE even though the method name leaves out the
        /// Set prefix.
        /// </summary>
        public int HandleTimeAckMessage(byte[] data, int n)
        {
            return HandleAck(SET_TIME_DATE, data, n);
        }

        public void CreateKeySizeUploadMessage(int size, ref byte[] buffer, out int length)
        {
            // The int overload of BinaryWriter.Write sends size as four little-endian bytes, so
            // 256 goes out as 00 01 00 00.
            Create(KEY_SIZE_UPLOAD, ref buffer, out length, w => w.Write(size));
        }

        public int HandleKeySizeUploadReply(byte[] data, int n)
        {
            return HandleAck(KEY_SIZE_UPLOAD, data, n);
        }

        /// <summary>
        /// The key travels whole in one frame; the buffer is grown to hold it.
        /// </summary>
        public void CreateKeyUploadMessage(byte[] key, ref byte[] buffer, out int length)
        {
            // Unlike the other requests, the body is the key array itself, handed to Build rather
            // than written through a BinaryWriter callback.
            Build(KEY_UPLOAD, key, ref buffer, out length);
        }

        /// <summary>
        /// Reply: the device's code (0 = key accepted) and its text.
        /// </summary>
        public int HandleKeyReplyMessage(ref string replyMsg, ref int replyCode, byte[] data, int n)
        {
            // The payload needs at least six bytes: four for the Int32 code and at least two more
            // left for ReadString.
            byte[] p = Parse(KEY_UPLOAD | REPLY, data, n);
            if (p == null || p.Length < 6)
                return -1;
            // BinaryReader reads the code little-endian from the first four bytes, so a payload
            // starting 05 00 00 00 gives replyCode 5.
            BinaryReader r = new BinaryReader(new MemoryStream(p));
            replyCode = r.ReadInt32();
            replyMsg = ReadString(r);
            // Returns 0 whenever the frame parsed, even if replyCode is non-zero, so the caller
            // must test replyCode to learn whether the key was accepted. On the -1 path both ref
            // arguments keep the values the caller passed in.
            return 0;
        }

        public void CreateUpdateServerVersionReadMessage(ref byte[] buffer, out int length)
        {
            Create(UPDATESERVER_VERSION, ref buffer, out length, null);
        }

        public int HandleUpdateServerVersionReadMessage(byte[] data, int n, out int version)
        {
            // Zeroed first so the out value is defined on the -1 path.
            version = 0;
            byte[] p = Parse(UPDATESERVER_VERSION | REPLY, data, n);
            if (p == null || p.Length < 4)
                return -1;
            // BitConverter reads in the machine's byte order, which is little-endian on x86 and
            // x64.
            version = BitConverter.ToInt32(p, 0);
            return 0;
        }

        /// <summary>
        /// Reads one stored record (device info, compensation, statistics, battery ...) by name.
        /// </summary>
        public void CreateRecordReadMessage(string record, ref byte[] buffer, out int length)
        {
            Create(RECORD_READ, ref buffer, out length, w => WriteString(w, record));
        }

        /// <summary>
        /// Reply: status byte, then the record's text (empty when never written).
        /// </summary>
        public int HandleRecordReadReplyMessage(byte[] data, int n, out string content)
        {
            // Stays null unless the frame is long enough and the status byte is 0, so null means
            // no text was read.
            content = null;
            byte[] p = Parse(RECORD_READ | REPLY, data, n);
            if (p == null || p.Length < 3)
                return -1;
            // A non-zero status byte is returned as is, in the range 1 to 255. That keeps it apart
            // from -1 for a bad frame and 0 for success.
            if (p[0] != 0)
                return p[0];
            // The text length is a 16-bit little-endian value in bytes 1 and 2, and the text
            // starts at byte 3. For example, p[1] = 0x10 and p[2] = 0x01 give 0x0110 = 272 bytes
            // of UTF-8.
            content = Encoding.UTF8.GetString(p, 3, p[1] | (p[2] << 8));
            return 0;
        }

        public void CreateRecordWriteMessage(string record, string content, ref byte[] buffer, out int length)
        {
            Create(RECORD_WRITE, ref buffer, out length, w =>
            {
                WriteString(w, record);
                // Content is encoded first so the ushort prefix counts bytes, not characters: "é"
                // is one character but two bytes. This matches the byte length that
                // HandleRecordReadReplyMessage decodes, and a null content makes GetBytes throw
                // ArgumentNullException.
                byte[] b = Encoding.UTF8.GetBytes(content);
                w.Write((ushort)b.Length);
                w.Write(b);
            });
        }

        public int HandleRecordWriteReplyMessage(byte[] data, int n)
        {
            return HandleAck(RECORD_WRITE, data, n);
        }

        public void CreateTemperatureReadMessage(ref byte[] buffer, out int length)
        {
            Create(TEMPERATURE_READ, ref buffer, out length, null);
        }

        public int HandleTemperatureReadReplyMessage(byte[] data, int n, out float temperature)
        {
            temperature = 0;
            byte[] p = Parse(TEMPERATURE_READ | REPLY, data, n);
            if (p == null || p.Length < 4)
                return -1;
            // The four payload bytes are a single-precision float in the machine's byte order.
            temperature = BitConverter.ToSingle(p, 0);
            return 0;
        }
    }
}
