/*
 * Tests that run each job of the tool on the shared bench. Some drive the calibration form through
 * Bench.Call and Bench.Get; others use the Checker library classes directly on the kit's program
 * port. Checks are made on the form's fields, on the Checker server's state, and on the Extranet
 * data file reloaded after the job. Because the Checker state is shared, tests that change it set
 * what they need first, under the same lock the servers use.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using GARRALIA.SharedClasses.Enums;
using GARRALIA270Updater.GARRALIAChecker;
using Xunit;

namespace SelbeNor.Tests
{
    /// <summary>One test per job of the tool, through its form and its Checker library as the program joins them.</summary>
    [Collection("Checker bench")]
    public class JobTests
    {
        readonly Bench m_bench;

        public JobTests(Bench bench)
        {
            m_bench = bench;
        }

        XElement Data()
        {
            // Loads the data file fresh each time, so it shows what the jobs have just written.
            return XDocument.Load(m_bench.DataFile).Root;
        }

        [Fact]
        public void Scan_finds_both_devices_and_their_registration()
        {
            using (CheckerCalibrationForm form = m_bench.OpenForm())
            {
                Bench.Call(form, "Scan");

                Assert.True(Bench.Get<bool>(form, "m_deviceChecker"));
                Assert.True(Bench.Get<bool>(form, "m_deviceSinutest"));
                Assert.True(Bench.Get<bool>(form, "m_pcbRegistered"));
                Assert.True(Bench.Get<bool>(form, "m_deviceRegistered"));
                // The form's Checker must be talking on the kit's program-side port.
                Assert.Equal(m_bench.CheckerPort, Bench.Get<CheckerDevice>(form, "m_Checker").p_checkerCommunication.PortName);
                Assert.Equal(Bench.EquipmentNr, Bench.Get<TextBox>(form, "txtLblExtraEqNo").Text);
            }
        }

        [Fact]
        public void Device_plugged_in_is_scanned()
        {
            using (CheckerCalibrationForm form = m_bench.OpenForm())
            {
                // Sends the Windows device-change message with the device-arrival code, as when a
                // device is plugged in.
                Message arrival = Message.Create(IntPtr.Zero, 0x0219, (IntPtr)0x8000, IntPtr.Zero);
                Bench.Call(form, "WndProc", arrival);

                // The scan this starts is not finished when WndProc returns, so this polls up to
                // 100 × 100 ms, ten seconds, before asserting.
                for (int i = 0; i < 100 && !Bench.Get<bool>(form, "m_deviceChecker"); i++)
                    Thread.Sleep(100);
                Assert.True(Bench.Get<bool>(form, "m_deviceChecker"));
            }
        }

        [Fact]
        public void Connection_test_finds_the_sensor_power_supply()
        {
            using (CheckerCalibrationForm form = m_bench.OpenForm())
            {
                // The connection check needs both devices found by Scan first.
                Bench.Call(form, "Scan");
                Bench.Call(form, "CheckConnectionBetweenSinutestAndDevice");
                Assert.True(Bench.Get<bool>(form, "sinutestGARRALIADeviceConnected"));
            }
        }

        [Fact]
        public void Read_checker_data_into_the_device_info()
        {
            CheckerDevice checker = new CheckerDevice();
            Assert.True(checker.DetectChecker(m_bench.CheckerPort, true, true));
            Assert.Equal(540000123, checker.p_deviceInfo.p_EquipmentNr);
            Assert.Equal(1000, checker.p_deviceInfo.p_PcbNr);
            Assert.Equal(m_bench.Checker.Id128, checker.p_deviceInfo.p_PcbSerialId);
            Assert.False(checker.IsNoApp);
        }

        [Fact]
        public void Write_pcb_and_equipment_number_into_the_checker()
        {
            CheckerDevice checker = new CheckerDevice();
            Assert.True(checker.IsDeviceChecker(m_bench.CheckerPort, false));
            // Arguments in the order the assertions read back: PCB 1000, batch 8, year 26, month
            // 12. These values stay in the shared Checker for later tests.
            checker.p_checkerCommunication.WritePcbInfo(1000, 8, 26, 12, checker.p_OldFirmware);
            checker.p_checkerCommunication.WriteEquipmentNrInDevice(540000123, checker.p_OldFirmware);
            // Closes the port so the next test can open it.
            checker.CloseCheckerPort();

            Assert.Equal(8, m_bench.Checker.BatchNr);
            Assert.Equal(12, m_bench.Checker.BatchMonth);
            Assert.Equal(540000123, m_bench.Checker.EquipmentNr);
        }

        [Fact]
        public void Firmware_update_brings_the_checker_to_the_release()
        {
            // Sets an older firmware first, under the lock the server uses, so the update has
            // something to replace.
            lock (m_bench.Checker) { m_bench.Checker.Firmware = "2.10"; m_bench.Checker.Revision = 210; }
            CheckerUpdater updater = new CheckerUpdater();
            updater.p_Checker.p_checkerCommunication.PortName = m_bench.CheckerPort;

            updater.UpdateFirmwareChecker(SoftwareCode.SelbeNorApp, false, 0);

            Assert.True(updater.SuccessUpdateFirmwareChecker);
            Assert.Equal("3.02", m_bench.Checker.Firmware);
            Assert.Equal(302, m_bench.Checker.Revision);
            // The updater is no longer waiting for the update to finish.
            Assert.False(updater.p_updateFirmwareChecker.p_waitUpdateFinish);
        }

        [Fact]
        public void Refresh_reads_the_device_again_from_the_extranet()
        {
            using (CheckerCalibrationForm form = m_bench.OpenForm())
            {
                Bench.Call(form, "Scan");
                Data(); // the registration is the data file's
                // The device's company ID, 1, comes from the seeded device record.
                Bench.Call(form, "LookupDeviceInfo", -1);
                Assert.True(Bench.Get<bool>(form, "m_deviceRegistered"));
                Assert.Equal("1", Bench.Get<TextBox>(form, "txtLblExtraCompanyID").Text);
            }
        }

        [Fact]
        public void Links_open_the_extranet_pages_of_the_device_and_its_company()
        {
            // Starts recording the URLs the system opener receives. The two link clicks must add
            // both pages.
            string record = XdgOpen.Tests.OpenerRecord.Start();
            using (CheckerCalibrationForm form = m_bench.OpenForm())
            {
                Bench.Call(form, "Scan");
                Bench.Call(form, "lnkExtranetDevices_LinkClicked", null, null);
                Bench.Call(form, "lnkExtranetCompanies_LinkClicked", null, null);
                string[] opened = XdgOpen.Tests.OpenerRecord.Opened(record, 2);
                Assert.Contains("http://localhost/companies/1", opened);
                Assert.Contains(opened, url => url.StartsWith("http://localhost/devices/"));
            }
        }

        /// <summary>
        /// Calibration (13 levels at 40 kHz), report, its upload, the calibration key and the log
        /// mail, then the verification-only test on the calibrated Checker.
        /// </summary>
        [Fact]
        public void Calibration_then_calibration_test()
        {
            string reportDir = Path.Combine(Path.GetTempPath(), "reports009-" + Guid.NewGuid().ToString("N"));
            lock (m_bench.Checker)
            {
                // Clears the stored compensation and sets all three date fields to 255, so the
                // checks below can only pass if calibration wrote them.
                m_bench.Checker.StoredCompensation = new float[13];
                m_bench.Checker.CalibrationDate = new[] { 255, 255, 255 };
            }
            using (CheckerCalibrationForm form = m_bench.OpenForm())
            {
                Bench.Call(form, "Scan");
                // Set after the scan, since the report is saved in this folder.
                Bench.Get<TextBox>(form, "txtReportDir").Text = reportDir; // typed into "Save report in"

                Assert.True((bool)Bench.Call(form, "Calibration"));

                // the compensation of each step takes away the Checker's own error
                for (int i = 0; i < 13; i++)
                    Assert.InRange(m_bench.Checker.StoredCompensation[i] + m_bench.Checker.GainError[i], -0.05, 0.05);
                // The first date field holds the two-digit year of today.
                Assert.Equal(int.Parse(DateTime.Now.ToString("yy")), m_bench.Checker.CalibrationDate[0]);

                XElement data = Data();
                XElement session = data.Element("calibrations").Elements().Single();
                Assert.Equal("1", (string)session.Attribute("calibration"));
                // One verification record per level, 13 in all.
                Assert.Equal(13, data.Element("checkerVerifications").Elements().Count());
                Assert.Equal("Calibration", (string)data.Element("keys").Elements().Single().Attribute("type"));
                Assert.Contains("540000123", (string)data.Element("mails").Elements().Single());
                Assert.Single(Directory.GetFiles(reportDir, "*.docx"));
                // The uploaded report is a .docx, a zip archive whose body is word/document.xml.
                string report = (string)data.Element("documents").Elements().Single().Attribute("stored");
                using (ZipArchive zip = ZipFile.OpenRead(report))
                using (StreamReader r = new StreamReader(zip.GetEntry("word/document.xml").Open()))
                {
                    string doc = r.ReadToEnd();
                    Assert.Contains("Agilent 34401A", doc);
                    Assert.Contains("YES", doc);
                }

                // The verification-only run must pass on the Checker just calibrated.
                Assert.True((bool)Bench.Call(form, "CalibrationTest"));
            }
        }
    }
}
