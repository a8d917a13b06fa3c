/*
 * Sends request frames over TCP to a device at a fixed port and hands back its replies, for sensor
 * setup, RMS, analog mode, DC ADC, potentiometer, I2C and TEDS commands. Each one-shot public call
 * opens its own connection on `client`, sends one frame built by `m_tm`, reads a single reply into
 * `data`, lets `m_tm` check it, and closes the socket again. `RMSReadLoop` keeps a second
 * connection open and repeats RMS read requests until `m_EventStop` is signalled. That loop uses
 * its own socket, buffer and message builder, so it never touches the state the one-shot calls
 * share. Failures reach callers as plain `Exception` objects that carry only a message.
 */
using System;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using SDT270Synchronizer.Synchronisation.Base.Messages;



namespace MisaRel.Communication.SDT270
{
    /// <summary>
    /// This class represents an interface with the uPC
    /// </summary>

    public class AnalogMessageTransfer
    {
        /// <summary>
        /// Socket definition
        /// </summary>
        private Socket client;
        /// <summary>
        /// Socket used only by `RMSReadLoop` and the helpers it calls. It is created in
        /// `OpenThreadConnection` and released in `CloseThreadConnection`, and it is never the same
        /// object as `client`.
        /// </summary>
        private Socket thread_client;

        /// <summary>
        /// One receive buffer is shared by all one-shot requests; the loop thread has its own. Each reply is
        /// parsed only up to the byte count returned by Receive.
        /// </summary>
        private byte[] data = new byte[1024];         // data buffer for incoming data
        private byte[] thread_data = new byte[1024];  // data buffer for incoming data in the rms loop thread
        /// <summary>
        /// Receive timeout in milliseconds for every `Send*` helper, including the loop's read.
        /// `ReadIC2` uses 5000 ms and `ReadTeds` uses 250 ms in place of it.
        /// </summary>
        private const int TIMEOUT = 1000;              // Timeout for exceeding the socket communication
        /// <summary>
        /// Remote TCP port. `OpenConnection` and `OpenThreadConnection` combine it with
        /// `m_ipAddress` to build the endpoint.
        /// </summary>
        private const int m_REMOTEPORT = 3492;        // port used by interface

        /// <summary>
        /// generate communication message frame
        /// </summary>
        private AnalogMessages m_tm = new AnalogMessages();
        private AnalogMessages m_thread_tm = new AnalogMessages();  // used by the rms loop thread only
        private String m_ipAddress;  // holds current ip address

        /// <summary>
        /// variables for (not) stopping the thread
        /// </summary>
        private ManualResetEvent m_EventStop;
        /// <summary>
        /// `m_EventStop` is only polled, by `RMSReadLoop`. `m_EventStopped` is set by that loop
        /// when it ends, on every exit path through its `finally`.
        /// </summary>
        private ManualResetEvent m_EventStopped;

        /// <summary>
        /// Invoked with no arguments from the loop's `finally`, before `m_EventStopped` is set.
        /// </summary>
        public SDT270RMSThreadFinished m_DelegateThreadFinished;
        /// <summary>
        /// Receives each RMS value read by the loop, about every 200 ms, on whichever thread runs
        /// `RMSReadLoop`.
        /// </summary>
        public SDT270RMSUpdate m_DelegateUpdateRMS;

        /// <summary>
        /// Only stores its arguments; no socket is opened until a public method runs.
        /// </summary>
        public AnalogMessageTransfer(ManualResetEvent eventStop,
                                      ManualResetEvent eventStopped,
                                       SDT270RMSUpdate delegateUpdateRMS,
                                     SDT270RMSThreadFinished delegateThreadFinished,
                                     String ipAddress)
        {
            m_ipAddress = ipAddress; 
            m_EventStop = eventStop;
            m_EventStopped = eventStopped;
            m_DelegateThreadFinished = delegateThreadFinished;
            m_DelegateUpdateRMS = delegateUpdateRMS;
        }

