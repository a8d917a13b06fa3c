using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SinuTestStandIn;
using SensorReadOut.TSONIC;
using TSonicDeviceStandIn;
using WebserviceInterface;
using Xunit;
using static SensorReadout.Tests.CONMONSenseFixture;

namespace SensorReadout.Tests
{
    /// <summary>
    /// The stand-ins of the T-Sonic tabs: a T-Sonic1 on /dev/ttyUSB172 and a T-Sonic9 on
    /// /dev/ttyUSB173 (socat pairs of the serial kit), and the QC unit hearing them on 127.0.17.2
    /// (the program's Host setting points there while these tests run).
    /// </summary>
    public sealed class TSonicFixture : IDisposable
    {
        public const string HOST = "127.0.17.2";
        public readonly TSonicTransmitter Device1, Device9;
        public readonly QCUnit QC;
        private readonly SerialKit[] m_kits = new SerialKit[2];
        public readonly SettingsBase Settings;
        private readonly object m_host;

        public TSonicFixture()
        {
            Settings = (SettingsBase)typeof(SensorCalibrationForm).Assembly
                .GetType("SensorReadout.Properties.SensorReadOut").GetProperty("Default").GetValue(null);
            m_host = Settings["Host"];
            Settings["Host"] = HOST;
            for (int i = 0; i < 2; i++)
                m_kits[i] = new SerialKit(172 + i);
            Device1 = new TSonicTransmitter(m_kits[0].DevicePort, TSonicTransmitter.T_SONIC_1) { PressDelayMs = 500 };
            Device9 = new TSonicTransmitter(m_kits[1].DevicePort, TSonicTransmitter.T_SONIC_9) { PressDelayMs = 500 };
            QC = new QCUnit(HOST, 270000017, 400000017);
            QC.Heard.Add(Device1);
            QC.Heard.Add(Device9);
        }

        public void Dispose()
        {
            Settings["Host"] = m_host;
            QC.Dispose();
            Device1.Dispose();
            Device9.Dispose();
            foreach (SerialKit kit in m_kits)
                kit.Dispose();
        }
    }

    public class TSonicTests : IClassFixture<TSonicFixture>
    {
        private readonly TSonicFixture f;

        public TSonicTests(TSonicFixture fixture)
        {
            f = fixture;
        }

        private static TSonic1 Detected1()
        {
            TSonic1 t = new TSonic1();
            Assert.True(t.DetectTSonic("/dev/ttyUSB172"));
            return t;
        }

        private static TSonic9 Detected9()
        {
            TSonic9 t = new TSonic9();
            Assert.True(t.DetectTSonic("/dev/ttyUSB173"));
            return t;
        }

        /// <summary>The QC server link as the forms make it, once the QC unit was recognised.</summary>
        private static ServerConnection Server()
        {
            ServerConnection server = new ServerConnection();
            server.SetGARRALIA270Connected(true);
            Assert.True(server.ConnectToServer());
            return server;
        }

        [Fact]
        public void DetectTransmitter_ReadsItsInfo()
        {
            TSonic1 t = Detected1();
            try
            {
                Assert.True(t.Detected);
                Assert.Equal(f.Device1.EquipmentNumber, t.EquipmentNumber);
                Assert.Equal("263", t.FirmwareRev);
                Assert.Equal("00-1E-C0-17-0B-01", t.MacAddress);
                Assert.Equal(f.Device1.Calibrated, t.Calibrated());
                Assert.Equal(f.Device1.Eeprom[16], t.GetLevelValues()[0]);
            }
            finally { t.Disconnect(); }
        }

        [Fact]
        public void QCServer_HelloAndEquipmentNumbers()
        {
            ServerConnection server = Server();
            try
            {
                Assert.True(server.IsServerAlive());
                uint eq, id, probe;
                Assert.True(server.GetEqnr(out eq, out id, out probe));
                Assert.Equal(270000017u, eq);
                Assert.Equal(17u, id);
                Assert.Equal(400000017u, probe);
                server.Setsdt270Amplitude(30);
                Assert.Equal(30, f.QC.Amplitude);
            }
            finally { server.Close(); }
        }

