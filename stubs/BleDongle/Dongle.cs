// Stand-in for the BLE updater dongle of 012_nBlueProgrammer (a BLE serial module in command mode on
// the OTA port) together with the remote BLE modules it reaches over the air: the '\r'-ended AT
// dialogue with OK/ERR replies and its events (DONE, DISCOVERY, CONNECT, DISCONNECT, PAIRED,
// PAIR_FAIL, PK_REQ, BRSP), discovery, the BRSP link with data mode (a connection asked in BRSP
// mode 1: what is sent goes to the remote until "+++" or ATMRC) and remote command mode, and the
// firmware update mode (17-byte header, 256-byte blocks acked with '*', CRC-16 check on "1"). Each remote
// keeps its flash, BRSP parameters and bond, so what was written can be read back.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using MelmeZa.BLE;
using nBlue_Programmer;

namespace BleDongle
{
    /// <summary>
    /// A single thread started by Start reads bytes through Next, which refills a 4096-byte buffer
    /// from the port and throws once Stop has set the stop flag, and Run collects them into lines
    /// cut at '\r' that Command acts on. While a link is up, Command checks the dataMode and
    /// remoteMode flags first, so lines go to the remote as data or to RemoteCommand rather than to
    /// the dongle's own switch. Event lines that arrive on their own (PAIRED, PK_REQ, CONNECT,
    /// DISCONNECT, DISCOVERY) are written from short-lived background threads made by Later or
    /// Discover, and txLock keeps each write whole. Discovery and connection threads compare their
    /// state with discoveryRun and pending, so ATDC or a newer request silences an older thread.
    /// Once firmware update mode is granted, FirmwareUpdate reads the binary header and blocks on
    /// the reader thread, so no AT line is parsed until the image check ends, and a good image is
    /// copied into the linked RemoteDevice's Flash at its start address.
    /// </summary>
    public class RemoteDevice
    {
        public string Addr;
        public string Name;
        public bool Brsp = true;
        /// <summary>0 none, 1 unauthenticated (just works), 2 authenticated (passkey).</summary>
        public int Pairing;
        public string Passkey = "123456";
        public bool Bonded;
        public uint BrspEnable = 1, FeaturesMask, SecurityMode;
        public uint DefaultFeaturesMask;
        public byte[] Flash = new byte[0x40000];
        public blOtaUpdateHdrStruct LastHeader;
        public int Updates, FactoryResets;

        public RemoteDevice(string addr, string name, uint featuresMask, int pairing)
        {
            Addr = addr; Name = name; FeaturesMask = DefaultFeaturesMask = featuresMask; Pairing = pairing;
            for (int i = 0; i < Flash.Length; i++) Flash[i] = 0xFF;
        }
    }

    public class Dongle
    {
        public string FwVersion = "1.2.0.3.1.0.12";
        public string Addr = "ECFE7E00D000";
        public string ModuleType = "BR-LE4.0-S2";
        public string Name = "Updater";
        public string Passkey = "0";
        public List<RemoteDevice> Remotes = new List<RemoteDevice>();
        public readonly List<string> Log = new List<string>();
        /// <summary>Also write the log to the console (the stand-in run as a program).</summary>
        public bool Echo;

        private SerialPort port;
        private volatile bool stop;
        private readonly object txLock = new object();
        private volatile bool discovering, connecting, connected;
        private RemoteDevice link, pending;
        private bool paired, authPairCfg;
        private bool remoteMode, dataMode;
        private int discoveryRun;

        /// <summary>
        /// Three remotes by default: one that takes updates at once, one that needs the firmware
        /// update bit set in remote command mode and passkey pairing, and one of another maker.
        /// </summary>
        public Dongle()
        {
            Remotes.Add(new RemoteDevice("ECFE7E00B001", "SensorB001", 0x07, 0));
            Remotes.Add(new RemoteDevice("ECFE7E00B002", "MelmeZaB002", 0x03, 2));
            Remotes.Add(new RemoteDevice("0011223344AA", "Phone", 0x03, 0));
        }

        public RemoteDevice Remote(string addr)
        {
            return Remotes.Find(r => string.Equals(r.Addr, addr, StringComparison.OrdinalIgnoreCase));
        }

        public void Start(string portName)
        {
            port = new SerialPort(portName, 115200);
            port.ReadTimeout = 200;
            port.Open();
            Thread t = new Thread(Run);
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            stop = true;
            try { port.Close(); } catch { }
        }

        void Note(string s)
        {
            lock (Log) Log.Add(s);
            if (Echo) Console.WriteLine(s);
        }

        private readonly byte[] rx = new byte[4096];
        private int rxPos, rxLen;

        int Next()
        {
            while (rxPos == rxLen)
            {
                if (stop) throw new ObjectDisposedException("port");
                try { rxLen = port.Read(rx, 0, rx.Length); rxPos = 0; }
                catch (TimeoutException) { }
            }
            return rx[rxPos++];
        }

        byte[] Take(int n)
        {
            byte[] b = new byte[n];
            for (int i = 0; i < n; i++) b[i] = (byte)Next();
            return b;
        }

