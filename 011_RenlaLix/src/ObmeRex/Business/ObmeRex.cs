/*
 * Runs the calibration of a GARRALIA270 device with a sinutest. It opens the sinutest port and a
 * connection object for the device, looks the sinutest up on the extranet, and then drives a
 * virtual ground calibration object and an amplifier calibration object. Both calibration objects
 * share this class's communication objects, stop events and status delegates. RunAutomatedTask
 * opens and checks everything and runs the virtual ground step, and LocalThreadFinished chains on
 * to amplifier calibration and storage when a calibration object reports back. Compensation values
 * are checked against fixed limits, written to the device and uploaded under an extranet session
 * whose id must be positive.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Diagnostics;
using System.Threading;
using GARRALIA.SharedClasses;
using MeasuringDevice = SDT.SharedClasses.MeasuringDevice;
using MeasuringDeviceType = SDT.SharedClasses.MeasuringDeviceType;
using CyriRia.GARRALIA270SocketControl.Entity;
using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;
using AldeRen;
using SingletonLogger.Logger;
using WebserviceInterface;
using WebserviceInterface.Helpers;
using Result = WebserviceInterface.Helpers.Result;

namespace ObmeRex.Business
{
    using SinuTestCommunication = global::SinuTestCommunication.SinuTestCommunicationClass;
    using DelegateMeasurementUpdateStatus = CyriRia.GARRALIA270SocketControl.DelegateMeasurementUpdateStatus;
    /// <summary>
    /// A complete controller for calibrating an GARRALIA270 device. 
    /// A sinutest is used for performing the calibration.
    /// A keithley must be connected with the sinutest to read the measurement values.
    /// </summary>
    public class ObmeRex
    {
        #region Member vars

        /// <summary>
        /// Device address for each GARRALIA270Communication built here. After construction it is
        /// only read, so a later change reaches only objects created afterwards, such as those in
        /// SetupGARRALIA270Connection and HaltDevice.
        /// </summary>
        public string m_GARRALIA270ipaddr;
        /// <summary>
        /// Serial port name given to OpenPort by both OpenDevices and OpenSinuTestConnection, and
        /// used in log lines.
        /// </summary>
        public string m_SinutestPort;
        /// <summary>
        /// Passed to OpenPort only by OpenSinuTestConnection; OpenDevices opens the port without
        /// it.
        /// </summary>
        public byte m_SinutestDeviceAddress;
        /// <summary>
        /// Copied into the amplifier calibration object each time an amplifier calibration starts,
        /// threaded or not.
        /// </summary>
        public bool m_showRetryMsgBox;
        /// <summary>
        /// Copied into the amplifier object at start. It also decides in
        /// UpdateDeviceCalibrationStatusExtranet whether the session status is uploaded: when true,
        /// the upload is skipped and only a status message is sent.
        /// </summary>
        public bool m_continueOnValidationError;
        /// <summary>
        /// When true, errors caught in RunAutomatedTask and LocalThreadFinished are rethrown after
        /// the status and finish delegates have run. It is copied into the virtual ground object
        /// only once, in the constructor.
        /// </summary>
        public bool m_throwErrorOnException;

        /// <summary>
        /// Pot values and 0 dB virtual ground that p_VGndCompensation returns instead of measured
        /// ones when m_calibrateVGND is false. Callers must fill them before anything is stored.
        /// </summary>
        public int m_currentPot1;
        public int m_currentPot2;
        public float m_currentVgnd0dB;

        /// <summary>
        /// Extranet session created by CreateDeviceCalibrationExtranet or assigned from outside.
        /// Its p_id must be above zero before StoreAmplifierCompensations writes anything.
        /// </summary>
        public CalibrationSession m_CalibrationSession;

        private SinuTestCommunication m_sinutest;
        private GARRALIA270Communication m_garralia270;
        private GARRALIADeviceInfo m_garralia270DeviceInfo;
        private MeasuringDevice m_sinutestDeviceInfo;
        /// <summary>
        /// Set only through SetupAnalogMode, and read by CloseGARRALIA270Connection to decide
        /// whether analog mode has to be left.
        /// </summary>
        private bool m_analogMode;

        /// <summary>
        /// Worker threads for the threaded calibrations. Each start replaces the field with a new
        /// thread, and the stop methods look only at the current one.
        /// </summary>
        private Thread m_VGNDThread;
        private Thread m_AmplifierThread;

        private DelegateUpdateStatus m_DelegateUpdateStatus;
        private DelegateThreadFinished m_DelegateThreadFinished;
        /// <summary>
        /// Stop request and stop acknowledgement, shared with both calibration objects through the
        /// property setters, so one Set here reaches whichever calibration is running.
        /// </summary>
        private ManualResetEvent m_EventStopThread;
        private ManualResetEvent m_EventThreadStopped;

        /// <summary>
        /// Bound to LocalThreadFinished and subscribed to both calibration objects in the
        /// constructor. This link chains virtual ground calibration, amplifier calibration and
        /// storage.
        /// </summary>
        private DelegateThreadFinished m_LocalDelegateThreadFinished;

        private VirtualGroundCalibration m_virtualGNDCalibration;
        private AmplifierCalibration m_AmplifierCalibration;
        /// <summary>
        /// While true, MeasurementUpdateStatus forwards readouts to the status delegate; both VGND
        /// stop methods clear it.
        /// </summary>
        private bool m_VGNDCalibrationInProgress;

        /// <summary>
        /// Read by the code-100 branch of LocalThreadFinished: only in automatic mode does a
        /// finished virtual ground calibration lead on to storage and amplifier calibration.
        /// RunAutomatedTask sets this and m_storeToDevice to true.
        /// </summary>
        private bool m_automatic;
        private bool m_storeToDevice;
        private bool m_storeToDatabase;
        /// <summary>
        /// Given to the virtual ground object at construction only. CheckIfSinuTestConnected and
        /// ReadResistor take their own flag instead of reading this field.
        /// </summary>
        private bool m_onMuxboard;
        /// <summary>
        /// Copied from VirtualGroundCalibration.MAXVGND when the type initialises.
        /// LocalThreadFinished compares against VirtualGroundCalibration.MAXVGND directly, so
        /// assigning this public field does not move that limit.
        /// </summary>
        public static float m_MAXVGND = VirtualGroundCalibration.MAXVGND;

        public static float MAXVGND
        {
            get { return m_MAXVGND; }
        }

        /// <summary>
        /// Copied into the virtual ground object once, in the constructor. On this object,
        /// RunAutomatedTask reads it to choose between the virtual ground path and going straight
        /// to amplifier calibration, and p_VGndCompensation reads it to pick measured or preset pot
        /// values.
        /// </summary>
        public bool m_calibrateVGND = true;
        /// <summary>
        /// Passed to CalibrateAmplifiers in the non-threaded run, and checked before
        /// StoreAmplifierCompensations in the code-204 branch.
        /// </summary>
        public bool m_calibrateAmplifiers = true;
        /// <summary>
        /// These three are copied into the amplifier object only by
        /// StartAmplifierCalibrationNoThread; the threaded start leaves the amplifier object's own
        /// values unchanged.
        /// </summary>
        public bool m_compensateMixer = true;
        public bool m_sensor2active = true;
        public bool m_sensor3active = true;

        /// <summary>
        /// Created lazily by the Extranet property from the three strings below, which are read
        /// only at that first creation.
        /// </summary>
        private ExtranetProxy m_Extranet;
        private string m_ExtranetUsername;
        private string m_ExtranetPassword;
        private string m_AppName;

        #endregion

        #region ADC Channel constants

        /// <summary>The sensor inputs that have a resistor channel (sensor numbers as SetupDevice takes them).</summary>
        public enum Sensor { Sensor2 = 2, Sensor3 = 3 }

        /// <summary>
        /// ADC channel numbers for ReadDCChannel: the high bits pick the sensor and the low bits
        /// the signal. Because (1 &lt;&lt; 5) equals (2 &lt;&lt; 4), sensor 2 uses 32 plus a signal
        /// number and sensor 3 uses 48 plus one.
        /// </summary>
        public enum DCADCChannel
        {
            Sensor2A = (1 << 5) | 1,
            Sensor2B = (1 << 5) | 2,
            Sensor2R = (1 << 5) | 5,
            Sensor2SDA = (1 << 5) | 3,
            Sensor2SCK = (1 << 5) | 4,

            Sensor3A = (3 << 4) | 1,
            Sensor3B = (3 << 4) | 2,
            Sensor3R = (3 << 4) | 5,
            Sensor3SDA = (3 << 4) | 3,
            Sensor3SCK = (3 << 4) | 4,
        }

        /// <summary>
        /// Codes sent through the thread-finished delegate. RunAutomatedTask reports -1, which is
        /// not a member here, when its own setup or virtual ground step fails.
        /// </summary>
        public enum ThreadResult
        {
            Successful = 400,
            Cancelled = 401,
            OutOfRange = 402,
            Exception = 403
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Leaves every communication and calibration object null. The full constructor is needed
        /// before the delegate and event property setters can be used, because those setters write
        /// into the calibration objects.
        /// </summary>
        public ObmeRex()
        {

        }

        /// <summary>
        /// Errors are not rethrown and the device is treated as not sitting on a mux board.
        /// </summary>
        public ObmeRex(string sinutestPort, string GARRALIA270IpAddr, GARRALIADeviceInfo _garralia270DeviceInfo)
            : this(sinutestPort, GARRALIA270IpAddr, _garralia270DeviceInfo, false, false)
        {
        }

        /// <summary>
        /// Builds the sinutest and device communication objects and hands the same instances to
        /// both calibration objects, then wires events and delegates through the property setters.
        /// The order matters: the setters write into m_virtualGNDCalibration and
        /// m_AmplifierCalibration, so they must run after both are created. The sinutest port is
        /// opened later by OpenDevices or OpenSinuTestConnection.
        /// </summary>
        public ObmeRex(string sinutestPort, string GARRALIA270IpAddr, GARRALIADeviceInfo _garralia270DeviceInfo,
                                 bool _throwErrorOnException, bool _onMuxboard)
        {
            m_SinutestPort = sinutestPort;
            m_SinutestDeviceAddress = 170;
            // The device address is deviceConnection.xml's (GARRALIA270IP) when it names one, else
            // the caller's (006 hands its device address setting), else the fixed USB address.
            m_GARRALIA270ipaddr = String.IsNullOrEmpty(GARRALIA270IpAddr) ? "192.168.200.1" : GARRALIA270IpAddr;
            string configuredIp = null;
            // A failed load or an empty value leaves the earlier address in place; the address
            // settled here is the one the device communication object below is built with.
            if (new global::ObmeRex.XML.XMLDeviceConnection().LoadGARRALIA270IP(ref configuredIp) && !String.IsNullOrEmpty(configuredIp))
                m_GARRALIA270ipaddr = configuredIp;

            m_sinutest = new SinuTestCommunication();
            m_sinutestDeviceInfo = new MeasuringDevice(MeasuringDeviceType.SinuTest);

            m_garralia270 = new GARRALIA270Communication(m_GARRALIA270ipaddr);
            m_garralia270DeviceInfo = _garralia270DeviceInfo;

            m_throwErrorOnException = _throwErrorOnException;
            m_onMuxboard = _onMuxboard;

            // create grounding object, one that keeps everything together is sort of obsolete
            m_virtualGNDCalibration = new VirtualGroundCalibration(m_sinutest, m_garralia270, m_onMuxboard);
            // Both flags are copied by value now, so later changes to m_throwErrorOnException or
            // m_calibrateVGND on this object do not reach the virtual ground object.
            m_virtualGNDCalibration.m_throwErrorOnException = m_throwErrorOnException;
            m_virtualGNDCalibration.m_calibrateVGND = m_calibrateVGND;

            // create calibration object
            m_AmplifierCalibration = new AmplifierCalibration(m_sinutest, m_garralia270);

            // initialize events
            p_DelegateUpdateStatus = new DelegateUpdateStatus(UpdateStatus);
            // Each setter also pushes the same event into both calibration objects, so a Set or
            // Reset done by any of the three is seen by all of them.
            p_EventStopThread = new ManualResetEvent(false);
            p_EventThreadStopped = new ManualResetEvent(false);
            p_DelegateThreadFinished = new DelegateThreadFinished(ThreadFinished);

            // Reports from either calibration object reach LocalThreadFinished. External handlers
            // added via p_DelegateThreadFinished hear about completion only when
            // LocalThreadFinished forwards it.
            m_LocalDelegateThreadFinished = new DelegateThreadFinished(LocalThreadFinished);
            m_virtualGNDCalibration.p_DelegateThreadFinished += m_LocalDelegateThreadFinished;
            m_AmplifierCalibration.p_DelegateThreadFinished += m_LocalDelegateThreadFinished;
        }

        #endregion

        #region Connection setup

        /// <summary>
        /// Opens the COM port to the sinutest. Exceptions are rethrown.
        /// </summary>
        public void OpenDevices()
        {
            try
            {
                m_sinutest.OpenPort(m_SinutestPort);
                Log(String.Format("Sinutest open on {0}", m_SinutestPort));
            }
            catch (Exception e)
            {
                // Only the message survives the rewrap; the original exception type and stack
                // trace are dropped.
                throw new Exception("Exception while opening devices: " + e.Message);
            }
        }

        /// <summary>
        /// Leaves the analog mode of the GARRALIA270 if it is active.
        /// </summary>
        public void CloseGARRALIA270Connection() {
			// Only leaves analog mode, and only if SetupAnalogMode(true) ran earlier. No
			// connection is closed here; CloseDevices does that.
			if(m_analogMode)
			{
				SetupAnalogMode(false);
			}
		}

        /// <summary>
        /// Setup connection with opened sinutest-port and retrieves information about the sinutest-device. It also queries the selfcalibration-information from the extranet. Exceptions are rethrown.
        /// </summary>
        public void SetupSinuTestConnection()
        {
            try
            {
                //Reset the sinutest output voltage
                m_sinutest.UpdateDCOutSignal(0.0F, SinuTestCommunication.DCOutChannel.Out1);

                //Read and print device ID
                Log("Trying to connect to sinutest device on port " + m_SinutestPort);
                // Fills in the id read from the hardware. LookupSinutest then overwrites the id,
                // description, number and calibration dates with the extranet record, and throws
                // if that record is missing or shows no calibration.
                m_sinutest.ReadDeviceInformation(ref m_sinutestDeviceInfo);
                Log(String.Format("Sinutest device with id {0}", m_sinutestDeviceInfo.DeviceId));

                //Requesting most recent calibration information for sinutest device identified by deviceID on the extranet
                LookupSinutest(); 
            }
            catch (Exception e)
            {
                // Any failure, including a missing extranet registration, is rewrapped with only
                // its message kept.
                throw new Exception("Exception while setting up sinutest connection: " + e.Message);
            }
        }

        public void OpenSinuTestConnection()
        {
            // Shows the communication log on error by default.
            this.OpenSinuTestConnection(true);
        }

        public void OpenSinuTestConnection(bool _showComLogOnError)
        {
            // The communication object shared with both calibration objects in the constructor is
            // reused, so they talk through the port opened here.
            if (m_sinutest == null)
                m_sinutest = new SinuTestCommunication();
            m_sinutest.OpenPort(m_SinutestPort, m_SinutestDeviceAddress, _showComLogOnError);
            Log("Opened sinutest connection on port " + m_SinutestPort);
        }

        public void CloseSinuTestConnection()
        {
            Log("Closing sinutest connection on port " + m_SinutestPort);
            // Only the sinutest side is closed here; CloseDevices also closes the device side.
            m_sinutest.ClosePort();
        }

        /// <summary>
        /// Returns 0 when reading fails, because every exception is swallowed; callers must treat 0
        /// as no id read.
        /// </summary>
        public long ReadKeithleyId()
        {
            long id = 0;
            try
            {
                //Read keithley id, i.e serialnumber used on multimeter display
                Log("Trying to read multimeter/keithley ID");
                id = m_sinutest.ReadKeithleyId();
                Log(String.Format("Multimeter/keithley with id {0}", id));
            }
            catch (Exception) { }
            return id;
        }

        /// <summary>
        /// Connects with the GARRALIA270 device identified via the ip-address (generally fixed) specified by class-member. Exceptions are rethrown.
        /// </summary>
        public void SetupGARRALIA270Connection()
        {
            try
            {
                //Create garralia270 instance and test connection by reading the device information
                Log("Trying to connect to garralia270 device on ip " + m_GARRALIA270ipaddr);
                // A new communication object replaces the one from the constructor and is built
                // from the current m_GARRALIA270ipaddr.
                m_garralia270 = new GARRALIA270Communication(m_GARRALIA270ipaddr);
                // Device info is read from the hardware only when none was supplied or its PcbId
                // is 0. Otherwise the caller's info, including the PcbId and ExtranetEquipmentId
                // used by CreateDeviceCalibrationExtranet, is kept as given.
                if ((m_garralia270DeviceInfo == null) || (m_garralia270DeviceInfo.p_PcbId == 0))
                    m_garralia270.ReadDeviceInfo(ref m_garralia270DeviceInfo);
            }
            catch (Exception e)
            {
                throw new Exception(
                    "Exception while setting up garralia270 connection: " + e.Message);
            }
        }

        /// <summary>
        /// Closes open connections with sinutest-device and garralia-device
        /// </summary>
        public void CloseDevices()
        {
            // The sinutest port is closed first; if that throws, the device connection is left
            // open.
            Log("CloseDevices called");
            CloseSinuTestConnection();
            m_garralia270.CloseRemainingConnection();
        }
        #endregion

        #region VGND Calibration

        public void Log(string msg)
        {
            // Every message goes to the shared logger at Info level; validation errors and storage
            // failures are logged at Error level elsewhere.
            SingletonLogger.Logger.Log.Instance.LogMsg(msg, SingletonLogger.Logger.Log.Level.Info);
        }

        /// <summary>
        /// Signals the shared stop event, then waits for the thread-stopped event in 100 ms slices,
        /// calling Application.DoEvents between slices so a Windows Forms caller keeps handling
        /// messages. The loop also ends if the thread dies without setting the event. The
        /// in-progress flag is cleared even when no thread was running.
        /// </summary>
        public void StopAutomaticVGNDCalibration()
        {
            //Stops the running virtual ground calibration
            if ((m_VGNDThread != null) && (m_VGNDThread.IsAlive))
            {
                m_EventStopThread.Set();

                //Pump messages while waiting for thread to die             
                while (m_VGNDThread.IsAlive)
                {
                    if (WaitHandle.WaitAll(new ManualResetEvent[] { p_EventThreadStopped }, 100, true))
                        break; //Thread has stopped execution, break from loop
                    System.Windows.Forms.Application.DoEvents();
                }
            }
            m_VGNDCalibrationInProgress = false;
        }

        public void StopManualVGNDCalibration()
        {
            // Stopping the thread and clearing the flag together mean that readouts still arriving
            // are dropped by MeasurementUpdateStatus.
            m_garralia270.StopMeasurementThread();
            m_VGNDCalibrationInProgress = false;
        }

        /// <summary>
        /// The manual calibration step runs synchronously first. Only then is the readout handler
        /// attached and the measurement thread started, so readouts reach the status delegate as
        /// VirtualGroundStatus values while the flag is set.
        /// </summary>
        public void StartManualVGNDCalibration()
        {
            m_VGNDCalibrationInProgress = true;
            m_virtualGNDCalibration.CalibrateManualVirtualGround();
            // Assigning with = replaces any handler that an earlier start left on the
            // communication object, instead of adding a second one.
            m_garralia270.p_DelegateMeasurementUpdateStatus = new DelegateMeasurementUpdateStatus(MeasurementUpdateStatus);
            m_garralia270.StartMeasurementThread();
        }

        /// <summary>
        /// Sets the pot change time on the shared virtual ground object before the worker thread
        /// starts, so the thread reads the new value.
        /// </summary>
        public void StartAutomaticVGNDCalibration(int potChangeTime)
        {
            //Setup calibration parameters
            m_virtualGNDCalibration.p_PotChangeTime = potChangeTime;
            StartAutomaticVGNDCalibration();
        }

        /// <summary>
        /// Runs the virtual ground calibration on the calling thread after stopping the firmware
        /// application. Any exception reaches the caller, which is how RunAutomatedTask does its
        /// retries.
        /// </summary>
        public void StartAutomaticVGNDCalibrationNoThread()
        {
            StopFirmwareApplication();

            // do calibration
            m_virtualGNDCalibration.CalibrateVirtualGround();
        }

        public void StartAutomaticVGNDCalibration()
        {
            m_VGNDCalibrationInProgress = true;
            //Start worker thread that performs the calibration and updates its values
            m_VGNDThread = new Thread(m_virtualGNDCalibration.CalibrateVirtualGround);
            m_VGNDThread.Name = "VGND Calibration Thread"; //Name thread
            // Both events are reset before the new thread starts. A stop signal or acknowledgement
            // left from an earlier run then neither ends the new calibration at once nor satisfies
            // the next stop call.
            p_EventStopThread.Reset();
            p_EventThreadStopped.Reset();

            m_VGNDThread.Start();
        }

        public void PotmeterSetup(int pot1, int pot2)
        {
            m_garralia270.PotmeterSetup(pot1, pot2);
        }

        /// <summary>
        /// Only the two pot fields are set; every other field keeps the value a new
        /// CompensationInfo has.
        /// </summary>
        public void StoreVirtualGroundCompensationInformation(int pot1, int pot2)
        {

            //Setup GARRALIA structure and update GARRALIA270 with the virtual ground
            // Compensation information collected during measurements with the sinutest.
            CompensationInfo compInfo = new CompensationInfo();
            compInfo.p_pot1 = pot1;
            compInfo.p_pot2 = pot2;
            m_garralia270.WriteVirtualGroundCompensationInfo(compInfo);
        }

        /// <summary>
        /// Reads the stored structure back and returns just the two pot values through the ref
        /// parameters.
        /// </summary>
        public void LoadVirtualGroundCompensationInformation(ref int pot1, ref int pot2)
        {
            CompensationInfo compInfo = new CompensationInfo();
            m_garralia270.ReadVirtualGroundCompensationInfo(ref compInfo);
            pot1 = compInfo.p_pot1;
            pot2 = compInfo.p_pot2;
        }

        /// <summary>
        /// Stops the firmware application, copies all five option flags into the amplifier object,
        /// and runs the calibration on the calling thread with m_calibrateAmplifiers as the
        /// argument.
        /// </summary>
        public void StartAmplifierCalibrationNoThread()
        {
            StopFirmwareApplication();
            m_AmplifierCalibration.m_showRetryMsgBox = m_showRetryMsgBox;
            m_AmplifierCalibration.m_continueOnValidationError = m_continueOnValidationError;
            m_AmplifierCalibration.m_sensor2active = m_sensor2active;
            m_AmplifierCalibration.m_sensor3active = m_sensor3active;
            m_AmplifierCalibration.m_compensateMixer = m_compensateMixer;
            m_AmplifierCalibration.CalibrateAmplifiers(m_calibrateAmplifiers);
        }

        /// <summary>
        /// Copies only the retry and continue flags; the sensor and mixer flags stay as the
        /// amplifier object holds them. The shared events are reset before the start, as in
        /// StartAutomaticVGNDCalibration. Unlike the non-threaded start, this one does not stop the
        /// firmware application.
        /// </summary>
        public void StartAmplifierCalibration()
        {
            m_AmplifierCalibration.m_showRetryMsgBox = m_showRetryMsgBox;
            m_AmplifierCalibration.m_continueOnValidationError = m_continueOnValidationError;
            m_AmplifierThread = new Thread(m_AmplifierCalibration.CalibrateAmplifiers);
            m_AmplifierThread.Name = "Amplifier Calibration Thread";
            p_EventStopThread.Reset();
            p_EventThreadStopped.Reset();
            m_AmplifierThread.Start();
        }

        /// <summary>
        /// Same signal-and-wait loop as StopAutomaticVGNDCalibration, but no in-progress flag is
        /// touched.
        /// </summary>
        public void StopAmplifierCalibration()
        {
            //Stops the running amplifier calibration
            if ((m_AmplifierThread != null) && (m_AmplifierThread.IsAlive))
            {
                m_EventStopThread.Set();
                while (m_AmplifierThread.IsAlive)
                {
                    if (WaitHandle.WaitAll(new ManualResetEvent[] { p_EventThreadStopped }, 100, true))
                        break; //Thread has stopped execution, break from loop
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }
        #endregion

        #region amplifier compensation

        /// <summary>
        /// Checks every stored compensation with no caller value: the 14 standard band values, the
        /// mixer value and the 14 base band values, 29 limits in all. It throws if any limit is
        /// exceeded.
        /// </summary>
        public List<String> ValidateAmplificationCompensationInformation()
        {
            return this.ValidateAmplificationCompensationInformation(String.Empty, -1, -1, -1, -1.0f, true);
        }

        /// <summary>
        /// Checks one value, or all stored values, against fixed absolute limits. specificCheck
        /// picks the group: "US" for the standard band, "MIXER", "AUDIO" for the base band, or
        /// empty for all three. Stage, sensor and dB narrow the check, with -1 meaning any. In the
        /// US and AUDIO groups, specificStage -1 makes each check read the stored value instead of
        /// specificValue. Each failed limit adds one message; messages are logged at Error level,
        /// and with throwError an exception follows.
        /// </summary>
        public List<String> ValidateAmplificationCompensationInformation(string specificCheck, int specificStage, int specificSensor, int specificDb, float specificValue, bool throwError)
        {
            List<String> message = new List<string>();
            // Counts failed checks. The not-a-number and infinity screen below runs only when
            // specificCheck is non-empty, and a hit there keeps error above zero, so every limit
            // check is skipped.
            int error = 0;

            AmplifierCompensation ampComp = new AmplifierCompensation();
            // Limits for the standard band. Only the absolute value is compared, so a compensation
            // of -2.6 fails a 2.5 limit just as +2.6 does.
            ampComp.stage1_sensor1_0dB = 2.5f;
            ampComp.stage1_sensor1_30dB = 2.8f;
            ampComp.stage1_sensor2_0dB = 2.5f;
            ampComp.stage1_sensor2_30dB = 2.8f;
            ampComp.stage1_sensor3_0dB = 2.5f;
            ampComp.stage1_sensor3_30dB = 11.5f;
            ampComp.stage2_0dB = 1.5f;
            ampComp.stage2_10dB = 1.5f;
            ampComp.stage2_20dB = 1.5f;
            ampComp.stage2_30dB = 1.5f;
            ampComp.stage3_0dB = 1.5f;
            ampComp.stage3_10dB = 1.5f;
            ampComp.stage3_20dB = 1.5f;
            ampComp.stage3_30dB = 1.5f;

            // check in general
            if (specificCheck != String.Empty)
            {
                // if the value is not a number it is zero
                if (Double.IsNaN(specificValue))
                {
                    string str = String.Format("Calibration value is not a number!!");
                    message.Add(str);
                    error++;
                }
                else
                {
                    if (specificValue == Single.NegativeInfinity)
                    {
                        string str = String.Format("Calibration value is infinitely small!!");
                        message.Add(str);
                        error++;
                    }
                    else
                    {
                        if (specificValue == Single.PositiveInfinity)
                        {
                            string str = String.Format("Calibration value is infinitely big!!");
                            message.Add(str);
                            error++;
                        }
                    }
                }
            }

            // if there are no errors so far continue with the checks
            if (error == 0)
            {
                //check first if US
                if ((specificCheck == String.Empty || specificCheck == "US"))
                {
                    //check the compensations for the sensor1 for 0dB and 30dB
                    if (specificStage == 1 || specificStage == -1)
                    {
                        // Example: specificCheck "US", stage 1, sensor 1, dB 30, value 3.0. This
                        // block is skipped because 30 is not 0; the next block compares 3.0 with
                        // 2.8 and adds "stage1 sensor1 30dB compensation 3.0 > 2.8". The MIXER and
                        // AUDIO groups are then skipped, because specificCheck is "US".
                        if (specificSensor == 1 || specificSensor == -1)
                        {
                            if (specificDb == 0 || specificDb == -1)
                            {
                                // With specificStage -1, the caller's value is replaced by the
                                // stored one, so a single call can run every check in the group.
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage1_sensor1_0dB;

                                if (Math.Abs(specificValue) > ampComp.stage1_sensor1_0dB)
                                {
                                    string str = String.Format("stage1 sensor1 0dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampComp.stage1_sensor1_0dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 1 || specificSensor == -1)
                        {
                            if (specificDb == 30 || specificDb == -1)
                            {
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage1_sensor1_30dB;

                                if (Math.Abs(specificValue) > ampComp.stage1_sensor1_30dB)
                                {
                                    string str = String.Format("stage1 sensor1 30dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampComp.stage1_sensor1_30dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }
                    //check the compensations for the sensor2 for 0dB and 30dB
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 2 || specificSensor == -1)
                        {
                            if (specificDb == 0 || specificDb == -1)
                            {
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage1_sensor2_0dB;

                                if (Math.Abs(specificValue) > ampComp.stage1_sensor2_0dB)
                                {
                                    string str = String.Format("stage1 sensor2 0dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampComp.stage1_sensor2_0dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 2 || specificSensor == -1)
                        {
                            if (specificDb == 30 || specificDb == -1)
                            {
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage1_sensor2_30dB;

                                if (Math.Abs(specificValue) > ampComp.stage1_sensor2_30dB)
                                {
                                    string str = String.Format("stage1 sensor2 30dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampComp.stage1_sensor2_30dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }
                    //check the compensations for the sensor3 for 0dB and 30dB
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 3 || specificSensor == -1)
                        {
                            if (specificDb == 0 || specificDb == -1)
                            {
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage1_sensor3_0dB;

                                if (Math.Abs(specificValue) > ampComp.stage1_sensor3_0dB)
                                {
                                    string str = String.Format("stage1 sensor3 0dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampComp.stage1_sensor3_0dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 3 || specificSensor == -1)
                        {
                            if (specificDb == 30 || specificDb == -1)
                            {
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage1_sensor3_30dB;

                                if (Math.Abs(specificValue) > ampComp.stage1_sensor3_30dB)
                                {
                                    string str = String.Format("stage1 sensor3 30dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampComp.stage1_sensor3_30dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }

                    //check the compensations for the stage2 for the different gains
                    if (specificStage == 2 || specificStage == -1)
                    {
                        // Stage 2 and stage 3 checks ignore specificSensor; these stages have one
                        // value for each gain of 0, 10, 20 and 30 dB.
                        if (specificDb == 0 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage2_0dB;

                            // Example: stage 2, dB 0, value -1.7 gives 1.7 > 1.5 and adds "stage2
                            // 0dB compensation 1.7 > 1.5".
                            if (Math.Abs(specificValue) > ampComp.stage2_0dB)
                            {
                                string str = String.Format("stage2 0dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampComp.stage2_0dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 2 || specificStage == -1)
                    {
                        if (specificDb == 10 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage2_10dB;

                            if (Math.Abs(specificValue) > ampComp.stage2_10dB)
                            {
                                string str = String.Format("stage2 10dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampComp.stage2_10dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 2 || specificStage == -1)
                    {
                        if (specificDb == 20 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage2_20dB;

                            if (Math.Abs(specificValue) > ampComp.stage2_20dB)
                            {
                                string str = String.Format("stage2 20dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampComp.stage2_20dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 2 || specificStage == -1)
                    {
                        if (specificDb == 30 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage2_30dB;

                            if (Math.Abs(specificValue) > ampComp.stage2_30dB)
                            {
                                string str = String.Format("stage2 30dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampComp.stage2_30dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }


                    //check the compensations for the stage3 for the different gains
                    if (specificStage == 3 || specificStage == -1)
                    {
                        if (specificDb == 0 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage3_0dB;

                            if (Math.Abs(specificValue) > ampComp.stage3_0dB)
                            {
                                string str = String.Format("stage3 0dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampComp.stage3_0dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 3 || specificStage == -1)
                    {
                        if (specificDb == 10 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage3_10dB;

                            if (Math.Abs(specificValue) > ampComp.stage3_10dB)
                            {
                                string str = String.Format("stage3 10dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampComp.stage3_10dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 3 || specificStage == -1)
                    {
                        if (specificDb == 20 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage3_20dB;

                            if (Math.Abs(specificValue) > ampComp.stage3_20dB)
                            {
                                string str = String.Format("stage3 20dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampComp.stage3_20dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 3 || specificStage == -1)
                    {
                        if (specificDb == 30 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.stage3_30dB;

                            if (Math.Abs(specificValue) > ampComp.stage3_30dB)
                            {
                                string str = String.Format("stage3 30dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampComp.stage3_30dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                }
                //secondly check if MIXER
                if ((specificCheck == String.Empty || specificCheck == "MIXER"))
                {
                    // The mixer limit of 3.2 sits in the stage2_30dB field of a fresh structure,
                    // and no other field is used. The stage, sensor and dB filters do not apply to
                    // this check.
                    AmplifierCompensation ampCompMixer = new AmplifierCompensation();
                    ampCompMixer.stage2_30dB = 3.2f;
                    //check the compensations for the mixer
                    if (specificCheck == String.Empty)
                        specificValue = m_AmplifierCalibration.p_AmpComp_Standard_Band.mixer;

                    // A call with specificCheck "MIXER" compares the caller's value. Only the
                    // check-everything call, with an empty specificCheck, reads the stored mixer
                    // value from the standard band.
                    if (Math.Abs(specificValue) > ampCompMixer.stage2_30dB)
                    {
                        string str = String.Format("mixer (stage2 30dB) compensation {0:0.0} > {1}", Math.Abs(specificValue), ampCompMixer.stage2_30dB);
                        message.Add(str);
                        error++;
                    }

                }
                //lastly check if AUDIO
                if ((specificCheck == String.Empty || specificCheck == "AUDIO"))
                {
                    // The audio limits are wider than the standard band limits, and the values
                    // come from the base band compensation.
                    AmplifierCompensation ampCompAudio = new AmplifierCompensation();

                    ampCompAudio.stage1_sensor1_0dB = 4.0f;
                    ampCompAudio.stage1_sensor1_30dB = 4.0f;
                    ampCompAudio.stage1_sensor2_0dB = 4.0f;
                    ampCompAudio.stage1_sensor2_30dB = 4.0f;
                    ampCompAudio.stage1_sensor3_0dB = 4.0f;
                    ampCompAudio.stage1_sensor3_30dB = 11.5f;
                    ampCompAudio.stage2_0dB = 3.5f;
                    ampCompAudio.stage2_10dB = 3.5f;
                    ampCompAudio.stage2_20dB = 3.5f;
                    ampCompAudio.stage2_30dB = 3.5f;
                    ampCompAudio.stage3_0dB = 3.5f;
                    ampCompAudio.stage3_10dB = 3.5f;
                    ampCompAudio.stage3_20dB = 3.5f;
                    ampCompAudio.stage3_30dB = 3.5f;

                    //check the compensations for the sensor1 for 0dB and 30dB
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 1 || specificSensor == -1)
                        {
                            if (specificDb == 0 || specificDb == -1)
                            {
                                // The AUDIO group reads base band values, not standard band ones.
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage1_sensor1_0dB;

                                if (Math.Abs(specificValue) > ampCompAudio.stage1_sensor1_0dB)
                                {
                                    string str = String.Format("audio stage1 sensor1 0dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampCompAudio.stage1_sensor1_0dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 1 || specificSensor == -1)
                        {
                            if (specificDb == 30 || specificDb == -1)
                            {
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage1_sensor1_30dB;

                                if (Math.Abs(specificValue) > ampCompAudio.stage1_sensor1_30dB)
                                {
                                    string str = String.Format("audio stage1 sensor1 30dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampCompAudio.stage1_sensor1_30dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }
                    //check the compensations for the sensor2 for 0dB and 30dB
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 2 || specificSensor == -1)
                        {
                            if (specificDb == 0 || specificDb == -1)
                            {
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage1_sensor2_0dB;

                                if (Math.Abs(specificValue) > ampCompAudio.stage1_sensor2_0dB)
                                {
                                    string str = String.Format("audio stage1 sensor2 0dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampCompAudio.stage1_sensor2_0dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 2 || specificSensor == -1)
                        {
                            if (specificDb == 30 || specificDb == -1)
                            {
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage1_sensor2_30dB;

                                if (Math.Abs(specificValue) > ampCompAudio.stage1_sensor2_30dB)
                                {
                                    string str = String.Format("audio stage1 sensor2 30dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampCompAudio.stage1_sensor2_30dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }
                    //check the compensations for the sensor3 for 0dB and 30dB
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 3 || specificSensor == -1)
                        {
                            if (specificDb == 0 || specificDb == -1)
                            {
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage1_sensor3_0dB;

                                if (Math.Abs(specificValue) > ampCompAudio.stage1_sensor3_0dB)
                                {
                                    string str = String.Format("audio stage1 sensor3 0dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampCompAudio.stage1_sensor3_0dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }
                    if (specificStage == 1 || specificStage == -1)
                    {
                        if (specificSensor == 3 || specificSensor == -1)
                        {
                            if (specificDb == 30 || specificDb == -1)
                            {
                                if (specificStage == -1)
                                    specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage1_sensor3_30dB;

                                if (Math.Abs(specificValue) > ampCompAudio.stage1_sensor3_30dB)
                                {
                                    string str = String.Format("audio stage1 sensor3 30dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampCompAudio.stage1_sensor3_30dB);
                                    message.Add(str);
                                    error++;
                                }
                            }
                        }
                    }

                    //check the compensations for the stage2 for the different gains
                    if (specificStage == 2 || specificStage == -1)
                    {
                        if (specificDb == 0 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage2_0dB;

                            if (Math.Abs(specificValue) > ampCompAudio.stage2_0dB)
                            {
                                string str = String.Format("audio stage2 0dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampCompAudio.stage2_0dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 2 || specificStage == -1)
                    {
                        if (specificDb == 10 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage2_10dB;

                            if (Math.Abs(specificValue) > ampCompAudio.stage2_10dB)
                            {
                                string str = String.Format("audio stage2 10dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampCompAudio.stage2_10dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 2 || specificStage == -1)
                    {
                        if (specificDb == 20 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage2_20dB;

                            if (Math.Abs(specificValue) > ampCompAudio.stage2_20dB)
                            {
                                string str = String.Format("audio stage2 20dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampCompAudio.stage2_20dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 2 || specificStage == -1)
                    {
                        if (specificDb == 30 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage2_30dB;

                            if (Math.Abs(specificValue) > ampCompAudio.stage2_30dB)
                            {
                                string str = String.Format("audio stage2 30dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampCompAudio.stage2_30dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }




                    //check the compensations for the stage3 for the different gains
                    if (specificStage == 3 || specificStage == -1)
                    {
                        if (specificDb == 0 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage3_0dB;

                            if (Math.Abs(specificValue) > ampCompAudio.stage3_0dB)
                            {
                                string str = String.Format("audio stage3 0dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampCompAudio.stage3_0dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 3 || specificStage == -1)
                    {
                        if (specificDb == 10 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage3_10dB;

                            if (Math.Abs(specificValue) > ampCompAudio.stage3_10dB)
                            {
                                string str = String.Format("audio stage3 10dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampCompAudio.stage3_10dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 3 || specificStage == -1)
                    {
                        if (specificDb == 20 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage3_20dB;

                            if (Math.Abs(specificValue) > ampCompAudio.stage3_20dB)
                            {
                                string str = String.Format("audio stage3 20dB compensation {0:0.0} > {1}",  Math.Abs(specificValue), ampCompAudio.stage3_20dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                    if (specificStage == 3 || specificStage == -1)
                    {
                        if (specificDb == 30 || specificDb == -1)
                        {
                            if (specificStage == -1)
                                specificValue = m_AmplifierCalibration.p_AmpComp_Base_Band.stage3_30dB;

                            if (Math.Abs(specificValue) > ampCompAudio.stage3_30dB)
                            {
                                string str = String.Format("audio stage3 30dB compensation {0:0.0} > {1}", Math.Abs(specificValue), ampCompAudio.stage3_30dB);
                                message.Add(str);
                                error++;
                            }
                        }
                    }
                }

            }

            // With throwError, the exception replaces the returned list, so the messages then
            // remain only in the log.
            if (error > 0)
            {
                foreach (string str in message)
                {
                    SingletonLogger.Logger.Log.Instance.LogMsg("Validation error: " + str, SingletonLogger.Logger.Log.Level.Error);
                }


                //throw error if validation failed
                if (throwError)
                {
                    throw new Exception("Amplifier compensation validation failed.");
                }
            }

            return message;
        }

        public void StopFirmwareApplication()
        {
            m_garralia270.GARRALIA270Stop();
        }

        /// <summary>
        /// Called on the error paths of LocalThreadFinished before the devices are closed.
        /// </summary>
        public void StartFirmwareApplication()
        {
            m_garralia270.StartGARRALIA270app();
        }

        /// <summary>
        /// Runs an update controller with the single command "halt" against the current device
        /// address and waits for its thread, pumping Windows Forms messages in 100 ms slices. Any
        /// result code other than 0 is raised as an exception.
        /// </summary>
        public void HaltDevice()
        {
            CyriRia.GARRALIA270SocketControl.GARRALIA270UpdateCommunication.GARRALIA270UpdateController controller = new CyriRia.GARRALIA270SocketControl.GARRALIA270UpdateCommunication.GARRALIA270UpdateController(m_GARRALIA270ipaddr, false);
            controller.AddCommand("halt");
            controller.Run();

            while (controller.p_ThreadAlive)
            {
                if (WaitHandle.WaitAll(new ManualResetEvent[] { controller.p_EventThreadStopped }, 100, true))
                    break; //Thread has stopped execution, break from loop            
                System.Windows.Forms.Application.DoEvents();
            }

            if (controller.p_ResultCode !=  0)
            {
                throw new Exception("Error running command process, aborting the process.");
            }
        }

        #endregion

        #region UpdateCalibration

        /// <summary>
        /// The constructor adds this empty handler, so m_DelegateThreadFinished is never null when
        /// LocalThreadFinished or RunAutomatedTask invoke it.
        /// </summary>
        public void ThreadFinished(string msg, int code)
        {
            
        }

        /// <summary>
        /// Chains the automated run when a calibration object reports back. In automatic mode, code
        /// 100 checks the virtual ground against VirtualGroundCalibration.MAXVGND, writes the pots
        /// when storing to the device, and runs amplifier calibration on the same thread. Code 204
        /// stores the compensations and reports 400. Any other code is forwarded as 403. Outside
        /// automatic mode, code 100 does nothing.
        /// </summary>
        public void LocalThreadFinished(string msg, int code)
        {
            switch (code)
            {
                case 100:
                    //virtual ground finished
                    if (m_automatic)
                    {
                        //All went well, store compensations
                        try
                        {
                            //Abort if the virtual ground is too big
                            if (m_virtualGNDCalibration.p_VirtualGroundCompensation.valuedB > VirtualGroundCalibration.MAXVGND)
                            {
                                throw new Exception(String.Format("Virtual ground too high: {0:0.0}.",
                                                   m_virtualGNDCalibration.p_VirtualGroundCompensation.valuedB));
                            }
                            if (m_storeToDevice)
                            {
                                StoreVirtualGroundCompensationInformation(m_virtualGNDCalibration.p_VirtualGroundCompensation
                                                                          .pot1,
                                                                          m_virtualGNDCalibration.p_VirtualGroundCompensation
                                                                              .pot2);
                            }

                            // Returning here keeps a successful virtual ground step silent toward
                            // external handlers; only the later code-204 report or an error
                            // reaches them.
                            StartAmplifierCalibrationNoThread();
                            return;
                        }
                        catch (Exception e)
                        {
                            m_DelegateUpdateStatus.Invoke("Exception: " + e.Message);
                            StartFirmwareApplication();
                            CloseDevices();
                            // The firmware application is restarted and the devices closed before
                            // the finish delegate runs, so its handlers see closed connections.
                            m_DelegateThreadFinished.Invoke("Exception: " + e.Message, (int) ThreadResult.Exception);
                            if (m_throwErrorOnException)
                            {
                                throw (e);
                            }
                        }
                    }
                    break;
                case 204:
                    //amplifier calibration finished
                    //store calibration
                    try
                    {
                        // When amplifier calibration is disabled, nothing is stored, yet success
                        // is still reported.
                        if (m_calibrateAmplifiers)
                        {
                            StoreAmplifierCompensations();
                        }
                        CloseDevices();
                        m_DelegateThreadFinished.Invoke("Amplifier Calibration done",
                                                        (int) ThreadResult.Successful);
                    }
                    catch (Exception e)
                    {
                        m_DelegateUpdateStatus.Invoke("Exception: " + e.Message);
                        StartFirmwareApplication();
                        CloseDevices();
                        m_DelegateThreadFinished.Invoke("Exception: " + e.Message, (int) ThreadResult.Exception);
                        if (m_throwErrorOnException)
                        {
                            throw (e);
                        }
                    }
                    break;
                default:
                    // Codes other than 100 and 204 are forwarded with the calibration object's
                    // message and code combined into one text.
                    m_DelegateThreadFinished.Invoke(
                        String.Format("Exception: {0} code {1}", msg, code),
                        (int) ThreadResult.Exception);
                    break;
            }
        }

        /// <summary>
        /// Called with each readout of the device's measurement thread. Objects that are not
        /// RMSResult are ignored, and only the ReadRmsdB(0) value is forwarded, and only while a
        /// virtual ground calibration is marked in progress.
        /// </summary>
        public void MeasurementUpdateStatus(object obj)
        {
            if (m_VGNDCalibrationInProgress)
            {
                var result = obj as RMSResult;
                if (result != null)
                {
                    m_DelegateUpdateStatus.Invoke(new VirtualGroundStatus()
                                                      {
                                                          msg = "Auto readout",
                                                          valuedB = result.ReadRmsdB(0)
                                                      });
                }

            }
        }
        #endregion

        #region store to device

        /// <summary>
        /// Writes the compensation info + the calibration time information as stored in the GARRALIA270.
        /// </summary>
        public void WriteCompensationInfo()
        {
            //Fetch original calibration times
            CompensationInfo comp = new CompensationInfo();
            // The upper frequency is set before the read-back. The dates read are copied into both
            // records written below, so rewriting the compensations keeps the device's current and
            // next calibration dates.
            comp.p_upperFrequency = 38400;
            m_garralia270.ReadCompensationInfo(ref comp);
            DateTime cal = comp.p_current_calibration;
            DateTime next = comp.p_next_calibration;

            //Update current compensation information
            CompensationInfo compInfo = new CompensationInfo();
            // This 0 is overwritten further down from p_VGndCompensation. The values written are
            // the measured ones, or the preset m_current values when m_calibrateVGND is false.
            compInfo.p_vgnd_0dB = 0f;
            compInfo.p_upperFrequency = 38400;
            compInfo.p_stage1Ch1Amp0dB = p_StandardBand.stage1_sensor1_0dB;
            compInfo.p_stage1Ch1Amp30dB = p_StandardBand.stage1_sensor1_30dB;
            compInfo.p_stage1Ch2Amp0dB = p_StandardBand.stage1_sensor2_0dB;
            compInfo.p_stage1Ch2Amp30dB = p_StandardBand.stage1_sensor2_30dB;
            compInfo.p_stage1Ch3Amp0dB = p_StandardBand.stage1_sensor3_0dB;
            compInfo.p_stage1Ch3Amp30dB = p_StandardBand.stage1_sensor3_30dB;
            compInfo.p_stage2Amp0dB = p_StandardBand.stage2_0dB;
            compInfo.p_stage2Amp10dB = p_StandardBand.stage2_10dB;
            compInfo.p_stage2Amp20dB = p_StandardBand.stage2_20dB;
            compInfo.p_stage2Amp30dB = p_StandardBand.stage2_30dB;
            compInfo.p_stage3Amp0dB = p_StandardBand.stage3_0dB;
            compInfo.p_stage3Amp10dB = p_StandardBand.stage3_10dB;
            compInfo.p_stage3Amp20dB = p_StandardBand.stage3_20dB;
            compInfo.p_stage3Amp30dB = p_StandardBand.stage3_30dB;
            // The standard band record takes its mixer value from the separate mixer structure,
            // while the base band record below reuses its own stage2_30dB value in the mixer
            // field.
            compInfo.p_mixer = p_StandardBand_Mixer.stage2_30dB;
            compInfo.p_pot1 = p_VGndCompensation.pot1;
            compInfo.p_pot2 = p_VGndCompensation.pot2;
            compInfo.p_vgnd_0dB = p_VGndCompensation.valuedB;
            compInfo.p_current_calibration = cal;
            compInfo.p_next_calibration = next;
            m_garralia270.WriteCompensationInfo(compInfo);

            // The second record has upper frequency 0 and carries the base band values; both
            // records hold the same pots, virtual ground and dates.
            compInfo = new CompensationInfo();
            compInfo.p_vgnd_0dB = 0f;
            compInfo.p_upperFrequency = 0;
            compInfo.p_stage1Ch1Amp0dB = p_BaseBand.stage1_sensor1_0dB;
            compInfo.p_stage1Ch1Amp30dB = p_BaseBand.stage1_sensor1_30dB;
            compInfo.p_stage1Ch2Amp0dB = p_BaseBand.stage1_sensor2_0dB;
            compInfo.p_stage1Ch2Amp30dB = p_BaseBand.stage1_sensor2_30dB;
            compInfo.p_stage1Ch3Amp0dB = p_BaseBand.stage1_sensor3_0dB;
            compInfo.p_stage1Ch3Amp30dB = p_BaseBand.stage1_sensor3_30dB;
            compInfo.p_stage2Amp0dB = p_BaseBand.stage2_0dB;
            compInfo.p_stage2Amp10dB = p_BaseBand.stage2_10dB;
            compInfo.p_stage2Amp20dB = p_BaseBand.stage2_20dB;
            compInfo.p_stage2Amp30dB = p_BaseBand.stage2_30dB;
            compInfo.p_stage3Amp0dB = p_BaseBand.stage3_0dB;
            compInfo.p_stage3Amp10dB = p_BaseBand.stage3_10dB;
            compInfo.p_stage3Amp20dB = p_BaseBand.stage3_20dB;
            compInfo.p_stage3Amp30dB = p_BaseBand.stage3_30dB;
            compInfo.p_mixer = p_BaseBand.stage2_30dB;
            compInfo.p_pot1 = p_VGndCompensation.pot1;
            compInfo.p_pot2 = p_VGndCompensation.pot2;
            compInfo.p_vgnd_0dB = p_VGndCompensation.valuedB;
            compInfo.p_current_calibration = cal;
            compInfo.p_next_calibration = next;
            m_garralia270.WriteCompensationInfo(compInfo);
        }

        #endregion

        #region store to database

        /// <summary>
        /// The constructor adds this as the first status handler, so the status delegate is never
        /// null; the handler itself does nothing.
        /// </summary>
        public void UpdateStatus(object obj)
        {

        }

        #endregion

        #region automation

        public void RunAutomatedTask()
        {
            // No extranet session is created here. m_CalibrationSession must already hold a
            // session with a positive id if compensations are to be stored after amplifier
            // calibration.
            RunAutomatedTask(false);//new is without Extranet
        }


        /// <summary>
        /// Synchronous automated run. It opens and identifies both devices and, optionally, creates
        /// the extranet session with statuses -1, 0, -1 and -1. It then runs virtual ground
        /// calibration with retries, or goes straight to amplifier calibration. Later steps
        /// continue through LocalThreadFinished.
        /// </summary>
        public void RunAutomatedTask(bool _createDeviceCalibrationOnExtranet)
        {
            try
            {
                int calibrationAttempts = 3;
                // Both flags must be set before calibration starts, because the code-100 branch of
                // LocalThreadFinished reads them.
                m_storeToDevice = true;
                m_automatic = true;

                //open devices
                OpenDevices();
                SetupSinuTestConnection();
                SetupGARRALIA270Connection();
                if (_createDeviceCalibrationOnExtranet)
                    m_CalibrationSession = CreateDeviceCalibrationExtranet(-1, 0, -1, -1);
                
                if (m_calibrateVGND)
                {
                    //try to calibrate VGND a couple of times
                    for (int i = 0; i < calibrationAttempts; i++)
                    {
                        try
                        {
                            // Trace with 3 attempts: failures at i 0 and i 1 report "retry 0" and
                            // "retry 1" and loop again. A failure at i 2 equals
                            // calibrationAttempts - 1 and is rethrown to the outer catch. A
                            // success breaks out at once.
                            StartAutomaticVGNDCalibrationNoThread();
                            break;
                        }
                        catch (Exception e)
                        {
                            m_DelegateUpdateStatus.Invoke(
                                                          String.Format("Error calibrating virtual ground (retry {0}): ",
                                                                        i) + e.Message);
                            //throw the last exception otherwise
                            if (i == calibrationAttempts - 1)
                            {
                                throw (e);
                            }
                        }
                    }
                }
                else
                {
                    // Without virtual ground calibration, the amplifier step runs directly, and
                    // p_VGndCompensation supplies the preset pot values when compensations are
                    // stored.
                    StartAmplifierCalibrationNoThread();
                }
            }
            catch (Exception e)
            {
                m_DelegateUpdateStatus.Invoke("Exception: " + e.Message);
                // Reports -1 instead of a ThreadResult code and closes the devices. With
                // m_throwErrorOnException, it then throws a new exception carrying only the
                // message.
                m_DelegateThreadFinished.Invoke("Exception: " + e.Message, -1);
                CloseDevices();
                if (m_throwErrorOnException)
                {
                    throw new Exception(e.Message);
                }
            }
        }
        #endregion

        #region sdtextranet

        /// <summary>
        /// Fills a new session from the device info and the looked-up sinutest, sends it to the
        /// extranet, and stores the returned id in p_id; a non-OK status throws with the server
        /// message. Device info and sinutest info must already be present, so the two setup methods
        /// come first.
        /// </summary>
        public CalibrationSession CreateDeviceCalibrationExtranet(int _initVerif, int _calib, int _finalVerif, int _funcTest)
        {
            try
            {
                m_CalibrationSession = new CalibrationSession();
                m_CalibrationSession.p_pcbId = (int) m_garralia270DeviceInfo.p_PcbId;
                // p_deviceId is set only for a positive extranet equipment id; otherwise it keeps
                // whatever a new CalibrationSession holds.
                if (m_garralia270DeviceInfo.p_ExtranetEquipmentId > 0)
                    m_CalibrationSession.p_deviceId = m_garralia270DeviceInfo.p_ExtranetEquipmentId;
                m_CalibrationSession.p_sinutestId = p_SinutestDeviceInfo.DeviceId;
                m_CalibrationSession.p_verificationPreStatus = _initVerif;
                m_CalibrationSession.p_calibrationStatus = _calib;
                m_CalibrationSession.p_verificationPostStatus = _finalVerif;
                m_CalibrationSession.p_functionaltestStatus = _funcTest;
                m_CalibrationSession.p_active = true;
                // Local time, not UTC.
                m_CalibrationSession.p_timestamp = DateTime.Now;

                WebserviceInterface.Helpers.Result result = this.Extranet.CreateDeviceCalibration(m_CalibrationSession);
                if (result.status != Result.ResultStatus.OK)
                {
                    throw new Exception(result.message);
                }

                // The returned session is the object held in m_CalibrationSession, so
                // StoreAmplifierCompensations sees this id.
                m_CalibrationSession.p_id = result.newId;
                return m_CalibrationSession;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Replaces the sinutest's id, description, equipment number and calibration dates with the
        /// extranet record. It throws when the call fails, when the response count is not exactly
        /// one, when the sinutest node is missing, or when there is no last calibration or its
        /// start date is empty.
        /// </summary>
        private void LookupSinutest()
        {
            Result result = new Result();
            try
            {
                result = this.Extranet.LookupSinutestById(m_sinutestDeviceInfo.DeviceId);
                if (result.status != Result.ResultStatus.OK)
                {
                    throw new Exception("Message: " + result.message + ". Action log: " + String.Join(".. ", result.actions.ToArray()));
                }

                if (result.responses.Count != 1)
                {
                    throw new Exception("Sinutest lookup did not return any result! The Sinutest device seems not to be not registered. ");
                }
                
                System.Xml.XmlNode sinutest = result.responses[0].SelectSingleNode("/response/output/data/sinutest");

                if(sinutest == null)
                {
                    throw new Exception("Sinutest lookup did not return any result! The Sinutest device seems not to be not registered. ");
                }

                m_sinutestDeviceInfo.DeviceId = Convert.ToInt32(sinutest.Attributes.GetNamedItem("id").Value);
                m_sinutestDeviceInfo.DeviceTypeDescription = sinutest.Attributes.GetNamedItem("description").Value;
                m_sinutestDeviceInfo.DeviceNo = Convert.ToInt32(sinutest.Attributes.GetNamedItem("equipment_no").Value);
                // The path starts with a slash, so it is resolved from the document root, not from
                // the sinutest node, and it returns the first matching last_calibration in the
                // document.
                System.Xml.XmlNode lastCalib = sinutest.SelectSingleNode("/response/output/data/sinutest/last_calibration");
                if (lastCalib == null || lastCalib.Attributes.GetNamedItem("start_date").Value == String.Empty)
                {
                    throw new Exception("The Sinutest device seems not to be not calibrated. ");
                }

                // Convert.ToDateTime parses with the current culture, so the extranet's date text
                // must suit that culture.
                m_sinutestDeviceInfo.CalibratedOn = Convert.ToDateTime(lastCalib.Attributes.GetNamedItem("start_date").Value);
                m_sinutestDeviceInfo.CalibratedTill = Convert.ToDateTime(lastCalib.Attributes.GetNamedItem("end_date").Value);
                m_sinutestDeviceInfo.CalibratedWith = Convert.ToInt32(lastCalib.Attributes.GetNamedItem("multimeter_id").Value);
            }
            catch (Exception ex )
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sends the session's current status fields, including the p_calibrationStatus of 1 that
        /// StoreAmplifierCompensations sets, so this call belongs after storage.
        /// </summary>
        public void UpdateDeviceCalibrationStatusExtranet()
        {
            try
            {
                if (!m_continueOnValidationError)
                {
                    WebserviceInterface.Helpers.Result result = this.Extranet.UpdateDeviceCalibrationStatusCalib(this.m_CalibrationSession);
                    if (result.status != Result.ResultStatus.OK)
                    {
                        throw new Exception(result.message);
                    }
                }
                else
                {
                    this.m_DelegateUpdateStatus.Invoke("CONTINUE OPTION CHECKED --> Calibration session status not updated on Extranet!");  
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Store amplifierCompensations
        /// </summary>
        public void StoreAmplifierCompensations()
        {
            try
            {
                // No valid session id means nothing is stored or written to the device. The failure
                // is reported as an exception to the caller.
                if (m_CalibrationSession.p_id <= 0)
                {
                    this.m_DelegateUpdateStatus.Invoke("Could not get a valid session ID.");
                    throw new Exception("Could not get a valid session ID.");
                    
                }
                else 
                {
                    Result result;
                    // Standard band record: upper and lower frequency are both 38400 and the
                    // signature is 1 << 4 = 16. The mixer value comes from the separate mixer
                    // structure.
                    CalibrationData cal = new CalibrationData();
                    cal.p_sessionId = m_CalibrationSession.p_id;
                    cal.p_signature = (byte)(1 << 4);
                    cal.p_upperFrequency = 38400;
                    cal.p_lowerFrequency = 38400;
                    cal.p_signalType = 1; //fixed to sinus wave
                    cal.p_stage1Ch1Amp0dB = p_StandardBand.stage1_sensor1_0dB;
                    cal.p_stage1Ch1Amp30dB = p_StandardBand.stage1_sensor1_30dB;
                    cal.p_stage1Ch2Amp0dB = p_StandardBand.stage1_sensor2_0dB;
                    cal.p_stage1Ch2Amp30dB = p_StandardBand.stage1_sensor2_30dB;
                    cal.p_stage1Ch3Amp0dB = p_StandardBand.stage1_sensor3_0dB;
                    cal.p_stage1Ch3Amp30dB = p_StandardBand.stage1_sensor3_30dB;
                    cal.p_stage2Amp0dB = p_StandardBand.stage2_0dB;
                    cal.p_stage2Amp10dB = p_StandardBand.stage2_10dB;
                    cal.p_stage2Amp20dB = p_StandardBand.stage2_20dB;
                    cal.p_stage2Amp30dB = p_StandardBand.stage2_30dB;
                    cal.p_stage3Amp0dB = p_StandardBand.stage3_0dB;
                    cal.p_stage3Amp10dB = p_StandardBand.stage3_10dB;
                    cal.p_stage3Amp20dB = p_StandardBand.stage3_20dB;
                    cal.p_stage3Amp30dB = p_StandardBand.stage3_30dB;
                    cal.p_mixer = p_StandardBand_Mixer.stage2_30dB;
                    cal.p_pot1 = p_VGndCompensation.pot1;
                    cal.p_pot2 = p_VGndCompensation.pot2;
                    cal.p_vgnd_0dB = p_VGndCompensation.valuedB;

                    // Order matters: the device is written only after this first upload succeeds.
                    // If the second upload then fails, this record is already on the extranet and
                    // the device already holds the new values.
                    result = this.Extranet.CreateDeviceCalibrationValue(cal);
                    if (result.status != Result.ResultStatus.OK)
                    {
                        throw new Exception(result.message);
                    }

                    if (m_storeToDevice)
                    {
                        WriteCompensationInfo();
                    }
                    cal = new CalibrationData();//yes, really start over from scratch, make sure GARRALIA270 instance is not handed over but rather new instances created for storage on Extranet
                    cal.p_sessionId = m_CalibrationSession.p_id;
                    cal.p_signature = (byte)(1 << 4);
                    // This 0 is overwritten below by p_VGndCompensation.valuedB.
                    cal.p_vgnd_0dB = 0F;
                    cal.p_upperFrequency = 0;
                    cal.p_lowerFrequency = 0;
                    cal.p_signalType = 1; //fixed to sinus wave
                    cal.p_stage1Ch1Amp0dB = p_BaseBand.stage1_sensor1_0dB;
                    cal.p_stage1Ch1Amp30dB = p_BaseBand.stage1_sensor1_30dB;
                    cal.p_stage1Ch2Amp0dB = p_BaseBand.stage1_sensor2_0dB;
                    cal.p_stage1Ch2Amp30dB = p_BaseBand.stage1_sensor2_30dB;
                    cal.p_stage1Ch3Amp0dB = p_BaseBand.stage1_sensor3_0dB;
                    cal.p_stage1Ch3Amp30dB = p_BaseBand.stage1_sensor3_30dB;
                    cal.p_stage2Amp0dB = p_BaseBand.stage2_0dB;
                    cal.p_stage2Amp10dB = p_BaseBand.stage2_10dB;
                    cal.p_stage2Amp20dB = p_BaseBand.stage2_20dB;
                    cal.p_stage2Amp30dB = p_BaseBand.stage2_30dB;
                    cal.p_stage3Amp0dB = p_BaseBand.stage3_0dB;
                    cal.p_stage3Amp10dB = p_BaseBand.stage3_10dB;
                    cal.p_stage3Amp20dB = p_BaseBand.stage3_20dB;
                    cal.p_stage3Amp30dB = p_BaseBand.stage3_30dB;
                    cal.p_mixer = p_BaseBand.stage2_30dB;
                    cal.p_pot1 = p_VGndCompensation.pot1;
                    cal.p_pot2 = p_VGndCompensation.pot2;
                    cal.p_vgnd_0dB = p_VGndCompensation.valuedB;

                    result = this.Extranet.CreateDeviceCalibrationValue(cal);
                    if (result.status != Result.ResultStatus.OK)
                    {
                        throw new Exception(result.message);
                    }

                    //Set the calibration status on the device-calibration reference stored on the extranet and set current status
                    this.m_CalibrationSession.p_calibrationStatus = 1; 
                }
            }
            catch (Exception ex)
            {
                // Every storage failure, including an invalid session id, is logged at Error level
                // before being rethrown.
                SingletonLogger.Logger.Log.Instance.LogMsg("Storage failure: " + ex.Message, SingletonLogger.Logger.Log.Level.Error);
                throw ex;
            }
        }

        #endregion

        #region helper routines

        /// <summary>
        /// Reads the resistor on the given input, which must be 2 or 3 because ReadResistor rejects
        /// others. It throws when the value is negative or above the limit, which is 13000 on a mux
        /// board and 1300 otherwise. Example: off the mux board, a reading of 1450 on channel 2
        /// fails with "Sinutest resistor not detected on channel 2." and a reading of 900 passes.
        /// </summary>
        public void CheckIfSinuTestConnected(int channel, bool _onMuxboard)
        {
            //First check that all the channel attached
            float resistor = 0f;

            int maxResistorValue;
            if (_onMuxboard)
            {
                maxResistorValue = 13000;
            }
            else
            {
                maxResistorValue = 1300;
            }

            //disable mux
            m_sinutest.SetupSinuTest(channel, false);
            ReadResistor(channel, _onMuxboard, ref resistor);
            Log(String.Format("channel{0} I2C resistance {1}", channel, resistor));
            if (resistor > maxResistorValue || resistor < 0)
            {
                throw new Exception(String.Format("Sinutest resistor not detected on channel {0}.", channel));
            }
        }

        /// <summary>
        /// The flag is recorded before the command is sent, so m_analogMode is set even if the
        /// device call throws.
        /// </summary>
        public void SetupAnalogMode(bool active)
        {
            m_analogMode = active;
            if (active)
            {
                m_garralia270.StartAnalogModeDevice();
            }
            else
            {
                m_garralia270.StopAnalogModeDevice();
            }
        }

        /// <summary>
        /// Both branches give the same channel numbers. Off the mux board, sensor 3 gives 3
        /// &lt;&lt; 4 = 48 and 48 | 5 = 53, equal to DCADCChannel.Sensor3R; sensor 2 gives 32 | 5 =
        /// 37, equal to Sensor2R.
        /// </summary>
        public void ReadResistor(int sensor, bool _onMuxboard, ref float resistor)
        {
			if (sensor != (int)Sensor.Sensor2 && sensor != (int)Sensor.Sensor3)
			{
				throw new Exception(String.Format("Unknown sensor {0} during ReadResistor.", sensor));
			}

            if (_onMuxboard)
            {
                //the mux contains addition data of channelId and sensorIndex, thats why the addition is necessary, see also Driver.c
                switch (sensor)
                {
                    case (int)Sensor.Sensor2:
                        m_garralia270.ReadDCChannel((int)DCADCChannel.Sensor2R, ref resistor);
                        return;
                    case (int)Sensor.Sensor3:
                        m_garralia270.ReadDCChannel((int)DCADCChannel.Sensor3R, ref resistor);
                        return;
                }
            }
            else
            {
                int channel = (sensor << 4);
                channel |= 5;
                m_garralia270.ReadDCChannel(channel, ref resistor);
            }
        }

        #endregion


        #region Properties
        /// <summary>
        /// Valid only after StartAutomaticVGNDCalibration has created a thread; before that
        /// m_VGNDThread is null and reading this throws NullReferenceException. The amplifier
        /// thread is not reflected here.
        /// </summary>
        public System.Threading.ThreadState p_ThreadState
        {
            get { return m_VGNDThread.ThreadState; }
        }

        /// <summary>
        /// The setter adds the handler to this object's delegate and to both calibration objects,
        /// and never replaces, so assigning the same handler twice makes it run twice. The getter
        /// returns only this object's delegate.
        /// </summary>
        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            set
            {
                m_virtualGNDCalibration.p_DelegateUpdateStatus += value;
                m_AmplifierCalibration.p_DelegateUpdateStatus += value;
                m_DelegateUpdateStatus += value;
            }
            get { return m_DelegateUpdateStatus; }
        }

        /// <summary>
        /// Adds rather than replaces. These handlers learn of completion only through
        /// LocalThreadFinished and RunAutomatedTask.
        /// </summary>
        public DelegateThreadFinished p_DelegateThreadFinished
        {
            set
            {
                m_DelegateThreadFinished += value;
            }
            get { return m_DelegateThreadFinished; }
        }

        /// <summary>
        /// Replaces the event in this object and in both calibration objects together, keeping all
        /// three in step.
        /// </summary>
        public ManualResetEvent p_EventStopThread
        {
            set
            {
                m_EventStopThread = value;
                m_virtualGNDCalibration.p_EventStopThread = value;
                m_AmplifierCalibration.p_EventStopThread = value;
            }
            get { return m_EventStopThread; }
        }

        public ManualResetEvent p_EventThreadStopped
        {
            set
            {
                m_EventThreadStopped = value;
                m_virtualGNDCalibration.p_EventThreadStopped = value;
                m_AmplifierCalibration.p_EventThreadStopped = value;
            }
            get { return m_EventThreadStopped; }
        }

        /// <summary>
        /// Setting info with a non-zero PcbId before SetupGARRALIA270Connection skips reading
        /// device info from the hardware.
        /// </summary>
        public GARRALIADeviceInfo p_GARRALIA270DevInfo
        {
            get { return m_garralia270DeviceInfo; }
            set { m_garralia270DeviceInfo = value; }
        }

        public MeasuringDevice p_SinutestDeviceInfo
        {
            get { return m_sinutestDeviceInfo; }
            set { m_sinutestDeviceInfo = value; }
        }

        /// <summary>
        /// Setting this from outside changes whether MeasurementUpdateStatus forwards readouts.
        /// </summary>
        public bool p_VGNDCalibrationInProgress
        {
            set { m_VGNDCalibrationInProgress = value; }
            get { return m_VGNDCalibrationInProgress; }
        }

        /// <summary>
        /// The three band properties read through to the amplifier calibration object on each call;
        /// nothing is cached here.
        /// </summary>
        public AmplifierCompensation p_StandardBand
        {
            get { return m_AmplifierCalibration.p_AmpComp_Standard_Band; }
        }

        public AmplifierCompensation p_StandardBand_Mixer
        {
            get { return m_AmplifierCalibration.p_AmpComp_Standard_Band_Mixer; }
        }

        public AmplifierCompensation p_BaseBand
        {
            get { return m_AmplifierCalibration.p_AmpComp_Base_Band; }
        }

        /// <summary>
        /// Returns the measured values when m_calibrateVGND is true, and otherwise a new object
        /// built from the m_current fields. Example: with m_calibrateVGND false and pots 120 and
        /// 95, those two numbers go to the device and to the extranet.
        /// </summary>
        public VirtualGroundCompensation p_VGndCompensation
        {
            get
            {
                if (m_calibrateVGND)
                {
                    return m_virtualGNDCalibration.p_VirtualGroundCompensation;
                }
                else
                {
                    return new VirtualGroundCompensation
                    {
                        pot1 = m_currentPot1,
                        pot2 = m_currentPot2,
                        valuedB = m_currentVgnd0dB,
                    };
                }
            }
        }

        public StringCollection AvailableSystemPorts
        {
            get { return m_sinutest.AvailableSystemPorts; }
        }

        public bool p_Automatic
        {
            get { return m_automatic; }
            set { m_automatic = value; }
        }

        /// <summary>
        /// RunAutomatedTask sets this to true. It gates pot storage in LocalThreadFinished and
        /// WriteCompensationInfo in StoreAmplifierCompensations.
        /// </summary>
        public bool p_StoreToDevice
        {
            get { return m_storeToDevice; }
            set { m_storeToDevice = value; }
        }

        public bool p_StoreToDatabase
        {
            get { return m_storeToDatabase; }
            set { m_storeToDatabase = value; }
        }

        public String p_ExtranetUsername
        {
            get { return m_ExtranetUsername; }
            set { m_ExtranetUsername = value; }
        }

        public String p_ExtranetPassword
        {
            get { return m_ExtranetPassword; }
            set { m_ExtranetPassword = value; }
        }
        public String p_AppName
        {
            get { return m_AppName; }
            set { m_AppName = value; }
        }

        /// <summary>
        /// Built once, on first use, from the username, password and application name as they are
        /// at that moment. Setting new credentials afterwards does not rebuild it.
        /// </summary>
        private ExtranetProxy Extranet
        {
            get
            {
                if (this.m_Extranet == null)
                {
                    m_Extranet = new ExtranetProxy(this.m_ExtranetUsername, this.m_ExtranetPassword,
                        this.m_AppName, true);
                }
                return this.m_Extranet;
            }
        }

        #endregion
    }
}
