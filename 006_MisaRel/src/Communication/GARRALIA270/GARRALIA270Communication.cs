using System;
using System.Linq;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

using GARRALIA.SharedClasses;

using MisaRel;

using GARRALIA270Synchronizer.Synchronisation.Base.Messages;
using MisaRel.Communication.GARRALIA270.Messages;

namespace MisaRel.Communication.GARRALIA270
{
    public delegate void GARRALIA270RMSThreadFinished();
    public delegate void GARRALIA270RMSUpdate(float rms);

    /// <summary>
    /// High level object allowing pure wrapper libraries (with hardly any logic) be build on top.
    /// </summary>
    public class GARRALIA270Communication
    {
        /// <summary>
        /// AnalogMessageTransfer gets both events too: StopThread sets the first one and then waits
        /// on the second.
        /// </summary>
        private System.Threading.ManualResetEvent m_EventStopThread;
        private System.Threading.ManualResetEvent m_EventThreadStopped;
        public GARRALIA270RMSThreadFinished m_DelegateThreadFinished;
        public GARRALIA270RMSUpdate m_DelegateUpdateRMS;
        private System.Threading.Thread m_SyncThread;

        private string m_ipAddr;
        public AnalogMessageTransfer m_analogMsgTransfer;
        private DigitalMessageTransfer m_digitalMsgTransfer;
        private GARRALIA270Synchronizer.Synchronisation.Base.Messages.SensorSetupData ssd;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ipAddr">IP address of target GARRALIA270.</param>
        public GARRALIA270Communication(string ipAddr) {
            // Both events start unsignalled; StartThread resets them again before the worker runs.
            m_EventStopThread = new ManualResetEvent(false);
            m_EventThreadStopped = new ManualResetEvent(false);

            m_DelegateThreadFinished = new GARRALIA270RMSThreadFinished(ThreadFinished);
            m_DelegateUpdateRMS = new GARRALIA270RMSUpdate(ThreadRMSUpdate);

            m_ipAddr = ipAddr;

            // The analog transfer receives the events and both callbacks, so the RMS loop and the
            // stop logic share them.
            m_analogMsgTransfer = new AnalogMessageTransfer(m_EventStopThread, m_EventThreadStopped, m_DelegateUpdateRMS, m_DelegateThreadFinished, ipAddr);
            m_digitalMsgTransfer = new DigitalMessageTransfer(ipAddr);

            // The thread is created only here, and a Thread can be started only once, so
            // StartThread may run once per instance.
            m_SyncThread = new System.Threading.Thread(ThreadWork);
            m_SyncThread.Name = "RMS Read Thread";

        }

        public void StoreBatteryChargeParameters(BatteryChargeParameters batCharge) {
            m_digitalMsgTransfer.StoreBatteryChargeParameters(batCharge);
        }

        public void ReadDeviceInfo(ref GARRALIADeviceInfo devInfo) {
            m_digitalMsgTransfer.ReadDeviceInformation(ref devInfo);
        }

        public void WriteDeviceInfo(GARRALIADeviceInfo devInfo) {
            m_digitalMsgTransfer.WriteDeviceInformation(devInfo);
        }

        public void ReadCompensationInfo(ref CalibrationData compInfo) {
            m_digitalMsgTransfer.ReadCompensationInformation(ref compInfo);
        }

        public void WriteCompensationInfo(CalibrationData compInfo) {
            m_digitalMsgTransfer.WriteCompensationInformation(compInfo);
        }

        public void ReadStatisticsInfo(ref StatisticsInfo statInfo) {
            m_digitalMsgTransfer.ReadStatisticsInformation(ref statInfo);
        }

        public void WriteStatisticsInfo(StatisticsInfo statInfo) {
            m_digitalMsgTransfer.WriteStatisticsInformation(statInfo);
        }

        public void ReadBatteryInfo(ref BatteryInfo batInfo) {
            m_digitalMsgTransfer.ReadBatteryInformation(batInfo);
        }

        public void WriteBatteryInfo(BatteryInfo batInfo) {
            m_digitalMsgTransfer.WriteBatteryInformation(batInfo);
        }

        public void UploadKey(byte[] key, ref string replyMsg, ref int replyCode) {
            m_digitalMsgTransfer.UploadKey(key, ref replyMsg, ref replyCode);
        }

        public void ReadDCChannel(int channel, ref float value) {
            m_analogMsgTransfer.ReadDCADC(channel, ref value);
        }

