// Stand-in for a BLE serial module (BR-LE4.0-S2 kind) on the UART port of 012_nBlueProgrammer:
// its application AT layer (AT, ATMT, ATV, ATBOOT, ATFRST) and its serial bootloader (sync 0x2A,
// commands 0x80..0x8A, CRC-16 verify). It keeps a 256 KB flash image, so what is written, erased
// or reset can be read back through the bootloader (0x83) or from Flash.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;
using nBlue_Programmer;

namespace BleBootloader
{
    public class BootloaderModule
    {
        public byte[] Flash = new byte[ModuleConstants.FlashSizeS2];
        public bool InBootloader { get; set; }
        public Module HwId = Module.S2;
        public string TypeName = "BR-LE4.0-S2";
        public byte BlVersion = 2;
        public int LedFlash = -1;
        public int BaudCode = -1;
        public readonly List<string> Log = new List<string>();
        /// <summary>Also write the log to the console (the stand-in run as a program).</summary>
        public bool Echo;

        private SerialPort port;
        private volatile bool stop;
        private uint addr;
        private ushort len;

        /// <summary>
        /// A module running application firmware: OK marker at the flash ok address, the IEEE
        /// address stored low byte first at the top of flash, and settings in pages 125 and 126.
        /// </summary>
        public BootloaderModule(string ieee = "ECFE7E000001")
        {
            for (int i = 0; i < Flash.Length; i++) Flash[i] = 0xFF;
            for (int i = 0; i < 6; i++)
                Flash[ModuleConstants.IeeeAddrS2 + i] = Convert.ToByte(ieee.Substring(10 - 2 * i, 2), 16);
            for (int i = 0; i < 4; i++) Flash[ModuleConstants.FlashOkAddrS2 + i] = 0xAA;
            byte[] settings = Encoding.ASCII.GetBytes("NAME=Module0001;BAUD=115200;");
            Array.Copy(settings, 0, Flash, 125 * ModuleConstants.PageSizeS2, settings.Length);
            Array.Copy(settings, 0, Flash, 126 * ModuleConstants.PageSizeS2, settings.Length);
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

        /// <summary>Next byte from the port, read in blocks; a read of nothing is retried.</summary>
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

        void Send(params byte[] b) { port.Write(b, 0, b.Length); }
        void Send(string s) { port.Write(s); }

        void Run()
        {
            StringBuilder line = new StringBuilder();
            try
            {
                while (!stop)
                {
                    int c = Next();
                    if (!InBootloader)
                    {
                        if (c == '\r') { AppLine(line.ToString()); line.Clear(); }
                        else line.Append((char)c);
                    }
                    else
                    {
                        Bootloader(c);
                    }
                }
            }
            catch (Exception ex)
            {
                if (!stop) Note("stand-in stopped: " + ex.Message);
            }
        }

        /// <summary>Application firmware: answers lines holding an AT command, ignores the rest.</summary>
        void AppLine(string l)
        {
            int at = l.IndexOf("AT");
            if (at < 0) return;
            string cmd = l.Substring(at);
            Note("app " + cmd);
            switch (cmd)
            {
                case "AT": Send("\r\nOK\r\n"); break;
                case "ATMT": Send("\r\nOK\r\n\r\n" + TypeName + "\r\n"); break;
                case "ATV": Send("\r\nOK\r\n\r\n2.5.1.0.0.0\r\n"); break;
                case "ATBOOT":
                    Send("\r\nOK\r\n");
                    Thread.Sleep(50);
                    InBootloader = true;
                    Note("jumped to bootloader");
                    break;
                case "ATFRST":
                    Send("\r\nOK\r\n");
                    ErasePage(125);
                    ErasePage(126);
                    Note("factory reset: settings pages 125, 126 erased");
                    break;
                default: Send("\r\nERR\r\n"); break;
            }
        }

        void ErasePage(int page)
        {
            for (uint i = 0; i < ModuleConstants.PageSizeS2; i++) Flash[page * ModuleConstants.PageSizeS2 + i] = 0xFF;
        }

        /// <summary>CRC-16 (poly 0xA001, init 0xFFFF) over the bytes that are not 0xFF.</summary>
        public static ushort Crc(byte[] data, uint start, uint count)
        {
            ushort crc = 0xFFFF;
            for (uint i = start; i < start + count; i++)
            {
                if (data[i] == 0xFF) continue;
                crc ^= data[i];
                for (int j = 0; j < 8; j++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        void Bootloader(int c)
        {
            switch ((commands)c)
            {
                case commands.BL_SYNC: Send(0x2A); break;
                case commands.BL_SET_ADDR: addr = BitConverter.ToUInt32(Take(4), 0); Send((byte)c); break;
                case commands.BL_SET_LEN: len = BitConverter.ToUInt16(Take(2), 0); Send((byte)c); break;
                case commands.BL_ERASE:
                    int page = BlVersion == 3 ? BitConverter.ToUInt16(Take(2), 0) : Next();
                    ErasePage(page);
                    Note("erase page " + page);
                    Send((byte)c);
                    break;
                case commands.BL_READ:
                    Send((byte)c);
                    byte[] r = new byte[len];
                    Array.Copy(Flash, addr, r, 0, len);
                    Send(r);
                    Send(0x00);
                    break;
                case commands.BL_WRITE:
                    byte[] w = Take(len);
                    Array.Copy(w, 0, Flash, addr, len);
                    Note("write " + len + " bytes at 0x" + addr.ToString("X5"));
                    addr += len;
                    Send((byte)c);
                    break;
                case commands.BL_VERIFY:
                    Send((byte)c);
                    ushort crc = Crc(Flash, addr, len);
                    Note("verify 0x" + addr.ToString("X5") + " crc 0x" + crc.ToString("X4"));
                    Send(0x2A, (byte)crc, (byte)(crc >> 8), 0x00);
                    break;
                case commands.BL_RESET:
                    InBootloader = !(Flash[ModuleConstants.FlashOkAddrS2] == 0xAA && Flash[ModuleConstants.FlashOkAddrS2 + 3] == 0xAA);
                    Note("reset: " + (InBootloader ? "stays in bootloader" : "application started"));
                    break;
                case commands.BL_SET_BAUD: BaudCode = Next(); Note("baud code " + BaudCode); break;
                case commands.BL_SET_LED_FLASH: LedFlash = Next(); Send((byte)c); break;
                case commands.BL_GET_VER: Send((byte)c, BlVersion, 0x00); break;
                case commands.BL_GET_HW_ID: Send((byte)c, (byte)HwId, 0x00); break;
            }
        }
    }
}
