/*
 * Sends a list of text commands over a serial port and checks each reply against the command's
 * accepted and rejected substrings. Commands go out through the RS485 object opened by OpenPort,
 * in the order they were added with AddCommand. Run transmits each command and polls for reply
 * fragments every RXSLEEPTIME ms into a buffer. It judges the buffer after a silence or near the
 * deadline. Progress goes to the status delegate and the logger, and a stop event lets another
 * thread cancel between ticks.
 */
using SDT270SerialCommunication.SDT270SerialCom.Model;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SDT270SerialCommunication.SDT270SerialCom
{
    public class SerialAction
    {
        #region Public Properties
        /// <summary>
        /// Must be set before Run, which calls it without a null check for every command and every
        /// reported error.
        /// </summary>
        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            get { return m_DelegateUpdateStatus; }
            set { m_DelegateUpdateStatus = value; }
        }

        /// <summary>
        /// Optional. Run polls it once per receive tick, and when it is signaled Run sets
        /// p_EventThreadStopped and aborts with a "User cancelled." exception.
        /// </summary>
        public ManualResetEvent p_EventStopThread
        {
            get { return m_EventStopThread; }
            set { m_EventStopThread = value; }
        }

        /// <summary>
        /// Run signals this to acknowledge a cancel, so it must be assigned whenever
        /// p_EventStopThread is.
        /// </summary>
        public ManualResetEvent p_EventThreadStopped
        {
            get { return m_EventThreadStopped; }
            set { m_EventThreadStopped = value; }
        }
        #endregion
        #region Constructor, Destructor, Initialization

        /// <summary>
        /// RXBUFFER_SIZE holds one command's whole reply and PARTIAL_RXBUFFER_SIZE is the buffer
        /// for one read. RXSLEEPTIME is the poll tick in ms, and all reply timing counts in it.
        /// </summary>
        private const int RXBUFFER_SIZE = 20480;
        private const int PARTIAL_RXBUFFER_SIZE = 5120;
        private const int RXSLEEPTIME = 100;

        private RS485 m_rscom;
        private List<SerialCommand> m_commandList;
        private bool m_loop;
        private PortState m_PortState;
        private DelegateUpdateStatus m_DelegateUpdateStatus;
        private string m_serialPort;
        private ManualResetEvent m_EventStopThread;
        private ManualResetEvent m_EventThreadStopped;
        public SerialAction(string serialPort)
        {
            m_serialPort = serialPort;

            m_rscom = new RS485(false);
            m_commandList = new List<SerialCommand>();
        }
        #endregion

        public void AddCommand(SerialCommand command)
        {           
            m_commandList.Add(command);
        }

        public void ClearCommands()
        {
            m_commandList.Clear();
        }

        /// <summary>
        /// ASCII encoding, so characters outside 0 to 127 are sent as '?'.
        /// </summary>
        public static byte[] StrToByteArray(string str)
        {
            System.Text.ASCIIEncoding encoding = new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }

        /// <summary>
        /// The baud rate is fixed at 115200. A result of 0 means success and marks the port Opened;
        /// any other code is logged and returned to the caller.
        /// </summary>
        public int OpenPort(string port)
        {
            SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Opening port {0}.", port), SingletonLogger.Logger.Log.Level.Info);
            
            int result = m_rscom.OpenPort(port, 115200);
            if (result == 0)
            {
                m_PortState = PortState.Opened;
                return result;
            }
            SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Error opening port {0} (already in use?).", port), SingletonLogger.Logger.Log.Level.Info);
            return result;
        }

        public void ClosePort()
        {
            SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Closing port."), SingletonLogger.Logger.Log.Level.Info);
            // The state changes only when the close call returns 0.
            if (m_rscom.ClosePort() == 0)
            {
                m_PortState = PortState.Closed;
            }
        }

        public void Run()
        {
            try
            {
                foreach (var command in m_commandList)
                {
                    try
                    {
                        m_DelegateUpdateStatus("Executing command: " + command.p_Command);
                        m_rscom.TransmitPacket(StrToByteArray(command.p_Command));

                        // Fresh buffers for each command keep the previous reply out of this
                        // command's match.
                        byte[] expectedResponse = new byte[RXBUFFER_SIZE];
                        byte[] receivedPartResponse = new byte[PARTIAL_RXBUFFER_SIZE];
                        int transmitIndex = 0;
                        int tickCount = 0;
                        int charGap = 0;

                        bool receiveAll = true;
                        while (receiveAll)
                        {
                            // A return of 0 means a fragment arrived. Otherwise the collected
                            // reply is judged once the silence exceeds p_MaxTimeBetweenChars or
                            // the deadline is one tick away. Example with p_MaxTimeBetweenChars
                            // 300: charGap is 100, 200, 300 and 400 on the silent ticks after a
                            // fragment, so the judgement runs on the fourth tick and on every
                            // silent tick after it.
                            int result = m_rscom.ReceiveUnsizedPacket(ref receivedPartResponse);
                            if (result == 0)
                            {
                                // Appends the fragment after earlier ones, and resetting charGap
                                // below restarts the silence count.
                                Array.Copy(receivedPartResponse, 0, expectedResponse, transmitIndex, receivedPartResponse.Length);
                                transmitIndex = transmitIndex + receivedPartResponse.Length;

                                string tmp = new System.Text.ASCIIEncoding().GetString(receivedPartResponse);

                                SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Received partial reply ({0}) for command ({1}).", tmp, command.p_Command), SingletonLogger.Logger.Log.Level.Info);
                                charGap = 0;
                            }
                            else if (((result != 0) && (charGap > command.p_MaxTimeBetweenChars)) ||
                                (tickCount * RXSLEEPTIME >= (command.p_MaxTimeReply - RXSLEEPTIME)))
                            {
                                // Log state
                                string tmp = new System.Text.ASCIIEncoding().GetString(expectedResponse);
                                SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Received ({0}) for command ({1}).", tmp, command.p_Command), SingletonLogger.Logger.Log.Level.Info);

                                // Check for expected answer
                                foreach (var badReply in command.p_BadReply)
                                {
                                    // Rejected strings are tested first, so a reply holding both a
                                    // rejected and an accepted string fails. Both tests are
                                    // case-insensitive substring searches over the whole buffer.
                                    if (tmp.ToLower().Contains(badReply.ToLower()) == true)
                                    {
                                        command.p_Ack = false;
                                        throw new Exception(String.Format("Bad reply ({0}) for command ({1}).", tmp, command.p_Command));
                                    }
                                }
                                foreach (var reply in command.p_Reply)
                                {
                                    if (tmp.ToLower().Contains(reply.ToLower()) == true)
                                    {
                                        command.p_Ack = true;
                                        // Ends the loop, but the sleep, the time limit and the
                                        // cancel check below still run once more.
                                        receiveAll = false;
                                        break;
                                    }
                                }
                                // With p_MaxTimeReply 1000 this holds from tickCount 9 (900 >=
                                // 900), so a reply that still lacks a match fails there instead of
                                // waiting longer.
                                if (receiveAll && (tickCount * RXSLEEPTIME >= (command.p_MaxTimeReply - RXSLEEPTIME)))
                                {
                                    throw new Exception(String.Format("No correct reply ({0}) for command ({1}).", tmp, command.p_Command));
                                }
                            }

                            // Take a delay
                            Thread.Sleep(RXSLEEPTIME);
                            charGap += RXSLEEPTIME;
                            SingletonLogger.Logger.Log.Instance.LogMsg(String.Format("Slept Tick ({0}) ms (slept {1}, total {2}).", RXSLEEPTIME, charGap, tickCount * RXSLEEPTIME), SingletonLogger.Logger.Log.Level.Info);
                            tickCount++;

                            // With p_MaxTimeReply 1000 this throws once tickCount reaches 11. That
                            // happens when fragments kept arriving, so the judgement was skipped.
                            if (tickCount * RXSLEEPTIME > command.p_MaxTimeReply)
                            {
                                throw new Exception(String.Format("Command maximum reply time exceeded."));
                            }

                            // Check user
                            if (p_EventStopThread != null)
                            {
                                // A zero timeout polls the event without blocking.
                                if (p_EventStopThread.WaitOne(0, false))
                                {
                                    p_EventThreadStopped.Set();

                                    throw new Exception("User cancelled.");
                                }
                            }

                        }

                    }
                    catch (Exception ex)
                    {
                        // Port library errors and a user cancel always propagate, whatever p_loop says.
                        if ((ex.Source == "PortController.NET") || ((p_EventStopThread != null) && p_EventStopThread.WaitOne(0, false)))
                        {
                            throw ex;
                        }

                        // Without p_loop the error goes to the outer catch, which ends Run. With
                        // p_loop the error is only reported and the next command is tried.
                        if (m_loop == false)
                        {
                            throw ex;
                        }
                        else
                        {
                            m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                        }
                    }
                    // In loop mode the commands act as alternatives, and the first acknowledged
                    // one ends Run. Without it every command must be acknowledged in turn.
                    if ((command.p_Ack == true) && (m_loop == true))
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every error leaving Run, a cancel included, is logged at Error level, reported
                // through the status delegate and rethrown to the caller.
                SingletonLogger.Logger.Log.Instance.LogMsg(ex.Message, SingletonLogger.Logger.Log.Level.Error);
                m_DelegateUpdateStatus(String.Format("Exception: {0}", ex.Message));
                throw ex;
            }
        }

        public bool p_loop
        {
            get { return m_loop; }
            set { m_loop = value; }
        }

        public StringCollection AvailableSystemPorts
        {
            get
            {
                return m_rscom.AvailableSystemPorts;
            }
        }
        public enum PortState
        {
            Closed,
            Opened
        }

    }
}
