using System;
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
        /// Stops the device application with its stop script; true when it no longer runs.
        /// </summary>
        public bool StopGARRALIA270app() {
            FSM.DotNetSSH.SshExec ssh_exec = null;
            try {
                ssh_exec = new FSM.DotNetSSH.SshExec(m_ipAddr, "root");
                ssh_exec.Password = "<DEVICE_ROOT_PASSWORD>";
                ssh_exec.Connect();
                string stdOut = "", stdErr = "";
                ssh_exec.RunCommand("/sbin/garralia270stop", ref stdOut, ref stdErr);
                System.Threading.Thread.Sleep(1000);
                stdOut = ""; stdErr = "";
                // pidof returns 0 while the process still runs.
                return ssh_exec.RunCommand("pidof garralia270app", ref stdOut, ref stdErr) != 0;
            }
            finally {
                if (ssh_exec != null) {
                    ssh_exec.Close();
                    ssh_exec = null;
                }
            }
        }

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
        /// The compensation stored in the device as 006's calibration record: the virtual ground
        /// potentiometers (the amplifier stages stay as the caller set them).
        /// </summary>
        public void ReadCompensationInfo(ref GARRALIA.SharedClasses.CalibrationData calData) {
            GARRALIA.SharedClasses.CompensationInfo compInfo = new GARRALIA.SharedClasses.CompensationInfo();
            ReadCompensationInfo(ref compInfo);
            calData.p_pot1 = compInfo.p_Pot1;
            calData.p_pot2 = compInfo.p_Pot2;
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