        [Fact]
        public void QCDeviceRecord_IsAGarralia270()
        {
            GARRALIA.SharedClasses.GARRALIADeviceInfo info = new GARRALIA.SharedClasses.GARRALIADeviceInfo();
            new SensorReadOut.GARRALIA2xx.DigitalMessageTransfer(TSonicFixture.HOST).ReadDeviceInformation(ref info);
            Assert.Equal(270000017L, info.p_EquipmentNr);
            Assert.True(SharedMethods.CheckGARRALIA2xxDeviceTypeWithPrefix(info.p_EquipmentNr.ToString(), GARRALIA2xxDeviceType.GARRALIA70));
            Assert.False(SharedMethods.CheckGARRALIA2xxDeviceTypeWithPrefix(info.p_EquipmentNr.ToString(), GARRALIA2xxDeviceType.QC200));
        }

        [Fact]
        public void LedTest_RunsTheColours()
        {
            TSonic9 t = Detected9();
            try
            {
                Assert.True(t.EnterTestMode());
                Assert.True(f.Device9.TestMode);
                Assert.True(t.TestLed());
                Assert.Equal(3, f.Device9.Rgb);
            }
            finally { t.Disconnect(); }
            Assert.False(f.Device9.TestMode);
        }

        [Fact]
        public void ButtonTest_SeesThePush()
        {
            TSonic1 t = Detected1();
            byte[] pushed = null;
            t.FResponseCallback += m => { if (m.Length == 7 && m[1] == 0x09) pushed = m; };
            try
            {
                Assert.True(t.EnterTestMode());
                t.TestButton(1);
                for (int i = 0; i < 5 && pushed == null; i++)
                {
                    Thread.Sleep(400);
                    t.ReadSerialData();
                }
                Assert.NotNull(pushed);
                Assert.Equal(1, pushed[5]);
                Assert.Equal(1, pushed[6]);
            }
            finally { t.Disconnect(); }
        }

        [Fact]
        public void BuzzerAndDisplay_Tests()
        {
            TSonic9 t = Detected9();
            int beeps = f.Device9.BuzzerBeeps;
            int shown = -1;
            t.FTestSegmentCallback += (a, b) => { if (a <= 8) shown = a; };
            try
            {
                Assert.True(t.EnterTestMode());
                Assert.True(t.TestBuzzer());
                Assert.Equal(beeps + 1, f.Device9.BuzzerBeeps);
                Assert.True(t.Test7Segments());
                Assert.Equal(8, shown);
                Assert.Equal(9, f.Device9.Segment);
            }
            finally { t.Disconnect(); }
        }

        [Fact]
        public async System.Threading.Tasks.Task CalibrateLevel_FindsThePwmOfTheReference()
        {
            TSonic1 t = Detected1();
            ServerConnection server = Server();
            try
            {
                Assert.True(t.EnterTestMode());
                TransmitterCalibration cal = new TransmitterCalibration(server, t, 1);
                byte pwm = 0;
                cal.setTransmitterPotentiometer = (level, p) => { t.SetVBoost(level); t.SetDutyPWM(p); pwm = p; };
                Assert.True(await cal.StartCalibration());
                Assert.InRange(cal.RmsAfter, 69.5f, 70.5f);
                Assert.Equal(pwm, f.Device1.Pwm);
                Assert.Equal(20, pwm);
                Assert.Equal(30, f.QC.Amplitude);
            }
            finally { server.Close(); t.Disconnect(); }
        }

        [Fact]
        public void WritePcbAndDeviceInfo_StoredInTheTransmitter()
        {
            TSonic1 t = Detected1();
            try
            {
                t.BatchNr = 4; t.BatchMonth = 12; t.BatchYear = 26;
                Assert.True(t.WriteExtranetInfo(301000123u, 555u));
                Assert.True(t.WriteSignature(0x55));
                Assert.True(t.WriteCalibrationDate());
                Assert.True(t.ReadData());
                Assert.Equal(301000123u, t.EquipmentNumber);
                Assert.Equal(555u, t.PcbNumber);
                Assert.Equal(301000123u, f.Device1.EquipmentNumber);
                Assert.True(t.Calibrated());
                Assert.Equal(DateTime.Today, t.calibrated_date);
                Assert.True(t.UnCalibrate());
                Assert.False(t.Calibrated());
                Assert.Equal(0u, t.EquipmentNumber);
            }
            finally { t.Disconnect(); }
        }

