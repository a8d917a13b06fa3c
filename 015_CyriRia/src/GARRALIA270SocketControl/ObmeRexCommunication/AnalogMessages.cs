using System;
using System.IO;
using CyriRia.GARRALIA270SocketControl.Entity;

namespace CyriRia.GARRALIA270SocketControl.ObmeRexCommunication
{
    /// <summary>
    /// Messages of the analog channel (TCP 3492): each Create* frames a request, each Handle*
    /// checks the reply and returns 0 when the device accepted it.
    /// </summary>
    public class AnalogMessages : SocketMessages
    {
        public const byte SENSOR_SETUP = 0x01;
        public const byte AC_RMS_SETUP = 0x02;
        public const byte AC_RMS_READ = 0x03;
        public const byte ANALOG_MODE = 0x04;
        public const byte DC_ADC_READ = 0x05;
        public const byte POT_SETUP = 0x06;
        public const byte LASER_SETUP = 0x07;
        public const byte RPM_READ = 0x08;
        public const byte MLX_READ = 0x09;
        public const byte VERSION = 0x0A;

        public void CreateSensorSetupMessage(SensorSetupData ssd, ref byte[] buffer, out int length)
        {
            Create(SENSOR_SETUP, ref buffer, out length, w =>
            {
                w.Write((byte)ssd.p_mux);
                w.Write((short)ssd.p_amplification); // 16 bits: the stage codes (101, 3001) exceed a byte
                w.Write(ssd.p_mixer);
                w.Write((byte)ssd.p_bypass);
                w.Write((byte)ssd.p_filter);
            });
        }

        public int HandleSensorSetupReplyMessage(byte[] data, int n)
        {
            return HandleAck(SENSOR_SETUP, data, n);
        }

        public void CreateSensorACRMSSetupMessage(int mode, int subsamples, ref byte[] buffer, out int length)
        {
            Create(AC_RMS_SETUP, ref buffer, out length, w => { w.Write((byte)mode); w.Write(subsamples); });
        }

        public int HandleSensorACRMSSetupReplyMessage(byte[] data, int n)
        {
            return HandleAck(AC_RMS_SETUP, data, n);
        }

        public void CreateSensorACRMSReadRequestMessage(ref byte[] buffer, out int length)
        {
            Create(AC_RMS_READ, ref buffer, out length, null);
        }

        public int HandleSensorACRMSReadReplyMessage(byte[] data, int n, ref float rms)
        {
            byte[] p = Parse(AC_RMS_READ | REPLY, data, n);
            if (p == null || p.Length < 4)
                return -1;
            rms = BitConverter.ToSingle(p, 0);
            return 0;
        }

        public void CreateAnalogModeRequestMessage(bool on, ref byte[] buffer, out int length)
        {
            Create(ANALOG_MODE, ref buffer, out length, w => w.Write((byte)(on ? 1 : 0)));
        }

        public int HandleAnalogModeAckMessage(byte[] data, int n)
        {
            return HandleAck(ANALOG_MODE, data, n);
        }

        public void CreateDCADCReadRequestMessage(ref byte[] buffer, out int length, int channel)
        {
            Create(DC_ADC_READ, ref buffer, out length, w => w.Write((byte)channel));
        }

        public int HandleDCADCReadReplyMessage(byte[] data, int n, ref float value)
        {
            byte[] p = Parse(DC_ADC_READ | REPLY, data, n);
            if (p == null || p.Length < 4)
                return -1;
            value = BitConverter.ToSingle(p, 0);
            return 0;
        }

        public void CreatePotentiometerSetupMessage(ref byte[] buffer, out int length, int pot1, int pot2)
        {
            Create(POT_SETUP, ref buffer, out length, w => { w.Write((short)pot1); w.Write((short)pot2); });
        }

        public int HandlePotentiometerSetupReplyMessage(byte[] data, int n)
        {
            return HandleAck(POT_SETUP, data, n);
        }

        public void CreateLaserSetupMessage(ref byte[] buffer, out int length, bool on)
        {
            Create(LASER_SETUP, ref buffer, out length, w => w.Write((byte)(on ? 1 : 0)));
        }

        public int HandleLaserReplyMessage(byte[] data, int n)
        {
            return HandleAck(LASER_SETUP, data, n);
        }

        public void CreateRpmReadRequestMessage(ref byte[] buffer, out int length, int level)
        {
            Create(RPM_READ, ref buffer, out length, w => w.Write(level));
        }

        /// <summary>
        /// rpmover: count in the top 8 bits, period in ticks of 16,384,000 Hz in the low 24.
        /// </summary>
        public int HandleRpmReadReplyMessage(byte[] data, int n, ref int rpmover)
        {
            byte[] p = Parse(RPM_READ | REPLY, data, n);
            if (p == null || p.Length < 4)
                return -1;
            rpmover = BitConverter.ToInt32(p, 0);
            return 0;
        }

        public void CreateMLX90614ReadRequestMessage(ref byte[] buffer, out int length)
        {
            Create(MLX_READ, ref buffer, out length, null);
        }

        public int HandleMLX90614ReadReplyMessage(byte[] data, int n, ref int rc, ref float temp)
        {
            byte[] p = Parse(MLX_READ | REPLY, data, n);
            if (p == null || p.Length < 8)
                return -1;
            rc = BitConverter.ToInt32(p, 0);
            temp = BitConverter.ToSingle(p, 4);
            return 0;
        }

        public void CreateVersionRequestMessage(ref byte[] buffer, out int length)
        {
            Create(VERSION, ref buffer, out length, null);
        }

        public int HandleVersionAckMessage(byte[] data, int n, ref int version, ref int fpga, ref int kernel,
            ref long pcbId, ref int pcbIssue, ref int analogStatus)
        {
            byte[] p = Parse(VERSION | REPLY, data, n);
            if (p == null || p.Length < 28)
                return -1;
            BinaryReader r = new BinaryReader(new MemoryStream(p));
            version = r.ReadInt32();
            fpga = r.ReadInt32();
            kernel = r.ReadInt32();
            pcbId = r.ReadInt64();
            pcbIssue = r.ReadInt32();
            analogStatus = r.ReadInt32();
            return 0;
        }
    }
}
