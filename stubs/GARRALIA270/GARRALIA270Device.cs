// Stands in for a GARRALIA270 (older name SDT270) device on the network: its update service
// (TCP 3491, backup 3493), its analog channel (TCP 3492) and its digital record channel
// (TCP 3493) and its root shell (SSH, GARRALIA270Ssh.cs). It decodes the framing of CyriRia's AnalogMessages/DigitalMessages and answers
// from its own state: clock, sensor setup and gain, potentiometers, laser, rotation, measured
// RMS, temperatures, running processes, files and stored keys and records.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using CyriRia;
using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;
using CyriRia.SDT270SocketControl.Synchronisation.Base;

namespace GARRALIA270Stub
{
    public partial class GARRALIA270Device : IDisposable
    {
        public const int UPDATE_PORT = 3491;
        public const int ANALOG_PORT = 3492;
        public const int DIGITAL_PORT = 3493;
        private const double RPM_CLOCK = 16384000d;

        private readonly object m_lock = new object();
        private readonly List<TcpListener> m_listeners = new List<TcpListener>();
        private volatile bool m_running;

        #region state
        public IPAddress Address { get; private set; }
        /// <summary>Difference between the device clock and this machine's.</summary>
        public TimeSpan ClockOffset { get; private set; }
        public DateTime Clock { get { return DateTime.Now + ClockOffset; } }
        public bool AnalogMode { get; private set; }
        public int Mux { get; private set; }
        public int Gain { get; private set; }
        public int Mixer { get; private set; }
        public int Bypass { get; private set; }
        public int Filter { get; private set; }
        public int RmsMode { get; private set; }
        public int Subsamples { get; private set; }
        public int Pot1 { get; private set; }
        public int Pot2 { get; private set; }
        public bool Laser { get; private set; }
        /// <summary>Input signal per mux input in Vrms (Internal, Black, Red, spare).</summary>
        public float[] InputRms = { 0.001f, 0.002f, 0.0005f, 0f };
        /// <summary>Pot2 setting at which the virtual ground is balanced.</summary>
        public int BalancedPot2 = 600;
        /// <summary>Speed of the rotating target the laser tachometer sees.</summary>
        public int Rpm = 3000;
        public float ObjectTemperature = 24.5f;
        public float BoardTemperature = 31.0f;
        public int AppVersion = 270;
        public int UpdateServerVersion = 820;
        public int FpgaVersion = 12;
        public int KernelVersion = 2634;
        public long PcbId = 2710001;
        public int PcbIssue = 3;
        /// <summary>Running processes by name, with their pid.</summary>
        public readonly Dictionary<string, int> Processes = new Dictionary<string, int> { { "garralia270app", 812 }, { "updateserver", 640 } };
        private int m_nextPid = 900;
        public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
        public readonly Dictionary<string, string> Records = new Dictionary<string, string>();
        public readonly List<string> Commands = new List<string>();
        public byte[] Key { get; private set; }
        private int m_keySize;
        private string m_copySource, m_copyTarget;
        #endregion

        public GARRALIA270Device(string address)
        {
            Address = IPAddress.Parse(address);
            WriteAppInfo();
        }

        public void Start()
        {
            m_running = true;
            foreach (int port in new[] { UPDATE_PORT, ANALOG_PORT, DIGITAL_PORT })
            {
                TcpListener l = new TcpListener(Address, port);
                l.Start();
                m_listeners.Add(l);
                Thread t = new Thread(() => AcceptLoop(l)) { IsBackground = true, Name = "accept " + port };
                t.Start();
            }
        }

        public void Dispose()
        {
            m_running = false;
            StopSsh();
            foreach (TcpListener l in m_listeners)
                l.Stop();
            m_listeners.Clear();
        }

        private void AcceptLoop(TcpListener l)
        {
            while (m_running)
            {
                TcpClient c;
                try { c = l.AcceptTcpClient(); }
                catch (Exception) { return; }
                Thread t = new Thread(() => Serve(c)) { IsBackground = true };
                t.Start();
            }
        }

