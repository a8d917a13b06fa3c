using System;

namespace CyriRia.GARRALIA270SocketControl.ObmeRexCommunication
{
    /// <summary>
    /// The I2C and TEDS reads of 006 (MisaRel): the I2C request names the sensor input and the
    /// data word, the reply carries the value read; the TEDS reply carries the sensor's TEDS id.
    /// </summary>
    public partial class AnalogMessages
    {
        public const byte I2C_READ = 0x0B;
        public const byte TEDS_READ = 0x0C;

        public void CreateI2CMessage(int sensor, int inputData, ref byte[] buffer, out int length)
        {
            Create(I2C_READ, ref buffer, out length, w => { w.Write((byte)sensor); w.Write(inputData); });
        }

        /// <summary>The value read, or -1 when the reply is missing or wrong.</summary>
        public int HandleI2CAckMessage(int inputData, byte[] data, int n)
        {
            byte[] p = Parse(I2C_READ | REPLY, data, n);
            if (p == null || p.Length < 4)
                return -1;
            return BitConverter.ToInt32(p, 0);
        }

        public void CreateTedsMessage(ref byte[] buffer, out int length)
        {
            Create(TEDS_READ, ref buffer, out length, null);
        }

        public int HandleTedsAckMessage(byte[] data, int n)
        {
            byte[] p = Parse(TEDS_READ | REPLY, data, n);
            if (p == null || p.Length < 4)
                return -1;
            return BitConverter.ToInt32(p, 0);
        }
    }
}
