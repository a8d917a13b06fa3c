/*
 * Calibrates an analog device's virtual ground by stepping a potentiometer through a range,
 * reading the RMS level at each setting and closing in on the setting with the lowest reading.
 * CalibrateVirtualGround first prepares the device at 0 dB. It then calls CheckVirtualGroundRange
 * once for a coarse sweep of pot2 over 500 to 1023, and up to four more times over the narrowed
 * bracket each sweep returns. Finally it applies the winning setting, measures it again and stores
 * it in a VirtualGroundCompensation. Progress goes out through the status delegate as
 * VirtualGroundStatus objects, and the outcome goes out through the finish delegate as a
 * ThreadResult code. A caller cancels by setting the stop event, which the sweep polls after each
 * sample.
 */
using CyriRia.SDT270SocketControl.ObmeRexCommunication;
using AldeRen;
using System;
using System.Threading;
using static ObmeRex.Business.VirtualGroundCalibration;

namespace ObmeRex.Business
{
    using SinuTestCommunication = global::SinuTestCommunication.SinuTestCommunicationClass;
    using SDT270Communication = CyriRia.GARRALIA270SocketControl.ObmeRexCommunication.GARRALIA270Communication;
    /// <summary>
    /// Called at the end of a calibration run with a text and a ThreadResult value cast to Int32.
    /// </summary>
    public delegate void DelegateThreadFinished(string msg, Int32 code);
    /// <summary>
    /// Receives progress. The calibration passes VirtualGroundStatus objects, and a plain string
    /// when calibration is skipped, so handlers must accept both.
    /// </summary>
    public delegate void DelegateUpdateStatus(object obj);

    public class VirtualGroundCalibration
    {
        /// <summary>
        /// When true, a failure other than a cancel is rethrown after Exception has been reported
        /// to the finish delegate; only the original message is carried into the new exception.
        /// </summary>
        public bool m_throwErrorOnException = false;
        /// <summary>
        /// Set by the caller to request a stop. The sweep tests it without blocking, and the error
        /// handler tests it again to tell a cancel from a real failure. Nothing here resets it, so
        /// it stays set for later runs until the caller resets it.
        /// </summary>
        ManualResetEvent m_EventStopThread;
        ManualResetEvent m_EventThreadStopped;
        DelegateThreadFinished m_DelegateThreadFinished;
        DelegateUpdateStatus m_DelegateUpdateStatus;

        SinuTestCommunication m_sinutest;
        SDT270Communication m_sdt270;

        VirtualGroundCompensation m_vgndCompensation;

        /// <summary>
        /// Upper limit in dB for the final measurement; a reading above it fails the run. The field
        /// is public and static, so a change applies to every instance.
        /// </summary>
        public static float m_MAXVGND = 55;
        static public float MAXVGND
        {
            get { return m_MAXVGND; }
        }

        /// <summary>
        /// Amplification level used for every RMS reading. CalibrateVirtualGround sets it to 0,
        /// while CalibrateManualVirtualGround applies whatever value it currently holds.
        /// </summary>
        int m_currentAmp;

        /// <summary>
        /// Codes start at 100, so Cancelled, OutOfRange and Exception are 101, 102 and 103.
        /// </summary>
        public enum ThreadResult
        {
            Successful = 100,
            Cancelled,
            OutOfRange,
            Exception
        }
        /// <summary>
        /// Passes false as the third constructor argument.
        /// </summary>
        public VirtualGroundCalibration(SinuTestCommunication sinutest, SDT270Communication sdt270) : this(sinutest, sdt270, false) { }

        /// <summary>
        /// When false, CalibrateVirtualGround takes no measurements, sends a skip message and still
        /// reports Successful.
        /// </summary>
        public bool m_calibrateVGND = true;
        private bool m_onMuxboard;

        public VirtualGroundCalibration(SinuTestCommunication sinutest, SDT270Communication sdt270, bool _onMuxboard)
        {
            m_sinutest = sinutest;
            m_sdt270 = sdt270;
            m_onMuxboard = _onMuxboard;

            // The delegates start as this class's own empty handlers, so the calls below need no
            // null check unless a caller assigns null through the properties.
            m_DelegateUpdateStatus = new DelegateUpdateStatus(UpdateStatus);
            m_DelegateThreadFinished = new DelegateThreadFinished(ThreadFinished);

            m_EventStopThread = new ManualResetEvent(false);
            m_EventThreadStopped = new ManualResetEvent(false);
            m_vgndCompensation = new VirtualGroundCompensation();

        }

        public VirtualGroundCompensation p_VirtualGroundCompensation => m_vgndCompensation;

