// Stand-in for the SimSensor board: a sensor emulator on a USB serial port (115200 baud). It
// answers the frames of SeltaLix.Communication.SimSensorFrame from its own state: its type id
// (5), the sensor it presents (set by SetSensorType), the signal it generates (set by
// SetSensorParameters), a level on its external input and its temperature. Its measurements are
// computed from that state: the generated level (or the external one) plus the shape's RMS
// offset to a sine, on the emulated sensor's channel; for an accelerometer (AC1) the level in g.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Text;
using System.Threading;
using SeltaLix.Communication;

namespace SimSensorBoard
{
    public class Board : IDisposable
    {
        public const int SIMSENSOR_BOARD_ID = 5;

        /// <summary>The sensor presented, as received; Name empty: none.</summary>
        public class EmulatedSensor
        {
            public int Channel;
            public int Resistor;
            public int Prefix;
            public string HardId = string.Empty;
            public string CalibDate = string.Empty;
            public string Name = string.Empty;
        }

        readonly SerialPort m_port;
        readonly Thread m_reader;
        volatile bool m_disposed;

        public int Id { get; set; } = SIMSENSOR_BOARD_ID;
        public bool Answering { get; set; } = true;
        public double ExternalLevel { get; set; } = 70.0;
        public double Temperature { get; set; } = 23.5;

        public EmulatedSensor Sensor { get; private set; } = new EmulatedSensor();
        public int Channel { get; private set; }
        public int Source { get; private set; }
        public int SignalType { get; private set; }
        public int Amplitude { get; private set; }
        public int Frequency { get; private set; }

        /// <summary>Commands received, in order (for the console's state line).</summary>
        public List<SimSensorFrame.Command> Received { get; } = new List<SimSensorFrame.Command>();

        /// <summary>Opens the device end of the serial kit (e.g. /tmp/vport160).</summary>
        public Board(string portPath)
        {
            m_port = new SerialPort(portPath, 115200, Parity.None, 8, StopBits.One) { ReadTimeout = 200 };
            m_port.Open();
            m_reader = new Thread(ReadLoop) { IsBackground = true };
            m_reader.Start();
        }

        public void Dispose()
        {
            m_disposed = true;
            m_reader.Join(1000);
            m_port.Close();
        }

        private void ReadLoop()
        {
            List<byte> input = new List<byte>();
            byte[] buffer = new byte[256];
            while (!m_disposed)
            {
                int n;
                try { n = m_port.Read(buffer, 0, buffer.Length); }
                catch (TimeoutException) { continue; }
                catch (Exception) { if (m_disposed) return; Thread.Sleep(50); continue; }

                for (int i = 0; i < n; i++) input.Add(buffer[i]);

                // Bytes before a start byte are line noise; a frame is handled once complete.
                while (input.Count > 0 && input[0] != SimSensorFrame.START) input.RemoveAt(0);
                while (input.Count >= SimSensorFrame.HEADER_SIZE && input.Count >= SimSensorFrame.HEADER_SIZE + input[2])
                {
                    int size = SimSensorFrame.HEADER_SIZE + input[2];
                    byte[] frame = input.GetRange(0, size).ToArray();
                    input.RemoveRange(0, size);
                    byte[] reply = Handle(frame);
                    if (reply != null && Answering)
                        m_port.Write(reply, 0, reply.Length);
                    while (input.Count > 0 && input[0] != SimSensorFrame.START) input.RemoveAt(0);
                }
            }
        }

        /// <summary>The reply to one frame, or null for a frame with a bad checksum.</summary>
        public byte[] Handle(byte[] frame)
        {
            if (!SimSensorFrame.IsValid(frame))
                return null;

            byte command = frame[1];
            byte[] data = SimSensorFrame.Payload(frame);
            byte[] reply;
            lock (this)
            {
                Received.Add((SimSensorFrame.Command)command);
                switch ((SimSensorFrame.Command)command)
                {
                    case SimSensorFrame.Command.GetId:
                        reply = new byte[] { SimSensorFrame.STATUS_OK, (byte)Id };
                        break;
                    case SimSensorFrame.Command.SetSensorType:
                        reply = new byte[] { SetSensorType(data) ? SimSensorFrame.STATUS_OK : SimSensorFrame.STATUS_ERROR };
                        break;
                    case SimSensorFrame.Command.SetSensorParameters:
                        reply = new byte[] { SetSensorParameters(data) ? SimSensorFrame.STATUS_OK : SimSensorFrame.STATUS_ERROR };
                        break;
                    case SimSensorFrame.Command.GetSensorMeasurement:
                        reply = Measure();
                        break;
                    default:
                        reply = new byte[] { SimSensorFrame.STATUS_ERROR };
                        break;
                }
            }
            return SimSensorFrame.Build(command, reply);
        }

