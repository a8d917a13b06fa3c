/*
 * Builds a SinuTest connection on a named port and an SDT270 connection on an IP address, runs an
 * AmplifierVerification over them and stores its results. The constructor creates both connections
 * and the verification, then routes its delegates and events through properties that also push
 * them into the verification, so both share the stop and stopped events and the finished handlers.
 * RunAutomatedTask gives the needed order: open the SinuTest port, read both device infos, then
 * verify. A Successful_Audio finish makes ThreadFinished store a session and both channels' rows
 * through PersistenceFacade and close the SinuTest port.
 */
using System;
using System.Threading;
using AldeRen;
using CyriRia.SDT270SocketControl.ObmeRexCommunication;
using SDT.SharedClasses;
using RenlaLix.Persistency.Controller;
using RenlaLix.Persistency.DAL;
using RenlaLix.Persistency.Model;
using System.Collections.Generic;
using System.Linq;

namespace ObmeRex.Business
{
    using SinuTestCommunication = global::SinuTestCommunication.SinuTestCommunicationClass;
    public class SDT270Verification
    {
        #region internal definition
        /// <summary>
        /// Codes 500 to 503 reach the same finished handlers as AmplifierVerification's 201 to 207;
        /// only Exception is sent here, by StoreAmplifierVerifications.
        /// </summary>
        public enum ThreadResult
        {
            Successful = 500,
            Cancelled = 501,

            OutOfRange = 502,

            Exception = 503
        }
        #endregion

        #region Constructor
        /// <summary>
        /// m_AmplifierVerification must exist before the property assignments below, because their
        /// setters forward into it and would throw NullReferenceException otherwise. The device
        /// info objects are created here so the ref reads in the setup methods have targets.
        /// </summary>
        public SDT270Verification(string sinutestPort, string SDT270IpAddr)
        {
            m_SinutestPort = sinutestPort;
            m_SDT270ipaddr = SDT270IpAddr;

            m_sinutest = new SinuTestCommunication();
            m_sinutestDeviceInfo = new MeasuringDevice(MeasuringDeviceType.SIM_Module);

            m_sdt270 = new SDT270Communication(m_SDT270ipaddr);
            m_sdt270DeviceInfo = new SDTDeviceInfo();

            m_AmplifierVerification = new AmplifierVerification(m_sinutest, m_sdt270);

            p_DelegateUpdateStatus = new DelegateUpdateStatus(UpdateStatus);
            p_EventStopThread = new ManualResetEvent(false);
            p_EventThreadStopped = new ManualResetEvent(false);

            // Through the += setter, ThreadFinished lands after the verification's own empty
            // default on its chain and is the first handler on this class's chain.
            p_DelegateThreadFinished = new DelegateThreadFinished(ThreadFinished);
        }
        #endregion

        #region Basic Communication
        /// <summary>
        /// Opens only the SinuTest port. A failure is rethrown as a plain Exception whose message
        /// carries the original one.
        /// </summary>
        public void OpenDevices()
        {
            try
            {                
                m_sinutest.OpenPort(m_SinutestPort);
                Log(string.Format("Sinutest open on {0}", m_SinutestPort));
            }
            catch (Exception e)
            {
                throw new Exception("Exception while opening devices: " + e.Message);
            }
        }

        /// <summary>
        /// Turns the SinuTest's DC output off, then reads its device info; the DeviceId from this
        /// read becomes the stored session's p_sinutestId, so this has to run before a store.
        /// </summary>
        public void SetupSinuTestConnection()
        {
            try
            {
                m_sinutest.UpdateDCOutSignal(0.0f, SinuTestCommunication.DCOutChannel.Off);

                Log("Trying to connect to sinutest device on port " + m_SinutestPort);
                m_sinutest.ReadDeviceInformation(ref m_sinutestDeviceInfo);
                Log(string.Format("Sinutest device with id {0}", m_sinutestDeviceInfo.DeviceId));

            }
            catch (Exception e)
            {
                throw new Exception("Exception while setting up sinutest connection: " + e.Message);
            }
        }

        /// <summary>
        /// Fills m_sdt270DeviceInfo, whose equipment and PCB numbers go into the stored session;
        /// exceptions pass through unwrapped.
        /// </summary>
        public void SetupSDT270Connection()
        {
            m_sdt270.ReadDeviceInfo(ref m_sdt270DeviceInfo);
        }

        public void CloseDevices()
        {
            Log("CloseDevices called");
            CloseSinuTestConnection();
        }

        public void CloseSinuTestConnection()
        {
            Log("Closing sinutest connection on port " + m_SinutestPort);
            m_sinutest.ClosePort();
        }
        #endregion

        #region Debug Info
        public void Log(string msg)
        {
            SingletonLogger.Logger.Log.Instance.LogMsg(msg, SingletonLogger.Logger.Log.Level.Info);
        }
        #endregion

