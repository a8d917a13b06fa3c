// Stand-in for a Keithley 2000 digital multimeter (the real meter is not here).
// It serves the device end of a serial-kit pair (stubs/serial/vport.sh) at 9600 8N1, takes SCPI
// text commands ended by LF (CR ignored) and answers queries with CR LF, from its own state: a
// configurable input voltage, the measuring function, range, unit, output format, calibration
// dates and an error queue.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace Stubs.Keithley
{
    public class KeithleyStandIn
    {
        /// <summary>Voltage on the meter's input, in volts RMS for AC.</summary>
        public double InputVolts = 0.1;
        public string Function = "VOLT:DC";
        public double Range = 1000;
        public bool UnitDb;
        public bool FormatWithUnits;
        public string CalibrationDate = "2026,3,15";
        public string CalibrationDueDate = "2027,3,15";
        public string Serial = "1234567";
        public readonly Queue<string> Errors = new Queue<string>();
        /// <summary>Every command line received, for whoever wants to check the traffic.</summary>
        public readonly List<string> Received = new List<string>();

        private FileStream m_port;

        /// <summary>Serves the device end of a port pair on a background thread.</summary>
        public Thread Serve(string devicePath)
        {
            m_port = new FileStream(devicePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            Thread thread = new Thread(Run) { IsBackground = true, Name = "keithley stand-in" };
            thread.Start();
            return thread;
        }

        private void Run()
        {
            StringBuilder line = new StringBuilder();
            byte[] buffer = new byte[256];
            while (true)
            {
                int n;
                try { n = m_port.Read(buffer, 0, buffer.Length); }
                catch (IOException) { return; }
                if (n <= 0)
                    return;
                for (int i = 0; i < n; i++)
                {
                    char c = (char)buffer[i];
                    if (c == '\n')
                    {
                        string reply = Execute(line.ToString().Trim());
                        line.Clear();
                        if (reply != null)
                        {
                            byte[] bytes = Encoding.ASCII.GetBytes(reply + "\r\n");
                            m_port.Write(bytes, 0, bytes.Length);
                            m_port.Flush();
                        }
                    }
                    else if (c != '\r')
                        line.Append(c);
                }
            }
        }

        /// <summary>Carries out one command; returns the reply text of a query, else null.</summary>
        public string Execute(string command)
        {
            if (command.Length == 0)
                return null;
            lock (Received)
                Received.Add(command);
            string upper = command.ToUpperInvariant();
            string[] parts = upper.Split(new[] { ' ' }, 2);
            string header = parts[0].TrimStart(':');
            string argument = parts.Length > 1 ? parts[1].Trim().Trim('\'', '"') : "";

            // Headers match only the exact spellings listed here, while the Keithley 2000, like
            // other SCPI instruments, also takes each keyword's long form and mixes of long and
            // short forms. Any other spelling falls to the default branch and queues an
            // undefined-header error.
            switch (header)
            {
                case "*IDN?":
                    return "KEITHLEY INSTRUMENTS INC.,MODEL 2000," + Serial + ",A19  /A02  ";
                case "*RST":
                    Function = "VOLT:DC"; Range = 1000; UnitDb = false; FormatWithUnits = false;
                    return null;
                case "CAL:PROT:DATE?":
                    return CalibrationDate;
                case "CAL:PROT:NDUE?":
                    return CalibrationDueDate;
                case "SYST:ERR?":
                    return Errors.Count > 0 ? Errors.Dequeue() : "0,\"No error\"";
                case "FORM:ELEM":
                    FormatWithUnits = argument.Contains("UNIT");
                    return null;
                case "UNIT:VOLT:AC":
                    UnitDb = argument == "DB";
                    return null;
                case "SENSE:FUNC":
                case "SENS:FUNC":
                    Function = argument;
                    return null;
                case "SENS:VOLT:AC:RANG":
                case "SENS:VOLT:DC:RANG":
                    Range = double.Parse(argument, CultureInfo.InvariantCulture);
                    return null;
                case "READ?":
                    return Reading();
                case "MEAS:VOLT:DC?":
                    Function = "VOLT:DC";
                    return Reading();
                // INIT and the display-text commands are accepted but change nothing in this stub.
                // On the real meter, DISP:TEXT shows a message on the front panel.
                case "INIT":
                case "DISP:TEXT:DATA":
                case "DISP:TEXT:STAT":
                    return null;
                default:
                    Errors.Enqueue("-113,\"Undefined header\"");
                    return null;
            }
        }

        private string Reading()
        {
            bool ac = Function == "VOLT:AC";
            double volts = Math.Abs(InputVolts) > Range * 1.2 ? 9.9e37 : (ac ? Math.Abs(InputVolts) : InputVolts);
            double value = ac && UnitDb ? 20 * Math.Log10(volts) : volts;
            string text = value.ToString("+0.00000000E+00;-0.00000000E+00", CultureInfo.InvariantCulture);
            if (FormatWithUnits)
                text += ac ? (UnitDb ? "DB" : "VAC") : "VDC";
            return text;
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: keithley-standin.exe /tmp/vportNN [input volts]");
                return;
            }
            KeithleyStandIn meter = new KeithleyStandIn();
            if (args.Length > 1)
                meter.InputVolts = double.Parse(args[1], CultureInfo.InvariantCulture);
            meter.Serve(args[0]).Join();
        }
    }
}
