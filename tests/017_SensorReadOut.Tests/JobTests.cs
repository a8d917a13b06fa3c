using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;
using static SensorReadout.Tests.SensorTabFixture;

namespace SensorReadout.Tests
{
    /// <summary>One test per job of the Sensor tab, through the form's own handlers.</summary>
    [Collection("SensorTab")]
    public class JobTests
    {
        private readonly SensorTabFixture F;

        public JobTests(SensorTabFixture fixture) { F = fixture; }

        private string DevicePath(string path) { return Run + "/root" + path; }

        [Fact]
        public void CopyServerFile_UploadsItBySCPAndSetsTheUnitClock()
        {
            // Both files are removed first so that the assertions below can only pass if this
            // run's upload and clock write created them.
            File.Delete(DevicePath("/sbin/sensorReadout"));
            File.Delete(DevicePath("/clock"));
            using (SensorCalibrationForm form = F.NewForm(DEVICE_SERVER_PORT))
            {
                Call(form, "CopyServerFileToLinux");
                Assert.Equal(File.ReadAllText(Get<string>(form, "FSensorReadoutLocalPath")), File.ReadAllText(DevicePath("/sbin/sensorReadout")));
                // The clock file's value is parsed as an integer and must lie within 5 either way:
                // 3 or -2 pass, 6 fails.
                Assert.True(Math.Abs(int.Parse(File.ReadAllText(DevicePath("/clock")))) <= 5);  // set to this PC's UTC time
                Assert.Equal(1, (int)Call(form, "FileExistsOnLinux"));                         // found, version not older
            }
        }

        [Fact]
        public void StartAndStopServer_RunsTheReadoutServerOnTheUnitInsteadOfItsApp()
        {
            File.Copy(Path.Combine(F.Repo, "stubs/SensorReadoutDevice/device/sensorReadout"), DevicePath("/sbin/sensorReadout"), true);
            // These static flags outlive a form, so they are cleared here; otherwise a flag left
            // set by an earlier test would carry into this one.
            GARRALIA270Comm.GARRALIA270appStopped = false;
            GARRALIA270Comm.SensorReadoutRunning = false;
            using (SensorCalibrationForm form = F.NewForm(DEVICE_SERVER_PORT))
            {
                Assert.Equal(1, (int)Call(form, "FileExistsOnLinux"));
                Assert.True((bool)Call(form, "StartServer"), Log(form));
                // A link of its own to the unit, used to check its processes apart from the form's
                // connection.
                GARRALIA270Comm comm = new GARRALIA270Comm(HOST);
                Assert.False(comm.ProcessRunning("garralia270app"));
                Assert.True((bool)Call(form, "ClientConnected"));

                Call(form, "StopServer");
                Assert.False(comm.ProcessRunning("sensorReadout"));
                Assert.True(comm.ProcessRunning("garralia270app"));
                // Once the server is stopped, nothing listens on DEVICE_SERVER_PORT, so a new
                // connection is refused.
                Assert.Throws<SocketException>(() => new TcpClient(HOST, DEVICE_SERVER_PORT));
            }
        }

        [Fact]
        public void StartServer_FailsWhenTheClientCannotConnectToTheStartedServer()
        {
            File.Copy(Path.Combine(F.Repo, "stubs/SensorReadoutDevice/device/sensorReadout"), DevicePath("/sbin/sensorReadout"), true);
            GARRALIA270Comm.GARRALIA270appStopped = false;
            GARRALIA270Comm.SensorReadoutRunning = false;
            // Binding to port 0 gets a free ephemeral port; stopping the listener right away
            // leaves that port closed for the form's client.
            TcpListener closed = new TcpListener(System.Net.IPAddress.Parse(HOST), 0);  // a port nothing listens on
            closed.Start();
            int port = ((System.Net.IPEndPoint)closed.LocalEndpoint).Port;
            closed.Stop();
            using (SensorCalibrationForm form = F.NewForm(port))
            {
                bool started = (bool)Call(form, "StartServer");
                Assert.True(new GARRALIA270Comm(HOST).ProcessRunning("sensorReadout"));
                // The server is stopped before the assertion, so the unit gets its app back even
                // when the check fails.
                Call(form, "StopServer");
                Assert.False(started, Log(form));
            }
        }

        [Fact]
        public void WriteSensor_WritesTheSelectedRowsIdAndNextSerialAndCountsOn()
        {
            using (SensorCalibrationForm form = F.ConnectedForm())
            {
                ComboBox list = Get<ComboBox>(form, "combo_SensorID");
                list.SelectedIndex = 0;                                   // RS-115-14, id 1A, prefix 14, last written 41
                SensorComboboxItem row = (SensorComboboxItem)list.SelectedItem;
                // The serial is built before the write, so it predates the counter step and can be
                // compared with what was stored.
                uint serial = row.BuildSerial();
                Call(form, "WriteSensor", row);

                // The written sensor data lands on the in-process server's input 2.
                AnalogMessage.SensorData written = F.Server.GetInput(2).Sensor;
                Assert.Equal(0x1A, written.id);
                Assert.Equal(serial, written.serial_number);
                Assert.Equal(40, written.pre_amp);
                // The last two digits are 42, that is the row's last written value 41 plus one.
                Assert.Equal("42", serial.ToString().Substring(serial.ToString().Length - 2));
                Assert.Equal("RS-115-14;1A;14;42", File.ReadAllLines(Path.Combine(F.DataDir, "sensor_sn.csv"))[0]);
                // After the write the field already offers the following serial, 42 + 1 = 43.
                Assert.Equal(43, (int)Get<NumericField>(form, "SerialNumberFld").Value);
            }
        }

