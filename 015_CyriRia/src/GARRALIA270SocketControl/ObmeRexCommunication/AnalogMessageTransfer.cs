/*
 * Sends commands to a GARRALIA270 device over TCP, one request and one reply at a time, and runs a
 * background thread that keeps reading RMS values. Each public request method opens or reuses the
 * request socket, builds a packet with AnalogMessages, sends it, reads one reply into a shared
 * buffer, parses it, and closes the socket again unless p_LeaveConnectionOpen is set. The polling
 * thread uses its own socket and buffer and stores the newest RMS value in a field; RMSRead
 * returns that field while the thread runs. StartThread and StopThread work with the thread
 * through two manual-reset events, and failures reach callers as plain Exceptions that carry only
 * the message text.
 */
using System;
using System.IO;
using System.Threading;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using CyriRia.GARRALIA270SocketControl.Entity;

namespace CyriRia.GARRALIA270SocketControl.ObmeRexCommunication
{
    public partial class AnalogMessageTransfer
	{
		/// <summary>
		/// client carries every request/reply exchange made by the public methods; thread_client is
		/// opened and closed only by the polling loop, so the two never share a connection.
		/// </summary>
		private Socket client,thread_client;
		/// <summary>
		/// Reply buffer shared by every request helper; one Receive fills at most 1024 bytes, and
		/// that count goes to the matching AnalogMessages handler.
		/// </summary>
		byte[] data = new byte[1024];
		byte[] threadData = new byte[1024];  // receive buffer of the rms polling thread
        private string m_ipAddress = "192.168.200.1";
		/// <summary>
		/// Every connection, request or polling, goes to this TCP port.
		/// </summary>
		private const int m_REMOTEPORT = 3492;
		/// <summary>
		/// Receive timeout in milliseconds set on a socket before each exchange; a reply that does
		/// not arrive in time makes Receive throw a SocketException.
		/// </summary>
		private const int TIMEOUT = 1000;

        /// <summary>
        /// Builds each outgoing packet and parses each reply; its Handle methods return 0 on
        /// success, and any other value is turned into an exception here.
        /// </summary>
        private AnalogMessages m_tm;
		/// <summary>
		/// Polling thread that runs ThreadWork, which runs RMSReadLoop; StartThread replaces it
		/// once it has finished.
		/// </summary>
		private Thread m_SyncThread;
		private DelegateUpdateStatus m_DelegateUpdateStatus;
		/// <summary>
		/// Set by StopThread to end the polling loop, which checks it every 200 ms between reads.
		/// </summary>
		private ManualResetEvent m_EventStopThread;
		/// <summary>
		/// Set by the polling loop as it exits; StopThread waits on it and StartThread checks it.
		/// </summary>
		private ManualResetEvent m_EventThreadStopped;
		private DelegateMeasurementThreadFinished m_DelegateMeasurementThreadFinished;
		private DelegateMeasurementUpdateStatus m_DelegateMeasurementUpdateStatus;
		/// <summary>
		/// Newest RMS value stored by the polling loop; it keeps its last value after the thread
		/// ends and is 0 before the first poll.
		/// </summary>
		private float m_threadRMS;
		/// <summary>
		/// When true, CloseConnection does nothing, so client stays connected and the next
		/// OpenConnection reuses it.
		/// </summary>
		private bool m_LeaveConnectionOpen;

		/// <summary>
		/// The callback delegates start bound to this class's own handler methods and can be
		/// replaced through the accessor properties; the thread is created here but not started.
		/// </summary>
		public AnalogMessageTransfer( string ipAddress )
		{
			m_tm = new AnalogMessages();
			m_ipAddress = ipAddress;
			
			// init delegates
			m_DelegateUpdateStatus = new DelegateUpdateStatus(UpdateStatus);
			m_EventStopThread = new ManualResetEvent(false);
			m_EventThreadStopped = new ManualResetEvent(false);
			m_DelegateMeasurementThreadFinished = new DelegateMeasurementThreadFinished(MeasurementThreadFinished);
			m_DelegateMeasurementUpdateStatus = new DelegateMeasurementUpdateStatus(MeasurementUpdateStatus);

			// setup measurement thread
			m_SyncThread = new Thread(new ThreadStart(ThreadWork));
			m_SyncThread.Name = "RMS Read Thread";
		}

