using System;
using System.Linq;
using CyriRia.GARRALIA270SocketControl.Entity;

namespace CyriRia.GARRALIA270SocketControl.ObmeRexCommunication
{
    /// <summary>
    /// The members 006 (MisaRel) calls that only its older copy of this class had: I2C and TEDS
    /// reads, the update server, stopping the device application and reading all parameters.
    /// </summary>
    public partial class GARRALIA270Communication
    {
        public int ReadIC2(int _sensor, int _inputData) {
            return m_analogMsgTransfer.ReadIC2(_sensor, _inputData);
        }

        public int ReadTeds() {
            return m_analogMsgTransfer.ReadTeds();
        }

        public bool KillUpdateserver() {
            return this.KillProcess("updateserver");
        }

        /// <summary>
        /// Starts updateserver process
        /// </summary>
        /// <returns>Returns 1 if it was started, 2 if it already ran, 0 if it does not run</returns>
        public int StartUpdateserver() {
            return this.StartProcess("updateserver", true);
        }

        /// <summary>
        /// At most two rounds. Each round: pidof; the stop script and a 1 s wait; then signal 3 to
        /// one pid with up to 120 checks at 250 ms (30 s), or to every pid. A worst case is about
        /// 63 s plus command time.
        /// </summary>
        public bool StopGARRALIA270app() {
            string ip_addr = this.m_ipAddr;
            int maxTries = 2;
            int tryCounter = 0;
            FSM.DotNetSSH.SshExec ssh_exec = null;

            bool processIsStopped = false;
            string command = "", error = "";
            string stop_method = "";
            string stop_method_working = "";

            try {
                //open exec
                ssh_exec = new FSM.DotNetSSH.SshExec(ip_addr, "root");
                ssh_exec.Password = "<DEVICE_ROOT_PASSWORD>";
                ssh_exec.Connect();

                // tryCounter is declared outside the loop so the finally block can log it. After
                // both rounds fail it reads 3.
                tryCounter = 1;
                //the main stop loop
                for( ; tryCounter <= maxTries; tryCounter++ ) {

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

        /// <summary>Starts the RMS read thread (006's name for StartMeasurementThread).</summary>
        public void StartThread() {
            StartMeasurementThread();
        }

        /// <summary>Stops the RMS read thread (006's name for StopMeasurementThread).</summary>
        public void StopThread() {
            StopMeasurementThread();
        }

        /// <summary>Unstarted until StartThread runs; Stopped once the read loop returns.</summary>
        public System.Threading.ThreadState p_RMSThreadState {
            get { return m_analogMsgTransfer.p_ThreadState; }
        }

        /// <summary>006's call form with the filter as a number (1 low pass, 2 band pass, 3 none).</summary>
        public void SetupDevice(int sensorNr, int mixer, int amplification, int subsample, int filter) {
            SetupDevice(sensorNr, mixer, amplification, subsample, (Filter)filter);
        }

        public void SetupDevice(int sensorNr, int mixer, int amplification, int subsample, int filter, int _bypass) {
            SetupDevice(sensorNr, mixer, amplification, subsample, (Filter)filter, _bypass);
        }

        /// <summary>
        /// The compensation stored in the device for the band the caller's p_upperFrequency names,
        /// as 006's calibration record: every value the two records share.
        /// </summary>
        public void ReadCompensationInfo(ref GARRALIA.SharedClasses.CalibrationData calData) {
            GARRALIA.SharedClasses.CompensationInfo compInfo = new GARRALIA.SharedClasses.CompensationInfo { p_upperFrequency = calData.p_upperFrequency };
            ReadCompensationInfo(ref compInfo);
            foreach (System.Reflection.PropertyInfo p in typeof(GARRALIA.SharedClasses.CalibrationData).GetProperties()) {
                System.Reflection.PropertyInfo c = typeof(GARRALIA.SharedClasses.CompensationInfo).GetProperty(p.Name);
                if (c != null)
                    p.SetValue(calData, c.GetValue(compInfo));
            }
        }

        /// <summary>006's names of the device application's stop and start.</summary>
        public bool StopSDT270app() {
            return StopGARRALIA270app();
        }

        public int StartSDT270app() {
            return StartGARRALIA270app();
        }

        public ParameterInfo ReadAllParameters() {
            return m_digitalMsgTransfer.ReadAllParameters();
        }
    }
}
