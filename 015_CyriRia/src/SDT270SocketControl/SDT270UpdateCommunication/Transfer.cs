/*
 * Drives the device's update server over TCP: it keeps a list of TransferInfo jobs and, in Run,
 * executes each one on a freshly opened socket as a fixed sequence of send-then-receive exchanges
 * whose messages are built and checked by DigitalMessages. Every reply is read into the shared
 * data buffer, and a non-zero result from a Handle method or a receive timeout becomes an
 * Exception that ends the run. Run records the outcome in m_result and m_resultString, reports
 * progress through the status delegate and ends by calling the finished delegate and setting the
 * thread-stopped event, all of which the owner must assign first. SetTimeDate, UploadKey and
 * GetVersion open and close their own connection outside Run and report only through the log, but
 * they share the client and data fields with it.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SingletonLogger.Logger;
using CyriRia.SDT270SocketControl.Synchronisation.Base;

namespace CyriRia.SDT270SocketControl.SDT270UpdateCommunication
{
    internal class Transfer
    {
        #region delegates/events

        // Event declarations
        private ManualResetEvent m_EventStopThread;
        private ManualResetEvent m_EventThreadStopped;

        // Delegate declarations
        private DelegateSetupProgressBar m_DelegateSetupProgressBar;
        private DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        private DelegateUpdateStatus m_DelegateUpdateStatus;
        private DelegateThreadFinished m_DelegateThreadFinished;

        #endregion

        #region declarations
        /// <summary>
        /// 0 means no failure so far in the current Run; -100 marks a job or connection failure and
        /// -1 a failure of the final close in Run.
        /// </summary>
        private int m_result;
        private string m_resultString;

        /// <summary>
        /// Socket of the current exchange; OpenConnection replaces it each time and every device
        /// method uses it, so only one exchange can be in progress per instance.
        /// </summary>
        private Socket client;

        private DigitalMessages m_tm;

        /// <summary>
        /// Jobs in the order they were added; Run processes them first to last and does not remove
        /// them.
        /// </summary>
        private ArrayList m_filelist;

        private int m_REMOTEPORT = 3491;
        /// <summary>
        /// Shared receive buffer: each Receive writes up to 1024 bytes here and the Handle methods
        /// read the first n of them.
        /// </summary>
        private byte[] data = new byte[1024];

        /// <summary>
        /// Both constructors overwrite this with their argument.
        /// </summary>
        private string m_ipAddress = "192.168.200.1";// default
        #endregion

        #region construction
        public Transfer(string ipAddress)
        {
            m_tm = new DigitalMessages();
            m_ipAddress = ipAddress;
            m_filelist = new ArrayList();
        }

        /// <summary>
        /// Same as the one-argument constructor apart from selecting port 3493 when backupChannel
        /// is true.
        /// </summary>
        public Transfer(string ipAddress, Boolean backupChannel)
        {
            if (backupChannel)
            {
                m_REMOTEPORT = 3493;
            }
            m_tm = new DigitalMessages();
            m_ipAddress = ipAddress;
            m_filelist = new ArrayList();
        }
        #endregion

        #region control functions
        /// <summary>
        /// Only the process name is stored, in the local-path slot, which Run passes to
        /// StopProcess.
        /// </summary>
        public void AddStopProcess(string procesName)
        {
            TransferInfo t = new TransferInfo(
                procesName,
                null,
                0,
                TransferInfo.Direction.StopProcess);

            m_filelist.Add(t);
        }

        /// <summary>
        /// The command text is stored in the local-path slot, which Run passes to RunCommand.
        /// </summary>
        public void AddCommand(string commandName)
        {
            TransferInfo t = new TransferInfo(
                commandName,
                null,
                0,
                TransferInfo.Direction.Command);

            m_filelist.Add(t);
        }

        public void AddCopyTask(string localFile, string remoteFile)
        {
            TransferInfo t = new TransferInfo(
                localFile,
                remoteFile,
                0,
                TransferInfo.Direction.Copy);

            m_filelist.Add(t);
        }

        public void ClearFiles()
        {
            m_filelist.Clear();
        }
        #endregion

        #region processing thread
        public void Run()
        {
            // Reset so a failure code from an earlier run does not mark this one failed.
            m_result = 0;

            try
            {
                Log.Instance.LogMsg(String.Format(
                    "{0} actions in this Run() session.",
                    m_filelist.Count), Log.Level.Trivial);

                // An exception from any job jumps to the catch below and skips the remaining jobs;
                // with three jobs and a failed copy in the second, the third never runs and
                // m_result ends as -100.
                foreach (TransferInfo t in m_filelist)
                {
                    //must reopen a connection for each command
                    OpenConnection(m_ipAddress);
                    switch (t.p_direction)
                    {
                        case TransferInfo.Direction.StopProcess:
                            ReportProcessInfo(String.Format(
                                "stopping proces {0}",
                                t.p_localPath));
                            StopProcess(t.p_localPath);
                            break;
                        case TransferInfo.Direction.Copy: // upload
                            ReportProcessInfo(String.Format(
                                "copy file {0} to {1}",
                                t.p_localPath,
                                t.p_remotePath));
                            CopyFile(t.p_localPath, t.p_remotePath);
                            break;
                        case TransferInfo.Direction.Command:
                            ReportProcessInfo(String.Format(
                                "running command {0}",
                                t.p_localPath));
                            RunCommand(t.p_localPath);
                            break;
                    }
                    CloseConnection();

                    // A zero timeout makes this a poll, so a stop request is seen only after the
                    // current job's connection is closed; cancelling leaves m_result at 0, so a
                    // cancelled run still reports "Finished successfully.".
                    if (m_EventStopThread.WaitOne(0, true))
                    {
                        ReportProcessInfo("User request to cancel transfer.");
                        break;
                    }
                }
            }
            catch (Exception x)
            {
                // The stored message is the one the failing method wrapped, such as "Could not
                // connect to SDT270:" followed by the socket error text from OpenConnection.
                m_result = -100;
                m_resultString = x.Message;

                ReportProcessInfo(x.Message);

                Log.Instance.LogMsg("Transfer error: " + x.Message, Log.Level.Errors);

            }
            finally
            {
                // Closes the socket a failing job left open; after a normal pass the last socket
                // was already closed in the loop and CloseConnection runs on it again.
                try
                { CloseConnection(); }
                catch (Exception r)
                {
                    ReportProcessInfo(r.Message);

                    // The event is set and the code becomes -1 before rethrowing; the inner
                    // finally still runs, so the finished delegate is called with -1 and the event
                    // is set again before the exception leaves Run.
                    m_EventThreadStopped.Set();

                    m_result = -1;
                    m_resultString = r.Message;

                    throw new Exception(r.Message);
                }
                finally
                {
                    // The code passed is m_result, so the receiver sees 0, -100 or -1; with an
                    // empty job list the loop never runs and this branch reports success with 0.
                    if (m_result == 0)
                    {
                        m_DelegateThreadFinished(
                            "Finished successfully.",
                            m_result);

                        // fire event: done successful
                        m_EventThreadStopped.Set();
                    }
                    else
                    {
                        m_DelegateThreadFinished(
                            "Finished not successful.",
                            m_result);

                        // fire event: done not successful
                        m_EventThreadStopped.Set();
                    }
                }
            }
        }
        #endregion
        //-----------------------------------------------------------

        #region connection timing methods

        private void OpenConnection(string ipAddress)
        {
            // Create a TCP/IP  socket.
            client = new Socket(AddressFamily.InterNetwork,
                SocketType.Stream, ProtocolType.Tcp);

            Log.Instance.LogMsg("Connecting..", Log.Level.Trivial);

            // Open connection
            try
            {
                // IPAddress.Parse accepts only a literal address, not a host name, and its
                // FormatException is not caught here, so it reaches the caller unwrapped.
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse(ipAddress),
                    m_REMOTEPORT);
                client.Connect(ep);

                Log.Instance.LogMsg("Connected to SDT270.", Log.Level.Trivial);
            }
            catch (SocketException e)
            {
                // The wrapped exception is a plain Exception, so the SocketException catches in
                // the calling device methods do not see it; Run's general catch does.
                m_resultString = e.Message;
                m_result = -100;
                client.Close(); // Cleanup
                throw new Exception("Could not connect to SDT270:\r\n" + e.Message);
            }
        }

        private void CloseConnection()
        {
            // client is null only before the first OpenConnection on this instance; afterwards it
            // keeps the last socket, even once closed.
            if (client == null)
                return;

            try
            {
                // A SocketException from Disconnect is only logged and control still reaches Close
                // below; for any other failure the socket is closed in the catch and Close below
                // runs on it again.
                if (client.Connected)
                {
                    Log.Instance.LogMsg(String.Format(
                        "Client still connected, disconnecting.",
                        new object[0]), Log.Level.Trivial);

                    try
                    {
                        client.Disconnect(false);
                    }
                    catch (SocketException e)
                    {
                        Log.Instance.LogMsg(String.Format(
                            "Failed to Disconnect." + e.Message,
                            new object[0]), Log.Level.Trivial);

                        Log.Instance.LogMsg(String.Format(
                            "Failed to Disconnect. Error code = " + e.ErrorCode.ToString(),
                            new object[0]), Log.Level.Trivial);

                        Log.Instance.LogMsg(String.Format(
                            "Failed to Disconnect. Native error code = " + e.NativeErrorCode.ToString(),
                            new object[0]), Log.Level.Trivial);

                        Log.Instance.LogMsg(String.Format(
                            "Failed to Disconnect. Socket error code = " + e.SocketErrorCode.ToString(),
                            new object[0]), Log.Level.Trivial);
                    }
                    catch (Exception x)
                    {
                        Log.Instance.LogMsg(String.Format(
                            "Failed to Disconnect." + x.Message,
                            new object[0]), Log.Level.Trivial);

                        client.Close();
                    }
                }

                Log.Instance.LogMsg(String.Format(
                    "Closing connection.",
                    new object[0]), Log.Level.Trivial);

                client.Close();

            }
            catch (SocketException e)
            {
                Log.Instance.LogMsg("Could not close connection:\r\n" + e.Message, Log.Level.Errors);
                throw new Exception("Could not close connection:\r\n" + e.Message);
            }
        }
        #endregion
        //-----------------------------------------------

        //-----------------------------------------------

        #region device control methods
        public void StopProcess(string processname)
        {
            Byte[] sData = new Byte[100];

            // The 100 ms limit applies to each Receive below; a reply arriving later raises a
            // SocketException that is reported as a missing ack.
            client.ReceiveTimeout = 100;

            try
            {
                // Send ProcessRequestMessage
                ReportProcessInfo("Sending request to process status.");

                int n;
                // n first carries the length of the built message to send and is then overwritten
                // with the number of bytes received, which the Handle method takes as the reply
                // length.
                m_tm.CreateProcessRequestMessage(ref sData, out n);
                client.Send(sData, n, 0);

                //Receive ProcessRequestAckMessage
                try { n = client.Receive(data); }
                catch (SocketException e)
                {
                    string msg3String = "No process status request ack message received. " + e.Message;
                    ReportProcessInfo(msg3String);

                    throw new Exception(msg3String);

                }
                // A non-zero result means the reply was not the expected ack, so the stop request
                // is never sent and the job fails.
                if (m_tm.HandleProcessRequestAckMessage(data, n) != 0)
                {
                    string msg4String = "No process status request ack message, process does not run.";
                    ReportProcessInfo(msg4String);

                    throw new Exception(msg4String);
                }

                // Send ProcessStopMessage
                ReportProcessInfo("Sending request to stop process.");

                m_tm.CreateProcessStopMessage(processname, ref sData, out n);
                client.Send(sData, n, 0);

                //Receive ProcessStopAckMessage
                try { n = client.Receive(data); }
                catch (SocketException e)
                {
                    string msg3String = "No process request ack message received. " + e.Message;

                    ReportProcessInfo(msg3String);

                    throw new Exception(msg3String);
                }
                if (m_tm.HandleProcessStopAckMessage(data, n) != 0)
                {
                    string msg4String = "No process stop request ack message, process not stopped.";

                    ReportProcessInfo(msg4String);

                    throw new Exception(msg4String);
                }
            }
            catch (SocketException e)
            {
                Log.Instance.LogMsg("socket exception: " + e.Message, Log.Level.Errors);
                throw new Exception("socket exception: " + e.Message);
            }
        }

        // This function sends a file copy command with the file size, file name in the x.dat file and its size to the 
        // update server. The update server (TCP Thread) will then start a receive file thread to proceed the file copying.
        public void CopyFile(string old_targetname, string new_targetname)
        {
            // Four exchanges follow on one connection, each waiting for its ack before the next is
            // sent: copy request, source name, target name and copy command.
            Byte[] sData = new Byte[100];

            //TimeOut for COPY
            client.ReceiveTimeout = 100;

            try
            {
                //Send FileCopyMessage
                //FileCopyMessage includes the filesize of the x.dat file
                int n;
                m_tm.CreateFileCopyMessage(ref sData, out n);
                client.Send(sData, n, 0);

                //Receive FileCopyAckMessage
                string msgString;
                try { n = client.Receive(data); }
                catch (SocketException e)
                {
                    msgString = "No file copy ack message received: " + e.Message;

                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }
                if (m_tm.HandleFileCopyAckMessage(data, n) != 0)
                {
                    msgString = "No file copy ack message";
                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }

                // Till This point the update server is also sending and waiting for reply in the file copy processing
                //  ---> BEGIN of file copy preperations by the update server
                //       a) Receive source file message, save the x.dat file, create a target file
                //       b) Receive target file message, start the file copying process
                // <--- END of file copy preperations

                // Send source file message
                m_tm.CreateSourceFileMessage(old_targetname, ref sData, out n);
                client.Send(sData, n, 0);

                //Receive source file ack message
                try { n = client.Receive(data); }
                catch (SocketException e)
                {
                    msgString = "No file copy ack message received: " + e.Message;
                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }
                if (m_tm.HandleSourceFileAckMessage(data, n) != 0)
                {
                    msgString = "No file copy ack message ";
                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }

                //Send target file message
                m_tm.CreateTargetFileMessage(new_targetname, ref sData, out n);
                client.Send(sData, n, 0);

                //Receive target file ack message
                try { n = client.Receive(data); }
                catch (SocketException e)
                {
                    msgString = "No file copy ack message received: " + e.Message;
                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }
                if (m_tm.HandleTargetFileAckMessage(data, n) != 0)
                {
                    msgString = "No file copy ack message";
                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }

                msgString = "Waiting for file copy acknowledgement";
                ReportProcessInfo(msgString);

                //Time-out reading the copyAck from the server. This takes longer
                client.ReceiveTimeout = 5000;

                //Send CopyCmdMessage
                // Updateserver will indicate with CopyCmdAckMessage when the copying process is finished.
                // Problem hier is dat de update server de x.dat file open heeft en 
                //   de target alleen copieeren kan als het x.dat file weer wordt geclosed
                //   Deze sluit hij uit eigen beweging als het file is overgekomen
                m_tm.CreateCopyCmdMessage(ref sData, out n);
                client.Send(sData, n, 0);

                //Receive CopyCmdAckMessage
                try
                { n = client.Receive(data); }
                catch (SocketException ex)
                {
                    msgString = "No file copy cmd ack message received: " + ex.Message;
                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }

                // Validate reply
                int error;
                // error keeps the value returned by HandleCopyCmdAckMessage so the message names
                // it; a return of 3 gives "Copy cmd ack message error 3".
                if ((error = m_tm.HandleCopyCmdAckMessage(data, n)) != 0)
                {
                    msgString = "Copy cmd ack message error " + error.ToString();
                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }

                ReportProcessInfo("File copied.");
                // When called from Run this socket is closed right after the job and the next job
                // opens a new one, so neither this timeout nor the 5000 above carries over to
                // later jobs.
                client.ReceiveTimeout = 1000;
            }
            catch (SocketException e)
            {
                ReportProcessInfo(e.Message);
                throw new Exception(e.Message);
            }
        }

        public void RunCommand(string command)
        {
            Byte[] sData = new Byte[100];

            // Same pattern as StopProcess: a request and its ack open the exchange before the
            // command itself is sent.
            client.ReceiveTimeout = 100;

            try
            {
                // Send RunCmdRequestMessage
                int n;
                m_tm.CreateRunCmdRequestMessage(ref sData, out n);
                client.Send(sData, n, 0);

                //Receive RunCmdRequestAckMessage
                try { n = client.Receive(data); }
                catch (SocketException)
                {
                    string msgString = "No run command request ack message received";
                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }
                if (m_tm.HandleRunCmdRequestAckMessage(data, n) != 0)
                {
                    string msgString = "Bad run command request ack message";
                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }

                //Send RunCmdMessage
                m_tm.CreateRunCmdMessage(command, ref sData, out n);
                client.Send(sData, n, 0);

                //Receive RunCmdAckMessage
                try { n = client.Receive(data); }
                catch (SocketException)
                {
                    string msgsString = "No run command ack message received";
                    ReportProcessInfo(msgsString);

                    throw new Exception(msgsString);
                }
                // A zero result is taken as acceptance; no further reply is read, so nothing about
                // the command's outcome reaches the caller.
                if (m_tm.HandleRunCmdAckMessage(data, n) != 0)
                {
                    string msgString = "No run command stop ack message";
                    ReportProcessInfo(msgString);

                    throw new Exception(msgString);
                }

                Log.Instance.LogMsg(String.Format(
                    "Running command '{0}' on remote target.",
                    command), Log.Level.Trivial);
            }
            catch (SocketException e)
            {
                ReportProcessInfo(e.Message);
                throw new Exception(e.Message);
            }
        }

        public void SetTimeDate(DateTime time)
        {
            Byte[] sData = new Byte[100];
            try
            {
                Log.Instance.LogMsg("SetTimeDate: opening connection to " + m_ipAddress, Log.Level.Trivial);
                // A failed connect throws a plain Exception that bypasses the SocketException
                // catch below; the finally still calls CloseConnection on the socket
                // OpenConnection already closed.
                OpenConnection(m_ipAddress);

                //TimeOut for datetime setting
                client.ReceiveTimeout = 100;

                // Send Message
                Log.Instance.LogMsg("Sending request to update time.", Log.Level.Trivial);
                int n;
                m_tm.CreateSetTimeDateMessage(time, ref sData, out n);
                client.Send(sData, n, 0);

                //Receive SetTimeAckMessage
                try
                { n = client.Receive(data); }
                catch (SocketException e)
                {
                    // A receive timeout or other socket error on the reply returns normally after
                    // a warning, so a device without support for this message does not fail the
                    // caller; the finally still closes the connection.
                    Log.Instance.LogMsg("Allowed exception if device doesn't support this command yet: No time message reply received" + e.Message, Log.Level.Warning);
                    return;                    
                }
                if (m_tm.HandleTimeAckMessage(data, n) != 0)
                {
                    string msgString;
                    msgString = "No acknowledge from time set message, clock not set";
                    Log.Instance.LogMsg(msgString, Log.Level.Errors);
                    throw new Exception(msgString);
                }
                Log.Instance.LogMsg("Got time set ack message.", Log.Level.Trivial);
            }
            catch (SocketException e)
            {
                // Only SocketExceptions from Send reach this catch, and they are reported as a
                // connect failure.
                Log.Instance.LogMsg("Socket exception: " + e.Message, Log.Level.Errors);
                throw new Exception("Could not connect to device.");
            }
            finally
            {
                Log.Instance.LogMsg("SetTimeDate: closing connection.", Log.Level.Trivial);
                CloseConnection();
            }
        }

        public void UploadKey(byte[] key, ref string replyMsg, ref int replyCode)
        {
            Byte[] sData = new Byte[100];

            // The connect happens before the try, so a failed connect skips the finally;
            // OpenConnection has already closed its socket in that case.
            OpenConnection(m_ipAddress);

            client.ReceiveTimeout = 100;

            try
            {
                // Send key size
                Log.Instance.LogMsg("Sending key to device", Log.Level.Trivial);

                int n;
                // The key length is announced and acknowledged before the key itself is sent.
                m_tm.CreateKeySizeUploadMessage(key.Length, ref sData, out n);
                client.Send(sData, n, 0);

                //Receive replay
                string msgString;
                try
                {
                    n = client.Receive(data);
                }
                catch (SocketException e)
                {
                    msgString = "No key size reply message received ";
                    Log.Instance.LogMsg(msgString, Log.Level.Errors);
                    throw new Exception(msgString + (e).Message);
                }
                if (m_tm.HandleKeySizeUploadReply(data, n) != 0)
                {
                    msgString = "No correct key size reply message ";
                    Log.Instance.LogMsg(msgString, Log.Level.Errors);
                    throw new Exception(msgString);
                }

                msgString = "Key reply size message successful.";
                Log.Instance.LogMsg(msgString, Log.Level.Trivial);

                // Send key
                Log.Instance.LogMsg("Sending key to device", Log.Level.Trivial);

                m_tm.CreateKeyUploadMessage(key, ref sData, out n);
                client.Send(sData, n, 0);


                //Receive replay
                try
                { n = client.Receive(data); }
                catch (SocketException e)
                {
                    msgString = "No key reply message received ";
                    Log.Instance.LogMsg(msgString, Log.Level.Errors);
                    throw new Exception(msgString + (e).Message);
                }
                // Fills replyMsg and replyCode from the device's answer; a zero return is accepted
                // here even when replyCode is non-zero, and SDT270UpdateController.UploadKey
                // judges the code.
                if (m_tm.HandleKeyReplyMessage(ref replyMsg, ref replyCode, data, n) != 0)
                {
                    msgString = "No correct key reply message ";
                    Log.Instance.LogMsg(msgString, Log.Level.Errors);
                    throw new Exception(msgString);
                }

                msgString = "Key reply message successful.";
                Log.Instance.LogMsg(msgString, Log.Level.Trivial);
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message); ;
            }
            finally
            {
                CloseConnection();
            }
        }

        public void GetVersion(ref int version)
        {
            Byte[] sData = new Byte[100];

            // Same layout as UploadKey: the connect comes before the try, followed by one request
            // and one reply.
            OpenConnection(m_ipAddress);

            client.ReceiveTimeout = 100;

            try
            {
                Log.Instance.LogMsg("Sending key to device", Log.Level.Trivial);
                int n;
                m_tm.CreateUpdateServerVersionReadMessage(ref sData, out n);
                client.Send(sData, n, 0);

                //Receive replay
                string msgString;
                try
                { n = client.Receive(data); }
                catch (SocketException e)
                {
                    msgString = "No updateserver version packet send";
                    Log.Instance.LogMsg(msgString, Log.Level.Errors);
                    throw new Exception(msgString + (e).Message);
                }
                // version is the caller's variable passed by ref, so this call overwrites it
                // before the non-zero check, and the caller sees that value even when GetVersion
                // then throws.
                if (m_tm.HandleUpdateServerVersionReadMessage(data, n, out version) != 0)
                {
                    msgString = "No correct read updateserver version reply message";
                    Log.Instance.LogMsg(msgString, Log.Level.Errors);
                    throw new Exception(msgString);
                }

                msgString = "Updateserver version message successful.";
                Log.Instance.LogMsg(msgString, Log.Level.Trivial);
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message); ;
            }
            finally
            {
                CloseConnection();
            }
        }

        #endregion

        //-----------------------------------------------
        // Functions to set report update status to OnSyncComplete and update the processbar
        #region protected members

        private void ReportProcessInfo(string s)
        {
            // Invoked without a null check, so p_DelegateUpdateStatus must be set before Run or
            // any job method; it runs on whichever thread calls this.
            m_DelegateUpdateStatus(s);
        }

        #endregion
        #region event handlers
        public void ThreadFinished(String msg, int code)
        { }
        public void UpdateStatus(String msg)
        { }
        public void UpdateProgressBar(int value)
        { }
        public void SetupProgressBar(int min, int max, int value)
        { }
        #endregion
        //-----------------------------------------------

        // Property implementation
        #region delegates
        public int p_ResultCode
        {
            get { return m_result; }
        }

        public string p_ResultString
        {
            get { return m_resultString; }
        }

        public DelegateSetupProgressBar p_DelegateSetupProgressBar
        {
            get { return m_DelegateSetupProgressBar; }
            set { m_DelegateSetupProgressBar = value; }
        }

        public DelegateUpdateProgressBar p_DelegateUpdateProgressBar
        {
            get { return m_DelegateUpdateProgressBar; }
            set { m_DelegateUpdateProgressBar = value; }
        }

        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            get { return m_DelegateUpdateStatus; }
            set { m_DelegateUpdateStatus = value; }
        }

        public DelegateThreadFinished p_DelegateThreadFinished
        {
            get { return m_DelegateThreadFinished; }
            set { m_DelegateThreadFinished = value; }
        }
        #endregion

        //Events
        public ManualResetEvent p_EventStopThread
        {
            // Run calls WaitOne on this event between jobs without a null check, so it must be
            // assigned before Run.
            get { return m_EventStopThread; }
            set { m_EventStopThread = value; }
        }

        public ManualResetEvent p_EventThreadStopped
        {
            // Run sets this at its end, after calling the finished delegate.
            get { return m_EventThreadStopped; }
            set { m_EventThreadStopped = value; }
        }

    }
}