        [Fact]
        public void BluetoothFirmware_CheckedAgainstTheLatest()
        {
            TSonic9 t = Detected9();
            try
            {
                Assert.True(t.MustUpdateBLE("1.5.0"));
                Assert.Equal("1.4.0", t.BLEStrVersion);
                Assert.False(t.MustUpdateBLE("1.4.0"));
                Assert.True(t.BLEOnUSB(true));
                Assert.True(f.Device9.BleOnUsb);
            }
            finally { t.Disconnect(); }
        }

        /// <summary>
        /// T-Sonic9 verification run as the tab makes it (level 5 boosted, the nine piezos each
        /// brought into the reference band by the QC unit's RMS); the form adds only the operator's
        /// "put the probe on piezo N" box between the piezos. The run resumes off its measuring
        /// thread (which it aborts), as on the form's UI thread.
        /// </summary>
        [Fact]
        public void VerificationRun_NinePiezosInTheBand()
        {
            TSonic9 t = Detected9();
            ServerConnection server = Server();
            SynchronizationContext previous = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(new PostingContext());
            try
            {
                Assert.True(t.EnterTestMode());
                Assert.True(t.SetVBoost(5));
                TransmitterCalibration cal = new TransmitterCalibration(server, t, 5, 0.5f);
                cal.setTransmitterPotentiometer = (level, p) => t.SetDutyPWM(p);
                // Each piezo's reading counts once measured; the form then checks all nine
                // against their average (highest and lowest left out) widened to whole dB.
                float[] rms = new float[9];
                for (int piezo = 0; piezo < 9; piezo++)
                {
                    Thread.Sleep(1000); // the operator moves the probe (the form's box)
                    cal.StartVerification().Wait();
                    rms[piezo] = cal.p_CurrentMeasRms;
                }
                float avg = rms.OrderByDescending(r => r).Skip(1).Take(7).Average();
                Assert.InRange(avg, t.GetDefaultRefValues(5) - 1f, t.GetDefaultRefValues(5) + 1f);
                foreach (float r in rms)
                    Assert.InRange(r, (float)Math.Floor(avg - 0.5f), (float)Math.Ceiling(avg + 0.5f));
            }
            finally { SynchronizationContext.SetSynchronizationContext(previous); t.SetDutyPWM(0); server.Close(); t.Disconnect(); }
        }

        /// <summary>Resumes awaits on the thread pool (the base class posts there).</summary>
        private sealed class PostingContext : SynchronizationContext { }

        /// <summary>
        /// The Bluetooth update as the tab's button runs it: test mode, the module switched onto
        /// USB for the updater (General.StartBluetoothUpdate starts the program its appSetting
        /// names and waits; none is named here), the port back, the module off USB again.
        /// </summary>
        [Fact]
        public void BluetoothUpdate_ModuleOnUsbForTheUpdater()
        {
            TSonic9 t = Detected9();
            try
            {
                Assert.True(t.MustUpdateBLE("1.5.0"));
                Assert.True(t.EnterTestMode());
                Assert.True(t.BLEOnUSB(true));
                t.DisconnectTemporary();
                Assert.True(f.Device9.BleOnUsb && f.Device9.TestMode);
                General.StartBluetoothUpdate(DeviceFamilyType.TSONIC9);
                Assert.True(t.Reconnect());
                Assert.True(t.BLEOnUSB(false));
                Assert.True(t.LeaveTestMode());
                Assert.False(f.Device9.BleOnUsb);
                Assert.False(f.Device9.TestMode);
            }
            finally { t.Disconnect(); }
        }

