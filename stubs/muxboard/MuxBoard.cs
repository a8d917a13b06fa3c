// Stand-in for the Mux board (the test fixture 003's MuxBoardControl drives over RS232/RS485).
// Requests are read with the part's framing ([slave][func][len][data..][crc hi][crc lo], header parsed by
// the part's BasePacket, CRC-16 from the shared Crc helpers) and answered from the board's state:
// [slave][func|0x80][len][data..][crc hi][crc lo], with the sizes the part's reply classes expect.
using System;
using System.Collections.Generic;
using System.IO;
using MuxBoardControl.MuxBoard.Packet;

namespace MuxBoardStandIn
{
    public class MuxBoard
    {
        public byte SlaveId = 0xbb;
        public long SerialId = 0x0000A1B2C3D4;

        // The board's state, set by the write functions.
        public int VoltageRegister;          // function 1, low nibble
        public int CurrentRegister;          // function 2, 16 bit
        public bool PowerOn, PowerConnected; // function 4
        public int MuxPin;                   // function 5
        public int KeyboardCode;             // function 6
        public bool Buzzer;                  // function 7
        public bool UsbSwitch;               // function 8
        public byte IoData1, IoData2;        // function 12
        public int Requests, CrcErrors;

        /// <summary>
        /// Status byte (function 3): the four rails (+5V, +12V, -12V, +1V5) are up while the supply is on
        /// and connected; overvoltage above register 12, overcurrent above 1000.
        /// </summary>
        public byte Status
        {
            get
            {
                int s = (PowerOn && PowerConnected) ? 0x0f : 0;
                if (VoltageRegister > 12) s |= 0x10;
                if (CurrentRegister > 1000) s |= 0x20;
                return (byte)s;
            }
        }

        /// <summary>
        /// Extended IO read (function 13): red while a crowbar is active, green while the supply is on,
        /// blue while the buzzer sounds, on-signal while external power-on is set and power-off is not.
        /// </summary>
        public byte IoRead
        {
            get
            {
                int s = 0;
                if ((IoData1 & 0x38) != 0) s |= 0x01;
                if (PowerOn) s |= 0x02;
                if (Buzzer) s |= 0x04;
                if ((IoData1 & 0x40) != 0 && (IoData2 & 0x01) == 0) s |= 0x10;
                return (byte)s;
            }
        }

        /// <summary>
        /// ADC inputs 1..8 in volts (function 10). Device 0: 3V3, 1V2, 2V5, Vcore, 3V3LAN, 5VHP;
        /// device 1: VGND1..4, 5V3B, 5V3A; both: AuxIn = half the voltage register, VCC 3.3 V.
        /// All rails read 0 while the supply is off.
        /// </summary>
        public double[] AdcVolts(int device)
        {
            double[] v = device == 0
                ? new[] { 3.3, 1.2, 2.5, 1.0, 3.3, 5.0, 0, 3.3 }
                : new[] { 1.65, 1.65, 1.65, 1.65, 5.3, 5.3, 0, 3.3 };
            v[6] = VoltageRegister / 2.0;
            if (!PowerOn)
                for (int i = 0; i < v.Length; i++) v[i] = 0;
            return v;
        }

        /// <summary>
        /// Answers one whole request; null when it is not for this board or its CRC is wrong.
        /// </summary>
        public byte[] Answer(byte[] request)
        {
            BasePacket head = new BasePacket(request);
            ushort crc = GARRALIA.Crc16.Crc16CITT(request, request.Length - 2);
            if (request[request.Length - 2] != (byte)(crc >> 8) || request[request.Length - 1] != (byte)crc)
            {
                CrcErrors++;
                return null;
            }
            if (head.p_slaveId != SlaveId)
                return null;
            Requests++;
            byte[] d = new byte[head.p_length];
            Array.Copy(request, 3, d, 0, d.Length);
            switch (head.p_function)
            {
                case 0x00:
                    byte[] id = new byte[6];
                    for (int i = 0; i < 6; i++) id[i] = (byte)(SerialId >> (8 * (5 - i)));
                    return Reply(0x00, id);
                case 0x01:
                    if (d[0] != 0xff) VoltageRegister = d[0] & 0x0f;
                    return Reply(0x01, (byte)(VoltageRegister >> 8), (byte)VoltageRegister);
                case 0x02:
                    if (!(d[0] == 0xff && d[1] == 0xff)) CurrentRegister = d[0] << 8 | d[1];
                    return Reply(0x02, (byte)(CurrentRegister >> 8), (byte)CurrentRegister);
                case 0x03:
                    return Reply(0x03, Status);
                case 0x04:
                    PowerOn = (d[0] & 0x10) != 0;
                    PowerConnected = (d[0] & 0x01) != 0;
                    return Reply(0x04, 1);
                case 0x05:
                    MuxPin = d[0];
                    return Reply(0x05, 1);
                case 0x06:
                    KeyboardCode = d[0];
                    return Reply(0x06, 1);
                case 0x07:
                    Buzzer = d[0] != 0;
                    return Reply(0x07, 1);
                case 0x08:
                    UsbSwitch = d[0] != 0;
                    return Reply(0x08, (byte)(UsbSwitch ? 1 : 0));
                case 0x0a:
                    List<byte> adc = new List<byte>();
                    foreach (double v in AdcVolts(d[0]))
                    {
                        int counts = Math.Min(1023, (int)Math.Round(v * 1000 / 7.32));
                        adc.Add((byte)(counts >> 2));
                        adc.Add((byte)(counts & 3));
                    }
                    return Reply(0x0a, adc.ToArray());
                case 0x0c:
                    IoData2 = d[0];
                    IoData1 = d[1];
                    return Reply(0x0c, 1);
                case 0x0d:
                    return Reply(0x0d, IoRead);
                default:
                    return null;
            }
        }

        private byte[] Reply(int function, params byte[] data)
        {
            List<byte> b = new List<byte> { SlaveId, (byte)(function | 0x80), (byte)data.Length };
            b.AddRange(data);
            ushort crc = GARRALIA.Crc16.Crc16CITT(b.ToArray(), b.Count);
            b.Add((byte)(crc >> 8));
            b.Add((byte)crc);
            return b.ToArray();
        }

        /// <summary>
        /// Reads requests from the line (header, then length data bytes and the CRC) and writes the answers
        /// to the other stream on the same line, until the line ends.
        /// </summary>
        public void Serve(Stream line, Stream answers, TextWriter log)
        {
            while (true)
            {
                byte[] head = ReadExactly(line, 3);
                if (head == null) return;
                byte[] rest = ReadExactly(line, head[2] + 2);
                if (rest == null) return;
                byte[] request = new byte[5 + head[2]];
                head.CopyTo(request, 0);
                rest.CopyTo(request, 3);
                byte[] answer = Answer(request);
                if (log != null)
                    log.WriteLine("RX {0} -> TX {1}", BitConverter.ToString(request),
                        answer == null ? "(none)" : BitConverter.ToString(answer));
                if (answer != null)
                {
                    answers.Write(answer, 0, answer.Length);
                    answers.Flush();
                }
            }
        }

        private static byte[] ReadExactly(Stream s, int n)
        {
            byte[] b = new byte[n];
            int got = 0;
            while (got < n)
            {
                int r = s.Read(b, got, n - got);
                if (r <= 0) return null;
                got += r;
            }
            return b;
        }
    }
}
