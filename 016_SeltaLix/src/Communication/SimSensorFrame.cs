using System;

namespace SeltaLix.Communication
{
    /// <summary>
    /// Frames of the SimSensor board's serial link (115200 baud, 8N1). A frame is 0xAA, the
    /// command, the payload length, the 16-bit sum of the payload bytes (high byte first), then the
    /// payload. A reply echoes the start byte and the command; its first payload byte is a status
    /// (0: done).
    /// </summary>
    public static class SimSensorFrame
    {
        public const byte START = 0xAA;
        public const int HEADER_SIZE = 5;

        public const byte STATUS_OK = 0x00;
        public const byte STATUS_ERROR = 0x01;

        public enum Command : byte
        {
            GetId = 0x01,
            SetSensorType = 0x40,
            SetSensorParameters = 0x41,
            GetSensorMeasurement = 0x42,
        }

        public static byte[] Build(byte command, byte[] data)
        {
            byte[] frame = new byte[HEADER_SIZE + data.Length];
            ushort checkSum = 0;

            frame[0] = START;
            frame[1] = command;
            frame[2] = (byte)data.Length;
            for (int i = 0; i < data.Length; i++)
            {
                frame[HEADER_SIZE + i] = data[i];
                checkSum += data[i];
            }
            frame[3] = (byte)(checkSum >> 8);
            frame[4] = (byte)(checkSum & 0xFF);

            return frame;
        }

        /// <summary>
        /// True when the frame's length byte matches its size and its checksum matches its payload.
        /// </summary>
        public static bool IsValid(byte[] frame)
        {
            if (frame == null || frame.Length < HEADER_SIZE || frame[0] != START)
                return false;
            if (frame[2] != frame.Length - HEADER_SIZE)
                return false;

            ushort checkSum = 0;
            for (int i = HEADER_SIZE; i < frame.Length; i++)
                checkSum += frame[i];

            return frame[3] == (byte)(checkSum >> 8) && frame[4] == (byte)(checkSum & 0xFF);
        }

        public static byte[] Payload(byte[] frame)
        {
            byte[] payload = new byte[frame.Length - HEADER_SIZE];
            Array.Copy(frame, HEADER_SIZE, payload, 0, payload.Length);
            return payload;
        }

        public static void PutInt16(byte[] data, int index, int value)
        {
            data[index] = (byte)((value >> 8) & 0xFF);
            data[index + 1] = (byte)(value & 0xFF);
        }

        public static short GetInt16(byte[] data, int index)
        {
            return (short)((data[index] << 8) | data[index + 1]);
        }

        public static void PutInt32(byte[] data, int index, int value)
        {
            data[index] = (byte)((value >> 24) & 0xFF);
            data[index + 1] = (byte)((value >> 16) & 0xFF);
            data[index + 2] = (byte)((value >> 8) & 0xFF);
            data[index + 3] = (byte)(value & 0xFF);
        }

        public static int GetInt32(byte[] data, int index)
        {
            return (data[index] << 24) | (data[index + 1] << 16) | (data[index + 2] << 8) | data[index + 3];
        }
    }
}
