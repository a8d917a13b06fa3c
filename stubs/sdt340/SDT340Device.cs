// Stand-in for the SDT340 ultrasound receiver as its command server sees it: its identity (PCB,
// equipment number, versions), settings (channel, mixer, amplification, mode flags, Bluetooth,
// compensation table) and what it measures (the level at its input, its temperature, the rotation
// seen by its laser tachometer), answering the JSON commands from that state.
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace SDT340StandIn
{
    public class SDT340Device
    {
        public string PcbSerialId = "340A1B2C3D4E";
        public int PcbIssue = 2;
        public int PcbNr, BatchNr, BatchMonth, BatchYear;
        public long EquipmentNr;
        public bool[] Mode = new bool[16];
        public int Bluetooth;
        public string Firmware = "3.2.1", UpdatePackage = "3.2.0", Server = "1.4.0", Lib = "2.1.0";
        public int Kernel = 414, Fpga = 12, Uboot = 201;

        public int Channel = 3, Mixer, Amplification, PreAmp;
        /// <summary>Compensation (dB) added to a reading, per row of the amplification (row = (60 - amplification) / 10).</summary>
        public float[] CalibrationUS = new float[7], CalibrationAudio = new float[7];
        /// <summary>The receiver's own error (dB) before compensation, on the US (ultrasound) and Audio paths.</summary>
        public float OffsetUS = -1.2f, OffsetAudio = 0.8f;

        public float Temperature = 24.6f;
        /// <summary>Revolutions a minute the laser tachometer sees (a test wheel).</summary>
        public float Rpm = 1500f;
        public DateTime RebootUntil = DateTime.MinValue;

        /// <summary>Level (dBµV) and frequency (Hz) at the input: none unless wired to a SinuTest.</summary>
        public Func<Tuple<double, double>> Input = () => Tuple.Create(0.0, 0.0);

        public bool Rebooting { get { return DateTime.Now < RebootUntil; } }

        /// <summary>The level read: the input plus the path's error and the compensation of the present amplification.</summary>
        public float Rms()
        {
            Tuple<double, double> input = Input();
            if (input.Item1 <= 0)
                return 0;
            bool us = input.Item2 >= 20000;
            int row = Math.Max(0, Math.Min(6, (60 - Amplification) / 10));
            double level = input.Item1 + (us ? OffsetUS + CalibrationUS[row] : OffsetAudio + CalibrationAudio[row]) + 0.05 * row;
            return (float)Math.Round(level, 2);
        }

        public JObject Answer(JObject cmd)
        {
            JObject reply = new JObject();
            lock (this)
            {
                foreach (JProperty p in cmd.Properties().ToList())
                {
                    switch (p.Name)
                    {
                        case "gettemperature": reply["temperature"] = Temperature; break;
                        case "getrms": reply["rms"] = Rms(); break;
                        case "getrmsaverage": reply["rms"] = Rms(); break;
                        case "setpreamp": PreAmp = (int)p.Value; reply["preamp"] = PreAmp; break;
                        case "setamplification":
                            int amp = (int)p.Value;
                            if (amp >= 0 && amp <= 255) Amplification = amp;
                            reply["amplification"] = Amplification;
                            break;
                        case "setmixer": Mixer = (int)p.Value; reply["mixer"] = Mixer; break;
                        case "setchannel": Channel = (int)p.Value; reply["channel"] = Channel; break;
                        case "getrpm": reply["rpm"] = Rpm; break;
                        case "getserverstatus": reply["server"] = "running"; break;
                        case "getdeviceinfo": reply["deviceinfo"] = DeviceInfo(); break;
                        case "setextranetinfo":
                            JObject v = (JObject)p.Value;
                            PcbNr = (int)v["pcbnr"]; BatchNr = (int)v["batchnr"]; BatchMonth = (int)v["batchmonth"]; BatchYear = (int)v["batchyear"]; EquipmentNr = (long)v["equipmentnr"];
                            reply["deviceinfo"] = DeviceInfo();
                            break;
                        case "setdevicemode":
                            JArray flags = (JArray)p.Value;
                            for (int i = 0; i < Mode.Length; i++) Mode[i] = i < flags.Count && (bool)flags[i];
                            reply["mode"] = new JArray(Mode);
                            break;
                        case "setbluetooth": Bluetooth = (int)p.Value == 1 ? 1 : 0; reply["bluetooth"] = Bluetooth; break;
                        case "getcalibration": reply["calibration"] = Calibration(); break;
                        case "setcalibration":
                            JObject c = (JObject)p.Value;
                            CalibrationUS = c["us"].Select(x => (float)x).Take(7).ToArray();
                            CalibrationAudio = c["audio"].Select(x => (float)x).Take(7).ToArray();
                            reply["calibration"] = Calibration();
                            break;
                        case "reboot": RebootUntil = DateTime.Now.AddSeconds(5); reply["reboot"] = true; break;
                    }
                }
            }
            return reply;
        }

        private JObject Calibration()
        {
            return new JObject(new JProperty("us", new JArray(CalibrationUS)), new JProperty("audio", new JArray(CalibrationAudio)));
        }

        private JObject DeviceInfo()
        {
            JObject d = new JObject();
            d["pcbserialid"] = PcbSerialId; d["pcbissue"] = PcbIssue; d["pcbnr"] = PcbNr;
            d["batchnr"] = BatchNr; d["batchmonth"] = BatchMonth; d["batchyear"] = BatchYear; d["equipmentnr"] = EquipmentNr;
            d["bluetooth"] = Bluetooth; d["mode"] = new JArray(Mode);
            d["firmware"] = Firmware; d["updatepackage"] = UpdatePackage; d["kernel"] = Kernel; d["fpga"] = Fpga; d["uboot"] = Uboot;
            d["server"] = Server; d["lib"] = Lib;
            return d;
        }

        public override string ToString()
        {
            return string.Format("pcb {0} nr {1} eq {2} ch {3} amp {4} bt {5} calUS [{6}] calAudio [{7}]", PcbSerialId, PcbNr, EquipmentNr, Channel, Amplification, Bluetooth,
                string.Join(" ", CalibrationUS.Select(x => x.ToString("0.00"))), string.Join(" ", CalibrationAudio.Select(x => x.ToString("0.00"))));
        }
    }
}
