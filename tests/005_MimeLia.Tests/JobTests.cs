/*
 * Runs each job of the calibration tool end to end against a bench fixture shared by the whole
 * collection. The bench holds a simulated device whose values each test sets and reads back, and a
 * data file holding the extranet's tables. Bench.Connected gives a form already connected to both.
 * Most tests drive private handlers of the form through Bench.Call and read private fields with
 * Bench.Get. They then check the form's state, the values stored in the device and the rows that
 * Data reads from the file. A few tests talk to the device directly through the communication
 * class, after pointing its static DeviceAddress at the bench.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using MimeLia.Helpers;
using MimeLia.Services;
using SDT.SharedClasses.Enums;
using SDT270Updater.SDTDevice;
using SDT280Server;
using SinuTestCommunication;
using Xunit;

namespace MimeLia.Tests
{
    /// <summary>One test a job of the tool, through its form (as the handlers run them) and its libraries.</summary>
    [Collection("SDT340 bench")]
    public class JobTests
    {
        readonly Bench m_bench;

        public JobTests(Bench bench)
        {
            // xUnit builds a new instance for each test while the bench stays shared, so the
            // constructor resets the device values every test relies on. RuleTests changes some of
            // these and puts back the same values.
            m_bench = bench;
            m_bench.Device.PcbSerialId = "340A1B2C3D4E";
            m_bench.Device.Temperature = 24.6f;
            m_bench.Device.OffsetUS = -1.2f;
            // Seven zeroed slots per band, so a compensation written by a calibration shows as a
            // change from 0.
            m_bench.Device.CalibrationUS = new float[7];
            m_bench.Device.CalibrationAudio = new float[7];
        }

        /// <summary>
        /// Reloads the file on every call so that writes made by the form are seen. A missing table
        /// yields an empty element, whose Elements() is empty instead of throwing.
        /// </summary>
        XElement Data(string table) { return XDocument.Load(m_bench.DataFile).Root.Element(table) ?? new XElement(table); }

        [Fact]
        public void Connect_FindsTheSinuTestAndTheSdt340()
        {
            MimeLiaForm form = m_bench.Connected();
            Assert.True(Bench.Get<bool>(form, "SinuTestStatus"));
            Assert.True(Bench.Get<bool>(form, "sinutestIsRegistered") && Bench.Get<bool>(form, "sinuTestIsCalibrated"));
            Assert.True(Bench.Get<bool>(form, "SinuTestBlackChannelStatus") && Bench.Get<bool>(form, "SinuTestRedChannelStatus"));
            Assert.True(Bench.Get<bool>(form, "SDT340Status"));
            Assert.Equal("340A1B2C3D4E", Bench.Get<SDT340DeviceInfo>(form, "m_deviceInfo").p_PcbSerialId);
        }

        [Fact]
        public void RegisterPcb_SavesItOnTheExtranetAndWritesItIntoTheDevice()
        {
            // A serial of its own keeps this registration apart from rows left in the same data
            // file by other tests.
            m_bench.Device.PcbSerialId = "340000000001";
            MimeLiaForm form = m_bench.Connected();
            Bench.SetText(form, "tbPcbNo", "000321");
            Bench.SetText(form, "tbBatchNo", "4");
            Bench.SetText(form, "tbBatchMonth", "10");
            Bench.SetText(form, "tbBatchYear", "26");
            Bench.Call(form, "SavePcbOnExtranetThread");
            Assert.True(Bench.Extranet(form).PCBRegistered);
            // The PCB number typed as 000321 is stored with its leading zeros dropped, as 321. The
            // same value is also written into the device.
            Assert.Equal("321", (string)Data("pcbs").Elements().Single(p => (string)p.Attribute("serial_id") == "340000000001").Attribute("pcb_no"));
            Assert.Equal(321, m_bench.Device.PcbNr);
            Assert.Equal(10, m_bench.Device.BatchMonth);
        }

        [Fact]
        public void RegisterDevice_SavesItOnTheExtranetAndWritesTheEquipmentNumberAndModeIntoTheDevice()
        {
            m_bench.Device.PcbSerialId = "340000000002";
            MimeLiaForm form = m_bench.Connected();
            Bench.SetText(form, "tbEqNo", "342600002");
            Bench.SetText(form, "tbAssignedCompany", "000001");
            // Ticking tank test mode is what the check on the device's first mode flag expects to
            // see.
            Bench.Get<System.Windows.Forms.CheckBox>(form, "cbTankTestMode").Checked = true;
            Bench.Call(form, "SaveDeviceOnExtranetThread");
            Assert.True(Bench.Extranet(form).DeviceRegistered);
            Assert.Contains(Data("devices").Elements(), d => (string)d.Attribute("equipment_no") == "342600002");
            Assert.Equal(342600002, m_bench.Device.EquipmentNr);
            Assert.True(m_bench.Device.Mode[0]);
        }

        [Fact]
        public void WritePcbAndDevice_TheDeviceKeepsWhatIsWritten()
        {
            // DeviceAddress is static, so it is set before the communication object is created and
            // applies to every instance.
            SDT280Communication.DeviceAddress = Bench.Address;
            SDT280Communication comm = new SDT280Communication();
            SDT340DeviceInfo info = new SDT340DeviceInfo();
            Assert.True(comm.GetDeviceInfo(ref info));
            info.p_PcbNr = 77;
            info.p_BatchNr = 3;
            info.p_EquipmentNr = 342600077;
            // The changed info is written back and then read into a fresh object, so the values
            // checked come from the device and not from info.
            Assert.True(comm.UpdateExtranetInfo(info));
            SDT340DeviceInfo back = new SDT340DeviceInfo();
            comm.GetDeviceInfo(ref back);
            Assert.Equal(77, back.p_PcbNr);
            Assert.Equal(342600077, back.p_EquipmentNr);
        }

        [Fact]
        public void FunctionalTest_PowerSupplyAndTemperaturePass()
        {
            MimeLiaForm form = m_bench.Connected();
            Bench.Call(form, "ExternalPowerSupplyTest");
            Bench.Call(form, "ReadTemperature");
            Assert.Equal("OK", Bench.Get<System.Windows.Forms.Label>(form, "LemoRedPowerSupplyLbl").Text);
            Assert.StartsWith("24.6", Bench.Get<System.Windows.Forms.Label>(form, "TemperatureLbl").Text);
            Assert.True(Bench.Get<bool[]>(form, "FunctionnalTestStatus")[1]);
            Assert.Equal(1500f, new SDT280Communication().GetRPMTest());
        }

        [Fact]
        public void Verification_ReadsTheLevelsAsTheDeviceHasThem()
        {
            MimeLiaForm form = m_bench.Connected();
            Bench.Call(form, "CheckVerification");
            CalibrationValues[] rows = Bench.Get<CalibrationValues[]>(form, "m_initial_values");
            // The -1.2 offset set in the constructor shows in the first ultrasound reading, 38.8,
            // which the calibration later brings to 40.0.
            Assert.Equal(38.8f, rows[0].ValueUS, 2);
            Assert.Equal(40.8f, rows[0].ValueAudio, 2);
            Assert.Equal(CompensationHelper.CompensationHelperStatus.csToCalibrate, Bench.Get<CompensationHelper.CompensationHelperStatus>(form, "FinalStatus"));
        }

        [Fact]
        public void Calibration_CompensatesTheDeviceAndStoresSessionReportAndKey()
        {
            MimeLiaForm form = m_bench.Connected();
            ExtranetUtils ext = Bench.Extranet(form);
            // The PCB and the device are registered first and the data is reloaded, so the form
            // finds both registered before it calibrates.
            ext.SavePcbOnExtranet("340A1B2C3D4E", 2, 123, 5, 11, 26);
            ext.SaveDeviceOnExtranet(new SDT.SharedClasses.SDTDeviceInfo { p_PcbSerialId = "340A1B2C3D4E", p_EquipmentNr = 342600001, p_ExtranetAssignedCompanyId = 1 });
            Bench.Call(form, "ReloadDataThread");
            bool[] functional = Bench.Get<bool[]>(form, "FunctionnalTestStatus");
            // The first two functional checks are marked as passed, as a run of the functional
            // test would leave them.
            functional[0] = functional[1] = true;
            // A fresh report folder is set into the private ReportDir, so exactly one .docx in it
            // proves that this run wrote the report.
            string reports = Path.Combine(Path.GetTempPath(), "mimelia-reports-" + Guid.NewGuid().ToString("N"));
            form.GetType().GetField("ReportDir", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(form, reports);

            Assert.Equal(CompensationHelper.CompensationHelperStatus.csCalibrate, Bench.Call(form, "CheckCalibration"));
            // With OffsetUS at -1.2, the compensation stored in the first ultrasound slot is +1.2,
            // and the reading after it is 40.0.
            Assert.Equal(1.2f, m_bench.Device.CalibrationUS[0], 2);
            Assert.Equal(40.0f, Bench.Get<CalibrationValues[]>(form, "m_final_values")[0].ValueUS, 2);

            Bench.Call(form, "CreateDeviceCalibrationExtranet");
            Bench.Call(form, "VerificationReport");
            ext.CreateCalibrationKey(DateTime.Now, DateTime.Now.AddMonths(12), "PO-1", "");
            Assert.Equal(14, Data("receiverVerifications").Elements().Count());
            Assert.Single(Directory.GetFiles(reports, "*.docx"));
            Assert.NotEmpty(Data("documents").Elements());
            Assert.NotEmpty(Data("keys").Elements());
        }

        [Fact]
        public void Calibration_StopsWhenTheSinuTestIsDisconnected()
        {
            MimeLiaForm form = m_bench.Connected();
            CalibrationHelper sweep = new CalibrationHelper(Bench.Get<SinuTestCommunicationClass>(form, "m_sinutest"));
            sweep.calibrationStep = CalibrationStepMode.CalibrationMode;
            // The sweep runs on a pool thread so the test can close the port and set StopAction
            // while the sweep is in progress.
            Task run = Task.Run(() => sweep.CheckThread(SinuTestCommunicationClass.Channel.US));
            // the Disconnect button: the SinuTest's port closes and the sweep is told to stop
            Bench.Get<SinuTestCommunicationClass>(form, "m_sinutest").ClosePort();
            sweep.StopAction = true;
            // The sweep must end within 20 seconds of both signals; otherwise Wait returns false.
            Assert.True(run.Wait(TimeSpan.FromSeconds(20)));
        }

        [Fact]
        public void FirmwareUpdate_EndsAtTheLicenceRefusal()
        {
            string message = null;
            SDTDeviceUserControl updater = new SDTDeviceUserControl(SoftwareCode.SDT340, ExtranetEnvironment.Production, 1);
            // The licence path is unique per run and does not exist, so no licence file is found.
            updater.p_LicenseFilePath = Path.Combine(Path.GetTempPath(), "no-licence-" + Guid.NewGuid().ToString("N"));
            // The message text is captured instead of showing a modal box, so the refusal can be
            // checked with no user present.
            updater.p_DelegateShowModalMessageBox = (text, caption, b, i, d) => message = text;
            updater.Online.UpdateDevice(1, DeviceFamilyType.SDT340);
            Assert.False(updater.Online.p_update340Success);
            Assert.Contains("no valid update licence", message);
        }

        [Fact]
        public void Bluetooth_IsSwitchedOnAndOff()
        {
            SDT280Communication.DeviceAddress = Bench.Address;
            SDT280Communication comm = new SDT280Communication();
            SDT340DeviceInfo info = new SDT340DeviceInfo();
            Assert.True(comm.EnableBluetooth(true));
            comm.GetDeviceInfo(ref info);
            Assert.Equal(1, info.p_Is_bluetooth_enabled);
            Assert.True(comm.EnableBluetooth(false));
            // After switching off, the test checks the device's own field instead of reading the
            // info again.
            Assert.Equal(0, m_bench.Device.Bluetooth);
        }

        [Fact]
        public void LogMail_IsHandedToTheExtranet()
        {
            MimeLiaForm form = m_bench.Connected();
            Bench.Call(form, "SendLogMail");
            XElement mail = Data("mails").Elements().Last();
            Assert.Equal("SDT340Calibration - Calibration (log details)", (string)mail.Attribute("subject"));
            Assert.Contains("SDT340 connected", mail.Value);
        }

        [Fact]
        public void Reload_FindsThePcbRegisteredMeanwhile()
        {
            m_bench.Device.PcbSerialId = "340000000003";
            MimeLiaForm form = m_bench.Connected();
            // The fresh serial is unregistered at connect time. Registering it afterwards and
            // reloading must set pcbIsRegistered without a reconnect.
            Assert.False(Bench.Get<bool>(form, "pcbIsRegistered"));
            Bench.Extranet(form).SavePcbOnExtranet("340000000003", 2, 333, 1, 1, 26);
            Bench.Call(form, "ReloadDataThread");
            Assert.True(Bench.Get<bool>(form, "pcbIsRegistered"));
        }

        [Fact]
        public void Links_OpenTheDevicePage()
        {
            // Starts recording what the desktop opener receives. Opened then returns the recorded
            // targets, here one.
            string record = XdgOpen.Tests.OpenerRecord.Start();
            MimeLiaForm form = m_bench.Connected();
            ExtranetUtils ext = Bench.Extranet(form);
            // The target the link opens must end with the equipment id set on the extranet's
            // device info.
            ext.DeviceInfo.p_ExtranetEquipmentId = 7;
            Bench.Call(form, "lnkExtranetDevice_LinkClicked", null, null);
            Assert.Equal(new[] { "http://localhost/devices/7" }, XdgOpen.Tests.OpenerRecord.Opened(record, 1));
        }
    }
}
