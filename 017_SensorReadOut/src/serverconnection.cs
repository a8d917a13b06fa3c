/*
 * Manages a TCP link to a measuring device's server program and controls that program over SSH. A
 * background loop repeatedly tries an SSH login to set garralia270Connected, checks the socket and
 * reports status through onStatus. ConnectToServer and Reconnect act only while that flag is true:
 * they restart the remote server over SSH and open the socket. Request methods send a short ASCII
 * command and take whatever bytes arrive through ReadData as the reply. The socket object is
 * replaced on reconnect or connect timeout, and SetGARRALIA340Time uses its own separate socket.
 */
using System;
using System.Diagnostics;
using System.Text;
using FSM.DotNetSSH;
using System.Net.Sockets;
using System.Threading;
using FSM.DotNetSSH.jsch;
using FSM.DotNetSSH.java.util;
using SensorReadout.Properties;
using System.Net;
using GARRALIA.SharedClasses.Enums;
using System.Collections.Generic;

namespace SensorReadout
{
    public class ServerConnection
    {
        /// <summary>
        /// Every instance created in this class gets 500 ms send and receive timeouts. Reconnect
        /// and a timed-out OpenConnection replace it with a new Socket.
        /// </summary>
        private Socket FSocketClient;
        private string FHost;
        private int FPort;
        /// <summary>
        /// Written by the background loop and by SetGARRALIA270Connected. ConnectToServer and
        /// Reconnect read it to decide whether to start the remote server at all.
        /// </summary>
        private bool garralia270Connected;
        /// <summary>
        /// Starts signaled, so the background loop runs until Pause resets it.
        /// </summary>
        private ManualResetEvent garralia270ConnectionResetEvent = new ManualResetEvent(true);
        private Thread garralia270ConnectionThread;
        /// <summary>
        /// Set by Close so the background loop ends at the top of its next pass; Reconnect clears
        /// it again.
        /// </summary>
        private bool isClosing;
        private IPEndPoint iep;

        /// <summary>
        /// Only prepares the socket and endpoint from settings. It neither connects nor starts the
        /// background thread; only Reconnect starts that thread.
        /// </summary>
        public ServerConnection()
        {
            try
            {
                FHost = Properties.SensorReadOut.Default.Host;
                FPort = Properties.SensorReadOut.Default.garralia270appPort;

                FSocketClient = new Socket(AddressFamily.InterNetwork,
                    SocketType.Stream, ProtocolType.Tcp);
                FSocketClient.ReceiveTimeout = 500;
                FSocketClient.SendTimeout = 500;
                iep = new IPEndPoint(IPAddress.Parse(FHost), FPort);


            }
            catch (NullReferenceException ex)
            {
                displayLog?.Invoke(false, ex.Message, LogLevel.Error);
            }
        }

        public delegate void DelegateDisplayLog(bool write_in_file, string text, LogLevel logLevel, bool bold = false);

        public OnStatus onStatus;
        public OnConnectionLost onConnectionLost;
        public DelegateDisplayLog displayLog;
        public delegate void OnStatus(bool garralia270Connected, bool serverConnected);
        public delegate void OnConnectionLost();

        public bool Connected
        {
            get
            {
                return FSocketClient.Connected;
            }
        }

        /// <summary>
        /// Does nothing while the device is not seen over SSH, and then returns the current socket
        /// state. It first tries a silent connect. If that fails, it restarts the remote server,
        /// waits 300 ms and retries with error logging.
        /// </summary>
        public bool ConnectToServer()
        {
            try
            {
                if (garralia270Connected)
                {
                    if (!OpenConnection(false))
                    {
                        startsdt270Server();
                        Thread.Sleep(300);

                        if (OpenConnection(true))
                        {
                            displayLog?.Invoke(false, "GARRALIA2xx device connected to " + iep.ToString(), LogLevel.Debug);
                        }
                        else
                        {
                            displayLog?.Invoke(false, "Failed to connect to " + iep.ToString(), LogLevel.Error);
                        }
                    }
                    else
                    {
                        displayLog?.Invoke(false, "GARRALIA2xx device connected to " + iep.ToString(), LogLevel.Debug);
                    }

                }
            }
            catch (NullReferenceException ex)
            {
                displayLog?.Invoke(true, ex.Message, LogLevel.Error);
            }
            catch (Exception e)
            {
                displayLog?.Invoke(true, e.Message, LogLevel.Error);
            }
            return FSocketClient.Connected;
        }

