// Stand-in for the CONMONSense sensor: 256 one-byte registers behind a serial line (9600 8E1).
// The line is a single-wire bus: every byte the program sends comes back to it (echo); a read
// frame AA 00 <addr> 55 <sum> is then answered with the register's byte (so the program reads 6
// bytes, the value last); a write frame AA 01 <addr> AA <data> <sum> stores the byte. <sum> is
// the byte sum of the bytes before it; a frame with a wrong sum gets no answer and changes
// nothing. Register 0x00 holds 0xAA (the unit's mark) and cannot be written.
// Register map (as the program's CONMONSense class names it): 0x01-0x04 equipment no. (LE int),
// 0x10-0x13 PCB no., 0x20 PCB issue, 0x30 sensor type, 0x40-0x42 calibration date (yy, mm, dd),
// 0x50-0x52 batch (no, month, year), 0x61 gain, 0x62 mode, 0x68-0x6B firmware version,
// 0x6C-0x6E mixer, 0x70-0x73 / 0x80-0x83 dynamic / static compensation, 0x90-0x93 sensor
// compensation (float), 0xF0-0xFF serial id (0xF0 most significant).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Threading;

namespace CONMONSenseSensor
{
    public class Sensor : IDisposable
    {
        public const byte MARK = 0xAA;

        readonly SerialPort m_port;
        readonly Thread m_reader;
        volatile bool m_disposed;
        readonly byte[] m_registers = new byte[256];

        /// <summary>Frames handled (reads, writes), for the console's state line.</summary>
        public int Reads { get; private set; }
        public int Writes { get; private set; }

        /// <summary>A factory-new unit (numbers unset: all bits set) with this serial id (32 hex digits).</summary>
        public Sensor(string portPath, string serialId = "0A1B2C3D4E5F60718293A4B5C6D7E8F9")
        {
            for (int i = 0; i < 256; i++) m_registers[i] = 0xFF;
            m_registers[0x00] = MARK;
            m_registers[0x20] = 2;                                  // PCB issue
            SetInt(0x68, 600);                                      // firmware version
            m_registers[0x61] = 0; m_registers[0x62] = 0;           // gain, mode (ultrasound)
            for (int i = 0; i < 4; i++) { m_registers[0x70 + i] = 0; m_registers[0x80 + i] = 0; }
            SerialId = serialId;

            m_port = new SerialPort(portPath, 9600, Parity.Even, 8, StopBits.One) { ReadTimeout = 200 };
            m_port.Open();
            m_reader = new Thread(ReadLoop) { IsBackground = true };
            m_reader.Start();
        }

        public byte this[int address]
        {
            get { lock (m_registers) return m_registers[address]; }
            set { lock (m_registers) m_registers[address] = value; }
        }

        public int GetInt(int address)
        {
            lock (m_registers) return BitConverter.ToInt32(m_registers, address);
        }

        public void SetInt(int address, int value)
        {
            lock (m_registers) Array.Copy(BitConverter.GetBytes(value), 0, m_registers, address, 4);
        }

        /// <summary>The serial id as 32 hex digits, most significant byte at 0xF0.</summary>
        public string SerialId
        {
            get
            {
                string s = string.Empty;
                for (int i = 0; i < 16; i++) s += this[0xF0 + i].ToString("X2");
                return s;
            }
            set
            {
                for (int i = 0; i < 16; i++)
                    this[0xF0 + i] = byte.Parse(value.Substring(2 * i, 2), NumberStyles.HexNumber);
            }
        }

        public string State()
        {
            return string.Format("eq no {0}, pcb no {1}, issue {2}, type {3}, calib {4}-{5}-{6}, batch {7}/{8}/{9}, mode {10}, firmware {11}, serial {12} ({13} reads, {14} writes)",
                GetInt(0x01), GetInt(0x10), this[0x20], this[0x30], this[0x40], this[0x41], this[0x42],
                this[0x50], this[0x51], this[0x52], this[0x62], GetInt(0x68), SerialId, Reads, Writes);
        }

        public void Dispose()
        {
            m_disposed = true;
            m_reader.Join(1000);
            m_port.Close();
        }

        private void ReadLoop()
        {
            List<byte> input = new List<byte>();
            byte[] buffer = new byte[64];
            while (!m_disposed)
            {
                int n;
                try { n = m_port.Read(buffer, 0, buffer.Length); }
                catch (TimeoutException) { continue; }
                catch (Exception) { if (m_disposed) return; Thread.Sleep(50); continue; }

                byte[] echo = new byte[n];
                Array.Copy(buffer, echo, n);
                Send(echo);
                input.AddRange(echo);

                // Bytes before a start byte are line noise; a frame is handled once complete.
                while (input.Count > 0)
                {
                    while (input.Count > 0 && input[0] != MARK) input.RemoveAt(0);
                    if (input.Count < 2) break;
                    int length = input[1] == 0x00 ? 5 : input[1] == 0x01 ? 6 : 1;
                    if (length == 1) { input.RemoveAt(0); continue; }
                    if (input.Count < length) break;
                    byte[] frame = input.GetRange(0, length).ToArray();
                    if (Handle(frame))
                        input.RemoveRange(0, length);
                    else
                        input.RemoveAt(0);
                }
            }
        }

        /// <summary>Handles a complete frame; false when it is no valid frame.</summary>
        private bool Handle(byte[] frame)
        {
            byte sum = 0;
            for (int i = 0; i < frame.Length - 1; i++) sum += frame[i];
            if (sum != frame[frame.Length - 1]) return false;
            if (frame[1] == 0x00 && frame[3] == 0x55)
            {
                Reads++;
                Send(new[] { this[frame[2]] });
                return true;
            }
            if (frame[1] == 0x01 && frame[3] == 0xAA)
            {
                Writes++;
                if (frame[2] != 0x00) this[frame[2]] = frame[4];
                return true;
            }
            return false;
        }

        private void Send(byte[] bytes)
        {
            try { m_port.Write(bytes, 0, bytes.Length); } catch (Exception) { }
        }
    }
}
