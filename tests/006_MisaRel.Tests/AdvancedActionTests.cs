/*
 * Drives the advanced dialog and other actions of the form against one device object shared by the
 * bench collection. Each test signs in a new form and often wires it to the device through the
 * private fields that Connect would set. It then invokes a handler through reflection and waits on
 * the form's action thread before reading the log box. Results are checked in several places: the
 * log text, the device's recorded commands, files, processes and clock, the extranet data file,
 * Excel files exported to temporary folders, and the saved user settings. The helpers Get and Call
 * reach private members by name.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GARRALIA.SharedClasses;
using GARRALIA270Stub;
using DeviceHelper = MisaRel.Communication.GARRALIA270.ObmeRex;
using MisaRel.Entity;
using MisaRel.Forms;
using WebserviceInterface;
using Xunit;

namespace MisaRel.Tests
{
    /// <summary>
    /// The advanced dialog's debug actions, the device application and clock,
    /// the Excel export, the log mail, the links and the user's settings, through the form's code.
    /// </summary>
    [Collection("bench")]
    public class AdvancedActionTests
    {
        /// <summary>
        /// Covers private, public, instance and static members alike, so one set of flags reaches
        /// any field, property or method.
        /// </summary>
        private const BindingFlags ANY = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
        private readonly GARRALIA270Device m_device;

        public AdvancedActionTests(BenchFixture f)
        {
            m_device = f.Device;
            // The same device info is stored before every test because the device is shared across
            // the collection.
            m_device.StoreDeviceInfo(new GARRALIADeviceInfo { p_EquipmentNr = 270123456, p_PcbSerialId = "PCB-27-1", p_PcbNr = 2710001 });
        }

        private static object Get(object o, string name)
        {
            // Walks up the base types because GetField and GetProperty do not return private
            // members declared on a base class. At each level fields are tried before properties,
            // and a name found nowhere throws MissingMemberException.
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, ANY);
                if (f != null) return f.GetValue(o);
                PropertyInfo p = t.GetProperty(name, ANY);
                if (p != null) return p.GetValue(o);
            }
            throw new MissingMemberException(name);
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Takes the first method with that name and that many parameters, so overloads that
            // differ only in parameter types cannot be told apart. First throws when nothing
            // matches, and Invoke wraps any exception from the method in
            // TargetInvocationException.
            return o.GetType().GetMethods(ANY).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
        }

        private static ObmeRexForm SignIn(string login = "operator", string password = "operator123")
        {
            // The password is given both to the extranet proxy and to the form.
            return new ObmeRexForm(new ExtranetProxy(login, password, "ObmeRex"), password);
        }

        private static string Log(ObmeRexForm form) { return ((RichTextBox)Get(form, "txtLogBox")).Text; }

        /// <summary>Clicks a button of the advanced dialog (its handler forwards to the form) and waits for the form's action.</summary>
        private static void ClickAdvanced(ObmeRexForm form, string handler, object sender = null)
        {
            // The dialog's handler forwards to the form, which may start actionThread. A null
            // thread means no action started; otherwise the join allows 30 seconds.
            Call(Get(form, "advActForm"), handler, sender ?? new Button(), EventArgs.Empty);
            Thread t = (Thread)Get(form, "actionThread");
            Assert.True(t == null || t.Join(30000));
        }

        /// <summary>The form connected to the stand-in as Connect leaves it.</summary>
        private static void Connect(ObmeRexForm form)
        {
            DeviceHelper device = new DeviceHelper(BenchFixture.IP);
            SDT.SharedClasses.SDTDeviceInfo info = null;
            // The connection is set up and its info filled by reference; the three private fields
            // then receive the connected helper, that info and the address.
            device.SetupSDT270Connection(ref info, false);
            form.GetType().GetField("m_sdt270_calib", ANY).SetValue(form, device);
            form.GetType().GetField("m_sdt270devInfo", ANY).SetValue(form, info);
            form.GetType().GetField("m_sdt270_ipaddress", ANY).SetValue(form, BenchFixture.IP);
        }

        /// <summary>The compensation written into the device as the calibration writes it (both bands), then a debug read of the dialog clicked: the log.</summary>
        private static string DebugReadAfterCalibration(string handler)
        {
            // Each band gets a distinct stage 2 value (0.25, 0.5 and 0.75), so the log shows which
            // stored field each band's printed value came from. The pot values and the VGND of 3.5
            // come back in the log the same way.
            ObmeRex.Business.ObmeRex calibration = new ObmeRex.Business.ObmeRex("/dev/ttyUSB69", BenchFixture.IP, new GARRALIADeviceInfo(), true, false) { m_calibrateVGND = false, m_currentPot1 = 512, m_currentPot2 = 600, m_currentVgnd0dB = 3.5f };
            calibration.SetupGARRALIA270Connection();
            calibration.p_StandardBand.stage2_30dB = 0.25f;
            calibration.p_StandardBand_Mixer.stage2_30dB = 0.5f;
            calibration.p_BaseBand.stage2_30dB = 0.75f;
            // The compensation is written before any form exists, so the debug read sees only what
            // the device holds.
            calibration.WriteCompensationInfo();
            using (ObmeRexForm form = SignIn())
            {
                Connect(form);
                ClickAdvanced(form, handler);
                return Log(form);
            }
        }

        [Fact]
        public void Debug_ReadCalibrationParameters_ShowsTheDevicesCompensation()
        {
            string log = DebugReadAfterCalibration("btnDebugReadCalibParam_Click");
            Assert.Contains("CURRENT CALIBRATION PARAMETERS", log);
            Assert.Contains("  - Pot1: 512", log);
            Assert.Contains("  - Pot2: 600", log);
            // each band as stored: the standard band's mixer step, the base band's stage 2 at 30 dB as its mixer
            Assert.Matches(@"Frequency: 38400\s+- VGND 0dB: 3\.5\s+- Mixer: 0\.5\s+- Pot1: 512", log);
            Assert.Contains("  - Stage 2, amp 30dB: 0.25", log);
            Assert.Matches(@"Frequency: 0\s+- VGND 0dB: 3\.5\s+- Mixer: 0\.75\s+- Pot1: 512", log);
        }

        [Fact]
        public void DeviceApp_StopAndStartButtonsTellApartByTheirTag()
        {
            using (ObmeRexForm form = SignIn())
            {
                Connect(form);
                // Stop and Start share one handler; the button passed as sender decides the
                // action.
                ClickAdvanced(form, "ManageSDTApp_Click", Get(Get(form, "advActForm"), "btnSDT270Stop"));
                Assert.False(m_device.Processes.ContainsKey("garralia270app"));
                ClickAdvanced(form, "ManageSDTApp_Click", Get(Get(form, "advActForm"), "btnSDT270Start"));
                // Starting is polled for up to 5 seconds instead of being checked once.
                Assert.True(SpinWait.SpinUntil(() => m_device.Processes.ContainsKey("garralia270app"), 5000));
            }
        }

        [Fact]
        public void LogOn_OnlyAnAdministratorGetsTheAdvancedDialog()
        {
            foreach (string user in new[] { "operator", "viewer" })
                using (ObmeRexForm form = SignIn(user, user + "123"))
                {
                    // Ctrl+D in the advanced dialog asks the form whether the user is an administrator
                    Assert.Equal(user == "operator", form.UserIsSdtAdmin);
                    Assert.Equal(user == "operator", form.UserIsGarraliaAdmin);
                }
        }

        [Fact]
        public void DateTime_SetWritesThePcClockIntoTheDevice()
        {
            using (ObmeRexForm form = SignIn())
            {
                Connect(form);
                Call(form, "btnSetDateTime_Click_1", null, EventArgs.Empty);
                Assert.Contains("Date & time synchronized successfully.", Log(form));
                // Synchronising must bring the device clock within 2 seconds of the PC's clock.
                Assert.True(Math.Abs(m_device.ClockOffset.TotalSeconds) < 2);
            }
        }

        [Fact]
        public void DateTime_WithoutDeviceConnectionLogsTheError()
        {
            using (ObmeRexForm form = SignIn())
            {
                Call(form, "btnSetDateTime_Click_1", null, EventArgs.Empty);
                Assert.DoesNotContain("synchronized successfully", Log(form));
                // Without Connect the device fields stay unset, and the log holds the text of the
                // error raised instead of the success line.
                Assert.Contains("Object reference", Log(form));
            }
        }

        [Fact]
        public void Excel_ExportWritesTheVgndAndVerificationTables()
        {
            // A fixed folder that may still hold earlier exports, which is why the newest matching
            // file is picked below.
            string dir = Path.Combine(Path.GetTempPath(), "excel-006");
            Directory.CreateDirectory(dir);
            // The export lands in the current directory, so the directory is switched for the call
            // and restored in finally.
            string cwd = Environment.CurrentDirectory;
            using (ObmeRexForm form = SignIn())
            {
                SDT.SharedClasses.SDTDeviceInfo extranet = (SDT.SharedClasses.SDTDeviceInfo)Get(form, "m_sdt270devInfoExtranet");
                extranet.p_EquipmentNr = 270123456;
                VerificationDataCollection data = new VerificationDataCollection();
                data.Add(new VerificationData { m_inputLevel = 30, m_inputChannel = 2, m_standardBand = true });
                try
                {
                    Environment.CurrentDirectory = dir;
                    Call(form, "ExportToExcel", data, new System.Collections.Generic.List<VgndMeasurement>());
                }
                finally { Environment.CurrentDirectory = cwd; }
            }
            // The file name carries 270123456, the equipment number set on the extranet info.
            string file = Directory.GetFiles(dir, "*_270123456_*.xlsx").OrderBy(File.GetLastWriteTime).Last();
            using (ZipArchive zip = ZipFile.OpenRead(file))
            {
                // An .xlsx file is a zip archive. All parts under xl/ are joined so the words are
                // found whether they sit in a sheet or in the shared strings.
                string xml = string.Concat(zip.Entries.Where(e => e.FullName.StartsWith("xl/")).Select(e => new StreamReader(e.Open()).ReadToEnd()));
                Assert.Contains("VGND", xml);
                Assert.Contains("Output", xml);
                Assert.Contains("US", xml);
            }
        }

        /// <summary>
        /// Ticks the advanced dialog's verification choices (channel 2, the standard band and the
        /// others as given), clicks its Verify (the verification starts and the dialog hides,
        /// ending its ShowDialog) with the SinuTest wired to the device, waits for the verification
        /// and returns the sheet of the Excel file it exported.
        /// </summary>
        private string VerifyInDialog(ObmeRexForm form, bool channel3, bool vgnd, bool audio, int min, int max)
        {
            string cable = Path.Combine(Path.GetTempPath(), "cable-006-verify");
            string dir = Path.Combine(Path.GetTempPath(), "excel-006-verify");
            Directory.CreateDirectory(dir);
            string cwd = Environment.CurrentDirectory;
            // Both device outputs are powered, and the board and the device read one cable file.
            SinuTestStandIn.SinuTestBoard board = new SinuTestStandIn.SinuTestBoard { CableFile = cable, Device2Power = true, Device3Power = true };
            using (SinuTestStandIn.SerialKit kit = new SinuTestStandIn.SerialKit(62))
            using (new SinuTestStandIn.SinuTestServer(kit.DevicePort, board).Start())
            {
                board.PublishCable();
                m_device.CableFile = cable;
                // The finally block restores the working folder and detaches and deletes the cable
                // file even when the verification fails, because the device is shared.
                try
                {
                    ((TextBox)Get(form, "txt_IPAddress")).Text = BenchFixture.IP;
                    Environment.CurrentDirectory = dir;
                    AdvancedActionForm dialog = (AdvancedActionForm)Get(form, "advActForm");
                    dialog.chkBoxVerifChannel2.Checked = dialog.chkBoxVerifStandard.Checked = true;
                    dialog.chkBoxVerifChannel3.Checked = channel3;
                    dialog.chkBoxVerifVGND.Checked = vgnd;
                    dialog.chkBoxVerifAudio.Checked = audio;
                    dialog.numVerifRangeMin.Value = min;
                    dialog.numVerifRangeMax.Value = max;
                    // ShowDialog blocks, so Verify is clicked from the Shown event; its handler
                    // hides the dialog, which ends ShowDialog.
                    dialog.Shown += (s, e) => Call(dialog, "btnVerification_Click", new Button(), EventArgs.Empty);
                    dialog.ShowDialog();
                    Thread t = (Thread)Get(form, "actionThread");
                    // Pumps messages every 50 ms for at most 2400 rounds (120 seconds) while the
                    // action thread runs, and leaves as soon as the thread ends.
                    for (int i = 0; i < 2400 && t.IsAlive; i++) { Application.DoEvents(); Thread.Sleep(50); }
                }
                finally { Environment.CurrentDirectory = cwd; m_device.CableFile = null; File.Delete(cable); }
            }
            // Only the first worksheet is returned, as raw XML.
            string file = Directory.GetFiles(dir, "*.xlsx").OrderBy(File.GetLastWriteTime).Last();
            using (ZipArchive zip = ZipFile.OpenRead(file))
                return new StreamReader(zip.GetEntry("xl/worksheets/sheet1.xml").Open()).ReadToEnd();
        }

        [Fact]
        public void AdHocVerification_FromTheClosedDialogMeasuresTheStepChannelsAndExports()
        {
            using (ObmeRexForm form = SignIn())
            {
                // Ticking channel 3 with the 10 to 100 range gives 20 readings, and 100.05 appears
                // in the exported sheet.
                Assert.Contains("100.05", VerifyInDialog(form, true, false, false, 10, 100));
                Assert.Contains("Verification conform (20 readings)", Log(form));
            }
        }

        [Fact]
        public void AdHocVerification_MeasuresTheChannelAndRangeTickedInTheDialog()
        {
            using (ObmeRexForm form = SignIn())
            {
                VerifyInDialog(form, false, false, false, 20, 70);
                // Channel 2 alone over 20 to 70 gives 6 readings.
                Assert.Contains("Verification conform (6 readings)", Log(form));
            }
        }

        [Fact]
        public void AdHocVerification_ExportsTheVirtualGroundAndTheAudioBandTicked()
        {
            // The balance point is saved and restored in finally, because later tests share the
            // device.
            int balanced = m_device.BalancedPot2;
            // pot2 100 steps off its balance: the virtual ground leaks 100 µV, 40 dBµV
            m_device.BalancedPot2 = m_device.Pot2 + 100;
            try
            {
                using (ObmeRexForm form = SignIn())
                {
                    string sheet = VerifyInDialog(form, false, true, true, 90, 100);
                    Assert.Contains("Verification conform (4 readings)", Log(form));
                    Assert.Contains("<t>40</t>", sheet);
                    // AUDIO must appear exactly twice as inline text in the sheet.
                    Assert.Equal(2, Regex.Matches(sheet, "<t>AUDIO</t>").Count);
                }
            }
            finally { m_device.BalancedPot2 = balanced; }
        }

        [Fact]
        public void Debug_ReadAllParameters_LogsTheTableTheCalibrationWrote()
        {
            // each entry logged is "index ; value", a byte of the device's parameter table
            string log = DebugReadAfterCalibration("btnDebugReadAllParam_Click");
            // Each matching line's value becomes one character, and the characters are joined to
            // rebuild the table's text; for example, a line ending in 112 contributes p.
            string table = new string(Regex.Matches(log, @"^\s+\d+ ; (\d+)$", RegexOptions.Multiline).Cast<Match>().Select(m => (char)int.Parse(m.Groups[1].Value)).ToArray());
            Assert.Contains("p_Pot1=512;p_Pot2=600;", table);
            Assert.Contains("p_upperFrequency=38400;", table);
            // Both an upper frequency of 38400 and one of 0 are present, one for each band
            // written.
            Assert.Contains("p_upperFrequency=0;", table);
        }

        [Fact]
        public void Debug_FlashTest_WritesTheBlocksTypedReadsThemBackAndRemovesThem()
        {
            // The commands already recorded are counted first, so only those sent during this test
            // are examined.
            int commands = m_device.Commands.Count;
            using (ObmeRexForm form = SignIn())
            {
                ((MaskedTextBox)Get(Get(form, "advActForm"), "txtFlashTestNum")).Text = "3";
                ClickAdvanced(form, "btnFlashTest_Click");
                Assert.Contains("Flash test result: True", Log(form));
            }
            // Three blocks typed mean three removal commands, and no flash test file is left on
            // the device.
            Assert.Equal(3, m_device.Commands.Skip(commands).Count(c => c.StartsWith("rm /flashtest")));
            Assert.DoesNotContain(m_device.Files.Keys, f => f.StartsWith("/flashtest"));
        }

        [Fact]
        public void Mail_LogMailIsStoredOnTheExtranet()
        {
            using (ObmeRexForm form = SignIn())
            {
                Connect(form);
                Call(form, "SendLogMail", "FuncTest");
                // The data file's path comes from an environment variable, and the last mail
                // element is the one just stored.
                XElement mail = XDocument.Load(Environment.GetEnvironmentVariable("EXTRANET_DATA_FILE")).Descendants("mail").Last();
                Assert.Equal("calibration@garralia.example", (string)mail.Attribute("to"));
                Assert.Equal("ObmeRex - FuncTest (log details)", (string)mail.Attribute("subject"));
                Assert.Contains("Welcome, Olivia Operator.", mail.Value);
            }
        }

        [Fact]
        public void Mail_ActionWithoutMailSettingSendsNothing()
        {
            string data = Environment.GetEnvironmentVariable("EXTRANET_DATA_FILE");
            using (ObmeRexForm form = SignIn())
            {
                int before = File.Exists(data) ? XDocument.Load(data).Descendants("mail").Count() : 0;
                // an unset setting reads as empty, which is no boolean: the mail is refused
                Exception refused = Record.Exception(() => Call(form, "SendLogMail", "Unknown"));
                Assert.StartsWith("Mail was not sent", (refused.InnerException ?? refused).Message);
                Assert.Equal(before, XDocument.Load(data).Descendants("mail").Count());
            }
        }

        [Fact]
        public void Links_OpenTheExtranetAndTheHelpWithTheDesktopOpener()
        {
            string record = XdgOpen.Tests.OpenerRecord.Start();
            using (ObmeRexForm form = SignIn())
            {
                Call(form, "lnkGARRALIAExtranet_LinkClicked", null, null);
                Call(form, "lnkHelp_LinkClicked", null, null);
                // Two targets were opened: the extranet page and a help file ending in HOWTO.pdf.
                string[] opened = XdgOpen.Tests.OpenerRecord.Opened(record, 2);
                Assert.Contains("http://localhost/", opened);
                Assert.Contains(opened, line => line.EndsWith("HOWTO.pdf"));
                Assert.Contains("Navigating to http://localhost/", Log(form));
            }
        }

        [Fact]
        public void LogOn_SettingsKeepTheUserAndTheAdvancedInputs()
        {
            using (ObmeRexForm form = SignIn())
            {
                ((NumericUpDown)Get(Get(form, "advActForm"), "numVerificationRetries")).Value = 5;
                form.SaveUserSettings();
            }
            // The settings class is found by name and its static Default is read, the same
            // instance the form saved into.
            System.Configuration.SettingsBase settings = (System.Configuration.SettingsBase)Type.GetType("MisaRel.Properties.MisaRel, MisaRel").GetProperty("Default").GetValue(null);
            Assert.Equal("operator", settings["Input_UserName"]);
            Assert.NotEqual(string.Empty, settings["Input_Password"]);
            // The stored password is neither empty nor the plain text typed at sign-in.
            Assert.NotEqual("operator123", settings["Input_Password"]);
            using (ObmeRexForm form = SignIn())
                Assert.Equal(5, ((NumericUpDown)Get(Get(form, "advActForm"), "numVerificationRetries")).Value);
        }
    }
}
