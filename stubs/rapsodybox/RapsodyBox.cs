// Stand-in for the RAPsodyBox (a Raspberry Pi with its board's I2C EEPROM at 0x50 on bus 1 and the
// SDT software in /home/pi/SDT): runs one shell command as the box would and answers from the
// box's state, kept in a folder: eeprom.bin (256 bytes, blank = 0xFF), serial-number, led0-trigger
// and SDT/ (the files of /home/pi/SDT). Knows the commands the RAPsodyBox tool sends.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace RapsodyBoxStandIn
{
    public class RapsodyBox
    {
        private const string SDT_DIR = "/home/pi/SDT/";
        private readonly string m_state;

        public RapsodyBox(string stateDir)
        {
            m_state = stateDir;
        }

        /// <summary>Creates the state of a box fresh from the factory when the folder has none.</summary>
        public void Init(string serial, string version)
        {
            Directory.CreateDirectory(Path.Combine(m_state, "SDT"));
            string eeprom = Path.Combine(m_state, "eeprom.bin");
            if (!File.Exists(eeprom))
            {
                byte[] blank = Enumerable.Repeat((byte)0xFF, 256).ToArray();
                blank[0x20] = 2; // PCB issue, written when the board is made
                File.WriteAllBytes(eeprom, blank);
            }
            WriteIfMissing("serial-number", serial + "\0");
            WriteIfMissing("led0-trigger", "timer\n");
            WriteIfMissing("SDT/compensation", "0.00\n");
            WriteIfMissing("SDT/RAPsodyBoxUpdatePackage.log", "2024-01-10 12:00:00 RAPsodyBox update package installed #" + version + "\n");
        }

        private void WriteIfMissing(string name, string text)
        {
            string path = Path.Combine(m_state, name);
            if (!File.Exists(path)) File.WriteAllText(path, text);
        }

        /// <summary>Runs a command line; returns its exit status, with its output and error output.</summary>
        public int Run(string command, TextWriter stdout, TextWriter stderr)
        {
            command = (command ?? string.Empty).Trim();
            Match m;
            if ((m = Regex.Match(command, @"^echo\s+(\S+)\s*\|\s*sudo\s+tee\s+/sys/class/leds/led0/trigger$")).Success)
            {
                File.WriteAllText(Path.Combine(m_state, "led0-trigger"), m.Groups[1].Value + "\n");
                stdout.Write(m.Groups[1].Value + "\n");
                return 0;
            }
            if ((m = Regex.Match(command, @"^echo\s+('(?:[^']|'\\'')*')\s*>\s*(\S+)$")).Success)
            {
                string path = MapPath(m.Groups[2].Value);
                if (path == null) return Fail(stderr, "sh: 1: cannot create " + m.Groups[2].Value + ": Permission denied", 2);
                File.WriteAllText(path, Unquote(m.Groups[1].Value) + "\n");
                return 0;
            }
            if ((m = Regex.Match(command, @"^cat\s+(\S+)$")).Success)
            {
                string path = MapPath(m.Groups[1].Value);
                if (path == null || !File.Exists(path)) return Fail(stderr, "cat: " + m.Groups[1].Value + ": No such file or directory", 1);
                stdout.Write(File.ReadAllText(path));
                return 0;
            }
            if (command.StartsWith("i2cset ") || command.StartsWith("i2cget "))
            {
                return I2c(command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries), stdout, stderr);
            }
            if ((m = Regex.Match(command, @"^sudo\s+/home/pi/SDT/update\.sh\s+([0-9][0-9A-Za-z.\-]*)$")).Success)
            {
                string log = Path.Combine(m_state, "SDT", "RAPsodyBoxUpdatePackage.log");
                File.AppendAllText(log, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " RAPsodyBox update package installed #" + m.Groups[1].Value + "\n");
                stdout.Write("Update package " + m.Groups[1].Value + " installed.\n");
                return 0;
            }
            if (command == "sudo reboot")
            {
                File.WriteAllText(Path.Combine(m_state, "led0-trigger"), "timer\n");
                return 0;
            }
            string name = command.Split(' ')[0];
            return Fail(stderr, "sh: 1: " + name + ": not found", 127);
        }

        /// <summary>i2cset -y 1 0x50 REG B1 .. Bn i / i2cget -y 1 0x50 REG i N on the board's EEPROM.</summary>
        private int I2c(string[] a, TextWriter stdout, TextWriter stderr)
        {
            if (a.Length < 5 || a[1] != "-y") return Fail(stderr, "Usage: " + a[0] + " -y I2CBUS CHIP-ADDRESS DATA-ADDRESS ...", 1);
            if (a[2] != "1") return Fail(stderr, "Error: Could not open file `/dev/i2c-" + a[2] + "': No such file or directory", 1);
            int chip, reg;
            if (!TryHex(a[3], out chip) || !TryHex(a[4], out reg) || reg > 0xFF) return Fail(stderr, "Error: Invalid address", 1);
            if (chip != 0x50) return Fail(stderr, "Error: Write failed", 1);
            string path = Path.Combine(m_state, "eeprom.bin");
            byte[] mem = File.ReadAllBytes(path);
            if (a[0] == "i2cset")
            {
                if (a[a.Length - 1] != "i" || a.Length < 7) return Fail(stderr, "Error: Data value missing (block write needs mode i)", 1);
                List<byte> data = new List<byte>();
                for (int i = 5; i < a.Length - 1; i++)
                {
                    int v;
                    if (!TryHex(a[i], out v) || v > 0xFF) return Fail(stderr, "Error: Data value out of range!", 1);
                    data.Add((byte)v);
                }
                if (reg + data.Count > mem.Length) return Fail(stderr, "Error: Write failed", 1);
                data.CopyTo(mem, reg);
                File.WriteAllBytes(path, mem);
                return 0;
            }
            int count;
            if (a.Length != 7 || a[5] != "i" || !int.TryParse(a[6], out count) || count < 1 || reg + count > mem.Length)
                return Fail(stderr, "Error: Invalid length", 1);
            stdout.Write(string.Join(" ", mem.Skip(reg).Take(count).Select(b => "0x" + b.ToString("x2"))) + "\n");
            return 0;
        }

        private static bool TryHex(string s, out int v)
        {
            v = 0;
            return s.StartsWith("0x") && int.TryParse(s.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v);
        }

        /// <summary>The state file of a box path (/home/pi/SDT/* and the serial number), null for others.</summary>
        private string MapPath(string path)
        {
            if (path == "/sys/firmware/devicetree/base/serial-number") return Path.Combine(m_state, "serial-number");
            if (path.StartsWith(SDT_DIR) && path.Length > SDT_DIR.Length && !path.Substring(SDT_DIR.Length).Contains("/") && !path.Contains(".."))
                return Path.Combine(m_state, "SDT", path.Substring(SDT_DIR.Length));
            return null;
        }

        /// <summary>A shell word in single quotes, where '\'' stands for a quote.</summary>
        private static string Unquote(string word)
        {
            return word.Substring(1, word.Length - 2).Replace("'\\''", "'");
        }

        private static int Fail(TextWriter stderr, string message, int status)
        {
            stderr.Write(message + "\n");
            return status;
        }
    }
}
