/*
 * Gives one device, reached by its IP address, a single front end. Digital record reads and writes
 * go to a DigitalMessageTransfer, while analog setup, readings and the measurement thread go to an
 * AnalogMessageTransfer. Both are built once in the constructor from the same address. Process
 * control and clock reads open fresh SSH sessions on every call. SetupDevice must run before
 * UpdateAmplificationLevel, because it creates the sensor setup record that later updates change
 * and resend. The analog-mode start and stop checks depend on state cached by
 * ReadAnalogModeDevice.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Net.Sockets;

using CyriRia.GARRALIA270SocketControl.Entity;

namespace CyriRia.GARRALIA270SocketControl.ObmeRexCommunication
{
    public partial class GARRALIA270Communication
    {
        public enum AnalogModeState : int {On, Off ,Unknown};

        /// <summary>
        /// Several names share a value: IIR, AUDIO and ENABLED equal 1, and US and Standard equal
        /// 2. SetupDevice casts the value to int, so the device only ever receives 1, 2 or 3.
        /// </summary>
        public enum Filter : int { LP_2k3HzFilter=1, BP_38k40kFilter=2, NoFilter=3, IIR=LP_2k3HzFilter, US=BP_38k40kFilter, Standard=BP_38k40kFilter, AUDIO=LP_2k3HzFilter, ENABLED=LP_2k3HzFilter}

        /// <summary>
        /// These numbers follow the sensorNr numbering that SetupDevice accepts, though SetupDevice
        /// also accepts 4.
        /// </summary>
        public enum Sensor : int {Internal = 1, Black= 2, Red = 3}

        /// <summary>
        /// Both constructors overwrite this. It addresses both transfer objects, the SRAM check and
        /// every SSH session.
        /// </summary>
        private string m_ipAddr = "192.168.200.1";
        public AnalogMessageTransfer m_analogMsgTransfer = null;

        /// <summary>
        /// Only ReadAnalogModeDevice assigns this. StartAnalogModeDevice and StopAnalogModeDevice
        /// read it but leave it unchanged, so it stays Unknown until a read happens.
        /// </summary>
        private AnalogModeState m_analogMode = AnalogModeState.Unknown;

        private DigitalMessageTransfer m_digitalMsgTransfer=null;
       
        /// <summary>
        /// This stays null until SetupDevice runs. UpdateAmplificationLevel then changes this same
        /// instance and sends it again.
        /// </summary>
        private SensorSetupData ssd = null;

        #region --- CTOR ---

        /// <summary>
        /// By default the analog transfer is told to keep its connection open between calls.
        /// </summary>
        public GARRALIA270Communication(string ipAddr) : this(ipAddr, true) { }

        public GARRALIA270Communication(string ipAddr, bool leaveConnectionOpen)
        {
            m_ipAddr = ipAddr;

            m_analogMsgTransfer = new AnalogMessageTransfer(m_ipAddr);
            // The keep-open choice is passed only to the analog transfer; the digital transfer is
            // created without it.
            m_analogMsgTransfer.p_LeaveConnectionOpen = leaveConnectionOpen;
            
            m_digitalMsgTransfer = new DigitalMessageTransfer(m_ipAddr);
        }

        #endregion

        #region --- public routines ---

        public void StoreBatteryChargeParameters(BatteryChargeParameters batCharge)
        {
            m_digitalMsgTransfer.StoreBatteryChargeParameters(batCharge);
        }
        /// <summary>
        /// Reads the device information from device.
        /// </summary>
        /// <param name="devInfo">Instance of DeviceInformation.</param>
        public void ReadDeviceInfo(ref GARRALIA.SharedClasses.GARRALIADeviceInfo devInfo)
        {
            m_digitalMsgTransfer.ReadDeviceInformation(ref devInfo);
        }

        public void WriteDeviceInfo(GARRALIA.SharedClasses.GARRALIADeviceInfo devInfo)
        {
            m_digitalMsgTransfer.WriteDeviceInformation(devInfo);
        }

        public void ReadCompensationInfo(ref GARRALIA.SharedClasses.CompensationInfo compInfo)
        {
            m_digitalMsgTransfer.ReadCompensationInformation(ref compInfo);
        }

        public void WriteCompensationInfo(GARRALIA.SharedClasses.CompensationInfo compInfo)
        {
            m_digitalMsgTransfer.WriteCompensationInformation(compInfo);
        }

        public void ReadVirtualGroundCompensationInfo(ref GARRALIA.SharedClasses.CompensationInfo compInfo) {
            m_digitalMsgTransfer.ReadVirtualGroundCompensation(ref compInfo);
        }

        public void WriteVirtualGroundCompensationInfo(GARRALIA.SharedClasses.CompensationInfo compInfo) {
            m_digitalMsgTransfer.WriteVirtualGroundCompensationInformation(compInfo);
        }

        public void ReadStatisticsInfo(ref StatisticsInfo statInfo)
        {
            m_digitalMsgTransfer.ReadStatisticsInformation(ref statInfo);
        }

        public void WriteStatisticsInfo(StatisticsInfo statInfo)
        {
            m_digitalMsgTransfer.WriteStatisticsInformation(statInfo);
        }


        public void ReadBatteryInfo(ref BatteryInfo batInfo)
        {
            m_digitalMsgTransfer.ReadBatteryInformation(batInfo);
        }

        public void WriteBatteryInfo(BatteryInfo batInfo)
        {
            m_digitalMsgTransfer.WriteBatteryInformation(batInfo);
        }


        /// <summary>
        /// The device's answer comes back through replyMsg and replyCode.
        /// </summary>
        public void UploadKey(byte[] key, ref string replyMsg, ref int replyCode)
        {
            m_digitalMsgTransfer.UploadKey(key, ref replyMsg, ref replyCode);
        }

        public void ReadMLXTemperature(ref int rc, ref float temp) {
            m_analogMsgTransfer.ReadMLX(ref rc, ref temp);
        }

        public void SetupLaser(bool on)
        {
            m_analogMsgTransfer.SetupLaser(on);            
        }

        public void ReadRPM(int level, ref int count, ref int rpm) {

            m_analogMsgTransfer.ReadRpm(level, ref count, ref rpm);
        }

        public void ReadDCChannel(int channel, ref float value) {
            m_analogMsgTransfer.ReadDCADC(channel, ref value);
        }

        /// <summary>
        /// Same as the full overload with bypass set to 0.
        /// </summary>
        public void SetupDevice(int sensorNr, int mixer, int amplification, int subsample, Filter filter) {
            this.SetupDevice(sensorNr, mixer, amplification, subsample, filter, 0);
            }

        /// <summary>
        /// A new setup record is built on every call. Sensor numbers 1 to 4 map to mux values 0 to
        /// 3; any other number throws before anything reaches the device. For example, sensorNr 3
        /// with Filter.US gives mux 2 and filter 2.
        /// </summary>
        public void SetupDevice(int sensorNr, int mixer, int amplification, int subsample, Filter filter, int _bypass)
        {
            ssd = new SensorSetupData();
            ssd.p_amplification = amplification;

            switch (sensorNr)
            {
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
            ssd.p_filter = (int)filter;


            // tell device which sensor is used. So analogmessagereceiver gets correct sensor data.
            m_analogMsgTransfer.UpdateSensorSetup(ssd);
            // The setup is sent first, then RMS is switched to averaged mode (mode 1) with the
            // given subsample count. A plain sensor setup therefore always leaves averaging on.
            m_analogMsgTransfer.RMSSetup(1, subsample);
        }

        /// <summary>
        /// This asks the device whether analog mode is active and caches the answer. The start and
        /// stop methods use that cached answer to decide whether to send a command.
        /// </summary>
        public void ReadAnalogModeDevice() {

            if (m_analogMsgTransfer.ReadAnalogMode()) {
                m_analogMode = AnalogModeState.On;
                SingletonLogger.Logger.Log.Instance.LogMsg("Analog mode active.", SingletonLogger.Logger.Log.Level.INFO);
            }
            else {
                m_analogMode = AnalogModeState.Off;
                SingletonLogger.Logger.Log.Instance.LogMsg("Analog mode not active.", SingletonLogger.Logger.Log.Level.INFO);
            }
        }

        /// <summary>
        /// The command is sent when the cached state is Off or Unknown. Only a cached On suppresses
        /// it with a warning. The cache is not updated afterwards, so a second start before a
        /// re-read sends the command again.
        /// </summary>
        public void StartAnalogModeDevice() {
            if (m_analogMode == AnalogModeState.Off || m_analogMode == AnalogModeState.Unknown)
                m_analogMsgTransfer.AnalogMode(true);
            else
                SingletonLogger.Logger.Log.Instance.LogMsg("Analog mode already activated!", SingletonLogger.Logger.Log.Level.WARNING);
        }

        /// <summary>
        /// This mirrors the start method: the command is sent unless the cached state is Off.
        /// </summary>
        public void StopAnalogModeDevice() {
            if (m_analogMode == AnalogModeState.On || m_analogMode == AnalogModeState.Unknown)
                m_analogMsgTransfer.AnalogMode(false);
            else
                SingletonLogger.Logger.Log.Instance.LogMsg("Analog mode already deactivated!", SingletonLogger.Logger.Log.Level.WARNING);
        }

        /// <summary>
        /// This runs a test command through a TransferForm and reports whether its output contains
        /// the expected marker. The full output is returned through reply. Any failure is rethrown
        /// with the device address added to the message.
        /// </summary>
        public bool isSRAMWorking(ref string reply) {
           
            GARRALIA270SocketControl.Synchronisation.TransferForm tf = null;
            bool sramOK = false;

            try {

                tf = new GARRALIA270SocketControl.Synchronisation.TransferForm(m_ipAddr, false, null, null, null);
                tf.RunSystemCommandScp("/sbin/acadctest --properties", false, ref reply);
                // Contains is an ordinal, case-sensitive match, so the marker text must appear
                // exactly as written.
                sramOK = reply.Contains("acadc core present");
                tf.Close();
            }
            catch (Exception ex) {
                throw new Exception("Error checking SRAM for device at address " + m_ipAddr + " exception: " + ex.Message);
            }
            return sramOK;
        } 

        public void StartMeasurementThread()
        {
            m_analogMsgTransfer.StartThread();
        }

        

        public void StopMeasurementThread()
        {
            m_analogMsgTransfer.StopThread();
        }

        /// <summary>
        /// Only the gain changes; mux, mixer, filter and bypass keep the values from the last
        /// SetupDevice call. RMS averaging is not set up again.
        /// </summary>
        public void UpdateAmplificationLevel(int dBlevel)
        {
            if (ssd == null)
                throw new Exception("Sensor setup data structure not set.");
            
            ssd.p_amplification = dBlevel;
            m_analogMsgTransfer.UpdateSensorSetup(ssd);
        }

        public void RMSSetup(int mode, int subsamples)
        {
            // mode specifies raw (0) or averaged (1)
            // if mode==averaged, subsamples specifies the number of subsamples.
            // if mode==raw, subsamples is unused.

            m_analogMsgTransfer.RMSSetup(mode, subsamples);
        }

        public void PotmeterSetup(int pot1, int pot2)
        {
            // pots range from 0 to 255. Pot1 determines the attenuator after the (optional) lp200kHz filter. Pot2 determines the 
            // lp2k3Hz filter output amplitude. If either of these pots is out of range, the specific pot is not changed.

            m_analogMsgTransfer.PotmeterSetup(pot1, pot2);
        }


        /// <summary>
        /// Read the RMS value (in dBµVrms (!)) of the AC measurement at channel 0.
        /// 
        /// First, the amplification (in dB) is removed from the measured voltage, resulting in a Vrms_in value at the input.
        /// </summary>
        /// <param name="ampdB">Analog amplification.</param>
        /// <param name="rms">RMS value in dBµV.</param>
        public void RMSRead(int ampdB, ref float rms) {

            // get the RMS value in Vrms
            float rms_V = 0.0f;
            // The transfer returns the RMS value in volts at the amplifier output.
            m_analogMsgTransfer.RMSRead(ref rms_V); 

            // remove the amplification and convert to µV
            float amplification = (float)Math.Pow(10d, (float)(ampdB / 20d));
            // ampdB / 20d is done in double precision, so odd values are not truncated. Example:
            // ampdB 20 gives a factor of 10, so 0.01 V becomes 0.001 V at the input, which is 1000
            // µV.
            float rms_uV = rms_V / amplification / 1e-06f;

            // Convert to dB
            float rms_db =  (float)(20 * Math.Log10(rms_uV));

            // Continuing the example, 20 * log10(1000) = 60 dBµV. A reading of 0 V gives negative
            // infinity, because Math.Log10(0) returns NegativeInfinity.
            rms = rms_db;
        }

        /// <summary>
        /// Read the temperature from the device.
        /// </summary>
        /// <param name="temperature">Temperature in deg C.</param>
        public void ReadTemperature(out float temperature)
        {
            // This temperature comes over the digital channel; ReadMLXTemperature reads its value
            // through the analog transfer instead.
            m_digitalMsgTransfer.ReadTemperature(out temperature);
        }

        /// <summary>
        /// The keep-open flag set in the constructor is cleared first, then the connection is
        /// closed.
        /// </summary>
        public void CloseRemainingConnection()
        {
            m_analogMsgTransfer.p_LeaveConnectionOpen = false;
            m_analogMsgTransfer.CloseConnection();
        }

        #endregion

        #region --- public properties ---
        /// <summary>
        /// This and the next two properties pass straight through to the analog transfer, which is
        /// where the measurement thread raises its callbacks.
        /// </summary>
        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            set
            {
                m_analogMsgTransfer.p_DelegateUpdateStatus = value;
            }
            get
            {
                return m_analogMsgTransfer.p_DelegateUpdateStatus;
            }

        }

        public DelegateMeasurementUpdateStatus p_DelegateMeasurementUpdateStatus
        {
            set
            {
                m_analogMsgTransfer.p_DelegateMeasurementUpdateStatus = value;
            }

            get
            {
                return m_analogMsgTransfer.p_DelegateMeasurementUpdateStatus;
            }
        }

        public DelegateMeasurementThreadFinished p_DelegateMeasurementThreadFinished
        {
            set
            {
                m_analogMsgTransfer.p_DelegateMeasurementThreadFinished = value;
            }

            get
            {
                return m_analogMsgTransfer.p_DelegateMeasurementThreadFinished;
            }
        }

        #endregion

        /// <summary>
        /// This is a static call that does not receive this instance's address.
        /// </summary>
        public bool GARRALIA270Stop()
        {
            return GARRALIA270SocketControl.Synchronisation.Base.FileTransfer.GARRALIA270Stop();
        }

        public bool KillCalibserver()
        {
            return this.KillProcess("calibserver");
        }

        /// <summary>
        /// This opens an interactive shell for sending kill and an exec session for running pidof
        /// with a usable exit code. It returns true when no matching process remains, and false if
        /// one is still found after about five seconds of polling. Both sessions are closed on
        /// every exit path.
        /// </summary>
        public bool KillProcess(string processName)
        {
            // The name is inserted into shell commands, so only letters, digits, underscore, dot
            // and hyphen are allowed. A null or empty name skips this check.
            if (!string.IsNullOrEmpty(processName) && !Regex.IsMatch(processName, @"^[A-Za-z0-9_.\-]+$"))
                throw new ArgumentException("Invalid process name.", "processName");

            FSM.DotNetSSH.SshShell     shell = null;
            FSM.DotNetSSH.SshExec      ssh = null;
            bool success = false;

            string stdOut = String.Empty;
            string stdErr = String.Empty;

            try
            {
                String remoteHost = m_ipAddr;

                shell = new FSM.DotNetSSH.SshShell(remoteHost, "root");
                shell.Password = "<DEVICE_ROOT_PASSWORD>";
                shell.Connect();

                System.Threading.Thread.Sleep(500);

                //
                // make SshExec connection
                //
                ssh = new FSM.DotNetSSH.SshExec(remoteHost, "root");
                ssh.Password = "<DEVICE_ROOT_PASSWORD>";
                ssh.Connect();

                stdOut = String.Empty;
                stdErr = String.Empty;

                string command = "pidof " + processName;

                int rc = ssh.RunCommand(command, ref stdOut, ref stdErr);
                // Removing the newline lets the split below produce bare ids; for example, "812
                // 430\n" becomes "812" and "430".
                stdOut = stdOut.Replace("\n", ""); // remove newline

                // pidof exits with 1 when nothing matches, so having no process to kill counts as
                // success.
                if (rc == 1)
                {
                    success = true;
                    return success;
                }


                // Determine the lowest process ID.
                string[] pidlist = stdOut.Split(' ');

                // Determine lowest pid and kill the process.
                if (pidlist.Length > 0)
                {
                    // The ids are sorted as numbers, not text, so "99" comes before "100". Only
                    // that lowest id is signalled.
                    string pid = pidlist.OrderBy(str => int.Parse(str)).First<string>();

                    if (processName == "garralia270app")
                    {
                        // garralia270app receives signal 3 (SIGQUIT); any other process gets
                        // kill's default SIGTERM.
                        shell.WriteLine("kill -3 " + pid);
                        shell.WriteLine("\n");
                    }
                    else
                    {
                        // Write the process is to the shell to kill the process.
                        shell.WriteLine("kill " + pid);
                        shell.WriteLine("\n");
                    }


                    // The process list is checked up to 10 times, 500 ms apart, stopping at the
                    // first check that finds no match.
                    for (int i = 0; i < 10; ++i)
                    {
                        System.Threading.Thread.Sleep(500);

                        stdOut = String.Empty;
                        stdErr = String.Empty;

                        int rc2 = ssh.RunCommand(command, ref stdOut, ref stdErr);
                        stdOut = stdOut.Replace("\n", ""); // remove newline

                        if (rc2 == 1)
                        {
                            success = true;
                            return success;
                        }
                    }
                }
                // Reached when the process still exists after all polls.
                return success;
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message);
            }
            finally
            {
                // Because this runs in finally, the result is logged on every exit, including the
                // early returns and exceptions.
                SingletonLogger.Logger.Log.Instance.LogMsg("Kill = " + success.ToString(), SingletonLogger.Logger.Log.Level.INFO);

                if (ssh != null)
                {
                    ssh.Close();
                    ssh = null;
                }

                if (shell != null)
                {
                    shell.Close();
                    shell = null;
                }
            }
        }

        /// <summary>
        /// This returns StartProcess's code: 2 if already running, 1 if running after launch, 0 if
        /// not.
        /// </summary>
        public int StartGARRALIA270app()
        {
            return this.StartProcess("garralia270app",true);
        }

        public int StartCalibserver()
        {
            return this.StartProcess("calibserver", true);
        }

        /// <summary>
        /// pidof exit code 0 means a match, so an existing process returns 2 without launching
        /// anything. Otherwise the name is typed into the shell and pidof is run once more straight
        /// away, with no pause in between, to choose between 1 and 0.
        /// </summary>
        private int StartProcess(string processName, bool runInBackground)
        {
            FSM.DotNetSSH.SshShell shell = null;
            FSM.DotNetSSH.SshExec ssh = null;
            string stdOut = String.Empty;
            string stdErr = String.Empty;
            string process = String.Empty;

            try
            {
                if (runInBackground)
                {
                    // The trailing ampersand backgrounds the process, so the interactive shell
                    // returns to its prompt.
                    process = " &";
                }

                string command = String.Empty;

                String remoteHost = m_ipAddr;

                shell = new FSM.DotNetSSH.SshShell(remoteHost, "root");
                shell.Password = "<DEVICE_ROOT_PASSWORD>";
                shell.Connect();

                System.Threading.Thread.Sleep(500);

                //
                // make SshExec connection
                //
                ssh = new FSM.DotNetSSH.SshExec(remoteHost, "root");
                ssh.Password = "<DEVICE_ROOT_PASSWORD>";
                ssh.Connect();

                // Reset.
                stdOut = String.Empty;
                stdErr = String.Empty;

                // Check if the process is not already running.
                command = "pidof " + processName;

                int rc = ssh.RunCommand(command, ref stdOut, ref stdErr);
                stdOut = stdOut.Replace("\n", ""); // remove newline

                if (rc == 0) // true means already running
                {
                    return 2; // already running
                }

                // Write the process is to the shell to start the process.
                shell.WriteLine(processName + process);
                shell.WriteLine("\n");

                // Check if the app is running.

                // Reset.
                stdOut = String.Empty;
                stdErr = String.Empty;

                int rc2 = ssh.RunCommand(command, ref stdOut, ref stdErr);
                stdOut = stdOut.Replace("\n", ""); // remove newline

                if (rc2 == 0) // true means that it is running
                {
                    return 1; // running
                }

                return 0; // not running
            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message);
            }
            finally
            {
               

                if (ssh != null)
                {
                    ssh.Close();
                    ssh = null;
                }

                if (shell != null)
                {
                    shell.Close();
                    shell = null;
                }
            }
        }

        /// <summary>
        /// This reads the device clock in UTC through `date -u` over SSH. The date command's exit
        /// code is ignored; if the output is empty or malformed, the parse throws and the error is
        /// rethrown with its message.
        /// </summary>
        public DateTime ReadDateTime()
        {
            FSM.DotNetSSH.SshShell      shell = null;
            FSM.DotNetSSH.SshExec       ssh = null;
            DateTime dateTime;

            string stdOut = String.Empty;
            string stdErr = String.Empty;


            try
            {
                String command = String.Empty;

                String remoteHost = m_ipAddr;

                shell = new FSM.DotNetSSH.SshShell(remoteHost, "root");
                shell.Password = "<DEVICE_ROOT_PASSWORD>";
                shell.Connect();

                System.Threading.Thread.Sleep(100);

                //
                // make SshExec connection
                //
                ssh = new FSM.DotNetSSH.SshExec(remoteHost, "root");
                ssh.Password = "<DEVICE_ROOT_PASSWORD>";
                ssh.Connect();

                // Reset.
                stdOut = String.Empty;
                stdErr = String.Empty;

                command = "date -u +\"%Y-%m-%d %H:%M:%S\"";
                
                ssh.RunCommand(command, ref stdOut, ref stdErr);
                stdOut = stdOut.Replace("\n", ""); // remove newline


                // ParseExact without styles yields a DateTime of Kind Unspecified, even though the
                // value is UTC. The "H" hour pattern accepts the two-digit hour that %H prints.
                dateTime = DateTime.ParseExact(stdOut, "yyyy-MM-dd H:mm:ss",
                                       System.Globalization.CultureInfo.InvariantCulture);
              

                return dateTime;

            }
            catch (Exception exc)
            {
                throw new Exception(exc.Message);
            }
            finally
            {
                if (ssh != null)
                {
                    ssh.Close();
                    ssh = null;
                }

                if (shell != null)
                {
                    shell.Close();
                    shell = null;
                }
            }
        }
    }
}