        /// <summary>
        /// Wait in milliseconds after each potentiometer change in the sweep before the RMS
        /// reading. With eleven stepped samples, one sweep spends about 13.2 s settling at the
        /// default of 1200.
        /// </summary>
        private int m_PotChangeTime = 1200;

        public int p_PotChangeTime
        {
            get { return m_PotChangeTime; }
            set { m_PotChangeTime = value; }
        }

        public DelegateThreadFinished p_DelegateThreadFinished
        {
            get { return m_DelegateThreadFinished; }
            set { m_DelegateThreadFinished = value; }
        }
        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            get { return m_DelegateUpdateStatus; }
            set { m_DelegateUpdateStatus = value; }
        }

        public ManualResetEvent p_EventStopThread
        {
            get { return m_EventStopThread; }
            set { m_EventStopThread = value; }
        }
        public ManualResetEvent p_EventThreadStopped
        {
            get { return m_EventThreadStopped; }
            set { m_EventThreadStopped = value; }
        }

        /// <summary>
        /// Puts the device into the same state as the automatic calibration's setup. It leaves the
        /// potentiometers untouched, reports nothing through the delegates and uses the current
        /// m_currentAmp.
        /// </summary>
        public void CalibrateManualVirtualGround()
        {
            String sResult = String.Empty;
            // Ask the card to read all putput analogmode device register calibration
            // Additionally, it reads the number of reserved channels (logical and virtual) in input analog mode registers
            m_sdt270.ReadAnalogModeDevice();
            // SDT270 starts analog mode device on channel 1
            m_sdt270.StartAnalogModeDevice();
            // Sets the device using the 1 channel mode before updating the calibrations.
            m_sdt270.SetupDevice(1, 38400, 0, 10000, SDT270Communication.Filter.ENABLED);
            m_sdt270.UpdateAmplificationLevel(m_currentAmp);
        }



        public void CalibrateVirtualGround()
        {
            CalibrateVirtualGround(0);
        }

