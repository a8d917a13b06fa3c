// Stands in for the sensorReadout server of the GARRALIA270 unit: answers the AnalogMessage
// requests of 017_SensorReadOut from the sensors it holds on its inputs (channel 2 = black
// connector, 3 = red). A sensor's memory (id, serial number, pre-amp, type of measure,
// compensation, calibration date) is written by the setup and calibrate requests and kept in
// the state file. The RMS reply is computed from the signal level on the input (dB re 1 uV, part
// of the state) and the sensor's pre-amp.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SensorReadout;

namespace SensorReadoutDevice
{
    public class SensorReadoutServer
    {
        /// <summary>Status bytes of the replies.</summary>
        public const byte OK = 0, ERR_UNKNOWN_REQUEST = 1, ERR_NO_SENSOR = 2, ERR_OVERLOAD = 3, ERR_BAD_REQUEST = 4;

        /// <summary>Highest level (dB re 1 uV) the input takes at the given sensitivity before overload.</summary>
        public const double INPUT_RANGE_DB = 140;

        public class Input
        {
            public bool SensorPresent = true;
            public AnalogMessage.SensorData Sensor = new AnalogMessage.SensorData();
            public double SignalLevelDb = 40;
        }

        private readonly object FLock = new object();
        private readonly Dictionary<int, Input> FInputs = new Dictionary<int, Input>();
        private readonly string FStateFile;
        private TcpListener FListener;
        private Thread FAcceptThread;
        private volatile bool FRunning;

        public bool DebugPrint { get; private set; }
        public int Port { get { return ((IPEndPoint)FListener.LocalEndpoint).Port; } }

        public SensorReadoutServer(string stateFile)
        {
            FStateFile = stateFile;
            FInputs[2] = new Input { SignalLevelDb = 40 };
            FInputs[3] = new Input { SignalLevelDb = 37.5 };
            Load();
        }

        public Input GetInput(int channel)
        {
            lock (FLock) return FInputs[channel];
        }

        public void Start(string host, int port)
        {
            FListener = new TcpListener(IPAddress.Parse(host), port);
            FListener.Start();
            FRunning = true;
            FAcceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "accept" };
            FAcceptThread.Start();
        }

        public void Stop()
        {
            FRunning = false;
            try { FListener.Stop(); } catch (Exception) { }
        }

        private void AcceptLoop()
        {
            while (FRunning)
            {
                TcpClient client;
                try { client = FListener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => Serve(client)) { IsBackground = true, Name = "client" }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                List<byte> pending = new List<byte>();
                byte[] buffer = new byte[4096];
                while (FRunning)
                {
                    int n;
                    try { n = stream.Read(buffer, 0, buffer.Length); }
                    catch (Exception) { return; }
                    if (n <= 0) return;
                    pending.AddRange(buffer.Take(n));
                    while (pending.Count >= AnalogMessage.HEADER)
                    {
                        if (pending[0] != AnalogMessage.SYNC) { pending.RemoveAt(0); continue; }
                        int len = pending[2] | (pending[3] << 8);
                        if (pending.Count < AnalogMessage.HEADER + len) break;
                        byte id = pending[1];
                        byte[] payload = pending.Skip(AnalogMessage.HEADER).Take(len).ToArray();
                        pending.RemoveRange(0, AnalogMessage.HEADER + len);
                        byte[] reply = Handle(id, payload);
                        if (reply != null)
                            stream.Write(reply, 0, reply.Length);
                    }
                }
            }
        }

