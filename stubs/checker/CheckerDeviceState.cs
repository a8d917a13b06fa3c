// Stand-in for the GARRALIA Checker device: its memory (id, application and firmware, PCB and
// equipment data, calibration date, compensation table), its measuring state and its input
// signal, and the answers to each command of the Checker protocol computed from them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GARRALIA270Updater.GARRALIAChecker;

namespace CheckerStandIn
{
    public class CheckerDeviceState
    {
        public string Id128 = "3A7F00C2194B5E6D8C0012345678ABCD";
        public bool App = true;
        public string Firmware = "2.10";
        public int Revision = 210;

        public long EquipmentNr = 549999999;
        public int PcbNr = 548999999, BatchNr, BatchYear, BatchMonth, Issue = 3;
        public byte DeviceType = 20;
        public int CountCalib, MinPressure = 10, ZeroPressure = 2;
        public int[] CalibrationDate = { 255, 255, 255 };

        public int Period = 500;
        public bool Measuring;
        public int Amplification;
        /// <summary>Error of the uncompensated reading per amplification step (0, 6, ... 72 dB).</summary>
        public float[] GainError = Enumerable.Range(0, 13).Select(i => -(1.2f + 0.1f * i)).ToArray();
        public float[] Compensation = new float[13];       // working table
        public float[] StoredCompensation = new float[13]; // memory

        /// <summary>The signal at the Checker's input: level in dBµV and frequency in Hz (null: nothing connected).</summary>
        public Func<Tuple<double, double>> Input = () => null;

        private readonly SortedDictionary<int, byte[]> m_image = new SortedDictionary<int, byte[]>();
        public int Requests;

        /// <summary>The answer line (without framing) to one command line.</summary>
        public string Answer(string text)
        {
            Requests++;
            string[] a = CheckerProtocol.Split(text);
            if (a.Length == 0) return "ERR empty";
            try
            {
                string cmd = a[0];
                if (cmd == CheckerProtocol.Identify) return "OK " + Id128;
                if (cmd == CheckerProtocol.Version) return App ? "OK 1 " + Firmware + " " + Revision : "OK 0";
                if (cmd == CheckerProtocol.Boot) { App = false; m_image.Clear(); return "OK"; }
                if (cmd == CheckerProtocol.Flash)
                {
                    if (App) return "ERR not in boot loader";
                    int offset = int.Parse(a[1]);
                    string hex = a[2];
                    byte[] b = new byte[hex.Length / 2];
                    for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(hex.Substring(2 * i, 2), 16);
                    m_image[offset] = b;
                    return "OK";
                }
                if (cmd == CheckerProtocol.Run)
                {
                    if (App) return "ERR not in boot loader";
                    // The flashed chunks are only joined in offset order and checked against the
                    // given CRC. After that, the revision and firmware text from the command are
                    // taken over as they stand, and no image is programmed or started, as a real
                    // boot loader would do.
                    byte[] image = m_image.SelectMany(kv => kv.Value).ToArray();
                    if (image.Length == 0 || CheckerProtocol.ImageCrc(image).ToString("X4") != a[3].ToUpperInvariant())
                        return "ERR image CRC";
                    Revision = int.Parse(a[1]);
                    Firmware = a[2];
                    App = true;
                    return "OK";
                }
                // Everything else is the application's.
                if (!App) return "ERR no application";
                switch (cmd)
                {
                    case CheckerProtocol.ReadData:
                        return string.Format("OK {0} {1} {2} {3} {4} {5} {6} {7} {8}", EquipmentNr, PcbNr, BatchNr, BatchYear, BatchMonth, DeviceType, CountCalib, MinPressure, ZeroPressure);
                    case CheckerProtocol.ReadIssue:
                        return "OK " + Issue;
                    case CheckerProtocol.ReadCalibrationDate:
                        if (a.Length == 4)
                        {
                            CalibrationDate = new[] { int.Parse(a[1]), int.Parse(a[2]), int.Parse(a[3]) };
                            CountCalib++;
                            return "OK";
                        }
                        return "OK " + string.Join(" ", CalibrationDate);
                    case CheckerProtocol.Period:
                        if (a.Length == 2) { Period = int.Parse(a[1]); return "OK"; }
                        return "OK " + Period;
                    case CheckerProtocol.Start: Measuring = true; return "OK";
                    case CheckerProtocol.Stop: Measuring = false; return "OK";
                    case CheckerProtocol.Amplification:
                        {
                            int amp = int.Parse(a[1]);
                            if (amp < 0 || amp > 72 || amp % 6 != 0) return "ERR amplification " + amp;
                            Amplification = amp;
                            return "OK";
                        }
                    case CheckerProtocol.Compensation:
                        {
                            int amp = int.Parse(a[1]);
                            if (amp < 0 || amp > 72 || amp % 6 != 0) return "ERR amplification " + amp;
                            if (a.Length == 3) { Compensation[amp / 6] = CheckerProtocol.ParseFloat(a[2]); return "OK"; }
                            return "OK " + Compensation[amp / 6].ToString("0.000", CultureInfo.InvariantCulture);
                        }
                    case CheckerProtocol.LoadCompensation: Array.Copy(StoredCompensation, Compensation, 13); return "OK";
                    case CheckerProtocol.WriteCompensation: Array.Copy(Compensation, StoredCompensation, 13); return "OK";
                    case CheckerProtocol.Rms:
                        if (!Measuring) return "ERR not measuring";
                        return "OK " + Rms().ToString("0.00", CultureInfo.InvariantCulture);
                    case CheckerProtocol.WritePcb:
                        PcbNr = int.Parse(a[1]); BatchNr = int.Parse(a[2]); BatchYear = int.Parse(a[3]); BatchMonth = int.Parse(a[4]);
                        return "OK";
                    case CheckerProtocol.WriteEquipment: EquipmentNr = long.Parse(a[1]); return "OK";
                    case CheckerProtocol.WriteType: DeviceType = byte.Parse(a[1]); return "OK";
                }
                return "ERR unknown command " + cmd;
            }
            catch (Exception e)
            {
                return "ERR " + e.GetType().Name;
            }
        }