        /// <summary>
        /// Every exit from the try block reaches the finish delegate once: Successful, Cancelled or
        /// Exception. Exceptions thrown by the setup calls before the try are not caught here.
        /// </summary>
        public void CalibrateVirtualGround(int retry)
        {
            if (m_calibrateVGND == true)
            {

                float rms = 0;

                float[] fvalues = new float[10];
                int device = 0;
                Boolean calculateFineVGND = false;
                string msg = String.Empty;

                m_sdt270.ReadAnalogModeDevice();

                m_sdt270.StartAnalogModeDevice();

                m_sdt270.SetupDevice(1, 38400, 0, 10000, SDT270Communication.Filter.ENABLED);

                // VGND is checked at 0dB.
                m_currentAmp = 0;
                m_sdt270.UpdateAmplificationLevel(m_currentAmp);
                // Gives the device 100 ms after the gain change before the first reading.
                Thread.Sleep(100);

                // Bracket returned by each sweep, fed back as the range of the next sweep.
                int fine_bottom = 0, fine_top = 0;

                int pot1 = 0;
                int pot2 = 0;

                try
                {
                    if (!calculateFineVGND)
                    {
                        //search the minimum in the given range
                        pot2 = CheckVirtualGroundRange(2, pot1, 0, 1023, 500, 10, out fine_top, out fine_bottom);

                        // Up to four refinements, each sweeping the bracket around the last
                        // minimum in about ten steps. Example: a minimum at 656 gives the bracket
                        // 604..708, which is swept in steps of 10.
                        for (int count = 1; count < 5; count++)
                        {
                            pot2 = CheckVirtualGroundRange(2, pot1, 0, fine_top, fine_bottom, 10, out fine_top, out fine_bottom);

                            // Stops once the bracket is at most 2 wide. A negative infinity
                            // reading returns a bracket of width 1, so it also ends the loop here.
                            // If four passes end without reaching this width, the last minimum is
                            // used anyway.
                            if ((fine_top - fine_bottom) <= 2)
                            {
                                msg = String.Format("SDT270 pot2 value {0}", pot2);
                                VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                                vgStatus.msg = msg;
                                vgStatus.pot1 = pot1;
                                vgStatus.pot2 = pot2;
                                vgStatus.valuedB = rms;

                                m_DelegateUpdateStatus(vgStatus);
                                break;
                            }
                            else
                            {
                                msg = String.Format("SDT270 pot2 serie {2} => range {0} to {1}", fine_top, fine_bottom, count);
                                VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                                vgStatus.msg = msg;
                                vgStatus.pot1 = pot1;
                                vgStatus.pot2 = pot2;
                                vgStatus.valuedB = rms;

                                m_DelegateUpdateStatus(vgStatus);
                            }
                        }
                    }
                    else
                    {
                        pot1 = 0;
                        pot2 = 0x283;
                        msg = String.Format("VGND overrule value {0}-0x{0:X} and  pot2 value {1}-0x{1:X} to signal {2,5:0.00} dB", pot1, pot2, rms);
                        VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                        vgStatus.msg = msg;
                        vgStatus.pot1 = pot1;
                        vgStatus.pot2 = pot2;
                        vgStatus.valuedB = rms;

                        m_DelegateUpdateStatus(vgStatus);
                    }

                    // Applies the chosen setting and waits 3 s before measuring it again, so the
                    // stored dB value reflects the final setting rather than a sweep sample.
                    m_sdt270.PotmeterSetup(pot1, pot2);
                    Thread.Sleep(3000);

                    m_sdt270.RMSRead(m_currentAmp, ref rms);

                    // Stored before the limit check, so a run that fails at the limit still leaves
                    // its setting in p_VirtualGroundCompensation. A negative infinity reading is
                    // stored as -30.
                    m_vgndCompensation.pot1 = pot1;
                    m_vgndCompensation.pot2 = pot2;
                    m_vgndCompensation.valuedB = rms;

                    msg = String.Format("Recommended VGND pot1 value {0}-0x{0:X} and  pot2 value {1}-0x{1:X} to signal {2,5:0.00} dB",
                        pot1, pot2, rms);
                    VirtualGroundStatus vgResult = new VirtualGroundStatus();
                    vgResult.msg = msg;
                    vgResult.pot1 = pot1;
                    vgResult.pot2 = pot2;
                    vgResult.valuedB = rms;

                    m_DelegateUpdateStatus(vgResult);

                    // Compares the raw reading, not the stored one. Example: 60.0 > 55 throws, and
                    // the catch below reports it as Exception.
                    if (rms > VirtualGroundCalibration.MAXVGND)
                        throw new Exception(String.Format("Virtual ground too high: {0:0.0}. Maximum value: {1}", rms, VirtualGroundCalibration.MAXVGND));
                }
                catch (Exception e)
                {
                    msg = String.Format(e.Message);
                    VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                    vgStatus.msg = msg;
                    vgStatus.pot1 = pot1;
                    vgStatus.pot2 = pot2;
                    vgStatus.valuedB = rms;

                    m_DelegateUpdateStatus(vgStatus);

                    // Tests the stop event again because a cancel reaches this point as an
                    // exception thrown by the sweep. The zero timeout makes the test non-blocking.
                    if (m_EventStopThread.WaitOne(0, true))
                    {
                        m_DelegateThreadFinished(String.Format("User request to cancel virtual ground calibration."), (Int32)VirtualGroundCalibration.ThreadResult.Cancelled);
                        return;
                    }
                    else
                    {
                        m_DelegateThreadFinished(e.Message, (Int32)VirtualGroundCalibration.ThreadResult.Exception);
                        if (m_throwErrorOnException == true)
                        {
                            throw new Exception(e.Message);
                        }
                        return;
                    }
                }

            }
            else
            {

                m_DelegateUpdateStatus("VGND calibration skipped.");
            }

            m_DelegateThreadFinished("Done", (Int32)VirtualGroundCalibration.ThreadResult.Successful);
        }



