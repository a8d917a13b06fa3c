/*
 * Tests the rules and error paths the jobs depend on. They cover missing ports, readings refused
 * by the Checker, an application install, and clamping of the calibration months. They also cover
 * saving settings from badly typed boxes, refusing a PCB write with no number, the Checker type
 * shown for an equipment number, and a report that fails its tolerance. Most tests share the bench
 * from the "Checker bench" collection; the report test needs only a temporary folder.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA270Updater.GARRALIAChecker;
using Xunit;

namespace SelbeNor.Tests
{
    /// <summary>The rules and error paths the jobs rest on.</summary>
    [Collection("Checker bench")]
    public class RuleTests
    {
        readonly Bench m_bench;

        public RuleTests(Bench bench)
        {
            m_bench = bench;
        }

        [Fact]
        public void No_port_is_no_checker()
        {
            CheckerDevice checker = new CheckerDevice();
            // An empty port name, a null port and a port with no device must all mean no Checker.
            Assert.False(checker.OpenCheckerPort(string.Empty));
            Assert.False(checker.IsDeviceChecker(null, true));
            Assert.False(checker.DetectChecker("/dev/ttyUSB99"));
        }

        [Fact]
        public void The_checker_refuses_a_reading_before_measuring_and_an_odd_amplification()
        {
            CheckerCommunication com = new CheckerCommunication(m_bench.CheckerPort);
            try
            {
                // With measuring stopped, the Checker must refuse an RMS reading, and it must
                // refuse an amplification of 7; both surface as IOException.
                com.StopMeasure();
                Assert.Throws<IOException>(() => com.GetRMS());
                Assert.Throws<IOException>(() => com.SetAmplification(7));
            }
            finally
            {
                // Closes the port even when an assertion fails, so later tests can open it.
                com.Close();
            }
        }

        [Fact]
        public void A_checker_without_application_gets_one_installed()
        {
            // Marks the Checker as having no application, under the server's lock, so detection
            // reports IsNoApp.
            lock (m_bench.Checker) m_bench.Checker.App = false;
            CheckerDevice checker = new CheckerDevice();
            Assert.True(checker.DetectChecker(m_bench.CheckerPort));
            Assert.True(checker.IsNoApp);

            // Reuses the detected Checker, so the update runs on the already found port.
            CheckerUpdater updater = new CheckerUpdater { p_Checker = checker };
            updater.UpdateFirmwareChecker(SoftwareCode.S09_1920, false, 0);

            Assert.True(updater.SuccessUpdateFirmwareChecker);
            Assert.True(m_bench.Checker.App);
        }

        [Fact]
        public void Calibration_months_stay_between_12_and_15()
        {
            using (CheckerCalibrationForm form = m_bench.OpenForm())
            {
                ComboBox months = Bench.Get<ComboBox>(form, "tbCalibMonth");
                // Values above range are clamped to 15, and text that is not a number falls back
                // to 12.
                months.Text = "20";
                Assert.Equal("15", months.Text);
                months.Text = "abc";
                Assert.Equal("12", months.Text);
            }
        }

        [Fact]
        public void A_gap_in_a_number_box_still_saves_the_settings()
        {
            using (CheckerCalibrationForm form = m_bench.OpenForm())
            {
                string dir = Path.Combine(Path.GetTempPath(), "reports009-" + Guid.NewGuid().ToString("N"));
                Bench.Get<TextBox>(form, "txtReportDir").Text = dir;
                // Spaces left inside the masked boxes must not stop the report path from being
                // saved.
                Bench.Get<MaskedTextBox>(form, "tbAssignedCompanyID").Text = "1 2";
                Bench.Get<MaskedTextBox>(form, "tbEQ").Text = "54 000123";

                Bench.Call(form, "SaveUserSettings");

                ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(CheckerCalibrationForm).Assembly
                    .GetType("SelbeNor.Properties.SelbeNor").GetProperty("Default").GetValue(null);
                // Reload rereads the stored values, so the assertion sees what SaveUserSettings
                // persisted, not a cached copy.
                settings.Reload();
                Assert.Equal(dir, settings["Input_ReportPath"]);
            }
        }

        [Fact]
        public void Writing_the_pcb_with_no_pcb_number_writes_nothing_into_the_checker()
        {
            using (CheckerCalibrationForm form = m_bench.OpenForm())
            {
                Bench.Call(form, "Scan");
                int pcbNr = m_bench.Checker.PcbNr;
                Bench.Get<MaskedTextBox>(form, "tbPCBNo").Text = string.Empty;

                bool done = false;
                // This thread is not a background thread, so the finally block must set the flag
                // and join it, even if the write throws.
                Thread closer = new Thread(() =>
                {
                    // answers the message box the write shows
                    while (!Volatile.Read(ref done))
                    {
                        // Closes every open form except the calibration form itself, which covers
                        // the message box the refused write shows.
                        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is CheckerCalibrationForm)).ToList())
                            try { f.BeginInvoke(new Action(f.Close)); } catch (Exception) { }
                        Thread.Sleep(200);
                    }
                });
                closer.Start();
                try { Bench.Call(form, "ForceWritePcb"); }
                finally { Volatile.Write(ref done, true); closer.Join(); }

                // The Checker's PCB number is unchanged, so nothing was written.
                Assert.Equal(pcbNr, m_bench.Checker.PcbNr);
            }
        }

        [Fact]
        public void An_equipment_number_outside_the_checker_range_shows_no_checker_type()
        {
            using (CheckerCalibrationForm form = m_bench.OpenForm())
            {
                MaskedTextBox eq = Bench.Get<MaskedTextBox>(form, "tbEQ");
                TextBox type = Bench.Get<TextBox>(form, "tbDeviceTypeValue");
                eq.Text = "540000123";
                Assert.Equal("Checker", type.Text);
                eq.Text = "430000001";
                // A number outside the Checker range must not show the Checker type.
                Assert.NotEqual("Checker", type.Text);
            }
        }

        [Fact]
        public void A_reading_out_of_tolerance_makes_the_report_not_conform()
        {
            string dir = Path.Combine(Path.GetTempPath(), "report009-" + Guid.NewGuid().ToString("N"));
            // Builds the report directly with a 0.5 tolerance, without the form or the bench.
            WordGenerator.Generators.ReportGenerator report = new WordGenerator.Generators.ReportGenerator
            {
                ReportDocDir = dir,
                ReportNo = 5,
                Tolerance = 0.5f,
                Operator = new ExtranetContact { FullName = "Sam Service" },
                Device = new GARRALIADeviceInfo { p_EquipmentNr = 540000123 },
            };
            // Readings disagree by more than the tolerance, for example 94 against 92.7, a gap of
            // 1.3.
            string status = report.Generate(new double[] { 100, 94 }, new double[] { 98.8, 92.7 }, new double[] { 100.1, 95.2 }, false, false, string.Empty);

            Assert.Contains(report.ReportDocPath, status);
            using (var zip = System.IO.Compression.ZipFile.OpenRead(report.ReportDocPath))
            using (var r = new StreamReader(zip.GetEntry("word/document.xml").Open()))
            {
                string doc = r.ReadToEnd();
                Assert.Contains("NO", doc);
                // Matching ">YES<" checks that no text run reads exactly YES; plain "NO" could
                // match anywhere in the XML.
                Assert.DoesNotContain(">YES<", doc);
            }
        }
    }
}