        /// <summary>
        /// Runs only after Close or when the socket is not connected. It discards the old socket,
        /// rereads host and port, and makes sure the background thread runs. It then waits about
        /// one second in total so the loop can refresh garralia270Connected before the server is
        /// restarted and the socket connected. A failed connect calls Close, which sets isClosing
        /// and stops the loop until the next Reconnect.
        /// </summary>
        public bool Reconnect()
        {
            try
            {
                if (isClosing || !FSocketClient.Connected)
                {
                    isClosing = false;
                    if (FSocketClient != null)
                    {
                        FSocketClient.Close();
                    }

                    FHost = Properties.SensorReadOut.Default.Host;
                    FPort = Properties.SensorReadOut.Default.garralia270appPort;
                    FSocketClient = new Socket(AddressFamily.InterNetwork,
                    SocketType.Stream, ProtocolType.Tcp);
                    FSocketClient.ReceiveTimeout = 500;
                    FSocketClient.SendTimeout = 500;
                    if (garralia270ConnectionThread == null || !garralia270ConnectionThread.IsAlive)
                    {
                        garralia270ConnectionThread = new Thread(new ThreadStart(Garralia270Connection));
                        garralia270ConnectionThread.Start();
                    }
                    Thread.Sleep(500);

                    iep = new IPEndPoint(IPAddress.Parse(FHost), FPort);
                    Thread.Sleep(500);
                    if (garralia270Connected)
                    {
                        startsdt270Server();

                        bool connected = OpenConnection(true);
                        if (connected)
                        {
                            displayLog?.Invoke(false, "GARRALIA270 Connected to " + iep.ToString(), LogLevel.Debug);
                        }
                        else
                        {
                            displayLog?.Invoke(false, "Failed to connect to " + iep.ToString(), LogLevel.Error);
                            Close();
                        }
                    }
                }
            }
            catch (NullReferenceException ex)
            {
                displayLog?.Invoke(false, ex.Message, LogLevel.Error);
            }
            return FSocketClient.Connected;
        }

        /// <summary>
        /// Over SSH, runs the stop script, then relaunches the app in the background without the
        /// -server argument, with fixed pauses between steps. Command output is ignored. If the SSH
        /// login fails, no command runs.
        /// </summary>
        public void StopGarralia270Server()
        {
            SshExec sshConnection = new SshExec(FHost, "root", "<ssh-password>");
            // Close server process on GARRALIA270 device

            try
            {

                sshConnection.Connect();
                if (sshConnection.Connected)
                {
                    string stdOut = String.Empty;
                    string stdErr = String.Empty;
                    sshConnection.RunCommand("/sbin/garralia270stop", ref stdOut, ref stdErr);

                    Thread.Sleep(500);
                    sshConnection.RunCommand("/sbin/garralia270app &", ref stdOut, ref stdErr);

                    Thread.Sleep(1000);

                    sshConnection.Close();
                }

            }
            catch (JSchException ex)
            {
                displayLog?.Invoke(false, "An error occurred while stopping the GARRALIA270 server : " + ex.Message, LogLevel.Error);
            }
        }

        /// <summary>
        /// Runs the stop script first so any running instance is replaced. It then launches the app
        /// with -server and discards its output. The 1 s pause gives the server time to start
        /// before the caller connects.
        /// </summary>
        public void startsdt270Server()
        {
            SshExec sshConnection = new SshExec(FHost, "root", "<ssh-password>");

            // stop in case of server already running 
            // start server proces

            try
            {
                sshConnection.Connect();
                if (sshConnection.Connected)
                {
                    string stdOut = String.Empty;
                    string stdErr = String.Empty;
                    sshConnection.RunCommand("/sbin/garralia270stop", ref stdOut, ref stdErr);

                    Thread.Sleep(500);
                    sshConnection.RunCommand("/sbin/garralia270app -server > /dev/null 2>&1 &", ref stdOut, ref stdErr);

                    Thread.Sleep(1000);

                    sshConnection.Close();
                }
            }
            catch (JSchException ex)
            {
                displayLog?.Invoke(true, "An error occurred while stopping the GARRALIA270 server: " + ex.Message, LogLevel.Error);
            }
        }