        /// <summary>
        /// Opens a connection, sends one sensor setup frame and closes the connection in `finally`,
        /// even after a failure. It returns true on success and never returns false: every failure
        /// is thrown as a new `Exception` holding only the original message, so callers cannot
        /// catch `SocketException` here.
        /// </summary>
        public bool UpdateSensorSetup(SensorSetupData ssd)
        {
            try
            {
                OpenConnection(m_ipAddress);
                SendUpdateSensorSetupPacket(ssd);
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                try
                {
                    // Always close connection, even when something went wrong...
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
            return (true);
        }


        /// <summary>
        /// `mode` and `subsamples` go unchanged into the RMS setup frame; the open, send and close
        /// sequence is the same as in `UpdateSensorSetup`.
        /// </summary>
        public bool RMSSetup(int mode, int subsamples)
        {
            try
            {
                OpenConnection(m_ipAddress);
                SendRMSSetupPacket(mode, subsamples);
                CloseConnection();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                try
                {
                    // Always close connection, even when something went wrong...
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
            return (true);
        }


        /// <summary>
        /// `rms` is filled in by the reply parser during `SendRMSReadPacket`. It uses the shared
        /// `client` socket and `data` buffer, so it must not run at the same time as another
        /// one-shot call on this instance.
        /// </summary>
        public bool RMSRead(ref float rms)
        {
            try
            {
                OpenConnection(m_ipAddress);
                SendRMSReadPacket(ref rms);
                CloseConnection();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                try
                {
                    // Always close connection, even when something went wrong...
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }

            return (true);
        }

        /// <summary>
        /// Has no return value; success is signalled only by the absence of an exception.
        /// </summary>
        public void PotmeterSetup(int pot1, int pot2)
        {
            try
            {
                OpenConnection(m_ipAddress);
                SendPotmeterSetupMessage(pot1, pot2);
                CloseConnection();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                try
                {
                    // Always close connection, even when something went wrong...
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
        }

        /// <summary>
        /// Blocks its caller until `m_EventStop` is signalled or a request fails, then always calls
        /// `m_DelegateThreadFinished` and sets `m_EventStopped`.
        /// </summary>
        public bool RMSReadLoop()
        {
            bool cont = true;

            try
            {
                // One variable is reused for every iteration; its value after each read is
                // whatever the reply parser wrote into it.
                float RmsValue = 0.0F;

                // time comsuming  operations, because ofthis socket instance for background operation only
                OpenThreadConnection(m_ipAddress);

                // loop till user interference
                while (cont)
                {
                    // One request and reply per iteration, with a 1000 ms receive timeout. A
                    // timeout or a rejected reply throws and ends the loop through the `catch`.
                    SendThreadRMSReadPacket(ref RmsValue);

                    // feedback by delegation
                    m_DelegateUpdateRMS(RmsValue);

                    // 5 times a second
                    Thread.Sleep(200);

                    // has a user request arrived ?
                    if (m_EventStop.WaitOne(0, true))
                    {
                        ReportProcessInfo("User request to setup reading rms.");
                        cont = false;
                    }
                }

                CloseThreadConnection();
            }
            catch (Exception ex)
            {
                // Errors end the loop without reaching the caller; the method still returns true.
                ReportProcessInfo(ex.Message);
            }
            finally
            {
                try
                {
                    // close current socket instance
                    CloseThreadConnection();
                }
                catch (Exception ex)
                {
                    ReportProcessInfo(ex.Message);
                    m_EventStopped.Set();
                    // This rethrow happens only if closing the socket fails. The inner `finally`
                    // still runs afterwards, so the delegate is called and `m_EventStopped` is set
                    // in that case as well.
                    throw new Exception(ex.Message);
                }
                finally
                {
                    // back in gui create new socket as well, could not do it from here
                    m_DelegateThreadFinished();

                    m_EventStopped.Set();
                }
            }

            // The result is true whether the loop ended on a stop request or on an error; only a
            // failed close makes the method throw.
            return (true);
        }

        /// <summary>
        /// The `on` flag goes straight into the analog mode request; the connection handling is the
        /// same as in the other one-shot calls.
        /// </summary>
        public bool AnalogMode(bool on)
        {
            try
            {
                OpenConnection(m_ipAddress);
                SendAnalogModePacket(on);
                CloseConnection();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                try
                {
                    // Always close connection, even when something went wrong...
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
            return (true);
        }

        /// <summary>
        /// `channel` selects the ADC input in the request frame, and `value` is written by the
        /// reply parser.
        /// </summary>
        public bool ReadDCADC(int channel, ref float value)
        {
            try
            {
                OpenConnection(m_ipAddress);
                SendDCADCReadMessage(channel, ref value);
                CloseConnection();
            }
            catch (Exception e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                try
                {
                    // Always close connection, even when something went wrong...
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
            return (true);
        }

        /// <summary>
        /// setup a network socket for communication with the uPC
        /// </summary>
        /// <param name="ipAddress"></param>
        private void OpenConnection(String ipAddress)
        {
            // A new socket is created on every call and replaces the previous `client` reference.
            // Each one-shot call therefore needs its own open and close pair.
            client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // Connect to the SDT270
            try
            {
                // `IPAddress.Parse` accepts only an IP literal, not a host name, and the socket is
                // IPv4, so `m_ipAddress` must be a dotted IPv4 address.
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(ipAddress), m_REMOTEPORT);
                client.Connect(ep);
            }
            catch (SocketException e)
            {
                // The socket is closed before rethrowing so that a failed connect leaves no open
                // handle; the caller's later `CloseConnection` then acts on an already closed
                // socket.
                client.Close();
                throw new Exception("Could not connect to SDT270:\r\n" + e.Message);
            }
        }

        /// <summary>
        /// setup a network socket for communication with the uPC in a thread (i.e. the rms reading loop)
        /// </summary>
        /// <param name="ipAddress"></param>
        private void OpenThreadConnection(String ipAddress)
        {
            // Mirrors `OpenConnection` for `thread_client` and also reports connection progress.
            thread_client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            ReportProcessInfo("Connecting..");
            // Connect to the SDT270
            try
            {
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(ipAddress), m_REMOTEPORT);
                thread_client.Connect(ep);
                ReportProcessInfo("Connected to SDT270.");
            }
            catch (SocketException e)
            {
                thread_client.Close();
                throw new Exception("Could not connect to SDT270:\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Close socket connection
        /// </summary>
        private void CloseConnection()
        {
            try
            {
                // `Disconnect` runs only while the socket is still connected; `Close` always
                // follows.
                if (client.Connected) client.Disconnect(true);
                client.Close();
            }
            catch (SocketException e)
            {
                throw new Exception("Could close connection:\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Close socket connection in thread mode
        /// </summary>
        private void CloseThreadConnection()
        {
            try
            {
                // Same shutdown as `CloseConnection`, but for the loop's socket.
                if (thread_client.Connected) thread_client.Disconnect(false);
                thread_client.Close();
            }
            catch (SocketException e)
            {
                throw new Exception("Could close connection:\r\n" + e.Message);
            }
        }

        /// <summary>
        /// Pattern shared by every `Send*` helper. It builds a frame, sends exactly `sendDataCount`
        /// bytes, does one `Receive` into `data`, and passes the byte count to the matching
        /// handler, which must return 0 for success. It requires `OpenConnection` to have succeeded
        /// first.
        /// </summary>
        private void SendUpdateSensorSetupPacket(SDT270Synchronizer.Synchronisation.Base.Messages.SensorSetupData ssd)
        {
            byte[] sendData = new byte[100];

            // Set on every request because `client` is a new socket after each `OpenConnection`.
            client.ReceiveTimeout = TIMEOUT;

            try
            {

                ReportProcessInfo("Sending sensor setup data (" + ssd.ToString() + ")");
                int sendDataCount;
                // The frame builder gets the 100-byte array by `ref` and reports how many bytes it
                // filled; only that many bytes are sent.
                m_tm.CreateSensorSetupMessage(ssd, ref sendData, out sendDataCount);
                client.Send(sendData, sendDataCount, SocketFlags.None);

                int reply;
                string str;

                try
                {
                    // A single `Receive` returns the first chunk available, up to 1024 bytes. A
                    // timeout after `TIMEOUT` ms raises a `SocketException`, which is turned into
                    // an `Exception` with a prefix here.
                    reply = client.Receive(data);
                }
                catch (SocketException e)
                {
                    str = "No sensor setup message send ";
                    ReportProcessInfo(str);
                    throw new Exception(str + e.Message);
                }

                // Any non-zero handler result is treated as a rejected or malformed reply.
                if (m_tm.HandleSensorSetupReplyMessage(data, reply) != 0)
                {
                    str = "No sensor setup message ";
                    ReportProcessInfo(str);
                    throw new Exception(str);
                }

                str = "Sensor setup done.";
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Send RMS setup packet to the uPC. The sensor has to be in a RMS mode the test object is set into.
        /// </summary>
        private void SendRMSSetupPacket(int mode, int subsamples)
        {
            // Same request and reply flow as the sensor setup helper, using the RMS setup frame
            // and its reply handler.
            byte[] sendData = new byte[100];

            client.ReceiveTimeout = TIMEOUT;

            try
            {
                ReportProcessInfo("Sending rms setup - mode " + mode.ToString() + ", subsamples " + subsamples.ToString() + ".");

                int sendDataCount;
                m_tm.CreateSensorACRMSSetupMessage(mode, subsamples, ref sendData, out sendDataCount);

                client.Send(sendData, sendDataCount, SocketFlags.None);

                int reply;
                string str;

                try
                {
                    reply = client.Receive(data);
                }
                catch (SocketException e)
                {
                    str = "No rms setup message send ";
                    ReportProcessInfo(str);
                    throw new Exception(str + e.Message);
                }

                if (m_tm.HandleSensorACRMSSetupReplyMessage(data, reply) != 0)
                {
                    str = "No rms setup message acknownledge";
                    ReportProcessInfo(str);
                    throw new Exception(str);
                }

                str = "RMS setup done.";
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// response to a sending computer to read the rx values back
        /// </summary>
        private void SendRMSReadPacket(ref float rms)
        {
            // Same flow, but the reply handler also writes the measured RMS value into `rms`.
            byte[] sendData = new byte[100];

            client.ReceiveTimeout = TIMEOUT;

            try
            {
                int sendDataCount;
                m_tm.CreateSensorACRMSReadRequestMessage(ref sendData, out sendDataCount);

                client.Send(sendData, sendDataCount, SocketFlags.None);

                int reply;
                string str;

                try
                {
                    reply = client.Receive(data);
                }
                catch (SocketException e)
                {
                    str = "No rms setup message reply";
                    ReportProcessInfo(str);
                    throw new Exception(str + e.Message);
                }

                if (m_tm.HandleSensorACRMSReadReplyMessage(data, reply, ref rms) != 0)
                {
                    str = "No rms setup message acknownledge";
                    ReportProcessInfo(str);
                    throw new Exception(str);
                }


                str = "RMS setup done.";
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// response to a sending computer to read the Rx values back within a thread
        /// </summary>
        private void SendThreadRMSReadPacket(ref float rms)
        {
            // Loop version of the RMS read. It uses only `thread_client`, `thread_data` and
            // `m_thread_tm`, so it can run while a one-shot call uses `client`, `data` and `m_tm`.
            byte[] sendData = new byte[100];

            thread_client.ReceiveTimeout = TIMEOUT;

            try
            {
                int sendDataCount;
                m_thread_tm.CreateSensorACRMSReadRequestMessage(ref sendData, out sendDataCount);

                thread_client.Send(sendData, sendDataCount, SocketFlags.None);

                int reply;
                string str;

                try
                {
                    // The reply is read into `thread_data`, never into the shared `data` buffer.
                    reply = thread_client.Receive(thread_data);
                }
                catch (SocketException e)
                {
                    str = "No rms setup message reply";
                    ReportProcessInfo(str);
                    throw new Exception(str + e.Message);
                }

                if (m_thread_tm.HandleSensorACRMSReadReplyMessage(thread_data, reply, ref rms) != 0)
                {
                    str = "No rms setup message acknownledge";
                    ReportProcessInfo(str);
                    throw new Exception(str);
                }
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }

        private void SendAnalogModePacket(bool on)
        {
            // Same flow as the other one-shot helpers, with the analog mode request and its
            // acknowledge handler.
            byte[] sendData = new byte[100];

            client.ReceiveTimeout = TIMEOUT;

            try
            {
                ReportProcessInfo("Sending analog mode.");

                int sendDataCount;
                m_tm.CreateAnalogModeRequestMessage(on, ref sendData, out sendDataCount);

                client.Send(sendData, sendDataCount, SocketFlags.None);

                int reply;
                string str;

                try
                {
                    reply = client.Receive(data);
                }
                catch (SocketException e)
                {
                    str = "No analog mode message reply";
                    ReportProcessInfo(str);
                    throw new Exception(str + e.Message);
                }

                if (m_tm.HandleAnalogModeAckMessage(data, reply) != 0)
                {
                    str = "No analog mode message acknownledge";
                    ReportProcessInfo(str);
                    throw new Exception(str);
                }

                str = "RMS setup done.";
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Send dcadc read message to the uPC
        /// </summary>
        private void SendDCADCReadMessage(int channel, ref float value)
        {
            byte[] sendData = new byte[100];

            client.ReceiveTimeout = TIMEOUT;

            try
            {
                ReportProcessInfo("Sending read dcadc request.");

                int sendDataCount;
                // The channel is passed after the buffer and count arguments.
                m_tm.CreateDCADCReadRequestMessage(ref sendData, out sendDataCount, channel);

                client.Send(sendData, sendDataCount, SocketFlags.None);

                int reply;
                string str;

                try
                {
                    reply = client.Receive(data);
                }
                catch (SocketException e)
                {
                    str = "No read dcadc message reply";
                    ReportProcessInfo(str);
                    throw new Exception(str + e.Message);
                }

                // The value is written by the handler; a non-zero result means no usable reading.
                if (m_tm.HandleDCADCReadReplyMessage(data, reply, ref value) != 0)
                {
                    str = "No valid dcadc message reply";
                    ReportProcessInfo(str);
                    throw new Exception(str);
                }
                str = "DCADC read done.";
                ReportProcessInfo(str);

            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }

        private void SendPotmeterSetupMessage(int pot1, int pot2)
        {
            byte[] sendData = new byte[100];

            client.ReceiveTimeout = TIMEOUT;

            try
            {
                ReportProcessInfo("Sending read dcadc request.");

                int sendDataCount;
                // `pot1` and `pot2` are passed after the buffer and count, in that order.
                m_tm.CreatePotentiometerSetupMessage(ref sendData, out sendDataCount, pot1, pot2);

                client.Send(sendData, sendDataCount, SocketFlags.None);

                int reply;
                string str;

                try
                {
                    reply = client.Receive(data);
                }
                catch (SocketException e)
                {
                    str = "No read potmeter message reply";
                    ReportProcessInfo(str);
                    throw new Exception(str + e.Message);
                }

                if (m_tm.HandlePotentiometerSetupReplyMessage(data, reply) != 0)
                {
                    str = "No valid potmeter message reply";
                    ReportProcessInfo(str);
                    throw new Exception(str);
                }
                str = "potmeter set done.";
                ReportProcessInfo(str);

            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }


        /// <summary>
        /// Returns the non-negative result of the I2C reply handler and throws if it is negative.
        /// The connection is opened before the `try`, so a connect failure propagates directly;
        /// `OpenConnection` has already closed that socket.
        /// </summary>
        public int ReadIC2(int _sensor, int _inputData)
        {
            int result;

            // Seven-byte buffer passed by `ref` to the builder; only `_i` bytes are sent.
            byte[] sendData = new byte[7];

            OpenConnection(m_ipAddress);

            // This request waits up to 5000 ms for its reply instead of `TIMEOUT`.
            client.ReceiveTimeout = 5000;

            try
            {
                int _i;
                m_tm.CreateI2CMessage(_sensor, _inputData, ref sendData, out _i);
                client.Send(sendData, _i, SocketFlags.None);

                int reply;

                try
                {
                    reply = client.Receive(data);
                }
                catch (SocketException e)
                {
                    throw new Exception("No reply message received " + e.Message);
                }

                // The handler receives `_inputData` as well as the reply bytes and their count.
                result = m_tm.HandleI2CAckMessage(_inputData, data, reply);

                if (result < 0)
                {
                    throw new Exception("No correct reply message ");
                }
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                // Closes the connection after success, after a failed receive and after a rejected
                // reply.
                CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// Same shape as `ReadIC2`, but for the TEDS request: a six-byte buffer, a 250 ms receive
        /// timeout, and a negative handler result turned into an exception.
        /// </summary>
        public int ReadTeds()
        {
            int result;

            byte[] sendData = new byte[6];

            OpenConnection(m_ipAddress);

            client.ReceiveTimeout = 250;

            try
            {
                int _i;
                m_tm.CreateTedsMessage(ref sendData, out _i);
                client.Send(sendData, _i, SocketFlags.None);

                int reply;

                try
                {
                    reply = client.Receive(data);
                }
                catch (SocketException e)
                {
                    throw new Exception("No reply message received " + e.Message);
                }

                result = m_tm.HandleTedsAckMessage(data, reply);

                if (result < 0)
                {
                    throw new Exception("No correct reply message ");
                }
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                CloseConnection();
            }

            return result;
        }

        /// <summary>
        /// All progress and error texts of this class pass through this one method.
        /// </summary>
        void ReportProcessInfo(String s)
        {
        }
    }
}
