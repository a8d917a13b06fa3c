/*
 * Drives one serial port through System.IO.Ports.SerialPort. Open builds the port from the Parity,
 * StopBits, DataBits and BaudRate properties, and every later read, write and transfer uses
 * m_port, throwing InvalidOperationException while no port is open. Reads poll BytesToRead, so
 * this class keeps its own timeouts. XModem transfers run on a background thread and stop through
 * m_cancelTransfer.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace SciCom
{
    /// <summary>
    /// Serial port controller of the SciCom library (PortController.NET), over System.IO.Ports.SerialPort:
    /// port settings, open/close, binary writes, sized and unsized binary reads with timeouts,
    /// and XModem file transfers with their events.
    /// </summary>
    public class PortController
    {
        /// <summary>
        /// Cast by number to System.IO.Ports.Parity, where 0, 1 and 2 are None, Odd and Even, so
        /// these values must keep their numbers.
        /// </summary>
        public enum ParityValue { None = 0, PV_NONE = 0, Odd = 1, Even = 2 }

        // A serial line always has a stop bit: None keeps the usual one stop bit.
        public enum StopBitsValue { None = 1, One = 1, OneStopBit = 1, SBV_ONE = 1, Two = 2 }

        /// <summary>
        /// ERR_NO_FILE also stands for an existing file that must not be overwritten and for any
        /// IOException during a transfer.
        /// </summary>
        public enum FileTransferResult
        {
            RESULT_OK,
            ERR_NO_FILE,
            ERR_CONNECTION_TIMEOUT,
            ERR_MAX_ERRORS_EXCEEDED,
            ERR_TRANSFER_CANCELLED
        }

        public class FileTransferStatusEventArgs : EventArgs
        {
            public int BytesTransferred;
        }

        public class FileTransferCompleteEventArgs : EventArgs
        {
            public FileTransferResult Result;
            public string[] FileNames;
        }

        public delegate void FileTransferStatusEventHandler(object sender, FileTransferStatusEventArgs e);
        public delegate void FileTransferCompleteEventHandler(object sender, FileTransferCompleteEventArgs e);

        public event EventHandler OnDataReceived;
        public event FileTransferStatusEventHandler OnFileTransferStatusUpdate;
        public event FileTransferCompleteEventHandler OnFileTransferComplete;

        private SerialPort m_port;
        /// <summary>
        /// CancelFileTransfer writes it from any thread, and the transfer loop and WaitByte read
        /// it; volatile keeps each read current.
        /// </summary>
        private volatile bool m_cancelTransfer;

        public ParityValue Parity { get; set; } = ParityValue.None;
        public StopBitsValue StopBits { get; set; } = StopBitsValue.One;
        public int DataBits { get; set; } = 8;
        public int BaudRate { get; set; } = 9600;
        public bool TraceOutput { get; set; }

        public bool IsOpen
        {
            get { return m_port != null && m_port.IsOpen; }
        }

        /// <summary>
        /// Names of the serial ports of this system.
        /// </summary>
        public StringCollection AvailableSystemPorts
        {
            get
            {
                StringCollection ports = new StringCollection();
                string[] names = SerialPort.GetPortNames();
                Array.Sort(names);
                ports.AddRange(names);
                return ports;
            }
        }

        /// <summary>
        /// Bytes waiting in the receive queue.
        /// </summary>
        public int BytesUsedRQ
        {
            get { return IsOpen ? m_port.BytesToRead : 0; }
        }

        public void Open(string portName)
        {
            try
            {
                // Reopening closes the old port first. The properties are read only here, so a
                // later change to BaudRate or the others takes effect at the next Open.
                if (IsOpen)
                    Close();
                m_port = new SerialPort(portName, BaudRate, (Parity)(int)Parity, DataBits, (StopBits)(int)StopBits);
                m_port.Handshake = Handshake.None;
                m_port.DataReceived += (s, e) => OnDataReceived?.Invoke(this, EventArgs.Empty);
                m_port.Open();
            }
            catch (Exception ex)
            {
                m_port = null;
                // Any failure leaves no port and surfaces as an IOException with the original
                // exception inside, so callers need only catch IOException.
                throw new IOException(ex.Message, ex) { Source = "PortController.NET" };
            }
        }

        public void Close()
        {
            if (m_port == null)
                return;
            m_port.Close();
            m_port = null;
        }

        /// <summary>
        /// Writes the first len bytes of data; timeout in milliseconds, -1 waits as long as needed.
        /// </summary>
        public void WriteBinary(byte[] data, int len, int timeout)
        {
            CheckOpen();
            // A negative timeout becomes SerialPort.InfiniteTimeout, and a write that does not
            // finish in time throws TimeoutException from Write.
            m_port.WriteTimeout = timeout < 0 ? SerialPort.InfiniteTimeout : timeout;
            m_port.Write(data, 0, len);
            if (TraceOutput)
                Console.WriteLine("TX " + BitConverter.ToString(data, 0, len));
        }

        /// <summary>
        /// Reads count bytes, waiting at most timeoutMs; a count of 0 takes what is buffered now.
        /// rxLen tells how many bytes came, the returned array holds them (at least count long).
        /// </summary>
        public byte[] ReadBinary(int count, int timeoutMs, out int rxLen)
        {
            CheckOpen();
            if (count <= 0)
            {
                // A count of 0 or less skips the wait: whatever is buffered comes back at its
                // exact length, or as an empty array when nothing is.
                byte[] buffered = ReadBinary() ?? new byte[0];
                rxLen = buffered.Length;
                return buffered;
            }
            byte[] data = new byte[count];
            rxLen = 0;
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            // Reads only what is already queued so Read never blocks. The deadline is checked only
            // while the queue is empty, polling every 2 ms.
            while (rxLen < count)
            {
                int available = m_port.BytesToRead;
                if (available > 0)
                    rxLen += m_port.Read(data, rxLen, Math.Min(available, count - rxLen));
                else if (DateTime.Now >= end)
                    break;
                else
                    Thread.Sleep(2);
            }
            // The array is always count long. Asking for 132 bytes within 1000 ms and getting 100
            // gives rxLen 100 and 32 trailing zeros, so callers must use rxLen, not Length.
            return data;
        }

        /// <summary>
        /// The same read for callers that pass the length by reference.
        /// </summary>
        public byte[] ReadBinary(int count, int timeoutMs, ref int rxLen, bool byReference = true)
        {
            return ReadBinary(count, timeoutMs, out rxLen);
        }

        /// <summary>
        /// Whatever is buffered now, or null when nothing is.
        /// </summary>
        public byte[] ReadBinary()
        {
            CheckOpen();
            int available = m_port.BytesToRead;
            if (available <= 0)
                return null;
            byte[] data = new byte[available];
            int read = m_port.Read(data, 0, available);
            if (read < available)
                Array.Resize(ref data, read);
            return data;
        }

        private void CheckOpen()
        {
            if (!IsOpen)
                throw new InvalidOperationException("Port is not open.") { Source = "PortController.NET" };
        }

        #region XModem (CRC-16, 128-byte blocks)

        private const byte SOH = 0x01, EOT = 0x04, ACK = 0x06, NAK = 0x15, CAN = 0x18, CRC_REQUEST = (byte)'C';
        private const int MAX_ERRORS = 10;

        public void CancelFileTransfer()
        {
            // Only sets the flag, which the running transfer checks while waiting and before each
            // frame or request. StartTransfer clears it, so a cancel before a transfer starts has
            // no effect.
            m_cancelTransfer = true;
        }

        /// <summary>
        /// Sends a file with XModem-CRC on a thread; the result comes with OnFileTransferComplete.
        /// </summary>
        public void SendFileXModem(string fileName)
        {
            StartTransfer(fileName, () => SendXModem(fileName));
        }

        /// <summary>
        /// Receives a file with XModem-CRC on a thread; overwrite false keeps an existing file.
        /// </summary>
        public void ReceiveFileXModemCRC(string fileName, bool overwrite)
        {
            // With overwrite false, an existing file ends the run as ERR_NO_FILE before anything
            // is sent on the port.
            StartTransfer(fileName, () => !overwrite && File.Exists(fileName) ? FileTransferResult.ERR_NO_FILE : ReceiveXModem(fileName));
        }

        private void StartTransfer(string fileName, Func<FileTransferResult> transfer)
        {
            // The open check runs on the caller's thread, so a closed port throws here before any
            // thread starts.
            CheckOpen();
            m_cancelTransfer = false;
            Thread thread = new Thread(() =>
            {
                FileTransferResult result;
                // Only IOException is mapped to a result. Any other exception, such as one from a
                // port closed mid-transfer, leaves the thread, and OnFileTransferComplete is not
                // raised.
                try { result = transfer(); }
                catch (IOException) { result = FileTransferResult.ERR_NO_FILE; }
                OnFileTransferComplete?.Invoke(this, new FileTransferCompleteEventArgs { Result = result, FileNames = new[] { fileName } });
            });
            thread.IsBackground = true;
            thread.Start();
        }

        private FileTransferResult SendXModem(string fileName)
        {
            if (!File.Exists(fileName))
                return FileTransferResult.ERR_NO_FILE;
            byte[] content = File.ReadAllBytes(fileName);
            // Waits up to 60 s for the receiver's C. Any other byte, including a checksum-mode
            // NAK, is skipped, so only CRC receivers are served.
            if (WaitByte(60000, CRC_REQUEST) < 0)
                return m_cancelTransfer ? FileTransferResult.ERR_TRANSFER_CANCELLED : FileTransferResult.ERR_CONNECTION_TIMEOUT;
            int sent = 0;
            byte block = 1;
            while (sent < content.Length)
            {
                // Frame layout: SOH, block number, its complement, 128 data bytes, CRC high byte,
                // CRC low byte, 133 bytes in all. The block number is a byte, so after 255 it
                // wraps to 0.
                byte[] frame = new byte[133];
                frame[0] = SOH;
                frame[1] = block;
                frame[2] = (byte)~block;
                int len = Math.Min(128, content.Length - sent);
                Array.Copy(content, sent, frame, 3, len);
                // A short last block is padded with 0x1A: a 300-byte file goes out as 128, 128 and
                // 44 bytes, with 84 pad bytes in the last frame.
                for (int i = 3 + len; i < 131; i++)
                    frame[i] = 0x1A;
                // The CRC covers only the 128 data bytes, not the header, and is sent high byte
                // first.
                ushort crc = Crc16(frame, 3, 128);
                frame[131] = (byte)(crc >> 8);
                frame[132] = (byte)crc;
                int errors = 0;
                while (true)
                {
                    if (m_cancelTransfer)
                    {
                        WriteBinary(new[] { CAN, CAN }, 2, -1);
                        return FileTransferResult.ERR_TRANSFER_CANCELLED;
                    }
                    WriteBinary(frame, frame.Length, -1);
                    int answer = WaitByte(10000, ACK, NAK, CAN);
                    if (answer == ACK)
                        break;
                    if (answer == CAN)
                        return FileTransferResult.ERR_TRANSFER_CANCELLED;
                    // A NAK or a 10 s silence resends the same frame. After 10 failed tries, the
                    // result is a timeout when the last try got no answer and too many errors
                    // otherwise.
                    if (++errors >= MAX_ERRORS)
                        return answer < 0 ? FileTransferResult.ERR_CONNECTION_TIMEOUT : FileTransferResult.ERR_MAX_ERRORS_EXCEEDED;
                }
                sent += len;
                block++;
                // Counts file bytes, not padding: for a 300-byte file the events carry 128, 256
                // and 300.
                OnFileTransferStatusUpdate?.Invoke(this, new FileTransferStatusEventArgs { BytesTransferred = sent });
            }
            WriteBinary(new[] { EOT }, 1, -1);
            // EOT is sent once; without an ACK within 10 s the run ends as a timeout.
            return WaitByte(10000, ACK) == ACK ? FileTransferResult.RESULT_OK : FileTransferResult.ERR_CONNECTION_TIMEOUT;
        }

        private FileTransferResult ReceiveXModem(string fileName)
        {
            // Blocks are gathered in memory and the file is written only on EOT, so a failed or
            // cancelled run leaves any existing file untouched.
            using (MemoryStream received = new MemoryStream())
            {
                byte expected = 1;
                int errors = 0;
                // The first request, C, asks for CRC mode. Later requests are ACK after a good
                // block and NAK after a bad one, and each pass sends one request before waiting 3
                // s.
                byte request = CRC_REQUEST;
                while (true)
                {
                    if (m_cancelTransfer)
                    {
                        WriteBinary(new[] { CAN, CAN }, 2, -1);
                        return FileTransferResult.ERR_TRANSFER_CANCELLED;
                    }
                    WriteBinary(new[] { request }, 1, -1);
                    int first = WaitByte(3000, SOH, EOT, CAN);
                    if (first == EOT)
                    {
                        WriteBinary(new[] { ACK }, 1, -1);
                        // Padding is kept, so the file length is a multiple of 128: a 300-byte
                        // file arrives as 384 bytes.
                        File.WriteAllBytes(fileName, received.ToArray());
                        return FileTransferResult.RESULT_OK;
                    }
                    if (first == CAN)
                        return FileTransferResult.ERR_TRANSFER_CANCELLED;
                    int len = 0;
                    // SOH is already consumed, so the 132 bytes are the block number, its
                    // complement, 128 data bytes and the CRC, one offset lower than in the
                    // sender's frame.
                    byte[] frame = first == SOH ? ReadBinary(132, 1000, out len) : null;
                    if (frame != null && len == 132 && frame[0] == (byte)~frame[1]
                        && Crc16(frame, 2, 128) == (ushort)((frame[130] << 8) | frame[131]))
                    {
                        // A valid block with another number, such as block 4 again while 5 is
                        // expected after a lost ACK, is acknowledged but not stored.
                        if (frame[0] == expected)
                        {
                            received.Write(frame, 2, 128);
                            expected++;
                            OnFileTransferStatusUpdate?.Invoke(this, new FileTransferStatusEventArgs { BytesTransferred = (int)received.Length });
                        }
                        request = ACK;
                        errors = 0;
                        continue;
                    }
                    request = NAK;
                    // The count restarts after each valid block, so it limits consecutive
                    // failures. The run ends as a timeout only when the last wait got nothing and
                    // no data has arrived yet.
                    if (++errors >= MAX_ERRORS)
                        return first < 0 && received.Length == 0 ? FileTransferResult.ERR_CONNECTION_TIMEOUT : FileTransferResult.ERR_MAX_ERRORS_EXCEEDED;
                }
            }
        }

        /// <summary>
        /// Waits for one of the wanted bytes; returns it, or -1 on timeout or cancel.
        /// </summary>
        private int WaitByte(int timeoutMs, params byte[] wanted)
        {
            // Polls every 5 ms and discards unwanted bytes. A cancel ends the wait with -1 just
            // like a timeout, so callers check m_cancelTransfer themselves.
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end && !m_cancelTransfer)
            {
                if (m_port.BytesToRead > 0)
                {
                    int b = m_port.ReadByte();
                    if (Array.IndexOf(wanted, (byte)b) >= 0)
                        return b;
                }
                else
                    Thread.Sleep(5);
            }
            return -1;
        }

        /// <summary>
        /// CRC-16 with polynomial 0x1021, start value 0 and no final XOR, the XModem CRC; the ASCII
        /// bytes 123456789 give 0x31C3.
        /// </summary>
        private static ushort Crc16(byte[] data, int offset, int count)
        {
            ushort crc = 0;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }

        #endregion
    }
}
