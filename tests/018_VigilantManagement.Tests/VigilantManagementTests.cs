/*
 * These tests drive the device management form the way the program does. A class fixture starts
 * the device server and the calibration file server on a local address, registers one calibration
 * for the device's serial and points the program's address settings at both. Every test gets a new
 * form built on a fresh Extranet data file path, and it shares only the two servers. The helpers
 * type into controls, call handlers through reflection, join the form's connection thread and pump
 * the message loop, so that worker results reach the controls. Outcomes are read from the form's
 * fields and log and from the XML data file itself.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GARRALIA.SharedClasses;
using VendorFileServer;
using VigilantDevice;
using WebserviceInterface;
using Xunit;

namespace VigilantManagement.Tests
{
    /// <summary>
    /// The Vigilant device and the vendor's file server (stand-ins, on 127.0.18.1), started once;
    /// the program's address settings pointed at them.
    /// </summary>
    public sealed class Servers : IDisposable
    {
        /// <summary>
        /// FULL_SERIAL is what the device reports and what becomes the equipment number, while
        /// SERIAL is registered with it on the file server.
        /// </summary>
        public const int FULL_SERIAL = 20240117, SERIAL = 117;
        public static readonly DateTime CALIBRATED = new DateTime(2026, 3, 2);
        public readonly VigilantDeviceServer Device = new VigilantDeviceServer("http://127.0.18.1:8118/");
        public readonly CalibrationFileServer Files = new CalibrationFileServer("http://127.0.18.1:8119/");

        public Servers()
        {
            Device.Start();
            Files.AddCalibration(FULL_SERIAL, SERIAL, CALIBRATED);
            Files.Start();
            // The settings object is reached through its type name and the static Default
            // property. Assigning its entries changes the addresses the form uses in this process.
            SettingsBase settings = (SettingsBase)typeof(VigilantManagementForm).Assembly
                .GetType("VigilantManagement.Properties.VigilantManagement").GetProperty("Default").GetValue(null);
            settings["Vigilant_IPAddresses"] = "127.0.18.1:8118";
            settings["Vigilant_CalibrationServer"] = "127.0.18.1:8119";
        }

        public void Dispose() { Device.Dispose(); Files.Dispose(); }
    }

    public class VigilantManagementTests : IClassFixture<Servers>, IDisposable
    {
        private readonly Servers m_servers;
        private readonly string m_dataFile;
        private readonly VigilantManagementForm m_form;

        public VigilantManagementTests(Servers servers)
        {
            m_servers = servers;
            // The constructor resets the device's serial and password for each test, because one
            // test changes the serial on the shared server.
            m_servers.Device.FullSerial = Servers.FULL_SERIAL;
            m_servers.Device.Password = "vigilant";
            // A fresh Extranet data file (seeded with the users and companies) for each test.
            m_dataFile = Path.Combine(Path.GetTempPath(), "extranet-018-" + Guid.NewGuid().ToString("N") + ".xml");
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", m_dataFile);
            // The form is built only after the variable is set, so its proxy works on this test's
            // file.
            m_form = new VigilantManagementForm(new ExtranetProxy("operator", "operator123", "Vigilant Management"));
        }

        public void Dispose()
        {
            m_form.Dispose();
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", null);
            File.Delete(m_dataFile);
            // Documents stored by the Extranet go to a directory named after the data file, and
            // that directory is removed along with the file.
            if (Directory.Exists(m_dataFile + ".documents")) Directory.Delete(m_dataFile + ".documents", true);
        }

        // --- driving the form as the program does (its handlers and methods) ---

        private object Call(string method, params object[] args)
        {
            // The method is looked up by name alone, so GetMethod throws AmbiguousMatchException
            // if the name is overloaded.
            return typeof(VigilantManagementForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(m_form, args);
        }

        private T Field<T>(string name)
        {
            return (T)typeof(VigilantManagementForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_form);
        }

        private string Text(string control) { return Field<Control>(control).Text; }
        private void Type(string control, string text) { Field<Control>(control).Text = text; }
        /// <summary>
        /// The message loop is pumped before the log is read, so that text posted from worker
        /// threads has arrived.
        /// </summary>
        private string Log { get { Pump(); return Field<RichTextBox>("rtboxLog").Text; } }

        private static void Pump() { for (int i = 0; i < 5; i++) Application.DoEvents(); }

        /// <summary>Clicks Connect with the device password and waits for the Extranet lookup.</summary>
        private void Connect(string password)
        {
            Type("tbPassword", password);
            Call("buttonConnect_Click", null, EventArgs.Empty);
            // The thread field is null after a refused connect, as the test at 779 checks, hence
            // the null-conditional. Otherwise the test waits up to 30 seconds for the Extranet
            // lookup to finish.
            Field<Thread>("m_connectionThread")?.Join(30000);
            Pump();
        }

        /// <summary>Enters the registration inputs and saves (as after "Yes" to the confirmation).</summary>
        private void Register(string companyId)
        {
            Type("tbBatchNo", "41");
            Type("tbBatchMonth", "03");
            Type("tbBatchYear", "26");
            Type("tbAssignedCompanyID", companyId);
            Type("tbDealerPoNo", "PO-77");
            // SaveDeviceOnExtranet is called directly, so the confirmation dialog of the save
            // button never appears.
            Call("SaveDeviceOnExtranet");
            Pump();
        }

        /// <summary>
        /// The file is reloaded on every access, so each read sees what the last save wrote.
        /// </summary>
        private XElement Data { get { return XDocument.Load(m_dataFile).Root; } }

        // --- one test per job ---

        [Fact]
        public void Connect_ReadsSystemInfoCalibrationDateAndCertificate()
        {
            Connect("vigilant");

            Assert.True(Field<bool>("m_vigilantConnected"));
            Assert.Equal(Servers.FULL_SERIAL.ToString(), Text("tbTopPanelEquNo"));
            Assert.Equal(Servers.FULL_SERIAL.ToString(), Text("tbEqNo"));
            Assert.Equal("2.4.1-release", Text("tbFirmware"));
            Assert.Equal("2026-03-02", Text("tbDeviceCalibDate"));
            string pdf = Field<string>("m_calibReportPath");
            Assert.EndsWith("Test Report 20240117 Certificate.pdf", pdf);
            // The certificate must be a file starting with the PDF header and carrying the
            // calibration date from the file server.
            Assert.StartsWith("%PDF", File.ReadAllText(pdf));
            Assert.Contains("calibrated on 2026-03-02", File.ReadAllText(pdf));
            // Not yet on the Extranet.
            Assert.False(Field<bool>("m_deviceRegistered"));
            Assert.Contains("Device not found", Log);
        }

        [Fact]
        public void Save_RegistersPcbAndDevice_ThenCalibrationSessionWithCertificate()
        {
            Connect("vigilant");
            Register("2");

            XElement pcb = Data.Element("pcbs").Elements().Single();
            Assert.Equal("20240117", (string)pcb.Attribute("serial_id"));
            Assert.Equal("41", (string)pcb.Attribute("batch_nr"));
            XElement device = Data.Element("devices").Elements().Single();
            Assert.Equal("2", (string)device.Attribute("assigned_company_id"));
            // The firmware text "2.4.1-release" is stored as "241", keeping only its version
            // digits.
            Assert.Equal("241", (string)device.Attribute("firmware"));
            // The device record points to its PCB through pcb_id, and the document points to the
            // calibration session through reference_id.
            Assert.Equal((string)pcb.Attribute("id"), (string)device.Attribute("pcb_id"));
            // The device's calibration (2026-03-02) is newer than none: one session, its certificate attached.
            XElement session = Data.Element("calibrations").Elements().Single();
            XElement doc = Data.Element("documents").Elements().Single();
            Assert.Equal("Certificate", (string)doc.Attribute("type"));
            Assert.Equal((string)session.Attribute("id"), (string)doc.Attribute("reference_id"));
            Assert.True(File.Exists((string)doc.Attribute("stored")));

            // The form shows what the Extranet now holds.
            Assert.True(Field<bool>("m_deviceRegistered"));
            Assert.Equal("20240117", Text("tbExtranetEqNo"));
            Assert.Equal("PO-77", Text("tbExtranetDealerPoNo"));
            Assert.Equal("2. Dealer Example, Victor Viewer", Text("txtLblAssignedToTitle"));
            Assert.Equal("Hampshire", Text("txtLblCompanyRegion"));
        }

        [Fact]
        public void Reload_ShowsWhatChangedOnTheExtranet()
        {
            Connect("vigilant");
            Register("2");
            // Someone moves the device to company 1 on the Extranet.
            ExtranetProxy other = new ExtranetProxy("operator", "operator123", "test");
            // A second proxy fetches the device record, changes its company to 1 and passes it
            // back to CreateDevice, which leaves company 1 on the Extranet for the refresh to
            // show.
            GARRALIADeviceInfo info = (GARRALIADeviceInfo)other.LookupDevice(Servers.FULL_SERIAL, "20240117").objects[0];
            info.p_ExtranetAssignedCompanyId = 1;
            other.CreateDevice(info, GARRALIA.SharedClasses.Enums.DeviceType.VIGILANT);

            Call("btnRefreshDeviceInfo_Click", null, EventArgs.Empty);
            // The refresh reuses m_connectionThread, so the test waits on it as Connect does
            // before reading the controls.
            Field<Thread>("m_connectionThread").Join(30000);
            Pump();

            Assert.Equal("1", Text("tbExtranetAssignedCompanyID"));
            Assert.Equal("1. GARRALIA, Olivia Operator", Text("txtLblAssignedToTitle"));
        }

        [Fact]
        public void Links_OpenTheDeviceAndCompanyPagesOfTheExtranet()
        {
            string record = XdgOpen.Tests.OpenerRecord.Start();
            Connect("vigilant");
            Register("2");
            string id = (string)Data.Element("devices").Elements().Single().Attribute("id");

            Call("lnkExtranetDevice_LinkClicked", null, null);
            Call("lnkExtranetCompanies_LinkClicked", null, null);

            // Each link is written to the log before it is opened, and the device page ends with
            // the id that the data file gave the device.
            Assert.Contains("Navigating to http://localhost/devices/" + id, Log);
            Assert.Contains("Navigating to http://localhost/companies/2", Log);
            string[] opened = XdgOpen.Tests.OpenerRecord.Opened(record, 2);
            Assert.Contains("http://localhost/devices/" + id, opened);
        }

        [Fact]
        public void ViewReport_OpensTheDownloadedCertificate()
        {
            string record = XdgOpen.Tests.OpenerRecord.Start();
            Connect("vigilant");

            Call("btnViewReport_Click", null, EventArgs.Empty);

            Assert.Contains("Open document to " + Field<string>("m_calibReportPath"), Log);
            string[] opened = XdgOpen.Tests.OpenerRecord.Opened(record, 1);
            Assert.Equal(new[] { Field<string>("m_calibReportPath") }, opened);
        }

        [Fact]
        public void Disconnect_ResetsTheForm()
        {
            Connect("vigilant");

            Call("btnDisconnect_Click", null, EventArgs.Empty);

            Assert.False(Field<bool>("m_vigilantConnected"));
            Assert.Equal("-", Text("tbTopPanelEquNo"));
            Assert.Equal(string.Empty, Text("tbEqNo"));
            Assert.Equal("Device not connected", Text("labelDeviceConnectedStatus"));
        }

        // --- rules and error paths ---

        [Fact]
        public void WrongDevicePassword_IsRefusedByTheDevice()
        {
            Connect("not-the-password");

            Assert.False(Field<bool>("m_vigilantConnected"));
            Assert.Contains("Vigilant information could not be retrieved from the API.", Log);
            // A refused password leaves no connection thread, so the Extranet lookup never starts.
            Assert.Null(Field<Thread>("m_connectionThread"));
        }

        [Fact]
        public void DeviceWithoutCalibrationRecord_ConnectsWithoutDateNorCertificate()
        {
            // No calibration is registered for this serial, so connecting succeeds without a date
            // or a certificate.
            m_servers.Device.FullSerial = 20249999;
            Connect("vigilant");

            Assert.True(Field<bool>("m_vigilantConnected"));
            Assert.Contains("Error to read calibration date", Log);
            Assert.Contains("Unable to download the certificate", Log);
            Assert.False(Field<bool>("m_ReportExists"));
            Assert.Equal(string.Empty, Text("tbDeviceCalibDate"));
        }

        [Fact]
        public void CalibrationSession_IsCreatedOnlyForANewerCalibration()
        {
            Connect("vigilant");
            Register("2");
            // A second connect finds the Extranet's calibration (today) newer than the device's.
            Call("btnDisconnect_Click", null, EventArgs.Empty);
            Connect("vigilant");

            // After the second connect the device is still found, yet the calibrations list still
            // holds exactly one entry, so no session was added.
            Assert.True(Field<bool>("m_deviceRegistered"));
            Assert.Single(Data.Element("calibrations").Elements());
        }

        [Fact]
        public void SaveRight_OnlyForGarraliaUsers()
        {
            // The operator account may save, while a form built for the viewer account on the same
            // data file may not.
            Assert.True((bool)Call("UserCanSave"));
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", m_dataFile);
            using (VigilantManagementForm viewerForm = new VigilantManagementForm(new ExtranetProxy("viewer", "viewer123", "test")))
            {
                MethodInfo canSave = typeof(VigilantManagementForm).GetMethod("UserCanSave", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.False((bool)canSave.Invoke(viewerForm, null));
            }
        }

        [Fact]
        public void ExtranetSignIn_RefusesAWrongPassword()
        {
            // The proxy constructor checks the account, and it throws UnauthorizedAccessException
            // for a wrong password and for an unknown user.
            Assert.Throws<UnauthorizedAccessException>(() => new ExtranetProxy("operator", "wrong", "test"));
            Assert.Throws<UnauthorizedAccessException>(() => new ExtranetProxy("nobody", "operator123", "test"));
        }
    }
}