        [Fact]
        public void SaveAndLookupOnTheExtranet_ThenReport()
        {
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", Path.Combine(Path.GetTempPath(), "017-tsonic-extranet-" + Guid.NewGuid().ToString("N") + ".xml"));
            TSonic9 t = Detected9();
            try
            {
                ExtranetUtils x = new ExtranetUtils(new ExtranetProxy("operator", "operator123", "SensorReadout"));
                string message = null;
                x.delegateDisplayMsgBox = (text, caption) => message = text;
                x.SavePcbOnExtranet(t, 223000017, 5, 12, 26, "new board");
                Assert.True(t.PCBRegistered);
                Assert.Equal(223000017u, f.Device9.PcbNumber);
                x.SaveDeviceOnExtranet(t, 309000017, 1, 4711, "PO-17", "new transmitter");
                Assert.True(t.DeviceRegistered, message);
                Assert.Equal(309000017u, f.Device9.EquipmentNumber);
                string serial = string.Concat(t.PCBIdArray.Select(b => b.ToString("X2")));
                Assert.True(x.LookupTransmitterPCBInfo(serial));
                Assert.Equal(223000017, x.Transmitter.p_PcbNr);
                Assert.True(x.LookupTransmitterInfo(serial, 309000017));
                Assert.Equal(309000017L, x.Transmitter.p_EquipmentNr);

                // The report of the calibration, as the tab makes it: session, Word document, upload.
                ExtranetProxy proxy = new ExtranetProxy("operator", "operator123", "SensorReadout");
                proxy.CreateDevice(new GARRALIA.SharedClasses.GARRALIADeviceInfo { p_EquipmentNr = 200000017 }, GARRALIA.SharedClasses.Enums.DeviceType.DT_TRANSMITTER);
                string contact;
                Assert.True(x.InitExtraNetInfo(out contact));
                DateTime on = DateTime.Today, till = DateTime.Today;
                Assert.True(x.getDeviceExtraNetInfo(200000017, 17, ref on, ref till));
                byte[] levels = { 11, 20, 28, 36, 52, 75 };
                float[] before = { 59.7f, 70.0f, 75.9f, 80.3f, 86.6f, 93.0f }, after = { 59.7f, 70.0f, 75.9f, 80.3f, 86.0f, 92.0f };
                // The Extranet links a new device to the PCB of its serial id (the stand-in does so
                // from 005's branch on): the link is set here as the lookup would give it.
                x.Transmitter.p_PcbId = int.Parse(System.Xml.Linq.XDocument.Load(Environment.GetEnvironmentVariable("EXTRANET_DATA_FILE"))
                    .Root.Element("pcbs").Elements().First(e => (string)e.Attribute("serial_id") == serial).Attribute("id").Value);
                ReportGenerator report = new ReportGenerator();
                var session = x.CreateTransmitterCalibrationExtranet(false, 1, report.CreateVerificationList(levels, before, after));
                Assert.True(session.p_id > 0);
                report.ReportDocDir = Path.Combine(Path.GetTempPath(), "017-tsonic-reports") + "/";
                report.QCDevice = x.DeviceInfo;
                report.Probe = x.Probe;
                report.Device = x.Transmitter;
                report.Operator = x.Operator;
                report.ReportNo = session.p_id;
                report.Generate(9, levels, before, after, t.GetRefValues(), new byte[] { 1, 1, 1, 1 }, new bool[9], false, false, string.Empty);
                Assert.True(File.Exists(report.ReportDocPath), report.ReportDocPath);
                Assert.True(x.UploadReportToExtranet(session.p_id, report.ReportDocPath));
            }
            finally
            {
                t.Disconnect();
                Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", null);
            }
        }