        [Fact]
        public void ReadSensor_ShowsTheRowOfTheSensorsIdAndSerialPrefix()
        {
            // The sensor is stored on input 2 before the form connects, so the read button finds
            // it there.
            F.Server.GetInput(2).Sensor = new AnalogMessage.SensorData { id = 0x1A, serial_number = 21260007, pre_amp = 40, compensation = 1.5f, calibrated = true, calibrated_date = new DateTime(2026, 5, 4) };
            using (SensorCalibrationForm form = F.ConnectedForm())
            {
                Call(form, "btn_ReadSensorSerial_Click", null, EventArgs.Empty);
                // The serial 21260007 is logged zero-padded to nine digits, and its leading 21
                // selects the row RS-115-21.
                Assert.Contains("Serial Number: 021260007. ID: 0x1A", Log(form));
                Assert.Equal("RS-115-21", ((SensorComboboxItem)Get<ComboBox>(form, "combo_SensorID").SelectedItem).FValue);
                Assert.Equal("2026-05-04", Get<Label>(form, "CalibrationDateLabel").Text);
            }
        }

        [Fact]
        public void ReadRMS_GivesTheLevelOnTheRedInputLessTheSensorsPreAmp()
        {
            // Input 3 is the one read once the Red connector button is checked.
            F.Server.GetInput(3).SignalLevelDb = 37.5;
            F.Server.GetInput(3).Sensor = new AnalogMessage.SensorData { id = 0x1A, serial_number = 14260042, pre_amp = 40 };
            using (SensorCalibrationForm form = F.ConnectedForm())
            {
                Get<RadioButton>(form, "RedBtnConnectorBtn").Checked = true;
                Call(form, "ReadRMSBtn_Click", null, EventArgs.Empty);
                Assert.Equal(37.5f, Get<float>(form, "FRMS"), 3);
                Assert.Contains("mV. 37.5dB. Rounded value: 37.5dB. Calibrated value: 37.5dB", Log(form));
            }
        }

        [Fact]
        public void WriteAndResetCompensation_StoresReferenceLessRMSThenZero()
        {
            F.Server.GetInput(2).SignalLevelDb = 37.5;
            F.Server.GetInput(2).Sensor = new AnalogMessage.SensorData { id = 0x1A, serial_number = 14260042, pre_amp = 40 };
            using (SensorCalibrationForm form = F.ConnectedForm())
            {
                Call(form, "ReadRMSBtn_Click", null, EventArgs.Empty);
                // What Calibrate then Reset comp. send once the operator confirms (RS-115-14's reference is 40 dB).
                object[] args = { new AnalogMessage.SensorData() };
                Assert.Equal(0, (int)Call(form, "ReadSensorSetup", args));
                Call(form, "SetSensorInfo", args);
                AnalogMessage.SensorData data = (AnalogMessage.SensorData)args[0];
                // With RS-115-14's reference of 40 dB and the measured 37.5 dB, the compensation
                // becomes 40 - 37.5 = 2.5.
                data.compensation = (float)Call(form, "GetCompensation", data, Get<float>(form, "FRMS"));
                data.calibrated_date = DateTime.Today;
                Assert.Equal(2.5f, Exchange(data).compensation, 3);
                Assert.True(F.Server.GetInput(2).Sensor.calibrated);

                // Reset comp. sends the same data with compensation 0, and the date set above is
                // kept.
                data.compensation = 0;
                Assert.Equal(0f, Exchange(data).compensation);
                Assert.Equal(DateTime.Today, F.Server.GetInput(2).Sensor.calibrated_date);
            }
        }

        /// <summary>
        /// Opens a new TCP connection to the in-process server for each call, sends one calibrate
        /// message and reads one reply of up to 8192 bytes. It decodes that reply with the same
        /// message object, which must return 0, and gives back the sensor data the server reports
        /// as set.
        /// </summary>
        private AnalogMessage.SensorData Exchange(AnalogMessage.SensorData data)
        {
            AnalogMessage message = new AnalogMessage();
            message.CreateSensorCalibrateMessage(data);
            using (TcpClient client = new TcpClient(HOST, F.Server.Port))
            {
                message.SendBytes(client.GetStream());
                byte[] reply = new byte[8192];
                client.GetStream().Read(reply, 0, reply.Length);
                AnalogMessage.SensorData set = new AnalogMessage.SensorData();
                Assert.Equal(0, message.HandleSensorCalibrateReplyMessage(reply, reply.Length, ref set));
                return set;
            }
        }
    }
}
