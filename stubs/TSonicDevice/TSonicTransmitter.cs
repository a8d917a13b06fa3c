// Stands in for a T-Sonic transmitter (T-Sonic1 or T-Sonic9) on a USB serial port: frames 0xAA,
// command, payload length, 16-bit payload sum (high byte first), payload. It answers from its own
// state (EEPROM, test mode, PWM duty, voltage boost, LED, display, buzzer, Bluetooth module) and,
// when asked for a button, "pushes" it after PressDelayMs as the operator would.
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace TSonicDeviceStandIn
{
    public class TSonicTransmitter : IDisposable
    {
        public const byte T_SONIC_1 = 1, T_SONIC_9 = 2;

        public readonly byte Product;
        public readonly byte[] Eeprom = new byte[64];
        public readonly byte[] SerialId = new byte[16];
        public readonly byte[] Mac = { 0x00, 0x1E, 0xC0, 0x17, 0x0B, 0x00 };
        public ushort Firmware = 263;
        public byte PcbIssue = 3;
        public bool TestMode;
        public byte Pwm;
        public byte VBoost;
        public byte Rgb;
        public byte Segment = 9;
        public int BuzzerBeeps;
        public bool BlePower, BleOnUsb;
        public string BleVersion = "1.4.0";
        public int PressDelayMs = 1500;

        private readonly SerialPort m_port;
        private readonly Thread m_reader;
        private volatile bool m_running = true;
        private readonly object m_write = new object();

        /// <summary>A new transmitter (EEPROM as it leaves production: signature setup, factory number).</summary>
        public TSonicTransmitter(string devicePort, byte product)
        {
            Product = product;
            Eeprom[0] = 0xAA;
            BitConverter.GetBytes(999999999u).CopyTo(Eeprom, 1);
            if (product == T_SONIC_1)
            {
                Eeprom[16] = 23; Eeprom[17] = 43;
            }
            else
            {
                byte[] levels = { 11, 20, 28, 36, 52, 75 };
                levels.CopyTo(Eeprom, 17);
                Eeprom[23] = 1; Eeprom[24] = 1;
            }
            for (int i = 0; i < 16; i++)
                SerialId[i] = (byte)(0x30 + product * 16 + i);
            Mac[5] = product;
            m_port = new SerialPort(devicePort, 115200, Parity.None, 8, StopBits.One) { ReadTimeout = 200 };
            m_port.Open();
            m_reader = new Thread(ReadLoop) { IsBackground = true, Name = "T-Sonic " + devicePort };
            m_reader.Start();
        }

        /// <summary>Sound level the transmitter gives out (dB): the PWM duty on the emitter, raised by the boost.</summary>
        public double OutputDb
        {
            get
            {
                if (Pwm == 0)
                    return 0;
                double boost = VBoost == 0 ? 0 : (Product == T_SONIC_1 ? 7 : -1);
                return 40 * Math.Log10(Pwm) + 18 + boost;
            }
        }

        public uint EquipmentNumber { get { return BitConverter.ToUInt32(Eeprom, 1); } }
        public uint PcbNumber { get { return BitConverter.ToUInt32(Eeprom, 5); } }
        public bool Calibrated { get { return Eeprom[0] == 0x55; } }

        private void ReadLoop()
        {
            byte[] buf = new byte[1024];
            int n = 0;
            while (m_running)
            {
                try
                {
                    n += m_port.Read(buf, n, buf.Length - n);
                }
                catch (TimeoutException) { continue; }
                catch (Exception) { if (!m_running) return; Thread.Sleep(50); continue; }
                int start = 0;
                while (true)
                {
                    while (start < n && buf[start] != 0xAA)
                        start++;
                    if (n - start < 5 || n - start < 5 + buf[start + 2])
                        break;
                    byte cmd = buf[start + 1];
                    byte[] payload = new byte[buf[start + 2]];
                    Array.Copy(buf, start + 5, payload, 0, payload.Length);
                    start += 5 + payload.Length;
                    byte[] reply = Answer(cmd, payload);
                    if (reply != null)
                        Send(reply);
                }
                Array.Copy(buf, start, buf, 0, n - start);
                n -= start;
            }
        }

        private void Send(byte[] frame)
        {
            lock (m_write)
                m_port.Write(frame, 0, frame.Length);
        }

        public static byte[] Frame(byte cmd, byte[] payload)
        {
            byte[] f = new byte[5 + payload.Length];
            int sum = 0;
            f[0] = 0xAA; f[1] = cmd; f[2] = (byte)payload.Length;
            for (int i = 0; i < payload.Length; i++)
            {
                f[5 + i] = payload[i];
                sum += payload[i];
            }
            f[3] = (byte)((sum >> 8) & 0xFF); f[4] = (byte)(sum & 0xFF);
            return f;
        }

        /// <summary>The answer to one frame, computed from the frame and the state (null: no answer).</summary>
        public byte[] Answer(byte cmd, byte[] p)
        {
            byte arg = p.Length > 0 ? p[0] : (byte)0;
            switch (cmd)
            {
                case 0x00: TestMode = false; Pwm = 0; return Frame(cmd, p);
                case 0x01: return Frame(cmd, new byte[] { 0x00, Product });
                case 0x02: return Frame(cmd, new byte[] { (byte)(Firmware >> 8), (byte)Firmware });
                case 0x03: return Frame(cmd, SerialId);
                case 0x04: return Frame(cmd, Mac);
                case 0x05: TestMode = arg == 1; if (!TestMode) { Pwm = 0; Rgb = 0; } return Frame(cmd, p);
                case 0x08: return Frame(cmd, new byte[] { PcbIssue });
                case 0x09:
                    // The button is pushed (a frame: button, 1) when the transmitter is in test mode.
                    if (TestMode && arg < (Product == T_SONIC_1 ? 2 : 3))
                        new Timer(_ => Send(Frame(0x09, new byte[] { arg, 0x01 })), null, PressDelayMs, Timeout.Infinite);
                    return null;
                case 0x12:
                    if (!BlePower)
                        return null;
                    string at = Encoding.ASCII.GetString(p).Trim();
                    return Frame(cmd, Encoding.ASCII.GetBytes(at == "ATV?" ? "\r\n" + BleVersion + "-TS9\r\n" : "\r\nERROR\r\n"));
                case 0x14: BlePower = arg == 1; return Frame(cmd, p);
                case 0x15: BleOnUsb = arg == 1; return Frame(cmd, p);
                case 0x16: BuzzerBeeps++; return Frame(cmd, p);
                case 0x20: Rgb = arg; return Frame(cmd, p);
                case 0x21: Segment = arg; return Frame(cmd, p);
                case 0xA3: Pwm = arg; return Frame(cmd, p);
                case 0xA6: VBoost = arg; return Frame(cmd, p);
                case 0xB2: return Frame(cmd, new byte[] { Pwm });
                case 0xC1:
                    if (p.Length < 2 || p[0] + p[1] > Eeprom.Length || p.Length < 2 + p[1])
                        return Frame(cmd, new byte[] { 0xFF });
                    Array.Copy(p, 2, Eeprom, p[0], p[1]);
                    return Frame(cmd, p);
                case 0xC2:
                    if (p.Length < 2 || p[0] + p[1] > Eeprom.Length)
                        return Frame(cmd, new byte[] { 0xFF });
                    byte[] data = new byte[p[1]];
                    Array.Copy(Eeprom, p[0], data, 0, data.Length);
                    return Frame(cmd, data);
            }
            return null;
        }

        public void Dispose()
        {
            m_running = false;
            try { m_port.Close(); } catch (Exception) { }
        }
    }
}