        /// <summary>The reply to one request (null: the request has no reply).</summary>
        public byte[] Handle(byte id, byte[] payload)
        {
            lock (FLock)
            {
                if (DebugPrint)
                    Console.WriteLine("sensorReadout: request 0x{0:X2}, {1} bytes", id, payload.Length);
                try
                {
                    using (BinaryReader r = new BinaryReader(new MemoryStream(payload)))
                    {
                        switch (id)
                        {
                            case AnalogMessage.SENSOR_READ:
                                return SensorReply(id, r.ReadByte());
                            case AnalogMessage.SENSOR_SETUP:
                            {
                                AnalogMessage.SensorData d = AnalogMessage.SensorData.Read(r);
                                Input input;
                                if (!FInputs.TryGetValue(d.channel, out input) || !input.SensorPresent)
                                    return Status(id, ERR_NO_SENSOR);
                                input.Sensor.id = d.id;
                                input.Sensor.serial_number = d.serial_number;
                                input.Sensor.pre_amp = d.pre_amp;
                                input.Sensor.type_measure = d.type_measure;
                                Save();
                                return SensorReply(id, d.channel);
                            }
                            case AnalogMessage.SENSOR_CALIBRATE:
                            {
                                int channel = r.ReadByte();
                                float compensation = r.ReadSingle();
                                long ticks = r.ReadInt64();
                                Input input;
                                if (!FInputs.TryGetValue(channel, out input) || !input.SensorPresent)
                                    return Status(id, ERR_NO_SENSOR);
                                input.Sensor.compensation = compensation;
                                input.Sensor.calibrated = true;
                                input.Sensor.calibrated_date = new DateTime(ticks);
                                Save();
                                return SensorReply(id, channel);
                            }
                            case AnalogMessage.AC_RMS_READ:
                            {
                                int channel = r.ReadByte();
                                int sensitivity = r.ReadByte();
                                Input input;
                                if (!FInputs.TryGetValue(channel, out input) || !input.SensorPresent)
                                    return Status(id, ERR_NO_SENSOR);
                                double level = input.SignalLevelDb + input.Sensor.pre_amp;
                                if (level + sensitivity > INPUT_RANGE_DB)
                                    return Status(id, ERR_OVERLOAD);
                                float rms = (float)(Math.Pow(10, level / 20) * 1e-6);
                                return AnalogMessage.Build((byte)(id | AnalogMessage.REPLY), w => { w.Write(OK); w.Write(rms); });
                            }
                            case AnalogMessage.SERVER_DEBUG_PRINT:
                                DebugPrint = r.ReadByte() != 0;
                                return null;
                            default:
                                return Status(id, ERR_UNKNOWN_REQUEST);
                        }
                    }
                }
                catch (EndOfStreamException)
                {
                    return Status(id, ERR_BAD_REQUEST);
                }
            }
        }

        private byte[] SensorReply(byte id, int channel)
        {
            Input input;
            if (!FInputs.TryGetValue(channel, out input) || !input.SensorPresent)
                return Status(id, ERR_NO_SENSOR);
            AnalogMessage.SensorData d = input.Sensor;
            d.channel = channel;
            return AnalogMessage.Build((byte)(id | AnalogMessage.REPLY), w => { w.Write(OK); d.Write(w); });
        }

        private static byte[] Status(byte id, byte status)
        {
            return AnalogMessage.Build((byte)(id | AnalogMessage.REPLY), w => w.Write(status));
        }

        /// <summary>State file: one line per input, "channel;present;level;id;serial;pre_amp;type;compensation;calibrated;date ticks".</summary>
        private void Load()
        {
            if (FStateFile == null || !File.Exists(FStateFile))
                return;
            foreach (string line in File.ReadAllLines(FStateFile))
            {
                string[] f = line.Split(';');
                if (f.Length < 10) continue;
                CultureInfo ci = CultureInfo.InvariantCulture;
                Input input = new Input();
                input.SensorPresent = f[1] == "1";
                input.SignalLevelDb = double.Parse(f[2], ci);
                input.Sensor.id = int.Parse(f[3], ci);
                input.Sensor.serial_number = uint.Parse(f[4], ci);
                input.Sensor.pre_amp = int.Parse(f[5], ci);
                input.Sensor.type_measure = int.Parse(f[6], ci);
                input.Sensor.compensation = float.Parse(f[7], ci);
                input.Sensor.calibrated = f[8] == "1";
                input.Sensor.calibrated_date = new DateTime(long.Parse(f[9], ci));
                FInputs[int.Parse(f[0], ci)] = input;
            }
        }

        private void Save()
        {
            if (FStateFile == null)
                return;
            CultureInfo ci = CultureInfo.InvariantCulture;
            File.WriteAllLines(FStateFile, FInputs.Select(kv => string.Join(";", kv.Key.ToString(ci), kv.Value.SensorPresent ? "1" : "0",
                kv.Value.SignalLevelDb.ToString(ci), kv.Value.Sensor.id.ToString(ci), kv.Value.Sensor.serial_number.ToString(ci),
                kv.Value.Sensor.pre_amp.ToString(ci), kv.Value.Sensor.type_measure.ToString(ci), kv.Value.Sensor.compensation.ToString("R", ci),
                kv.Value.Sensor.calibrated ? "1" : "0", kv.Value.Sensor.calibrated_date.Ticks.ToString(ci))));
        }
    }
}
