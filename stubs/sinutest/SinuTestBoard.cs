// Stand-in for the SinuTest signal generator board (no board here): its state and its answer to
// each request frame [slave, function, length, payload, crcHi, crcLo] (CRC16-CITT over the rest).
// A reply carries function | 0x80; write functions answer one data byte 1 (ack) or 0 (nak).
using System;
using System.Collections.Generic;
using GARRALIA;

namespace SinuTestStandIn
{
    public partial class SinuTestBoard
    {
        /// <summary>Function code 11 is the firmware version read on later boards, the Keithley ID read on earlier ones.</summary>
        public enum Function11 { FirmwareVersion, KeithleyId }

        // DDS clock of the board: tuning word = Hz * 2^32 / 16.384 MHz.
        public const double DdsClock = 16.384E6;

        public byte SlaveId = 0xAA;
        public byte Attenuation;
        public byte Switch = 0x01;          // sinuTestOff
        public byte Processing;
        public uint TuningWord;
        public uint StoredTuningWord;
        public int[] Potmeters = new int[16];
        public int[] StoredPotmeters = new int[16];
        public short AnalogOut;
        public long SerialId = 0x0000123456789AL;
        public int FirmwareVersion = 0x0203;
        public uint KeithleyId = 4045678;
        public bool Device2Power = true;
        public bool Device3Power;
        public Function11 Function11Mode = Function11.FirmwareVersion;
        public int Requests;

        public double FrequencyHz { get { return TuningWord * DdsClock / Math.Pow(2, 32); } }

        /// <summary>
        /// Length of the whole frame that starts with this header, or 0 when the header is not yet complete.
        /// </summary>
        public static int FrameLength(List<byte> buffer)
        {
            return buffer.Count < 3 ? 0 : 3 + buffer[2] + 2;
        }

        /// <summary>
        /// The reply frame to a request frame, or null when the board keeps silent (other slave, bad CRC, unknown function).
        /// </summary>
        public byte[] Answer(byte[] frame)
        {
            if (frame.Length < 5 || frame.Length != 3 + frame[2] + 2)
                return null;
            ushort crc = Crc16.Crc16CITT(frame, frame.Length - 2);
            if (frame[frame.Length - 2] != (byte)(crc >> 8) || frame[frame.Length - 1] != (byte)crc)
                return null;
            if (frame[0] != SlaveId)
                return null;

            Requests++;
            byte func = frame[1];
            int len = frame[2];
            byte[] d = new byte[len];
            Array.Copy(frame, 3, d, 0, len);

            switch (func)
            {
                case SinuTestFunctions.AttentuationFunc:
                    if (len != 1) return Ack(func, false);
                    Attenuation = d[0];
                    return Ack(func, true);
                case SinuTestFunctions.SwitchFunc:
                    if (len != 1) return Ack(func, false);
                    Switch = d[0];
                    return Ack(func, true);
                case SinuTestFunctions.ProcessingFunc:
                    if (len != 1) return Ack(func, false);
                    Processing = d[0];
                    return Ack(func, true);
                case SinuTestFunctions.PotmeterWriteFunc:
                    {
                        // valHi, valLo, potmeter number | 0xF0 when the value is to be stored
                        if (len != 3) return Ack(func, false);
                        int pot = d[2] & 0x0F;
                        int value = (d[0] << 8) | d[1];
                        Potmeters[pot] = value;
                        if ((d[2] & 0xF0) == 0xF0)
                            StoredPotmeters[pot] = value;
                        return Ack(func, true);
                    }
                case SinuTestFunctions.PotmeterReadFunc:
                    {
                        if (len != 1) return null;
                        int value = Potmeters[d[0] & 0x0F];
                        return Reply(func, (byte)(value >> 8), (byte)value);
                    }
                case SinuTestFunctions.DDSFrequencyWriteFunc:
                    // tuning word high byte first, then the store byte 0x0F or 0
                    if (len != 5) return Ack(func, false);
                    TuningWord = (uint)((d[0] << 24) | (d[1] << 16) | (d[2] << 8) | d[3]);
                    if (d[4] == 0x0F)
                        StoredTuningWord = TuningWord;
                    return Ack(func, true);
                case SinuTestFunctions.DDSFrequencyReadFunc:
                    return Reply(func, (byte)(TuningWord >> 24), (byte)(TuningWord >> 16), (byte)(TuningWord >> 8), (byte)TuningWord);
                case SinuTestFunctions.SerialIDReadFunc:
                    return Reply(func, (byte)(SerialId >> 40), (byte)(SerialId >> 32), (byte)(SerialId >> 24),
                        (byte)(SerialId >> 16), (byte)(SerialId >> 8), (byte)SerialId);
                case SinuTestFunctions.AnalogOutWriteFunc:
                    if (len != 2) return Ack(func, false);
                    AnalogOut = (short)((d[0] << 8) | d[1]);
                    return Ack(func, true);
                case SinuTestFunctions.IDDpowerReadFunc:
                    return Reply(func, (byte)((Device2Power ? 0x01 : 0) | (Device3Power ? 0x02 : 0)));
                case SinuTestFunctions.FirmwareVersionReadFunc:
                    if (Function11Mode == Function11.KeithleyId)
                        return Reply(func, (byte)(KeithleyId >> 24), (byte)(KeithleyId >> 16), (byte)(KeithleyId >> 8), (byte)KeithleyId);
                    return Reply(func, (byte)(FirmwareVersion >> 8), (byte)FirmwareVersion);
                default:
                    return null;
            }
        }

        private byte[] Ack(byte func, bool ack)
        {
            return Reply(func, (byte)(ack ? 1 : 0));
        }

        private byte[] Reply(byte func, params byte[] payload)
        {
            var block = new List<byte> { SlaveId, (byte)(func | SinuTestFunctions.ReplyMask), (byte)payload.Length };
            block.AddRange(payload);
            ushort crc = Crc16.Crc16CITT(block.ToArray(), block.Count);
            block.Add((byte)(crc >> 8));
            block.Add((byte)crc);
            return block.ToArray();
        }

        public override string ToString()
        {
            return String.Format("freq {0:F1} Hz (word 0x{1:X8}), att 0x{2:X2}, switch 0x{3:X2}, processing 0x{4:X2}, pots {5},{6},{7},{8}, analog out {9}, serial 0x{10:X12}, fw 0x{11:X4}",
                FrequencyHz, TuningWord, Attenuation, Switch, Processing, Potmeters[0], Potmeters[1], Potmeters[2], Potmeters[3], AnalogOut, SerialId, FirmwareVersion);
        }
    }
}
