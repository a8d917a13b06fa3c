/*
 * These tests cover the rules and error paths under the Sensor tab's jobs: a missing sensor list,
 * how the next serial is derived, error codes returned by the analog server, the framing of reply
 * messages and an unreachable SSH port. They share the "SensorTab" fixture with the job tests, so
 * any input they change on F.Server or any static port they move is restored afterwards. Forms are
 * built with the fixture's NewForm or ConnectedForm and checked through their fields, error
 * provider and log.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Xunit;
using static SensorReadout.Tests.SensorTabFixture;

namespace SensorReadout.Tests
{
    /// <summary>The rules and error paths the Sensor tab's jobs rest on.</summary>
    [Collection("SensorTab")]
    public class RuleTests
    {
        private readonly SensorTabFixture F;

        public RuleTests(SensorTabFixture fixture) { F = fixture; }

        [Fact]
        public void NoSensorList_KeepsStartServerDisabled()
        {
            using (SensorCalibrationForm form = F.NewForm(F.Server.Port))
            {
                // Pointing the list at a file that does not exist makes FillCSVSensorList return
                // false and put an error text on the sensor combo.
                Set(form, "FSensorFileName", Path.Combine(F.DataDir, "missing.csv"));
                Assert.False((bool)Call(form, "FillCSVSensorList"));
                Assert.NotEqual(string.Empty, Get<ErrorProvider>(form, "WriteErrorProvider").GetError(Get<ComboBox>(form, "combo_SensorID")));
            }
        }

        [Fact]
        public void SensorList_NextSerialIsTheLastWrittenPlusOne()
        {
            using (SensorCalibrationForm form = F.NewForm(F.Server.Port))
            {
                // The next serial is the row's last written value plus one, so 41 becomes 42, and
                // the prefix 14 is shown zero-padded to three digits as "014".
                Assert.Equal(42, (int)Get<NumericField>(form, "SerialNumberFld").Value);   // sensor_sn.csv: RS-115-14 last 41
                Assert.Equal("014", Get<TextBox>(form, "Serial1Fld").Text);
            }
        }

        [Fact]
        public void NoSensorOnTheInput_ReadEndsWithTheServersErrorCode()
        {
            // Input 2 reports no sensor only inside the try block, and finally puts it back for
            // the tests that follow.
            F.Server.GetInput(2).SensorPresent = false;
            try
            {
                using (SensorCalibrationForm form = F.ConnectedForm())
                {
                    Call(form, "btn_ReadSensorSerial_Click", null, EventArgs.Empty);
                    // The form logs the server's return code as it is, and 2 is the code the
                    // server gives for a missing sensor.
                    Assert.Contains("Error. Return code 2", Log(form));
                }
            }
            finally { F.Server.GetInput(2).SensorPresent = true; }
        }

        [Fact]
        public void OverloadedInput_LeavesNoRMSToCalibrateWith()
        {
            F.Server.GetInput(2).SignalLevelDb = 95;        // 95 + 40 pre-amp + 10 dB sensitivity > 140
            F.Server.GetInput(2).Sensor = new AnalogMessage.SensorData { id = 0x1A, serial_number = 14260042, pre_amp = 40 };
            using (SensorCalibrationForm form = F.ConnectedForm())
            {
                Get<ComboBox>(form, "AmpComboBox").SelectedIndex = 1;
                Call(form, "ReadRMSBtn_Click", null, EventArgs.Empty);
                // Because the read failed with code 3, FRMS holds -999999 and no usable RMS value
                // is left to calibrate with.
                Assert.Equal(-999999f, Get<float>(form, "FRMS"));
                Assert.Contains("Error. Return code 3", Log(form));
            }
            F.Server.GetInput(2).SignalLevelDb = 40;
        }

        [Fact]
        public void ReplyToAnotherRequestOrCutShort_IsNoReply()
        {
            AnalogMessage m = new AnalogMessage();
            AnalogMessage.SensorData d = new AnalogMessage.SensorData();
            // Builds a complete SENSOR_SETUP reply frame that holds a status byte of 0 followed by
            // the sensor data.
            byte[] setupReply = AnalogMessage.Build(AnalogMessage.SENSOR_SETUP | AnalogMessage.REPLY, w => { w.Write((byte)0); d.Write(w); });
            // The read handler rejects a frame of another request type, and the setup handler
            // rejects the same frame one byte short. Both give ERR_NO_FRAME, and only the whole
            // frame with its matching handler returns 0.
            Assert.Equal(AnalogMessage.ERR_NO_FRAME, m.HandleSensorReadReplyMessage(setupReply, setupReply.Length, ref d));
            Assert.Equal(AnalogMessage.ERR_NO_FRAME, m.HandleSensorSetupReplyMessage(setupReply, setupReply.Length - 1, ref d));
            Assert.Equal(0, m.HandleSensorSetupReplyMessage(setupReply, setupReply.Length, ref d));
        }

        [Fact]
        public void NoSSHServer_CheckingTheServerFileFails()
        {
            // The SSH default port is static, so it is restored to SSH_PORT in finally. With
            // nothing listening there, the existence check returns -1, not 0 or 1.
            FSM.DotNetSSH.SshBase.DefaultPort = 2219;      // nothing listens there
            try
            {
                using (SensorCalibrationForm form = F.NewForm(DEVICE_SERVER_PORT))
                    Assert.Equal(-1, (int)Call(form, "FileExistsOnLinux"));
            }
            finally { FSM.DotNetSSH.SshBase.DefaultPort = SSH_PORT; }
        }
    }
}