        /// <summary>
        /// Sweeps one potentiometer upward from rangeBottom to rangeTop, holding the other fixed,
        /// and returns the setting with the lowest RMS reading. A select of 2 sweeps pot2 with pot1
        /// fixed; any other value sweeps pot1 with pot2 fixed. fineBottom and fineTop receive the
        /// settings next to the minimum, low to high, for the next narrower sweep. Throws when the
        /// stop event is set.
        /// </summary>
        public int CheckVirtualGroundRange(int select, int pot1, int pot2, int rangeTop, int rangeBottom,
            int grain, out int fineTop, out int fineBottom)
        {



            float rms = 0;
            int searchResultArrayPosition;
            // Holds the whole span despite its name, e.g. 1023 - 500 = 523.
            int range_half = rangeTop - rangeBottom;
            string msg = string.Empty;

            // When the span is smaller than grain, grain shrinks to the span so the step becomes
            // 1. Example: a span of 2 and a grain of 10 give a grain of 2 and a step of 1.
            if ((range_half / grain) == 0)
            {
                msg = String.Format("Overriding grain from {0} to {1}", grain, range_half);
                VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                vgStatus.msg = msg;
                vgStatus.pot1 = pot1;
                vgStatus.pot2 = pot2;
                vgStatus.valuedB = rms;

                m_DelegateUpdateStatus(vgStatus);
                grain = range_half;
            }

            // Step between samples, so a sweep takes about grain samples: 523 / 10 gives 52.
            int range_step = range_half / grain;

            // Forces a step of 1 when the step would be larger than the span.
            if (range_half / range_step == 0)
            {
                msg = string.Format("Overriding range_step from {0} to {1}", range_step, 1);
                VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                vgStatus.msg = msg;
                vgStatus.pot1 = pot1;
                vgStatus.pot2 = pot2;
                vgStatus.valuedB = rms;

                m_DelegateUpdateStatus(vgStatus);
                range_step = 1;
            }

            int range = range_half / range_step;


            // Column 0 holds the setting and column 1 the reading. The array has room for up to
            // range + 1 stepped samples plus the rangeTop sample. Example: a span of 523 and a
            // step of 52 give range 10 and 12 rows.
            float[,] searchResultArray = new float[range + 2, 2];

            int searchResultArrayLast = 0;
            int indexMin = 0;
            int fromIndex = 0;
            int toIndex = 0;
            float minRms;


            int searchedIndex = 0;
            int internalSearchedIndex = rangeBottom;

            // Stepped samples start at rangeBottom and stop before rangeTop; rangeTop itself is
            // sampled after the loop.
            for (; internalSearchedIndex < rangeTop; internalSearchedIndex += range_step)
            {

                /* setting pot1 and pot2 */
                if (select == 2)
                {
                    m_sdt270.PotmeterSetup(pot1, internalSearchedIndex);
                }
                else
                {
                    m_sdt270.PotmeterSetup(internalSearchedIndex, pot2);
                }

                // Lets the output settle after the potentiometer change before the reading.
                Thread.Sleep(m_PotChangeTime);

                /* reading rms */
                m_sdt270.RMSRead(m_currentAmp, ref rms);

                searchResultArray[searchResultArrayLast, 0] = internalSearchedIndex;
                searchResultArray[searchResultArrayLast++, 1] = rms;

                /* feedback */
                /* read the result value an refresh the label in the form */
                if (select == 2)
                {
                    msg = String.Format("SDT270 pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", pot1, internalSearchedIndex, rms);
                    VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                    vgStatus.msg = msg;
                    vgStatus.pot1 = pot1;
                    vgStatus.pot2 = internalSearchedIndex;
                    vgStatus.valuedB = rms;

                    m_DelegateUpdateStatus(vgStatus);
                }
                else
                {
                    msg = String.Format("SDT270 pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", internalSearchedIndex, pot2, rms);
                    VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                    vgStatus.msg = msg;
                    vgStatus.pot1 = internalSearchedIndex;
                    vgStatus.pot2 = pot2;
                    vgStatus.valuedB = rms;

                    m_DelegateUpdateStatus(vgStatus);
                }

                // A negative infinity reading counts as a perfect null. The sweep returns at once
                // with a bracket of width 1 at this setting, which ends the caller's refinement
                // loop.
                if (rms == float.NegativeInfinity)
                {
                    if (select == 2)
                    {
                        fineBottom = internalSearchedIndex;
                        fineTop = internalSearchedIndex + 1;
                        msg = String.Format("SDT270 found perfect VGND at pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", pot1, internalSearchedIndex, rms);
                        VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                        vgStatus.msg = msg;
                        vgStatus.pot1 = pot1;
                        vgStatus.pot2 = pot2;
                        vgStatus.valuedB = rms;

                        m_DelegateUpdateStatus(vgStatus);
                    }
                    else
                    {
                        fineBottom = internalSearchedIndex;
                        fineTop = internalSearchedIndex + 1;
                        msg = String.Format("SDT270 found perfect VGND at pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", internalSearchedIndex, pot2, rms);
                        VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                        vgStatus.msg = msg;
                        vgStatus.pot1 = pot1;
                        vgStatus.pot2 = pot2;
                        vgStatus.valuedB = rms;

                        m_DelegateUpdateStatus(vgStatus);
                    }

                    return internalSearchedIndex;
                }

                /* checking must stop*/
                if (m_EventStopThread.WaitOne(0, true))
                    throw new Exception("User request to cancel virtual ground calibration.");
            }

            /* setting pot1 and pot2 for the last time */
            if (select == 2)
                m_sdt270.PotmeterSetup(pot1, rangeTop);
            else
                m_sdt270.PotmeterSetup(rangeTop, pot2);
            // The rangeTop sample settles for a fixed 400 ms rather than p_PotChangeTime.
            Thread.Sleep(400);


            /* reading rms */
            m_sdt270.RMSRead(m_currentAmp, ref rms);

            searchResultArray[searchResultArrayLast, 0] = rangeTop;
            searchResultArray[searchResultArrayLast++, 1] = rms;

            /* feedback */
            /* result value refresh in form */
            if (select == 2)
            {
                msg = String.Format("SDT270 pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", pot1, rangeTop, rms);
                VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                vgStatus.msg = msg;
                vgStatus.pot1 = pot1;
                vgStatus.pot2 = pot2;
                vgStatus.valuedB = rms;

                m_DelegateUpdateStatus(vgStatus);
            }
            else
            {
                msg = String.Format("SDT270 pot1 {0}-0x{0:X}, pot2 {1}-0x{1:X} rms {2}", rangeTop, pot2, rms);
                VirtualGroundStatus vgStatus = new VirtualGroundStatus();
                vgStatus.msg = msg;
                vgStatus.pot1 = pot1;
                vgStatus.pot2 = pot2;
                vgStatus.valuedB = rms;

                m_DelegateUpdateStatus(vgStatus);
            }

            // Any reading below 1000 replaces the start value; if none does, the first row counts
            // as the minimum. Because the comparison is strict, the earlier, lower setting wins on
            // equal readings.
            minRms = 1000;
            searchedIndex = 0;
            internalSearchedIndex = rangeBottom;
            // Repeats the sweep's stepping, so only the stepped samples are compared; the rangeTop
            // reading in the following row is recorded and reported but not compared.
            for (; internalSearchedIndex < rangeTop; internalSearchedIndex += range_step)
            {
                if (minRms > searchResultArray[searchedIndex, 1])
                {
                    minRms = searchResultArray[searchedIndex, 1];
                    searchResultArrayPosition = searchedIndex;
                    indexMin = searchResultArrayPosition;
                }
                searchedIndex++;
            }

            // The bracket runs from the row before the minimum to the row after it, clamped at the
            // first and last rows. Example: rows 500, 552, 604, 656, ... with the minimum at 656
            // give fineBottom 604 and fineTop 708.
            if (indexMin > 0)
            {
                fromIndex = indexMin - 1;
            }
            else
            {
                fromIndex = 0;
            }
            // Length / 2 is the row count, since each row has two columns.
            if (indexMin == (searchResultArray.Length / 2) - 1)
            {
                toIndex = indexMin;
            }
            else
            {
                toIndex = indexMin + 1;
            }

            // Orders the bracket by setting so fineTop is never below fineBottom.
            if (searchResultArray[toIndex, 0] > searchResultArray[fromIndex, 0])
            {
                fineTop = (int)searchResultArray[toIndex, 0];
                fineBottom = (int)searchResultArray[fromIndex, 0];
            }
            else
            {
                fineBottom = (int)searchResultArray[toIndex, 0];
                fineTop = (int)searchResultArray[fromIndex, 0];
            }
            return (int)searchResultArray[indexMin, 0];
        }