        /// <summary>
        /// Same as the full overload with bypass 0.
        /// </summary>
        public void SetupDevice(int sensorNr, int mixer, int amplification, int subsample, int filter) {
            SetupDevice(sensorNr, mixer, amplification, subsample, filter, 0);
        }

        public void SetupDevice(int sensorNr, int mixer, int amplification, int subsample, int filter, int _bypass) {
            // Each call replaces the stored setup; UpdateAmplificationLevel later edits and
            // resends this same object.
            ssd = new GARRALIA270Synchronizer.Synchronisation.Base.Messages.SensorSetupData();
            ssd.p_amplification = amplification;

            // Callers number sensors 1 to 4, the mux expects 0 to 3. Any other number throws
            // before anything is sent.
            switch (sensorNr) {
                case 1:
                    ssd.p_mux = 0;
                    break;

                case 2:
                    ssd.p_mux = 1;
                    break;

                case 3:
                    ssd.p_mux = 2;
                    break;

                case 4:
                    ssd.p_mux = 3;
                    break;

                default:
                    throw new Exception("unknown sensor");
            }

            ssd.p_mixer = mixer;
            ssd.p_bypass = _bypass;
            ssd.p_filter = filter;
            // Sent only once every field is set, so the device never gets a half-filled setup.
            m_analogMsgTransfer.UpdateSensorSetup(ssd);
        }

        public void StartAnalogModeDevice() {
            m_analogMsgTransfer.AnalogMode(true);
        }

        public void StopAnalogModeDevice() {
            m_analogMsgTransfer.AnalogMode(false);
        }

        /// <summary>
        /// Updates the amplification level in an already setup device.
        /// </summary>
        /// <param name="dBlevel"></param>
        public void UpdateAmplificationLevel(int dBlevel) {
            // Throws until SetupDevice has run at least once on this instance.
            if( ssd == null )
                throw new Exception("Sensor setup data structure not set.");

            // Only amplification changes; mux, mixer, bypass and filter are resent as last set.
            ssd.p_amplification = dBlevel;
            m_analogMsgTransfer.UpdateSensorSetup(ssd);
        }

        /// <summary>
        /// Setup RMS read
        /// </summary>
        /// <param name="mode">mode: 0=OFF, 1=8192(lowest resolution), 2=4096, 3=2048, 4=1024, 5=512, 6=256, 7=128, 8=64, 9=32, 10=16, 11=8, 12=4, 13=2, 14=1(highest resolution)</param>
        /// <param name="subsamples"></param>
        public void RMSSetup(int mode, int subsamples) {
            m_analogMsgTransfer.RMSSetup(mode, subsamples);
        }

        public void PotmeterSetup(int pot1, int pot2) {
            m_analogMsgTransfer.PotmeterSetup(pot1, pot2);
        }

        /// <summary>
        /// ampdB must be the amplification currently set on the device, because the reading is
        /// divided by the gain derived from it.
        /// </summary>
        public void RMSRead(int ampdB, ref float rms) {
            float rmsVal = 0;
            m_analogMsgTransfer.RMSRead(ref rmsVal);
            // Linear gain 10^(ampdB/20): 20 dB gives 10, 40 dB gives 100.
            float gain = (float)Math.Pow(10, (float)((float)ampdB / (float)20));

            // Removes the amplification to get the level at the sensor input.
            float rms_before = rmsVal / gain;
            //micro volt
            float micro_unit = 1 / (float)1000000;

            // Dividing by 1e-6 gives micro-units: 0.001 becomes 1000.
            float rms_converted = rms_before / micro_unit;

            // dB relative to one micro-unit: 1000 gives 60 dB. A zero reading yields negative
            // infinity and a negative one NaN.
            float rms_db = (float)(20 * Math.Log10(rms_converted));

            rms = rms_db;
        }

        /// <summary>
        /// Runs until RMSReadLoop returns; the thread then ends and cannot be restarted.
        /// </summary>
        private void ThreadWork() {
            m_analogMsgTransfer.RMSReadLoop();
        }

        private void ThreadRMSUpdate(float rms) {
        }

        private void ThreadFinished() {
            //do nothing at the moment
        }

