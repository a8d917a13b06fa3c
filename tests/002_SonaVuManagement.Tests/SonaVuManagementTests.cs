/*
 * Runs the management form's connect, save, lookup, key and link jobs against a camera server and
 * a calibration file server on a loopback address. The Extranet proxy is backed by an XML data
 * file for each test, named through an environment variable. Private fields and methods of the
 * form are reached by reflection (Get, Set, Call), so each job runs as its button would, without
 * clicks. Worker threads post results back through BeginInvoke, so the helpers pump the message
 * loop until those posts have run. The XML file is then read back to check what the form
 * registered.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using SonaVuCamera;
using SonaVuManagement;
using VendorFileServer;
using WebserviceInterface;
using Xunit;

namespace SonaVuManagement.Tests
{
    /// <summary>
    /// The jobs of SonaVuManagementForm against the camera and the vendor's file server (hosted
    /// here on 127.0.2.2) and the Extranet stand-in (a fresh data file per test).
    /// </summary>
    public class SonaVuManagementTests : IDisposable
    {
        private const string HOST = "127.0.2.2";
        private readonly SonaVuCameraServer m_camera = new SonaVuCameraServer("http://" + HOST + ":8008/");
        /// <summary>
        /// Port 8009 matches the calibration-server setting written in the constructor.
        /// </summary>
        private readonly CalibrationFileServer m_files = new CalibrationFileServer("http://" + HOST + ":8009/");
        /// <summary>
        /// A new GUID for each test instance keeps one test's data out of the next; Dispose deletes
        /// the file.
        /// </summary>
        private readonly string m_dataFile = Path.Combine(Path.GetTempPath(), "sonavu-extranet-" + Guid.NewGuid().ToString("N") + ".xml");
        private SonaVuManagementForm m_form;

        public SonaVuManagementTests()
        {
            // Set before any proxy is created, so every ExtranetProxy in the test reads and writes
            // this file.
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", m_dataFile);
            // The program's address settings (internal class) pointed at the stand-ins.
            Type settings = typeof(SonaVuManagementForm).Assembly.GetType("SonaVuManagement.Properties.SonaVuManagement");
            var values = (System.Configuration.SettingsBase)settings.GetProperty("Default").GetValue(null);
            values["SonaVu_IPAddress"] = HOST;
            values["SonaVu_CalibrationServer"] = HOST + ":8009";
            // Only this serial has a report on the file server; 21150043 has none and takes the
            // download-error path.
            m_files.AddSonaVuCalibration("SV20-21150042", new DateTime(2026, 3, 2));
            m_camera.Start();
            m_files.Start();
        }

        public void Dispose()
        {
            // The form goes first, while the servers still run, then the servers, then the data
            // file.
            if (m_form != null) m_form.Dispose();
            m_camera.Dispose();
            m_files.Dispose();
            File.Delete(m_dataFile);
        }

        private SonaVuManagementForm Open(string login = "operator", string password = "operator123")
        {
            // operator has the saving right; viewer, used in
            // UserWithoutSavingRight_GetsNoRegistrationInputs, does not.
            m_form = new SonaVuManagementForm(new ExtranetProxy(login, password, "SonaVu Management"));
            IntPtr handle = m_form.Handle;   // BeginInvoke of the worker threads needs the handle
            return m_form;
        }

        private T Get<T>(string name)
        {
            // A wrong name makes GetField return null and the call throw, so a renamed field fails
            // here.
            return (T)typeof(SonaVuManagementForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(m_form);
        }

        private void Set(string name, object value)
        {
            typeof(SonaVuManagementForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(m_form, value);
        }

        private object Call(string name, params object[] args)
        {
            return typeof(SonaVuManagementForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_form, args);
        }

        private string Text(string control) { return Get<Control>(control).Text; }
        private string Log { get { return Text("rtboxLog"); } }

        /// <summary>Waits for the Extranet lookup thread, running the posted UI work meanwhile.</summary>
        private void WaitLookup()
        {
            // Read once; a null thread means no lookup was started.
            Thread t = Get<Thread>("m_connectionThread");
            // Pumping while waiting lets the thread's BeginInvoke calls run instead of queuing
            // until the end.
            while (t != null && t.IsAlive) { Application.DoEvents(); Thread.Sleep(10); }
            // Extra rounds run the posts made just before the thread finished.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(5); }
        }

        /// <summary>As the Connect button: the serial number typed, then Connect.</summary>
        private void Connect(string serial = "21150042")
        {
            Get<MaskedTextBox>("mtbTopPanelEquNo").Text = serial;
            // The same private method the Connect button runs.
            Call("Connect");
            WaitLookup();
        }

        /// <summary>As the Save button once confirmed: the registration inputs, then the save.</summary>
        private void Save(string companyId = "2", string poNo = "PO-77")
        {
            Get<MaskedTextBox>("tbAssignedCompanyID").Text = companyId;
            Get<TextBox>("tbDealerPoNo").Text = poNo;
            Call("SaveDeviceOnExtranet");
            // Saving posts UI updates; these rounds let them run before the asserts.
            for (int i = 0; i < 20; i++) { Application.DoEvents(); Thread.Sleep(5); }
        }

        /// <summary>
        /// Loaded fresh on each call, so it shows what the proxy had written by then.
        /// </summary>
        private XElement Data(string table) { return XDocument.Load(m_dataFile).Root.Element(table); }

        // ---------------------------------------------------------------- jobs

        [Fact]
        public void Connect_ShowsCameraInfoAndDownloadsReport()
        {
            Open();
            Connect();

            Assert.Equal("Device connected", Text("labelDeviceConnectedStatus"));
            // The two digits after SV in the camera serial are put in front of the eight typed
            // digits: 20 + 21150042.
            Assert.Equal("2021150042", Text("tbEqNo"));
            Assert.Equal("1.4.2", Text("tbFirmware"));
            Assert.Equal("21", Text("tbBatchYear"));
            Assert.Equal("4", Text("tbBatchMonth"));   // week 15 of 2021
            string report = Get<string>("m_calibReportPath");
            Assert.EndsWith("SV20-21150042.pdf", report);
            Assert.Contains("SonaVu SV20-21150042 - calibrated on 2026-03-02", File.ReadAllText(report));
            Assert.Contains("Device not found", Log);   // not yet on the Extranet
        }

        [Fact]
        public void Save_RegistersPcbAndDevice_WithCalibrationKeySessionAndReport()
        {
            Open();
            Connect();
            Save();

            XElement pcb = Data("pcbs").Elements().Single();
            Assert.Equal("2021150042", (string)pcb.Attribute("serial_id"));
            XElement device = Data("devices").Elements().Single();
            Assert.Equal("2", (string)device.Attribute("assigned_company_id"));
            Assert.Equal("PO-77", (string)device.Attribute("po_no"));
            // Firmware 1.4.2 is stored with its dots removed.
            Assert.Equal("142", (string)device.Attribute("firmware"));
            Assert.Equal("Calibration", (string)Data("keys").Elements().Single().Attribute("type"));
            // The first device registered gets id 1, and the calibration session is tied to it.
            Assert.Equal("1", (string)Data("calibrations").Elements().Single().Attribute("device_id"));
            Assert.Equal("SV20-21150042.pdf", (string)Data("documents").Elements().Single().Attribute("name"));
            Assert.True(Get<bool>("m_deviceRegistered"));
            Assert.Equal(DateTime.Today.ToString("yyyy-MM-dd"), Text("tbExtranetDeviceCalibDate"));
        }

        [Fact]
        public void Lookup_OnConnect_AndReload_ShowTheExtranetRecord()
        {
            Open();
            Connect();
            Save();
            // Disconnect and reconnect make the form look the device up again, now that it is
            // registered.
            Call("Disconnect");
            Connect();

            Assert.True(Get<bool>("m_pcbRegistered"));
            Assert.True(Get<bool>("m_deviceRegistered"));
            Assert.Equal("2", Text("tbExtranetAssignedCompanyID"));
            Assert.Equal("PO-77", Text("tbExtranetDealerPoNo"));
            Assert.Contains("Dealer Example", Text("txtLblAssignedToTitle"));

            // Changed on the Extranet meanwhile, then Reload.
            GARRALIA.SharedClasses.GARRALIADeviceInfo info = Get<GARRALIA.SharedClasses.GARRALIADeviceInfo>("m_deviceInfoExtranet");
            // Changed through a second proxy, as another user would, so only Reload can bring it
            // into the form.
            info.p_PoNo = "PO-99";
            new ExtranetProxy("operator", "operator123", "test").CreateDevice(info, info.p_DeviceType);
            Call("ReloadDataFromExtranet");
            WaitLookup();
            Assert.Equal("PO-99", Text("tbExtranetDealerPoNo"));
        }

        [Fact]
        public void CalibrationKey_IsMadeOnlyForALaterDate()
        {
            Open();
            Connect();
            Save();   // key 1 for today

            Set("m_calibDateToSave", DateTime.Today);
            // A key for a date already covered is refused.
            Assert.False((bool)Call("CreateCalibrationKey"));
            Set("m_calibDateToSave", DateTime.Today.AddDays(3));
            Assert.True((bool)Call("CreateCalibrationKey"));

            // Each accepted key also adds a session and a report document, so there are two of
            // each.
            Assert.Equal(2, Data("keys").Elements().Count());
            Assert.Equal(2, Data("calibrations").Elements().Count());
            Assert.Equal(2, Data("documents").Elements().Count());
            // The start is stored at midnight of the key's date.
            Assert.Equal(DateTime.Today.AddDays(3).ToString("yyyy-MM-ddT00:00:00"), (string)Data("keys").Elements().Last().Attribute("start"));
        }

        [Fact]
        public void CalibrationKey_RefusedByTheExtranet_MakesNoSession()
        {
            Open();
            Connect();
            Save();   // key 1 for today

            // The Extranet no longer knows the device by its equipment number: it refuses the key.
            XDocument data = XDocument.Load(m_dataFile);
            // Edited in the file directly, so the proxy no longer finds the device by the number
            // the form sends.
            data.Root.Element("devices").Elements().Single().SetAttributeValue("equipment_no", "2021150099");
            data.Save(m_dataFile);
            Set("m_calibDateToSave", DateTime.Today.AddDays(3));
            Assert.False((bool)Call("CreateCalibrationKey"));

            Assert.Contains("Calibration key was not generated", Log);
            // Still only the session and document from the first save.
            Assert.Single(Data("calibrations").Elements());
            Assert.Single(Data("documents").Elements());
        }

        [Fact]
        public void Links_AndViewReport_OpenTheirTargets()
        {
            string record = XdgOpen.Tests.OpenerRecord.Start();
            Open();
            Connect();
            Save();

            Call("lnkExtranetDevice_LinkClicked", null, null);
            Call("lnkExtranetCompanies_LinkClicked", null, null);
            Call("btnViewReport_Click", null, EventArgs.Empty);

            // Device 1 and company 2 come from the save above.
            Assert.Contains("Navigating to http://localhost/devices/1", Log);
            Assert.Contains("Navigating to http://localhost/companies/2", Log);
            Assert.Contains("Open document to " + Get<string>("m_calibReportPath"), Log);
            string[] opened = XdgOpen.Tests.OpenerRecord.Opened(record, 3);
            Assert.Contains("http://localhost/devices/1", opened);
            Assert.Contains(Get<string>("m_calibReportPath"), opened);
        }

        [Fact]
        public void UserSettings_AreKeptBetweenRuns()
        {
            Open();
            Connect();
            Get<MaskedTextBox>("tbAssignedCompanyID").Text = "2";
            Get<TextBox>("tbDealerPoNo").Text = "PO-55";
            Get<TextBox>("tbPcbComment").Text = "batch of May";
            Call("SaveUserSettings");

            // Cleared so that the assert below proves LoadUserSettings restored it.
            Set("m_tmpInputPOno", null);
            Call("LoadUserSettings");
            Assert.Equal(2, Get<int>("m_tmpInputAssignCompanyId"));
            Assert.Equal("PO-55", Get<string>("m_tmpInputPOno"));
            Assert.Equal("batch of May", Get<string>("m_tmpInputPcbComment"));
            Assert.Equal(2021150042L, Get<long>("m_tmpInputEqNo"));
        }

        // ---------------------------------------------------------------- rules and errors

        [Fact]
        public void Connect_WithoutSerialNumber_AsksForIt()
        {
            Open();
            Connect("");
            Assert.Contains("Please enter the 8 digits of the serial number.", Log);
            // The form stops before contacting the camera: no info request reached it.
            Assert.Equal(0, m_camera.InfoRequests);
        }

        [Fact]
        public void Connect_WithoutCamera_ReportsNotConnected()
        {
            Open();
            // Nothing listens at this address, so the camera call fails.
            Get<TextBox>("tbIPAddress").Text = "127.0.2.3";
            Connect();
            Assert.Equal("Device not connected", Text("labelDeviceConnectedStatus"));
            Assert.Contains("An error occurred.", Log);
            Assert.False(Get<bool>("m_sonavuConnected"));
        }

        [Fact]
        public void Connect_ReportUnknownToFileServer_IsLoggedAndNotKept()
        {
            Open();
            Connect("21150043");
            Assert.Contains("Unable to download the certificate", Log);
            Assert.False(Get<bool>("m_ReportExists"));
            // The equipment number still comes from the camera info even when there is no report.
            Assert.Equal("2021150043", Text("tbEqNo"));
        }

        [Fact]
        public void SerialNumber_WithYearPrefix22_DoesNotOverflow()
        {
            m_camera.SerialNumber = "SV22-22150042";
            Open();
            Connect("22150042");
            // 2222150042 is above int.MaxValue (2147483647), while 2021150042 is below it, so only
            // a long-wide path shows and saves it intact.
            Assert.Equal("2222150042", Text("tbEqNo"));
            Assert.Equal("2222150042", Text("tbPcbSerialId"));
            Save();
            Assert.Equal("2222150042", (string)Data("devices").Elements().Single().Attribute("equipment_no"));
        }

        [Fact]
        public void UserWithoutSavingRight_GetsNoRegistrationInputs()
        {
            Open("viewer", "viewer123");
            Connect();
            // The registration group is disabled for a user without the saving right, while the
            // Extranet view stays enabled.
            Assert.False((bool)Call("UserCanSave"));
            Assert.False(Get<Control>("ultraGroupBoxDeviceInfo").Enabled);
            Assert.True(Get<Control>("ultraGroupBoxExtranetDeviceInfo").Enabled);
        }
    }
}
