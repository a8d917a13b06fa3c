/*
 * The SimSensor window is driven through its private event handlers by reflection, against a Board
 * object on the device end of a SerialPair. Each Bench clears the local storage folder unless told
 * to keep it, narrows port detection to one /dev/ttyUSB name through an environment variable, and
 * shows the window. Until pumps the message loop while it polls, so the handlers' serial work and
 * UI updates advance between checks. Some tests first write their own sensorConfig.xlsx by
 * rewriting entries in the zip package of the program's embedded table. Tests then read controls
 * and the board's state to check the result.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA270Updater.Detection;
using SharedFormsClasses.Controls;
using SimSensorBoard;
using Tests.Serial;
using Xunit;

namespace SeltaLix.Tests
{
    /// <summary>
    /// The jobs of the SimSensor window, clicked through its handlers, against the SimSensor board
    /// stand-in on the serial kit (/dev/ttyUSB160..169). One class: the tests share the storage
    /// folder and the port filter of the detection, so they run one after the other.
    /// </summary>
    public class SimSensorFormTests
    {
        /// <summary>
        /// The storage folder with a trailing separator, so file names such as sensorConfig.xlsx
        /// are appended directly.
        /// </summary>
        static readonly string SeltaLixFolder = General.GetSaveStorageFolder(null) + "SeltaLix" + Path.DirectorySeparatorChar;

        /// <summary>A resource of the program (Properties.Resources, internal).</summary>
        static object Resource(string name)
        {
            // Reads an internal static property of the program's resources by name; a wrong name
            // leaves GetProperty null and the call throws.
            return typeof(SimSensorForm).Assembly.GetType("SeltaLix.Properties.Resources").GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        /// <summary>A shown window, a board on port NN and the detection narrowed to that port.</summary>
        sealed class Bench : IDisposable
        {
            public readonly SerialPair Pair;
            public readonly Board Board;
            public readonly SimSensorForm Form;

            public Bench(int number, bool keepSensorTable = false)
            {
                // Removing the folder makes Connect start with no local table, so the program
                // writes its embedded one; tests that prepared their own table pass
                // keepSensorTable.
                if (!keepSensorTable && Directory.Exists(SeltaLixFolder))
                    Directory.Delete(SeltaLixFolder, true);
                // Anchored with ^ and $ so only the exact port is detected: 161 matches
                // /dev/ttyUSB161 but not /dev/ttyUSB1610.
                Environment.SetEnvironmentVariable(PortComDetection.PORTS_FILTER_VARIABLE, "^/dev/ttyUSB" + number + "$");
                Pair = new SerialPair(number);
                Board = new Board(Pair.DevicePort);
                Form = new SimSensorForm();
                Form.Show();
                // Show queues the window's creation and load messages; DoEvents runs them before
                // any test step.
                Application.DoEvents();
            }

            public T Get<T>(string field) where T : class
            {
                // The cast throws if the field holds another type, and a misspelt field name
                // leaves GetField null.
                return (T)typeof(SimSensorForm).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
            }

            /// <summary>Calls a handler of the window as its control would.</summary>
            public void Click(string handler)
            {
                // The sender is null, so a handler that reads its sender would fail here.
                typeof(SimSensorForm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { null, EventArgs.Empty });
            }

            public string Text(string control)
            {
                return Get<Control>(control).Text;
            }

            /// <summary>Lets the window run until the condition holds (false after the timeout).</summary>
            public bool Until(Func<bool> condition, int timeoutMs = 20000)
            {
                // The condition is tested before the deadline, so a condition already true returns
                // at once; otherwise it pumps events and sleeps 20 ms per round until the default
                // 20 s have passed.
                DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
                while (!condition())
                {
                    if (DateTime.Now > end) return false;
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                return true;
            }

            public void Connect()
            {
                Click("btnConnect_Click");
                // Connect finishes in two stages: first the label changes, then the button is
                // enabled again; on failure the log pane text is shown.
                Assert.True(Until(() => Text("lblSimSensorBoardConnected") == "connected"), Text("logTextBox"));
                Assert.True(Until(() => Get<Control>("btnConnect").Enabled));
            }

            public void StartEmulation(string measured)
            {
                Click("btnStartEmulation_Click");
                // The measured voltage box gets its value only after the board has answered, so it
                // is the sign that emulation is running.
                Assert.True(Until(() => Text("tbMeasuredUSVoltage") == measured), Text("tbMeasuredUSVoltage") + " / " + Board.State());
            }

            public void Dispose()
            {
                // The window is closed before the board and pair go, so the port is released
                // before its other end disappears.
                Form.CloseForm();
                Form.Dispose();
                Board.Dispose();
                Pair.Dispose();
                // Clearing the variable returns detection to all ports for the next test.
                Environment.SetEnvironmentVariable(PortComDetection.PORTS_FILTER_VARIABLE, null);
                // The static flag is set to true by one test; resetting it here keeps it from
                // carrying over into later tests.
                Control.CheckForIllegalCrossThreadCalls = false;
            }
        }

        [Fact]
        public void ConnectLoadsTheSensorTableAndDisconnectClosesThePort()
        {
            using (Bench bench = new Bench(161))
            {
                bench.Connect();

                CustomComboBox sensors = bench.Get<CustomComboBox>("cbSensorType");
                // The embedded table holds 21 sensors, and the first one is selected after
                // loading.
                Assert.Equal(21, sensors.Items.Count);
                Assert.Equal("ParaDish2", ((DropDownItem)sensors.SelectedItem).Value);
                Assert.True(File.Exists(SeltaLixFolder + "sensorConfig.xlsx"));
                Assert.Contains("SimSensor Board connected", bench.Text("logTextBox"));

                // A second click on the same handler disconnects.
                bench.Click("btnConnect_Click");
                Assert.True(bench.Until(() => bench.Text("logTextBox").Contains("SimSensor Board disconnected")));
                Assert.Equal("not connected", bench.Text("lblSimSensorBoardConnected"));
                Assert.Equal("Connect", bench.Text("btnConnect"));
            }
        }

        [Fact]
        public void AnOlderLocalSensorTableIsBackedUpAndReplaced()
        {
            // The local table of an earlier version (sensorConfigVersion 0) and no sensor AC1.
            Directory.CreateDirectory(SeltaLixFolder);
            string local = SeltaLixFolder + "sensorConfig.xlsx";
            File.WriteAllBytes(local, (byte[])Resource("sensorConfig"));
            // Replaces docProps/custom.xml so the file reports sensorConfigVersion 0 while the
            // sheet data stays the same.
            using (ZipArchive package = ZipFile.Open(local, ZipArchiveMode.Update))
            {
                package.GetEntry("docProps/custom.xml").Delete();
                using (StreamWriter w = new StreamWriter(package.CreateEntry("docProps/custom.xml").Open()))
                    w.Write("<Properties xmlns=\"http://schemas.openxmlformats.org/officeDocument/2006/custom-properties\" xmlns:vt=\"http://schemas.openxmlformats.org/officeDocument/2006/docPropsVTypes\">"
                        + "<property fmtid=\"{D5CDD505-2E9C-101B-9397-08002B2CF9AE}\" pid=\"2\" name=\"sensorConfigVersion\"><vt:i4>0</vt:i4></property></Properties>");
            }
            // Kept so the backup can be compared byte for byte after Connect.
            byte[] older = File.ReadAllBytes(local);

            using (Bench bench = new Bench(162, keepSensorTable: true))
            {
                bench.Connect();

                // The name uses Day, Month and Year without zero padding, so day 4 gives "4", not
                // "04".
                string backup = SeltaLixFolder + "BackUp" + Path.DirectorySeparatorChar + "sensorConfig_" + DateTime.Now.Day + "-" + DateTime.Now.Month + "-" + DateTime.Now.Year + ".xlsx";
                Assert.Equal(older, File.ReadAllBytes(backup));
                // The local file ends up identical to the embedded resource, and the table loaded
                // from it still has 21 sensors.
                Assert.Equal((byte[])Resource("sensorConfig"), File.ReadAllBytes(local));
                Assert.Equal(21, bench.Get<ComboBox>("cbSensorType").Items.Count);
            }
        }

        [Fact]
        public void ChoosingASensorShowsItsParameters()
        {
            using (Bench bench = new Bench(163))
            {
                bench.Connect();
                CustomComboBox sensors = bench.Get<CustomComboBox>("cbSensorType");
                // Setting SelectedItem from code does not raise SelectionChangeCommitted in
                // WinForms, so the handler is called explicitly below.
                foreach (DropDownItem item in sensors.Items)
                    if (item.Value == "TTB2") sensors.SelectedItem = item;

                bench.Click("cbSensorType_SelectionChangeCommitted");

                Assert.Equal("51", bench.Text("tbHardId"));
                // The expected text is built from the same division and ToString, so it follows
                // the current culture's number format.
                Assert.Equal((4700 / 100.0).ToString(), bench.Text("tbResistor"));
                Assert.Equal("3350", bench.Text("tbEqNo"));
                Assert.Equal("4/9/2023", bench.Text("tbCalibDate"));
                Assert.Equal("39800", bench.Text("tbFrequency"));
                // Channel 2: the red LED is the lit (green) one.
                Assert.Same(Resource("GreenLedPng"), bench.Get<PictureBox>("pbRedChannelUsed").Image);
                Assert.Equal("100 dBuV", bench.Get<ComboBox>("cbAmpSignal").Items[0]);
            }
        }

        [Fact]
        public void StartEmulationSetsTheSensorAndShowsTheMeasurementsThenStopClearsTheBoard()
        {
            using (Bench bench = new Bench(164))
            {
                bench.Connect();
                bench.StartEmulation("100");

                // The board saw the first sensor of the table with its values, and the default
                // frequency of 39800 Hz.
                Assert.Equal("ParaDish2", bench.Board.Sensor.Name);
                Assert.Equal("21", bench.Board.Sensor.HardId);
                Assert.Equal(470, bench.Board.Sensor.Resistor);
                Assert.Equal(39800, bench.Board.Frequency);
                Assert.Equal("BLACK channel", bench.Text("tbDetection"));
                Assert.True(bench.Until(() => bench.Text("tbMeasuredTemperature") == "23.5"));
                Assert.Equal("Stop", bench.Text("btnStartEmulation"));

                bench.Click("btnStartEmulation_Click");
                Assert.True(bench.Until(() => bench.Text("logTextBox").Contains("ParaDish2 sensor emulation stopped.")));
                // Source 0 and an empty sensor name are how the board shows that it has been
                // cleared.
                Assert.Equal(0, bench.Board.Source);
                Assert.Equal("", bench.Board.Sensor.Name);
                Assert.Equal("Start", bench.Text("btnStartEmulation"));
            }
        }

        [Fact]
        public void AFrequencyOutOfRangeIsSetToTheLimitAndStartCanBeClickedAgain()
        {
            using (Bench bench = new Bench(160))
            {
                bench.Connect();
                // 5 Hz is below the 10 Hz minimum the handler enforces.
                bench.Get<Control>("tbFrequency").Text = "5";
                bench.Click("btnStartEmulation_Click");

                // The message box, closed as the user would.
                Assert.True(bench.Until(() => Application.OpenForms.Count > 1));
                // The newest open form is taken as the message box; BeginInvoke closes it on its
                // own thread while Until keeps pumping events.
                Form message = Application.OpenForms[Application.OpenForms.Count - 1];
                Assert.Equal("Start sensor emulation", message.Text);
                message.BeginInvoke(new MethodInvoker(message.Close));
                Assert.True(bench.Until(() => bench.Text("logTextBox").Contains("Frequency cannot be inferior to 10 Hz.")));
                // The handler replaced the value with the limit, and the second start below runs
                // at 10 Hz.
                Assert.Equal("10", bench.Text("tbFrequency"));

                Assert.True(bench.Until(() => bench.Get<Control>("btnStartEmulation").Enabled), bench.Text("btnStartEmulation") + " greyed");
                bench.StartEmulation("100");
                Assert.Equal(10, bench.Board.Frequency);
            }
        }

        [Fact]
        public void ASensorTypeTheBoardRefusesLeavesStartClickable()
        {
            // The local table of the program's version, its first sensor (ParaDish2) on channel 3,
            // which the board does not take.
            if (Directory.Exists(SeltaLixFolder))
                Directory.Delete(SeltaLixFolder, true);
            Directory.CreateDirectory(SeltaLixFolder);
            string local = SeltaLixFolder + "sensorConfig.xlsx";
            File.WriteAllBytes(local, (byte[])Resource("sensorConfig"));
            using (ZipArchive package = ZipFile.Open(local, ZipArchiveMode.Update))
            {
                string sheet;
                using (StreamReader r = new StreamReader(package.GetEntry("xl/worksheets/sheet1.xml").Open()))
                    sheet = r.ReadToEnd();
                package.GetEntry("xl/worksheets/sheet1.xml").Delete();
                using (StreamWriter w = new StreamWriter(package.CreateEntry("xl/worksheets/sheet1.xml").Open()))
                    w.Write(sheet.Replace("<c r=\"F2\"><v>1</v></c>", "<c r=\"F2\"><v>3</v></c>"));
            }

            // Port 161 is used again after the first test, which works only because the tests run
            // one after the other and Dispose frees the pair.
            using (Bench bench = new Bench(161, keepSensorTable: true))
            {
                bench.Connect();
                bench.Click("btnStartEmulation_Click");

                Assert.True(bench.Until(() => Application.OpenForms.Count > 1), bench.Text("logTextBox"));
                Form message = Application.OpenForms[Application.OpenForms.Count - 1];
                Assert.Equal("Start sensor emulation", message.Text);
                message.BeginInvoke(new MethodInvoker(message.Close));
                // After the refusal the window must return to the idle state: Start enabled,
                // labelled Start, and the sensor list selectable.
                Assert.True(bench.Until(() => bench.Get<Control>("btnStartEmulation").Enabled), bench.Text("btnStartEmulation") + " greyed");
                Assert.Equal("Start", bench.Text("btnStartEmulation"));
                Assert.True(bench.Get<Control>("cbSensorType").Enabled);
            }
        }

        [Fact]
        public void SignalChangesWhileRunningAreSentToTheBoard()
        {
            using (Bench bench = new Bench(165))
            {
                bench.Connect();
                bench.StartEmulation("100");

                // Square: its RMS is 3 dB above the sine's.
                bench.Get<ComboBox>("cbSignalType").SelectedIndex = 1;
                bench.Click("cbSignalType_SelectionChangeCommitted");
                Assert.True(bench.Until(() => bench.Text("tbMeasuredUSVoltage") == "103"), bench.Board.State());

                bench.Get<ComboBox>("cbAmpSignal").SelectedIndex = 2;
                bench.Click("cbAmpSignal_SelectionChangeCommitted");
                Assert.True(bench.Until(() => bench.Text("tbMeasuredUSVoltage") == "83"), bench.Board.State());

                bench.Get<Control>("tbFrequency").Text = "12000";
                bench.Click("btnApplyFreq_Click");
                Assert.True(bench.Until(() => bench.Board.Frequency == 12000), bench.Board.State());

                // External source: no amplitude is sent, the board measures its input (70 dBuV).
                bench.Get<ComboBox>("cbSignalGenerator").SelectedIndex = 1;
                bench.Click("cbSignalGenerator_SelectionChangeCommitted");
                Assert.True(bench.Until(() => bench.Text("tbMeasuredUSVoltage") == "70"), bench.Board.State());
                // The board reports the external source as source 2 and an amplitude of 0.
                Assert.Equal(2, bench.Board.Source);
                Assert.Equal(0, bench.Board.Amplitude);
            }
        }

        [Fact]
        public void EnterInTheFrequencyBoxAppliesItWhileRunning()
        {
            using (Bench bench = new Bench(163))
            {
                // .NET's own check (on under its debugger): a control touched off its UI thread
                // throws, where Mono's GDI+ could free the same region twice.
                Control.CheckForIllegalCrossThreadCalls = true;
                bench.Connect();
                bench.StartEmulation("100");

                // Enter typed in the box, as the message loop hands it over (WM_KEYDOWN).
                TextBox frequency = bench.Get<TextBox>("tbFrequency");
                frequency.Text = "12000";
                frequency.Focus();
                // Reading Handle creates the window handle if needed; the message carries
                // Keys.Enter as its wParam.
                Message enter = Message.Create(frequency.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
                // PreProcessMessage returns true only when the key was handled before normal
                // dispatch, so this shows that the window's Enter handling caught it.
                Assert.True(frequency.PreProcessMessage(ref enter));
                Assert.True(bench.Until(() => bench.Board.Frequency == 12000), bench.Board.State());
            }
        }

        [Fact]
        public void SwitchingTheSensorWhileRunningRestartsWithTheNewOne()
        {
            using (Bench bench = new Bench(166))
            {
                bench.Connect();
                bench.StartEmulation("100");

                CustomComboBox sensors = bench.Get<CustomComboBox>("cbSensorType");
                foreach (DropDownItem item in sensors.Items)
                    if (item.Value == "AC1") sensors.SelectedItem = item;
                // The switch happens while emulation runs, so the handler has to stop and start
                // again with the new sensor.
                bench.Click("cbSensorType_SelectionChangeCommitted");

                // AC1 restarts at its own default, 500 Hz, and reads on the accelerometer: 1 g.
                Assert.True(bench.Until(() => bench.Text("tbMeasuredAccelVoltage") == "1", 10000), bench.Board.State());
                Assert.Equal("AC1", bench.Board.Sensor.Name);
                Assert.Equal(500, bench.Board.Frequency);
                Assert.Equal("1 g", bench.Get<ComboBox>("cbAmpSignal").Text);
            }
        }

        [Fact]
        public void TheLogPaneShowsTheBoardLinkMessagesInTheirLevelColour()
        {
            using (Bench bench = new Bench(167))
            {
                // Called directly, as the board link's delegate would call it; ERROR text is
                // expected in red.
                bench.Form.DisplayMessageLog("Board message", GARRALIA.SharedClasses.Enums.LogLevel.ERROR);
                RichTextBox log = bench.Get<RichTextBox>("logTextBox");
                Assert.True(bench.Until(() => log.Text.Contains("Board message")));
                // Five characters from the start of the message are selected so that
                // SelectionColor reads their colour.
                log.Select(log.Text.IndexOf("Board message"), 5);
                Assert.Equal(Color.Red.ToArgb(), log.SelectionColor.ToArgb());

                // The link's own messages reach the pane through the same delegate.
                bench.Connect();
                Assert.True(bench.Until(() => log.Text.Contains("Port /dev/ttyUSB167 opened")));
            }
        }

        [Fact]
        public void ABoardOfAnotherTypeIsNotConnected()
        {
            using (Bench bench = new Bench(168))
            {
                // An Id of 3 makes the board report another board type, so Connect must refuse it
                // and leave the simulation group disabled.
                bench.Board.Id = 3;
                bench.Click("btnConnect_Click");
                Assert.True(bench.Until(() => bench.Text("logTextBox").Contains("SimSensor Board not connected")));
                Assert.Equal("not connected", bench.Text("lblSimSensorBoardConnected"));
                Assert.False(bench.Get<Control>("gbSensorSimulation").Enabled);
            }
        }

        [Fact]
        public void WithoutAnyBoardPortConnectDoesNothingButSaySo()
        {
            using (Bench bench = new Bench(169))
            {
                // Set after the Bench constructor, so detection finds no port at all; an empty
                // Board.Received shows that nothing was sent.
                Environment.SetEnvironmentVariable(PortComDetection.PORTS_FILTER_VARIABLE, "^none$");
                bench.Click("btnConnect_Click");
                Assert.True(bench.Until(() => bench.Text("logTextBox").Contains("SimSensor Board not connected")));
                Assert.Empty(bench.Board.Received);
                Assert.Equal("Connect", bench.Text("btnConnect"));
            }
        }
    }
}
