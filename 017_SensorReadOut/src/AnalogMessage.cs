using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace SensorReadout
{
    /// <summary>
    /// Messages of the sensorReadout server on the GARRALIA270 unit (TCP Host:Port). Each Create*
    /// frames one request, which SendBytes then writes; each Handle* checks the reply in the receive
    /// buffer and returns 0 when the server did what was asked, or an error code.
    /// Frame: sync 0x47, message id, payload length (ushort, little endian), payload. A reply carries
    /// the id of its request with bit 7 set and starts with a status byte (0 = done). Numbers are
    /// little endian, strings length-prefixed ASCII.
    /// </summary>
    public class AnalogMessage
    {
        public const byte SYNC = 0x47;
        public const byte REPLY = 0x80;
        public const int HEADER = 4;

        public const byte SENSOR_READ = 0x21;
        public const byte SENSOR_SETUP = 0x22;
        public const byte SENSOR_CALIBRATE = 0x23;
        public const byte AC_RMS_READ = 0x24;
        public const byte SERVER_DEBUG_PRINT = 0x25;

        /// <summary>Error codes of the Handle* methods (a status byte from the server is returned as is).</summary>
        public const int ERR_NO_FRAME = -1;
        public const int ERR_SHORT = -2;

        /// <summary>
        /// What a sensor holds in its memory, as read from or written to one input (channel 2 =
        /// black connector, 3 = red). Name and reference come from the sensor list, not the sensor.
        /// </summary>
        public class SensorData
        {
            public Int32 id;
            public String name = String.Empty;
            public UInt32 serial_number;
            public Int32 channel;
            public Int32 pre_amp;
            public Single compensation;
            public Single reference;
            public Int32 type_measure;
            public Boolean calibrated;
            public DateTime calibrated_date = DateTime.MinValue;

            public void Write(BinaryWriter w)
            {
                w.Write((byte)channel);
                w.Write((UInt16)id);
                w.Write(serial_number);
                w.Write((byte)pre_amp);
                w.Write((byte)type_measure);
                w.Write(compensation);
                w.Write((byte)(calibrated ? 1 : 0));
                w.Write(calibrated ? calibrated_date.Ticks : 0L);
            }

            public static SensorData Read(BinaryReader r)
            {
                SensorData d = new SensorData();
                d.channel = r.ReadByte();
                d.id = r.ReadUInt16();
                d.serial_number = r.ReadUInt32();
                d.pre_amp = r.ReadByte();
                d.type_measure = r.ReadByte();
                d.compensation = r.ReadSingle();
                d.calibrated = r.ReadByte() != 0;
                long ticks = r.ReadInt64();
                d.calibrated_date = d.calibrated ? new DateTime(ticks) : DateTime.MinValue;
                return d;
            }
        }

        private byte[] FMessage = new byte[0];

        /// <summary>The request last created (the bytes SendBytes writes).</summary>
        public byte[] Message
        {
            get { return FMessage; }
        }

        public void CreateSensorReadMessage(int channel)
        {
            FMessage = Build(SENSOR_READ, w => w.Write((byte)channel));
        }

        /// <summary>Writes id, serial number, pre-amp and type of measure into the sensor on sensor_data.channel.</summary>
        public void CreateSensorSetupMessage(SensorData sensor_data)
        {
            FMessage = Build(SENSOR_SETUP, w => sensor_data.Write(w));
        }

        /// <summary>Writes the compensation and calibration date into the sensor on sensor_data.channel.</summary>
        public void CreateSensorCalibrateMessage(SensorData sensor_data)
        {
            FMessage = Build(SENSOR_CALIBRATE, w =>
            {
                w.Write((byte)sensor_data.channel);
                w.Write(sensor_data.compensation);
                w.Write(sensor_data.calibrated_date.Ticks);
            });
        }

        /// <summary>Asks the AC RMS of the sensor's signal, measured with the given sensitivity (dB).</summary>
        public void CreateSensorACRMSReadRequestMessage(ref SensorData sensor_data, int amp)
        {
            SensorData d = sensor_data;
            FMessage = Build(AC_RMS_READ, w =>
            {
                w.Write((byte)d.channel);
                w.Write((byte)amp);
            });
        }

        /// <summary>Turns the server's debug print on its console on or off (no reply).</summary>
        public void CreateServerDebugPrint(bool on)
        {
            FMessage = Build(SERVER_DEBUG_PRINT, w => w.Write((byte)(on ? 1 : 0)));
        }

        public void SendBytes(Socket socket)
        {
            socket.Send(FMessage);
        }

        public void SendBytes(Stream stream)
        {
            stream.Write(FMessage, 0, FMessage.Length);
            stream.Flush();
        }

        public Int32 HandleSensorReadReplyMessage(byte[] data, int n, ref SensorData sensor_data)
        {
            return HandleSensorReply(SENSOR_READ, data, n, ref sensor_data);
        }

        public Int32 HandleSensorSetupReplyMessage(byte[] data, int n, ref SensorData sensor_data)
        {
            return HandleSensorReply(SENSOR_SETUP, data, n, ref sensor_data);
        }

        public Int32 HandleSensorCalibrateReplyMessage(byte[] data, int n, ref SensorData sensor_data)
        {
            return HandleSensorReply(SENSOR_CALIBRATE, data, n, ref sensor_data);
        }

        public Int32 HandleSensorACRMSReadReplyMessage(byte[] data, int n, ref Single rms)
        {
            byte[] p = Parse((byte)(AC_RMS_READ | REPLY), data, n);
            if (p == null)
                return ERR_NO_FRAME;
            if (p.Length < 1)
                return ERR_SHORT;
            if (p[0] != 0)
                return p[0];
            if (p.Length < 5)
                return ERR_SHORT;
            rms = BitConverter.ToSingle(p, 1);
            return 0;
        }

        private static Int32 HandleSensorReply(byte request, byte[] data, int n, ref SensorData sensor_data)
        {
            byte[] p = Parse((byte)(request | REPLY), data, n);
            if (p == null)
                return ERR_NO_FRAME;
            if (p.Length < 1)
                return ERR_SHORT;
            if (p[0] != 0)
                return p[0];
            try
            {
                using (BinaryReader r = new BinaryReader(new MemoryStream(p, 1, p.Length - 1)))
                {
                    sensor_data = SensorData.Read(r);
                }
            }
            catch (EndOfStreamException)
            {
                return ERR_SHORT;
            }
            return 0;
        }

        /// <summary>Frames id and payload.</summary>
        public static byte[] Build(byte id, Action<BinaryWriter> write)
        {
            MemoryStream ms = new MemoryStream();
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                if (write != null)
                    write(w);
            }
            byte[] payload = ms.ToArray();
            byte[] frame = new byte[HEADER + payload.Length];
            frame[0] = SYNC;
            frame[1] = id;
            frame[2] = (byte)(payload.Length & 0xff);
            frame[3] = (byte)(payload.Length >> 8);
            Array.Copy(payload, 0, frame, HEADER, payload.Length);
            return frame;
        }

        /// <summary>The payload of the frame in data[0..n) when it is a complete frame with this id, else null.</summary>
        public static byte[] Parse(byte id, byte[] data, int n)
        {
            if (data == null || n < HEADER || data[0] != SYNC || data[1] != id)
                return null;
            int len = data[2] | (data[3] << 8);
            if (n < HEADER + len)
                return null;
            byte[] payload = new byte[len];
            Array.Copy(data, HEADER, payload, 0, len);
            return payload;
        }
    }
}
