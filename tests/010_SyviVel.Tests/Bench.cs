using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Stubs.CertificateFtpServer;
using Stubs.CRYShellDevice;
using SyviVel;
using WebserviceInterface;
using Xunit;

namespace SyviVel.Tests
{
    /// <summary>One UI thread (message loop) for every form of the tests.</summary>
    internal static class Ui
    {
        /// <summary>
        /// Initialised once, when Ui is first used; every later Run and CloseDialogs goes through
        /// this control, so all forms live on its thread.
        /// </summary>
        private static readonly Control s_invoker = Start();

        private static Control Start()
        {
            Control invoker = null;
            // The event makes the caller wait until the new thread has assigned invoker and
            // created its handle; without it Start could return null, or a control whose Invoke
            // cannot yet work.
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread t = new Thread(() =>
            {
                invoker = new Control();
                // Reading Handle forces the window handle to be created on this thread, which ties
                // the control, and every Invoke through it, to this thread's message loop.
                IntPtr h = invoker.Handle;
                ready.Set();
                // Runs a message loop with no main form, so it never ends on its own; IsBackground
                // lets the process exit while the loop is still running.
                Application.Run();
            }) { IsBackground = true, Name = "ui" };
            // WinForms controls need a single-threaded apartment, and the apartment state must be
            // set before Start.
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            ready.WaitOne();
            return invoker;
        }

        /// <summary>
        /// Invoke blocks until the delegate has run on the UI thread, then the returned object is
        /// cast back to T; an exception from the delegate surfaces on the calling thread.
        /// </summary>
        public static T Run<T>(Func<T> f) { return (T)s_invoker.Invoke(f); }
        public static void Run(Action a) { s_invoker.Invoke(a); }