        /// <summary>
        /// Stop RMS read
        /// </summary>
        public void StopThread() {
            // Returns at once if the thread was never started or has already ended.
            if (m_SyncThread != null) {
                if (m_SyncThread.IsAlive) {
                    // Polls every 100 ms and pumps UI messages between waits, so the UI stays
                    // responsive and work the worker posts to the UI thread can still run. The
                    // loop ends when the stopped event is set or the thread dies.
                    m_EventStopThread.Set();
                    while (m_SyncThread.IsAlive) {
                        // Keep a single handle here: WaitAll on an STA thread rejects more than
                        // one.
                        WaitHandle[] waitHandles = new WaitHandle[] { m_EventThreadStopped };
                        if (WaitHandle.WaitAll(waitHandles, 100, true)) {
                            break;
                        }
                        else {
                            Application.DoEvents();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Start RMS read
        /// </summary>
        public void StartThread() {
            // Reset first so a stop signal left from an earlier run does not end the new one at
            // once.
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset();
            m_SyncThread.Start();
        }

        /// <summary>
        /// Unstarted until StartThread runs; Stopped once the read loop returns.
        /// </summary>
        public ThreadState p_RMSThreadState {
            get { return m_SyncThread.ThreadState; }
        }

        /// <summary>
        /// Read the temperature of device.
        /// </summary>
        /// <param name="temperature"></param>
        public void ReadTemperature(out float temperature) {
            m_digitalMsgTransfer.ReadTemperature(out temperature);
        }

        public int ReadIC2(int _sensor, int _inputData) {
            return m_analogMsgTransfer.ReadIC2(_sensor, _inputData);
        }

        public int ReadTeds() {
            return m_analogMsgTransfer.ReadTeds();
        }

        public bool KillCalibserver() {
            return this.KillProcess("calibserver");
        }

        public bool KillUpdateserver() {
            return this.KillProcess("updateserver");
        }

        /// <summary>
        /// Quotes a value so the remote shell takes it as one literal argument
        /// </summary>
        private static string QuoteShellArgument(string value) {
            // Single quotes stop all shell expansion. An embedded quote closes the literal, adds
            // an escaped quote and reopens it: it's becomes 'it'\''s'. Null becomes ''.
            return "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Kills a process if running
        /// </summary>
        /// <param name="processName">Name of the process to kill</param>
        /// <returns>Returns true if killed, otherwise false</returns>
        public bool KillProcess(string processName) {
            // The exec session runs pidof and reads its exit code; the kill signal goes through
            // the shell session.
            FSM.DotNetSSH.SshShell SshShell = null;
            FSM.DotNetSSH.SshExec SshExec = null;

            bool processIsKilled = false;
            string result = "";
            string error = "";

            try {
                string operation = "";

                string ip_addr = this.m_ipAddr;

                //open a shell
                SshShell = new FSM.DotNetSSH.SshShell(ip_addr, "root");
                SshShell.Password = "<ssh-password>";
                // Connect to the ssh server
                SshShell.Connect();
                System.Threading.Thread.Sleep(100);

                //open exec
                SshExec = new FSM.DotNetSSH.SshExec(ip_addr, "root");
                SshExec.Password = "<ssh-password>";
                SshExec.Connect();

                result = error = "";
                operation = "pidof " + QuoteShellArgument(processName);
                // pidof exits with 1 when no process matches, so a process that is not running
                // counts as killed.
                int exitVal = SshExec.RunCommand(operation, ref result, ref error);
                // Newlines are stripped so the pid list splits on spaces only.
                result = result.Replace("\n", "");

                //if exitVal = 1, pid don't exist => app is not running, otherwise some pid(s) are returns => app is running; kill it
                if( exitVal == 1 ) {
                    processIsKilled = true;
                    return processIsKilled;
                }

                //kill proces with lowest id, there should be only of it running but may be if for some hocus pocus
                //more than two ids are returned
                string[] procList = result.Split(' ');
                if( procList.Length > 0 ) {
                    // Sorted as numbers, not text, so 99 comes before 100. Any non-numeric token
                    // makes int.Parse throw.
                    string[] newArray = procList.OrderBy(str => int.Parse(str) ).ToArray();

                    // Only the lowest pid is signalled; any others are left running.
                    string processId = newArray.First();

                    //kill (LINUX) proc id
                    if( processName == "garralia270app" ) {
                        SshShell.WriteLine("kill -3 " + processId);
                        SshShell.WriteLine("\n");
                    } else {
                        SshShell.WriteLine("kill -2 " + processId);
                        SshShell.WriteLine("\n");
                    }

                    //check if the pid is killed
                    for( int i = 0; i < 20; i++ ) {
                        System.Threading.Thread.Sleep(100);
                        result = error = "";
                        exitVal = SshExec.RunCommand(operation, ref result, ref error);
                        result = result.Replace("\n", "");

                        if( exitVal == 1 ) {
                            processIsKilled = true;
                            return processIsKilled;
                        }
                    }
                }

                return processIsKilled;
            } catch( Exception e ) {
                // Callers get a plain Exception with the message only; the original type and stack
                // trace are lost.
                throw new Exception(e.Message);
            }
            finally {
                // Runs on every return path, including the early ones, so both sessions are always
                // closed.
                if( SshExec != null ) {
                    SshExec.Close();     //Close the ssh connection
                    SshExec = null;
                }
                if( SshShell != null ) {
                    SshShell.Close();
                    SshShell = null;
                }
            }
        }

        /// <summary>
        /// Starts GARRALIA270app process
        /// </summary>
        /// <returns>Returns true if process was started, otherwise false</returns>
        public bool StartGARRALIA270app() {
            // The name goes into the pidof and start commands unquoted, so only fixed names are
            // passed.
            return this.StartProcess("garralia270app", true);
        }


        /// <summary>
        /// Starts calibserver process
        /// </summary>
        /// <returns>Returns true if process was started, otherwise false</returns>
        public bool StartCalibserver() {
            return this.StartProcess("calibserver", true);
        }

        /// <summary>
        /// Starts updateserver process
        /// </summary>
        /// <returns>Returns true if process was started, otherwise false</returns>
        public bool StartUpdateserver() {
            return this.StartProcess("updateserver", true);
        }

        /// <summary>
        /// Starts the process in background or foreground
        /// </summary>
        /// <param name="processName">Name of the process to start</param>
        /// <param name="runInBackground">Starts process in background (true) or foreground</param>
        /// <returns>Returns true if the process it started, otherwise false</returns>
        private bool StartProcess(string processName, bool runInBackground) {
            FSM.DotNetSSH.SshShell SshShell = null;
            FSM.DotNetSSH.SshExec SshExec = null;

            bool processIsStarted = false;
            string result = "";
            string error = "";
            string runInBackgroundString = "";

            try {
                // With " &" the shell gets its prompt back right away instead of waiting on the
                // started process.
                if( runInBackground ) {
                    runInBackgroundString = " &";
                }

                string operation = "pidof " + processName;

                string ip_addr = this.m_ipAddr;

                //open a shell
                SshShell = new FSM.DotNetSSH.SshShell(ip_addr, "root");
                SshShell.Password = "<ssh-password>";
                // Connect to the ssh server
                SshShell.Connect();
                System.Threading.Thread.Sleep(100);

                //open exec
                SshExec = new FSM.DotNetSSH.SshExec(ip_addr, "root");
                SshExec.Password = "<ssh-password>";
                SshExec.Connect();

                //we check if the process is running
                result = error = "";
                int exitVal = SshExec.RunCommand(operation, ref result, ref error);
                result = result.Replace("\n", "");

                //if exitVal = 0 the process is running => process is started
                if( exitVal == 0 ) {
                    processIsStarted = true;
                    return processIsStarted;
                }

                //start process
                SshShell.WriteLine(processName + runInBackgroundString);
                SshShell.WriteLine("\n");

                // One check after 100 ms: a process that takes longer to appear is reported as not
                // started.
                System.Threading.Thread.Sleep(100);

                //check if the process is started
                result = error = "";
                exitVal = SshExec.RunCommand(operation, ref result, ref error);
                result = result.Replace("\n", "");

                if( exitVal == 0 ) {
                    processIsStarted = true;
                    return processIsStarted;
                }

                return processIsStarted;
            } catch( Exception e ) {
                throw new Exception(e.Message);
            }
            finally {
                if( SshExec != null ) {
                    SshExec.Close();     //Close the ssh connection
                    SshExec = null;
                }
                if( SshShell != null ) {
                    SshShell.Close();
                    SshShell = null;
                }
            }
        }

        /// <summary>
        /// Check if the process is running
        /// </summary>
        /// <param name="processName">The process name, e.g. garralia270app or updateserver</param>
        /// <returns>Returns true if the process is running, otherwise false</returns>
        private bool IsProcessRunning(string processName) {
            FSM.DotNetSSH.SshShell SshShell = null;
            FSM.DotNetSSH.SshExec SshExec = null;

            string result = "";
            string error = "";

            try {
                string operation = "pidof " + processName;

                string ip_addr = this.m_ipAddr;

                //open a shell
                SshShell = new FSM.DotNetSSH.SshShell(ip_addr, "root");
                SshShell.Password = "<ssh-password>";
                // Connect to the ssh server
                SshShell.Connect();
                System.Threading.Thread.Sleep(100);

                //open exec
                SshExec = new FSM.DotNetSSH.SshExec(ip_addr, "root");
                SshExec.Password = "<ssh-password>";
                SshExec.Connect();

                result = error = "";
                int exitVal = SshExec.RunCommand(operation, ref result, ref error);

                return (exitVal == 0 ? true : false);
            } catch( Exception e ) {
                throw new Exception(e.Message);
            }
            finally {
                if( SshExec != null ) {
                    SshExec.Close();     //Close the ssh connection
                    SshExec = null;
                }
                if( SshShell != null ) {
                    SshShell.Close();
                    SshShell = null;
                }
            }
        }

        /// <summary>
        /// Execute a system command (process)
        /// </summary>
        /// <param name="systemCommand">The process to execute</param>
        /// <param name="runInBackground">True if process should run in background</param>
        /// <returns></returns>
        private bool ExecuteSystemCommand(string systemCommand, bool runInBackground) {
            FSM.DotNetSSH.SshExec SshExec = null;
            string runInBackgroundString = "";

            string result = "";
            string error = "";

            try {
                if( runInBackground ) {
                    runInBackgroundString = " &";
                }


                string ip_addr = this.m_ipAddr;

                //open exec
                SshExec = new FSM.DotNetSSH.SshExec(ip_addr, "root");
                SshExec.Password = "<ssh-password>";
                SshExec.Connect();

                System.Threading.Thread.Sleep(100);

                //execute command
                SshExec.RunCommand(systemCommand + runInBackgroundString, ref result, ref error);

                System.Threading.Thread.Sleep(100);

                return true;
            } catch( Exception e ) {
                throw new Exception(e.Message);
            }
            finally {
                if( SshExec != null ) {
                    SshExec.Close();     //Close the ssh connection
                    SshExec = null;
                }
            }
        }

        /// <summary>
        /// At most two rounds. Each round: pidof; the stop script and a 1 s wait; then signal 3 to
        /// one pid with up to 120 checks at 250 ms (30 s), or to every pid. A worst case is about
        /// 63 s plus command time.
        /// </summary>
        public bool StopGARRALIA270app() {
            string ip_addr = this.m_ipAddr;
            int cleanKillroof = 2;
            int tryCounter = 0;
            FSM.DotNetSSH.SshExec ssh_exec = null;

            bool processIsStopped = false;
            string command = "", error = "";
            string stop_method = "";
            string stop_method_working = "";

            try {
                //open exec
                ssh_exec = new FSM.DotNetSSH.SshExec(ip_addr, "root");
                ssh_exec.Password = "<ssh-password>";
                ssh_exec.Connect();

                // tryCounter is declared outside the loop so the finally block can log it. After
                // both rounds fail it reads 3.
                tryCounter = 1;
                //the main stop loop
                for( ; tryCounter <= cleanKillroof; tryCounter++ ) {

                    //check if the process is running
                    command = error = "";
                    int exitVal = ssh_exec.RunCommand("pidof garralia270app", ref command, ref error);
                    command = command.Replace("\n", "");

                    //if exitVal = 1, pid don't exist => app is not running, otherwise some pid(s)
                    //are returns => app is running; kill it; we are done, nothing to kill
                    if( exitVal == 1 ) {
                        processIsStopped = true;
                        // "not running" is recorded only if an earlier round has not already set a
                        // method.
                        if( stop_method == string.Empty ) {
                            stop_method = "not running";
                        }
                        return processIsStopped;
                    }

                    //run garralia270stop script, its our best try
                    command = error = "";
                    ssh_exec.RunCommand("/sbin/garralia270stop", ref command, ref error);

                    //wait for the process to kill
                    System.Threading.Thread.Sleep(1000);

                    //check if the process is running
                    command = error = "";
                    exitVal = ssh_exec.RunCommand("pidof garralia270app", ref command, ref error);
                    command = command.Replace("\n", "");

                    //if exitVal = 1, pid don't exist => app is not running, otherwise some pid(s) are returns => app is running; kill it
                    if( exitVal == 1 ) {
                        processIsStopped = true;
                        stop_method = "garralia270stop";
                        return processIsStopped;
                    }

                    //garralia270stop didnt work
                    //let see if there is just one pid
                    string[] procList = command.Split(' ');

                    // After stripping newlines, a single pid gives one token, so the whole output
                    // is that pid.
                    if( procList.Length == 1 ) {
                        string processId = command;  //if one pid, its the one

                        //-- KILL IT --
                        //      for some reason, build-in method does not always work (do not know why), so we must 
                        //      loop a few times while polling
                        command = error = "";
                        ssh_exec.RunCommand("kill -3 " + processId, ref command, ref error);

                        //wait for the process to kill
                        for( int ii = 0; ii < 120; ii++ ) {
                            System.Threading.Thread.Sleep(250);

                            //check if the process is running
                            command = error = "";
                            exitVal = ssh_exec.RunCommand("pidof garralia270app", ref command, ref error);
                            processId = command.Replace("\n", "");

                            //if exitVal = 1, pid don't exist => app is not running, otherwise some pid(s) are returns => app is running; kill it
                            //processId must be string.Empty; otherwise, there was other pid(s) in the list, started (exec? init?) to load a new garralia270app
                            if( (exitVal == 1) && (processId == string.Empty) ) {
                                processIsStopped = true;
                                stop_method = "clean kill (1 proc)";

                                return true;
                            }
                        }
                    } else  //more than one pid
                      {
                        //kill all pids found
                        var sortedList = from str in procList orderby int.Parse(str) select str;

                        foreach( string procId in sortedList ) {
                            command = error = "";
                            stop_method = "clean kill (" + sortedList.Count().ToString() + " proc)";
                            ssh_exec.RunCommand("kill -3 " + procId, ref command, ref error);
                        }
                    }

                    //wait for the pid(s) to die, then try again
                    System.Threading.Thread.Sleep(250);
                }


                // Reached only after every round has left the app running.
                return processIsStopped;
            } catch( Exception e ) {
                throw new Exception(e.Message);
            } finally {
                // Logged on every exit path, including exceptions, with the method and the round
                // count.
                SingletonLogger.Logger.Log.Instance.LogMsg("GARRALIA270 stopped = " + processIsStopped.ToString() + " (method: " + stop_method + ", tries: " + tryCounter.ToString() + ")");

                if( ssh_exec != null ) {
                    ssh_exec.Close();     //Close the ssh connection
                    ssh_exec = null;
                }
            }
        }

        /// <summary>
        /// Reads the date time
        /// </summary>
        /// <returns>Date/time of the device</returns>
        public DateTime ReadDateTime() {
            FSM.DotNetSSH.SshShell SshShell = null;
            FSM.DotNetSSH.SshExec SshExec = null;

            string result = "";
            string error = "";

            DateTime date = new DateTime();

            try {
                string operation = "";

                string ip_addr = this.m_ipAddr;

                //open a shell
                SshShell = new FSM.DotNetSSH.SshShell(ip_addr, "root");
                SshShell.Password = "<ssh-password>";
                // Connect to the ssh server
                SshShell.Connect();
                System.Threading.Thread.Sleep(100);

                //open exec
                SshExec = new FSM.DotNetSSH.SshExec(ip_addr, "root");
                SshExec.Password = "<ssh-password>";
                SshExec.Connect();

                result = error = "";
                // -u makes the device report UTC, in the form "%Y-%m-%d %H:%M:%S".
                operation = "date -u +\"%Y-%m-%d %H:%M:%S\"";
                SshExec.RunCommand(operation, ref result, ref error);
                result = result.Replace("\n", "");

                // "H" accepts the zero-padded hour from %H. Any other text in the output throws.
                // The result has Kind Unspecified even though the value is UTC.
                date = DateTime.ParseExact(result, @"yyyy-MM-dd H:mm:ss", CultureInfo.InvariantCulture);

                return date;
            } catch( Exception e ) {
                throw new Exception(e.Message);
            }
            finally {
                if( SshExec != null ) {
                    SshExec.Close();     //Close the ssh connection
                    SshExec = null;
                }
                if( SshShell != null ) {
                    SshShell.Close();
                    SshShell = null;
                }
            }
        }

        public ParameterInfo ReadAllParameters() {
            return m_digitalMsgTransfer.ReadAllParameters();
        }
    }
}
