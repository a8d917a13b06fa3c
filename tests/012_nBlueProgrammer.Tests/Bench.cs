extern alias boot;
extern alias dongle;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace nBlue_Programmer.Tests
{
    /// <summary>
    /// The program as a user has it: MainForm running on its own UI thread, a module in its
    /// bootloader/application stand-in on /dev/ttyUSB122 and the updater dongle stand-in on
    /// /dev/ttyUSB123 (serial-kit pairs). The port-list timer is unhooked so ports of other
    /// programs coming and going do not change the selection mid-test; its handler has a test.
    /// </summary>
    public sealed class Bench : IDisposable
    {
        public const string UartPort = "/dev/ttyUSB122", OtaPort = "/dev/ttyUSB123";
        public readonly string Root, Hex;
        public readonly boot::BleBootloader.BootloaderModule Module = new boot::BleBootloader.BootloaderModule();
        public readonly dongle::BleDongle.Dongle Dongle = new dongle::BleDongle.Dongle();
        public MainForm Form;
        public readonly List<KeyValuePair<Color, string>> Statuses = new List<KeyValuePair<Color, string>>();
        private readonly List<int> socats = new List<int>();

        public Bench()
        {
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Root, "Embedded.sln"))) Root = Path.GetDirectoryName(Root);
            VPort(122); VPort(123);
            Module.Start("/tmp/vport122");
            Dongle.Start("/tmp/vport123");
            Hex = Path.Combine(Path.GetTempPath(), "nblue012_fw.hex");
            File.WriteAllLines(Hex, HexLines(0x1810, 5000));

            ManualResetEvent shown = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                Form = new MainForm();
                Form.Shown += (s, e) =>
                {
                    // Recent files saved by an earlier run would be selected by typing their path.
                    Field<ComboBox>("comboBoxPath").Items.Clear();
                    Field<System.Windows.Forms.Timer>("serialTimer").Tick -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Form, "serialTimer_Tick");
                    TextBox status = Field<TextBox>("textBoxStatus");
                    status.TextChanged += (s2, e2) => { lock (Statuses) Statuses.Add(new KeyValuePair<Color, string>(status.BackColor, status.Text)); };
                    shown.Set();
                };
                Application.Run(Form);
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(30000), "MainForm did not open");
        }

        public int VPort(int n)
        {
            Process p = Process.Start(new ProcessStartInfo("bash", Path.Combine(Root, "stubs/serial/vport.sh") + " " + n)
            { UseShellExecute = false, RedirectStandardOutput = true });
            int pid = int.Parse(p.StandardOutput.ReadLine().Trim()); // socat keeps the pipe open
            p.WaitForExit();
            socats.Add(pid);
            return pid;
        }

        public void Kill(int pid)
        {
            // SIGTERM, so socat removes its links.
            try { Process.Start("kill", pid.ToString()).WaitForExit(); } catch { }
            socats.Remove(pid);
        }

        /// <summary>Intel HEX records of 16 bytes from addr on, then the end-of-file record.</summary>
        public static IEnumerable<string> HexLines(int addr, int count)
        {
            Random r = new Random(12);
            for (int a = addr; a < addr + count; a += 16)
            {
                byte[] b = new byte[20];
                b[0] = 16; b[1] = (byte)(a >> 8); b[2] = (byte)a;
                for (int i = 4; i < 20; i++) b[i] = (byte)r.Next(0, 255);
                yield return ":" + BitConverter.ToString(b).Replace("-", "") + ((byte)-b.Sum(x => x)).ToString("X2");
            }
            yield return ":00000001FF";
        }

        public T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public object Call(string name, params object[] args)
        {
            return typeof(MainForm).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, args);
        }

        public T Ui<T>(Func<T> f) { return (T)Form.Invoke(f); }
        public void Ui(Action a) { Form.Invoke(a); }

        /// <summary>Fills in a tab as a user would and clicks the program button.</summary>
        public int Click(TabPage tab, string port, string path, string device = null)
        {
            int mark;
            lock (Statuses) mark = Statuses.Count;
            Ui(() =>
            {
                Field<TabControl>("tabControl1").SelectedTab = tab;
                Field<ComboBox>(tab.Name == "serialPage" ? "comboBoxPort" : "comboBoxPortOTA").Text = port;
                if (device != null) Field<ComboBox>("comboBoxDevices").Text = device;
                Field<ComboBox>("comboBoxPort").Text = port;
                Field<ComboBox>("comboBoxPath").Text = "";
                Field<ComboBox>("comboBoxPath").Text = path;
                Field<Button>("buttonProgram").PerformClick();
            });
            return mark;
        }

        /// <summary>
        /// Clicks and waits for the result. A communication timeout (the program reads with
        /// 250/500 ms timeouts, which a heavily loaded machine can miss) is clicked again once or
        /// twice, as a user would; the updater module it leaves closed is dropped first by the
        /// program's own port-change handler.
        /// </summary>
        public string Run(TabPage tab, string port, string path, string device = null)
        {
            string s = null;
            for (int i = 0; i < 3; i++)
            {
                s = Await(Click(tab, port, path, device), ms: 60000);
                Idle();
                if (!s.StartsWith("Communication timeout")) break;
                Ui(() => Call("comboBoxPortOTA_SelectedIndexChanged", Form, EventArgs.Empty));
            }
            return s;
        }

        /// <summary>The first status after mark that passes done (default: a result, green or red).</summary>
        public string Await(int mark, Func<KeyValuePair<Color, string>, bool> done = null, int ms = 30000)
        {
            // The link drop that ends an OTA job shows before its result.
            done = done ?? (s => s.Key == Color.Green || s.Key == Color.Red && !s.Value.EndsWith(" Disconnected!"));
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < ms)
            {
                lock (Statuses)
                    foreach (var s in Statuses.Skip(mark))
                        if (done(s)) return s.Value;
                Thread.Sleep(50);
            }
            lock (Statuses) return "timeout; last: " + string.Join(" | ", Statuses.Skip(mark).Select(s => s.Value));
        }

        /// <summary>Waits until the worker has finished and the program button is back.</summary>
        public void Idle()
        {
            for (int i = 0; i < 200 && !Ui(() => Field<TabControl>("tabControl1").Enabled); i++) Thread.Sleep(50);
        }

        public void Dispose()
        {
            try { Form.Invoke((Action)(() => Application.ExitThread())); } catch { }
            Module.Stop();
            Dongle.Stop();
            foreach (int pid in socats.ToArray()) Kill(pid);
        }
    }

    [CollectionDefinition("bench")]
    public class BenchCollection : ICollectionFixture<Bench> { }
}
