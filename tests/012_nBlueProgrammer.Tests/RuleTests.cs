/*
 * Checks the preconditions the programming jobs rest on and their error paths. Some tests fill in
 * MainForm through the shared Bench fixture, note the status count as a mark, and read the first
 * matching status after it, so older statuses never count. Others drive the BLE Module class
 * directly against a second dongle on port pair 125, which each test starts and tears down. The
 * Bench's module is shared by every test in the collection, so a test that changes it puts the old
 * value back in finally.
 */
extern alias dongle;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace nBlue_Programmer.Tests
{
    /// <summary>The checks the jobs rest on and their error paths.</summary>
    [Collection("bench")]
    public class RuleTests
    {
        private readonly Bench b;
        /// <summary>
        /// xUnit hands in the one Bench of the "bench" collection.
        /// </summary>
        public RuleTests(Bench bench) { b = bench; }

        TabPage Tab(string name) { return b.Field<TabPage>(name); }

        /// <summary>
        /// The updater module on a port of its own, linked to SensorB001 in data mode: its reader
        /// thread waits while the caller owns the port.
        /// </summary>
        void DataModeLink(Action<MelmeZa.BLE.Module> body)
        {
            // The pair links /tmp/vport125, where the dongle listens, to /dev/ttyUSB125, which the
            // module opens.
            int pid = b.VPort(125);
            var d = new dongle::BleDongle.Dongle();
            MelmeZa.BLE.Module m = null;
            try
            {
                d.Start("/tmp/vport125");
                m = new MelmeZa.BLE.Module("/dev/ttyUSB125");
                Assert.True(m.MasterConnect("ECFE7E00B001", MelmeZa.BLE.BrspMode.DataMode));
                // Polls up to three seconds (300 × 10 ms) for data mode before asserting it.
                for (int i = 0; i < 300 && m.BrspState != MelmeZa.BLE.BrspState.DataMode; i++) Thread.Sleep(10);
                Assert.Equal(MelmeZa.BLE.BrspState.DataMode, m.BrspState);
                Thread.Sleep(100);
                body(m);
            }
            finally
            {
                // Teardown order is module, then dongle, then the port pair, and it runs even when
                // the body fails.
                if (m != null) m.Close();
                d.Stop();
                b.Kill(pid);
            }
        }

        [Fact]
        public void DataMode_EnterCommandMode_TakesTheReplyAndCommandsWorkAgain()
        {
            DataModeLink(m =>
            {
                // After leaving data mode, a plain command must get its reply again.
                Assert.True(m.EnterCommandMode());
                Assert.True(m.SendCommand("ATSN?"));
            });
        }

        [Fact]
        public void DataMode_EnterRemoteCommandMode_ReachesTheRemotesSettings()
        {
            DataModeLink(m =>
            {
                Assert.True(m.EnterRemoteCommandMode());
                // Polls until the state leaves None, then expects remote command mode.
                for (int i = 0; i < 300 && m.BrspState == MelmeZa.BLE.BrspState.None; i++) Thread.Sleep(10);
                Assert.Equal(MelmeZa.BLE.BrspState.RemoteCommandMode, m.BrspState);
                Assert.True(m.GetBrspParameters(out uint enable, out uint features, out uint security));
                Assert.Equal(7u, features);
            });
        }

        /// <summary>The caller sends the escape itself and reads the module's reply in data mode.</summary>
        [Fact]
        public void DataMode_ReadOfTheEscapeReply_GivesCommandsBackTheirReplies()
        {
            DataModeLink(m =>
            {
                // The escape is written raw, and the reply is drained with Read after 200 ms
                // instead of by EnterCommandMode.
                m.SendString("+++\r");
                Thread.Sleep(200);
                m.Read(new byte[16], 0, 16);
                Assert.Equal(MelmeZa.BLE.BrspState.CommandMode, m.BrspState);
                Assert.True(m.SendCommand("ATSN?"));
            });
        }

        /// <summary>
        /// A remote named with a hyphen: the hyphen splits its scan response into an AD element
        /// too short to parse. The reader thread drops that line and reads on.
        /// </summary>
        [Fact]
        public void Discovery_ShortAdElement_LaterEventsAndRepliesStillArrive()
        {
            int pid = b.VPort(125);
            var d = new dongle::BleDongle.Dongle();
            // The hyphen in the name is what cuts the scan response short.
            d.Remotes[0].Name = "Sensor-B";
            MelmeZa.BLE.Module m = null;
            try
            {
                d.Start("/tmp/vport125");
                m = new MelmeZa.BLE.Module("/dev/ttyUSB125");
                Assert.True(m.DiscoverDevices());
                // Waits up to six seconds for discovery to end.
                for (int i = 0; i < 600 && m.Discovering; i++) Thread.Sleep(10);
                Assert.False(m.Discovering);
                // A reply to a command after discovery shows the reader thread did not stop at the
                // short element.
                Assert.True(m.SendCommand("ATSN?"));
            }
            finally
            {
                if (m != null) m.Close();
                d.Stop();
                b.Kill(pid);
            }
        }

        [Fact]
        public void Ota_AddressNotTwelveHexDigits_IsRefused()
        {
            // The address has "ZZ" at its end, so it is not twelve hex digits.
            Assert.Equal("Invalid Target Device Address!", b.Await(b.Click(Tab("otaPage"), Bench.OtaPort, b.Hex, "ECFE7E00B0ZZ")));
        }

        [Fact]
        public void Uart_PortThatIsNotThere_CannotBeOpened()
        {
            // No pair for port 129 is ever created.
            string s = b.Await(b.Click(Tab("serialPage"), "/dev/ttyUSB129", b.Hex));
            // Idle lets the program button come back before the next test clicks.
            b.Idle();
            Assert.Equal("Failed to open /dev/ttyUSB129.", s);
        }

        [Fact]
        public void Uart_ModuleOfAnotherType_IsNotProgrammed()
        {
            // The module is left out of its bootloader under another type name; the old name is
            // set again in finally.
            b.Module.InBootloader = false;
            b.Module.TypeName = "BR-LE4.0-S3";
            try
            {
                string s = b.Run(Tab("serialPage"), Bench.UartPort, b.Hex);
                Assert.Equal("Firmware not compatible with detected module!", s);
            }
            finally { b.Module.TypeName = "BR-LE4.0-S2"; }
        }

        [Fact]
        public void Uart_AddressOfAnotherMaker_IsNotProgrammed()
        {
            // Six flash bytes at this offset are saved, overwritten and written back in finally.
            byte[] own = b.Module.Flash.Skip(0x3FFEA).Take(6).ToArray();
            new byte[] { 0x55, 0x44, 0x33, 0x22, 0x11, 0x00 }.CopyTo(b.Module.Flash, 0x3FFEA);
            try
            {
                string s = b.Run(Tab("serialPage"), Bench.UartPort, b.Hex);
                Assert.Equal("Module OUI Invalid!", s);
            }
            finally { own.CopyTo(b.Module.Flash, 0x3FFEA); }
        }

        [Fact]
        public void LoadFile_AtleEzLocksTheApplicationPages()
        {
            int mark = b.Statuses.Count;
            bool enabled = b.Ui(() =>
            {
                b.Field<TabControl>("tabControl1").SelectedTab = Tab("serialPage");
                b.Field<ComboBox>("comboBoxPort").Text = Bench.UartPort;
                b.Field<ComboBox>("comboBoxPath").Text = b.Hex;
                // The box is checked and the button state read within one UI call, then unchecked
                // so that it carries no further.
                b.Field<CheckBox>("checkBoxWillMode").Checked = true;
                bool e = b.Field<Button>("buttonProgram").Enabled;
                b.Field<CheckBox>("checkBoxWillMode").Checked = false;
                return e;
            });
            Assert.False(enabled);
            Assert.Equal("Firmware conflicts with locked flash pages!", b.Await(mark));
        }

        [Fact]
        public void LoadFile_RecordChecksumWrong_IsReported()
        {
            string bad = Path.Combine(Path.GetTempPath(), "nblue012_bad.hex");
            string[] lines = Bench.HexLines(0x1810, 64).ToArray();
            // The last two hex digits of the second record, its checksum, are replaced with 00.
            lines[1] = lines[1].Substring(0, lines[1].Length - 2) + "00";
            File.WriteAllLines(bad, lines);
            int mark = b.Statuses.Count;
            b.Ui(() =>
            {
                b.Field<ComboBox>("comboBoxPort").Text = Bench.UartPort;
                // Setting the path alone loads the file; no click is needed to get the checksum
                // error.
                b.Field<ComboBox>("comboBoxPath").Text = bad;
            });
            Assert.Equal("File corrupted!  CRC error detected.", b.Await(mark));
        }

        [Fact]
        public void Discover_AfterAMissingFile_LeavesTheProgramButtonOff()
        {
            string missing = Path.Combine(Path.GetTempPath(), "nblue012_missing.hex");
            File.Delete(missing);
            int mark = b.Statuses.Count;
            b.Ui(() =>
            {
                b.Field<TabControl>("tabControl1").SelectedTab = Tab("otaPage");
                b.Field<ComboBox>("comboBoxPort").Text = Bench.UartPort;
                b.Field<ComboBox>("comboBoxPortOTA").Text = Bench.OtaPort;
                b.Field<ComboBox>("comboBoxPath").Text = missing;
                b.Field<Button>("buttonDiscover").PerformClick();
            });
            // Only a status ending in "Devices!" counts here, not the default green or red.
            string s = b.Await(mark, st => st.Value.EndsWith("Devices!"));
            bool enabled = b.Ui(() => b.Field<Button>("buttonProgram").Enabled);
            b.Ui(() => b.Field<ComboBox>("comboBoxPath").Text = ""); // the next test picks its own file
            Assert.EndsWith("Devices!", s);
            // The file is missing, so discovering devices does not turn the program button on.
            Assert.False(enabled);
        }
    }
}
