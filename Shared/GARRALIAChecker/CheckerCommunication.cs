using System;
using System.Globalization;
using System.IO;
using System.IO.Ports;

namespace GARRALIA270Updater.GARRALIAChecker
{
    /// <summary>
    /// The Checker's commands over its serial port (framing: CheckerProtocol). Every command
    /// opens the port when it is not open yet; the device's answer "ERR ..." and a missing or
    /// damaged answer raise an IOException (a TimeoutException when nothing comes).
    /// </summary>
    public class CheckerCommunication
    {
        private SerialPort m_port;

        public CheckerCommunication()
        {
        }

        public CheckerCommunication(string portName)
        {
            PortName = portName;
        }

        /// <summary>The serial port the Checker is on (null when none was found).</summary>
        public string PortName { get; set; }

        /// <summary>Milliseconds to wait for an answer.</summary>
        public int Timeout { get; set; } = 1000;

        /// <summary>Set by IsConnected/ReadVersion: the device answers from its boot loader (no application).</summary>
        public bool IsNoApp { get; private set; }

        /// <summary>Set by ReadVersion: the device's application is older than the one the tools need.</summary>
        public bool OldDevice { get; private set; }

        public bool IsOpen { get { return m_port != null && m_port.IsOpen; } }

        // Firmware revisions below this one are the old data layout (and must be updated).
        public const int FIRST_NEW_FIRMWARE_REVISION = 200;

        public void Open()
        {
            if (IsOpen)
                return;
            if (string.IsNullOrEmpty(PortName))
                throw new IOException("No serial port for the Checker.");
            m_port = new SerialPort(PortName, CheckerProtocol.BaudRate, Parity.None, 8, StopBits.One);
            m_port.ReadTimeout = Timeout;
            m_port.WriteTimeout = Timeout;
            m_port.NewLine = "\n";
            m_port.Open();
            m_port.DiscardInBuffer();
        }

        public void Close()
        {
            if (m_port != null)
            {
                try { m_port.Close(); } catch (Exception) { }
                m_port = null;
            }
        }

        /// <summary>Sends one command and returns the values of the answer (after "OK").</summary>
        public string[] Send(string command, params object[] args)
        {
            Open();
            m_port.DiscardInBuffer();
            m_port.Write(CheckerProtocol.Frame(CheckerProtocol.Command(command, args)));
            string text = CheckerProtocol.Unframe(m_port.ReadLine());
            if (text == null)
                throw new IOException("Checker: damaged answer to " + command);
            string[] parts = CheckerProtocol.Split(text);
            if (parts.Length == 0 || parts[0] != "OK")
                throw new IOException("Checker: " + command + " refused (" + text + ")");
            string[] values = new string[parts.Length - 1];
            Array.Copy(parts, 1, values, 0, values.Length);
            return values;
        }

        /// <summary>True when a Checker answers on the port (the port is left open).</summary>
        public bool IsConnected(string portName)
        {
            try
            {
                if (PortName != portName)
                    Close();
                PortName = portName;
                ReadVersion();
                return true;
            }
            catch (UnauthorizedAccessException)
            {
                throw;
            }
            catch (Exception)
            {
                Close();
                return false;
            }
        }