        private bool SetSensorType(byte[] data)
        {
            if (data.Length < 8)
                return false;

            EmulatedSensor sensor = new EmulatedSensor
            {
                Channel = data[0],
                Resistor = (ushort)SimSensorFrame.GetInt16(data, 1),
                Prefix = (ushort)SimSensorFrame.GetInt16(data, 3),
            };
            int index = 5;
            string[] fields = new string[3];
            for (int f = 0; f < 3; f++)
            {
                if (index >= data.Length || index + 1 + data[index] > data.Length)
                    return false;
                fields[f] = Encoding.ASCII.GetString(data, index + 1, data[index]);
                index += 1 + data[index];
            }
            sensor.HardId = fields[0];
            sensor.CalibDate = fields[1];
            sensor.Name = fields[2];

            // A sensor must sit on channel 1 (black) or 2 (red); the empty sensor clears the output.
            if (sensor.Name.Length > 0 && sensor.Channel != 1 && sensor.Channel != 2)
                return false;

            Sensor = sensor;
            return true;
        }

        private bool SetSensorParameters(byte[] data)
        {
            if (data.Length < 8)
                return false;

            int channel = data[0], source = data[1], signalType = data[2], amplitude = data[3];
            int frequency = SimSensorFrame.GetInt32(data, 4);
            bool none = channel == 0 && source == 0;

            // Parameters need the sensor set before, on the same channel, a known source and shape.
            if (!none && (Sensor.Name.Length == 0 || channel != Sensor.Channel || source < 1 || source > 2 || signalType < 0 || signalType > 2 || frequency <= 0))
                return false;

            Channel = channel;
            Source = source;
            SignalType = signalType;
            Amplitude = amplitude;
            Frequency = frequency;
            return true;
        }

        /// <summary>Measurement reply: status, black and red power (dBµV, tenths), accelerometer (g, hundredths), temperature (°C, tenths).</summary>
        private byte[] Measure()
        {
            double black = 0, red = 0, accel = 0;
            if (Source != 0 && Sensor.Name.Length > 0)
            {
                double level = Source == 1 ? Amplitude : ExternalLevel;
                // RMS of a square wave is 3.01 dB above a sine of the same peak, a triangle 1.76 dB below.
                if (Source == 1 && SignalType == 1) level += 3.01;
                else if (Source == 1 && SignalType == 2) level -= 1.76;

                if (Sensor.Name == "AC1")
                    accel = Math.Pow(10, (level - 100) / 20);
                else if (Channel == 1)
                    black = level;
                else
                    red = level;
            }

            byte[] reply = new byte[9];
            reply[0] = SimSensorFrame.STATUS_OK;
            SimSensorFrame.PutInt16(reply, 1, (int)Math.Round(black * 10));
            SimSensorFrame.PutInt16(reply, 3, (int)Math.Round(red * 10));
            SimSensorFrame.PutInt16(reply, 5, (int)Math.Round(accel * 100));
            SimSensorFrame.PutInt16(reply, 7, (int)Math.Round(Temperature * 10));
            return reply;
        }

        public string State()
        {
            lock (this)
                return "id " + Id + ", sensor '" + Sensor.Name + "' channel " + Sensor.Channel + " hardId " + Sensor.HardId + " resistor " + Sensor.Resistor
                    + " prefix " + Sensor.Prefix + " calib " + Sensor.CalibDate + ", source " + Source + " signal " + SignalType + " amplitude " + Amplitude
                    + " frequency " + Frequency + " Hz, external " + ExternalLevel + " dBuV, temperature " + Temperature + " C";
        }
    }
}
