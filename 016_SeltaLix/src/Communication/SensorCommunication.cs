using System;
using System.IO;
using System.IO.Ports;
using System.Text;
using GARRALIA.SharedClasses.Enums;
using SeltaLix.Entity;

namespace SeltaLix.Communication
{
    public delegate void DelegateDisplayMessage(string text, LogLevel logLevel, bool bold = false, bool displayDateTime = true);

    /// <summary>
    /// Serial link to the SimSensor board (see SimSensorFrame): asks its id, sets the sensor it
    /// emulates and the signal it generates, and reads its measurements. Each command waits for the
    /// board's reply; one command at a time.
    /// </summary>
    public class SensorCommunication
    {
        const int BAUD_RATE = 115200;
        const int REPLY_TIMEOUT_MS = 500;

        public DelegateDisplayMessage delegateDisplayMessage;

        readonly object exchangeLock = new object();

        public SensorCommunication()
        {
            this.p_SerialComm = new SerialPort();
            this.p_SerialComm.BaudRate = BAUD_RATE;
            this.p_SerialComm.Parity = Parity.None;
            this.p_SerialComm.DataBits = 8;
            this.p_SerialComm.StopBits = StopBits.One;
            this.p_SerialComm.ReadTimeout = REPLY_TIMEOUT_MS;
            this.p_SerialComm.WriteTimeout = REPLY_TIMEOUT_MS;
        }

        public SerialPort p_SerialComm { get; private set; }

        /// <summary>
        /// Closes the port in use and opens the given one. A port that can't be opened is logged
        /// and left closed, so the next command gets no answer.
        /// </summary>
        public void InitSerialPort(string portName)
        {
            lock (this.exchangeLock)
            {
                try
                {
                    if (this.p_SerialComm.IsOpen)
                        this.p_SerialComm.Close();

                    this.p_SerialComm.PortName = portName;
                    this.p_SerialComm.Open();
                    this.DisplayMessage("Port " + portName + " opened", LogLevel.DEBUG);
                }
                catch (Exception e)
                {
                    this.DisplayMessage("Unable to open port " + portName + ": " + e.Message, LogLevel.ERROR);
                }
            }
        }

        /// <summary>Board type id (5: SimSensor board), or -1 without an answer.</summary>
        public int GetId()
        {
            byte[] reply = this.Exchange(SimSensorFrame.Command.GetId, new byte[] { 0x01 });
            if (reply == null || reply.Length < 2)
                return -1;

            return reply[1];
        }

        /// <summary>Sets the sensor the board presents: its channel, resistor, prefix, hard id, calibration date and name.</summary>
        public bool SetSensorType(Sensor sensor)
        {
            byte[] hardId = Encoding.ASCII.GetBytes(sensor.p_HardId ?? string.Empty);
            byte[] calibDate = Encoding.ASCII.GetBytes(sensor.p_CalibDate ?? string.Empty);
            byte[] name = Encoding.ASCII.GetBytes(sensor.p_Name ?? string.Empty);

            byte[] data = new byte[5 + 3 + hardId.Length + calibDate.Length + name.Length];
            data[0] = (byte)sensor.p_Channel;
            SimSensorFrame.PutInt16(data, 1, sensor.p_ResistorValue);
            SimSensorFrame.PutInt16(data, 3, sensor.p_EquipmentNbPrefix);
            int index = 5;
            foreach (byte[] field in new[] { hardId, calibDate, name })
            {
                data[index++] = (byte)field.Length;
                field.CopyTo(data, index);
                index += field.Length;
            }

            bool done = this.IsDone(this.Exchange(SimSensorFrame.Command.SetSensorType, data));
            if (!done)
                this.DisplayMessage("The board did not take the " + sensor.p_Name + " sensor type.", LogLevel.ERROR);
            return done;
        }

