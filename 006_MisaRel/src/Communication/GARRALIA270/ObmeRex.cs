/*
 * Calibrates and checks the analog channels of a GARRALIA270 device, using a SinuTest unit as the
 * signal source and a GARRALIA270Communication object for device access. Callers open or set up
 * the SinuTest and GARRALIA270 connections first, then switch on analog mode and configure a
 * channel. After that a procedure repeatedly sets an amplification level or potmeter value, waits,
 * reads an RMS value back and returns the results through ref arrays or parameters. m_currentAmp
 * and m_currentRMS are shared by ReadRMS, CalibrateVirtualGround and the background RMS thread
 * callback Thread_RMSUpdate. Several methods replace the GARRALIA270 communication object with a
 * new one for the stored IP address, so every later call uses that newest instance.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Threading;
using GARRALIA.SharedClasses.Enums;
using MisaRel.Communication.GARRALIA270.Messages;
using GARRALIA.SharedClasses;
using CyriRia;
using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;
using CyriRia.GARRALIA270SocketControl.Synchronisation;
using CyriRia.GARRALIA270SocketControl.Entity;

namespace MisaRel.Communication.GARRALIA270
{
    /// <summary>
    /// Class for calibrating the analog channels of the
    /// GARRALIA270
    /// </summary>
    public partial class ObmeRex
    {
        /// Ip address where the GARRALIA270 is connected
        public string m_GARRALIA270ipaddr;
        /// Sinutest port number
        public string m_SinutestPort;
        /// Sinutest device id
        public byte m_SinutestDevice = 170;
        /// Sinutest communcation class
        private SinuTestCommunication.SinuTestCommunicationClass m_sinutest;
        /// GARRALIA270 communcation class
        private GARRALIA270Communication m_garralia270;
        /// Form Thread result delegate
        public FormThreadResult m_DelegateFormThreadResult;
        /// Form Thread stop delegate
        public FormThreadStop m_DelegateFormThreadStop;
        /// Log delegate method
        public FormLog m_DelegateLog;
        /// <summary>
        /// Level-aware log delegate, used only by the two-argument Log overload; it is separate
        /// from m_DelegateLog and may be left null.
        /// </summary>
        public FormLoglevel m_DelegateLogLevel;
        /// current amplification mode
        private bool m_analogMode = false;
        /// current amplification level
        private int m_currentAmp;
        /// current RMS level
        private float m_currentRMS;
        /// <summary>
        /// If sinutest port is specified then use this otherwise
        /// use the garralia270 port.
        /// </summary>
        /// <param name="sinutestPort">Sinutest port number</param>
        /// <param name="GARRALIA270IpAddr">Ip address of the GARRALIA270</param>
        public ObmeRex(string sinutestPort, string GARRALIA270IpAddr) :
            this(GARRALIA270IpAddr)
        {
            // The chained constructor runs first and creates both communication objects, so only
            // the port name is stored here; no port is opened until OpenSinuTestConnection is
            // called.
            m_SinutestPort = sinutestPort;
        }

        /// <summary>
        /// Constructor open ports of the GARRALIA270 and Sinutest
        /// </summary>
        /// <param name="GARRALIA270IpAddr">Ip address of the GARRALIA270</param>
        public ObmeRex(string GARRALIA270IpAddr)
        {
            // No SinuTest port is opened here; OpenSinuTestConnection later replaces this SinuTest
            // object with a fresh one and opens the stored port on it.
            m_GARRALIA270ipaddr = GARRALIA270IpAddr;
            m_sinutest = new SinuTestCommunication.SinuTestCommunicationClass();
            m_garralia270 = new GARRALIA270Communication(m_GARRALIA270ipaddr);
        }

        /// <summary>
        /// Changing this only affects later calls that read m_SinutestPort, such as
        /// OpenSinuTestConnection; an already open port is not reopened.
        /// </summary>
        public string SinutestPort
        {
            get { return m_SinutestPort; }
            set { m_SinutestPort = value; }
        }

        /// <summary>
        /// The address is read when a new GARRALIA270Communication is built, so a change takes
        /// effect at the next setup or read method that recreates m_garralia270.
        /// </summary>
        public string GARRALIA270IpAddr
        {
            get { return m_GARRALIA270ipaddr; }
            set { m_GARRALIA270ipaddr = value; }
        }

        /// <summary>
        /// ADC channel codes passed as int to ReadDCChannel by ReadGARRALIA270Voltage; the high hex
        /// digit matches the sensor number, so the R entries equal the sensor &lt;&lt; 4 | 0x05
        /// codes built in ReadGARRALIA270Resistor (sensor 2 gives 0x25, sensor 3 gives 0x35).
        /// </summary>
        public enum DCADCChannel : int
        {
            Sensor2A        = 0x21,
            Sensor2B        = 0x22,
            Sensor2R        = 0x25,
            Sensor2SDA      = 0x23,
            Sensor2SCK      = 0x24,
            Sensor3A        = 0x31,    
            Sensor3B        = 0x32,    
            Sensor3R        = 0x35,    
            Sensor3SDA      = 0x33,    
            Sensor3SCK      = 0x34,    
        }

        /// <summary>
        /// Close the ports GARRALIA270 if the port is open.
        /// </summary>
        public void CloseGARRALIA270Connection()
        {
            // Analog mode is stopped only while m_analogMode is set; the SinuTest port is not
            // touched here and is closed separately with CloseSinuTestConnection.
            if (m_analogMode)
            {
                SetupAnalogMode(false);
            }
        }

        /// <summary>
        /// Log a message using the logger
        /// </summary>
        /// <param name="tmp">Message to write to log.</param>
        public void Log(string tmp)
        {
            // Logging is optional: with no delegate attached the message is silently dropped.
            if (m_DelegateLog != null)
            {
                m_DelegateLog(tmp);
            }
        }

        /// <summary>
        /// This overload does not fall back to m_DelegateLog, so a leveled message is lost when
        /// only the plain log delegate is set.
        /// </summary>
        public void Log(string tmp, LogLevel loglevel)
        {
            if (m_DelegateLogLevel != null)
            {
                m_DelegateLogLevel(tmp, loglevel);
            }
        }

        /// <summary>
        /// Setup the sinutest port and try to read the device information
        /// </summary>
        public void OpenSinuTestConnection()
        {
            // Shows the communication log on error and ignores the success flag, so a failed open
            // is not reported to the caller here.
            OpenSinuTestConnection(true);
        }

        /// <summary>
        /// A non-null portCom also overwrites m_SinutestPort, so later calls keep using it; a fresh
        /// SinuTest object is created on each call and the method returns true only when OpenPort
        /// returns 0, while the log line is written either way.
        /// </summary>
        public bool OpenSinuTestConnection(bool _showComLogOnError, string portCom = null)
        {
            if (portCom != null)
            {
                m_SinutestPort = portCom;
            }
            m_sinutest = new SinuTestCommunication.SinuTestCommunicationClass();
            int result = m_sinutest.OpenPort(m_SinutestPort, (int)m_SinutestDevice, _showComLogOnError);
            Log("Opened sinutest connection on port " + m_SinutestPort);
            return result == 0;
        }

        public void CloseSinuTestConnection()
        {
            // Closes the port on the current SinuTest object, which is the one most recently
            // created by OpenSinuTestConnection or the constructor.
            m_sinutest.ClosePort();
        }

        public void UpdateSinuTestDCOutSignal(SinuTestCommunication.SinuTestCommunicationClass.DCOutChannel _DCOutChannel)
        {
            try
            {
                // Any failure is rethrown as a plain Exception that carries only the original
                // message text.
                m_sinutest.UpdateDCOutSignal(_DCOutChannel);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception while updating sinutest DC out signal: " + ex.Message);
            }
        }

        /// <summary>
        /// Setup the sinutest port and try to read the device information
        /// </summary>
        public bool SetupSinuTestConnection(ref SinuTestCommunication.SinuTestDeviceInfo info)
        {
            // The DC output is switched off before the device information is read. A failure to
            // read the firmware version is not fatal: the version is set to 0 and a warning is
            // logged. Any other failure is rethrown, so the method either returns true or throws
            // and never returns false.
            bool result = false;
            try
            {
                Log("Trying to connect to sinutest device on port " + m_SinutestPort);
                m_sinutest.UpdateDCOutSignal(SinuTestCommunication.SinuTestCommunicationClass.DCOutChannel.DC_OUT_CHANNEL_OFF);
                m_sinutest.ReadDeviceInformation(ref info,true);
                try
                {
                    info.p_firmwareVersion = m_sinutest.ReadFirmwareVersion();
                    Log(string.Format("Sinutest device with id {0}, version {1}", info.p_id, info.p_firmwareVersion));
                }
                catch (Exception e)
                {
                    info.p_firmwareVersion = 0;
                    Log(e.Message,LogLevel.WARNING);
                }
                result = true;
            }
            catch (Exception ex)
            {
                throw new Exception("Exception while setting up sinutest connection: " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Setup the GARRALIA270 port and try to read the device information
        /// </summary>
        public void SetupGARRALIA270Connection(ref GARRALIADeviceInfo devInfo)
        {
            // The default overload also starts the calibration server on the device.
            SetupGARRALIA270Connection(ref devInfo, true);
        }

        /// <summary>
        /// Setup the GARRALIA270 port and try to read the device information
        /// </summary>
        public void SetupGARRALIA270Connection(ref GARRALIADeviceInfo devInfo, bool _startCalibServer)
        {
            // A new communication object replaces m_garralia270, so later calls talk to the device
            // at the current m_GARRALIA270ipaddr. Every failure, including the calibration server
            // error thrown inside, surfaces as an IOException with the message prefixed.
            try
            {
                Log("Trying to connect to garralia270 device on ip " + m_GARRALIA270ipaddr);
                m_garralia270 = new GARRALIA270Communication(m_GARRALIA270ipaddr);
                m_garralia270.ReadDeviceInfo(ref devInfo);
                // A StartCalibserver result of 0 is treated as failure; with _startCalibServer
                // false the short-circuit skips the call entirely.
                if (_startCalibServer && m_garralia270.StartCalibserver() == 0)
                {
                    throw new Exception("Could not start Calibserver!");
                }
            }
            catch (Exception ex)
            {
                throw new IOException("Exception while setting up garralia270 connection: " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces m_garralia270 just like the setup methods do, but without a try/catch, so
        /// device errors reach the caller unwrapped.
        /// </summary>
        public GARRALIADeviceInfo ReadDeviceInfo()
        {
            GARRALIADeviceInfo devInfo = new GARRALIADeviceInfo();
            m_garralia270 = new GARRALIA270Communication(m_GARRALIA270ipaddr);
            m_garralia270.ReadDeviceInfo(ref devInfo);
            return devInfo;
        }


        public void ReadStatisticsInfo(ref StatisticsInfo statInfo)
        {
            try
            {
                Log("Trying to connect to garralia270 device on ip " + m_GARRALIA270ipaddr);
                // The connection object is recreated here too, so a later RMS or potmeter call
                // uses this new instance.
                m_garralia270 = new GARRALIA270Communication(m_GARRALIA270ipaddr);
                m_garralia270.ReadStatisticsInfo(ref statInfo);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception while setting up garralia270 connection: " + ex.Message);
            }
        }

        /// <summary>
        /// Calibrate the virtual ground pot value.
        /// </summary>
        public void CalibrateVirtualGround(ref int a_pot1, ref int a_pot2, ref float a_vgnd)
        {
            // Settings for virtual ground calibration
            const int RMS_THREAD_TIMESTEP = 1000; // ms between RMS values
            // The search runs in two phases. The first sweeps pot2 with pot1 at 0 to find the RMS
            // minimum, then narrows the pot2 range up to four more times until it is at most 2
            // wide. The second does the same for pot1 with pot2 held at its found value. Each
            // sweep takes a measurement every RMS_THREAD_TIMESTEP ms, so a full calibration can
            // take minutes.
            float rms = 0;

            int index = 0;

            // Only do calibration if set parameters flag is true (why else would you start this function?)
            int apply_overrule = 0;

            // Analog mode and amplification level 0 are set before any RMS read. m_currentAmp is
            // updated as well because ReadRMS passes it to RMSRead and Thread_RMSUpdate uses it
            // for the dB conversion.
            SetupAnalogMode(true);
            SetupGARRALIA270(1, 38400, 10000);
            m_currentAmp = 0;
            m_garralia270.UpdateAmplificationLevel(m_currentAmp);

            System.Threading.Thread.Sleep(100);

            // These hold the fine range produced by each sweep and feed it into the next one,
            // narrowing it step by step: 0..1023 may become 306..510, then a range about 40 wide,
            // and so on.
            int rangeTop = 0, rangeBottom = 0;

            int pot2 = 0, pot1 = 0;
            if (apply_overrule == 0)
            {
                // Find coarse value
                pot2 = CheckVirtualGroundRange(2, index, 0, 1023, 0, 10, ref rangeTop, ref rangeBottom, RMS_THREAD_TIMESTEP);

                // Serie 1
                for (int serie = 1; serie < 5; serie++)
                {
                    // rangeTop and rangeBottom are passed by value as the new sweep limits and by
                    // ref as the outputs of the same call. The values are copied into the
                    // parameters before the method overwrites the refs, so the narrowing works.
                    pot2 = CheckVirtualGroundRange(2, index, 0, rangeTop, rangeBottom, 10, ref rangeTop, ref rangeBottom, RMS_THREAD_TIMESTEP);
                    // Stops once the bracket around the minimum is 2 or less; otherwise the loop
                    // allows at most four refinements, after which the last returned pot2 is used
                    // whatever the width.
                    if (rangeTop - rangeBottom <= 2)
                    {
                        Log(string.Format("GARRALIA270 pot2 value {0}", pot2));
                        break;
                    }
                    else
                        Log(string.Format("GARRALIA270 pot2 serie {2} => range {0} to {1}", rangeTop, rangeBottom, serie));
                }
                // Coarse pot1 sweep over the full 0..1023 range with pot2 fixed. Only the ref
                // outputs are used here; the returned value is discarded because the refinement
                // loop below recomputes pot1.
                CheckVirtualGroundRange(1, 0, pot2, 1023, 0, 10, ref rangeTop, ref rangeBottom, RMS_THREAD_TIMESTEP);
                Log(string.Format("GARRALIA270 pot1 serie 0 => range {0} to {1}", rangeTop, rangeBottom));

                // Serie 2
                for (int serie = 1; serie < 5; serie++)
                {
                    // Same refinement as for pot2. If all four series end without reaching a width
                    // of 2, pot1 keeps the last returned value.
                    pot1 = CheckVirtualGroundRange(1, 0, pot2, rangeTop, rangeBottom, 10, ref rangeTop, ref rangeBottom, RMS_THREAD_TIMESTEP);
                    if (rangeTop - rangeBottom <= 2)
                    {
                        Log(string.Format("GARRALIA270 pot1 value {0}", pot1));
                        break;
                    }
                    else
                        Log(string.Format("GARRALIA270 pot1 serie {2} => range {0} to {1}", rangeTop, rangeBottom, serie));
                }
            }
            else
            {
                pot1 = 0;
                pot2 = 0x283;
                Log(string.Format("VGND overrule value {0}-0x{0:X} and  pot2 value {1}-0x{1:X} to signal {2,5:0.00} dB", pot1, pot2, rms));
            }

            // Setup pot2 hardware
            m_garralia270.PotmeterSetup(pot1, pot2);
            // Read and save rms value (note: this is after averaging the RMS values, so this value is probably not the same as the one
            // we found in the previous steps).
            System.Threading.Thread.Sleep(1000);
            // If the RMS thread is stopped, ReadRMS returns the cached m_currentRMS instead of a
            // fresh device reading.
            ReadRMS(ref rms);

            // The results are copied out only at the end, so the caller's variables stay unchanged
            // if a sweep throws.
            a_pot1 = pot1;
            a_pot2 = pot2;
            a_vgnd = rms;

            Log(string.Format("Recommanded VGND pot1 value {0}-0x{0:X} and  pot2 value {1}-0x{1:X} to signal {2,5:0.00} dB", pot1, pot2, rms));
        }
        
        // "grain" cannot be 0
        public int CheckVirtualGroundRange(int select, int pot1, int pot2, int rangeTop, int rangeBottom, int grain, ref int fineTop, ref int fineBottom, int timestep)
        {
            // The method sweeps one potmeter from rangeBottom upward: select 2 drives pot2 with
            // pot1 fixed, and any other value drives pot1 with pot2 fixed. It stores each (value,
            // rms) pair, finds the lowest RMS and returns that potmeter value. It also returns the
            // neighbours of the minimum as the narrower range to search next.
            float rms = 0.0f;
            int range = rangeTop - rangeBottom;
            int range_step = range / grain;

            int range_count;
            float[,] rmsArray;
            int minindex = 0;
            int maxindex = 0;
            int actindex = 0;
            float rmsvalue;
            int k = 0;

            // A range smaller than grain would give a step of 0. Setting grain to the range
            // instead gives a step of 1: range 8 with grain 10 becomes grain 8, step 1. If
            // rangeTop equals rangeBottom, grain becomes 0 and the next division throws
            // DivideByZeroException.
            if (range_step == 0)
            {
                Log(string.Format("Overriding grain from {0} to {1}", grain, range));
                grain = range;
            }

            range_step = range / grain;
            // Example: range 1023 with grain 10 gives step 102 and count 1023 / 102 = 10.
            range_count = range / range_step;

            if (range_count == 0)
            {
                Log(string.Format("Overriding range_step from {0} to {1}", range_step, 1));
                range_step = 1;
                range_count = range / range_step;
            }

            // Rows hold the sweep points from rangeBottom upward, up to range_count + 1 of them,
            // plus one row for the separate top reading. For 0..1023 with step 102 that is 11
            // sweep points (0 to 1020) and the top at 1023, which makes 12 rows.
            rmsArray = new float[range_count + 2, 2];

            // Measure in range
            for (int dacvalue = rangeBottom; dacvalue < rangeTop; dacvalue += range_step)
            {
                // setup potmeter
                if (select == 2)
                {
                    m_garralia270.PotmeterSetup(pot1, dacvalue);
                }
                else
                {
                    m_garralia270.PotmeterSetup(dacvalue, pot2);
                }
                // Waits timestep ms after each potmeter change so the reading reflects the new
                // setting.
                Thread.Sleep(timestep);
                ReadRMS(ref rms);

                rmsArray[k, 0] = dacvalue;
                rmsArray[k++, 1] = rms;

                if (select == 2)
                {
                    Log(string.Format("GARRALIA270 pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", pot1, dacvalue, rms));
                }
                else
                {
                    Log(string.Format("GARRALIA270 pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", dacvalue, pot2, rms));
                }

                // Negative infinity is what a 20·log10 conversion gives for a zero level. It ends
                // the sweep at once, with the fine range set to the single step
                // dacvalue..dacvalue+1.
                if (rms == Single.NegativeInfinity)
                {
                    // perfect VGND found
                    if (select == 2)
                    {
                        fineBottom = dacvalue;
                        fineTop = dacvalue + 1;
                        Log(string.Format("GARRALIA270 found perfect VGND at pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", pot1, dacvalue, rms));
                    }
                    else
                    {
                        fineBottom = dacvalue;
                        fineTop = dacvalue + 1;
                        Log(string.Format("GARRALIA270 found perfect VGND at pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", dacvalue, pot2, rms));
                    }
                    return dacvalue;
                }

                // Lets the Windows Forms message loop run between measurements so the UI stays
                // responsive during a long sweep.
                Application.DoEvents();
            }

            // Special value for top of range
            if (select == 2)
            {
                // The loop stops below rangeTop, so the top value is measured separately here,
                // after a fixed 400 ms wait rather than timestep.
                m_garralia270.PotmeterSetup(pot1, rangeTop);
            }
            else
            {
                m_garralia270.PotmeterSetup(rangeTop, pot2);
            }
            Thread.Sleep(400);
            ReadRMS(ref rms);

            rmsArray[k, 0] = rangeTop;
            rmsArray[k++, 1] = rms;

            if (select == 2)
            {
                Log(string.Format("GARRALIA270 pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", pot1, rangeTop, rms));
            }
            else
            {
                Log(string.Format("GARRALIA270 pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", rangeTop, pot2, rms));
            }

            // Find minimum
            rmsvalue = 1000;
            // The start value 1000 means any real reading replaces it. The strict comparison keeps
            // the first of equal minima. Only the sweep rows are scanned, so the top reading is
            // never picked as the minimum but can still serve as a neighbour bound.
            actindex = 0;
            for (int dacvalue = rangeBottom; dacvalue < rangeTop; dacvalue += range_step)
            {
                if (rmsvalue > rmsArray[actindex, 1])
                {
                    rmsvalue = rmsArray[actindex, 1];
                    minindex = actindex;
                }
                actindex++;
            }

            // The fine range is bounded by the rows just before and just after the minimum. A
            // minimum in row 0 uses row 0 itself as the lower neighbour.
            if (minindex > 0)
            {
                maxindex = minindex - 1;
            }
            else
            {
                maxindex = 0;
            }
            // Length counts both columns, so Length / 2 - 1 is the last row index (24 / 2 - 1 = 11
            // for 12 rows). A minimum in that row has no row after it and becomes its own upper
            // neighbour.
            if (minindex == rmsArray.Length / 2 - 1)
            {
                actindex = minindex;
            }
            else
            {
                actindex = minindex + 1;
            }

            // The two neighbours are ordered so that fineTop is the larger value. Example: a
            // minimum in row 4 of the 0..1023 sweep (408) gives fineBottom 306 and fineTop 510.
            if (rmsArray[actindex, 0] > rmsArray[maxindex, 0])
            {
                fineTop = (int)rmsArray[actindex, 0];
                fineBottom = (int)rmsArray[maxindex, 0];
            }
            else
            {
                fineBottom = (int)rmsArray[actindex, 0];
                fineTop = (int)rmsArray[maxindex, 0];
            }

            // Returns the potmeter value with the lowest RMS, cast back from the float storage to
            // int.
            return (int)rmsArray[minindex, 0];
        }

        /// <summary>
        /// Read the current RMS value from the GARRALIA270
        /// </summary>
        private void ReadRMS(ref float rms)
        {
            // While the RMS thread is stopped no device read is made; the last value cached by
            // ReadRMS or Thread_RMSUpdate is returned instead.
            if (m_garralia270.p_RMSThreadState == AutoSegmentation.RMSAverageThread.THREAD_STOPPED)
            {
                rms = m_currentRMS;
                return;
            }
            // m_currentAmp must match the amplification level last sent to the device, because
            // RMSRead is given it for the conversion.
            m_garralia270.RMSRead(m_currentAmp, ref rms);
            // save this new value which is either the update message read from the socket
            // or the RMS value calculated out of the get message
            m_currentRMS = rms;
        }

        /// <summary>
        /// Setup the sinutest to calibtate amplified gain
        /// </summary>
        public void SetupSinuTest(int channel, bool externGenerator)
        {
            // The DC output is switched off before the routing is changed. For a channel other
            // than 1 to 3 the exception is thrown before UpdateStatus, so that DC-off command is
            // the only thing sent.
            m_sinutest.UpdateDCOutSignal(SinuTestCommunication.SinuTestCommunicationClass.DCOutChannel.DC_OUT_CHANNEL_OFF);
            SinuTestCommunication.Packet.SinuTestProcessingInfo processinginfo = new 
                SinuTestCommunication.Packet.SinuTestProcessingInfo();
            processinginfo.p_S2SAB = false;
            processinginfo.p_analogSignalB = true;
            // Only channel 2 sets p_busLemo2; channels 1 and 3 clear it.
            if (channel == 2)
            {
                processinginfo.p_busLemo2 = true;
            }
            else
            {
                processinginfo.p_busLemo2 = false;
            }
            processinginfo.p_externalGenerator = externGenerator;
            processinginfo.p_filter = false;
            processinginfo.p_resistor1k2 = true;
            SinuTestCommunication.Packet.SinuTestSwitchInfo switchinfo = new
                SinuTestCommunication.Packet.SinuTestSwitchInfo();
            switchinfo.p_batteryLed = false;
            switchinfo.p_onewireUS1 = false;
            // Exactly one of the three output switches is turned on, chosen by channel.
            if (channel == 1)
            {
                switchinfo.p_outputUS1 = true;
                switchinfo.p_outputUS2 = false;
                switchinfo.p_outputUS3 = false;
            }
            else if (channel == 2)
            {
                switchinfo.p_outputUS1 = false;
                switchinfo.p_outputUS2 = true;
                switchinfo.p_outputUS3 = false;
            }
            else if (channel == 3)
            {
                switchinfo.p_outputUS1 = false;
                switchinfo.p_outputUS2 = false;
                switchinfo.p_outputUS3 = true;
            }
            else
            {
                throw new Exception("Unknown channel selection during setup sinutest.");
            }
            switchinfo.p_sinuTestOff = false;
            // Processing and switch settings are sent together in one status update.
            m_sinutest.UpdateStatus(0, processinginfo, switchinfo);
        }

        public void SetSinuTestFrequency(int frequency)
        {
            // The first argument is fixed to false; only the frequency varies.
            m_sinutest.UpdateFrequency(false,frequency);
        } 

        /// <summary>
        /// Update state of analog channel in GARRALIA270.
        /// </summary>
        /// <param name="channel">Output channel 1..</param>
        /// <param name="mixer">Mixer frequency 0 .. 1024Hz</param>
        /// <param name="filter">Filter type 0=None, 1=Low, 2=Medium, 3=High</param>
        public void SetupGARRALIA270(int channel, int mixer, int filter)
        {
            // Uses 65535 as the default subsamples value.
            SetupGARRALIA270(channel, mixer, filter, 65535);
        }

        /// <summary>
        /// Update state of analog channel in GARRALIA270.
        /// </summary>
        /// <param name="channel">Output channel 1..</param>
        /// <param name="mixer">Mixer frequency 0 .. 1024Hz</param>
        /// <param name="filter">Filter type 0=None, 1=Low, 2=Medium, 3=High</param>
        /// <param name="subsamples">Subsamples</param>
        public void SetupGARRALIA270(int channel, int mixer, int filter, int subsamples)
        {
            // The third SetupDevice argument is fixed to 0, and filter is passed after subsamples,
            // so the argument order differs from this method's own parameters.
            m_garralia270.SetupDevice(channel, mixer, 0, subsamples, filter);
        }

        public void SetupGARRALIA270(int channel, int mixer, int filter, int subsamples, int bypass)
        {
            // Same as the four-argument overload, with bypass passed on as a sixth argument.
            m_garralia270.SetupDevice(channel, mixer, 0, subsamples, filter, bypass);
        }

        public void ReadCompensationInfo(ref CalibrationData compInfo)
        {
            // Fills compInfo from the current m_garralia270 instance without recreating it, so a
            // connection must already be set up.
            m_garralia270.ReadCompensationInfo(ref compInfo);
        }

        /// <summary>
        /// COmpensate the amplification stages
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="mixer">mixer settings for the GARRALIA270 (used when external mixer is not used otherwise 0)</param>
        /// <param name="filter"></param>
        /// <param name="signal"></param>
        /// <param name="stage">1=preamp stage1, 2=amp stage 2, 3=amp stage 2</param>
        /// <param name="before_rms"></param>
        /// <param name="comp_rms"></param>
        /// <param name="comp_stage1"></param>
        public void CompensateAmpStage(int channel, int mixer, int filter, int signal, int stage,
                                       ref float[] before_rms, ref float[] comp_rms, ref float[] comp_stage1)
        {
            // Four measurements fill indexes 0 to 3, labelled 0, 10, 20 and 30 dB. From index 1
            // on, each reads the RMS at amplification level 0 and then at a stage-specific level
            // code, and the compensation is before minus after. At index 0, and at index 3 for
            // stage 1, the compensation is the input signal minus the reading instead.
            int series = 1;

            // The caller's arrays are replaced with fresh zeroed arrays, so entries of skipped
            // steps are returned as 0.
            comp_rms = new float[4];
            before_rms = new float[4];
            float[] ampRMS = new float[4];

            bool amplify = true;
            int timeout = 500;

            // comp_stage1 must have exactly four entries, or the method throws before any device
            // call.
            if (comp_stage1.Length != 4)
            {
                throw new Exception("No correct compensation parameters for preamp stage1.");
            }

            // preamp_stage2
            SetupGARRALIA270(channel, mixer, filter);
            // setup sinutest
            int attenuation = 100 - signal;
            // Only channels 2 and 3 get a SinuTest signal; for other channels the SinuTest keeps
            // its previous setup. attenuation is used only in the log, for example signal 40 is
            // logged as 60 dB.
            if (channel == 2)
            {
                m_sinutest.SetupGARRALIA270Signal(SinuTestCommunication.SinuTestCommunicationClass.Channel.Sinutest_2, signal);
            }
            if (channel == 3)
            {
                m_sinutest.SetupGARRALIA270Signal(SinuTestCommunication.SinuTestCommunicationClass.Channel.Sinutest_3, signal);
            }
            Log(string.Format("Sinutest {0}dB attenuation", attenuation));

            // Key 3
            for (int serie = 0; serie < series; serie++)
            {
                int amplification = 0;

                // Stages 2 and 3 record 0 for this step without measuring, so ampRMS[0] is logged
                // as 0.
                if (stage == 2 || stage == 3)
                {
                    comp_rms[0] = 0;
                }
                else
                {
                    // 0dB
                    m_garralia270.UpdateAmplificationLevel(amplification);
                    Log(string.Format("GARRALIA270 amplification level {0}dB", amplification));
                    Thread.Sleep(timeout);
                    // The stage 1 compensation at level 0 is the input minus the measurement, for
                    // example 40 − 39.6 = 0.4 dB.
                    m_garralia270.RMSRead(amplification, ref ampRMS[0]);
                    comp_rms[0] = signal - ampRMS[0];
                }
                Log(string.Format("GARRALIA270 input {0}dB, amplification {1}dB, after {2,5:0.00} dB, stage {4} compensation {3,5:0.00} dB (CompensateAmpStage, step 1)", signal, amplification, ampRMS[0], comp_rms[0], stage));
            }

            // Key 4
            amplify = true;
            for (int serie = 0; serie < series; serie++)
            {
                int amplification = 0;

                // preamp_stage2
                m_garralia270.UpdateAmplificationLevel(amplification);
                Thread.Sleep(timeout);
                // The reference reading at level 0 is taken for every stage, including stage 1,
                // which then skips the amplified reading.
                m_garralia270.RMSRead(amplification, ref before_rms[1]);

                // The device receives the stage code (101 or 11), while RMSRead receives 10 for
                // the conversion.
                amplification = 10;

                // preamp_stage2
                switch (stage)
                {
                    // Stage 1 leaves comp_rms[1] at 0 here; before_rms[1] has already been
                    // measured.
                    case 1: amplify = false;
                        break;
                    case 2: m_garralia270.UpdateAmplificationLevel(101);
                        break;
                    case 3: m_garralia270.UpdateAmplificationLevel(11);
                        break;
                    default: throw new Exception(string.Format("Unknown amplifing stage {0}.", stage));
                }
                if (amplify)
                {
                    Thread.Sleep(timeout);
                    m_garralia270.RMSRead(amplification, ref ampRMS[1]);
                    // calc yx3
                    comp_rms[1] = before_rms[1] - ampRMS[1];
                    Log(string.Format("GARRALIA270 input {0}db, amplification {1}dB, before {2,5:0.00} dB, after {3,5:0.00} dB, stage {5} compensation {4,5:0.00} dB (CompensateAmpStage, step 2)", signal, amplification, before_rms[1], ampRMS[1], comp_rms[1], stage));
                }
            }

            // Key 5
            amplify = true;
            for (int serie = 0; serie < series; serie++)
            {
                int amplification = 0;

                // preamp_stage2
                m_garralia270.UpdateAmplificationLevel(amplification);
                Thread.Sleep(timeout);
                // Same pattern as the previous step, with code 201 or 21 sent to the device and 20
                // given to RMSRead.
                m_garralia270.RMSRead(amplification, ref before_rms[2]);

                amplification = 20;

                // preamp_stage2
                switch (stage)
                {
                    case 1: amplify = false;
                        break;
                    case 2: m_garralia270.UpdateAmplificationLevel(201);
                        break;
                    case 3: m_garralia270.UpdateAmplificationLevel(21);
                        break;
                    default: throw new Exception(string.Format("Unknown amplifing stage {0}.", stage));
                }
                if (amplify)
                {
                    Thread.Sleep(timeout);
                    m_garralia270.RMSRead(amplification, ref ampRMS[2]);
                    // calc yx3
                    comp_rms[2] = before_rms[2] - ampRMS[2];
                    Log(string.Format("GARRALIA270 input {0}db, amplification {1}dB, before {2,5:0.00} dB, after {3,5:0.00} dB, stage {5} compensation {4,5:0.00} dB (CompensateAmpStage, step 3)", signal, amplification, before_rms[2], ampRMS[2], comp_rms[2], stage));
                }
            }

            // Key 6
            amplify = true;
            for (int serie = 0; serie < series; serie++)
            {
                int amplification = 0;

                // preamp_stage2
                m_garralia270.UpdateAmplificationLevel(amplification);
                Thread.Sleep(timeout);
                m_garralia270.RMSRead(amplification, ref before_rms[3]);

                amplification = 30;

                switch (stage)
                {
                    // This is the only amplified step that stage 1 runs, with level code 3001, so
                    // amplify stays true for every valid stage.
                    case 1: m_garralia270.UpdateAmplificationLevel(3001);
                        break;
                    case 2: m_garralia270.UpdateAmplificationLevel(301);
                        break;
                    case 3: m_garralia270.UpdateAmplificationLevel(31);
                        break;
                    default: throw new Exception(string.Format("Unknown amplifing stage {0}.", stage));
                }
                if (amplify)
                {
                    Thread.Sleep(timeout);
                    m_garralia270.RMSRead(amplification, ref ampRMS[3]);
                    // calc yx3
                    if (stage == 1)
                    {
                        // Stage 1 compensation is measured against the nominal input rather than
                        // the level-0 reading, for example signal 40 with a reading of 69.2 at 30
                        // dB gives −29.2.
                        comp_rms[3] = signal - ampRMS[3];
                    }
                    else
                    {
                        comp_rms[3] = before_rms[3] - ampRMS[3];
                    }
                    Log(string.Format("GARRALIA270 input {0}db, amplification {1}dB, before {2,5:0.00} dB, after {3,5:0.00} dB, stage {5} compensation {4,5:0.00} dB (CompensateAmpStage, step 4)", signal, amplification, before_rms[3], ampRMS[3], comp_rms[3], stage));
                }
            }
        }

        public void CompensateAnalogMixer(int channel, int mixer, int filter, int signal, int stage,
                                       ref float[] before_rms, ref float[] comp_rms, ref float[] comp_stage1)
        {
            // Like CompensateAmpStage, but each step compares two readings at the same level code:
            // one with the device mixer off and filter 2, one with mixer 38400 and filter 1.
            // Because each step reconfigures the device, the mixer and filter arguments only
            // affect the initial setup and the device is left in the mixer-on setting after any
            // measured step.
            comp_rms = new float[4];
            before_rms = new float[4];
            float[] ampRMS = new float[4];

            bool amplify = true;
            int timeout = 500;
            int series = 1;

            int amplification;
            int ampLevel = 0;

            // comp_stage1 must have exactly four entries, or the method throws before any device
            // call.
            if (comp_stage1.Length != 4)
            {
                throw new Exception("No correct compensation parameters for preamp stage1.");
            }

            // preamp_stage2
            SetupGARRALIA270(channel, mixer, filter);
            // setup sinutest
            int attenuation = 100 - signal;
            // As in CompensateAmpStage, only channels 2 and 3 get a SinuTest signal.
            if (channel == 2)
            {
                m_sinutest.SetupGARRALIA270Signal(SinuTestCommunication.SinuTestCommunicationClass.Channel.Sinutest_2, signal);
            }
            if (channel == 3)
            {
                m_sinutest.SetupGARRALIA270Signal(SinuTestCommunication.SinuTestCommunicationClass.Channel.Sinutest_3, signal);
            }
            Log(string.Format("Sinutest {0}dB attenuation", attenuation));

            // Key 3
            amplify = true;
            for (int serie = 0; serie < series; serie++)
            {
                amplification = 0;
                // Stages 2 and 3 record 0 for this step; only stage 1 measures the mixer effect at
                // level 0.
                if (stage == 2 || stage == 3)
                {
                    comp_rms[0] = 0;
                }
                else
                {
                    // Udevice compensation: No mixer
                    SetupGARRALIA270(channel, 0, 2);
                    m_garralia270.UpdateAmplificationLevel(amplification);
                    Thread.Sleep(timeout);
                    m_garralia270.RMSRead(amplification, ref before_rms[0]);

                    // Same amplification, now with the mixer on; the difference isolates the
                    // mixer's effect on the level.
                    SetupGARRALIA270(channel, 38400, 1);
                    m_garralia270.UpdateAmplificationLevel(amplification);
                    Thread.Sleep(timeout);
                    m_garralia270.RMSRead(amplification, ref ampRMS[0]);
                    comp_rms[0] = before_rms[0] - ampRMS[0];
                    Log(string.Format("GARRALIA270 input {0}db, amplification {1}dB, before mixer {2,5:0.00} dB, after mixer {3,5:0.00} dB, stage {5} compensation {4,5:0.00} dB (CompensateAnalogMixer, step 1)", signal, amplification, before_rms[0], ampRMS[0], comp_rms[0], stage));
                }
            }

            // Key 4
            amplify = true;
            for (int serie = 0; serie < series; serie++)
            {
                // amplification is only handed to RMSRead; the device receives ampLevel, which
                // keeps its previous value when stage 1 skips a step.
                amplification = 10;
                switch (stage)
                {
                    case 1: amplify = false;
                        break;
                    case 2:
                        ampLevel = 101;
                        break;
                    case 3:
                        ampLevel = 11;
                        break;
                    default: throw new Exception(string.Format("Unknown amplifing stage {0}.", stage));
                }
                if (amplify)
                {
                    // GARRALIA270: No mixer
                    SetupGARRALIA270(channel, 0, 2);
                    // The amplification is sent again after each SetupGARRALIA270, and the
                    // mixer-off reading is taken first so both readings use the same level.
                    m_garralia270.UpdateAmplificationLevel(ampLevel);
                    Thread.Sleep(timeout);
                    m_garralia270.RMSRead(amplification, ref before_rms[1]);
                    SetupGARRALIA270(channel, 38400, 1);
                    m_garralia270.UpdateAmplificationLevel(ampLevel);
                    Thread.Sleep(timeout);
                    m_garralia270.RMSRead(amplification, ref ampRMS[1]);
                    // calc yx3
                    comp_rms[1] = before_rms[1] - ampRMS[1];
                    Log(string.Format("GARRALIA270 input {0}db, amplification {1}dB, before mixer {2,5:0.00} dB, after mixer {3,5:0.00} dB, stage {5} compensation {4,5:0.00} dB (CompensateAnalogMixer, step 2)", signal, amplification, before_rms[1], ampRMS[1], comp_rms[1], stage));
                }
            }

            // Key 5
            amplify = true;
            for (int serie = 0; serie < series; serie++)
            {
                // Same as the previous step, with codes 201 and 21 and 20 given to RMSRead.
                amplification = 20;
                switch (stage)
                {
                    case 1: amplify = false;
                        break;
                    case 2:
                        ampLevel = 201;
                        break;
                    case 3:
                        ampLevel = 21;
                        break;
                    default: throw new Exception(string.Format("Unknown amplifing stage {0}.", stage));
                }
                if (amplify)
                {
                    // GARRALIA270: No mixer
                    SetupGARRALIA270(channel, 0, 2);
                    m_garralia270.UpdateAmplificationLevel(ampLevel);
                    Thread.Sleep(timeout);
                    m_garralia270.RMSRead(amplification, ref before_rms[2]);
                    SetupGARRALIA270(channel, 38400, 1);
                    m_garralia270.UpdateAmplificationLevel(ampLevel);
                    Thread.Sleep(timeout);
                    m_garralia270.RMSRead(amplification, ref ampRMS[2]);
                    // calc yx3
                    comp_rms[2] = before_rms[2] - ampRMS[2];
                    Log(string.Format("GARRALIA270 input {0}db, amplification {1}dB, before mixer {2,5:0.00} dB, after mixer {3,5:0.00} dB, stage {5} compensation {4,5:0.00} dB (CompensateAnalogMixer, step 3)", signal, amplification, before_rms[2], ampRMS[2], comp_rms[2], stage));
                }
            }

            // Key 6
            amplify = true;
            for (int serie = 0; serie < series; serie++)
            {
                amplification = 30;
                switch (stage)
                {
                    // Stage 1 uses code 3001; this is its only measured amplified step.
                    case 1: ampLevel = 3001;
                        break;
                    case 2:
                        ampLevel = 301;
                        break;
                    case 3:
                        ampLevel = 31;
                        break;
                    default: throw new Exception(string.Format("Unknown amplifing stage {0}.", stage));
                }
                if (amplify)
                {
                    // GARRALIA270: No mixer
                    SetupGARRALIA270(channel, 0, 2);
                    m_garralia270.UpdateAmplificationLevel(ampLevel);
                    Thread.Sleep(timeout);
                    m_garralia270.RMSRead(amplification, ref before_rms[3]);
                    SetupGARRALIA270(channel, 38400, 1);
                    m_garralia270.UpdateAmplificationLevel(ampLevel);
                    Thread.Sleep(timeout);
                    // comp_rms[3] is the mixer-off reading minus the mixer-on reading, for every
                    // stage.
                    m_garralia270.RMSRead(amplification, ref ampRMS[3]);
                    // calc yx3
                    comp_rms[3] = before_rms[3] - ampRMS[3];
                    Log(string.Format("GARRALIA270 input {0}db, amplification {1}dB, before mixer {2,5:0.00} dB, after mixer {3,5:0.00} dB, stage {5} compensation {4,5:0.00} dB (CompensateAnalogMixer, step 4)", signal, amplification, before_rms[3], ampRMS[3], comp_rms[3], stage));
                }
            }
        }

        public void DynamicAmplificationTest(int channel, int mixer, int filter, int signal, ref float[] rms)
        {
            // Passing −1 measures all ten levels from 0 to 90 dB.
            DynamicAmplificationTest(channel, mixer, filter, signal, ref rms, -1);
        }

        public void DynamicAmplificationTest(int channel, int mixer, int filter, int signal, ref float[] rms, int specificAmp)
        {
            // By default the device mixer is used.
            DynamicAmplificationTest(channel, mixer, filter, signal, ref rms, specificAmp, true);
        }

        public void DynamicAmplificationTest(int channel, int mixer, int filter, int signal, ref float[] rms, int specificAmp, bool deviceMixer)
        {
            // The caller's array is replaced. rms[i] holds the reading at amplification i·10, and
            // levels not measured stay 0.
            rms = new float[10];
            if (deviceMixer)
            {
                // With deviceMixer false, mixer is still used for the SinuTest frequency below but
                // not sent to the device.
                SetupGARRALIA270(channel, mixer, filter);
            }
            else
            {
                SetupGARRALIA270(channel, 0, filter);
            }

            System.Threading.Thread.Sleep(200);
            // The SinuTest frequency is 1200 above mixer, for example mixer 38400 gives 39600.
            m_sinutest.UpdateFrequency(false, mixer + 1200);
            // channel is cast straight to the SinuTest Channel enum, so it must match one of its
            // numeric values.
            m_sinutest.SetupGARRALIA270Signal((SinuTestCommunication.SinuTestCommunicationClass.Channel)channel, signal, true, false);
            // −1 sweeps levels 0, 10 … 90. A specific level fills rms[specificAmp / 10], for
            // example 35 fills rms[3]; 100 or more would index past the ten-element array and
            // throw IndexOutOfRangeException.
            if (specificAmp == -1)
            {
                for (int index = 0; index < 10; index++)
                {
                    PerformAmplificationTest(signal, ref rms, index * 10, channel);
                }
            }
            else
            {
                PerformAmplificationTest(signal, ref rms, specificAmp, channel);
            }
        }

        public void SetupSinutestChannel(SinuTestCommunication.SinuTestCommunicationClass.Channel _channel)
        {
            // Routes the channel with signal 0 and the SinuTest library's default options.
            m_sinutest.SetupGARRALIA270Signal(_channel, 0);
        }

        public void SetupSinutestChannel(SinuTestCommunication.SinuTestCommunicationClass.Channel _channel,bool _resistor1k2)
        {
            // Same as the one-argument overload but with an explicit resistor choice; the fourth
            // argument is fixed to true, as in CheckIfSinuTestConnected.
            m_sinutest.SetupGARRALIA270Signal(_channel, 0, _resistor1k2, true);
        }

        private void PerformAmplificationTest(int signal, ref float[] rms, int amplification, int channel)
        {
            // m_currentAmp is not updated here, so ReadRMS and Thread_RMSUpdate keep converting
            // with whatever level they had before.
            m_garralia270.UpdateAmplificationLevel(amplification);
            Thread.Sleep(500);
            // Results are indexed by amplification / 10; integer division maps 0 to 9 dB to index
            // 0.
            m_garralia270.RMSRead(amplification, ref rms[amplification / 10]);

            Application.DoEvents();
        }

        public void CalculatedAmplifiedRMS(int amplification, ref float rms)
        {
             // The amplification in dB is removed first and the result is then expressed in dB
             // relative to 1e-6. Example: amplification 20 and rms 0.5 give realrms 0.05 and
             // 20·log10(50000) ≈ 93.98 dB; a zero rms gives negative infinity.
             float realrms = (float)(rms / Math.Pow(10, (float)(amplification / 20.0))); //Apply the amplifier stage level
         
            float dbrms20Log = (float)(20.0 * Math.Log10((float)realrms/1E-6)); //RMS to dB
            rms = dbrms20Log;
        }
        public void Thread_RMSUpdate(float rms)
        {
            // The conversion uses m_currentAmp, so it must reflect the level currently set on the
            // device. The converted value is also cached for ReadRMS.
            CalculatedAmplifiedRMS(m_currentAmp, ref rms);
            m_currentRMS = rms;
            // Called directly, so m_DelegateFormThreadResult must be assigned before
            // StartRMSThread.
            m_DelegateFormThreadResult(rms);
        }

        public void ThreadFinished()
        {
            // Called directly, so m_DelegateFormThreadStop must be assigned before StartRMSThread.
            m_DelegateFormThreadStop();
        }

        /// <summary>
        /// Check if the Sinutest is connected by testing the resitor
        /// </summary>
        public void CheckIfSinuTestConnected(int channel,bool _onMuxboard)
        {
            // By default the 1k2 resistor path is checked.
            CheckIfSinuTestConnected(channel, _onMuxboard, true);
        }

        /// <summary>
        /// Check if the Sinutest is connected by testing the resitor
        /// </summary>
        public void CheckIfSinuTestConnected(int channel,bool _onMuxboard,bool _resistor1k2)
        {
            // Routes the channel to the SinuTest, waits, reads the resistance and compares it with
            // the band for the chosen setup. Errors from the device calls are retried up to
            // retryCount times, giving four attempts in all. An out-of-band reading clears
            // retrying and fails at once, with a more specific message if the other connector
            // reads in band.
            float resistance = 0;
            int tolerance;
            int middel;
            int lowerband;
            int upperband;
            int retry = 0;
            const int retryCount = 3;
            bool retrying = true;
            while (retry <= retryCount)
            {
                try
                {
                    if (retry > 0)
                    {
                        Log(string.Format("RETRY {0} - SINUTEST CONNECTION CHECK", retry));
                    }
                    // The accepted bands are 9700..10300 on the muxboard with 1k2, 800..1200 on
                    // the cable kit with 1k2, and 99700..100300 without 1k2. They are in the same
                    // units as ReadGARRALIA270Resistor.
                    if (_resistor1k2)
                    {
                        if (_onMuxboard)
                        {
                            middel = 10000;
                            tolerance = 300;
                        }
                        else // cable kit 1k2 resistance
                        {
                            middel = 1000;
                            tolerance = 200;
                        }
                    }
                    else
                    {
                        tolerance = 300;
                        middel = 100000;
                    }
                    lowerband = middel - tolerance;
                    upperband = middel + tolerance;
                    // channel is cast straight to the SinuTest Channel enum, and a signal level of
                    // 0 is used.
                    m_sinutest.SetupGARRALIA270Signal((SinuTestCommunication.SinuTestCommunicationClass.Channel)channel, 0, _resistor1k2, true);
                    // Gives the routing 400 ms to settle before the resistance is read.
                    System.Threading.Thread.Sleep(400);
                    ReadGARRALIA270Resistor(channel, _onMuxboard, ref resistance);
                    Log(string.Format("channel{0} I2C resistance {1}", channel, resistance));
                    // Example: on the muxboard with 1k2 the band is 9700..10300, so a reading of
                    // 9650 fails.
                    if (resistance > upperband || resistance < lowerband)
                    {
                        int expectedChannel = 0;
                        bool possibleSwitchError = false;
                        retrying = false;
                        // if we are on channel 3 or 2 and value not correct, check the other channel
                        if (channel == 2)
                        {
                            expectedChannel = 3;
                        }
                        else if (channel == 3)
                        {
                            expectedChannel = 2;
                        }

                        // Channel 1 has no paired channel, so it always gets the plain "not
                        // detected" message.
                        if (expectedChannel == 2 || expectedChannel == 3)
                        {
                            float resOtherChan = 0.0f;
                            try
                            {
                                // An in-band reading on the paired connector suggests the two
                                // cables are swapped.
                                ReadGARRALIA270Resistor(expectedChannel, _onMuxboard, ref resOtherChan);
                                if (resOtherChan <= upperband && resOtherChan >= lowerband)
                                {
                                    possibleSwitchError = true;
                                }
                            }
                            catch (Exception)
                            {
                                // do nothing, we could not read i2c voltage at 'normal' channel here, so there is no possibility of a connection cable switch error
                            }
                        }
                        if (possibleSwitchError)
                        {
                            throw new Exception(string.Format("Cables seem to be switched! Sinutest resistor not detected on channel {0}.", channel));
                        }
                        else
                        {
                            throw new Exception(string.Format("Sinutest resistor not detected on channel {0}.", channel));
                        }

                    }
                }
                catch (Exception ex)
                {
                    // Failures from an out-of-band reading have retrying false and are rethrown
                    // immediately; any other failure is retried until retry reaches retryCount.
                    if (retrying && retry < retryCount)
                    {
                        retry++;
                        continue;
                    }
                    else
                    {
                        throw ex;
                    }
                }
                // Leaves the loop after a check that passed.
                break;
            }
        }

        /// <summary>
        /// Activate analog streaming mode of GARRALIA270.
        /// </summary>
        /// <param name="active">Activate or deactivate.</param>
        public void SetupAnalogMode(bool active)
        {
            // The flag is set before the device call, so CloseGARRALIA270Connection will try to
            // stop analog mode even if starting it threw.
            m_analogMode = active;
            if (active)
            {
                // Start and stop go to the device directly; an exception here propagates to the
                // caller.
                m_garralia270.StartAnalogModeDevice();
            }
            else
            {
                m_garralia270.StopAnalogModeDevice();
            }
        }

        /// <summary>
        /// Read resistor of GARRALIA270 using the ADC channel of the external 
        /// sensor
        /// </summary>
        /// <param name="sensor">sensor 2 or 3</param>
        /// <param name="resistor">return the resistor value in ohms</param>
        public void ReadGARRALIA270Resistor(int sensor, bool _onMuxboard, ref float resistor)
        {
            // Only the two connector sensor ids are accepted; anything else throws before any
            // device read.
            if ((SensorId)sensor != SensorId.SENSOR_PA_CONNECTOR_2 &&
                (SensorId)sensor != SensorId.SENSOR_PA_CONNECTOR_3)
            {
                throw new Exception(string.Format("Unknown sensor {0} during ReadResistor.", sensor));
            }
            if (_onMuxboard)
            {
                switch ((SensorId)sensor)
                {
                    case SensorId.SENSOR_PA_CONNECTOR_2:
                        // On the muxboard fixed channel codes are used: 0x22 for connector 2 and
                        // 0x35 for connector 3.
                        m_garralia270.ReadDCChannel(0x22, ref resistor);
                        break;
                    case SensorId.SENSOR_PA_CONNECTOR_3:
                        m_garralia270.ReadDCChannel(0x35, ref resistor);
                        break;
                }
            }
            else
            {
                // Off the muxboard the code is the sensor number in the high hex digit with low
                // digit 5, for example sensor 3 gives 0x30 | 0x05 = 0x35.
                int select = sensor << 4;
                select |= 0x05;
                m_garralia270.ReadDCChannel(select, ref resistor);
            }
        }

        public void ReadGARRALIA270Voltage(DCADCChannel sensor, ref float voltage)
        {
            // bypass 0 selects the 2.5 V nominal value unless AmpType.EXTERN_3V5 itself equals 0.
            ReadGARRALIA270Voltage(sensor, ref voltage, 0);
        }

        /// <summary>
        /// Read voltage of GARRALIA270 using the ADC channel of the external 
        /// sensor
        /// </summary>
        /// <param name="sensor">ADC channel of the sensor</param>
        /// <param name="voltage">return the voltage value</param>
        public void ReadGARRALIA270Voltage(DCADCChannel sensor, ref float voltage, int bypass)
        {
            const float nominalVoltageTolerance = 0.1f;

            float nominalVoltage, bottomVoltage, topVoltage;

            // The nominal voltage is 1.7 V only for AmpType.EXTERN_3V5 and 2.5 V otherwise, so the
            // accepted ranges are 1.6..1.8 V and 2.4..2.6 V.
            if (bypass != (int)AmpType.EXTERN_3V5)
            {
                // This is the expected voltage:
                nominalVoltage = 2.5f;
            }
            else
            {
                nominalVoltage = 1.7f;
            }
            bottomVoltage = nominalVoltage - nominalVoltageTolerance;
            topVoltage = nominalVoltage + nominalVoltageTolerance;

            // The voltage is logged before the check, so out-of-range readings still appear in the
            // log.
            m_garralia270.ReadDCChannel((int)sensor, ref voltage);
            Log($"{sensor.ToString()}, voltage: {voltage}");

            // The bounds are inclusive: exactly 2.6 V passes and 2.61 V throws.
            if ((voltage > topVoltage)||(voltage<bottomVoltage))
            {
                throw new Exception($"Measured voltage value outside accepted range! {sensor.ToString()}, voltage: {voltage}, accepted range: {bottomVoltage}-{topVoltage}");
            }
        }

        /// <summary>
        /// Setup and start the GARRALIA270 RMS mode
        /// </summary>
        public void StartRMSThread()
        {
            // Both callbacks are attached before the thread starts, so the first update already
            // reaches Thread_RMSUpdate.
            m_garralia270.m_analogMsgTransfer.m_DelegateUpdateRMS = 
                new GARRALIA270RMSUpdate(Thread_RMSUpdate);
            m_garralia270.m_analogMsgTransfer.m_DelegateThreadFinished =
                new GARRALIA270RMSThreadFinished(ThreadFinished);
            m_garralia270.StartThread();
        }
        public void StopAnalogMode()
        {
            // Unlike SetupAnalogMode(false), m_analogMode stays set here, so
            // CloseGARRALIA270Connection will send the stop again.
            if (m_analogMode)
            {
                m_garralia270.StopAnalogModeDevice();
            }
        }
        /// <summary>
        /// Stop the GARRALIA270 RMS mode
        /// </summary>
        public void StopRMSThread()
        {
            // Stops the thread on the current m_garralia270; if a setup method has replaced that
            // object since StartRMSThread, the call goes to the new instance.
            m_garralia270.StopThread();
        }

        /// <summary>
        /// Read the temparature from the Main system.
        /// The information is send using a get info telegram using
        /// the device end tcp socket.
        /// </summary>
        /// <param name="temperature">Temperature in degree celcius.</param>
        public void ReadTemperature(out float temperature)
        {
            try
            {
                Log("Trying to connect to garralia270 device on ip " + m_GARRALIA270ipaddr);
                // The communication object is recreated, so later calls use this new instance.
                m_garralia270 = new GARRALIA270Communication(m_GARRALIA270ipaddr);
                // On failure the exception leaves the method, so the out value is only seen after
                // a successful read.
                m_garralia270.ReadTemperature(out temperature);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception while setting up garralia270 connection: " + ex.Message);
            }

        }

        public int ReadIC2(int _sensor, int _inputData)
        {
            try
            {
                // Failures are rethrown with a prefix and only the original message.
                return m_garralia270.ReadIC2(_sensor, _inputData);
            }
            catch (Exception e)
            {
                throw new Exception("Exception while reading I2C: " + e.Message);
            }
        }

        /// <summary>
        /// Read the teds by sending a message to the GARRALIA270 Main system
        /// </summary>
        public int ReadTeds()
        {
            try
            {
                // Failures are rethrown with a prefix and only the original message.
                return m_garralia270.ReadTeds();
            }
            catch (Exception ex)
            {
                throw new Exception("Exception while reading TEDS: " + ex.Message);
            }
        }

        /// <summary>
        /// Read the GARRALIA270 system time
        /// </summary>
        public DateTime ReadDateTime()
        {
            // Exceptions propagate unwrapped from the current m_garralia270 instance.
            return m_garralia270.ReadDateTime();
        }

        /// <summary>
        /// Set GARRALIA270 device to our time
        /// Used for logging
        /// </summary>
        public void WriteDateTime(DateTime _now)
        {
            try
            {
                // The time is set through a TransferForm for the same address, which is closed
                // before the time is read back through m_garralia270.
                TransferForm tform = new TransferForm(m_GARRALIA270ipaddr, true, false);
                tform.SetTimeDate(_now);
                tform.Close();
                DateTime sysdatetime = ReadDateTime();
                // A difference of more than one minute in either direction fails the check, for
                // example 90 seconds gives 1.5 minutes and throws; all failures are rethrown with
                // the synchronisation message.
                if (Math.Abs((sysdatetime - _now).TotalMinutes) > 1)
                {
                    throw new Exception("Device date & time is not correct (" + sysdatetime.ToString() + ")");
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Date & time could not be synchronized! (error=" + ex.Message+")");
            }
        }

        public GARRALIA270Communication GARRALIA270
        {
            // Returns whatever instance is current; methods such as SetupGARRALIA270Connection or
            // ReadTemperature replace it, so a reference kept by a caller can become stale.
            get { return m_garralia270; }
        }

        /// <summary>
        /// Read the external supply voltage value from the sinutest device
        /// </summary>
        public void ReadExtSupplyVoltage(ref bool Lemo2,ref bool Lemo3)
        {
            try
            {
                // Both flags are filled by the SinuTest; any failure is rethrown with a prefix and
                // only the original message.
                m_sinutest.ReadSensorPowerSupply(ref Lemo2,ref Lemo3);
            }
            catch (Exception ex)
            {
                throw new Exception("Exception while reading external supply voltage: " + ex.Message);
            }
        }

        public void CheckDatabaseIntegrity()
        {
        }

        private static void Sort<T>(T[][] data, Int32 col)
        {
            System.Collections.Generic.Comparer<T> comparer = System.Collections.Generic.Comparer<T>.Default;
            Array.Sort<T[]>(data, (x, y) => comparer.Compare(x[col], y[col]));
        }

        /// <summary>
        /// Reads the calibration values of each parameter to display in the GUI grid
        /// </summary>
        public ParameterInfo ReadAllParameters()
        {
            // Uses the current m_garralia270 without recreating it, so a connection must already
            // be set up.
            return m_garralia270.ReadAllParameters();
        }
    }
}