        /// <summary>Reads the device's 128-bit id (hex).</summary>
        public bool IdentifySensor(ref string id)
        {
            try
            {
                string[] v = Send(CheckerProtocol.Identify);
                if (v.Length < 1 || v[0].Length != 32)
                    return false;
                id = v[0];
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>Reads whether an application runs, its version text and its revision.</summary>
        public void ReadVersion(out bool app, out string firmware, out int revision)
        {
            string[] v = Send(CheckerProtocol.Version);
            app = v[0] == "1";
            firmware = v.Length > 1 ? v[1] : string.Empty;
            revision = v.Length > 2 ? int.Parse(v[2], CultureInfo.InvariantCulture) : 0;
            IsNoApp = !app;
            OldDevice = app && revision < FIRST_NEW_FIRMWARE_REVISION;
        }

        public void ReadVersion()
        {
            bool app;
            string firmware;
            int revision;
            ReadVersion(out app, out firmware, out revision);
        }

        public void ReadAllData(ref long equipmentNumber, ref int pcbNumber, ref int batchNumber, ref int batchYear, ref int batchMonth,
                                ref byte type, ref int countActionCalib, ref int minPressureLimit, ref int zeroPressureLimit, bool oldFirmware)
        {
            string[] v = Send(CheckerProtocol.ReadData);
            equipmentNumber = long.Parse(v[0], CultureInfo.InvariantCulture);
            pcbNumber = int.Parse(v[1], CultureInfo.InvariantCulture);
            batchNumber = int.Parse(v[2], CultureInfo.InvariantCulture);
            batchYear = int.Parse(v[3], CultureInfo.InvariantCulture);
            batchMonth = int.Parse(v[4], CultureInfo.InvariantCulture);
            // The old layout has no device type nor pressure limits: they stay as they are.
            if (!oldFirmware)
            {
                type = byte.Parse(v[5], CultureInfo.InvariantCulture);
                countActionCalib = int.Parse(v[6], CultureInfo.InvariantCulture);
                minPressureLimit = int.Parse(v[7], CultureInfo.InvariantCulture);
                zeroPressureLimit = int.Parse(v[8], CultureInfo.InvariantCulture);
            }
        }

        public int readIssue(bool oldFirmware)
        {
            return int.Parse(Send(CheckerProtocol.ReadIssue)[0], CultureInfo.InvariantCulture);
        }

        /// <summary>Calibration date as year (2 digits), month, day; 255 for each when the device has none.</summary>
        public int[] ReadCalibrationDate()
        {
            string[] v = Send(CheckerProtocol.ReadCalibrationDate);
            return new[] { int.Parse(v[0]), int.Parse(v[1]), int.Parse(v[2]) };
        }

        public int GetPeriod()
        {
            return int.Parse(Send(CheckerProtocol.Period)[0], CultureInfo.InvariantCulture);
        }

        public void setPeriod(int period)
        {
            Send(CheckerProtocol.Period, period);
        }

        public void StartMeasure()
        {
            Send(CheckerProtocol.Start);
        }

        public void StopMeasure()
        {
            Send(CheckerProtocol.Stop);
        }

        public void SetAmplification(int amplification)
        {
            Send(CheckerProtocol.Amplification, amplification);
        }

        public float GetCompensation(int amplification)
        {
            return CheckerProtocol.ParseFloat(Send(CheckerProtocol.Compensation, amplification)[0]);
        }

        public void SetCompensation(int amplification, float compensation)
        {
            Send(CheckerProtocol.Compensation, amplification, compensation.ToString("0.000", CultureInfo.InvariantCulture));
        }

        public void LoadCompensation()
        {
            Send(CheckerProtocol.LoadCompensation);
        }

        public void WriteCompensation()
        {
            Send(CheckerProtocol.WriteCompensation);
        }

        public float GetRMS()
        {
            return CheckerProtocol.ParseFloat(Send(CheckerProtocol.Rms)[0]);
        }

        public void WritePcbInfo(int pcbNr, int batchNr, int batchYear, int batchMonth, bool oldFirmware)
        {
            Send(CheckerProtocol.WritePcb, pcbNr, batchNr, batchYear, batchMonth);
        }

        public void WriteEquipmentNrInDevice(long equipmentNr, bool oldFirmware)
        {
            Send(CheckerProtocol.WriteEquipment, equipmentNr);
        }

        public void WriteDeviceTypeInDevice(byte deviceType, bool oldFirmware)
        {
            // The old data layout has no place for the device type.
            if (!oldFirmware)
                Send(CheckerProtocol.WriteType, deviceType);
        }

        public void WriteCalibrationDateInDevice(int year, int month, int day, bool oldFirmware)
        {
            Send(CheckerProtocol.ReadCalibrationDate, year, month, day);
        }
    }
}
