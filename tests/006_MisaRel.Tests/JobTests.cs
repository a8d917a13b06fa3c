/*
 * Runs the bench's jobs (log-on, PCB selection, device record reads, sensor and TEDS checks,
 * starting and stopping the device program over SSH, the functional test, report generation,
 * Extranet refusal and identification) against one GARRALIA270Device that every test shares.
 * BenchFixture creates that device once for the "bench" collection, after it has pointed
 * environment variables and the form's DeviceAddress setting at 127.0.6.2. The tests build ObmeRex
 * helpers and ObmeRexForm instances directly and use reflection to read or seed private form
 * fields. Parallel runs are disabled for the whole assembly because all tests share the device,
 * the environment variables and the Extranet data file.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA270Stub;
using DeviceHelper = MisaRel.Communication.GARRALIA270.ObmeRex;
using MisaRel.Entity;
using MisaRel.Forms;
using WebserviceInterface;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MisaRel.Tests
{
    /// <summary>One GARRALIA270 stand-in on 127.0.6.2 and a fresh Extranet data file for all tests.</summary>
    public class BenchFixture : IDisposable
    {
        /// <summary>
        /// Every helper and form in the collection talks to this loopback address, and UpdateTests
        /// also uses it for its FTP server.
        /// </summary>
        public const string IP = "127.0.6.2";
        /// <summary>
        /// The one device object for the collection; tests change its records, sensors and files,
        /// so each test restores anything it removes.
        /// </summary>
        public GARRALIA270Device Device = new GARRALIA270Device(IP);

        public BenchFixture()
        {
            // Deleting the Extranet data file gives each run a fresh one; File.Delete does not
            // throw when the file is already gone.
            string data = Path.Combine(Path.GetTempPath(), "extranet-006-tests.xml");
            File.Delete(data);
            // Environment variables are process-wide, so they must be set here, before any proxy,
            // form or device call in a test reads them.
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", data);
            // The pattern matches port names ending in ttyUSB60 through ttyUSB69.
            Environment.SetEnvironmentVariable("GARRALIA_DEVICE_PORTS", "ttyUSB6[0-9]$");
            Environment.SetEnvironmentVariable("FSM_SSH_PORT", "2262");
            // The device address setting (USB network) points at the stand-in.
            ((System.Configuration.SettingsBase)Type.GetType("MisaRel.Properties.MisaRel, MisaRel")
                .GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null))["DeviceAddress"] = IP;
            // The settings object is written before the device starts, so the first form built
            // already sees 127.0.6.2.
            Device.Start();
            // The SSH port has to match the FSM_SSH_PORT value set above, or the SSH jobs would
            // look on another port.
            Device.StartSsh(2262);
        }

        /// <summary>
        /// Tears down the device once, after every test in the "bench" collection has finished.
        /// </summary>
        public void Dispose() { Device.Dispose(); }
    }

    /// <summary>
    /// Binds BenchFixture to the name "bench", so JobTests and UpdateTests both receive the same
    /// fixture instance.
    /// </summary>
    [CollectionDefinition("bench")]
    public class BenchCollection : ICollectionFixture<BenchFixture> { }

    /// <summary>The bench's jobs through the part's classes as the form joins them.</summary>
    [Collection("bench")]
    public class JobTests
    {
        /// <summary>
        /// Taken from the fixture, so changes made here are seen by later tests in both classes.
        /// </summary>
        private readonly GARRALIA270Device m_device;
        private const string IP = BenchFixture.IP;

        /// <summary>
        /// xUnit creates a new JobTests for every test and passes it the shared fixture.
        /// </summary>
        public JobTests(BenchFixture f) { m_device = f.Device; }

        /// <summary>
        /// Overwrites the device record before each test that connects, so no test depends on a
        /// record left behind by another.
        /// </summary>
        private void StoreDeviceRecord(long equipmentNr, string pcbSerialId)
        {
            m_device.StoreDeviceInfo(new GARRALIADeviceInfo { p_EquipmentNr = equipmentNr, p_PcbSerialId = pcbSerialId, p_PcbNr = 271 });
        }

        /// <summary>
        /// Reads a private instance field by name. GetField returns null for an unknown name, so a
        /// misspelled field throws NullReferenceException rather than returning a default.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        [Fact]
        public void LogOn_OpensTheBenchAndWelcomesTheUser()
        {
            // The constructor signs in through the proxy. Disposing the form releases its controls
            // before the next test builds a new one.
            using (ObmeRexForm form = new ObmeRexForm(new ExtranetProxy("operator", "operator123", "ObmeRex")))
            {
                // The welcome line is written to the log box during construction.
                Assert.Contains("Welcome, Olivia Operator.", Field<RichTextBox>(form, "txtLogBox").Text);
                Assert.Equal("ObmeRex [Olivia Operator]", form.Text);
                // A non-null Parent shows that the connect button has been placed on the form.
                Assert.NotNull(Field<Button>(form, "btnConnect").Parent);
            }
        }

        [Fact]
        public void Pcb_TypingItsNumberSelectsItsType()
        {
            using (ObmeRexForm form = new ObmeRexForm(new ExtranetProxy("operator", "operator123", "ObmeRex")))
            {
                // Setting Text fires the box's change handling, which picks the matching entry in
                // the type combo.
                Field<MaskedTextBox>(form, "tbPcbNr").Text = "501358";
                Assert.Equal(GARRALIA.SharedClasses.Enums.PcbType.GARRALIA501_PCB, Field<ComboBox>(form, "comboBoxPcbType").SelectedItem);
            }
        }

        [Fact]
        public void Connect_ReadsTheDeviceRecord()
        {
            StoreDeviceRecord(270123456, "PCB-27-1");
            // The record stored just before is read back over the network through a new helper.
            GARRALIADeviceInfo info = new DeviceHelper(IP).ReadDeviceInfo();
            Assert.Equal(270123456, info.p_EquipmentNr);
            Assert.Equal("PCB-27-1", info.p_PcbSerialId);
        }

        [Fact]
        public void Connect_OlderCallFormGivesTheOlderRecordType()
        {
            StoreDeviceRecord(270000777, "PCB-27-7");
            DeviceHelper device = new DeviceHelper(IP);
            SDT.SharedClasses.SDTDeviceInfo info = null;
            // The older call form fills an SDTDeviceInfo from the same device record.
            device.SetupSDT270Connection(ref info, false);
            Assert.Equal(270000777, info.p_EquipmentNr);
            // Both properties point at one connection object, so calls through SDT270 reach the
            // same device.
            Assert.Same(device.GARRALIA270, device.SDT270);
        }

        [Fact]
        public void FunctionalTest_SensorChipsAndTedsAnswer()
        {
            StoreDeviceRecord(270123456, "PCB-27-1");
            DeviceHelper device = new DeviceHelper(IP);
            GARRALIADeviceInfo info = null;
            // A connection must be set up before ReadIC2 or ReadTeds can reach the device.
            device.SetupGARRALIA270Connection(ref info, false);
            // A working chip returns the value written to it, so 0x0B comes back from sensor 2.
            Assert.Equal(0x0B, device.ReadIC2(2, 0x0B));
            Assert.Equal(45, device.ReadTeds());
        }

        [Fact]
        public void FunctionalTest_EmptyConnectorDoesNotReadBack()
        {
            StoreDeviceRecord(270123456, "PCB-27-1");
            // Removing sensor 3 leaves its connector empty; the finally block adds it back so
            // later tests find all sensors present.
            m_device.I2CSensors.Remove(3);
            try
            {
                DeviceHelper device = new DeviceHelper(IP);
                GARRALIADeviceInfo info = null;
                device.SetupGARRALIA270Connection(ref info, false);
                // the form compares the read-back with what it sent: 0xFF is a failed chip
                Assert.NotEqual(0x0B, device.ReadIC2(3, 0x0B));
            }
            finally { m_device.I2CSensors.Add(3); }
        }

        [Fact]
        public void DeviceApp_StopAndStartOverSsh()
        {
            StoreDeviceRecord(270123456, "PCB-27-1");
            DeviceHelper device = new DeviceHelper(IP);
            GARRALIADeviceInfo info = null;
            device.SetupGARRALIA270Connection(ref info, false);
            // Stop returns true and the device's process table no longer lists the program.
            Assert.True(device.SDT270.StopSDT270app());
            Assert.False(m_device.Processes.ContainsKey("garralia270app"));
            // The code checks right after writing the start line, racing the shell session: the
            // program must come up, and a second start must find it running.
            device.SDT270.StartSDT270app();
            // Polls for up to 5000 ms because the program appears only once the shell session has
            // run the start line.
            Assert.True(System.Threading.SpinWait.SpinUntil(() => m_device.Processes.ContainsKey("garralia270app"), 5000));
            Assert.Equal(2, device.SDT270.StartSDT270app());
        }

        [Fact]
        public void Debug_ReadAllParameters_GivesTheParameterBytes()
        {
            StoreDeviceRecord(270123456, "PCB-27-1");
            // Whatever text is stored under "Parameters" comes back as its raw bytes, here the
            // four ASCII bytes of "P1=5".
            m_device.Records["Parameters"] = "P1=5";
            DeviceHelper device = new DeviceHelper(IP);
            GARRALIADeviceInfo info = null;
            device.SetupGARRALIA270Connection(ref info, false);
            Assert.Equal(new byte[] { (byte)'P', (byte)'1', (byte)'=', (byte)'5' }, device.ReadAllParameters().p_data);
        }

        [Fact]
        public void FunctionalTest_PassesAgainstTheWiredSinuTestAndDevice()
        {
            // Both the board and the device are pointed at this one file, which acts as the shared
            // cable between them.
            string cable = Path.Combine(Path.GetTempPath(), "cable-006-functest");
            // the SinuTest as start-006.sh runs it (--cable): wired to the device, both lemo supplies on
            SinuTestStandIn.SinuTestBoard board = new SinuTestStandIn.SinuTestBoard { CableFile = cable, Device2Power = true, Device3Power = true };
            // The using blocks dispose in reverse order (form, then server, then serial kit), so
            // the board server is still up while the form closes.
            using (SinuTestStandIn.SerialKit kit = new SinuTestStandIn.SerialKit(61))
            using (new SinuTestStandIn.SinuTestServer(kit.DevicePort, board).Start())
            using (ObmeRexForm form = new ObmeRexForm(new ExtranetProxy("operator", "operator123", "ObmeRex")))
            {
                // The board publishes its outputs to the cable file before the device is told to
                // read from it.
                board.PublishCable();
                m_device.CableFile = cable;
                try
                {
                    StoreDeviceRecord(270123456, "PCB-27-1");
                    // This helper opens the program end of the serial kit for the board and the IP
                    // address for the device.
                    DeviceHelper calib = new DeviceHelper(kit.ProgramPort, IP);
                    calib.OpenSinuTestConnection(false);
                    GARRALIADeviceInfo info = null;
                    calib.SetupGARRALIA270Connection(ref info, false);
                    // what the connection and the Extranet lookup leave in the form
                    BindingFlags nf = BindingFlags.Instance | BindingFlags.NonPublic;
                    // Seeds the private fields that a real connect and Extranet lookup would fill,
                    // so StartFunctionalTest finds a connected SDT270 with Extranet equipment id
                    // 5.
                    typeof(ObmeRexForm).GetField("m_sdt270_calib", nf).SetValue(form, calib);
                    typeof(ObmeRexForm).GetField("m_sdt270devInfo", nf).SetValue(form, new SDT.SharedClasses.SDTDeviceInfo { p_EquipmentNr = info.p_EquipmentNr });
                    Field<SDT.SharedClasses.SDTDeviceInfo>(form, "m_sdt270devInfoExtranet").p_ExtranetEquipmentId = 5;
                    typeof(ObmeRexForm).GetField("m_deviceType", nf).SetValue(form, GARRALIA.SharedClasses.Enums.DeviceType.SDT270);
                    // as InitFunctionnalTestThread: init only, no document, nothing stored
                    Assert.True((bool)typeof(ObmeRexForm).GetMethod("StartFunctionalTest", nf).Invoke(form, new object[] { false, false, false, false, false, true, false, true, false, string.Empty }));
                    // Results are checked only through the log text the form writes.
                    string log = Field<RichTextBox>(form, "txtLogBox").Text;
                    Assert.Contains("Analog B test for sensor 2 OK (value=2.5)", log);
                    Assert.Contains("Functional test OK.", log);
                }
                finally { m_device.CableFile = null; File.Delete(cable); }
            }
        }

        [Fact]
        public void Report_FunctionalTestDocumentListsEachPart()
        {
            // Built in memory from two results, with no device involved.
            FunctionalTestReport report = new FunctionalTestReport { ReportNo = 12 };
            report.TestResults.Add("USB", FunctionalTest.TestResult.Ok);
            report.TestResults.Add("I2C_2", FunctionalTest.TestResult.Fail);
            string dir = Path.Combine(Path.GetTempPath(), "reports-006");
            // Generate returns the path of the document it writes under dir.
            string file = report.Generate(false, dir, false, null);
            // A single Fail among the results is enough to make the report not OK.
            Assert.False(report.IsOk);
            // The document is an Office Open XML package, which is a zip archive, so its body can
            // be read from word/document.xml.
            using (ZipArchive zip = ZipFile.OpenRead(file))
            using (StreamReader r = new StreamReader(zip.GetEntry("word/document.xml").Open()))
            {
                string xml = r.ReadToEnd();
                Assert.Contains("USB: " + FunctionalTest.TestResult.Ok, xml);
                Assert.Contains("I2C_2: " + FunctionalTest.TestResult.Fail, xml);
                Assert.Contains("Report no: 12", xml);
            }
        }

        [Fact]
        public void Extranet_FunctionalTestOfUnknownSessionIsRefused()
        {
            // Session 999 does not exist in the fresh Extranet data file.
            FunctionalTestReport report = new FunctionalTestReport { SessionId = 999 };
            report.TestResults.Add("USB", FunctionalTest.TestResult.Ok);
            WebserviceInterface.Helpers.Result r = new ExtranetProxy("operator", "operator123", "ObmeRex").CreateDeviceCalibrationFunctionaltest(report);
            Assert.NotEqual(WebserviceInterface.Helpers.Result.ResultStatus.OK, r.status);
            // The refusal message names the session id it could not find.
            Assert.Contains("999", r.message);
        }

        [Fact]
        public void Identification_WithoutDeviceSaysWhy()
        {
            string text = new IdentificationForm("127.0.6.250").ReadIdentification();
            Assert.Contains("could not be read", text);
        }
    }
}
