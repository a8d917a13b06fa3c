/*
 * Tests for the RAPsodyBox calibration form. Each test drives the form's private fields and
 * methods through reflection, with no window shown. One shared SSH server on the local machine
 * plays the box, and every test gets its own Extranet data file. The Box fixture starts that
 * server once per test class, points the program's box settings at it, and lets tests read back
 * the files and memory the form wrote. Each test calls Connect first, then checks the form's
 * labels, the log, the box's files and memory bytes, or the Extranet records.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using WebserviceInterface;
using Xunit;

namespace NorroVex.Tests
{
    /// <summary>
    /// The RAPsodyBox stand-in behind a private sshd on 127.0.0.1:2209 (stubs/rapsodybox/start-sshd.sh,
    /// needs root), started once; the program's box address settings pointed at it.
    /// </summary>
    public sealed class Box : IDisposable
    {
        /// <summary>
        /// The fixed port the script is given. The last test uses the next port up because nothing
        /// is started there.
        /// </summary>
        public const int PORT = 2209;
        /// <summary>
        /// State directory named after the test process id, so parallel test processes do not share
        /// box files. The script is given this path, and File, Memory and Dispose read from it.
        /// </summary>
        public readonly string State = Path.Combine(Path.GetTempPath(), "rapsodybox-test-" + Process.GetCurrentProcess().Id);

        public Box()
        {
            // Walks up from the test binaries' folder until it finds the directory holding
            // stubs/rapsodybox. The script is then started with that directory as its working
            // folder, so its relative path resolves.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(root, "stubs", "rapsodybox"))) root = Path.GetDirectoryName(root);
            Process p = Process.Start(new ProcessStartInfo("sh", "stubs/rapsodybox/start-sshd.sh " + PORT + " " + State) { WorkingDirectory = root, UseShellExecute = false });
            // Waits for the script to finish and fails the fixture on a non-zero exit code, so no
            // test runs against a server that never started.
            p.WaitForExit();
            Assert.Equal(0, p.ExitCode);
            // Fetches the program's settings singleton through reflection. The indexer changes
            // only the in-memory values, so the program's saved settings stay as they are.
            SettingsBase settings = (SettingsBase)typeof(RapsodyBoxCalibrationForm).Assembly
                .GetType("NorroVex.Properties.NorroVex").GetProperty("Default").GetValue(null);
            settings["RAPsodyBox_IP"] = "127.0.0.1";
            settings["RAPsodyBox_SSHPort"] = PORT;
        }

        /// <summary>
        /// Returns the text of a file under the box directory, so tests can check what the form
        /// wrote there, such as the LED trigger or the update log.
        /// </summary>
        public string File(string name) { return System.IO.File.ReadAllText(Path.Combine(State, "box", name)); }

        /// <summary>
        /// Reads the whole eeprom.bin and returns count bytes from address onward. Asking past the
        /// end returns fewer bytes, so the byte-array assertions fail.
        /// </summary>
        public byte[] Memory(int address, int count) { return System.IO.File.ReadAllBytes(Path.Combine(State, "box", "eeprom.bin")).Skip(address).Take(count).ToArray(); }

        public void Dispose()
        {
            string pid = Path.Combine(State, "sshd.pid");
            // Stops the server only if the script left its pid file. The pid text is trimmed
            // because it may end in a newline.
            if (System.IO.File.Exists(pid)) Process.GetProcessById(int.Parse(System.IO.File.ReadAllText(pid).Trim())).Kill();
        }
    }

    /// <summary>
    /// xUnit builds a new instance of this class for every test, while the Box fixture is created
    /// once and shared by the whole class.
    /// </summary>
    public class NorroVexTests : IClassFixture<Box>, IDisposable
    {
        private readonly Box m_box;
        private readonly string m_dataFile;
        private readonly ExtranetProxy m_extranet;
        private readonly RapsodyBoxCalibrationForm m_form;

        public NorroVexTests(Box box)
        {
            m_box = box;
            // A fresh Extranet data file (seeded with users, companies and the firmware) for each test.
            m_dataFile = Path.Combine(Path.GetTempPath(), "extranet-008-" + Guid.NewGuid().ToString("N") + ".xml");
            // Set before the proxy and the form are built, so anything that reads the variable
            // while they are constructed sees this test's file.
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", m_dataFile);
            m_extranet = new ExtranetProxy("operator", "operator123", "NorroVex");
            m_form = new RapsodyBoxCalibrationForm(m_extranet, 0);
            // As after closing: the jobs skip their "done" message boxes (nothing answers them here).
            Set("formIsClosed", true);
        }

        public void Dispose()
        {
            // Disconnects before disposing the form, so no session is left open into the next
            // test.
            Call("DisconnectRAPsodyBox");
            m_form.Dispose();
            File.Delete(m_dataFile);
        }

        /// <summary>
        /// Reads a private instance field of the form by name. A wrong name gives a null FieldInfo
        /// and a NullReferenceException.
        /// </summary>
        private object Get(string name) { return typeof(RapsodyBoxCalibrationForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(m_form); }
        private void Set(string name, object value) { typeof(RapsodyBoxCalibrationForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(m_form, value); }
        private T Control<T>(string name) where T : Control { return (T)Get(name); }
        private string Text(string name) { return Control<Control>(name).Text; }
        private void Type(string name, string text) { Control<Control>(name).Text = text; }
        /// <summary>
        /// Picks the first method with the given name and argument count, so same-named overloads
        /// are told apart by their number of parameters. Exceptions from inside the method arrive
        /// wrapped in TargetInvocationException.
        /// </summary>
        private object Call(string name, params object[] args)
        {
            return typeof(RapsodyBoxCalibrationForm).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(m_form, args);
        }
        private string Log { get { return Text("richTextBoxLog"); } }

        /// <summary>Clicks Connect: the connection thread, then the thread that reads the box and the Extranet.</summary>
        private void Connect()
        {
            // Connect starts the work on other threads. Joining the data thread for up to 60
            // seconds lets the assertions see the finished read. The null check covers a connect
            // that never started that thread; a timed-out Join just returns.
            Call("Connect");
            ((Thread)Get("dataThread"))?.Join(60000);
        }

        /// <summary>Closes the message boxes the jobs show on errors, as a user answering them.</summary>
        private static Thread AnswerMessageBoxes(CancellationToken stop)
        {
            // A background thread, so it cannot keep the test process alive. It polls every 200 ms
            // until the token is cancelled, which also bounds how long it outlives the job.
            Thread t = new Thread(() =>
            {
                while (!stop.IsCancellationRequested)
                {
                    // Copies OpenForms to a list first, because closing forms changes the
                    // collection while it is being walked.
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                        if (f.GetType().Name.Contains("MessageBox")) try { f.BeginInvoke(new MethodInvoker(f.Close)); } catch (Exception) { }
                    Thread.Sleep(200);
                }
            }) { IsBackground = true };
            t.Start();
            return t;
        }

        [Fact]
        public void ConnectReadsTheBoxAndLooksItUpOnTheExtranet()
        {
            Connect();
            Assert.True((bool)Get("isConnected"));
            Assert.Equal("Disconnect", Text("btnConnection"));
            // The serial ID the server reports for its board. Later tests register PCBs and
            // devices under this same ID.
            Assert.Equal("00000000c0ffee42", Text("lSerialID"));
            // The firmware label must match the text after the last '#' of the box's update log.
            Assert.Equal(m_box.File("SDT/RAPsodyBoxUpdatePackage.log").Split('#').Last().Trim(), Text("lFirmware"));
            // Connecting sets the box LED to steady on. The Disconnect test checks it goes back to
            // the timer trigger.
            Assert.Equal("default-on\n", m_box.File("led0-trigger"));
            // A box whose PCB the Extranet doesn't know: not registered, and said so in the log.
            Assert.False((bool)Get("m_pcbRegistered"));
            Assert.Contains("PCB not found", Log);
        }

        [Fact]
        public void DisconnectSetsTheLedBlinkingAndResetsTheForm()
        {
            Connect();
            // A second Connect while connected acts as the Disconnect button.
            Call("Connect");
            Assert.False((bool)Get("isConnected"));
            Assert.Equal("Connect", Text("btnConnection"));
            Assert.Equal(string.Empty, Text("lSerialID"));
            Assert.Equal("timer\n", m_box.File("led0-trigger"));
        }

        [Fact]
        public void ReadDataInDeviceShowsTheBoxMemory()
        {
            Connect();
            var ssh = (SDT270Updater.RAPSODY.SDTRapsodyCommunicationSSH)Get("rapsodyCom");
            // Writes the equipment number straight through the form's SSH session, bypassing the
            // form, so ReadDataInDevice has known memory to show.
            ssh.WriteMemory("0x01 ", SDT270Updater.RAPSODY.SDTRapsodyCommunicationSSH.ConvertIntToHex(430000777), true);
            ssh.WriteMemory("0x50 ", "9 11 25", false);
            Call("ReadDataInDevice");
            Assert.Equal("430000777", Text("tbEQ"));
            Assert.Equal("RAPsodyBox", Text("lDeviceTypeValue"));
            Assert.Equal(new[] { "9", "11", "25" }, new[] { Text("tbBatchNo"), Text("tbBatchMonth"), Text("tbBatchYear") });
        }

        [Fact]
        public void WritePcbOnDeviceWritesNumberAndBatch()
        {
            Connect();
            Type("tbPCB", "321"); Type("tbBatchNo", "4"); Type("tbBatchMonth", "12"); Type("tbBatchYear", "25");
            Call("WritePcbOnDevice");
            // PCB 321 is stored big-endian in four bytes at 0x10. 321 = 1×256 + 65, giving 0, 0,
            // 1, 65.
            Assert.Equal(new byte[] { 0, 0, 1, 65 }, m_box.Memory(0x10, 4));
            // Batch number, month and year are stored as one byte each from 0x50, in that order.
            Assert.Equal(new byte[] { 4, 12, 25 }, m_box.Memory(0x50, 3));
            Assert.Contains("PCB No: 321", Log);
        }

        [Fact]
        public void SavePcbOnExtranetRegistersItAndWritesTheExtranetNumber()
        {
            Connect();
            Type("tbPCB", "77"); Type("tbBatchNo", "5"); Type("tbBatchMonth", "6"); Type("tbBatchYear", "24"); Type("textBoxPcbComment", "first run");
            Call("SavePcbOnExtranet");
            // The Extranet now finds a PCB under the box's serial ID, with the four typed values.
            SDT.SharedClasses.EquipmentInfo pcb = (SDT.SharedClasses.EquipmentInfo)m_extranet.LookupPcb("00000000c0ffee42").objects[0];
            Assert.Equal(new[] { 77, 5, 6, 24 }, new[] { pcb.p_PcbNr, pcb.p_BatchNr, pcb.p_BatchMonth, pcb.p_BatchYear });
            // Saving on the Extranet also writes the PCB number into the box: 77 fits in the
            // lowest byte, giving 0, 0, 0, 77.
            Assert.Equal(new byte[] { 0, 0, 0, 77 }, m_box.Memory(0x10, 4));
        }

        [Fact]
        public void WriteInfoInDeviceWritesEquipmentNumberAndDummyType()
        {
            Connect();
            Type("tbEQ", "430001234");
            Call("WriteInfoInDevice");
            // Equipment number 430001234 is 0x19A14C52, written big-endian at 0x01. The byte at
            // 0x30 must read 0xFF.
            Assert.Equal(new byte[] { 0x19, 0xA1, 0x4C, 0x52 }, m_box.Memory(0x01, 4));
            Assert.Equal(new byte[] { 0xFF }, m_box.Memory(0x30, 1));
        }

        [Fact]
        public void SaveDeviceOnExtranetRegistersItWithItsCompany()
        {
            Connect();
            Type("tbEQ", "430004321"); Type("tbAssignedCompanyID", "2"); Type("tbDealerPoNo", "PO-9"); Type("tbGARRALIAOrderNo", "5501");
            Call("SaveDeviceOnExtranet");
            GARRALIADeviceInfo device = (GARRALIADeviceInfo)m_extranet.LookupDevice(430004321L, string.Empty).objects[0];
            Assert.Equal(2, device.p_ExtranetAssignedCompanyId);
            Assert.Equal("00000000c0ffee42", device.p_PcbSerialId);
            // Registering also writes the number into the box: 430004321 is 0x19A15861.
            Assert.Equal(new byte[] { 0x19, 0xA1, 0x58, 0x61 }, m_box.Memory(0x01, 4));
        }

        [Fact]
        public void ReloadDataFromExtranetShowsWhatTheExtranetHolds()
        {
            Connect();
            // Creates the PCB directly on the Extranet, bypassing the form, so the reload has
            // something to find under the box's serial ID.
            Pcb pcb = new Pcb { m_pcbSerialId = "00000000c0ffee42", m_pcbNr = 88, m_batchNr = 3, m_batchMonth = 2, m_batchYear = 26, m_issue = 2 };
            m_extranet.CreatePcb(pcb);
            Call("ReloadDataFromExtranet");
            Assert.Equal("88", Text("txtLblExtraPcbNo"));
            Assert.Equal("26", Text("txtLblExtraBatchYear"));
            Assert.True((bool)Get("m_pcbRegistered"));
            // The device of the box's PCB, with its assignment.
            GARRALIADeviceInfo device = new GARRALIADeviceInfo { p_EquipmentNr = 430000999, p_PcbSerialId = "00000000c0ffee42", p_ExtranetAssignedCompanyId = 2 };
            m_extranet.CreateDevice(device, GARRALIA.SharedClasses.Enums.DeviceType.GARRALIA_GR8RA);
            // A second reload, after the device is added, shows the device record found for this
            // PCB.
            Call("ReloadDataFromExtranet");
            Assert.Equal("430000999", Text("txtLblExtraEqNo"));
            // The assignment title is built from the data file's entry for company 2.
            Assert.Equal("2. Dealer Example, Victor Viewer", Text("txtLblAssignedToTitle"));
        }

        [Fact]
        public void StartWritesTheCompensationAndInstallsTheNewestFirmware()
        {
            Connect();
            // Sets the compensation and both force boxes. cbUpdate is confirmed unchecked, so the
            // install here comes from cbForceUpdate.
            Control<NumericUpDown>("numericUpDown1").Value = 1.25M;
            Control<CheckBox>("cbForceCompensation").Checked = true;
            Control<CheckBox>("cbForceUpdate").Checked = true;
            Assert.False(Control<CheckBox>("cbUpdate").Checked);
            // Invokes the click handler directly, with a null sender.
            Call("bStart_Click", null, EventArgs.Empty);
            Assert.Equal("1.25\n", m_box.File("SDT/compensation"));
            // After the install the update log's last entry names 1.5.0.
            Assert.EndsWith("#1.5.0\n", m_box.File("SDT/RAPsodyBoxUpdatePackage.log"));
            // The box restarts: the form shows it disconnected.
            Assert.Equal("Connect", Text("btnConnection"));
        }

        [Fact]
        public void ConnectToABoxWithoutUpdateLogUpdatesItAndLeavesConnectEnabled()
        {
            // Registers the box's PCB beforehand. The update log is then deleted, so connecting
            // meets a box with no update history.
            m_extranet.CreatePcb(new Pcb { m_pcbSerialId = "00000000c0ffee42", m_pcbNr = 90, m_issue = 2 });
            File.Delete(Path.Combine(m_box.State, "box", "SDT", "RAPsodyBoxUpdatePackage.log"));
            // Called without the Connect helper, so nothing joins the data thread here.
            Call("Connect");
            Assert.EndsWith("#1.5.0\n", m_box.File("SDT/RAPsodyBoxUpdatePackage.log"));
            // The Connect button must still be enabled once the update has run.
            Assert.True(Control<Button>("btnConnection").Enabled);
        }

        [Fact]
        public void DeviceLinkNavigatesToTheDevicePage()
        {
            // Starts recording the URLs the system opener is asked to open.
            string record = XdgOpen.Tests.OpenerRecord.Start();
            // Sets the device record directly, so the link is built from equipment id 12 with no
            // box connected.
            Set("m_devInfoExtranet", new GARRALIADeviceInfo { p_ExtranetEquipmentId = 12 });
            Call("lnkExtranetDevices_LinkClicked", null, null);
            Assert.Contains("http://localhost/devices/12", Log);
            // Takes the one URL recorded since Start and compares it with the logged address.
            string[] opened = XdgOpen.Tests.OpenerRecord.Opened(record, 1);
            Assert.Equal(new[] { "http://localhost/devices/12" }, opened);
        }

        [Fact]
        public void PcbWithAnEmptyBatchMonthIsNotWritten()
        {
            Connect();
            // Reads the PCB bytes before the attempt, so the end can prove they stayed the same.
            byte[] before = m_box.Memory(0x10, 4);
            Type("tbPCB", "55"); Type("tbBatchNo", "4"); Type("tbBatchMonth", string.Empty); Type("tbBatchYear", "25");
            using (CancellationTokenSource stop = new CancellationTokenSource())
            {
                // The validation error shows a message box. This thread closes it so the
                // synchronous call can return.
                AnswerMessageBoxes(stop.Token);
                Call("WritePcbOnDevice");
                stop.Cancel();
            }
            Assert.Contains("Batch month", Log);
            // Same four bytes as before: the empty month stopped the write.
            Assert.Equal(before, m_box.Memory(0x10, 4));
        }

        [Fact]
        public void DeviceWithoutTheRapsodyboxPrefixIsNotRegistered()
        {
            Connect();
            // 120000001 does not begin with 43 as the accepted equipment numbers in the other
            // tests do, so registration must be refused.
            Type("tbEQ", "120000001"); Type("tbAssignedCompanyID", "2");
            using (CancellationTokenSource stop = new CancellationTokenSource())
            {
                AnswerMessageBoxes(stop.Token);
                Call("SaveDeviceOnExtranet");
                stop.Cancel();
            }
            Assert.Contains("Equipment number", Log);
            // The Extranet holds no device under that number.
            Assert.True(m_extranet.LookupDevice(120000001L, "x").status != ExtranetResponse.Status.OK);
        }

        [Fact]
        public void DeviceWithCompanyIdZeroIsNotRegistered()
        {
            Connect();
            // Company ID 0 must be refused even with an accepted equipment number.
            Type("tbEQ", "430004321"); Type("tbAssignedCompanyID", "0");
            using (CancellationTokenSource stop = new CancellationTokenSource())
            {
                AnswerMessageBoxes(stop.Token);
                Call("SaveDeviceOnExtranet");
                stop.Cancel();
            }
            Assert.Contains("company ID", Log);
            Assert.True(m_extranet.LookupDevice(430004321L, string.Empty).status != ExtranetResponse.Status.OK);
        }

        [Fact]
        public void NoBoxAtTheAddressLeavesTheFormDisconnected()
        {
            // p_Port is static and shared by every test. Nothing listens one port up, so the
            // connect fails. The finally block restores it, or later tests would connect to the
            // wrong port.
            SDT270Updater.RAPSODY.SDTRapsodyCommunicationSSH.p_Port = Box.PORT + 1;
            try
            {
                Connect();
                Assert.False((bool)Get("isConnected"));
                Assert.Equal("Connect", Text("btnConnection"));
            }
            finally
            {
                SDT270Updater.RAPSODY.SDTRapsodyCommunicationSSH.p_Port = Box.PORT;
            }
        }
    }
}