        #region Detection Threshold
        /// <summary>
        /// Stops the SDT270, then runs the whole verification on the caller's thread, so the
        /// finished handlers, including storage and closing, run before this returns.
        /// </summary>
        public void StartAmplifierVerificationNoThread()
        {
            m_sdt270.SDT270Stop();

            m_AmplifierVerification.VerifyAmplifiers();
        }

      /// <summary>
      /// Both shared events are reset before Start so that signals from an earlier run don't count
      /// for this one; the SDT270 is stopped first, as in the synchronous variant.
      /// </summary>
      public void StartAmplifierVerification()
      {
          m_sdt270.SDT270Stop();

         m_AmplifierThread = new Thread(new ThreadStart(m_AmplifierVerification.VerifyAmplifiers));
         // Start thread
         m_AmplifierThread.Name = "Amplifier Verification Thread";
         m_EventStopThread.Reset();
         m_EventThreadStopped.Reset();
         m_AmplifierThread.Start();
      }

        /// <summary>
        /// Does nothing if no thread was started or it has ended. Otherwise it sets the stop event
        /// and waits on the stopped event in 100 ms slices, pumping Windows Forms messages between
        /// them so a UI caller stays responsive. The loop ends when the event is set or the thread
        /// exits.
        /// </summary>
        public void StopAmplifierVerification()
        {
            if (m_AmplifierThread != null)
            {
                if (m_AmplifierThread.IsAlive)
                {
                    m_EventStopThread.Set();

                    while (m_AmplifierThread.IsAlive)
                    {
                        ManualResetEvent[] events = new ManualResetEvent[1] { m_EventThreadStopped };
                        if (ManualResetEvent.WaitAll(events, 100, true))
                        {
                            break;
                        }
                        System.Windows.Forms.Application.DoEvents();
                    }
                }
            }
        }

        public List<string> ValidateAmplificationVerificationInformation()
        {
            return null;
        }
        #endregion

        #region Events
        /// <summary>
        /// Only Successful_Audio stores results and closes the SinuTest port; other codes leave the
        /// devices open. When threaded, this runs on the verification thread.
        /// </summary>
        public void ThreadFinished(string msg, int code)
        {
            if (code == (int)AmplifierVerification.ThreadResult.Successful_Audio)
            {
                StoreAmplifierVerifications();
                CloseDevices();
            }
        }

         /// <summary>
         /// Only an RMSResult produces an update: a VirtualGroundStatus carrying its dB reading at
         /// index 0. Any other object is ignored.
         /// </summary>
         public void MeasurementUpdateStatus(Object obj)
        {
            CyriRia.SDT270SocketControl.Entity.RMSResult rmsResult = obj as CyriRia.SDT270SocketControl.Entity.RMSResult;
            if (rmsResult != null)
            {
                m_DelegateUpdateStatus(new VirtualGroundStatus { msg = "Auto readout", valuedB = rmsResult.ReadRmsdB(0) });
            }
        }

        public void UpdateStatus(Object obj)
        {
        }
        #endregion

        #region Verification and Calibration

        /// <summary>
        /// Synchronous end-to-end run in the order the other methods need: open the port, read both
        /// device infos, verify.
        /// </summary>
        public void RunAutomatedTask()
        {
            OpenDevices();
            SetupSinuTestConnection();
            SetupSDT270Connection();
            StartAmplifierVerificationNoThread();
        }

        /// <summary>
        /// Stores a verification session of the device and the SinuTest, read back for its id, and
        /// the measured rows of channels 2 and 3 as its data (each row keeps the session's id). A
        /// failure is reported as Exception through the finished delegate.
        /// </summary>
        public void StoreAmplifierVerifications()
        {
            try
            {
                this.ValidateAmplificationVerificationInformation();

                // A null PCB id is stored as 0; the temperature comes from channel 2's data
                // object.
                VerificationSession session = new VerificationSession { p_equipmentNr = (int)m_sdt270DeviceInfo.p_EquipmentNr, p_pcbNr = m_sdt270DeviceInfo.p_PcbNr, p_pcbId = m_sdt270DeviceInfo.p_PcbId ?? 0, p_sinutestId = m_sinutestDeviceInfo.DeviceId, p_temperature = p_AmpVeriData_Standard_Band_Channel2.m_temperature, p_timestamp = DateTime.Now, p_active = true };
                PersistenceFacade.GetInstance.Set(session);
                // Single throws when the lookup finds no match or more than one, which lands in
                // the catch below.
                m_AmplifierVerification.p_Session = (VerificationSession)PersistenceFacade.GetInstance.Get(session, VerificationSession.ClassName).Single();
                foreach (AmplifierVerificationData measured in new[] { p_AmpVeriData_Standard_Band_Channel2, p_AmpVeriData_Standard_Band_Channel3 })
                {
                    measured.m_sessionId = m_AmplifierVerification.p_Session.p_id;
                    // the row the mapper takes has the same fields
                    VerificationData row = new VerificationData();
                    // Each public field of VerificationData is filled from the
                    // AmplifierVerificationData field of the same name; a field without a
                    // counterpart makes GetField return null and throws, ending the store in the
                    // catch.
                    foreach (System.Reflection.FieldInfo field in typeof(VerificationData).GetFields())
                        field.SetValue(row, typeof(AmplifierVerificationData).GetField(field.Name).GetValue(measured));
                    PersistenceFacade.GetInstance.Set(row);
                }
            }
            catch(Exception e)
            {
                // Code 503 is not Successful_Audio, so ThreadFinished does not store again. This
                // method then returns normally, so the calling ThreadFinished still closes the
                // devices after a storage failure.
                this.m_DelegateThreadFinished("Storage failure: " + e.Message, (int)ThreadResult.Exception);
            }

        }