        /// <summary>
        /// A T-Sonic tab as the program opens it, on its own UI thread, against a fresh Extranet file
        /// where the QC unit (equipment number qc) and its probe are registered and calibrated and
        /// the transmitter's PCB and device are saved; the tab sees only the transmitter's port
        /// and reads the Extranet host from WebserviceInterface.dll.config beside the running program
        /// (here the test host). The operator answers OK to every box, and in the folder browser
        /// picks folder.
        /// </summary>
        private sealed class OpenTab<F> : IDisposable where F : Form
        {
            public readonly string Data = Path.Combine(Path.GetTempPath(), "017-tab-" + Guid.NewGuid().ToString("N") + ".xml");
            public F Form;
            private readonly string[] m_env = { Environment.GetEnvironmentVariable("EXTRANET_DATA_FILE"), Environment.GetEnvironmentVariable("GARRALIA_DEVICE_PORTS") };
            private readonly string m_config = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "WebserviceInterface.dll.config");
            private readonly System.Threading.Timer m_operator;
            private static readonly System.Reflection.FieldInfo InvokeControl = typeof(WindowsFormsSynchronizationContext)
                .GetField("invoke_control", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            private object m_invokeControl;

            public OpenTab(long qc, string port, TSonic transmitter, int pcb, int equipment, string folder, Func<ExtranetProxy, F> create)
            {
                File.WriteAllText(Data, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "extranet-seed.xml")).Replace("<devices />",
                    "<devices><device id=\"902\" equipment_no=\"" + qc + "\" type=\"0\" calibrated_on=\"2026-01-01\" calibration_due=\"2099-01-01\" /></devices>" +
                    "<measuring_devices><measuring_device id=\"917\" type=\"MDT_TS_PROBE\" equipment_no=\"400000017\" calibrated_on=\"2026-01-01\" calibrated_till=\"2099-01-01\" /></measuring_devices>"));
                Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", Data);
                Environment.SetEnvironmentVariable("GARRALIA_DEVICE_PORTS", "^" + port + "$");
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebserviceInterface.dll.config"), m_config, true);
                ExtranetProxy extranet = new ExtranetProxy("operator", "operator123", "SensorReadout");
                ExtranetUtils x = new ExtranetUtils(extranet) { delegateDisplayMsgBox = (text, caption) => { } };
                x.SavePcbOnExtranet(transmitter, pcb, 5, 12, 26, "new board");
                x.SaveDeviceOnExtranet(transmitter, equipment, 1, 4711, "PO-17", "new transmitter");
                transmitter.Disconnect();
                new Thread(() =>
                {
                    Form = create(extranet);
                    // Mono posts every await's continuation to one control, made by the first control of
                    // the process (maybe on a test's thread, which pumps no messages); the program has one
                    // UI thread, here the tab's
                    m_invokeControl = InvokeControl?.GetValue(null);
                    InvokeControl?.SetValue(null, Form);
                    Application.Run(Form);
                }).Start();
                for (int i = 0; i < 100 && (Form == null || !Form.IsHandleCreated); i++)
                    Thread.Sleep(100);
                m_operator = new System.Threading.Timer(_ => Form.BeginInvoke(new MethodInvoker(() =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(b => b.Modal).ToList())
                    {
                        // the folder browser (its tree takes no path under Mono: the dialog does)
                        if (box.Controls.OfType<TreeView>().Any())
                            Get<FolderBrowserDialog>(Form, "folderBrowserDialog").SelectedPath = folder;
                        box.DialogResult = DialogResult.OK;
                    }
                })), null, 1000, 1000);
            }

            /// <summary>Runs a handler of the tab on its UI thread, as a click does.</summary>
            public void Click(string handler)
            {
                Form.Invoke(new MethodInvoker(() => Call(Form, handler, null, EventArgs.Empty)));
            }

            /// <summary>The QC unit's network link comes up (the tab's network callback), then Connect and Connect ... Server.</summary>
            public void Connect()
            {
                Call(Form, "ConnectGARRALIA2xxDevice");
                Click("connectBtn_Click");
                Get<Thread>(Form, "connectThread").Join();
                Click("connectToServerBtn_Click");
                Get<Thread>(Form, "serverThread").Join();
            }

            public void Dispose()
            {
                m_operator.Dispose();
                Form?.Invoke(new MethodInvoker(Form.Close));
                InvokeControl?.SetValue(null, m_invokeControl);
                File.Delete(m_config);
                Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", m_env[0]);
                Environment.SetEnvironmentVariable("GARRALIA_DEVICE_PORTS", m_env[1]);
            }
        }

        /// <summary>
        /// A T-Sonic9 run through its tab with every step passing (the LED, display and buzzer
        /// checks ticked, the buttons, all six levels, the verification with OK on each piezo's
        /// box): the calibration is written into the transmitter, then the conform report and the
        /// calibration key follow. The report folder is browsed just before Calibrate All, whose
        /// lookups load the settings again: the report is written there. The tab's reference is a
        /// QC200 (the fixture's unit is a GARRALIA270), on 127.0.17.3.
        /// </summary>
        [Fact]
        public void T9RunWithAllStepsPassing_WritesTheCalibrationReportsConformAndMakesTheKey()
        {
            string reports = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "017-t9-reports-" + Guid.NewGuid().ToString("N"))).FullName;
            f.Settings["Host"] = "127.0.17.3";
            QCUnit qc200 = new QCUnit("127.0.17.3", 200000017, 400000017);
            qc200.Heard.Add(f.Device9);
            try
            {
                using (OpenTab<TSonic9CalibrationForm> tab = new OpenTab<TSonic9CalibrationForm>(200000017, "/dev/ttyUSB173", Detected9(), 223000017, 309000017, reports, extranet => new TSonic9CalibrationForm(extranet)))
                {
                    TSonic9CalibrationForm form = tab.Form;
                    Action<int> passed = step =>
                    {
                        for (int i = 0; i < 900 && (CheckState)form.Invoke(new Func<CheckState>(() => Get<CheckState[]>(form, "ActionState")[step])) == CheckState.Indeterminate; i++)
                            Thread.Sleep(100);
                    };
                    tab.Connect();
                    tab.Click("StartBtn_Click");
                    form.Invoke(new MethodInvoker(() =>
                    {
                        foreach (string box in new[] { "TestLedcheckBox", "testSegmentCheckBox", "testBuzzercheckBox" })
                            Get<CheckBox>(form, box).Checked = true;
                    }));
                    tab.Click("TestBtnBtn_Click");
                    passed(2);
                    tab.Click("SelectReportFolderBtn_Click");
                    tab.Click("StartAllLevelBtn_Click");
                    passed(4);
                    tab.Click("StartVerificationBtn_Click");
                    passed(5);
                    Get<Thread>(form, "testThread")?.Join();

                    Assert.True(f.Device9.Calibrated);
                    XElement root = XDocument.Load(tab.Data).Root;
                    XElement session = root.Element("calibrations").Elements().Single();
                    Assert.Equal(new[] { "1", "1" }, new[] { (string)session.Attribute("calibration"), (string)session.Attribute("functional_test") });
                    Assert.Matches(@"Conform:\s+YES", DocumentText((string)root.Element("documents").Elements().Single().Attribute("stored")));
                    Assert.Equal(session.Attribute("device_id").Value, root.Element("keys").Elements().Single(k => (string)k.Attribute("type") == "Calibration").Attribute("device_id").Value);
                    Assert.Single(Directory.GetFiles(reports, "Report_*.docx"));
                }
            }
            finally
            {
                qc200.Dispose();
                f.Settings["Host"] = TSonicFixture.HOST;
            }
        }

        /// <summary>
        /// T-Sonic1's report, as the tab makes it after a calibration, is written into the folder
        /// its "Save Report" box shows, here typed by the operator.
        /// </summary>
        [Fact]
        public void T1Report_WrittenIntoTheFolderItsBoxShows()
        {
            string reports = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "017-t1-reports-" + Guid.NewGuid().ToString("N"))).FullName;
            using (OpenTab<TSonic1CalibrationForm> tab = new OpenTab<TSonic1CalibrationForm>(270000017, "/dev/ttyUSB172", Detected1(), 223000018, 301000017, reports, extranet => new TSonic1CalibrationForm(extranet)))
            {
                tab.Connect();
                tab.Form.Invoke(new MethodInvoker(() =>
                {
                    Get<TextBox>(tab.Form, "txtReportDir").Text = reports;
                    Call(tab.Form, "Report");
                }));
                Assert.Single(Directory.GetFiles(reports, "Report_*.docx"));
            }
        }

        /// <summary>
        /// The QC unit's network link goes down (the tab's network callback) after T-Sonic1 and the
        /// unit were connected: the calibration tab is hidden again.
        /// </summary>
        [Fact]
        public void T1QCUnitUnplugged_HidesTheCalibrationTab()
        {
            string reports = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "017-t1-reports-" + Guid.NewGuid().ToString("N"))).FullName;
            using (OpenTab<TSonic1CalibrationForm> tab = new OpenTab<TSonic1CalibrationForm>(270000017, "/dev/ttyUSB172", Detected1(), 223000019, 301000018, reports, extranet => new TSonic1CalibrationForm(extranet)))
            {
                tab.Connect();
                Infragistics.Win.UltraWinTabControl.UltraTab calibration = Get<Infragistics.Win.UltraWinTabControl.UltraTabPageControl>(tab.Form, "ultraTabPageCalibration").Tab;
                Assert.True(calibration.Visible);
                Call(tab.Form, "GARRALIA270Disconnected");
                Assert.False(calibration.Visible);
            }
        }

        /// <summary>The same for T-Sonic9 and its QC200.</summary>
        [Fact]
        public void T9QCUnitUnplugged_HidesTheCalibrationTab()
        {
            string reports = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "017-t9-reports-" + Guid.NewGuid().ToString("N"))).FullName;
            f.Settings["Host"] = "127.0.17.3";
            try
            {
                using (QCUnit qc200 = new QCUnit("127.0.17.3", 200000017, 400000017))
                using (OpenTab<TSonic9CalibrationForm> tab = new OpenTab<TSonic9CalibrationForm>(200000017, "/dev/ttyUSB173", Detected9(), 223000020, 309000018, reports, extranet => new TSonic9CalibrationForm(extranet)))
                {
                    qc200.Heard.Add(f.Device9);
                    tab.Connect();
                    Infragistics.Win.UltraWinTabControl.UltraTab calibration = Get<Infragistics.Win.UltraWinTabControl.UltraTabPageControl>(tab.Form, "ultraTabPageCalibration").Tab;
                    Assert.True(calibration.Visible);
                    Call(tab.Form, "GARRALIA270Disconnected");
                    Assert.False(calibration.Visible);
                }
            }
            finally { f.Settings["Host"] = TSonicFixture.HOST; }
        }

        /// <summary>
        /// The LED test is started while T-Sonic1's port cannot be opened (the transmitter was
        /// unplugged): the test is refused and the tab is usable again, not left calibrating.
        /// </summary>
        [Fact]
        public void T1LedTestWithoutTheTransmitter_LeavesTheTabUsable()
        {
            string reports = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "017-t1-reports-" + Guid.NewGuid().ToString("N"))).FullName;
            using (OpenTab<TSonic1CalibrationForm> tab = new OpenTab<TSonic1CalibrationForm>(270000017, "/dev/ttyUSB172", Detected1(), 223000021, 301000019, reports, extranet => new TSonic1CalibrationForm(extranet)))
            {
                tab.Connect();
                TSonic1CalibrationForm form = tab.Form;
                Get<TSonic1>(form, "m_TSonic1").PortNameChange("/dev/ttyUSB179");
                tab.Click("TestLedBtn_Click");
                Get<Thread>(form, "testThread").Join();
                Assert.Contains("Cannot access to T-Sonic1 Portcom", (string)form.Invoke(new Func<string>(() => Get<RichTextBox>(form, "logTextBox").Text)));
                Assert.False(form.CalibrationOnProgress);
                Assert.True((bool)form.Invoke(new Func<bool>(() => Get<Button>(form, "connectBtn").Enabled)));
            }
        }

        [Fact]
        public void NoPort_NothingDetected()
        {
            TSonic1 t = new TSonic1();
            Assert.False(t.DetectTSonic("/dev/ttyUSB179"));
            Assert.False(t.Detected);
        }

        [Fact]
        public void WrongProduct_NotDetected()
        {
            TSonic9 t = new TSonic9();
            Assert.False(t.DetectTSonic("/dev/ttyUSB172"));
            Assert.False(t.IsConnected());
        }

        [Fact]
        public void QCServerNotRecognised_NoConnection()
        {
            ServerConnection server = new ServerConnection();
            Assert.False(server.ConnectToServer());
            Assert.Equal(0f, server.Getsdt270Rms());
        }

        [Fact]
        public async System.Threading.Tasks.Task CalibrationWithoutServer_Fails()
        {
            TSonic9 t = Detected9();
            try
            {
                TransmitterCalibration cal = new TransmitterCalibration(new ServerConnection(), t, 2, 0.5f, null, 4000);
                cal.setTransmitterPotentiometer = (level, p) => t.SetDutyPWM(p);
                Assert.False(await cal.StartCalibration());
            }
            finally { t.Disconnect(); }
        }

        [Fact]
        public void EquipmentPrefix_RuleOfTheFamilies()
        {
            Assert.True(SharedMethods.IsDevicePrefixCorrect(301000123, DeviceFamilyType.T_SONIC_1));
            Assert.False(SharedMethods.IsDevicePrefixCorrect(309000123, DeviceFamilyType.T_SONIC_1));
            Assert.True(SharedMethods.IsDevicePrefixCorrect(309000123, DeviceFamilyType.TSonic9));
        }
    }
}
