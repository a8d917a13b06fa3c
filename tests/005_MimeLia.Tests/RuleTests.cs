/*
 * Checks the rules and error paths of the SDT340 bench program: how a compensation value is
 * judged, rejected calibration, temperature limits, failed connections, Extranet failures while
 * registering, PCB number format and licence checks. Every test shares one Bench fixture through
 * the xUnit collection, and reaches the form's private members through Bench.Call, Bench.Get and
 * Bench.SetText. The constructor resets the shared device before each test. Tests that change a
 * device setting or a static address put it back in a finally block, so later tests in the
 * collection see the bench defaults.
 */
using System;
using System.IO;
using MimeLia.Helpers;
using SDT.SharedClasses.Enums;
using SDT270Updater.License;
using SDT280Server;
using Xunit;

namespace MimeLia.Tests
{
    /// <summary>The rules and error paths the jobs rest on.</summary>
    [Collection("SDT340 bench")]
    public class RuleTests
    {
        /// <summary>
        /// The collection fixture, shared by every test in the collection. Its device state
        /// outlives each test, so any change must be undone.
        /// </summary>
        readonly Bench m_bench;

        public RuleTests(Bench bench)
        {
            m_bench = bench;
            // xUnit builds a new instance for each test, so this runs before every test. Fresh
            // seven-element arrays start both calibration tables at zero, which lets a test prove
            // that nothing was written to them.
            m_bench.Device.PcbSerialId = "340A1B2C3D4E";
            m_bench.Device.CalibrationUS = new float[7];
            m_bench.Device.CalibrationAudio = new float[7];
        }

        /// <summary>
        /// Each row gives a compensation value and the status Judge must return for it, one row for
        /// each of the three statuses.
        /// </summary>
        [Theory]
        [InlineData(0.3f, CompensationHelper.CompensationHelperStatus.csCalibrate)]
        [InlineData(-1.8f, CompensationHelper.CompensationHelperStatus.csToCalibrate)]
        [InlineData(4.0f, CompensationHelper.CompensationHelperStatus.csRejected)]
        public void Compensation_IsJudgedByTolerance(float compensation, CompensationHelper.CompensationHelperStatus expected)
        {
            Assert.Equal(expected, CompensationHelper.Judge(compensation));
        }

        [Fact]
        public void Calibration_IsRejectedWhenTheDeviceIsBeyondCorrection()
        {
            // An offset of -5 is set so that CheckCalibration judges the device as rejected.
            m_bench.Device.OffsetUS = -5f;
            try
            {
                MimeLiaForm form = m_bench.Connected();
                Assert.Equal(CompensationHelper.CompensationHelperStatus.csRejected, Bench.Call(form, "CheckCalibration"));
                // After a rejection the first US calibration entry stays at the zero the
                // constructor set.
                Assert.Equal(0f, m_bench.Device.CalibrationUS[0]);
            }
            finally
            {
                // Puts back the bench's default offset for the tests that follow.
                m_bench.Device.OffsetUS = -1.2f;
            }
        }

        [Fact]
        public void Temperature_OutOfRangeFailsTheTest()
        {
            m_bench.Device.Temperature = 45f;
            try
            {
                MimeLiaForm form = m_bench.Connected();
                Bench.Call(form, "ReadTemperature");
                // After ReadTemperature runs at 45 degrees, entry 1 of the functional-test status
                // array must be false.
                Assert.False(Bench.Get<bool[]>(form, "FunctionnalTestStatus")[1]);
            }
            finally
            {
                m_bench.Device.Temperature = 24.6f;
            }
        }

        [Fact]
        public void Connect_WithoutASerialPortLeavesTheSinuTestUnconnected()
        {
            MimeLiaForm form = m_bench.OpenForm();
            // With the port list empty, ConnectSinuTest has no port to open.
            Bench.Get<System.Windows.Forms.ComboBox>(form, "combo_SerialPorts").Items.Clear();
            Bench.Call(form, "ConnectSinuTest");
            Assert.False(Bench.Get<bool>(form, "SinuTestStatus"));
        }

        [Fact]
        public void Connect_NoSdt340OnTheAddress()
        {
            MimeLiaForm form = m_bench.OpenForm();
            // DeviceAddress is static, so it is pointed at an address with no SDT340 and restored
            // in the finally block.
            SDT280Communication.DeviceAddress = "127.0.5.2";
            try
            {
                Bench.Call(form, "Connect340");
                Assert.False(Bench.Get<bool>(form, "SDT340Status"));
            }
            finally
            {
                SDT280Communication.DeviceAddress = Bench.Address;
            }
        }

        [Fact]
        public void RegisterPcb_TheExtranetOutOfReachIsReported()
        {
            MimeLiaForm form = m_bench.Connected();
            // The batch fields are filled so that input checks pass and only the Extranet can
            // fail.
            Bench.SetText(form, "tbBatchNo", "4");
            Bench.SetText(form, "tbBatchMonth", "10");
            Bench.SetText(form, "tbBatchYear", "26");
            Assert.Contains("Saving PCB", m_bench.WithExtranetDown(() => Bench.Call(form, "SavePcbOnExtranetThread")));
            // The "Please enter" prompt must not appear in the log, so the error reported above
            // came from the unreachable Extranet and not from missing input.
            Assert.DoesNotContain("Please enter", Bench.Get<System.Windows.Forms.RichTextBox>(form, "logTextBox").Text);
        }

        [Fact]
        public void RegisterDevice_TheExtranetOutOfReachIsReported()
        {
            MimeLiaForm form = m_bench.Connected();
            Bench.SetText(form, "tbEqNo", "342600004");
            Bench.SetText(form, "tbAssignedCompany", "000001");
            Assert.Contains("Saving Device", m_bench.WithExtranetDown(() => Bench.Call(form, "SaveDeviceOnExtranetThread")));
            Assert.DoesNotContain("Please enter", Bench.Get<System.Windows.Forms.RichTextBox>(form, "logTextBox").Text);
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("000123", true)]
        [InlineData("12345", false)]
        public void PcbNumber_IsEmptyOrSixDigits(string pcbNr, bool valid)
        {
            // ValidatePCBNr accepts an empty string or six digits. "12345", with five digits, is
            // refused.
            Assert.Equal(valid, Bench.Call(m_bench.OpenForm(), "ValidatePCBNr", pcbNr));
        }

        [Fact]
        public void Licence_WithAForgedSignatureIsRefused()
        {
            // A GUID in the name keeps each run's licence file apart, and the finally block
            // deletes it.
            string path = Path.Combine(Path.GetTempPath(), "forged-" + Guid.NewGuid().ToString("N") + ".lic");
            File.WriteAllLines(path, new[] { "serial=1234", "licence=42", "signature=" + Convert.ToBase64String(new byte[128]) });
            try
            {
                new LicenseLogic(path, SoftwareCode.SDT270COMM);
                // p_Valid and p_Serial are static, so the test reads the state the constructor
                // left. A refused licence leaves serial 0.
                Assert.False(LicenseLogic.p_Valid);
                Assert.Equal(0, LicenseLogic.p_Serial);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