        /// <summary>
        /// Waits up to 5 s for the asynchronous connect. On timeout the socket is closed and
        /// replaced, so the next attempt starts from a fresh socket with the same timeouts. With
        /// log_error false, failures stay silent, as ConnectToServer's first probe needs. Returns
        /// Socket.Connected.
        /// </summary>
        private bool OpenConnection(bool log_error)
        {
            try
            {
                // Try to connect if we are not connected yet
                if (!FSocketClient.Connected)
                {
                    // Make the connection
                    IAsyncResult connectResult = FSocketClient.BeginConnect(iep, null, null);
                    bool isConnected = connectResult.AsyncWaitHandle.WaitOne(TimeSpan.FromMilliseconds(5000), false);
                    if (isConnected)
                    {
                        FSocketClient.EndConnect(connectResult);
                    }
                    else
                    {
                        // Reinit socket
                        FSocketClient.Close();

                        FSocketClient = new Socket(AddressFamily.InterNetwork,
                    SocketType.Stream, ProtocolType.Tcp);
                        FSocketClient.ReceiveTimeout = 500;
                        FSocketClient.SendTimeout = 500;
                    }
                }
            }
            catch (SocketException ex)
            {
                if (log_error)
                {
                    displayLog?.Invoke(true, ex.Message, LogLevel.Error);
                }
            }
            catch (Exception e)
            {
                if (log_error)
                {
                    displayLog?.Invoke(true, e.Message, LogLevel.Error);
                }
            }
            return FSocketClient.Connected;
        }

        /// <summary>
        /// Called from the background loop on every pass. A readable socket with zero bytes
        /// available means the peer closed the connection. The socket is then disconnected for
        /// reuse and onConnectionLost is raised.
        /// </summary>
        public void Poll()
        {
            if (FSocketClient.Connected)
            {
                if (FSocketClient.Poll(10, SelectMode.SelectRead) &&
                            (FSocketClient.Available == 0))
                {
                    FSocketClient.Disconnect(true);
                    onConnectionLost?.Invoke();
                }
            }
        }

        /// <summary>
        /// isClosing is set first, so the background loop exits after its current pass. The socket
        /// is shut down only if still connected, and SocketException is ignored.
        /// </summary>
        public void Close()
        {
            try
            {
                isClosing = true;
                Thread.Sleep(500);
                if (FSocketClient.Connected)
                {
                    FSocketClient.Shutdown(SocketShutdown.Both);
                    FSocketClient.Disconnect(true);
                    FSocketClient.Close();
                }
            }
            catch (SocketException)
            {

            }
        }

        /// <summary>
        /// Waits up to 5 × 300 ms = 1.5 s for the first bytes, then reads once exactly the count
        /// Available reports. Bytes arriving later stay buffered for the next call. Returns null
        /// when nothing arrived.
        /// </summary>
        private byte[] ReadData()
        {
            byte[] receivedBytes = null;
            int ctr = 5;
            try
            {
                while (FSocketClient.Available == 0 && ctr > 0)
                {
                    ctr--;
                    Thread.Sleep(300);
                }
                if (FSocketClient.Available > 0)
                {
                    receivedBytes = new byte[FSocketClient.Available];
                    FSocketClient.Receive(receivedBytes, SocketFlags.None);
                }
            }
            catch (ObjectDisposedException)
            {
                // Ignore error
            }

            return receivedBytes;
        }