        void Line(string s) { lock (txLock) port.Write(s + "\r\n"); }
        void Char(char c) { lock (txLock) port.Write(c.ToString()); }
        void Later(int ms, Action a)
        {
            new Thread(() => { Thread.Sleep(ms); if (!stop) a(); }) { IsBackground = true }.Start();
        }

        void Run()
        {
            StringBuilder line = new StringBuilder();
            try
            {
                while (!stop)
                {
                    int c = Next();
                    if (c == '\r') { Command(line.ToString()); line.Clear(); }
                    else if (c != '\n') line.Append((char)c);
                }
            }
            catch (Exception ex)
            {
                if (!stop) Note("stand-in stopped: " + ex.Message);
            }
        }

        void Command(string l)
        {
            if (l.Length == 0) return;
            string[] a = l.Split(',');
            string cmd = a[0];
            Note("> " + l);
            // In data mode what is sent goes to the remote as data; only the escapes are the module's.
            if (dataMode && connected && cmd != "+++" && cmd != "ATMRC")
            {
                Note("data to " + link.Addr + ": " + l);
                return;
            }
            // In remote command mode the commands go over the air to the remote module.
            if (remoteMode && connected && cmd != "+++")
            {
                RemoteCommand(cmd, a);
                return;
            }
            switch (cmd)
            {
                case "ATV?": Line("OK"); Line(FwVersion); break;
                case "ATSLE?":
                    Line("OK");
                    Line(discovering || connecting || connected
                        ? "0,0," + (discovering ? 1 : 0) + "," + (connecting ? 1 : 0) + "," + (connected ? 1 : 0)
                        : "1,0,0,0,0");
                    break;
                case "ATA?": case "ATATI?": Line("OK"); Line(Addr); break;
                case "ATMT?": Line("OK"); Line(ModuleType); break;
                case "ATSN?": Line("OK"); Line(Name); break;
                case "ATSPLE": authPairCfg = a.Length > 2 && a[2] == "1"; Line("OK"); break;
                case "ATSDBLE": case "ATSDILE": case "ATSDIF": case "ATSDCP": Line("OK"); break;
                case "ATSPK": Passkey = a.Length > 1 ? a[1] : "0"; Line("OK"); break;
                case "ATDC":
                    Line("OK");
                    if (discovering) { discovering = false; Line("DONE,0,1"); }
                    if (connecting) { connecting = false; pending = null; Line("DONE,0,2"); }
                    break;
                case "ATDILE": Line("OK"); Discover(); break;
                case "ATDMLE": Connect(a.Length > 1 ? a[1] : "", a.Length > 2 && a[2] == "1"); break;
                case "ATDH":
                    Line("OK");
                    if (connected) Later(50, () => Drop("disconnected by host"));
                    break;
                case "ATMFU": ModeRequest(BrspState.FirmwareUpdateMode); break;
                case "ATMRC": ModeRequest(BrspState.RemoteCommandMode); break;
                case "+++":
                    // Leaving data mode, the module's output starts with a carriage return.
                    if (dataMode) { dataMode = false; Line("\r\nOK"); }
                    else Line("OK");
                    remoteMode = false;
                    break;
                case "ATPLE":
                    if (!connected) { Line("ERR"); break; }
                    Line("OK");
                    if (link.Pairing == 2 && !link.Bonded)
                    {
                        if (Passkey == link.Passkey) Pair(PairState.Authenticated);
                        else Later(50, () => Line("PK_REQ"));
                    }
                    else Pair(link.Pairing == 2 ? PairState.Authenticated : PairState.Unauthenticated);
                    break;
                case "ATPKR":
                    if (!connected) { Line("ERR"); break; }
                    Line("OK");
                    if (a.Length > 2 && a[2] == link.Passkey) Pair(PairState.Authenticated);
                    else { Note("passkey wrong"); Later(50, () => Line("PAIR_FAIL")); }
                    break;
                default: Line("ERR"); break;
            }
        }

        void Pair(PairState s)
        {
            paired = true;
            if (s == PairState.Authenticated) link.Bonded = true;
            Note("paired with " + link.Addr + " (" + s + ")");
            Later(50, () => Line("PAIRED,0," + (int)s));
        }

        void Discover()
        {
            discovering = true;
            int run = ++discoveryRun;
            new Thread(() =>
            {
                foreach (RemoteDevice r in Remotes)
                {
                    Thread.Sleep(300);
                    if (!discovering || run != discoveryRun || stop) return;
                    string ad = "020106" + (r.Brsp ? "-1107796022A0BEAFC0BDDE487962F1842BDA" : "");
                    Line("DISCOVERY," + (int)BleAdType.ConnectableIndirect + "," + r.Addr + ",0,-55,0," + ad);
                    Line("DISCOVERY," + (int)BleAdType.ScanResponse + "," + r.Addr + ",0,-55,0,"
                        + (r.Name.Length + 1).ToString("X2") + ((int)BleAdDataType.NameComplete).ToString("X2") + r.Name);
                }
                Thread.Sleep(1500);
                if (discovering && run == discoveryRun && !stop)
                {
                    discovering = false;
                    Note("discovery done: " + Remotes.Count + " devices in range");
                    Line("DONE,0,1");
                }
            }) { IsBackground = true }.Start();
        }

