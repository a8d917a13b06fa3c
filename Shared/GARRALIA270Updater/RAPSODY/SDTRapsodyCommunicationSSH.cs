using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Renci.SshNet;
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;

namespace SDT270Updater.RAPSODY
{
    /// <summary>
    /// SSH link to the RAPsodyBox (a Raspberry Pi): runs shell commands on it, reads and writes the
    /// memory of its board (the I2C EEPROM at 0x50 on bus 1) and reads the device info kept there.
    /// Memory map: 0x01 equipment number (4 bytes), 0x10 PCB number (4 bytes), 0x20 PCB issue,
    /// 0x30 device type, 0x40 calibration date (year month day), 0x50 batch number, month, year.
    /// Blank memory reads 0xFF.
    /// </summary>
    public partial class SDTRapsodyCommunicationSSH : IDisposable
    {
        private const string EEPROM = "-y 1 0x50 ";

        /// <summary>Address of the box and its SSH account (the program sets them from its settings).</summary>
        public static string p_Host = "10.10.10.10";
        public static int p_Port = 22;
        public static string p_User = "pi";
        public static string p_Password = "raspberry";

        private readonly bool m_logCommands;
        private SshClient m_client;

        /// <summary>Opens the link; readDeviceInfo also reads the device info into p_deviceInfo.</summary>
        public SDTRapsodyCommunicationSSH(bool readDeviceInfo, bool logCommands)
        {
            m_logCommands = logCommands;
            p_deviceInfo = new SDTDeviceInfo();
            try
            {
                Open();
                if (readDeviceInfo)
                {
                    p_deviceInfo = GetSDTDeviceInfo(logCommands);
                }
            }
            catch (Exception ex)
            {
                p_LastError = ex.Message;
            }
        }

        public bool p_IsConnected { get { return m_client != null && m_client.IsConnected; } }

        /// <summary>Device info read when the link was opened.</summary>
        public SDTDeviceInfo p_deviceInfo { get; private set; }

        /// <summary>Why the last connection failed.</summary>
        public string p_LastError { get; private set; }

        private void Open()
        {
            if (p_IsConnected) return;
            if (m_client != null) m_client.Dispose();
            m_client = new SshClient(p_Host, p_Port, p_User, p_Password);
            m_client.ConnectionInfo.Timeout = TimeSpan.FromSeconds(5);
            m_client.Connect();
        }

        /// <summary>Runs a command and returns what it wrote on its standard output.</summary>
        public string RunCommandSimple(string command)
        {
            string result = string.Empty;
            try
            {
                RunCommandSimple(command, ref result);
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// Runs a command; result gets its standard output. A command that fails (exit status not 0)
        /// throws, result then holding its error output as well.
        /// </summary>
        public void RunCommandSimple(string command, ref string result)
        {
            Open();
            using (SshCommand cmd = m_client.CreateCommand(command))
            {
                cmd.CommandTimeout = TimeSpan.FromSeconds(30);
                result = cmd.Execute();
                if (m_logCommands)
                {
                    Console.WriteLine("RAPsodyBox $ " + command + Environment.NewLine + result + cmd.Error);
                }
                if (cmd.ExitStatus != 0)
                {
                    result += cmd.Error;
                    throw new Exception(cmd.Error.Trim() == string.Empty ? "Command failed: " + command : cmd.Error.Trim());
                }
            }
        }

        /// <summary>
        /// Writes bytes into the board's memory at the address: value holds the bytes separated by
        /// spaces, as hex ("0x00 0x2a", hex true) or as decimal numbers ("12 3 21", hex false).
        /// </summary>
        public void WriteMemory(string address, string value, bool hex)
        {
            IEnumerable<byte> bytes = value.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => hex ? Convert.ToByte(v, 16) : byte.Parse(v, CultureInfo.InvariantCulture));
            string command = "i2cset " + EEPROM + address.Trim() + " " + string.Join(" ", bytes.Select(b => "0x" + b.ToString("x2"))) + " i";
            string result = string.Empty;
            RunCommandSimple(command, ref result);
        }

        /// <summary>Reads count bytes of the board's memory from the address.</summary>
        public byte[] ReadMemory(string address, int count)
        {
            string result = string.Empty;
            RunCommandSimple("i2cget " + EEPROM + address.Trim() + " i " + count, ref result);
            return result.Split(new[] { ' ', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => Convert.ToByte(v, 16)).ToArray();
        }

        /// <summary>An int as the four bytes of the memory, in hex: 1234 gives "0x00 0x00 0x04 0xd2".</summary>
        public static string ConvertIntToHex(int value)
        {
            byte[] b = BitConverter.GetBytes(value);
            if (BitConverter.IsLittleEndian) Array.Reverse(b);
            return string.Join(" ", b.Select(x => "0x" + x.ToString("x2")));
        }

        private static long ToNumber(byte[] b)
        {
            uint v = 0;
            foreach (byte x in b) v = (v << 8) | x;
            // Blank memory (all 0xFF) holds no number.
            return v == 0xFFFFFFFF ? 0 : v;
        }

        /// <summary>Reads the device info kept on the box: serial id of the board and its memory (logCommands: also written on the console).</summary>
        public SDTDeviceInfo GetSDTDeviceInfo(bool logCommands)
        {
            SDTDeviceInfo info = new SDTDeviceInfo();
            string serial = string.Empty;
            RunCommandSimple("cat /sys/firmware/devicetree/base/serial-number", ref serial);
            info.p_PcbSerialId = serial.Trim('\0', ' ', '\n', '\r');
            info.p_EquipmentNr = ToNumber(ReadMemory("0x01", 4));
            info.p_PcbNr = (int)ToNumber(ReadMemory("0x10", 4));
            info.p_PcbIssue = ReadMemory("0x20", 1)[0];
            info.p_DeviceType = (DeviceType)ReadMemory("0x30", 1)[0];
            byte[] batch = ReadMemory("0x50", 3);
            info.p_BatchNr = batch[0];
            info.p_BatchMonth = batch[1];
            info.p_BatchYear = batch[2];
            if (logCommands)
            {
                Console.WriteLine("RAPsodyBox " + info.p_PcbSerialId + ": equipment " + info.p_EquipmentNr + ", PCB " + info.p_PcbNr + ", issue " + info.p_PcbIssue + ", type " + info.p_DeviceType);
            }
            return info;
        }

        /// <summary>
        /// Version of the software installed on the box: the text after the last '#' of its
        /// update log, "0" when the box has none.
        /// </summary>
        public string GetVersion()
        {
            string log = RunCommandSimple("cat /home/pi/SDT/RAPsodyBoxUpdatePackage.log");
            int anchor = log.LastIndexOf('#');
            string version = anchor < 0 ? string.Empty : log.Substring(anchor + 1).Trim();
            return version == string.Empty ? "0" : version;
        }

        public void DisconnectionSSH()
        {
            if (m_client != null)
            {
                try
                {
                    if (m_client.IsConnected) m_client.Disconnect();
                }
                catch (Exception) { }
                m_client.Dispose();
                m_client = null;
            }
        }

        public void Dispose()
        {
            DisconnectionSSH();
        }
    }
}