        /// <summary>
        /// Every public request method follows this pattern: connect, send one packet and check its
        /// reply, close. The finally block closes again, so the socket is also closed when the
        /// exchange throws.
        /// </summary>
        public bool UpdateSensorSetup(SensorSetupData ssd)
		{
            try
            {
                // connect
                OpenConnection(m_ipAddress);

                // partition & send sensor setup command
                SendUpdateSensorSetupPacket(ssd);

                // close connection
                CloseConnection();
            }
            catch (Exception e)
            {
                // Rethrowing as a new Exception keeps only the message; callers lose the original
                // exception type and stack trace.
                throw new Exception(e.Message);
            }
            finally
            {
                // After a successful exchange CloseConnection has already run, and this second
                // call finds client no longer connected and only closes it again.
                try
                {
                    // close connection
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }

			// Returns true on every path that does not throw; a failure shows up as an exception,
			// never as false.
			return true;
		}

        /// <summary>
        /// Sends the RMS mode and subsample count to the device and needs an acknowledge reply;
        /// same connect/send/close pattern as UpdateSensorSetup.
        /// </summary>
        public bool RMSSetup(int mode, int subsamples)
        {
            try
            {
                // connect
                OpenConnection(m_ipAddress);

                // partition & send rms setup command
                SendRMSSetupPacket(mode, subsamples);

                // close connection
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
                    // close connection
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }

            return true;
        }

		/// <summary>
		/// Returns the value cached by the polling thread while that thread is alive, with no
		/// network traffic; otherwise reads once over the request socket.
		/// </summary>
		public bool RMSRead(ref float rms )
		{
            if (m_SyncThread.IsAlive)
            {
                // This may be a value up to about 200 ms old, or 0 if the loop has not finished
                // its first read yet.
                rms = m_threadRMS;
            }
            else
            {
                try
                {
                    // connect
                    OpenConnection(m_ipAddress);

                    // send rms read command
                    SendRMSReadPacket(ref rms);

                    // close connection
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
                        // close connection
                        CloseConnection();
                    }
                    catch (Exception e)
                    {
                        throw new Exception(e.Message);
                    }
                }
            }
			return true;
		}