        #endregion

        #region Properties
        /// <summary>
        /// Throws NullReferenceException until StartAmplifierVerification has created the thread.
        /// </summary>
        public System.Threading.ThreadState p_ThreadState
        {
            get
            {
                return m_AmplifierThread.ThreadState;
            }
        }
        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            get
            {
                return this.m_DelegateUpdateStatus;
            }

            // Appends to both this class's chain and the verification's chain, so a status handler
            // gets updates from both; the getter returns only this class's chain.
            set
            {
                m_AmplifierVerification.p_DelegateUpdateStatus += value;
                this.m_DelegateUpdateStatus += value;
            }
        }

        public DelegateThreadFinished p_DelegateThreadFinished
        {
            get
            {
                return this.m_DelegateThreadFinished;
            }

            // Adds to the chain rather than replacing it, so the default handler and earlier
            // subscribers also run; the verification's finish goes to the same handlers (so
            // ThreadFinished stores a successful one).
            set
            {
                m_AmplifierVerification.p_DelegateThreadFinished += value;
                this.m_DelegateThreadFinished += value;
            }
        }

        public ManualResetEvent p_EventStopThread
        {
            get
            {
                return m_EventStopThread;
            }
            // Forwards the event into the verification so both hold one instance.
            set
            {
                m_EventStopThread = value;
                m_AmplifierVerification.p_EventStopThread = value;
            }
        }

        public ManualResetEvent p_EventThreadStopped
        {
            get
            {
                return m_EventThreadStopped;
            }
            set
            {
                m_EventThreadStopped = value;
                m_AmplifierVerification.p_EventThreadStopped = value;
            }
        }

        #endregion

        #region Testsystem information Information
        public SDTDeviceInfo p_SDT270DevInfo
        {
            get { return this.m_sdt270DeviceInfo; }
            set { this.m_sdt270DeviceInfo = value; }
        }

        public MeasuringDevice p_SinutestDeviceInfo
        {
            get { return this.m_sinutestDeviceInfo; }
            set { this.m_sinutestDeviceInfo = value; }
        }
        #endregion

        #region Verification and Calibration
        /// <summary>
        /// Reads through to the verification's objects, which after a run hold the results for
        /// input level 100.
        /// </summary>
        public AmplifierVerificationData p_AmpVeriData_Standard_Band_Channel2
        {
            get { return m_AmplifierVerification.p_AmpVeriData_Standard_Band_Channel2; }
        }

        public AmplifierVerificationData p_AmpVeriData_Standard_Band_Channel3
        {
            get { return m_AmplifierVerification.p_AmpVeriData_Standard_Band_Channel3; }
        }

        public System.Collections.Specialized.StringCollection AvailableSystemPorts
        {
            get { return m_sinutest.AvailableSystemPorts; }
        }

        public bool p_StoreToDatabase
        {
            get { return m_storeToDatabase; }
            set { m_storeToDatabase = value; }
        }
        #endregion

        #region Attributes
        private AmplifierVerification m_AmplifierVerification;
        private bool m_storeToDatabase;

        private Thread m_AmplifierThread;

        /// <summary>
        /// m_SinutestPort is read when OpenDevices and the log messages run, so changing it before
        /// OpenDevices changes the port that is opened; m_SDT270ipaddr is used only by the
        /// constructor.
        /// </summary>
        public string m_SDT270ipaddr;
        public string m_SinutestPort;

        SinuTestCommunication m_sinutest;        
        SDT270Communication m_sdt270;

        private SDTDeviceInfo m_sdt270DeviceInfo;
        private MeasuringDevice m_sinutestDeviceInfo;

        private DelegateUpdateStatus m_DelegateUpdateStatus;        // Delegate to update status
        private ManualResetEvent m_EventStopThread;                 // Event to stop the thread
        private ManualResetEvent m_EventThreadStopped;              // Event active when thread has stopped
        private DelegateThreadFinished m_DelegateThreadFinished;    // Delegate to inform form that thread has finished
        #endregion

    }
}
