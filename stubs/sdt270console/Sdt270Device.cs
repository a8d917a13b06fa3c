// Stand-in for the SDT270 instrument's serial console (115200 baud): on power-up its U-Boot counts
// down to autoboot (any key halts it at the "sdt270 u-boot>" prompt), runs the environment, tftp,
// flash erase and copy commands the flasher sends, and boots the Linux it finds in its flash,
// whose shell takes the login and ifconfig commands. Every received byte comes back as the RS485
// bus echo. Files "fetched by TFTP" are looked up in a local folder (the TFTP server's root): no
// network traffic is made.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace Sdt270Console
{
    /// <summary>
    /// A reader thread echoes every byte while powered and queues it. PowerCycle, PowerOff and
    /// Dispose queue -1, which makes Take throw PowerCycleException, so DeviceLoop drops pending
    /// input and starts over, either off or powering on. PowerOn copies SavedEnv into Env, counts
    /// down bootdelay seconds and, if no key arrives, runs bootcmd; later lines go to the U-Boot
    /// commands or to the Linux shell, chosen by State. Flash is modelled by per-sector erased
    /// flags and by name-and-size image records keyed by byte offset: erase removes the overlapping
    /// records, and cp.b and Flashed add them.
    /// </summary>
    public class Sdt270Device : IDisposable
    {
        public enum DeviceState { Off, Countdown, UBoot, Booting, Login, Password, Shell, Halted }

        public const string Prompt = "sdt270 u-boot> ";
        public const int SectorSize = 0x20000;   // bank 1: 512 sectors of 128 KiB
        public const int Sectors = 512;
        public const uint RamBase = 0xA0000000;

        // Flash partitions (mtdblockN): u-boot+env, fpga, kernel, boot fs (jffs2), root fs.
        private static readonly int[][] Partitions = { new[] { 0, 2 }, new[] { 3, 4 }, new[] { 5, 12 }, new[] { 13, 36 }, new[] { 37, 511 } };

        private class Image { public string Name; public int Size; }

        private readonly SerialPort m_port;
        private readonly object m_writeLock = new object();
        private readonly BlockingCollection<int> m_input = new BlockingCollection<int>();
        private readonly Thread m_reader, m_device;
        private volatile bool m_disposed;
        private volatile bool m_powered;

        private readonly bool[] m_erased = new bool[Sectors];
        private readonly Dictionary<int, Image> m_flash = new Dictionary<int, Image>();
        private Image m_ram;
        private int m_partition = -1;
        private string m_user;

        public string TftpRoot { get; set; }
        public string RootPassword { get; set; } = "ROOT_PASSWORD";
        public bool LinkPartner { get; set; } = true;
        public DeviceState State { get; private set; } = DeviceState.Off;
        public Dictionary<string, string> Env { get; private set; } = new Dictionary<string, string>();
        public Dictionary<string, string> SavedEnv { get; private set; } = new Dictionary<string, string> { { "bootdelay", "3" } };
        public string Eth0Address { get; private set; }
        public bool Eth0Up { get; private set; }

        /// <summary>
        /// Opens the device end of the serial kit (e.g. /tmp/vport140); the device stays off until
        /// PowerCycle.
        /// </summary>
        public Sdt270Device(string portPath, string tftpRoot)
        {
            TftpRoot = tftpRoot;
            m_port = new SerialPort(portPath, 115200, Parity.None, 8, StopBits.One) { ReadTimeout = 200 };
            m_port.Open();
            m_reader = new Thread(ReadLoop) { IsBackground = true };
            m_device = new Thread(DeviceLoop) { IsBackground = true };
            m_reader.Start();
            m_device.Start();
        }

        /// <summary>
        /// Switches the device off and on again (a reset).
        /// </summary>
        public void PowerCycle()
        {
            m_powered = true;
            m_input.Add(-1);
        }

        public void PowerOff()
        {
            m_powered = false;
            m_input.Add(-1);
        }

        /// <summary>
        /// Presets the state of a device flashed and configured before (images in flash, saved
        /// environment), as the flasher leaves it.
        /// </summary>
        public void Flashed(string ipAddress)
        {
            SavedEnv = new Dictionary<string, string>
            {
                { "ethaddr", "00:00:00:00:00:01" }, { "ipaddr", ipAddress }, { "netmask", "255.255.255.0" },
                { "bootargs", "mem=26M root=/dev/mtdblock4 rootfstype=jffs2 console=ttyS0,115200" }, { "bootdelay", "1" },
                { "dynamicboot", "chpart 3; fsload a0000000 sdt270.bit; fpga loadb 0 a0000000 33df9; fsload a0000000 uImage; bootm a0000000" },
                { "bootcmd", "run dynamicboot" }
            };
            m_flash.Clear();
            m_flash[0x60000] = new Image { Name = "sdt270.bit", Size = 0x33df9 };
            m_flash[0xA0000] = new Image { Name = "uImage", Size = 0xC0000 };
            m_flash[0x1A0000] = new Image { Name = "bootfs.jffs2", Size = 0x200000 };
            m_flash[0x4A0000] = new Image { Name = "rootfs.jffs2", Size = 0x2000000 };
        }

        /// <summary>
        /// Name of the image written at this flash offset and still intact, or null.
        /// </summary>
        public string FlashImageAt(int offset)
        {
            Image image;
            return m_flash.TryGetValue(offset, out image) ? image.Name : null;
        }

        public void Dispose()
        {
            m_disposed = true;
            m_input.Add(-1);
            m_reader.Join(1000);
            m_port.Close();
        }

        #region Line and device loops

        private class PowerCycleException : Exception { }

        private void ReadLoop()
        {
            byte[] buffer = new byte[256];
            while (!m_disposed)
            {
                int n;
                try { n = m_port.Read(buffer, 0, buffer.Length); }
                catch (TimeoutException) { continue; }
                catch (Exception) { if (m_disposed) return; Thread.Sleep(10); continue; }
                if (!m_powered)
                    continue;
                lock (m_writeLock)
                    m_port.Write(buffer, 0, n);   // the RS485 bus echo
                for (int i = 0; i < n; i++)
                    m_input.Add(buffer[i]);
            }
        }

        private void Write(string text)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text.Replace("\r\n", "\n").Replace("\n", "\r\n"));
            lock (m_writeLock)
                m_port.Write(bytes, 0, bytes.Length);
        }

        private int Take(int timeoutMs)
        {
            int b;
            if (!m_input.TryTake(out b, timeoutMs))
                return -2;
            if (b == -1)
                throw new PowerCycleException();
            return b;
        }

        private string ReadLine()
        {
            StringBuilder line = new StringBuilder();
            while (true)
            {
                int b = Take(Timeout.Infinite);
                if (b == '\n')
                    return line.ToString();
                if (b != '\r')
                    line.Append((char)b);
            }
        }

        private void DeviceLoop()
        {
            while (!m_disposed)
            {
                try
                {
                    if (!m_powered)
                    {
                        State = DeviceState.Off;
                        Take(Timeout.Infinite);
                        continue;
                    }
                    PowerOn();
                    while (!m_disposed)
                    {
                        string line = ReadLine();
                        switch (State)
                        {
                            case DeviceState.UBoot:
                                Execute(line);
                                if (State == DeviceState.UBoot)
                                    Write("\n" + Prompt);
                                break;
                            case DeviceState.Login:
                            case DeviceState.Password:
                            case DeviceState.Shell:
                                Shell(line);
                                break;
                        }
                    }
                }
                catch (PowerCycleException)
                {
                    while (m_input.TryTake(out int _)) { }
                }
            }
        }

        #endregion

        #region U-Boot

        private void PowerOn()
        {
            State = DeviceState.Countdown;
            Env = new Dictionary<string, string>(SavedEnv);
            m_ram = null;
            Eth0Up = false;
            Write("\n\nU-Boot 1.1.4 (SDT270)\n\nDRAM:  32 MB\nFlash: 64 MB\nIn:    serial\nOut:   serial\nErr:   serial\n");
            int delay;
            int.TryParse(Get("bootdelay") ?? "0", out delay);
            Write("Hit any key to stop autoboot: " + delay.ToString().PadLeft(2));
            for (int left = delay; left > 0; left--)
            {
                if (Take(1000) >= 0)
                {
                    Write("\b\b 0\n" + Prompt);
                    State = DeviceState.UBoot;
                    return;
                }
                Write("\b\b" + (left - 1).ToString().PadLeft(2));
            }
            Write("\n");
            State = DeviceState.UBoot;
            string bootcmd = Get("bootcmd");
            if (!string.IsNullOrEmpty(bootcmd))
                Execute(bootcmd);
            if (State == DeviceState.UBoot)
                Write("\n" + Prompt);
        }

        private string Get(string name)
        {
            string value;
            return Env.TryGetValue(name, out value) ? value : null;
        }

        /// <summary>
        /// Runs one command line: ';' separates commands, '...' quotes literally, ${name} expands
        /// outside single quotes.
        /// </summary>
        private void Execute(string line)
        {
            foreach (List<string> args in Parse(line))
            {
                if (State != DeviceState.UBoot || args.Count == 0)
                    continue;
                if (!Command(args))
                    return;
            }
        }

        private List<List<string>> Parse(string line)
        {
            List<List<string>> commands = new List<List<string>> { new List<string>() };
            StringBuilder word = null;
            for (int i = 0; i < line.Length; i++)
            {
                char c = line[i];
                if (c == '\'')
                {
                    int end = line.IndexOf('\'', i + 1);
                    if (end < 0) end = line.Length;
                    (word = word ?? new StringBuilder()).Append(line, i + 1, end - i - 1);
                    i = end;
                }
                else if (c == '$' && i + 1 < line.Length && line[i + 1] == '{' && line.IndexOf('}', i) > 0)
                {
                    int end = line.IndexOf('}', i);
                    (word = word ?? new StringBuilder()).Append(Get(line.Substring(i + 2, end - i - 2)) ?? "");
                    i = end;
                }
                else if (c == ' ' || c == '\t' || c == ';')
                {
                    if (word != null) commands[commands.Count - 1].Add(word.ToString());
                    word = null;
                    if (c == ';') commands.Add(new List<string>());
                }
                else
                    (word = word ?? new StringBuilder()).Append(c);
            }
            if (word != null) commands[commands.Count - 1].Add(word.ToString());
            return commands;
        }

        /// <summary>
        /// One U-Boot command; false stops the rest of the line.
        /// </summary>
        private bool Command(List<string> a)
        {
            switch (a[0])
            {
                case "setenv":
                    if (a.Count < 2) { Write("Usage:\nsetenv name value ...\n"); return false; }
                    if (a.Count == 2) Env.Remove(a[1]);
                    else Env[a[1]] = string.Join(" ", a.Skip(2));
                    return true;
                // Names given after printenv are ignored, and every variable is listed sorted by
                // name; U-Boot's printenv with names prints only those.
                case "printenv":
                    foreach (var pair in Env.OrderBy(p => p.Key))
                        Write(pair.Key + "=" + pair.Value + "\n");
                    return true;
                case "saveenv":
                    SavedEnv = new Dictionary<string, string>(Env);
                    Write("Saving Environment to Flash...\nUn-Protected 1 sectors\nErasing Flash...\n. done\nErased 1 sectors\nWriting to Flash... done\nProtected 1 sectors\n");
                    return true;
                case "run":
                    foreach (string name in a.Skip(1))
                    {
                        string script = Get(name);
                        if (script == null) { Write("## Error: \"" + name + "\" not defined\n"); return false; }
                        Execute(script);
                    }
                    return true;
                // Only the file's name and size are kept as the RAM image, and the load address in
                // a[1] is only printed; U-Boot's tftp copies the file's bytes to that address.
                case "tftp":
                case "tftpboot":
                    return Tftp(a);
                // Only the form 1:first-last is accepted, so a single sector such as 1:5 or
                // another bank is refused; U-Boot's erase also takes N:SF without an end sector.
                case "erase":
                    return Erase(a);
                // For a flash target, only a record of the RAM image's name and the count is
                // stored at the target offset, whereas U-Boot copies the bytes. A target at or
                // above 64 MiB (512 × 0x20000) counts as RAM, and nothing happens.
                case "cp.b":
                    return Copy(a);
                case "chpart":
                    int part;
                    if (a.Count < 2 || !int.TryParse(a[1], out part) || part < 0 || part >= Partitions.Length) { Write("Partition not found\n"); return false; }
                    m_partition = part;
                    Write("partition changed to nor1," + part + "\n");
                    return true;
                // Any image that starts at the partition's first sector and fits inside it
                // satisfies the load, whatever its name, as long as the file asked for is
                // sdt270.bit or uImage; the address is only printed.
                case "fsload":
                    return FsLoad(a);
                // Only the name of the last RAM image is checked, and the other arguments are
                // ignored; unlike U-Boot's fpga loadb, no bitstream is loaded.
                case "fpga":
                    if (m_ram == null || m_ram.Name != "sdt270.bit") { Write("FPGA: error loading bitstream\n"); return false; }
                    Write("FPGA loaded\n");
                    return true;
                // Accepted and ignored; U-Boot's mw.l writes a 32-bit value to memory.
                case "mw.l":
                    return true;
                // The check is on the RAM image's name, not on an image header as in U-Boot.
                case "bootm":
                    if (m_ram == null || m_ram.Name != "uImage") { Write("## Booting image at a0000000 ...\nBad Magic Number\n"); return false; }
                    BootLinux();
                    return false;
                default:
                    Write("Unknown command '" + a[0] + "' - try 'help'\n");
                    return false;
            }
        }

        private bool Tftp(List<string> a)
        {
            foreach (string name in new[] { "ethaddr", "ipaddr", "serverip" })
                if (Get(name) == null) { Write("*** ERROR: `" + name + "' not set\n"); return false; }
            if (a.Count < 3) { Write("*** ERROR: no file name\n"); return false; }
            Write("Using MAC device\nTFTP from server " + Get("serverip") + "; our IP address is " + Get("ipaddr") + "\n");
            if (!SameSubnet(Get("ipaddr"), Get("serverip")) && Get("gatewayip") == null) { Write("*** ERROR: server not reachable, no `gatewayip'\n"); return false; }
            Write("Filename '" + a[2] + "'.\nLoad address: 0x" + a[1] + "\nLoading: ");
            string path = TftpRoot == null ? null : Path.Combine(TftpRoot, a[2]);
            if (path == null || !File.Exists(path)) { Write("\nTFTP error: 'File not found' (1)\n"); return false; }
            int size = (int)new FileInfo(path).Length;
            Write(new string('#', Math.Min(65, size / 10240 + 1)) + "\ndone\nBytes transferred = " + size + " (" + size.ToString("x") + " hex)\n");
            m_ram = new Image { Name = a[2], Size = size };
            Env["filesize"] = size.ToString("x");
            return true;
        }

        private bool SameSubnet(string ip, string server)
        {
            IPAddress a, b, m;
            if (!IPAddress.TryParse(ip, out a) || !IPAddress.TryParse(server, out b) || !IPAddress.TryParse(Get("netmask") ?? "255.255.255.0", out m))
                return false;
            byte[] x = a.GetAddressBytes(), y = b.GetAddressBytes(), z = m.GetAddressBytes();
            for (int i = 0; i < 4; i++)
                if ((x[i] & z[i]) != (y[i] & z[i])) return false;
            return true;
        }

        private bool Erase(List<string> a)
        {
            int first = -1, last = -1;
            string[] range = a.Count == 2 && a[1].StartsWith("1:") ? a[1].Substring(2).Split('-') : new string[0];
            if (range.Length != 2 || !int.TryParse(range[0], out first) || !int.TryParse(range[1], out last) || first > last || last >= Sectors)
            {
                Write("Error: bad sector range " + (a.Count > 1 ? a[1] : "") + "\n");
                return false;
            }
            Write("Erase Flash Sectors " + first + "-" + last + " in Bank # 1 \n");
            for (int s = first; s <= last; s++)
                m_erased[s] = true;
            foreach (int offset in m_flash.Keys.ToList())
                if (offset / SectorSize <= last && (offset + m_flash[offset].Size - 1) / SectorSize >= first)
                    m_flash.Remove(offset);
            Write(new string('.', last - first + 1) + " done\n");
            return true;
        }

        private bool Copy(List<string> a)
        {
            uint source, target;
            int count;
            if (a.Count != 4 || !uint.TryParse(a[1], System.Globalization.NumberStyles.HexNumber, null, out source)
                || !uint.TryParse(a[2], System.Globalization.NumberStyles.HexNumber, null, out target)
                || !int.TryParse(a[3], System.Globalization.NumberStyles.HexNumber, null, out count) || count <= 0)
            {
                Write("Usage:\ncp [.b, .w, .l] source target count\n");
                return false;
            }
            if (target >= Sectors * SectorSize)
                return true;   // RAM to RAM
            Write("Copy to Flash... ");
            if (source != RamBase || m_ram == null || target + count > Sectors * SectorSize)
            {
                Write("Error: nothing loaded at 0x" + source.ToString("x") + "\n");
                return false;
            }
            for (long s = target / SectorSize; s <= (target + count - 1) / SectorSize; s++)
                if (!m_erased[s]) { Write("Flash not Erased\n"); return false; }
            for (long s = target / SectorSize; s <= (target + count - 1) / SectorSize; s++)
                m_erased[s] = false;
            m_flash[(int)target] = new Image { Name = m_ram.Name, Size = count };
            Write("done\n");
            return true;
        }

        /// <summary>
        /// Loads a file from the jffs2 image of the current partition: the boot fs holds the
        /// bitstream and the kernel.
        /// </summary>
        private bool FsLoad(List<string> a)
        {
            string file = a.Count > 2 ? a[2] : "";
            Image image = m_partition < 0 ? null : ImageIn(m_partition);
            if (image == null || (file != "sdt270.bit" && file != "uImage"))
            {
                Write("### JFFS2 LOADING '" + file + "' FAILED!\n");
                return false;
            }
            Write("### JFFS2 loading '" + file + "' to 0x" + a[1] + "\n### JFFS2 load complete\n");
            m_ram = new Image { Name = file, Size = image.Size };
            return true;
        }

        private Image ImageIn(int partition)
        {
            int offset = Partitions[partition][0] * SectorSize;
            Image image;
            return m_flash.TryGetValue(offset, out image) && offset + image.Size <= (Partitions[partition][1] + 1) * SectorSize ? image : null;
        }

        #endregion

        #region Linux

        private void BootLinux()
        {
            State = DeviceState.Booting;
            Write("## Booting image at a0000000 ...\n   Image Name:   Linux\n   Verifying Checksum ... OK\nStarting kernel ...\n\n");
            string bootargs = Get("bootargs") ?? "";
            Write("Linux version 2.6.21 (SDT270)\nKernel command line: " + bootargs + "\n");
            Thread.Sleep(50);
            if (!bootargs.Contains("root=/dev/mtdblock4") || ImageIn(4) == null)
            {
                Write("VFS: Cannot open root device\nKernel panic - not syncing: VFS: Unable to mount root fs\n");
                State = DeviceState.Halted;
                return;
            }
            Write("VFS: Mounted root (jffs2 filesystem).\nFreeing init memory: 96K\n");
            Eth0Address = Get("ipaddr") ?? "0.0.0.0";
            SetEth0Up();
            Thread.Sleep(50);
            Write("\nsdt270 login: ");
            State = DeviceState.Login;
        }

        private void SetEth0Up()
        {
            if (!Eth0Up && LinkPartner)
                Write("eth0: link up, 100Mbps, full-duplex, lpa 0x45E1\n");
            Eth0Up = true;
        }

        private void Shell(string line)
        {
            switch (State)
            {
                case DeviceState.Login:
                    if (line.Trim().Length == 0) { Write("\nsdt270 login: "); return; }
                    m_user = line.Trim();
                    State = DeviceState.Password;
                    Write("\nPassword: ");
                    return;
                case DeviceState.Password:
                    if (m_user == "root" && line == RootPassword)
                    {
                        State = DeviceState.Shell;
                        Write("\n\nBusyBox built-in shell (ash)\n\n# ");
                    }
                    else
                    {
                        State = DeviceState.Login;
                        Write("\nLogin incorrect\n\nsdt270 login: ");
                    }
                    return;
            }
            string[] a = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (a.Length == 0) { }
            else if (a[0] == "exit" || a[0] == "logout")
            {
                State = DeviceState.Login;
                Write("\nsdt270 login: ");
                return;
            }
            else if (a[0] == "ifconfig")
                Ifconfig(a);
            else
                Write("-sh: " + a[0] + ": not found\n");
            Write("# ");
        }

        private void Ifconfig(string[] a)
        {
            if (a.Length > 1 && a[1] != "eth0") { Write("ifconfig: " + a[1] + ": error fetching interface information: Device not found\n"); return; }
            for (int i = 2; i < a.Length; i++)
            {
                IPAddress ip;
                if (a[i] == "down") Eth0Up = false;
                else if (a[i] == "up") SetEth0Up();
                else if (IPAddress.TryParse(a[i], out ip) && a[i].Split('.').Length == 4) Eth0Address = a[i];
                else { Write("ifconfig: bad address '" + a[i] + "'\n"); return; }
            }
            if (a.Length > 2)
                return;
            Write("eth0      Link encap:Ethernet  HWaddr " + (Get("ethaddr") ?? "00:00:00:00:00:00") + "\n"
                + "          inet addr:" + Eth0Address + "  Mask:255.255.255.0\n"
                + "          " + (Eth0Up ? "UP " : "") + "BROADCAST " + (Eth0Up && LinkPartner ? "RUNNING " : "") + "MULTICAST  MTU:1500  Metric:1\n");
        }

        #endregion
    }
}