        /// <summary>
        /// Writes msg at INFO level through the shared singleton logger.
        /// </summary>
        public void Log(string msg)
        {
            SingletonLogger.Logger.Log.Instance.LogMsg(msg, SingletonLogger.Logger.Log.Level.INFO);
        }

        /// <summary>
        /// The default finish and status handlers do nothing; callers replace them through the p_
        /// properties to receive results.
        /// </summary>
        public void ThreadFinished(string msg, Int32 code)
        {
        }

        public void UpdateStatus(object obj)
        {

        }


    }


    /// <summary>
    /// Holds the result of a calibration: the chosen potentiometer settings and the level measured
    /// with them.
    /// </summary>
    public class VirtualGroundCompensation
    {
        private float m_valuedB;

        public float valuedB
        {
            get { return m_valuedB; }
            set
            {
                // Maps a negative infinity reading, which the sweep treats as a perfect null, to
                // -30 dB so the stored value stays finite.
                if (Single.NegativeInfinity == value)
                {
                    m_valuedB = -30;
                }
                else
                {
                    m_valuedB = value;
                }
            }
        }
        public int pot1;
        public int pot2;
    }

    /// <summary>
    /// Progress record sent to the status delegate. ToString returns msg, so a status shows as its
    /// text wherever it is converted to a string.
    /// </summary>
    public class VirtualGroundStatus
    {
        public string msg;
        public int pot1;
        public int pot2;
        public float value;
        public float valuedB;


        public override String ToString()
        {
            return msg;
        }
    }
}