		/// <summary>
		/// Sends both potentiometer values in one packet and needs a valid setup reply; it returns
		/// nothing, so success means no exception.
		/// </summary>
		public void PotmeterSetup( int pot1, int pot2 )
		{
            try
            {
                // connect
                OpenConnection(m_ipAddress);

                // partition & send potmeter setup command
                SendPotmeterSetupMessage(pot1, pot2);

                // close connection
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
                    // close connection
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
		}

		/// <summary>
		/// rc and tmp are both filled from the same parsed reply; on failure they keep whatever the
		/// caller passed in.
		/// </summary>
		public void ReadMLX( ref int rc, ref float tmp )
		{
            try
            {
                // connect
                OpenConnection(m_ipAddress);

                // send read mlx temperature request command
                SendMLXReadPacket(ref rc, ref tmp);

                // close connection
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
                    // close connection
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
		}

		/// <summary>
		/// Switches the laser on or off through one request/reply exchange.
		/// </summary>
		public void SetupLaser( bool on )
		{
            try
            {
                // connect
                OpenConnection(m_ipAddress);

                // send laser setup command
                SendLaserSetupMessage(on);

                // close connection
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
                    // close connection
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
		}

		/// <summary>
		/// level goes into the request; count and rpm are derived from the reply in
		/// SendRpmReadPacket.
		/// </summary>
		public void ReadRpm( int level, ref int count, ref int rpm )
		{
            try
            {
                // connect
                OpenConnection(m_ipAddress);

                // send rpm read command
                SendRpmReadPacket(level, ref count, ref rpm);

                // close connection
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
                    // close connection
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
		}

		/// <summary>
		/// Body of the polling thread: opens thread_client once, then reads RMS repeatedly until
		/// the stop event is set or a read fails, and always signals the finished delegate and the
		/// stopped event at the end.
		/// </summary>
		public bool RMSReadLoop()
		{
            bool stdby = true;
			try
			{
                float rms = 0;
                // connect
                OpenThreadConnection( m_ipAddress );

				// Each pass takes one round trip plus up to 200 ms of waiting, so the poll rate
				// depends on how fast the device replies.
				while( stdby )
                {
                    // send rms read command
                    SendThreadRMSReadPacket(ref rms);
                    m_threadRMS = rms;

                    // This delegate runs on the polling thread, not on the thread that called
                    // StartThread.
                    m_DelegateMeasurementUpdateStatus(new RMSResult() { p_Rms = rms });

                    // Waiting on the stop event with a 200 ms timeout both spaces the reads and
                    // lets a stop request end the loop within about one interval.
                    if (m_EventStopThread.WaitOne(200, true))
                    {
                        ReportProcessInfo("User request to setup reading rms.");
                        stdby = false;
                    }
                }

                // Reached only when the loop ends normally; a failed read jumps to the catch,
                // which logs the message and ends polling without rethrowing.
                CloseThreadConnection();
            }
            catch (Exception e)
            {
                // Errors from connecting or reading are swallowed here, so the thread ends quietly
                // and StopThread or StartThread sees it as finished.
                ReportProcessInfo(e.Message);
            }
            finally
            {
                // The nested finally runs even when closing throws, so the finished delegate is
                // called and the stopped event is set on every exit path.
                try
                {
                    // close connection
                    CloseThreadConnection();
                }
                catch (Exception e)
                {
                    ReportProcessInfo(e.Message);

                    //Report to main thread that you're finished
                    m_EventThreadStopped.Set();

                    // This exception leaves the thread procedure after the nested finally has run;
                    // nothing in ThreadWork catches it.
                    throw new Exception(e.Message);
                }
                finally
                {
                    //Reset the Sensor
                    m_DelegateMeasurementThreadFinished("done", 0); 
                    //Report to main thread that you're finished
                    m_EventThreadStopped.Set();
                }
            }
			return true;
		}

		/// <summary>
		/// Turns analog mode on or off and needs an acknowledge reply.
		/// </summary>
		public bool AnalogMode( bool on )
		{
            try
            {
                // connect
                OpenConnection(m_ipAddress);

                // send analog mode command
                SendAnalogModePacket(on);

                // close connection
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
                    // close connection
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
			return true;
		}

        /// <summary>
        /// Finds the mode by sending a version request and reading the analog status field from its
        /// reply; the other version fields are thrown away.
        /// </summary>
        public bool ReadAnalogMode()
        {
            bool mode = false;
            try
            {
                // connect
                OpenConnection(m_ipAddress);

                // send version read command
                int version = 0;
                int fpga = 0;
                int kernel = 0;
                long PCBId = 0;
                int PCBIssue = 0;
                int AnalogStatus = 0;
                SendVersionReadPacket(ref version, ref fpga, ref kernel, ref PCBId, ref PCBIssue, ref AnalogStatus);
                // Only a status of exactly 1 means analog mode is on; 0 or any other value gives
                // false.
                if (AnalogStatus == 1)
                {
                    mode = true;
                }
                else
                {
                    mode = false;
                }

                // close connection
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
                    // close connection
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
            return mode;
        }

		/// <summary>
		/// Fills all six version fields from one version reply through the same request used by
		/// ReadAnalogMode.
		/// </summary>
		public void ReadVersions( ref int version,ref int fpga,ref int kernel,ref long pcbId,ref int pcbIssue,ref int analogStatus )
		{
            try
            {
                // connect
                OpenConnection(m_ipAddress);

                // send version read command
                SendVersionReadPacket(ref version, ref fpga, ref kernel, ref pcbId, ref pcbIssue, ref analogStatus);

                // close connection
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
                    // close connection
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
		}

		/// <summary>
		/// channel is passed through as an int; the DCADCChannel values below can be cast to it.
		/// </summary>
		public bool ReadDCADC( int channel, ref float value )
		{
            try
            {
                // connect
                OpenConnection(m_ipAddress);

                // send DCADC read command
                SendDCADCReadMessage( channel, ref value );

                // close connection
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
                    // close connection
                    CloseConnection();
                }
                catch (Exception e)
                {
                    throw new Exception(e.Message);
                }
            }
			return true;
		}

        /// <summary>
        /// Reuses client if it is still connected, which happens only when p_LeaveConnectionOpen
        /// kept it open; a closed or missing socket is replaced by a new one.
        /// </summary>
        private void OpenConnection( string ipAddress )
		{
			try
			{
                if (client != null)
                {
                    // A socket closed by CloseConnection reports not connected, so it is replaced
                    // here, not reused.
                    if (!client.Connected)
                    {
                        client = null;
                        client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                        IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(ipAddress), m_REMOTEPORT);
                        client.Connect(remoteEP);
                    }
                }
                else
                {
                    client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

                    IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(ipAddress), m_REMOTEPORT);
                    client.Connect(remoteEP);
                }
			}
			catch (SocketException e)
			{
				// Only SocketException is turned into the connect error; other exception types
				// pass through unchanged.
				client.Close();
				throw new Exception("Could not connect to GARRALIA270:\r\n"+e.Message);
			}
		}

        /// <summary>
        /// Always makes a fresh socket, unlike OpenConnection, because the polling loop connects
        /// just once per run.
        /// </summary>
        private void OpenThreadConnection(string ipAddress)
		{
			thread_client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            ReportProcessInfo("Connecting..");
			try
			{
                IPEndPoint remoteEP = new IPEndPoint(IPAddress.Parse(ipAddress), m_REMOTEPORT);
                thread_client.Connect(remoteEP);
                ReportProcessInfo("Connected to GARRALIA270.");            
            }
			catch (SocketException e)
			{
				thread_client.Close();
				throw new Exception("Could not connect to GARRALIA270:\r\n"+e.Message);
			}
		}

		/// <summary>
		/// Disconnects before closing only when the socket is still connected, which avoids calling
		/// Disconnect on a socket that is no longer connected.
		/// </summary>
		public void CloseConnection()
		{
			try
			{
                // With p_LeaveConnectionOpen true this method does nothing, including the second
                // call from each finally block.
                if (!m_LeaveConnectionOpen)
                {
                    if (client != null)
                    {
                        if (client.Connected)
                        {
                            client.Disconnect(false);
                        }
                        client.Close();
                    }
                }
			}
			catch (SocketException e)
			{
				throw new Exception("Could close connection:\r\n"+e.Message);
			}
		}

		/// <summary>
		/// Unlike CloseConnection, this ignores p_LeaveConnectionOpen and always closes the thread
		/// socket.
		/// </summary>
		private void CloseThreadConnection()
		{
			try
			{
				if( thread_client.Connected )
				{
					thread_client.Disconnect(false);
				}
				thread_client.Close();
			}
			catch (SocketException e)
			{
				throw new Exception("Could close connection:\r\n"+e.Message);
			}
		}

        /// <summary>
        /// Sends the sensor setup packet on client and needs an acknowledge reply; client must
        /// already be open through OpenConnection.
        /// </summary>
        private void SendUpdateSensorSetupPacket(SensorSetupData ssd)
        {
            byte[] start;
            
            int packetlength;

            // The message builder writes the packet into this 100-byte array and reports its
            // length, and only that many bytes are sent.
            start = new byte[100];
            client.ReceiveTimeout = TIMEOUT;

            try
            {
                ReportProcessInfo("Sending sensor setup data ("+ssd.ToString()+")");

                m_tm.CreateSensorSetupMessage(ssd, ref start, out packetlength);

                client.Send(start, packetlength, SocketFlags.None);
                int returnlength;

                try
                {
                    // A timeout or socket error here is rethrown as a plain Exception, so the
                    // outer SocketException catch does not catch it again.
                    returnlength = client.Receive(data, SocketFlags.None);

                }
                catch (SocketException e)
                {
                    string mess = "No sensor setup message send ";
                    ReportProcessInfo(mess);
                    throw new Exception(mess+e.Message);
                }

                // A non-zero result from the handler means the reply was missing, short or not the
                // expected acknowledge.
                if (m_tm.HandleSensorSetupReplyMessage(data, returnlength) != 0)
                {
                    string mess =  "No sensor setup message ";
                    ReportProcessInfo(mess);
                    throw new Exception(mess);
                }
                string replyText =  "Sensor setup done.";
            }
            catch (SocketException e)
            {
                // Only a SocketException from Send, outside the inner try, reaches this catch.
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Same send, receive and check sequence as SendUpdateSensorSetupPacket, carrying the RMS
        /// mode and subsample count.
        /// </summary>
        private void SendRMSSetupPacket(int mode, int subsamples)
        {
            byte[] start;

            int packetlength;

            start = new byte[100];
            client.ReceiveTimeout = TIMEOUT;

            try
            {   
                ReportProcessInfo("Sending rms setup - mode "+mode.ToString()+", subsamples "+subsamples.ToString()+".");

                m_tm.CreateSensorACRMSSetupMessage(mode, subsamples, ref start, out packetlength);

                client.Send(start, packetlength, SocketFlags.None);
                int returnlength;

                try
                {
                    returnlength = client.Receive(data, SocketFlags.None);

                }
                catch (SocketException e)
                {
                    string mess = "No rms setup message send ";
                    ReportProcessInfo(mess);
                    throw new Exception(mess + e.Message);
                }

                if (m_tm.HandleSensorACRMSSetupReplyMessage(data, returnlength) != 0)
                {
                    string mess = "No rms setup message acknownledge";
                    ReportProcessInfo(mess);
                    throw new Exception(mess);
                }
                string replyText = "RMS setup done.";
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }

		/// <summary>
		/// Request socket version of the RMS read; rms is written only by the reply handler and
		/// keeps its input value if the exchange fails.
		/// </summary>
		private void SendRMSReadPacket( ref float rms )
		{
			byte[] start;

			int packetlength;
			
			start = new byte[100];
			client.ReceiveTimeout = TIMEOUT;

			try
			{	
				m_tm.CreateSensorACRMSReadRequestMessage( ref start, out packetlength );

				client.Send( start, packetlength, SocketFlags.None );
				int returnlength;

				try
				{
					returnlength = client.Receive( data, SocketFlags.None);

				} catch (SocketException e)
				{
					string mess = "No rms setup message reply";
					ReportProcessInfo(mess);
					throw new Exception(mess+e.Message);
				}

				if ( m_tm.HandleSensorACRMSReadReplyMessage( data, returnlength, ref rms ) != 0 )
				{
					string mess =  "No rms setup message acknownledge";
					ReportProcessInfo(mess);
					throw new Exception(mess);
				}
				string replyText =  "RMS setup done.";
			}
			catch (SocketException e)
			{
				throw new Exception(e.Message);
			}
		}

        /// <summary>
        /// Runs on the polling thread and touches only thread_client and threadData, so it can run
        /// while a request method is using client and data.
        /// </summary>
        private void SendThreadRMSReadPacket(ref float rms)
        {
            byte[] start;

            int packetlength;

            start = new byte[100];
            thread_client.ReceiveTimeout = TIMEOUT;

            try
            {
                m_tm.CreateSensorACRMSReadRequestMessage(ref start, out packetlength);

                thread_client.Send(start, packetlength, SocketFlags.None);
                int returnlength;

                try
                {
                    // A reply that takes longer than TIMEOUT makes this throw, which ends the
                    // polling loop through its catch.
                    returnlength = thread_client.Receive(threadData, SocketFlags.None);

                }
                catch (SocketException e)
                {
                    string mess = "No rms setup message reply";
                    ReportProcessInfo(mess);
                    throw new Exception(mess + e.Message);
                }

                // This thread-side read mirrors SendRMSReadPacket but uses thread_client, and it
                // writes into its own buffer rather than the one used by the request methods.
                if (m_tm.HandleSensorACRMSReadReplyMessage(threadData, returnlength, ref rms) != 0)
                {
                    string mess = "No rms setup message acknownledge";
                    ReportProcessInfo(mess);
                    throw new Exception(mess);
                }
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Sends the analog mode switch and checks the reply with the analog mode acknowledge
        /// handler.
        /// </summary>
        private void SendAnalogModePacket(bool on)
        {
            byte[] start;

            int packetlength;

            start = new byte[100];
            client.ReceiveTimeout = TIMEOUT;

            try
            {
                ReportProcessInfo("Sending analog mode.");

                m_tm.CreateAnalogModeRequestMessage (on, ref start, out packetlength);

                client.Send(start, packetlength, SocketFlags.None);
                int returnlength;

                try
                {
                    returnlength = client.Receive(data, SocketFlags.None);

                }
                catch (SocketException e)
                {
                    string mess = "No analog mode message reply";
                    ReportProcessInfo(mess);
                    throw new Exception(mess + e.Message);
                }

                if (m_tm.HandleAnalogModeAckMessage(data, returnlength) != 0)
                {
                    string mess = "No analog mode message acknownledge";
                    ReportProcessInfo(mess);
                    throw new Exception(mess);
                }
                string replyText = "RMS setup done.";
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }

		/// <summary>
		/// Reads one DC ADC channel; value is set by the handler from the reply of that single
		/// request.
		/// </summary>
		private void SendDCADCReadMessage( int channel, ref float value )
		{
			byte[] start;

			int packetlength;
			
			start = new byte[100];
			client.ReceiveTimeout = TIMEOUT;

			try
			{	
				ReportProcessInfo("Sending read dcadc request.");

				// The channel argument comes after the packet buffer and length here, in a
				// different order from the public method's parameters.
				m_tm.CreateDCADCReadRequestMessage( ref start, out packetlength, channel );

				client.Send( start, packetlength, SocketFlags.None );
				int returnlength;

				try
				{
					returnlength = client.Receive( data, SocketFlags.None);

				} catch (SocketException e)
				{
					string mess = "No read dcadc message reply";
					ReportProcessInfo(mess);
					throw new Exception(mess+e.Message);
				}

				if ( m_tm.HandleDCADCReadReplyMessage( data, returnlength, ref value ) != 0 )
				{
					string mess =  "No valid dcadc message reply";
					ReportProcessInfo(mess);
					throw new Exception(mess);
				}
				string replyText =  "DCADC read done.";
                ReportProcessInfo(replyText);
			}
			catch (SocketException e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Sends both potentiometer values in one setup packet and needs a valid setup reply.
		/// </summary>
		private void SendPotmeterSetupMessage( int pot1, int pot2 )
		{
			byte[] start;

			int packetlength;
			
			start = new byte[100];
			client.ReceiveTimeout = TIMEOUT;

			try
			{	
				ReportProcessInfo("Sending read dcadc request.");

				m_tm.CreatePotentiometerSetupMessage( ref start, out packetlength, pot1, pot2 );

				client.Send( start, packetlength, SocketFlags.None );
				int returnlength;

				try
				{
					returnlength = client.Receive( data, SocketFlags.None);

				} catch (SocketException e)
				{
					string mess = "No read potmeter message reply";
					ReportProcessInfo(mess);
					throw new Exception(mess+e.Message);
				}

				if ( m_tm.HandlePotentiometerSetupReplyMessage( data, returnlength ) != 0 )
				{
					string mess =  "No valid potmeter message reply";
					ReportProcessInfo(mess);
					throw new Exception(mess);
				}
				string replyText =  "potmeter set done.";
                ReportProcessInfo(replyText);
			}
			catch (SocketException e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Sends the laser on/off flag and needs a valid laser reply.
		/// </summary>
		private void SendLaserSetupMessage( bool on )
		{
			byte[] start;

			int packetlength;
			
			start = new byte[100];
			client.ReceiveTimeout = TIMEOUT;

			try
			{	
				ReportProcessInfo("Sending laser request.");

				m_tm.CreateLaserSetupMessage( ref start, out packetlength, on );

				client.Send( start, packetlength, SocketFlags.None );
				int returnlength;

				try
				{
					returnlength = client.Receive( data, SocketFlags.None);

				} catch (SocketException e)
				{
					string mess = "No read laser request send";
					ReportProcessInfo(mess);
					throw new Exception(mess+e.Message);
				}

				if ( m_tm.HandleLaserReplyMessage( data, returnlength ) != 0 )
				{
					string mess =  "No valid laser reply";
					ReportProcessInfo(mess);
					throw new Exception(mess);
				}
				string replyText =  "laser set done.";
                ReportProcessInfo(replyText);
			}
			catch (SocketException e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Reads one packed word from the device and splits it into a count and an rpm value.
		/// </summary>
		private void SendRpmReadPacket( int level, ref int count, ref int rpm )
		{
			byte[] start;

			int packetlength;
			int returnlength;
			string mess;
			int rpmover;
			double time;

			start = new byte[100];

            client.ReceiveTimeout = TIMEOUT;

			// rpmover starts at 0 so the arithmetic below has a defined input if the handler
			// leaves it unchanged.
			rpmover=0;
			try
			{	
				ReportProcessInfo( "Sending rpm read." );

				m_tm.CreateRpmReadRequestMessage( ref start, out packetlength, level );

				client.Send( start, packetlength, SocketFlags.None );

				try
				{
					returnlength = client.Receive( data, SocketFlags.None);

				}
				catch (SocketException e)
				{
					mess = "No rpm read sent.";
					ReportProcessInfo(mess);
					throw new Exception(mess+e.Message);
				}

				if ( m_tm.HandleRpmReadReplyMessage( data, returnlength, ref rpmover ) != 0 )
				{
					mess = "No rpm read message reply";
					ReportProcessInfo(mess);
					throw new Exception(mess);
				}
				// Only the low 24 bits feed the rpm formula: rpm = 60 / (bits / 16384000). For
				// example, with 163840 in those bits the time is 0.01, its inverse is 100, and
				// times 60 gives rpm 6000.
				time = (double)(rpmover & 0xffffff);
				time *= 1d/16384000D;
				time = 1/time;
				time *= 60;
				rpm = (int)time;
				// The count is the top 8 bits of the same word; with 0x05028000 the count is 5 and
				// the low 24 bits are 163840.
				count = rpmover >> 24;
			}
			catch (SocketException e)
			{
				throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// Reads the temperature sensor; rc and temp both come from the reply handler.
		/// </summary>
		private void SendMLXReadPacket( ref int rc, ref float temp )
		{
			byte[] start;

			int packetlength;

			start = new byte[100];
			client.ReceiveTimeout = TIMEOUT;

			try
			{	
				ReportProcessInfo("Sending mlx read.");

				m_tm.CreateMLX90614ReadRequestMessage( ref start, out packetlength );

				client.Send( start, packetlength, SocketFlags.None );
				int returnlength;

				try
				{
					returnlength = client.Receive( data, SocketFlags.None);

				} catch (SocketException e)
				{
					string mess = "No mlx read sent.";
					ReportProcessInfo(mess);
					throw new Exception(mess+e.Message);
				}

				// A non-zero result from the handler raises an exception even if rc and temp were
				// already written.
				if ( m_tm.HandleMLX90614ReadReplyMessage( data, returnlength, ref rc, ref temp ) != 0 )
				{
					string mess =  "No mlx read message reply";
					ReportProcessInfo(mess);
					throw new Exception(mess);
				}
			}
			catch (SocketException e)
			{
				throw new Exception(e.Message);
			}
		}

        /// <summary>
        /// Shared by ReadAnalogMode and ReadVersions; all six out values come from one version
        /// reply.
        /// </summary>
        private void SendVersionReadPacket(ref int version, ref int fpga, ref int kernel, ref long PCBId, ref int PCBIssue, ref int AnalogStatus)
        {
            byte[] start;

            int packetlength;

            start = new byte[100];
            client.ReceiveTimeout = TIMEOUT;

            try
            {
                ReportProcessInfo("Sending version read.");

                m_tm.CreateVersionRequestMessage(ref start, out packetlength);

                client.Send(start, packetlength, SocketFlags.None);
                int returnlength;

                try
                {
                    returnlength = client.Receive(data, SocketFlags.None);

                }
                catch (SocketException e)
                {
                    string mess = "No version read sent.";
                    ReportProcessInfo(mess);
                    throw new Exception(mess + e.Message);
                }

                // The handler fills the six fields by reference; a non-zero result means the reply
                // was not accepted.
                if (m_tm.HandleVersionAckMessage(data, returnlength, ref version,
                    ref fpga, ref kernel, ref PCBId, ref PCBIssue, ref AnalogStatus) != 0)
                {
                    string mess = "No version read message reply";
                    ReportProcessInfo(mess);
                    throw new Exception(mess);
                }
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
        }
		
		/// <summary>
		/// Thread entry point; any exception that RMSReadLoop lets out ends the thread here.
		/// </summary>
		private void ThreadWork( )
		{			
			RMSReadLoop();
		}

		/// <summary>
		/// Blocks the caller until the polling thread signals it has stopped or is no longer alive;
		/// it does nothing if the thread is not running.
		/// </summary>
		public void StopThread()
		{
            if (m_SyncThread != null && m_SyncThread.IsAlive)
            {
                // The loop sees this at its next 200 ms wait, or after the read that is in
                // progress finishes or times out.
                m_EventStopThread.Set();
                while (m_SyncThread.IsAlive)
                {
                    ManualResetEvent[] lstm = { m_EventThreadStopped };
                    // Waits in 100 ms slices so the loop below can keep the UI message pump going.
                    if (WaitHandle.WaitAll(lstm, 100, true))
                    {
                        break;
                    }
                    // Processing Windows Forms messages between waits keeps a UI caller
                    // responsive, and lets UI work that the callbacks wait on make progress.
                    Application.DoEvents();
                }
            }
		}

		/// <summary>
		/// Starts one polling run; call StopThread before calling this again, because starting
		/// while the thread is still alive would make Start throw.
		/// </summary>
		public void StartThread()
		{
            // Both events are manual-reset, so they must be cleared before each run. Otherwise a
            // stop signal from an earlier run would end the loop at once. StopThread returns on the
            // stopped event, when the thread may still be finishing: it is waited for first.
            if (m_EventThreadStopped.WaitOne(0))
                m_SyncThread.Join();
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset();

			// A Thread object can be started only once, so a finished thread is replaced by a new
			// one before starting.
			if (m_SyncThread.ThreadState != ThreadState.Unstarted && !m_SyncThread.IsAlive)
			{
				m_SyncThread = new Thread(new ThreadStart(ThreadWork));
				m_SyncThread.Name = "RMS Read Thread";
			}
			m_SyncThread.Start();
		}

		private void ReportProcessInfo( string s )
		{
		}

		public void MeasurementThreadFinished( string msg, int code )
		{
		}

		public void MeasurementUpdateStatus( object obj )
		{
		}

		public void ThreadFinished( string msg, int code )
		{
		}

        public void UpdateStatus(string msg)
		{
		}

		public void UpdateProgressBar(int value)
		{
		}

		public void SetupProgressBar(int min, int max, int value)
		{
		}

		// MAIN MEASUREMENT THREAD CONTROL

        public ThreadState p_ThreadState
		{
			get
			{
				// This reports the state of the single polling thread. RMSRead checks whether that
				// thread is alive to pick the cached value.
				return m_SyncThread.ThreadState;
			}
		}

        #region Accessor methods

        /// <summary>
        /// Status delegate, bound to UpdateStatus by default.
        /// </summary>
        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            set { m_DelegateUpdateStatus = value; }
            get { return m_DelegateUpdateStatus; }
        }

        /// <summary>
        /// Called once per poll on the polling thread with an RMSResult holding the new value.
        /// </summary>
        public DelegateMeasurementUpdateStatus p_DelegateMeasurementUpdateStatus
        {
            set { m_DelegateMeasurementUpdateStatus = value; }
            get { return m_DelegateMeasurementUpdateStatus; }
        }

        /// <summary>
        /// Called once on the polling thread with "done" and 0 when the loop exits.
        /// </summary>
        public DelegateMeasurementThreadFinished p_DelegateMeasurementThreadFinished
        {
            set { m_DelegateMeasurementThreadFinished = value; }
            get { return m_DelegateMeasurementThreadFinished; }
        }

        /// <summary>
        /// The loop and StopThread read the field each time they use it, so a replacement event is
        /// used from their next access on.
        /// </summary>
        public ManualResetEvent p_EventStopThread
        {
            set { m_EventStopThread = value; }
            get { return m_EventStopThread; }
        }

        public ManualResetEvent p_EventThreadStopped
        {
            set { m_EventThreadStopped = value; }
            get { return m_EventThreadStopped; }
        }

        /// <summary>
        /// Set this to true to keep client connected across several request methods;
        /// CloseConnection then leaves it open.
        /// </summary>
        public bool p_LeaveConnectionOpen
        {
            set { m_LeaveConnectionOpen = value; }
            get { return m_LeaveConnectionOpen; }
        }

        #endregion

        /// <summary>
        /// Channel numbers for ReadDCADC; each is 32 plus a low index, so Sensor2A is 33 and
        /// Sensor3R is 53.
        /// </summary>
        public enum DCADCChannel
        {
            /// <summary>
            /// Sensor2 values use low indices 1 to 5 and Sensor3 values use 17 to 21, giving 33 to
            /// 37 and 49 to 53.
            /// </summary>
            Sensor2A = ( 1 << 5 ) + 1,
            Sensor2B = ( 1 << 5 ) + 2,
            Sensor2R = ( 1 << 5 ) + 5,
            Sensor2SDA = ( 1 << 5 ) + 3,
            Sensor2SCK = ( 1 << 5 ) + 4,
            Sensor3A = ( 1 << 5 ) + 17,
            Sensor3B = ( 1 << 5 ) + 18,
            Sensor3R = ( 1 << 5 ) + 21,
            Sensor3SDA = ( 1 << 5 ) + 19,
            Sensor3SCK = ( 1 << 5 ) + 20
        }
	}
}
