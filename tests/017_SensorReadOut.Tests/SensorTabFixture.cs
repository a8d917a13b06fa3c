using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SensorReadoutDevice;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SensorReadout.Tests
{
    /// <summary>
    /// The stand-ins of the Sensor tab, on 127.0.17.1: the GARRALIA270 unit (private sshd on port
    /// 2218, its sensorReadout server on 5018, started by start-device.sh in /tmp/017-test-device)
    /// and an in-process sensorReadout server (ephemeral port) for the AnalogMessage jobs. The
    /// program's Host setting and the SSH stand-in library are pointed at them.
    /// </summary>
    public sealed class SensorTabFixture : IDisposable
    {
        public const string HOST = "127.0.17.1";
        public const int SSH_PORT = 2218, DEVICE_SERVER_PORT = 5018;
        public static readonly string Run = "/tmp/017-test-device";
        public readonly string Repo;
        public readonly string DataDir;
        public readonly SensorReadoutServer Server;

        public SensorTabFixture()
        {
            Repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Repo, "Embedded.sln")))
                Repo = Path.GetDirectoryName(Repo);
            SettingsBase settings = (SettingsBase)typeof(SensorCalibrationForm).Assembly
                .GetType("SensorReadout.Properties.SensorReadOut").GetProperty("Default").GetValue(null);
            settings["Host"] = HOST;
            settings["Port"] = DEVICE_SERVER_PORT;
            FSM.DotNetSSH.SshBase.DefaultPort = SSH_PORT;
            Environment.SetEnvironmentVariable("FSM_SSH_KEYFILE", Run + "/client_key");
            Device("", Run);

            DataDir = Path.Combine(Path.GetTempPath(), "017-tests");
            Directory.CreateDirectory(DataDir);
            Server = new SensorReadoutServer(null);
            Server.Start(HOST, 0);
        }

        /// <summary>Starts (or with "stop", stops) the unit stand-in.</summary>
        public void Device(string verb, string run)
        {
            ProcessStartInfo psi = new ProcessStartInfo("sh", Path.Combine(Repo, "stubs/SensorReadoutDevice/start-device.sh") + " " + verb + " " + run)
            { UseShellExecute = false, WorkingDirectory = Repo, RedirectStandardOutput = true };
            psi.EnvironmentVariables["DEVICE_SSH_PORT"] = SSH_PORT.ToString();
            psi.EnvironmentVariables["DEVICE_SERVER_PORT"] = DEVICE_SERVER_PORT.ToString();
            using (Process p = Process.Start(psi)) { p.StandardOutput.ReadToEnd(); p.WaitForExit(); }
        }

        /// <summary>
        /// The Sensor tab as the program builds it, its sensor list (sensors.csv, sensor_sn.csv)
        /// copied from the stand-in's data, pointed at the given readout server port.
        /// </summary>
        public SensorCalibrationForm NewForm(int port)
        {
            foreach (string f in new[] { "sensors.csv", "sensor_sn.csv" })
                File.Copy(Path.Combine(Repo, "stubs/SensorReadoutDevice/data", f), Path.Combine(DataDir, f), true);
            SensorCalibrationForm form = new SensorCalibrationForm();
            Set(form, "FHost", HOST);
            Set(form, "FPort", port);
            Set(form, "FSensorFileName", Path.Combine(DataDir, "sensors.csv"));
            Set(form, "FSensorSNFileName", Path.Combine(DataDir, "sensor_sn.csv"));
            Set(form, "FSensorReadoutLocalPath", Path.Combine(Repo, "stubs/SensorReadoutDevice/device/sensorReadout"));
            Call(form, "SensorCalibrationForm_Load", null, EventArgs.Empty);
            return form;
        }

        /// <summary>A form connected to the in-process readout server, as after Start Server.</summary>
        public SensorCalibrationForm ConnectedForm()
        {
            SensorCalibrationForm form = NewForm(Server.Port);
            Set(form, "ServerIsStarted", true);
            Call(form, "OpenClient");
            return form;
        }

        public static string Log(SensorCalibrationForm form) { return Get<RichTextBox>(form, "logTextBox").Text; }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        }

        public static object Call(object o, string name, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public void Dispose()
        {
            Server.Stop();
            Device("stop", Run);
        }
    }

    [CollectionDefinition("SensorTab")]
    public class SensorTabCollection : ICollectionFixture<SensorTabFixture> { }
}