        /// <summary>
        /// Sends "getequimpentnr" and expects three comma-separated unsigned integers, e.g.
        /// "1234,7,5678" gives 1234, 7 and 5678. A short or non-numeric reply is caught, logged and
        /// returns false. Outputs parsed before the failing part keep their values.
        /// </summary>
        public bool GetEqnr(out uint garralia270Eqnr, out uint garralia270Id, out uint probeEqNr)
        {
            garralia270Eqnr = 0;
            garralia270Id = 0;
            probeEqNr = 0;

            try
            {
                // If we are connected, write something to the client
                if (FSocketClient.Connected)
                {
                    byte[] receivedBytes = null;

                    // Send data
                    FSocketClient.Send(Encoding.ASCII.GetBytes("getequimpentnr"), SocketFlags.None);
                    // The 200 ms pause comes on top of ReadData's own waiting.
                    Thread.Sleep(200);

                    // Read the answer
                    if ((receivedBytes = ReadData()) != null)
                    {
                        string[] parts = Encoding.Default.GetString(receivedBytes).Split(',');
                        garralia270Eqnr = Convert.ToUInt32(parts[0], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        garralia270Id = Convert.ToUInt32(parts[1], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        probeEqNr = Convert.ToUInt32(parts[2], System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        System.Console.WriteLine(garralia270Eqnr.ToString() + "," + garralia270Id.ToString() + "," + probeEqNr.ToString() );
                        return true;
                    }
                }
            }
            catch (SocketException ex)
            {
                displayLog?.Invoke(false, ex.Message, LogLevel.Error);
                System.Console.WriteLine(ex.Message);
            }
            catch (Exception ex)
            {
                displayLog?.Invoke(false, ex.Message, LogLevel.Error);
                System.Console.WriteLine(ex.Message);
            }
            return false;
        }

        /// <summary>
        /// True only when the reply is exactly "hello" (case-sensitive). No reply or any other text
        /// gives false.
        /// </summary>
        public bool IsServerAlive()
        {
            try
            {
                // If we are connected, write something to the client
                if (FSocketClient.Connected)
                {
                    byte[] receivedBytes = null;

                    // Send data
                    FSocketClient.Send(Encoding.ASCII.GetBytes("hello"), SocketFlags.None);

                    // Read the answer
                    if ((receivedBytes = ReadData()) != null)
                    {
                        return String.Compare(Encoding.Default.GetString(receivedBytes), "hello") == 0;
                    }
                }
            }
            catch (SocketException ex)
            {
                displayLog?.Invoke(true, ex.Message, LogLevel.Error);
            }
            return false;
        }

        /// <summary>
        /// The reply is parsed with the invariant culture, so "0.125" gives 0.125. No reply or
        /// unparsable text returns 0, which cannot be told apart from a real zero reading.
        /// </summary>
        public float Getsdt270Rms()
        {
            float rms = 0;

            try
            {
                // If we are connected, write something to the client
                if (FSocketClient.Connected)
                {
                    byte[] receivedBytes = null;

                    // Send data
                    FSocketClient.Send(Encoding.ASCII.GetBytes("getrms"), SocketFlags.None);

                    // Read the answer
                    if ((receivedBytes = ReadData()) != null)
                    {
                        String val = Encoding.Default.GetString(receivedBytes);

                        try
                        {
                            rms = Convert.ToSingle(val, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                        }
                        catch (Exception)
                        {
                            rms = 0;
                        }
                    }
                }
            }
            catch (SocketException ex)
            {
                displayLog?.Invoke(true, ex.Message, LogLevel.Error);
            }

            return rms;
        }

        /// <summary>
        /// Sends "setamp:" plus the value, e.g. 30 gives "setamp:30". The reply is read and dropped
        /// so it is not taken as the answer to the next command. Send errors are not caught here.
        /// </summary>
        public void Setsdt270Amplitude(int amp)
        {
            if (FSocketClient.Connected)
            {
                FSocketClient.Send(Encoding.ASCII.GetBytes(String.Format("setamp:{0}", amp)), SocketFlags.None);
                ReadData();
            }
        }

        public void Resume()
        {
            garralia270ConnectionResetEvent.Set();
        }

        /// <summary>
        /// The loop blocks at WaitOne at the start of its next pass. While paused it also does not
        /// check isClosing.
        /// </summary>
        public void Pause()
        {
            garralia270ConnectionResetEvent.Reset();
        }

        /// <summary>
        /// Each pass tries an SSH login with a 200 ms timeout and host key checking off. Success
        /// sets the flag and polls the socket. Failure disconnects the socket and clears the flag.
        /// Status is reported after either outcome, and a pass repeats every 500 ms until isClosing
        /// is seen.
        /// </summary>
        private void Garralia270Connection()
        {
            while (!isClosing)
            {

                garralia270ConnectionResetEvent.WaitOne();
                try
                {
                    JSch session = new JSch();
                    Session connection = session.getSession("root", FHost);
                    Hashtable config = new Hashtable();
                    config.put("StrictHostKeyChecking", "no");
                    connection.setConfig(config);

                    connection.setPassword("<ssh-password>");
                    connection.connect(200);
                    garralia270Connected = true;
                    connection.disconnect();

                    Poll();
                }
                catch (FSM.DotNetSSH.jsch.JSchException)
                {
                    try
                    {
                        if (FSocketClient != null && FSocketClient.Connected)
                        {
                            FSocketClient.Disconnect(true);
                        }
                    }
                    catch (SocketException e)
                    {
                        System.Console.WriteLine("Socket exception catch in garralia270Connection :" + e.Message);
                    }
                    garralia270Connected = false;
                }

                GetConnectedStatus();

                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// The value holds only until the background loop's next pass overwrites it.
        /// </summary>
        public void SetGARRALIA270Connected(bool connected)
        {
            garralia270Connected = connected;
        }

        public void GetConnectedStatus()
        {
            onStatus?.Invoke(garralia270Connected, FSocketClient.Connected);
        }

        /// <summary>
        /// Tries three fixed hosts in order, stops at the first one that accepts an SSH login, and
        /// writes the results to the console.
        /// </summary>
        public void TestDeviceConnection()
        {
            if (TestDeviceConnection("192.168.200.2"))
            {
                Console.WriteLine("192.168.200.2 OK");
                return;
            }
            else
            {
                if (TestDeviceConnection("192.168.200.3"))
                {
                    Console.WriteLine("192.168.200.2 FAILED");
                    Console.WriteLine("192.168.200.3 OK");
                    return;
                }
                else
                {
                    if (TestDeviceConnection("192.168.200.1"))
                    {
                        Console.WriteLine("192.168.200.2 FAILED");
                        Console.WriteLine("192.168.200.3 FAILED");
                        Console.WriteLine("192.168.200.1 OK");
                        return;
                    }
                }
            }
            Console.WriteLine("192.168.200.2 FAILED");
            Console.WriteLine("192.168.200.3 FAILED");
            Console.WriteLine("192.168.200.1 FAILED");
        }

        /// <summary>
        /// True when an SSH login with a 200 ms timeout succeeds. Only JSchException is turned into
        /// false.
        /// </summary>
        private bool TestDeviceConnection(string host)
        {
            bool connected = false;
            try
            {
                JSch session = new JSch();
                Session connection = session.getSession("root", host);
                Hashtable config = new Hashtable();
                config.put("StrictHostKeyChecking", "no");
                connection.setConfig(config);

                connection.setPassword("<ssh-password>");
                connection.connect(200);
                connection.disconnect();
                connected = true;
            }
            catch (FSM.DotNetSSH.jsch.JSchException)
            {
                connected = false;
            }

            return connected;
        }

        /// <summary>
        /// Uses its own socket to a fixed endpoint with a 2 s connect wait, leaving FSocketClient
        /// untouched. It sends the local date as ddMMyy and time as HHmmss in a JSON object; a
        /// local time of 14:07:09 gives "settime":"140709". Any exception returns false.
        /// </summary>
        public bool SetGARRALIA340Time()
        {
            bool connected = false;
            Socket serverConnection = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                IPEndPoint ep = new IPEndPoint(IPAddress.Parse("192.168.2.15"), 3492);
                serverConnection.ReceiveTimeout = 500;
                serverConnection.SendTimeout = 500;
                IAsyncResult connectResult = serverConnection.BeginConnect(ep, null, null);
                connected = connectResult.AsyncWaitHandle.WaitOne(TimeSpan.FromMilliseconds(2000), false);
                if (connected)
                {
                    serverConnection.EndConnect(connectResult);

                    string command = "{" + string.Format("\"setdate\":\"{0}\",\"settime\":\"{1}\"", DateTime.Now.ToString("ddMMyy"), DateTime.Now.ToString("HHmmss")) + "}";
                    byte[] byteData = Encoding.ASCII.GetBytes(command);
                    int size = byteData.Length;
                    int sentBytes = 0;
                    while ((sentBytes = serverConnection.Send(byteData, sentBytes, size, SocketFlags.None)) > 0)
                    {
                        size -= sentBytes;
                    }

                    Stopwatch timer = new Stopwatch();
                    timer.Start();
                    // Waits up to 2 s in 100 ms steps for the first reply bytes.
                    while (serverConnection.Available == 0)
                    {
                        Thread.Sleep(100);
                        if (timer.ElapsedMilliseconds >= 2000)
                        {
                            break;
                        }
                    }
                    timer.Stop();
                    
                    if (serverConnection.Available > 0)
                    {
                        List<byte> byteResponse = new List<byte>();
                        byte[] b = new byte[1024];
                        // Drains the reply in chunks of up to 1024 bytes while data is still
                        // available.
                        while (serverConnection.Available > 0)
                        {
                            sentBytes = serverConnection.Receive(b, 1024, SocketFlags.None);
                            for(int i = 0; i < sentBytes; i++)
                            {
                                byteResponse.Add(b[i]);
                            }
                        }
                        string response = Encoding.Default.GetString(byteResponse.ToArray());
                        System.Console.WriteLine(response);
                        // Success means the reply contains the character "1" anywhere in it.
                        connected = response.Contains("1");
                    }
                    serverConnection.Disconnect(true);
                }
            }
            catch (SocketException)
            {
                connected = false;
            }
            catch (Exception)
            {
                connected = false;
            }

            if(serverConnection.Connected)
            {
                serverConnection.Close();
            }
            return connected;
        }
    }
}
