/*
 * Drives MainForm end to end through the shared Bench fixture. Each fact sets controls on the UI
 * thread with b.Ui and b.Field, starts a job by clicking or through b.Run or b.Click, and then
 * checks two things: the status text the form reports, and the state of the simulated module or
 * dongle remote. Every fact shares one bench, and therefore one form and one module, so a fact
 * that changes a control, a module field or a remote flag must set it up itself. The "bench"
 * collection makes xUnit run these facts one after another, never in parallel. Results are awaited
 * in two ways: by polling with Wait, or by waiting for a status recorded after a mark index.
 */
extern alias boot;
extern alias dongle;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace nBlue_Programmer.Tests
{
    /// <summary>One test per job, clicked through MainForm against the stand-ins.</summary>
    [Collection("bench")]
    public class JobTests
    {
        private readonly Bench b;
        public JobTests(Bench bench) { b = bench; }

        /// <summary>
        /// Looks up a TabPage field of the form by its field name through the bench.
        /// </summary>
        TabPage Tab(string name) { return b.Field<TabPage>(name); }

        /// <summary>
        /// Calls f every 50 ms, ms / 50 times, and returns the first non-null result, or null when
        /// time runs out. With the default 15000 that is 300 tries, about 15 s plus the time f
        /// takes. An ms below 50 runs no tries and returns null without calling f.
        /// </summary>
        static T Wait<T>(Func<T> f, int ms = 15000) where T : class
        {
            for (int i = 0; i < ms / 50; i++) { T t = f(); if (t != null) return t; Thread.Sleep(50); }
            return null;
        }

        [Fact]
        public void LoadFile_TargetsThePagesTheHexFileFills()
        {
            b.Ui(() =>
            {
                // The serial tab must be selected so the form treats the file as a UART job when
                // it loads.
                b.Field<TabControl>("tabControl1").SelectedTab = Tab("serialPage");
                b.Field<CheckBox>("checkBoxWillMode").Checked = false;
                b.Field<ComboBox>("comboBoxPort").Text = Bench.UartPort;
                // Clearing the path first makes the next assignment a real text change even when
                // the box already holds b.Hex. WinForms raises no change event when Text is set to
                // the value it already has, so without this the form would not reload the file.
                b.Field<ComboBox>("comboBoxPath").Text = "";
                b.Field<ComboBox>("comboBoxPath").Text = b.Hex;
            });
            HexFileParser p = b.Ui(() => b.Field<HexFileParser>("hexFileParser"));
            // Pages 3 through 5 inclusive give a count of 3, so first, count and last must agree
            // in this order.
            Assert.Equal(new uint[] { 3, 3, 5 }, new[] { p.FirstPage, p.PageCount, p.LastPage });
            Assert.Equal(PageStatus.Targeted, p.Page(4).status);
            // Page 6 lies past LastPage, so the parser leaves it Empty.
            Assert.Equal(PageStatus.Empty, p.Page(6).status);
            Assert.True(b.Ui(() => b.Field<Button>("buttonProgram").Enabled));
        }

        [Fact]
        public void UartProgram_WritesVerifiesAndStartsTheFirmware()
        {
            // Verify is switched on so the run also reads the written pages back; will mode is off
            // so the application pages are not locked.
            b.Ui(() => { b.Field<CheckBox>("checkBoxVerify").Checked = true; b.Field<CheckBox>("checkBoxWillMode").Checked = false; });
            string s = b.Run(Tab("serialPage"), Bench.UartPort, b.Hex);
            Assert.Equal("UART Update of EC:FE:7E:00:00:01 Complete!", s);
            HexFileParser p = b.Ui(() => b.Field<HexFileParser>("hexFileParser"));
            for (int page = 3; page <= 5; page++)
                Assert.Equal(p.Page(page).data.Skip(16), b.Module.Flash.Skip(page * 2048 + 16).Take(2032));
            // 0x1800 is 3 × 2048, the start of page 3, whose first bytes the loop above skips;
            // those bytes must read 0xAA after the run.
            Assert.Equal(new byte[] { 0xAA, 0xAA, 0xAA, 0xAA }, b.Module.Flash.Skip(0x1800).Take(4));
            // A completed job must leave the module out of the bootloader, which the status alone
            // does not show.
            Assert.False(b.Module.InBootloader);
        }

        [Fact]
        public void UartFactoryReset_ErasesTheModuleSettings()
        {
            // The module starts in its running firmware, so the factory reset begins from there.
            b.Module.InBootloader = false;
            // A non-0xFF byte at the start of page 125 makes the erase observable.
            b.Module.Flash[125 * 2048] = 0x4E;
            string s = b.Run(Tab("serialPage"), Bench.UartPort, "*FR");
            Assert.StartsWith("UART Factory Reset", s);
            Assert.EndsWith("Complete!", s);
            // The erase can land after the status reports completion, so the byte is polled up to
            // 40 × 50 ms = 2 s before the assert.
            for (int i = 0; i < 40 && b.Module.Flash[125 * 2048] != 0xFF; i++) Thread.Sleep(50);
            Assert.Equal(0xFF, b.Module.Flash[125 * 2048]);
        }

        [Fact]
        public void Discover_ListsTheBrspDevicesOfTheMaker()
        {
            // Only statuses added after this count are considered by Await, so messages from
            // earlier facts cannot satisfy it.
            int mark = b.Statuses.Count;
            b.Ui(() =>
            {
                b.Field<TabControl>("tabControl1").SelectedTab = Tab("otaPage");
                b.Field<ComboBox>("comboBoxPortOTA").Text = Bench.OtaPort;
                b.Field<Button>("buttonDiscover").PerformClick();
            });
            // The filter skips intermediate statuses until the discovery summary arrives.
            string s = b.Await(mark, st => st.Value.EndsWith("Devices!"));
            string[] found = b.Ui(() =>
            {
                // Closes the drop-down before the items are read, so the shared form is not left
                // with an open list.
                b.Field<ComboBox>("comboBoxDevices").DroppedDown = false;
                return b.Field<ComboBox>("comboBoxDevices").Items.Cast<string>().ToArray();
            });
            Assert.Equal("Discovered 2 Devices!", s);
            // Each item is the 12-hex-digit address followed by the device name in parentheses.
            Assert.Equal(new[] { "ECFE7E00B001 (SensorB001)", "ECFE7E00B002 (MelmeZaB002)" }, found);
        }

        /// <summary>
        /// The remote needs passkey pairing (asked for in AuthenticationForm) and has no firmware
        /// update bit, which the program sets in remote command mode before updating.
        /// </summary>
        [Fact]
        public void OtaUpdate_PairsEnablesUpdatesAndSendsTheImage()
        {
            // The remote is reset to a known state: unbonded, so pairing is required; default
            // features, so the update bit has to be set by the program; and its update count
            // recorded.
            var r = b.Dongle.Remote("ECFE7E00B002");
            r.Bonded = false;
            r.FeaturesMask = r.DefaultFeaturesMask;
            int updates = r.Updates;
            // An empty passkey on the Options tab makes the form ask for one through
            // AuthenticationForm.
            b.Ui(() => b.Field<TextBox>("textBoxPasskey").Text = "");
            // Click returns the status mark to await from, and does not wait for the job itself.
            int mark = b.Click(Tab("otaPage"), Bench.OtaPort, b.Hex, "ECFE7E00B002");
            AuthenticationForm af = Wait(() => Application.OpenForms.OfType<AuthenticationForm>().FirstOrDefault());
            Assert.NotNull(af);
            // The dialog is driven on its own UI thread; accepting it hands the typed passkey back
            // to the waiting job.
            af.Invoke((Action)(() =>
            {
                af.Controls.Find("textBoxPasskey", true)[0].Text = "123456";
                af.AcceptButton.PerformClick();
            }));
            // Pairing plus image transfer takes longer than the default wait, hence 60 s.
            string s = b.Await(mark, ms: 60000);
            b.Idle();
            Assert.Equal("OTA Update of ECFE7E00B002 Complete!", s);
            Assert.Equal(updates + 1, r.Updates);
            Assert.Equal(7u, r.FeaturesMask);
            HexFileParser p = b.Ui(() => b.Field<HexFileParser>("hexFileParser"));
            // 0x1800 + 2048 is 0x2000, which is 4 × 2048, so all 2048 bytes of page 4 must appear
            // at page 4 of the remote's flash.
            Assert.Equal(p.Page(4).data, r.Flash.Skip(0x1800 + 2048).Take(2048));
        }

        /// <summary>The fixed passkey of the Options tab pairs without asking.</summary>
        [Fact]
        public void OtaFactoryReset_WithFixedPasskey_ResetsTheRemote()
        {
            var r = b.Dongle.Remote("ECFE7E00B002");
            r.Bonded = false;
            int resets = r.FactoryResets;
            // A non-empty fixed passkey skips the dialog entirely.
            b.Ui(() => b.Field<TextBox>("textBoxPasskey").Text = "123456");
            // The device is passed as the list entry text, with the name in parentheses.
            string s = b.Run(Tab("otaPage"), Bench.OtaPort, "*FR", "ECFE7E00B002 (MelmeZaB002)");
            Assert.Equal("OTA Factory Reset of ECFE7E00B002 Complete!", s);
            Assert.Equal(resets + 1, r.FactoryResets);
            // The dongle log must show the passkey command, proving the fixed passkey was sent
            // rather than typed in a dialog.
            Assert.Contains("> ATSPK,123456", b.Dongle.Log);
        }

        /// <summary>
        /// Parses the trailing digits of a port name. For example, "/dev/ttyUSB124" gives "124",
        /// and the "0" prefix turns it into "0124", which parses to 124. A name with no trailing
        /// digits parses as "0", giving 0 instead of throwing.
        /// </summary>
        static int Number(string port) { return int.Parse("0" + new string(port.Reverse().TakeWhile(char.IsDigit).Reverse().ToArray())); }

        [Fact]
        public void PortList_TakesInAPluggedPortInNumberOrder()
        {
            // Plugs in virtual port 124; its process is killed in the finally block, so the port
            // disappears even when an assert fails.
            int pid = b.VPort(124);
            try
            {
                // Other test projects plug and unplug ports meanwhile: start from an empty list so the
                // count differs and the tick rebuilds it.
                b.Ui(() => { b.Field<ComboBox>("comboBoxPort").Items.Clear(); b.Call("serialTimer_Tick", b.Form, EventArgs.Empty); });
                string[] ports = b.Ui(() => b.Field<ComboBox>("comboBoxPort").Items.Cast<string>().ToArray());
                Assert.Contains("/dev/ttyUSB124", ports);
                // The list must already be in ascending numeric order, so "/dev/ttyUSB99" comes
                // before "/dev/ttyUSB124".
                Assert.Equal(ports.Select(Number).OrderBy(n => n), ports.Select(Number));
            }
            finally { b.Kill(pid); }
        }

        [Fact]
        public void Settings_AreSavedOnClosingAndRead()
        {
            b.Ui(() =>
            {
                b.Field<CheckBox>("checkBoxLeds").Checked = false;
                b.Field<ComboBox>("comboBoxPath").Items.Insert(0, b.Hex);
                // The closing handler is called directly, so the settings are written without
                // closing the shared form.
                b.Call("Form1_FormClosing", b.Form, new FormClosingEventArgs(CloseReason.UserClosing, false));
                // The controls are changed back after saving, so the asserts can only pass if the
                // values come from the stored settings and not from the live controls.
                b.Field<CheckBox>("checkBoxLeds").Checked = true;
                b.Field<ComboBox>("comboBoxPath").Items.Clear();
            });
            // The settings class is reached by reflection through the form's assembly.
            Type t = typeof(MainForm).Assembly.GetType("nBlue_Programmer.Properties.Settings");
            var settings = (System.Configuration.ApplicationSettingsBase)t.GetProperty("Default").GetValue(null);
            // Reload discards in-memory values and rereads the persisted ones.
            settings.Reload();
            Assert.False((bool)settings["Leds"]);
            Assert.Equal(b.Hex, ((System.Collections.Specialized.StringCollection)settings["RecentFiles"])[0]);
        }

        [Fact]
        public void About_FromTheFormsMenuOpensTheAboutBox()
        {
            // Under Mono the system menu's entries stand in the form's right-click menu
            b.Form.BeginInvoke((Action)(() =>
                b.Form.ContextMenu.MenuItems.Cast<MenuItem>().Single(m => m.Text == "About...").PerformClick()));
            AboutBox ab = Wait(() => Application.OpenForms.OfType<AboutBox>().FirstOrDefault());
            Assert.NotNull(ab);
            // The box is closed on its own thread so later facts start without it.
            ab.Invoke((Action)(() => ab.Close()));
        }

        [Fact]
        public void WebLink_OpensTheMakersSite()
        {
            // Starts recording which targets are handed to the system opener.
            string record = XdgOpen.Tests.OpenerRecord.Start();
            // PictureBox has no PerformClick, so the protected OnClick is invoked by reflection to
            // raise its Click event.
            b.Ui(() => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(b.Field<PictureBox>("pictureBox1"), new object[] { EventArgs.Empty }));
            Assert.Equal(new[] { "http://www.melmeza.example" }, XdgOpen.Tests.OpenerRecord.Opened(record, 1));
        }
    }
}