        void Connect(string addr, bool data)
        {
            RemoteDevice r = Remote(addr);
            Line("OK");
            connecting = true;
            pending = r;
            if (r == null) { Note("no device " + addr + " in range"); return; }
            Later(200, () =>
            {
                if (!connecting || pending != r) return;
                connecting = false;
                link = r;
                connected = true;
                paired = r.Bonded;
                remoteMode = false;
                dataMode = data;
                Note("connected to " + r.Addr + (data ? " in data mode" : ""));
                Line("CONNECT,0,0," + (int)(r.Bonded ? PairState.Authenticated : PairState.None) + "," + r.Addr);
                if (data) Line("BRSP,0," + (int)BrspState.DataMode);
            });
        }

        void Drop(string why)
        {
            if (!connected) return;
            connected = false;
            remoteMode = dataMode = false;
            Note(why + ": " + link.Addr);
            Line("DISCONNECT,0,0");
        }

        void ModeRequest(BrspState wanted)
        {
            if (!connected) { Line("ERR"); return; }
            Line("OK");
            BrspState answer;
            if (link.Pairing != 0 && !paired)
                answer = link.Pairing == 1 ? BrspState.ErrorUnauthPairingRequired : BrspState.ErrorAuthPairingRequired;
            else if (!link.Brsp)
                answer = BrspState.ErrorServiceNotFound;
            else if (wanted == BrspState.FirmwareUpdateMode && (link.FeaturesMask & 0x04) == 0)
                answer = BrspState.ErrorModeNotSupported;
            else
                answer = wanted;
            Note("mode request " + wanted + " -> " + answer);
            Thread.Sleep(20);
            Line("BRSP,0," + (int)answer);
            if (answer == BrspState.RemoteCommandMode) { remoteMode = true; dataMode = false; }
            if (answer == BrspState.FirmwareUpdateMode) FirmwareUpdate();
        }

        void RemoteCommand(string cmd, string[] a)
        {
            switch (cmd)
            {
                case "ATSBRSP?":
                    Line("OK");
                    Line(link.BrspEnable + "," + link.FeaturesMask + "," + link.SecurityMode);
                    break;
                case "ATSBRSP":
                    link.BrspEnable = uint.Parse(a[1]); link.FeaturesMask = uint.Parse(a[2]); link.SecurityMode = uint.Parse(a[3]);
                    Note("remote " + link.Addr + " BRSP " + link.BrspEnable + "," + link.FeaturesMask + "," + link.SecurityMode);
                    Line("OK");
                    break;
                case "ATFRST":
                    link.FeaturesMask = link.DefaultFeaturesMask;
                    link.Bonded = false;
                    link.FactoryResets++;
                    Note("remote " + link.Addr + " factory reset");
                    Line("OK");
                    Later(100, () => Drop("remote restarted"));
                    break;
                default: Line("ERR"); break;
            }
        }

        /// <summary>CRC-16 (poly 0xA001, init 0xFFFF) over the bytes that are not 0xFF.</summary>
        public static ushort Crc(byte[] data)
        {
            ushort crc = 0xFFFF;
            foreach (byte d in data)
            {
                if (d == 0xFF) continue;
                crc ^= d;
                for (int j = 0; j < 8; j++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        /// <summary>Binary firmware update: header, blocks, then "1" (check) and "0" (done).</summary>
        void FirmwareUpdate()
        {
            byte[] hb = Take(Marshal.SizeOf(typeof(blOtaUpdateHdrStruct)));
            GCHandle h = GCHandle.Alloc(hb, GCHandleType.Pinned);
            blOtaUpdateHdrStruct hdr = (blOtaUpdateHdrStruct)Marshal.PtrToStructure(h.AddrOfPinnedObject(), typeof(blOtaUpdateHdrStruct));
            h.Free();
            Note("update header: start 0x" + hdr.fwStartAddr.ToString("X") + " len " + hdr.fwLen + " crc 0x" + hdr.fwCrc.ToString("X4"));
            Char('*');
            byte[] image = new byte[hdr.fwLen];
            for (int off = 0; off < hdr.fwLen; off += 256)
            {
                Array.Copy(Take(256), 0, image, off, 256);
                Char('*');
            }
            int c = Next();
            ushort crc = Crc(image);
            bool ok = c == '1' && crc == hdr.fwCrc;
            Note("image crc 0x" + crc.ToString("X4") + (ok ? " matches" : " differs"));
            Char(ok ? '1' : '0');
            if (ok)
            {
                Next(); // "0": update done
                Array.Copy(image, 0, link.Flash, hdr.fwStartAddr, image.Length);
                link.LastHeader = hdr;
                link.Updates++;
                Note("remote " + link.Addr + " programmed: " + image.Length + " bytes at 0x" + hdr.fwStartAddr.ToString("X"));
                Later(300, () => Drop("remote restarted"));
            }
        }
    }
}
