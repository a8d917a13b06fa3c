/*
 * These tests drive the sensor tab's form through reflection, against a sensor emulated on a
 * virtual serial pair and an Extranet proxy working on a temporary copy of a data file. One
 * fixture is shared by every test in the collection. It finds the solution root, copies the data
 * file, narrows port detection through environment variables, starts the serial pair script and
 * keeps the Sensor object whose registers the tests set and read. Each test builds its own form
 * with NewForm, optionally with the port already open, calls private methods by name, and then
 * checks fields, labels, log text, sensor registers and Extranet records.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CONMONSenseSensor;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using SensorReadout.CONMONSense;
using WebserviceInterface;
using Xunit;

namespace SensorReadout.Tests
{
    /// <summary>
    /// The CONMONSense tab's stand-ins: the sensor on the serial kit (/dev/ttyUSB177 for the
    /// program, /tmp/vport177 for the sensor; the port detection is narrowed to it) and the
    /// Extranet stand-in on a fresh data file holding a system manager and the instruments.
    /// </summary>
    public sealed class CONMONSenseFixture : IDisposable
    {
        /// <summary>
        /// The port filter set below is built from this name as the anchored pattern "^...$", so
        /// detection sees this device and no other.
        /// </summary>
        public const string PORT = "/dev/ttyUSB177";
        public readonly string Repo;
        public readonly string Dir;
        public readonly Sensor Sensor;
        public readonly ExtranetProxy Extranet;
        /// <summary>
        /// Process id printed by the serial pair script; Dispose passes it to kill so the pair does
        /// not outlive the test run.
        /// </summary>
        private readonly int m_socat;

        public CONMONSenseFixture()
        {
            // Repo becomes the first ancestor of the test output directory that holds
            // Embedded.sln, and the script and data paths below are resolved from it.
            Repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Repo, "Embedded.sln")))
                Repo = Path.GetDirectoryName(Repo);
            Dir = Path.Combine(Path.GetTempPath(), "017-conmonsense-tests");
            // Deleting any earlier run's directory matters because File.Copy without overwrite
            // throws if the target file is already there, and each run must start from the
            // unmodified data file.
            if (Directory.Exists(Dir)) Directory.Delete(Dir, true);
            Directory.CreateDirectory(Dir);
            File.Copy(Path.Combine(Repo, "stubs/CONMONSenseSensor/extranet-conmonsense.xml"), Path.Combine(Dir, "extranet-data.xml"));
            // These variables are set before the proxy and any form are built, so both pick up the
            // temporary data file and the single-port filter.
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", Path.Combine(Dir, "extranet-data.xml"));
            Environment.SetEnvironmentVariable("GARRALIA_DEVICE_PORTS", "^" + PORT + "$");

            ProcessStartInfo psi = new ProcessStartInfo("sh", Path.Combine(Repo, "stubs/serial/vport.sh") + " 177")
            { UseShellExecute = false, RedirectStandardOutput = true };
            // The child shell starts without the test host's LD_PRELOAD, so the script's processes
            // do not load that library.
            psi.EnvironmentVariables.Remove("LD_PRELOAD");
            // ReadToEnd returns only after the script closes its output, and the trimmed text must
            // parse as one integer, so a script that prints anything else makes fixture
            // construction fail.
            using (Process p = Process.Start(psi)) { m_socat = int.Parse(p.StandardOutput.ReadToEnd().Trim()); p.WaitForExit(); }
            // The test side opens the sensor end of the pair, while the form opens PORT.
            Sensor = new Sensor("/tmp/vport177");
            Extranet = new ExtranetProxy("manager", "manager123", "SensorReadout");
        }

        /// <summary>The tab as the main window builds it; it holds the port when connected is true.</summary>
        public CONMONSenseForm NewForm(bool connected = false)
        {
            // When connected is set, the port is opened first and checked, and only then is the
            // port list filled with that one entry marked as selected. A form built without it
            // stays unconnected until a test calls Scan.
            CONMONSenseForm form = new CONMONSenseForm(Extranet);
            if (connected)
            {
                Assert.True((bool)Call(form, "OpenPort", PORT));
                Call(form, "PopulatePortCom", new List<string> { PORT }, true);
            }
            return form;
        }

        public static string Log(CONMONSenseForm form) { return Get<RichTextBox>(form, "richTextBoxLog").Text; }

        public static T Get<T>(object o, string name)
        {
            // Only fields declared on the object's runtime type are found. A missing name makes
            // GetField return null, and the test then fails with a NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            try
            {
                // The method is matched by name and argument count only, so the first match wins
                // between overloads of the same arity, and First throws InvalidOperationException
                // when nothing matches.
                MethodInfo m = o.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance)
                    .First(x => x.Name == name && x.GetParameters().Length == args.Length);
                return m.Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                // Rethrowing the inner exception lets tests and Assert.Throws see the form's own
                // exception type instead of the reflection wrapper.
                throw e.InnerException;
            }
        }

        /// <summary>Text of a saved report (its word/document.xml without tags).</summary>
        public static string DocumentText(string path)
        {
            // The saved report is read as a zip archive with a word/document.xml entry. Every tag
            // is replaced by one space, so text from neighbouring elements does not run together
            // in the returned string.
            using (ZipArchive zip = new ZipArchive(File.OpenRead(path)))
            using (StreamReader r = new StreamReader(zip.GetEntry("word/document.xml").Open()))
                return System.Text.RegularExpressions.Regex.Replace(r.ReadToEnd(), "<[^>]+>", " ");
        }

        public void Dispose()
        {
            Sensor.Dispose();
            // The kill waits at most two seconds, and any failure is ignored so that disposal
            // still completes.
            try { Process.Start("kill", m_socat.ToString()).WaitForExit(2000); } catch (Exception) { }
        }
    }

    /// <summary>
    /// All test classes in this collection share one fixture instance, and xUnit runs them one
    /// after another, which they need because they share the sensor registers and the process
    /// environment variables.
    /// </summary>
    [CollectionDefinition("CONMONSense")]
    public class CONMONSenseCollection : ICollectionFixture<CONMONSenseFixture> { }

    [Collection("CONMONSense")]
    public class CONMONSenseTests
    {
        private readonly CONMONSenseFixture F;

        public CONMONSenseTests(CONMONSenseFixture fixture)
        {
            F = fixture;
            // Register 0x00 is restored to the mark before every test, because one rule test
            // overwrites it and the scans of the others depend on it.
            F.Sensor[0x00] = Sensor.MARK;
        }

        /// <summary>
        /// Fills the four inputs that the write and save jobs read: equipment number, batch number,
        /// batch month and batch year.
        /// </summary>
        private void Fields(CONMONSenseForm form, string eqNo, string batchNo, string month, string year)
        {
            CONMONSenseFixture.Get<Control>(form, "tbEqNo").Text = eqNo;
            CONMONSenseFixture.Get<Control>(form, "tbBatchNo").Text = batchNo;
            CONMONSenseFixture.Get<Control>(form, "tbBatchMonth").Text = month;
            CONMONSenseFixture.Get<Control>(form, "tbBatchYear").Text = year;
        }

        // Job: scan for and connect the sensor (Scan/Connect button).
        [Fact]
        public void Scan_FindsTheSensorOnItsPortAndSwitchesItToVibration()
        {
            // Register 0x62 is cleared first, so the check that it reads 1 afterwards proves that
            // the scan wrote it.
            F.Sensor[0x62] = 0;
            CONMONSenseForm form = F.NewForm();
            CONMONSenseFixture.Call(form, "Scan");

            Assert.True(CONMONSenseFixture.Get<bool>(form, "find"));
            Assert.Equal(CONMONSenseFixture.PORT, CONMONSenseFixture.Get<ComboBox>(form, "cbPortCom").Text);
            Assert.Equal("Sensor connected", CONMONSenseFixture.Get<Label>(form, "labelSensorConnectedStatus").Text);
            Assert.Equal(1, F.Sensor[0x62]);
            Assert.Equal(F.Sensor.SerialId, CONMONSenseFixture.Get<Control>(form, "tbPcbSerialId").Text);
            Assert.Contains("CONMONSense found", CONMONSenseFixture.Log(form));
        }

        // Job: read the sensor (what a connect or a refresh reads).
        [Fact]
        public void Read_TakesTheSensorInfoFromTheRegisters()
        {
            // The equipment number goes to 0x01 and the PCB number to 0x10 as ints. The
            // calibration date comes from bytes 0x40 to 0x42 in year, month, day order, with the
            // year byte offset by 2000. The batch number, month and year come from bytes 0x50 to
            // 0x52.
            F.Sensor.SetInt(0x01, 565000777);
            F.Sensor.SetInt(0x10, 565000777);
            F.Sensor[0x30] = (byte)SensorType.CONMON2;
            F.Sensor[0x40] = 25; F.Sensor[0x41] = 6; F.Sensor[0x42] = 14;
            F.Sensor[0x50] = 3; F.Sensor[0x51] = 4; F.Sensor[0x52] = 25;
            CONMONSenseForm form = F.NewForm(true);

            CONMONSenseFixture.Call(form, "ReadSensorInfo");

            SensorInfo info = CONMONSenseFixture.Get<SensorInfo>(form, "m_sensorInfo");
            Assert.Equal(565000777L, info.p_EquipmentNr);
            Assert.Equal(565000777, info.p_PcbNr);
            Assert.Equal(SensorType.CONMON2, info.p_SensorType);
            Assert.Equal(new DateTime(2025, 6, 14), info.p_CalibratedOn);
            Assert.Equal(new[] { 3, 4, 25 }, new[] { info.p_BatchNr, info.p_BatchMonth, info.p_BatchYear });
            // The firmware value 600 is not set by this test, so it comes from the sensor object's
            // own register contents.
            Assert.Equal(600, info.p_FirmwareVersionNo);
            Assert.Equal(F.Sensor.SerialId, info.p_PcbSerialId);
        }

        // Job: write the sensor (Write button: equipment no., its sensor type, batch).
        [Fact]
        public void Write_StoresEquipmentNoTypeAndBatchInTheSensor()
        {
            CONMONSenseForm form = F.NewForm(true);
            // No read runs before this write, so the form's sensor info is given the sensor's
            // serial id directly.
            CONMONSenseFixture.Get<SensorInfo>(form, "m_sensorInfo").p_PcbSerialId = F.Sensor.SerialId;
            Fields(form, "566000321", "9", "11", "26");

            CONMONSenseFixture.Call(form, "StartThreadWriteSensorInfo");

            Assert.Equal(566000321, F.Sensor.GetInt(0x01));
            // No type is entered, yet the register receives CONMON2C for equipment number
            // 566000321, while the save test gets CONMON2 for 565000999, so the written type
            // follows the equipment number.
            Assert.Equal((byte)SensorType.CONMON2C, F.Sensor[0x30]);
            Assert.Equal(new byte[] { 9, 11, 26 }, new[] { F.Sensor[0x50], F.Sensor[0x51], F.Sensor[0x52] });
            Assert.Contains("Informations has been write on CONMONSense.", CONMONSenseFixture.Log(form));
        }

        // Job: save the sensor on the Extranet (Save button: PCB, then sensor; both written to the sensor).
        [Fact]
        public void Save_RegistersPcbAndSensorAndWritesThemToTheSensor()
        {
            // A serial id of its own keeps this test's PCB and sensor records apart from those of
            // other tests in the shared data file.
            F.Sensor.SerialId = "0C000000000000000000000000000001";
            CONMONSenseForm form = F.NewForm(true);
            CONMONSenseFixture.Get<SensorInfo>(form, "m_sensorInfo").p_PcbSerialId = F.Sensor.SerialId;
            Fields(form, "565000999", "7", "5", "24");
            CONMONSenseFixture.Get<Control>(form, "tbAssignedCompanyID").Text = "2";

            CONMONSenseFixture.Call(form, "StartThreadSaveSettingsAndLookup");

            // The Extranet record is looked up by equipment number and serial id, so the save must
            // have created the PCB and the sensor under both.
            ExtranetResponse sensor = F.Extranet.LookupSensor(565000999, F.Sensor.SerialId);
            Assert.Equal(ExtranetResponse.Status.OK, sensor.status);
            SensorInfo saved = (SensorInfo)sensor.objects[0];
            Assert.Equal(2, saved.p_ExtranetAssignedCompanyId);
            Assert.Equal(7, saved.p_BatchNr);
            Assert.Equal(565000999, F.Sensor.GetInt(0x01));
            // The save writes the same number to both the equipment register 0x01 and the PCB
            // register 0x10.
            Assert.Equal(565000999, F.Sensor.GetInt(0x10));
            Assert.Equal((byte)SensorType.CONMON2, F.Sensor[0x30]);
            Assert.True(CONMONSenseFixture.Get<bool>(form, "m_deviceRegistered"));
            Assert.True(CONMONSenseFixture.Get<bool>(form, "m_pcbRegistered"));
            // The title starts with the assigned company id typed at 191, followed by the
            // company's name from the data file.
            Assert.StartsWith("2. Dealer Example", CONMONSenseFixture.Get<Control>(form, "txtLblAssignedToTitle").Text);
        }

        // Job: the links to the sensor's and its company's pages on the Extranet.
        [Fact]
        public void Links_OpenTheSensorAndCompanyPages()
        {
            // Start begins recording what is handed to the desktop opener, and Opened(record, 2)
            // later returns the two recorded entries.
            string record = XdgOpen.Tests.OpenerRecord.Start();
            CONMONSenseForm form = F.NewForm();
            SensorInfo found = CONMONSenseFixture.Get<SensorInfo>(form, "m_sensorInfoExtranet");
            // The links are built from the ids in m_sensorInfoExtranet, so the sensor page ends in
            // 5 and the company page in 2 without any connect or lookup.
            found.p_ExtranetEquipmentId = 5;
            found.p_ExtranetAssignedCompanyId = 2;
            CONMONSenseFixture.Call(form, "lnkExtranetSensor_LinkClicked", null, null);
            CONMONSenseFixture.Call(form, "lnkExtranetCompanies_LinkClicked", null, null);
            string[] opened = XdgOpen.Tests.OpenerRecord.Opened(record, 2);
            Assert.Contains("http://localhost/sensors/5", opened);
            Assert.Contains("http://localhost/companies/2", opened);
        }

        // Job: the verification report (Generate report: values on the Extranet, report filled, uploaded).
        [Fact]
        public void Report_StoresTheVerificationAndFillsTheTemplate()
        {
            F.Sensor.SerialId = "0D000000000000000000000000000002";
            // The PCB and the sensor are created directly on the Extranet, so the scan finds the
            // sensor registered, and the check at 236 needs that before the verification tab
            // counts as shown.
            Pcb pcb = new Pcb { m_pcbSerialId = F.Sensor.SerialId, m_pcbNr = 565000555, m_batchNr = 1, m_batchMonth = 2, m_batchYear = 26 };
            F.Extranet.CreatePcb(pcb);
            F.Extranet.CreateSensor(565000555, F.Sensor.SerialId, 1, 0, string.Empty, false, string.Empty);
            F.Sensor.SetInt(0x01, 565000555);
            // The sensor type read from register 0x30 gives the report's first name part and the
            // "Sensor: RS002" line.
            F.Sensor[0x30] = (byte)SensorType.RS002;
            CONMONSenseForm form = F.NewForm();
            CONMONSenseFixture.Call(form, "Scan");
            Assert.True(CONMONSenseFixture.Get<bool>(form, "showVerifTab") && CONMONSenseFixture.Get<bool>(form, "m_deviceRegistered"));

            ComboBox multimeters = CONMONSenseFixture.Get<ComboBox>(form, "cbMultimeterEqNo");
            // Each measuring device is picked from the combo's own items by DeviceNo, so the lists
            // must already hold the instruments from the data file once the scan has run.
            multimeters.SelectedItem = multimeters.Items.Cast<MeasuringDevice>().Single(d => d.DeviceNo == 117001);
            ComboBox devices = CONMONSenseFixture.Get<ComboBox>(form, "cbMicrophoneDAQEqNo");
            devices.SelectedItem = devices.Items.Cast<MeasuringDevice>().Single(d => d.DeviceNo == 330001);
            CONMONSenseFixture.Get<NumericUpDown>(form, "numUpDownBackgroundNoise").Value = 4.5m;
            CONMONSenseFixture.Get<NumericUpDown>(form, "numUpDownMeasSignal").Value = 60;
            CONMONSenseFixture.Get<NumericUpDown>(form, "numUpDownHeterodResFrequ").Value = 1500;
            // The trailing slash is required, because the report path is built by appending the
            // file name straight to this text, as the path check at 306 shows.
            CONMONSenseFixture.Get<Control>(form, "tbReportDir").Text = F.Dir + "/";

            CONMONSenseFixture.Call(form, "GenerateVerificationReport");

            // The report name is type, equipment number, "Verif" and a session id, and Single also
            // asserts that exactly one report was saved.
            string report = Directory.GetFiles(F.Dir, "RS002_565000555_Verif_*.doc").Single();
            string text = CONMONSenseFixture.DocumentText(report);
            Assert.Contains("Sensor: RS002 565000555", text);
            Assert.Contains("Multimeter 117001 (calibrated till 2027-01-15)", text);
            // The limits 35 and 100 are not entered in the form, so they come from the
            // verification data that the report is filled with.
            Assert.Contains("Measured signal: 60 (min 35, max 100)", text);
            Assert.Contains("Heterodyned resonance frequency: 1500", text);
            Assert.Contains("Conclusion: CONFORM", text);
            // A null serial id is passed here, and the found record must carry p_Verified once the
            // report has been stored.
            Assert.True(((SensorInfo)F.Extranet.LookupSensor(565000555, null).objects[0]).p_Verified);
            Assert.Contains("Report stored on database", CONMONSenseFixture.Log(form));
        }

        // Rule: with no serial port at all the scan says so and stays disconnected.
        [Fact]
        public void Scan_WithoutAnyPort_ReportsIt()
        {
            CONMONSenseForm form = F.NewForm();
            // The filter is changed after the form is built and restored in finally, so later
            // tests on the shared fixture still detect PORT. The pattern "^none$" matches no port.
            Environment.SetEnvironmentVariable("GARRALIA_DEVICE_PORTS", "^none$");
            try { CONMONSenseFixture.Call(form, "Scan"); }
            finally { Environment.SetEnvironmentVariable("GARRALIA_DEVICE_PORTS", "^" + CONMONSenseFixture.PORT + "$"); }

            Assert.Contains("No serial port was found", CONMONSenseFixture.Log(form));
            Assert.Equal("No sensor connected", CONMONSenseFixture.Get<Label>(form, "labelSensorConnectedStatus").Text);
        }

        // Rule: a unit answering without the CONMONSense mark (register 0x00 = 0xAA) is not taken.
        [Fact]
        public void Scan_UnitWithoutTheMark_IsNotACONMONSense()
        {
            // 0x55 replaces the mark only for this test, since the test constructor restores it.
            F.Sensor[0x00] = 0x55;
            CONMONSenseForm form = F.NewForm();
            CONMONSenseFixture.Call(form, "Scan");

            Assert.False(CONMONSenseFixture.Get<bool>(form, "find"));
            Assert.Contains("CONMONSense not found", CONMONSenseFixture.Log(form));
        }

        // Rule: only equipment numbers of the CONMONSense family may be saved (prefix table).
        [Fact]
        public void EquipmentNumberPrefix_MustBeOfTheFamily()
        {
            CONMONSenseForm form = F.NewForm();
            // The accepted prefix depends on the type: 565000123 passes for SensorPlasma but fails
            // for CONMON3, 574000001 passes for CONMON2CExtendedOldFirmware, and 123456789 fails.
            Assert.True((bool)CONMONSenseFixture.Call(form, "IsSensorPrefixCorrect", 565000123L, SensorType.SensorPlasma));
            Assert.True((bool)CONMONSenseFixture.Call(form, "IsSensorPrefixCorrect", 574000001L, SensorType.CONMON2CExtendedOldFirmware));
            Assert.False((bool)CONMONSenseFixture.Call(form, "IsSensorPrefixCorrect", 123456789L, SensorType.SensorPlasma));
            Assert.False((bool)CONMONSenseFixture.Call(form, "IsSensorPrefixCorrect", 565000123L, SensorType.CONMON3));
        }

        // Rule: a sensor type without heterodyned frequency (-1) and a failed check show in the report.
        [Fact]
        public void ReportFill_NotMeasuredFrequencyAndNonConformity()
        {
            SensorInfo info = new SensorInfo { p_SensorType = SensorType.RS232, p_EquipmentNr = 565000444, p_PcbSerialId = "P1" };
            // A frequency of -1 means not measured, a noise of 12 above its maximum of 10 is a
            // failed check, and session id 41 becomes the report name's suffix.
            VerificationDataSensor v = new VerificationDataSensor { p_SessionId = 41, p_HeterodynedResFrequency = -1, p_BackgroundNoise = 12, p_BackgroundNoiseMax = 10, p_MeasSignalInput = 50, p_MeasSignalMinValue = 35, p_MeasSignalMaxValue = 100 };
            // The conclusion is set to false directly, which is what prints NOT CONFORM.
            CONMONSenseVerificationReport report = new CONMONSenseVerificationReport(info, v) { p_Conclusion = false };

            report.Generate(false, false, string.Empty, F.Dir + "/");

            // The trace is F.Dir + "/" + "RS232" + "_" + "565000444" + "_Verif_" + "41" + ".doc".
            Assert.Equal(F.Dir + "/RS232_565000444_Verif_41.doc", report.p_ReportDocPath);
            string text = CONMONSenseFixture.DocumentText(report.p_ReportDocPath);
            Assert.Contains("procedure TI.RSC.PC.004", text);
            Assert.Contains("Heterodyned resonance frequency: -", text);
            Assert.Contains("Background noise: 12 (max 10)", text);
            Assert.Contains("Conclusion: NOT CONFORM", text);
        }
    }
}
