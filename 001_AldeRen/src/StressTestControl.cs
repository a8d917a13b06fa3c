/*
 * A user control that drives the device and a meter from one background worker at a time, running
 * either an endless stress loop (StressTest) or a two-pass potentiometer calibration
 * (CalibrateSinuTest). The UI thread resets two ManualResetEvents before starting the worker. The
 * worker polls the stop event between steps and sets the stopped event when it leaves. Worker
 * output goes through UpdateStatus, which marshals onto the UI thread, and StopThread pumps
 * messages while waiting so those marshalled calls can finish. Calibration results stay in pot1 to
 * pot4 until the Store button writes them to the device.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using KeithleyControl.Keithley;
using SDT.SharedClasses;
using AldeRen.Packet;
using SingletonLogger.Logger;


namespace AldeRen
{
    /// <summary>
    /// This control allow an user to do a stress to the Sinutest
    /// </summary>
    public partial class StressTestControl : UserControl
    {
        /// <summary>
        /// StopThread sets this event, and the worker tests it with WaitOne(0), which returns at
        /// once instead of blocking.
        /// </summary>
        ManualResetEvent m_EventStopThread;
        /// <summary>
        /// The worker sets this when it leaves its loop or catches an exception, and StopThread
        /// waits on it.
        /// </summary>
        ManualResetEvent m_EventThreadStopped;
        /// <summary>
        /// One slot shared by both jobs, and btn_StartCalibration_Click refuses to start while it
        /// is alive.
        /// </summary>
        Thread m_SyncThread;
        SinuTestCommunication m_sinutest;
        KeithleyControl.Keithley.KeithleyCommunication m_keithley;
        /// <summary>
        /// Copied from the combo box on the UI thread and then read by the worker in
        /// CalibrateSinuTest.
        /// </summary>
        string m_keithleyPort;
        /// <summary>
        /// pot1 to pot4 hold the results of the last finished calibration pass. The worker writes
        /// them and btn_StorePots_Click sends them, and they stay 0 until a pass completes.
        /// </summary>
        int pot1;
        int pot2;
        int pot3;
        int pot4;

        public StressTestControl(SinuTestCommunication sinutest)
        {
            InitializeComponent();

            SingletonLogger.Logger.Log.Instance.LogMsg("Application started.", Log.Level.INFO);

            m_sinutest = sinutest;
            
            // Start is usable only when the port is open, and Stop stays disabled until a worker
            // runs.
            if (sinutest.PortState == true)
            {
                btn_Start.Enabled = true;
                btn_Stop.Enabled = false;
            }
            else
            {
                btn_Start.Enabled = false;
                btn_Stop.Enabled = false;
            }

            // Both events start non-signalled.
            m_EventStopThread = new ManualResetEvent(false);
            m_EventThreadStopped = new ManualResetEvent(false);


            // Get keithley connection ports avaible
            m_keithley = new KeithleyCommunication();
            foreach (string p in m_keithley.AvailableSystemPorts)
            {
                combo_Keithley.Items.Add(p);
            }
            // FindString matches items that begin with "COM17" and returns -1 when none does.
            combo_Keithley.SelectedIndex = combo_Keithley.FindString("COM17");
            if (combo_Keithley.SelectedIndex == -1 && combo_Keithley.Items.Count > 0)
            {
                // The fallback picks the second port when there are several and the first when
                // there is one. With no ports the index stays -1.
                combo_Keithley.SelectedIndex = combo_Keithley.Items.Count > 1 ? 1 : 0;
            }

        }
        
        /// <summary>
        /// This toggles only btn_Start and leaves btn_Stop as it is.
        /// </summary>
        public void UpdatePortStatus()
        {
            if (m_sinutest.PortState == true)
            {
                btn_Start.Enabled = true;
            }
            else
            {
                btn_Start.Enabled = false;
            }
        }
        
        /// <summary>
        /// Each pass reads the device info and then sets the signal level to 10 * level, so the
        /// levels cycle 0, 10, ..., 100 and then wrap. The stop test follows the body, so at least
        /// one pass runs even if stop is already set.
        /// </summary>
        public void StressTest()
        {
            try
            {
                int logId = 0;
                int level = 0;
                do
                {
                    // 1 - read device Id
                    MeasuringDevice mDev = new MeasuringDevice(SDT.SharedClasses.MeasuringDeviceType.SinuTest);
                    m_sinutest.ReadDeviceInformation(ref mDev);
                    // logId goes up twice per pass, once for each status line.
                    UpdateStatus(logId++ + " - Read device info: " + mDev.DeviceId);

                    // 2- change channel and signal level
                    m_sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 10 * level);
                    UpdateStatus(logId++ + " - Set signal to channel black, signal level " + (10 * level));

                    // 3- update level for next case
                    level++;
                    // When level reaches 11 it returns to 0, which keeps the highest level sent at
                    // 100.
                    if (level > 10)
                    {
                        level = 0;
                    }


                } while (m_EventStopThread.WaitOne(0, false) != true);

                // Signalling here lets the wait loop in StopThread end.
                m_EventThreadStopped.Set();
                UpdateStatus("User stopped thread.");

            }
            catch (Exception x)
            {
                UpdateStatus("Thread exception: " + x.Message);
                // This is also set on failure so that a waiting StopThread can return.
                m_EventThreadStopped.Set();
            }
        }


        //-----------------------------------------------------------------------------
        // UpdateStatus
        //-----------------------------------------------------------------------------
        delegate void LocalDelegateUpdateStatus(object obj);
        /// <summary>
        /// When called from the worker, Invoke re-runs this method on the UI thread and blocks the
        /// worker until it completes. The item is then added, the last line is selected so the list
        /// follows the newest entry, and the text is also written to the log.
        /// </summary>
        public void UpdateStatus(object obj)
        {
            if (listBox_Log.InvokeRequired == true)
            {
                listBox_Log.Invoke(new LocalDelegateUpdateStatus(UpdateStatus), new object[] { obj });
                return;
            }


            listBox_Log.Items.Add(obj);
            listBox_Log.SelectedIndex = (listBox_Log.Items.Count - 1);

            Log.Instance.LogMsg("Sinutest stress test run: " + obj, Log.Level.INFO);

        }

        /// <summary>
        /// Both events are reset first, because a stop left signalled from the previous run would
        /// otherwise end the new loop after its first pass.
        /// </summary>
        public void StartThread()
        {
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset();

            // Thread creation and start
            m_SyncThread = new Thread(StressTest);
            m_SyncThread.Name = "Stress test Thread";
            m_SyncThread.Start();

            btn_Stop.Enabled = true;
            btn_Start.Enabled = false;
        }
        /// <summary>
        /// Does nothing when no worker is alive, and the buttons then keep their state.
        /// </summary>
        public void StopThread()
        {
            if ((m_SyncThread != null) && (m_SyncThread.IsAlive))
            {
                m_EventStopThread.Set();

                // The loop ends when the stopped event is set within 100 ms or when the thread is
                // no longer alive. The second case covers a worker that returns without setting
                // the event.
                while (m_SyncThread.IsAlive == true)
                {
                    ManualResetEvent[] objs = { m_EventThreadStopped };
                    if (WaitHandle.WaitAll(objs, 100, true) == true)
                    {
                        break;

                    }

                    // The worker may be blocked inside UpdateStatus's Invoke. Pumping messages
                    // here lets that call run, so the worker can reach its next stop check.
                    Application.DoEvents();

                }

                btn_Start.Enabled = true;
                btn_Stop.Enabled = false;

            }

        }
        private void btn_Start_Click(object sender, EventArgs e)
        {
            StartThread();
        }
        private void btn_Stop_Click(object sender, EventArgs e)
        {
            StopThread();
        }

        /// <summary>
        /// A click while any worker is alive is ignored. Otherwise the port is copied, the events
        /// are reset, and CalibrateSinuTest starts on a new thread.
        /// </summary>
        private void btn_StartCalibration_Click(object sender, EventArgs e)
        {
            if ((m_SyncThread != null) && (m_SyncThread.IsAlive))
            {
                return;
            }
            m_keithleyPort = combo_Keithley.Items[combo_Keithley.SelectedIndex].ToString();
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset();

            // Thread creation and start
            m_SyncThread = new Thread(CalibrateSinuTest);
            m_SyncThread.Name = "Stress test Thread";
            m_SyncThread.Start();

            btn_Stop.Enabled = true;
            btn_Start.Enabled = false;
        }
        
        /// <summary>
        /// Opens the meter, selects AC voltage, and then runs two passes. Pass 0 covers pots 1 and
        /// 2 on the 1 V range at level 100. Pass 1 covers pots 3 and 4 on the 100 mV range at level
        /// 70. Each pass runs two 10-bit successive-approximation searches, each step waiting 1 s
        /// for a reading, so one pass takes at least 20 s.
        /// </summary>
        public void CalibrateSinuTest()
        {
            float minValue = 0;
            float maxValue = 0;
            int potmeterMax = 0;
            int potmeterMin = 0;
            try
            {
                // 1 - read device Id
                MeasuringDevice mDev = new MeasuringDevice(SDT.SharedClasses.MeasuringDeviceType.SinuTest);
                m_sinutest.ReadDeviceInformation(ref mDev);
                UpdateStatus("Device info: " + mDev.DeviceId);

                // Try to connect to Keithley
                m_keithley.OpenPort(m_keithleyPort);
                m_keithley.Reset();
                string ID = string.Empty;
                m_keithley.ReadID(ref ID);
                UpdateStatus("Keithley info: " + ID);
                m_keithley.SetACVoltageFunction();
                for (int f = 0; f < 2; f++)
                {
                    if (f == 0)
                    {
                        potmeterMax = 1;
                        potmeterMin = 2;
                        minValue = 0.1f;
                        maxValue = 0.1f;
                        m_keithley.SetACVoltageRange(KeithleyCommunication.Range.oneVolt);
                        SetupNoAttenuation(100);
                        UpdateStatus("Set signal to channel black, signal level " + 100);
                        // Before the searches, the pot tuned second is preset (500 in pass 0, 1023
                        // in pass 1) and the pot tuned first is zeroed.
                        m_sinutest.UpdatePotmeter(false, potmeterMax, 500);
                        m_sinutest.UpdatePotmeter(false, potmeterMin, 0);
                    }
                    else
                    {
                        potmeterMax = 3;
                        potmeterMin = 4;
                        minValue = 0.0031622f;
                        maxValue = 0.002985f;
                        m_keithley.SetACVoltageRange(KeithleyCommunication.Range.oneHundredMilliVolts);
                        SetupNoAttenuation(70);
                        UpdateStatus("Set signal to channel black, signal level " + 70);
                        m_sinutest.UpdatePotmeter(false, potmeterMax, 1023);
                        m_sinutest.UpdatePotmeter(false, potmeterMin, 0);
                    }
                    float value = 0;
                    // 4 - Setup Potentiometer
                    int potValueMax = 0;
                    int potValue = 0;
                    int potValueMin = 0;

                    // 4a - Setup high potentiometer
                    for (int i = 9; i >= 0; i--)
                    {
                        // Set bit "i" to 1
                        potValueMin = potValue | 1 << i;

                        // Update Potentiometer
                        m_sinutest.UpdatePotmeter(false, potmeterMin, potValueMin);
                        UpdateStatus(String.Format("Sinutest pot to {0} 0x{0:X}.", potValueMin));

                        // Wait
                        System.Threading.Thread.Sleep(1000);

                        // Read value
                        m_keithley.ReadValue(ref value);
                        UpdateStatus("Keithley signal level " + value);
                        // Keep the bit if low level is higher than expected
                        if (value > maxValue)
                        {
                            potValue = potValueMin;
                        }
                    }
                    UpdateStatus("Recommanded potB " + potValue);

                    // 4b - Setup low potentiometer
                    for (int i = 9; i >= 0; i--)
                    {
                        // Set bit "i" to 1
                        potValueMin = potValueMax | 1 << i;

                        // Update Potentiometer
                        m_sinutest.UpdatePotmeter(false, potmeterMax, potValueMin);
                        UpdateStatus(String.Format("Sinutest pot to {0} 0x{0:X}.", potValueMin));

                        // Wait
                        System.Threading.Thread.Sleep(1000);

                        // Read value
                        m_keithley.ReadValue(ref value);
                        UpdateStatus("Keithley signal level " + value);
                        // Keep the bit if low level is higher than expected
                        if (value > minValue)
                        {
                            potValueMax = potValueMin;
                        }
                    }
                    UpdateStatus("Recommanded potA " + potValueMax);

                    // Stop is checked only here, after both searches of a pass. A stop during pass
                    // 0 therefore leaves pot1 and pot2 unchanged.
                    if (m_EventStopThread.WaitOne(0, false) == true)
                    {
                        m_EventThreadStopped.Set();
                        UpdateStatus("User stopped thread.");
                        return;
                    }
                    // Pass 0 results go to pot1 and pot2 and pass 1 results to pot3 and pot4,
                    // matching the pot numbers chosen at the top of each pass.
                    if (f == 0)
                    {
                        pot1 = potValueMax;
                        pot2 = potValue;
                    }
                    else
                    {
                        pot3 = potValueMax;
                        pot4 = potValue;
                    }

                }


            }
            catch (Exception x)
            {
                // Any device or meter exception ends the whole calibration and releases
                // StopThread.
                UpdateStatus("Thread exception: " + x.Message);
                m_EventThreadStopped.Set();
            }
        }
        /// <summary>
        /// Sends a fixed routing and switch setup. The level argument only chooses bypass, which is
        /// on for 70 and off for any other value, and is not sent itself.
        /// </summary>
        private void SetupNoAttenuation(int level)
        {
            SinuTestProcessingInfo processing = new SinuTestProcessingInfo();
            processing.p_10Ohm = false;

            processing.p_50Ohm = true;
            processing.p_analogSignalB = true;
            processing.p_busLemo2 = false;
            processing.p_externalGenerator = false;
            processing.p_filter = true;
            if(level == 70)
            {
                processing.p_bypass = true;
            }
            else
            {
                processing.p_bypass = false;
            }
            processing.p_resistor1k2 = true;

            SinuTestSwitchInfo switchInfo = new SinuTestSwitchInfo();
            switchInfo.p_batteryLed = false;
            switchInfo.p_onewireUS1 = false;
            switchInfo.p_outputLemo17 = false;
            switchInfo.p_outputUS1 = false;
            switchInfo.p_outputUS2 = true;
            switchInfo.p_outputUS3 = false;
            switchInfo.p_sinuTestOff = false;

            try
            {
                m_sinutest.UpdateStatus(0, processing, switchInfo);
                
            }
            catch (Exception ex)
            {
                // The error is shown and not rethrown, so CalibrateSinuTest carries on with its
                // search after a failed setup.
                MessageBox.Show(ex.Message);
            }
        }
        
        private void btn_StopCalibration_Click(object sender, EventArgs e)
        {
            StopThread();
        }

        /// <summary>
        /// Writes all four stored results with a first argument of true, where the calibration
        /// writes with false. Values are 0 for any pass that never finished.
        /// </summary>
        private void btn_StorePots_Click(object sender, EventArgs e)
        {
            m_sinutest.UpdatePotmeter(true, 1, pot1);
            m_sinutest.UpdatePotmeter(true, 2, pot2);
            m_sinutest.UpdatePotmeter(true, 3, pot3);
            m_sinutest.UpdatePotmeter(true, 4, pot4);
        }

        private void btn_ReadPots_Click(object sender, EventArgs e)
        {
            // A single variable is reused across the four reads, and each line shows the value in
            // decimal and hex, for example 576 gives "Pot1 576 0x240".
            int pot = 0;
            m_sinutest.ReadPotmeter(1, ref pot);
            UpdateStatus(String.Format("Pot1 {0} 0x{0:X}",pot));
            m_sinutest.ReadPotmeter(2, ref pot);
            UpdateStatus(String.Format("Pot2 {0} 0x{0:X}", pot));
            m_sinutest.ReadPotmeter(3, ref pot);
            UpdateStatus(String.Format("Pot3 {0} 0x{0:X}", pot));
            m_sinutest.ReadPotmeter(4, ref pot);
            UpdateStatus(String.Format("Pot4 {0} 0x{0:X}", pot));
        }
    }
}