        /// <summary>
        /// Sets the signal: source 1 internal or 2 external, signal type 0 sine, 1 square or 2
        /// triangle, amplitude (100/90/80, 0 for an external source) and frequency in Hz.
        /// </summary>
        public bool SetSensorParameters(Sensor sensor, int signalSource, int signalType, int amplitude, int frequency)
        {
            byte[] data = new byte[8];
            data[0] = (byte)sensor.p_Channel;
            data[1] = (byte)signalSource;
            data[2] = (byte)signalType;
            data[3] = (byte)amplitude;
            SimSensorFrame.PutInt32(data, 4, frequency);

            bool done = this.IsDone(this.Exchange(SimSensorFrame.Command.SetSensorParameters, data));
            if (!done)
                this.DisplayMessage("The board did not take the " + sensor.p_Name + " signal parameters.", LogLevel.ERROR);
            return done;
        }

        /// <summary>Clears the signal parameters: no channel, no source, no signal.</summary>
        public void SetNoSensorParameters()
        {
            this.Exchange(SimSensorFrame.Command.SetSensorParameters, new byte[8]);
        }

        /// <summary>Reads the board's measurements; the values stay as they were without an answer.</summary>
        public void GetSensorMeasurement(ref SensorMeasurement sensorMeasurement)
        {
            byte[] reply = this.Exchange(SimSensorFrame.Command.GetSensorMeasurement, new byte[] { 0x00 });
            if (!this.IsDone(reply) || reply.Length < 9)
                return;

            // Each value is a signed 16-bit number of tenths (hundredths for the accelerometer).
            sensorMeasurement.p_BlackPwr = SimSensorFrame.GetInt16(reply, 1) / 10.0;
            sensorMeasurement.p_RedPwr = SimSensorFrame.GetInt16(reply, 3) / 10.0;
            sensorMeasurement.p_AccelPwr = SimSensorFrame.GetInt16(reply, 5) / 100.0;
            sensorMeasurement.p_Temperature = SimSensorFrame.GetInt16(reply, 7) / 10.0;
        }

        private bool IsDone(byte[] reply)
        {
            return reply != null && reply.Length > 0 && reply[0] == SimSensorFrame.STATUS_OK;
        }

        /// <summary>
        /// Sends one command and returns the reply's payload, or null when the port is closed, the
        /// board doesn't answer in time or the reply is not the answer to this command.
        /// </summary>
        private byte[] Exchange(SimSensorFrame.Command command, byte[] data)
        {
            lock (this.exchangeLock)
            {
                if (!this.p_SerialComm.IsOpen)
                    return null;

                try
                {
                    byte[] message = SimSensorFrame.Build((byte)command, data);
                    this.p_SerialComm.DiscardInBuffer();
                    this.p_SerialComm.Write(message, 0, message.Length);

                    // A late reply to an earlier command (one whose caller was aborted) may come
                    // first: frames are read until the answer to this command or the timeout.
                    DateTime deadline = DateTime.Now.AddMilliseconds(REPLY_TIMEOUT_MS);
                    while (true)
                    {
                        byte[] header = this.Read(1, deadline);
                        if (header[0] != SimSensorFrame.START)
                            continue;
                        byte[] rest = this.Read(SimSensorFrame.HEADER_SIZE - 1, deadline);
                        byte[] reply = new byte[SimSensorFrame.HEADER_SIZE + rest[1]];
                        reply[0] = header[0];
                        rest.CopyTo(reply, 1);
                        this.Read(rest[1], deadline).CopyTo(reply, SimSensorFrame.HEADER_SIZE);

                        if (SimSensorFrame.IsValid(reply) && reply[1] == message[1])
                            return SimSensorFrame.Payload(reply);
                    }
                }
                catch (TimeoutException)
                {
                    return null;
                }
                catch (IOException e)
                {
                    this.DisplayMessage("Serial error on " + this.p_SerialComm.PortName + ": " + e.Message, LogLevel.ERROR);
                    return null;
                }
                catch (InvalidOperationException)
                {
                    return null;
                }
            }
        }

        private byte[] Read(int count, DateTime deadline)
        {
            byte[] buffer = new byte[count];
            int received = 0;
            while (received < count)
            {
                if (DateTime.Now > deadline)
                    throw new TimeoutException();
                received += this.p_SerialComm.Read(buffer, received, count - received);
            }
            return buffer;
        }

        private void DisplayMessage(string text, LogLevel logLevel)
        {
            this.delegateDisplayMessage?.Invoke(text, logLevel, false, true);
        }
    }
}