        /// <summary>Closes the message boxes the form shows (answering them with their default button).</summary>
        public static void CloseDialogs()
        {
            // BeginInvoke only posts the work, so the caller never blocks. The post is still
            // dispatched while the UI thread sits in a modal dialog's nested message loop.
            s_invoker.BeginInvoke(new Action(() =>
            {
                // Every open form except the SyviVelForm is closed. ToList takes a snapshot first
                // because closing a form removes it from Application.OpenForms while it is being
                // enumerated.
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !(f is SyviVelForm)).ToList()) f.Close();
            }));
        }
    }

    /// <summary>
    /// The stand-ins on 127.0.10.1 (MIDATRO on the CRYShell port 6000, certificate FTP server),
    /// an Extranet data file of the test, and a SyviVelForm signed in as the given user.
    /// </summary>
    public sealed class Bench : IDisposable
    {
        public const string Ip = "127.0.10.1";
        /// <summary>
        /// Static, so one device serves every Bench in the process and holds port 6000 for the
        /// whole run; the constructor resets the values tests change on it.
        /// </summary>
        public static readonly CRYShellDevice Device = StartDevice();
        public readonly CertificateFtpServer Ftp;
        public readonly string DataFile;
        public readonly ExtranetProxy Extranet;
        public SyviVelForm Form;

        private static CRYShellDevice StartDevice()
        {
            CRYShellDevice d = new CRYShellDevice();
            d.Start(Ip, 6000);
            return d;
        }

        public Bench(string user = "operator", string password = "operator123", bool certificates = true)
        {
            // A GUID in "N" format (32 hex digits, no dashes) gives each bench its own folder, so
            // one test's files never reach another.
            string dir = Path.Combine(Path.GetTempPath(), "syvivel-" + Guid.NewGuid().ToString("N"));
            // This is the FTP layout the form searches: QualityCalibrationCertificate, then the
            // equipment number 23A000123 that the device stub reports.
            string certs = Path.Combine(dir, "ftp", "QualityCalibrationCertificate", "23A000123");
            Directory.CreateDirectory(certs);
            if (certificates)
            {
                // The two file names end in 230410 and 250220; the connect test expects the later
                // one, 250220, to be chosen and shown as 2025-02-20.
                File.WriteAllText(Path.Combine(certs, "Certificate_23A000123_230410.pdf"), "%PDF-1.4 old");
                File.WriteAllText(Path.Combine(certs, "Certificate_23A000123_250220.pdf"), "%PDF-1.4 newest");
            }
            Ftp = new CertificateFtpServer(Path.Combine(dir, "ftp"));
            // Port 0 lets the system pick a free port. The real port is read back from EndPoint
            // for the Report_FtpUrl setting below, so this start must come first.
            Ftp.Start(Ip, 0);

            DataFile = Path.Combine(dir, "extranet-data.xml");
            // The variable is process-wide, so each new Bench points it at its own file; xUnit
            // runs the tests of one class one after another, so benches never overlap.
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", DataFile);
            Extranet = new ExtranetProxy(user, password, "SyviVel");

            // The device is shared, so values an earlier test changed (a newer version, a login
            // user and password) are reset here for every bench.
            Device.Version = "6.0.0.7";
            Device.User = string.Empty;
            Device.Password = string.Empty;
            // These are written into the settings singleton before Open, so the form reads the
            // stub address, the FTP URL with the chosen port, an empty login, an empty PO number
            // and company 1.
            Setting("Input_IPAddress", Ip);
            Setting("Report_FtpUrl", "ftp://" + Ip + ":" + Ftp.EndPoint.Port);
            Setting("Input_Login", string.Empty);
            Setting("Input_Password", string.Empty);
            Setting("Input_AssignedCompanyID", 1);
            Setting("Input_PONo", string.Empty);
        }

        public static SettingsBase Settings
        {
            // The settings class is looked up by name in the form's assembly, and its static
            // Default property is read with a null target.
            get { return (SettingsBase)typeof(SyviVelForm).Assembly.GetType("SyviVel.Properties.SyviVel").GetProperty("Default").GetValue(null); }
        }

        public static void Setting(string name, object value) { Settings[name] = value; }

        public void Open()
        {
            // Creating and showing the form on the UI thread gives its controls handles owned by
            // that thread, which every later Text, Set and Call relies on.
            Form = Ui.Run(() => { SyviVelForm f = new SyviVelForm(Extranet); f.Show(); return f; });
        }

        public T Get<T>(string name)
        {
            // Reads a private instance field by name; an unknown name leaves fi null, so the read
            // throws on the UI thread and fails the test.
            FieldInfo fi = typeof(SyviVelForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
            return Ui.Run(() => (T)fi.GetValue(Form));
        }

        public string Text(string control) { return Ui.Run(() => Get<Control>(control).Text); }

        public void Set(string control, string text) { Ui.Run(() => { Get<Control>(control).Text = text; }); }

        /// <summary>Calls a method of the form on the UI thread (an event handler: sender null, empty args).</summary>
        public void Call(string method, params object[] args)
        {
            // Only private instance methods are found; the argument array is passed as it stands,
            // so its length and types must match the method.
            MethodInfo mi = typeof(SyviVelForm).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance);
            Ui.Run(() => { mi.Invoke(Form, args); });
        }

        /// <summary>
        /// Event handlers take (object sender, EventArgs e), so this passes a null sender and
        /// EventArgs.Empty.
        /// </summary>
        public void Click(string handler) { Call(handler, null, EventArgs.Empty); }

        public string Log { get { return Text("rtboxLog"); } }

        /// <summary>Clicks Connect and waits for the Extranet lookup thread the connection starts.</summary>
        public void Connect()
        {
            Click("btnConnect_Click");
            WaitThreads();
        }

        /// <summary>Waits until the form's worker threads have ended and their posted UI updates ran.</summary>
        public void WaitThreads()
        {
            // Polled from the test thread. The form's thread list is fetched through the UI
            // thread, then locked while its threads are checked, so it cannot change during the
            // check.
            WaitFor(() => { var l = Get<System.Collections.Generic.List<Thread>>("m_listThreads"); lock (l) return l.All(t => !t.IsAlive); });
            // Threads that have ended may have posted UI updates; DoEvents on the UI thread runs
            // those pending messages before the test reads any control.
            Ui.Run(() => Application.DoEvents());
        }

        /// <summary>The save as the confirmed Save click runs it (settings, then the Extranet thread).</summary>
        public void Save()
        {
            // Settings are saved first, on the UI thread, before the Extranet part starts.
            Call("SaveUserSettings");
            // The Extranet save runs on its own thread so the test thread stays free to close any
            // dialogs opened meanwhile.
            Thread t = new Thread(() => typeof(SyviVelForm).GetMethod("SaveDeviceOnExtranet", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, null));
            t.Start();
            while (!t.Join(200)) Ui.CloseDialogs();
            Ui.Run(() => Application.DoEvents());
        }

        public void WaitFor(Func<bool> condition, int seconds = 20)
        {
            // Polls every 50 ms, at most seconds * 20 times: the default of 20 gives 400 polls,
            // about 20 s. The assert then evaluates the condition once more, so a success after
            // the last poll still passes.
            for (int i = 0; i < seconds * 20 && !condition(); i++) Thread.Sleep(50);
            Assert.True(condition());
        }

        public string Data { get { return File.ReadAllText(DataFile); } }

        public void Dispose()
        {
            // The form is closed on the UI thread; Form is null if Open was never called or a test
            // closed the form itself.
            if (Form != null) Ui.Run(() => Form.Close());
            // The device is static and shared, so only this bench's FTP server is stopped.
            Ftp.Stop();
        }
    }
}
