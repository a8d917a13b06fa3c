/*
 * Provides a WinForms panel that calibrates the four potentiometers of a Sinutest unit with a
 * Keithley instrument, optionally working with an SDT270 device addressed by an IP setting. Each
 * calibration button checks the Keithley port choice and the Sinutest connection, logs the current
 * pot readings, may initialize the SDT270, then sets the Sinutest to a fixed test signal and hands
 * the run to one lazily built SinuTestCalibrator. When a run finishes, its Calibrated handler
 * writes the tuned values back to the Sinutest and uses the shared bCalibrate100/bCalibrate70
 * flags to decide whether to start the other level. Log and label updates go through helpers that
 * use Invoke when needed, so calibrator events can report from any thread.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace AldeRen
{
    public class CalibrationControl : UserControl
    {
        /// <summary>
        /// Sinutest link shared by every handler; the constructors never check it for null.
        /// </summary>
        private SinuTestCommunication _sinutest;
        /// <summary>
        /// Backing field for the Calibrator property; stays null until a Keithley port is picked
        /// and the property is first read.
        /// </summary>
        private SinuTestCalibrator _calibrator;
        /// <summary>
        /// Filled by ReadDeviceInfo in btnReadIDs_Click; created only when the SDT270 is in use.
        /// </summary>
        private SDT.SharedClasses.SDTDeviceInfo _sdt270Dev;
        /// <summary>
        /// Created only when _useSdt270 is true, and every use of it in this class is reached only
        /// behind a _useSdt270 check.
        /// </summary>
        private CyriRia.SDT270SocketControl.ObmeRexCommunication.SDT270Communication _sdt270;
        private bool _useSdt270;
        
        /// <summary>
        /// Pending-run flags: set by the buttons, cleared by the Calibrated handlers, and read by
        /// those handlers to decide whether to chain the other level.
        /// </summary>
        private bool bCalibrate100;
        private bool bCalibrate70;

        /// <summary>
        /// Filled through ref by ReadPotmeter and shown in the "before" labels.
        /// </summary>
        private int _pot1Value;
        private int _pot2Value;
        private int _pot3Value;
        private int _pot4Value;

        /// <summary>
        /// Builds the panel without the SDT270.
        /// </summary>
        public CalibrationControl(SinuTestCommunication sinutest):this(sinutest, false)
        {
        }

        public CalibrationControl(SinuTestCommunication sinutest, bool useSdt270)
        {
            // Must come before InitCmbKeithley, because cmbKeithley is created in
            // InitializeComponent.
            InitializeComponent();
            _useSdt270 = useSdt270;
            _sinutest = sinutest;
            if (_useSdt270)
            {
                _sdt270Dev = new SDT.SharedClasses.SDTDeviceInfo();
                _sdt270 = new CyriRia.SDT270SocketControl.ObmeRexCommunication.SDT270Communication(Properties.Settings.Default.SDT270IpAddress);
            }
            InitCmbKeithley();
        }

        public void InitCmbKeithley()
        {
            // Lists every port the Sinutest link reports, so the user can choose the one the
            // Keithley is attached to.
            foreach (string comport in _sinutest.AvailableSystemPorts)
            {
                cmbKeithley.Items.Add(comport);
            }
        }

        public void UpdatePortStatus()
        {
            bool bValue = _sinutest.PortState;
        }

        /// <summary>
        /// set sinutest to the desired state
        /// </summary>
        /// <param name="Frequency">the desired frequency</param>
        /// <param name="Level">the desired level in db</param>
        private void UpdateState(int Frequency, int Level, SinuTestCommunication.Channel Channel)
        {
            // When the port is closed, nothing is sent and no message is shown.
            if (_sinutest.PortState)
            {
                _sinutest.UpdateFrequency(false, Frequency);
                // The Sinutest is set to the requested frequency and level before the processing
                // and switch flags are sent in one UpdateStatus call.
                _sinutest.SetupSDT270Signal(Channel, Level);
                
                Packet.SinuTestProcessingInfo processingInfo = new Packet.SinuTestProcessingInfo();
                processingInfo.p_10Ohm = false;
                processingInfo.p_50Ohm = true;
                processingInfo.p_analogSignalB = true;
                processingInfo.p_busLemo2 = true;
                processingInfo.p_externalGenerator = false;
                processingInfo.p_filter = true;
                // The bypass flag is chosen by level: for example, calibrate70 passes 70 and gets
                // p_bypass = true, while calibrate100 passes 100 and gets false.
                if (Level == 70)// bypass for 70.dB
                {
                    processingInfo.p_bypass = true;
                }
                else
                {
                    processingInfo.p_bypass = false;
                }
                processingInfo.p_resistor1k2 = true;

                Packet.SinuTestSwitchInfo switchInfo = new Packet.SinuTestSwitchInfo();
                switchInfo.p_batteryLed = false;
                switchInfo.p_onewireUS1 = false;
                switchInfo.p_outputLemo17 = false;
                switchInfo.p_outputUS1 = false;
                switchInfo.p_outputUS2 = true;
                switchInfo.p_outputUS3 = false;
                switchInfo.p_sinuTestOff = false;
                byte onewireChannelNr = 0;
                try
                {
                    _sinutest.UpdateStatus(onewireChannelNr, processingInfo, switchInfo);
                }
                catch (Exception ex)
                {
                    // Only UpdateStatus failures are caught here; errors from UpdateFrequency or
                    // SetupSDT270Signal propagate to the caller.
                    MessageBox.Show(ex.Message);
                }
            }
        }

        private void CalibrationControl_Load(object sender, EventArgs e)
        {
        }

        private void btnCalibrate100_Click(object sender, EventArgs e)
        {
            if (!KeithleyPortPicked())
                return;
            // Only the 100 flag is set, so calibrator_100Calibrated does not chain the 70 run
            // afterwards.
            bCalibrate70 = false;
            bCalibrate100 = true;
            if (CheckSinutestConnection() != 0)
            {
                UpdateStatus("Sinutest connection failed");
                return;
            }
            UpdateStatus("Sinutest connected");

            ReadPotValues();
            if (_useSdt270)
            {
                InitializeSDT270();
            }
            calibrate100();
        }

        private void btnCalibrate70_Click(object sender, EventArgs e)
        {
            if (!KeithleyPortPicked())
                return;
            // Only the 70 flag is set, so calibrator_70Calibrated does not chain the 100 run
            // afterwards.
            bCalibrate70 = true;
            bCalibrate100 = false;

            if (CheckSinutestConnection() != 0)
            {
                UpdateStatus("Sinutest connection failed");
                return;
            }
            UpdateStatus("Sinutest connected");

            ReadPotValues();
            if (_useSdt270)
            {
                InitializeSDT270();
            }

            calibrate70();
        }

        private void btnCalibrate_Click(object sender, EventArgs e)
        {
            if (!KeithleyPortPicked())
                return;
            // Reading Calibrator here creates the calibrator with the port now selected, if it
            // does not exist yet.
            UpdateStatus(string.Format("Keitley Id:{0}", Calibrator.KeitleyId));
            lblKeithleyId.Text = Calibrator.KeitleyId.ToString();
            // Both flags are set, so the 100 run starts here and its Calibrated handler sees
            // bCalibrate70 and starts the 70 run.
            bCalibrate70 = true;
            bCalibrate100 = true;

            if (CheckSinutestConnection() != 0)
            {
                UpdateStatus("Sinutest connection failed");
                return;
            }
            UpdateStatus("Sinutest connected");

            ReadPotValues();
            if (_useSdt270)
            {
                InitializeSDT270();
            }

            if(bCalibrate100){
                calibrate100();
            }
            // Clearing the flag afterwards means that if calibrator_70Calibrated runs later, it
            // does not start a second 100 run.
            bCalibrate100 = false;
            
        }        

        /// <summary>
        /// Returns 0 when the Sinutest port is open and -1 otherwise; callers compare with 0.
        /// </summary>
        private int CheckSinutestConnection()
        {
            if (_sinutest.PortState)
            {
                return 0;
            }
            return -1;
        }

        private int ReadSinutestPotValues()
        {
            int result = -1;
            try
            {
                // Pots are read in the order 1 to 4; an exception from any read is rethrown, so
                // the later fields keep their old values.
                _sinutest.ReadPotmeter(1, ref _pot1Value);
                _sinutest.ReadPotmeter(2, ref _pot2Value);
                _sinutest.ReadPotmeter(3, ref _pot3Value);
                _sinutest.ReadPotmeter(4, ref _pot4Value);
                result = 0;
            }
            catch
            {
                throw;
            }
            return result;
        }

        public void UpdateStatus(object obj)
        {
            // Calibrator events may arrive off the UI thread, so the call is re-posted to the
            // thread that owns LogBox before the list is touched.
            if (LogBox.InvokeRequired)
            {
                LogBox.Invoke(new LocalDelegateUpdateStatus(UpdateStatus), new Object[] { obj });
                return;
            }

            LogBox.Items.Add(obj);
            // Selecting the last item scrolls the list to the newest entry.
            LogBox.SelectedIndex = LogBox.Items.Count - 1;
        }

        public void UpdateValue(string control, object obj)
        {
            // The search includes child controls, because the "after" labels sit inside groupBox4.
            // The name must match an existing control, or ctrl[0] throws.
            Control[] ctrl = Controls.Find(control, true);
            Control c = ctrl[0];

            if (c.InvokeRequired)
            {
                c.Invoke(new LocalDelegateUpdateValue(UpdateValue), new Object[] { control, obj });
                return;
            }

            c.Text = obj.ToString();
        }

        private void calibrate100()
        {
            lblKeithleyId.Text = Calibrator.KeitleyId.ToString();
            // Pot 1 is used for fine tuning and pot 2 for coarse tuning at the 100 level, over a 0
            // to 1023 range. The send-message handler maps its labels the same way.
            UpdateState(39600, 100, SinuTestCommunication.Channel.Black);
            // Handlers are added on every call and removed in calibrator_100Calibrated; this keeps
            // the shared calibrator from reporting into both level's handlers at once.
            Calibrator.Calibrated += new SinuTestCalibrator.CalibratedEventHandler(calibrator_100Calibrated);
            Calibrator.SendMessage += new SinuTestCalibrator.SendMessageEventHandler(calibrator_100SendMessage);
            Calibrator.Range = new SinuTestCalibrator.CalibrationRange(0, 1023, 0.1);
            Calibrator.FinetunePot = 1;
            Calibrator.TunePot = 2;
            Calibrator.Calibrate();
            
        }

        private void calibrate70()
        {
            lblKeithleyId.Text = Calibrator.KeitleyId.ToString();
            UpdateState(39600, 70, SinuTestCommunication.Channel.Black);
            Calibrator.Calibrated += new SinuTestCalibrator.CalibratedEventHandler(calibrator_70Calibrated);
            Calibrator.SendMessage += new SinuTestCalibrator.SendMessageEventHandler(calibrator_70SendMessage);
            // Pots 3 and 4 are handled at the 70 level, and the range uses a different third
            // argument than the 100 run.
            Calibrator.Range = new SinuTestCalibrator.CalibrationRange(0, 1023, 0.003241);
            Calibrator.FinetunePot = 3;
            Calibrator.TunePot = 4;
            Calibrator.Calibrate();

        }

        private void ReadPotValues()
        {
            
            // On failure the "before" labels keep their previous text, and only the log shows the
            // problem.
            if(ReadSinutestPotValues() != 0)
            {
                UpdateStatus("Unable to read Sinutest Pot vaules");
                return;
            }
            UpdateStatus(string.Format("Sinutest Pot 1 value: {0}", _pot1Value.ToString()));
            UpdateStatus(string.Format("Sinutest Pot 2 value: {0}", _pot2Value.ToString()));
            UpdateStatus(string.Format("Sinutest Pot 3 value: {0}", _pot3Value.ToString()));
            UpdateStatus(string.Format("Sinutest Pot 4 value: {0}", _pot4Value.ToString()));

            lblPot1ValueBefore.Text = _pot1Value.ToString();
            lblPot2ValueBefore.Text = _pot2Value.ToString();
            lblPot3ValueBefore.Text = _pot3Value.ToString();
            lblPot4ValueBefore.Text = _pot4Value.ToString();
        }

        void calibrator_100SendMessage(object sender, SinuTestCalibrator.SendMessageEventArgs e)
        {
            UpdateStatus(e.Message);
            // The value being checked is shown on the fine pot's label during FineTune mode and on
            // the tune pot's label otherwise.
            if (Calibrator.Range.Mode == SinuTestCalibrator.CalibrationRange.CalibrationMode.FineTune)
            {
                UpdateValue("lblPot1ValueAfter", Calibrator.CheckValue.ToString());
            } 
            else
            {
                UpdateValue("lblPot2ValueAfter", Calibrator.CheckValue.ToString());
            }
        }

        void calibrator_70SendMessage(object sender, SinuTestCalibrator.SendMessageEventArgs e)
        {
            UpdateStatus(e.Message);
            // Same mapping as the 100 handler, but for pots 3 (fine) and 4 (tune).
            if (Calibrator.Range.Mode == SinuTestCalibrator.CalibrationRange.CalibrationMode.FineTune)
            {
                UpdateValue("lblPot3ValueAfter", Calibrator.CheckValue.ToString());
            }
            else
            {
                UpdateValue("lblPot4ValueAfter", Calibrator.CheckValue.ToString());
            }
        }

        void calibrator_100Calibrated(object sender, EventArgs e)
        {
            // The flag is cleared first, so the SDT270 check below can see that this level is
            // done.
            bCalibrate100 = false;
            // A new delegate to the same method and target is equal to the one added, so this
            // removes the earlier subscription.
            Calibrator.Calibrated -= new SinuTestCalibrator.CalibratedEventHandler(calibrator_100Calibrated);
            Calibrator.SendMessage -= new SinuTestCalibrator.SendMessageEventHandler(calibrator_100SendMessage);
            // The tuned values held by the calibrator are written back to the Sinutest, coarse pot
            // before fine pot.
            _sinutest.UpdatePotmeter(true, Calibrator.TunePot, Calibrator.TunePotValue);
            _sinutest.UpdatePotmeter(true, Calibrator.FinetunePot, Calibrator.FinetunePotValue);

            if (bCalibrate70)
            {
                calibrate70();
            }
            // The check below runs once calibrate70() has returned, with both flags now false.
            bCalibrate70 = false;
            if (_useSdt270 && !bCalibrate100 && !bCalibrate70)
            {
                // Restarts the SDT270 application once no calibration flag is left set.
                _sdt270.StartSDT270app();
            }
        }

        void calibrator_70Calibrated(object sender, EventArgs e)
        {
            // Mirror of calibrator_100Calibrated, with the levels swapped: it clears the 70 flag,
            // detaches, writes pots 4 and 3, then chains the 100 run if that flag is still set.
            bCalibrate70 = false;
            Calibrator.Calibrated -= new SinuTestCalibrator.CalibratedEventHandler(calibrator_70Calibrated);
            Calibrator.SendMessage -= new SinuTestCalibrator.SendMessageEventHandler(calibrator_70SendMessage);
            _sinutest.UpdatePotmeter(true, Calibrator.TunePot, Calibrator.TunePotValue);
            _sinutest.UpdatePotmeter(true, Calibrator.FinetunePot, Calibrator.FinetunePotValue);

            if (bCalibrate100)
            {
                calibrate100();
            }
            bCalibrate100 = false;
            if (_useSdt270 && !bCalibrate100 && !bCalibrate70)
            {
                _sdt270.StartSDT270app();
            }
        }

        private void btnReadValues_Click(object sender, EventArgs e)
        {
            ReadPotValues();
        }

        /// <summary>
        /// Asks for the Keithley port and returns false while none is picked.
        /// </summary>
        private bool KeithleyPortPicked()
        {
            // Must return true before Calibrator or KeitleyComPort is read, because indexing Items
            // with -1 throws.
            if (cmbKeithley.SelectedIndex != -1)
                return true;
            UpdateStatus("Select the Keithley port first");
            return false;
        }

        private void btnReadIDs_Click(object sender, EventArgs e)
        {
            if (!KeithleyPortPicked())
                return;
            // Accessing Calibrator can create it here, which ties it to the port selected at this
            // moment.
            lblKeithleyId.Text = Calibrator.KeitleyId.ToString();
            UpdateStatus(string.Format("Keitley ID:{0}", Calibrator.KeitleyId));

            SDT.SharedClasses.MeasuringDevice dev = new SDT.SharedClasses.MeasuringDevice(SDT.SharedClasses.MeasuringDeviceType.Sinutest);
            // The device is filled in place through ref, and its DeviceId is then shown.
            _sinutest.ReadDeviceInformation(ref dev);
            lblSinutestId.Text = dev.DeviceId.ToString();
            UpdateStatus(string.Format("Sinutest PCB-ID:{0}", dev.DeviceId.ToString()));
            
            if (_useSdt270)
            {
                _sdt270.ReadDeviceInfo(ref _sdt270Dev);
                lblSDT270Id.Text = _sdt270Dev.p_EquipmentNr.ToString();
                UpdateStatus(string.Format("SDT270 ID:{0}", _sdt270Dev.p_EquipmentNr.ToString()));
            }
            else
            {
                lblSDT270Id.Text = "Not used.";
            }
        }

        private void InitializeSDT270()
        {
            // The calls run in a fixed sequence: read and start analog mode, stop, configure the
            // device with an IIR filter, then start the application.
            UpdateStatus("Initialize SDT270 device");
            _sdt270.ReadAnalogModeDevice();
            _sdt270.StartAnalogModeDevice();
            _sdt270.SDT270Stop();
            _sdt270.SetupDevice(2, 38400, 0, 65535, CyriRia.SDT270SocketControl.ObmeRexCommunication.SDT270Communication.Filter.IIR);
            _sdt270.StartSDT270app();
        }

        /// <summary>
        /// Steps the Black channel from 0 to 100 dBµV in steps of 10 and shows each reading. It
        /// does nothing but log a message when _useSdt270 is not set.
        /// </summary>
        private void btnVerify_Click(object sender, EventArgs e)
        {
            if (!_useSdt270)
            {
                UpdateStatus("SDT270 not used, verification not available");
                return;
            }
            UpdateStatus("Verify calibration results");
            InitializeSDT270();

            float fResultValue = 0;
            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 0);
            // The 0 step is read from DC channel 2 rather than with RMSRead.
            _sdt270.ReadDCChannel(2, ref fResultValue);
            lbl0dB.Text = fResultValue.ToString();

            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 10);
            _sdt270.RMSRead(90, ref fResultValue);
            lbl10dB.Text = fResultValue.ToString();
            
            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 20);
            _sdt270.RMSRead(80, ref fResultValue);
            lbl20dB.Text = fResultValue.ToString();
            
            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 30);
            _sdt270.RMSRead(70, ref fResultValue);
            lbl30dB.Text = fResultValue.ToString();
            
            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 40);
            _sdt270.RMSRead(60, ref fResultValue);
            lbl40dB.Text = fResultValue.ToString();
            
            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 50);
            _sdt270.RMSRead(50, ref fResultValue);
            lbl50dB.Text = fResultValue.ToString();
            
            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 60);
            _sdt270.RMSRead(40, ref fResultValue);
            
            lbl60dB.Text = fResultValue.ToString();
            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 70);
            _sdt270.RMSRead(70, ref fResultValue);
            lbl70dB.Text = fResultValue.ToString();
            
            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 80);
            _sdt270.RMSRead(80, ref fResultValue);
            lbl80dB.Text = fResultValue.ToString();
            
            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 90);
            _sdt270.RMSRead(90, ref fResultValue);
            lbl90dB.Text = fResultValue.ToString();
            
            _sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 100);
            _sdt270.ReadDCChannel(2, ref fResultValue);
            // At 100 the DC reading is written to fResultValue first and then replaced by the RMS
            // reading, so lbl100dB shows the RMS value.
            _sdt270.RMSRead(100, ref fResultValue);
            lbl100dB.Text = fResultValue.ToString();
            
            // Ends the verification by starting the SDT270 application again.
            _sdt270.StartSDT270app();
        }

        /// <summary>
        /// Built once and kept, so choosing another Keithley port afterwards does not change the
        /// port the calibrator uses.
        /// </summary>
        private SinuTestCalibrator Calibrator 
        {
            get 
            {
                if (_calibrator == null)
                {
                    _calibrator = new SinuTestCalibrator(_sinutest, KeitleyComPort);    
                }
                return _calibrator;
            }
        }

        private string KeitleyComPort
        {
            get
            {
                // Reads the port name from the selected combo item; it throws when nothing is
                // selected.
                return cmbKeithley.Items[cmbKeithley.SelectedIndex].ToString();
            }
        }

        #region Component Designer generated code

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer container when managed disposal is requested; child controls are
        /// disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls and lays them out, and connects each button's Click to its handler;
        /// the calibration flow depends on these connections.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCalibrate100 = new Button();
            this.btnCalibrate70 = new Button();
            this.backgroundWorker = new BackgroundWorker();
            this.LogBox = new ListBox();
            this.btnCalibrate = new Button();
            this.label7 = new Label();
            this.label8 = new Label();
            this.label9 = new Label();
            this.label10 = new Label();
            this.lblPot1ValueBefore = new Label();
            this.lblPot2ValueBefore = new Label();
            this.lblPot3ValueBefore = new Label();
            this.lblPot4ValueBefore = new Label();
            this.groupBox3 = new GroupBox();
            this.groupBox4 = new GroupBox();
            this.label11 = new Label();
            this.lblPot4ValueAfter = new Label();
            this.label13 = new Label();
            this.lblPot3ValueAfter = new Label();
            this.label15 = new Label();
            this.lblPot2ValueAfter = new Label();
            this.label17 = new Label();
            this.lblPot1ValueAfter = new Label();
            this.btnReadValues = new Button();
            this.groupBox1 = new GroupBox();
            this.lblSDT270Id = new Label();
            this.label6 = new Label();
            this.lblSinutestId = new Label();
            this.lblKeithleyId = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.btnReadIDs = new Button();
            this.groupBox2 = new GroupBox();
            this.lbl10dB = new Label();
            this.lbl20dB = new Label();
            this.lbl30dB = new Label();
            this.lbl40dB = new Label();
            this.lbl60dB = new Label();
            this.lbl50dB = new Label();
            this.lbl100dB = new Label();
            this.lbl70dB = new Label();
            this.lbl90dB = new Label();
            this.lbl80dB = new Label();
            this.lbl0dB = new Label();
            this.label22 = new Label();
            this.label21 = new Label();
            this.label16 = new Label();
            this.label19 = new Label();
            this.label12 = new Label();
            this.label5 = new Label();
            this.label3 = new Label();
            this.label20 = new Label();
            this.label4 = new Label();
            this.label18 = new Label();
            this.label14 = new Label();
            this.btnVerify = new Button();
            this.label23 = new Label();
            this.cmbKeithley = new ComboBox();
            this.groupBox3.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCalibrate100
            // 
            this.btnCalibrate100.Location = new Point(293, 358);
            this.btnCalibrate100.Name = "btnCalibrate100";
            this.btnCalibrate100.Size = new Size(106, 23);
            this.btnCalibrate100.TabIndex = 3;
            this.btnCalibrate100.Text = "Calibrate 100 dbµV";
            this.btnCalibrate100.UseVisualStyleBackColor = true;
            this.btnCalibrate100.Click += new EventHandler(this.btnCalibrate100_Click);
            // 
            // btnCalibrate70
            // 
            this.btnCalibrate70.Location = new Point(293, 387);
            this.btnCalibrate70.Name = "btnCalibrate70";
            this.btnCalibrate70.Size = new Size(106, 23);
            this.btnCalibrate70.TabIndex = 5;
            this.btnCalibrate70.Text = "Calibrate 70 dbµV";
            this.btnCalibrate70.UseVisualStyleBackColor = true;
            this.btnCalibrate70.Click += new EventHandler(this.btnCalibrate70_Click);
            // 
            // LogBox
            // 
            this.LogBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.LogBox.FormattingEnabled = true;
            this.LogBox.Location = new Point(405, 3);
            this.LogBox.Name = "LogBox";
            this.LogBox.Size = new Size(392, 589);
            this.LogBox.TabIndex = 8;
            // 
            // btnCalibrate
            // 
            this.btnCalibrate.Location = new Point(293, 84);
            this.btnCalibrate.Name = "btnCalibrate";
            this.btnCalibrate.Size = new Size(106, 23);
            this.btnCalibrate.TabIndex = 9;
            this.btnCalibrate.Text = "Start Calibration";
            this.btnCalibrate.UseVisualStyleBackColor = true;
            this.btnCalibrate.Click += new EventHandler(this.btnCalibrate_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(14, 31);
            this.label7.Name = "label7";
            this.label7.Size = new Size(32, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Pot1:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new Point(14, 54);
            this.label8.Name = "label8";
            this.label8.Size = new Size(32, 13);
            this.label8.TabIndex = 11;
            this.label8.Text = "Pot2:";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new Point(142, 31);
            this.label9.Name = "label9";
            this.label9.Size = new Size(32, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Pot3:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new Point(142, 54);
            this.label10.Name = "label10";
            this.label10.Size = new Size(32, 13);
            this.label10.TabIndex = 13;
            this.label10.Text = "Pot4:";
            // 
            // lblPot1ValueBefore
            // 
            this.lblPot1ValueBefore.AutoSize = true;
            this.lblPot1ValueBefore.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPot1ValueBefore.Location = new Point(53, 31);
            this.lblPot1ValueBefore.Name = "lblPot1ValueBefore";
            this.lblPot1ValueBefore.Size = new Size(14, 13);
            this.lblPot1ValueBefore.TabIndex = 14;
            this.lblPot1ValueBefore.Text = "0";
            // 
            // lblPot2ValueBefore
            // 
            this.lblPot2ValueBefore.AutoSize = true;
            this.lblPot2ValueBefore.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPot2ValueBefore.Location = new Point(53, 54);
            this.lblPot2ValueBefore.Name = "lblPot2ValueBefore";
            this.lblPot2ValueBefore.Size = new Size(14, 13);
            this.lblPot2ValueBefore.TabIndex = 15;
            this.lblPot2ValueBefore.Text = "0";
            // 
            // lblPot3ValueBefore
            // 
            this.lblPot3ValueBefore.AutoSize = true;
            this.lblPot3ValueBefore.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPot3ValueBefore.Location = new Point(180, 31);
            this.lblPot3ValueBefore.Name = "lblPot3ValueBefore";
            this.lblPot3ValueBefore.Size = new Size(14, 13);
            this.lblPot3ValueBefore.TabIndex = 16;
            this.lblPot3ValueBefore.Text = "0";
            // 
            // lblPot4ValueBefore
            // 
            this.lblPot4ValueBefore.AutoSize = true;
            this.lblPot4ValueBefore.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPot4ValueBefore.Location = new Point(180, 54);
            this.lblPot4ValueBefore.Name = "lblPot4ValueBefore";
            this.lblPot4ValueBefore.Size = new Size(14, 13);
            this.lblPot4ValueBefore.TabIndex = 17;
            this.lblPot4ValueBefore.Text = "0";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label9);
            this.groupBox3.Controls.Add(this.lblPot4ValueBefore);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Controls.Add(this.lblPot3ValueBefore);
            this.groupBox3.Controls.Add(this.label8);
            this.groupBox3.Controls.Add(this.lblPot2ValueBefore);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.Controls.Add(this.lblPot1ValueBefore);
            this.groupBox3.Location = new Point(19, 230);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(268, 87);
            this.groupBox3.TabIndex = 18;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Pot values before calibration";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label11);
            this.groupBox4.Controls.Add(this.lblPot4ValueAfter);
            this.groupBox4.Controls.Add(this.label13);
            this.groupBox4.Controls.Add(this.lblPot3ValueAfter);
            this.groupBox4.Controls.Add(this.label15);
            this.groupBox4.Controls.Add(this.lblPot2ValueAfter);
            this.groupBox4.Controls.Add(this.label17);
            this.groupBox4.Controls.Add(this.lblPot1ValueAfter);
            this.groupBox4.Location = new Point(19, 323);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new Size(268, 87);
            this.groupBox4.TabIndex = 19;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Pot values after calibration";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new Point(142, 31);
            this.label11.Name = "label11";
            this.label11.Size = new Size(32, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "Pot3:";
            // 
            // lblPot4ValueAfter
            // 
            this.lblPot4ValueAfter.AutoSize = true;
            this.lblPot4ValueAfter.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPot4ValueAfter.Location = new Point(180, 54);
            this.lblPot4ValueAfter.Name = "lblPot4ValueAfter";
            this.lblPot4ValueAfter.Size = new Size(14, 13);
            this.lblPot4ValueAfter.TabIndex = 17;
            this.lblPot4ValueAfter.Text = "0";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new Point(14, 31);
            this.label13.Name = "label13";
            this.label13.Size = new Size(32, 13);
            this.label13.TabIndex = 10;
            this.label13.Text = "Pot1:";
            // 
            // lblPot3ValueAfter
            // 
            this.lblPot3ValueAfter.AutoSize = true;
            this.lblPot3ValueAfter.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPot3ValueAfter.Location = new Point(180, 31);
            this.lblPot3ValueAfter.Name = "lblPot3ValueAfter";
            this.lblPot3ValueAfter.Size = new Size(14, 13);
            this.lblPot3ValueAfter.TabIndex = 16;
            this.lblPot3ValueAfter.Text = "0";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new Point(14, 54);
            this.label15.Name = "label15";
            this.label15.Size = new Size(32, 13);
            this.label15.TabIndex = 11;
            this.label15.Text = "Pot2:";
            // 
            // lblPot2ValueAfter
            // 
            this.lblPot2ValueAfter.AutoSize = true;
            this.lblPot2ValueAfter.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPot2ValueAfter.Location = new Point(53, 54);
            this.lblPot2ValueAfter.Name = "lblPot2ValueAfter";
            this.lblPot2ValueAfter.Size = new Size(14, 13);
            this.lblPot2ValueAfter.TabIndex = 15;
            this.lblPot2ValueAfter.Text = "0";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new Point(142, 54);
            this.label17.Name = "label17";
            this.label17.Size = new Size(32, 13);
            this.label17.TabIndex = 13;
            this.label17.Text = "Pot4:";
            // 
            // lblPot1ValueAfter
            // 
            this.lblPot1ValueAfter.AutoSize = true;
            this.lblPot1ValueAfter.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblPot1ValueAfter.Location = new Point(53, 31);
            this.lblPot1ValueAfter.Name = "lblPot1ValueAfter";
            this.lblPot1ValueAfter.Size = new Size(14, 13);
            this.lblPot1ValueAfter.TabIndex = 14;
            this.lblPot1ValueAfter.Text = "0";
            // 
            // btnReadValues
            // 
            this.btnReadValues.Location = new Point(293, 294);
            this.btnReadValues.Name = "btnReadValues";
            this.btnReadValues.Size = new Size(106, 23);
            this.btnReadValues.TabIndex = 20;
            this.btnReadValues.Text = "Read Pot Values";
            this.btnReadValues.UseVisualStyleBackColor = true;
            this.btnReadValues.Click += new EventHandler(this.btnReadValues_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblSDT270Id);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.lblSinutestId);
            this.groupBox1.Controls.Add(this.lblKeithleyId);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new Point(19, 121);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(268, 103);
            this.groupBox1.TabIndex = 21;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Devices";
            // 
            // lblSDT270Id
            // 
            this.lblSDT270Id.AutoSize = true;
            this.lblSDT270Id.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSDT270Id.Location = new Point(110, 75);
            this.lblSDT270Id.Name = "lblSDT270Id";
            this.lblSDT270Id.Size = new Size(14, 13);
            this.lblSDT270Id.TabIndex = 18;
            this.lblSDT270Id.Text = "0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new Point(18, 75);
            this.label6.Name = "label6";
            this.label6.Size = new Size(64, 13);
            this.label6.TabIndex = 17;
            this.label6.Text = "SDT270 ID:";
            // 
            // lblSinutestId
            // 
            this.lblSinutestId.AutoSize = true;
            this.lblSinutestId.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSinutestId.Location = new Point(110, 53);
            this.lblSinutestId.Name = "lblSinutestId";
            this.lblSinutestId.Size = new Size(14, 13);
            this.lblSinutestId.TabIndex = 16;
            this.lblSinutestId.Text = "0";
            // 
            // lblKeithleyId
            // 
            this.lblKeithleyId.AutoSize = true;
            this.lblKeithleyId.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblKeithleyId.Location = new Point(110, 31);
            this.lblKeithleyId.Name = "lblKeithleyId";
            this.lblKeithleyId.Size = new Size(14, 13);
            this.lblKeithleyId.TabIndex = 15;
            this.lblKeithleyId.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(18, 53);
            this.label2.Name = "label2";
            this.label2.Size = new Size(86, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Sinutest PCB-ID:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(18, 31);
            this.label1.Name = "label1";
            this.label1.Size = new Size(55, 13);
            this.label1.TabIndex = 11;
            this.label1.Text = "Keitley ID:";
            // 
            // btnReadIDs
            // 
            this.btnReadIDs.Location = new Point(293, 201);
            this.btnReadIDs.Name = "btnReadIDs";
            this.btnReadIDs.Size = new Size(106, 23);
            this.btnReadIDs.TabIndex = 22;
            this.btnReadIDs.Text = "Read Device IDs";
            this.btnReadIDs.UseVisualStyleBackColor = true;
            this.btnReadIDs.Click += new EventHandler(this.btnReadIDs_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.lbl10dB);
            this.groupBox2.Controls.Add(this.lbl20dB);
            this.groupBox2.Controls.Add(this.lbl30dB);
            this.groupBox2.Controls.Add(this.lbl40dB);
            this.groupBox2.Controls.Add(this.lbl60dB);
            this.groupBox2.Controls.Add(this.lbl50dB);
            this.groupBox2.Controls.Add(this.lbl100dB);
            this.groupBox2.Controls.Add(this.lbl70dB);
            this.groupBox2.Controls.Add(this.lbl90dB);
            this.groupBox2.Controls.Add(this.lbl80dB);
            this.groupBox2.Controls.Add(this.lbl0dB);
            this.groupBox2.Controls.Add(this.label22);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Location = new Point(19, 416);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(268, 174);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Verification";
            // 
            // lbl10dB
            // 
            this.lbl10dB.AutoSize = true;
            this.lbl10dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl10dB.Location = new Point(65, 57);
            this.lbl10dB.Name = "lbl10dB";
            this.lbl10dB.Size = new Size(11, 13);
            this.lbl10dB.TabIndex = 21;
            this.lbl10dB.Text = "-";
            // 
            // lbl20dB
            // 
            this.lbl20dB.AutoSize = true;
            this.lbl20dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl20dB.Location = new Point(65, 79);
            this.lbl20dB.Name = "lbl20dB";
            this.lbl20dB.Size = new Size(11, 13);
            this.lbl20dB.TabIndex = 20;
            this.lbl20dB.Text = "-";
            // 
            // lbl30dB
            // 
            this.lbl30dB.AutoSize = true;
            this.lbl30dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl30dB.Location = new Point(65, 100);
            this.lbl30dB.Name = "lbl30dB";
            this.lbl30dB.Size = new Size(11, 13);
            this.lbl30dB.TabIndex = 19;
            this.lbl30dB.Text = "-";
            // 
            // lbl40dB
            // 
            this.lbl40dB.AutoSize = true;
            this.lbl40dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl40dB.Location = new Point(65, 123);
            this.lbl40dB.Name = "lbl40dB";
            this.lbl40dB.Size = new Size(11, 13);
            this.lbl40dB.TabIndex = 18;
            this.lbl40dB.Text = "-";
            // 
            // lbl60dB
            // 
            this.lbl60dB.AutoSize = true;
            this.lbl60dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl60dB.Location = new Point(183, 57);
            this.lbl60dB.Name = "lbl60dB";
            this.lbl60dB.Size = new Size(11, 13);
            this.lbl60dB.TabIndex = 17;
            this.lbl60dB.Text = "-";
            // 
            // lbl50dB
            // 
            this.lbl50dB.AutoSize = true;
            this.lbl50dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl50dB.Location = new Point(65, 145);
            this.lbl50dB.Name = "lbl50dB";
            this.lbl50dB.Size = new Size(11, 13);
            this.lbl50dB.TabIndex = 16;
            this.lbl50dB.Text = "-";
            // 
            // lbl100dB
            // 
            this.lbl100dB.AutoSize = true;
            this.lbl100dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl100dB.Location = new Point(183, 145);
            this.lbl100dB.Name = "lbl100dB";
            this.lbl100dB.Size = new Size(11, 13);
            this.lbl100dB.TabIndex = 15;
            this.lbl100dB.Text = "-";
            // 
            // lbl70dB
            // 
            this.lbl70dB.AutoSize = true;
            this.lbl70dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl70dB.Location = new Point(183, 79);
            this.lbl70dB.Name = "lbl70dB";
            this.lbl70dB.Size = new Size(11, 13);
            this.lbl70dB.TabIndex = 14;
            this.lbl70dB.Text = "-";
            // 
            // lbl90dB
            // 
            this.lbl90dB.AutoSize = true;
            this.lbl90dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl90dB.Location = new Point(183, 124);
            this.lbl90dB.Name = "lbl90dB";
            this.lbl90dB.Size = new Size(11, 13);
            this.lbl90dB.TabIndex = 13;
            this.lbl90dB.Text = "-";
            // 
            // lbl80dB
            // 
            this.lbl80dB.AutoSize = true;
            this.lbl80dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl80dB.Location = new Point(183, 100);
            this.lbl80dB.Name = "lbl80dB";
            this.lbl80dB.Size = new Size(11, 13);
            this.lbl80dB.TabIndex = 12;
            this.lbl80dB.Text = "-";
            // 
            // lbl0dB
            // 
            this.lbl0dB.AutoSize = true;
            this.lbl0dB.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbl0dB.Location = new Point(65, 35);
            this.lbl0dB.Name = "lbl0dB";
            this.lbl0dB.Size = new Size(11, 13);
            this.lbl0dB.TabIndex = 11;
            this.lbl0dB.Text = "-";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new Point(126, 57);
            this.label22.Name = "label22";
            this.label22.Size = new Size(51, 13);
            this.label22.TabIndex = 10;
            this.label22.Text = "60 dBµV:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new Point(120, 145);
            this.label21.Name = "label21";
            this.label21.Size = new Size(57, 13);
            this.label21.TabIndex = 9;
            this.label21.Text = "100 dBµV:";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new Point(126, 123);
            this.label16.Name = "label16";
            this.label16.Size = new Size(51, 13);
            this.label16.TabIndex = 5;
            this.label16.Text = "90 dBµV:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new Point(126, 79);
            this.label19.Name = "label19";
            this.label19.Size = new Size(51, 13);
            this.label19.TabIndex = 7;
            this.label19.Text = "70 dBµV:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new Point(8, 145);
            this.label12.Name = "label12";
            this.label12.Size = new Size(51, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "50 dBµV:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new Point(126, 101);
            this.label5.Name = "label5";
            this.label5.Size = new Size(51, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "80 dBµV:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(14, 35);
            this.label3.Name = "label3";
            this.label3.Size = new Size(45, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "0 dBµV:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new Point(8, 79);
            this.label20.Name = "label20";
            this.label20.Size = new Size(51, 13);
            this.label20.TabIndex = 8;
            this.label20.Text = "20 dBµV:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 57);
            this.label4.Name = "label4";
            this.label4.Size = new Size(51, 13);
            this.label4.TabIndex = 1;
            this.label4.Text = "10 dBµV:";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new Point(8, 101);
            this.label18.Name = "label18";
            this.label18.Size = new Size(51, 13);
            this.label18.TabIndex = 6;
            this.label18.Text = "30 dBµV:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new Point(8, 123);
            this.label14.Name = "label14";
            this.label14.Size = new Size(51, 13);
            this.label14.TabIndex = 4;
            this.label14.Text = "40 dBµV:";
            // 
            // btnVerify
            // 
            this.btnVerify.Location = new Point(293, 567);
            this.btnVerify.Name = "btnVerify";
            this.btnVerify.Size = new Size(106, 23);
            this.btnVerify.TabIndex = 24;
            this.btnVerify.Text = "Verification";
            this.btnVerify.UseVisualStyleBackColor = true;
            this.btnVerify.Click += new EventHandler(this.btnVerify_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new Point(22, 18);
            this.label23.Name = "label23";
            this.label23.Size = new Size(47, 13);
            this.label23.TabIndex = 26;
            this.label23.Text = "Keithley:";
            // 
            // cmbKeithley
            // 
            this.cmbKeithley.FormattingEnabled = true;
            this.cmbKeithley.Location = new Point(75, 15);
            this.cmbKeithley.Name = "cmbKeithley";
            this.cmbKeithley.Size = new Size(96, 21);
            this.cmbKeithley.TabIndex = 25;
            // 
            // CalibrationControl
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.label23);
            this.Controls.Add(this.cmbKeithley);
            this.Controls.Add(this.btnVerify);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.btnReadIDs);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnReadValues);
            this.Controls.Add(this.groupBox4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.btnCalibrate);
            this.Controls.Add(this.btnCalibrate100);
            this.Controls.Add(this.btnCalibrate70);
            this.Controls.Add(this.LogBox);
            this.Name = "CalibrationControl";
            this.Size = new Size(800, 600);
            this.Load += new EventHandler(this.CalibrationControl_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Button btnCalibrate100;
        private Button btnCalibrate70;
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Log target for UpdateStatus. Its Anchor settings make it grow with the panel.
        /// </summary>
        private ListBox LogBox;
        private Button btnCalibrate;
        private Label label7;
        private Label label8;
        private Label label9;
        private Label label10;
        private Label lblPot1ValueBefore;
        private Label lblPot2ValueBefore;
        private Label lblPot3ValueBefore;
        private Label lblPot4ValueBefore;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Label label11;
        private Label lblPot4ValueAfter;
        private Label label13;
        private Label lblPot3ValueAfter;
        private Label label15;
        private Label lblPot2ValueAfter;
        private Label label17;
        /// <summary>
        /// Updated by name via UpdateValue from calibrator events, so renaming these "after" labels
        /// breaks that lookup.
        /// </summary>
        private Label lblPot1ValueAfter;
        private Button btnReadValues;
        private GroupBox groupBox1;
        private Label label6;
        private Label lblSinutestId;
        private Label lblKeithleyId;
        private Label label2;
        private Label label1;
        private Label lblSDT270Id;
        private Button btnReadIDs;
        private GroupBox groupBox2;
        private Button btnVerify;
        private Label label21;
        private Label label16;
        private Label label12;
        private Label label3;
        private Label label20;
        private Label label4;
        private Label label18;
        private Label label14;
        private Label label5;
        private Label label19;
        private Label label22;
        private Label lbl10dB;
        private Label lbl20dB;
        private Label lbl30dB;
        private Label lbl40dB;
        private Label lbl60dB;
        private Label lbl50dB;
        private Label lbl100dB;
        private Label lbl70dB;
        private Label lbl90dB;
        private Label lbl80dB;
        private Label lbl0dB;
        private Label label23;
        /// <summary>
        /// Its selected item supplies the port name used by KeitleyComPort. It is filled once, in
        /// the constructor.
        /// </summary>
        private ComboBox cmbKeithley;
    }
}