        /// <summary>
        /// The reading in dB: the input level referred 30 dB down, with the step's own error and
        /// compensation. Away from 40 kHz the transducer path barely passes the signal; with no
        /// input only the noise floor (about 10 dB) is read.
        /// </summary>
        public float Rms()
        {
            // The reading is computed here from the Input function, GainError and the working
            // Compensation table, whereas a physical Checker measures the signal at its input.
            // With no input, 10 is used as the level: at amplification 0 that gives 10 − 1.2 + 0 =
            // 8.8 before compensation.
            Tuple<double, double> input = Input();
            double level = 10;
            if (input != null)
            {
                level = input.Item1 - 30;
                if (Math.Abs(input.Item2 - 40000) > 2000)
                    level -= 40;
            }
            int step = Amplification / 6;
            return (float)(level + GainError[step] + Compensation[step]);
        }

        /// <summary>The device's memory (what stays when it is powered off), one "name=value" line each.</summary>
        public void Save(string path)
        {
            var inv = CultureInfo.InvariantCulture;
            System.IO.File.WriteAllLines(path, new[]
            {
                "App=" + App, "Firmware=" + Firmware, "Revision=" + Revision, "EquipmentNr=" + EquipmentNr,
                "PcbNr=" + PcbNr, "BatchNr=" + BatchNr, "BatchYear=" + BatchYear, "BatchMonth=" + BatchMonth,
                "Issue=" + Issue, "DeviceType=" + DeviceType, "CountCalib=" + CountCalib,
                "CalibrationDate=" + string.Join(" ", CalibrationDate),
                "StoredCompensation=" + string.Join(" ", StoredCompensation.Select(c => c.ToString("R", inv))),
            });
        }

        public void Load(string path)
        {
            if (!System.IO.File.Exists(path)) return;
            var v = System.IO.File.ReadAllLines(path).Where(l => l.Contains("=")).ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
            App = bool.Parse(v["App"]); Firmware = v["Firmware"]; Revision = int.Parse(v["Revision"]);
            EquipmentNr = long.Parse(v["EquipmentNr"]); PcbNr = int.Parse(v["PcbNr"]); BatchNr = int.Parse(v["BatchNr"]);
            BatchYear = int.Parse(v["BatchYear"]); BatchMonth = int.Parse(v["BatchMonth"]); Issue = int.Parse(v["Issue"]);
            DeviceType = byte.Parse(v["DeviceType"]); CountCalib = int.Parse(v["CountCalib"]);
            CalibrationDate = v["CalibrationDate"].Split(' ').Select(int.Parse).ToArray();
            StoredCompensation = v["StoredCompensation"].Split(' ').Select(CheckerProtocol.ParseFloat).ToArray();
            Array.Copy(StoredCompensation, Compensation, 13);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "app={0} fw={1}/{2} eq={3} pcb={4} batch={5}/{6}/{7} type={8} cal={9} amp={10} meas={11} comp=[{12}] stored=[{13}]",
                App, Firmware, Revision, EquipmentNr, PcbNr, BatchNr, BatchYear, BatchMonth, DeviceType, string.Join("-", CalibrationDate), Amplification, Measuring,
                string.Join(" ", Compensation.Select(c => c.ToString("0.00", CultureInfo.InvariantCulture))),
                string.Join(" ", StoredCompensation.Select(c => c.ToString("0.00", CultureInfo.InvariantCulture))));
        }
    }
}