        /// <summary>
        /// Reads whole frames and answers each one, until the client closes.
        /// </summary>
        private void Serve(TcpClient c)
        {
            using (c)
            using (NetworkStream s = c.GetStream())
            {
                try
                {
                    while (m_running)
                    {
                        byte[] head = ReadExactly(s, SocketMessages.HEADER);
                        if (head == null || head[0] != SocketMessages.SYNC)
                            return;
                        byte[] payload = ReadExactly(s, head[2] | (head[3] << 8));
                        if (payload == null)
                            return;
                        byte[] reply;
                        lock (m_lock)
                            reply = Answer(head[1], payload);
                        if (reply != null)
                            s.Write(reply, 0, reply.Length);
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
        }

        private static byte[] ReadExactly(Stream s, int n)
        {
            byte[] b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0)
                    return null;
                got += r;
            }
            return b;
        }

        /// <summary>
        /// The device's answer to one request, computed from the request and the state.
        /// </summary>
        public byte[] Answer(byte id, byte[] payload)
        {
            BinaryReader r = new BinaryReader(new MemoryStream(payload));
            switch (id)
            {
                // analog channel
                case AnalogMessages.SENSOR_SETUP:
                    int mux = r.ReadByte(), gain = r.ReadInt16(), mixer = r.ReadInt32(), bypass = r.ReadByte(), filter = r.ReadByte();
                    // with the amplifier bypassed (006's supply voltage checks) no filter is chosen
                    if (mux > 3 || GainDb(gain) < 0 || (filter < 1 && bypass == 0) || filter > 3)
                        return Ack(id, 1);
                    Mux = mux; Gain = gain; Mixer = mixer; Bypass = bypass; Filter = filter;
                    return Ack(id, 0);
                case AnalogMessages.AC_RMS_SETUP:
                    RmsMode = r.ReadByte(); Subsamples = r.ReadInt32();
                    return Ack(id, 0);
                case AnalogMessages.AC_RMS_READ:
                    return Reply(id, w => w.Write(MeasuredRms()));
                case AnalogMessages.ANALOG_MODE:
                    AnalogMode = r.ReadByte() != 0;
                    return Ack(id, 0);
                case AnalogMessages.DC_ADC_READ:
                    int channel = r.ReadByte();
                    return Reply(id, w => w.Write(CableDcVolts(channel) ?? CableResistance(channel) ?? channel * 0.05f));
                case AnalogMessages.POT_SETUP:
                    int p1 = r.ReadInt16(), p2 = r.ReadInt16();
                    if (p1 < 0 || p1 > 1023 || p2 < 0 || p2 > 1023)
                        return Ack(id, 1);
                    Pot1 = p1; Pot2 = p2;
                    return Ack(id, 0);
                case AnalogMessages.LASER_SETUP:
                    Laser = r.ReadByte() != 0;
                    return Ack(id, 0);
                case AnalogMessages.RPM_READ:
                    int level = r.ReadInt32();
                    return Reply(id, w => w.Write(RpmWord(level)));
                case AnalogMessages.MLX_READ:
                    return Reply(id, w => { w.Write(0); w.Write(ObjectTemperature); });
                case AnalogMessages.VERSION:
                    return Reply(id, w =>
                    {
                        w.Write(AppVersion); w.Write(FpgaVersion); w.Write(KernelVersion);
                        w.Write(PcbId); w.Write(PcbIssue); w.Write(AnalogMode ? 1 : 0);
                    });
                case AnalogMessages.I2C_READ:
                    int i2cSensor = r.ReadByte(), i2cData = r.ReadInt32();
                    return Reply(id, w => w.Write(I2CReadBack(i2cSensor, i2cData)));
                case AnalogMessages.TEDS_READ:
                    return Reply(id, w => w.Write(TedsId));

                // update service
                case DigitalMessages.SET_TIME_DATE:
                    DateTime t = new DateTime(r.ReadUInt16(), r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadByte(), r.ReadByte());
                    ClockOffset = t - DateTime.Now;
                    return Ack(id, 0);
                case DigitalMessages.UPDATESERVER_VERSION:
                    return Reply(id, w => w.Write(UpdateServerVersion));
                case DigitalMessages.KEY_SIZE_UPLOAD:
                    int size = r.ReadInt32();
                    m_keySize = size;
                    return Ack(id, (byte)(size >= 120 && size <= 8192 ? 0 : 1));
                case DigitalMessages.KEY_UPLOAD:
                    if (m_keySize == 0 || payload.Length != m_keySize)
                        return Reply(id, w => { w.Write(3); SocketMessages.WriteString(w, "Key size mismatch."); });
                    Key = payload;
                    m_keySize = 0;
                    ApplyKeyEquipmentNr();
                    return Reply(id, w => { w.Write(0); SocketMessages.WriteString(w, "Key stored (" + payload.Length + " bytes)."); });
                case DigitalMessages.PROCESS_REQUEST:
                    return Ack(id, 0);
                case DigitalMessages.PROCESS_STOP:
                    string name = SocketMessages.ReadString(r);
                    return Ack(id, (byte)(Processes.Remove(name) ? 0 : 2));
                case DigitalMessages.RUN_CMD_REQUEST:
                    return Ack(id, 0);
                case DigitalMessages.RUN_CMD:
                    Commands.Add(SocketMessages.ReadString(r));
                    return Ack(id, 0);
                case DigitalMessages.FILE_COPY:
                    m_copySource = m_copyTarget = null;
                    return Ack(id, 0);
                case DigitalMessages.SOURCE_FILE:
                    m_copySource = SocketMessages.ReadString(r);
                    return Ack(id, 0);
                case DigitalMessages.TARGET_FILE:
                    m_copyTarget = SocketMessages.ReadString(r);
                    return Ack(id, 0);
                case DigitalMessages.COPY_CMD:
                    if (m_copySource == null || m_copyTarget == null || !Files.ContainsKey(m_copySource))
                        return Ack(id, 4);
                    Files[m_copyTarget] = Files[m_copySource];
                    return Ack(id, 0);

                // digital record channel
                case DigitalMessages.RECORD_READ:
                    string record = SocketMessages.ReadString(r);
                    string content;
                    Records.TryGetValue(record, out content);
                    byte[] b = Encoding.UTF8.GetBytes(content ?? string.Empty);
                    return Reply(id, w => { w.Write((byte)0); w.Write((ushort)b.Length); w.Write(b); });
                case DigitalMessages.RECORD_WRITE:
                    string rec = SocketMessages.ReadString(r);
                    Records[rec] = Encoding.UTF8.GetString(r.ReadBytes(r.ReadUInt16()));
                    if (rec.Contains("Compensation"))
                        StoreParameters();
                    return Ack(id, 0);
                case DigitalMessages.TEMPERATURE_READ:
                    return Reply(id, w => w.Write(BoardTemperature));
            }
            return Ack(id, 0xff);
        }

        /// <summary>
        /// Output of the amplifier in Vrms: the selected input times the gain, plus what the
        /// virtual ground leaks when pot2 is off its balance.
        /// </summary>
        public float MeasuredRms()
        {
            double amp = Math.Pow(10d, GainDb(Gain) / 20d);
            return (float)((CableInputRms(Mux) ?? InputRms[Mux]) * amp + Math.Abs(Pot2 - BalancedPot2) * 1e-6);
        }

        /// <summary>
        /// Count of revolutions seen (top 8 bits, at most the level asked and 127) and the period
        /// of one revolution in ticks of 16,384,000 Hz (low 24 bits); nothing seen without laser.
        /// </summary>
        public int RpmWord(int level)
        {
            if (!Laser || Rpm <= 0)
                return 0xffffff;
            int ticks = (int)(RPM_CLOCK * 60d / Rpm) & 0xffffff;
            int count = Math.Min(Math.Max(level, 0), 127);
            return (count << 24) | ticks;
        }

        private static byte[] Ack(byte id, byte status)
        {
            return SocketMessages.Build((byte)(id | SocketMessages.REPLY), new[] { status });
        }

        private static byte[] Reply(byte id, Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            using (BinaryWriter w = new BinaryWriter(ms))
                write(w);
            return SocketMessages.Build((byte)(id | SocketMessages.REPLY), ms.ToArray());
        }
    }
}
