using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using SDT340StandIn;
using SinuTestStandIn;
using WebserviceInterface;
using Xunit;

namespace MimeLia.Tests
{
    /// <summary>
    /// The bench the tool works on: the SDT340 (command server on 127.0.5.1) with the SinuTest
    /// board (serial kit 51) on its input, and an Extranet data file where the SinuTest is
    /// registered, the SDT340's PCB and device are not, and an operator may sign in.
    /// </summary>
    public class Bench : IDisposable
    {
        public const string Address = "127.0.5.1";
        readonly SerialKit m_sinutestKit = new SerialKit(51);
        public readonly SDT340Device Device = new SDT340Device();
        public readonly SDT340Server Server;
        public readonly SinuTestServer SinuTestServer;
        public readonly string DataFile = Path.Combine(Path.GetTempPath(), "extranet-005-tests-" + Guid.NewGuid().ToString("N") + ".xml");
        public string SinuTestPort { get { return m_sinutestKit.ProgramPort; } }

        public Bench()
        {
            SinuTestServer = new SinuTestServer(m_sinutestKit.DevicePort).Start();
            BenchWiring.Wire(Device, SinuTestServer.Board);
            Server = new SDT340Server(Address, Device).Start();
            File.WriteAllText(DataFile,
@"<extranet>
  <users><user id='1' login='operator' password='operator123' full_name='Olivia Operator' email='olivia@garralia.example' company_id='1' group='GarraliaAdmin' /></users>
  <companies><company id='1' name='GARRALIA' address_line1='1 Test Street' city='Testville' zipcode='1000' admin_email='admin@garralia.example' country='Belgium' /></companies>
  <sinutests><sinutest id='1' serial_id='78187493530' pcb_id='7' description='SinuTest' equipment_no='560000001' calibrated_on='2026-01-10' calibration_due='2099-01-10' multimeter_id='1' /></sinutests>
  <multimeters><multimeter id='1' description='Agilent 34401A' no='34401001' calibrated_on='2026-01-05' calibration_due='2099-01-05' /></multimeters>
</extranet>".Replace('\'', '"'));
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", DataFile);
            Environment.SetEnvironmentVariable("GARRALIA_DEVICE_PORTS", "^/dev/ttyUSB51$");
            // The program's SDT340 address setting (internal) pointed at the stand-in.
            System.Configuration.ApplicationSettingsBase settings = (System.Configuration.ApplicationSettingsBase)typeof(MimeLiaForm).Assembly
                .GetType("MimeLia.Properties.MimeLia").GetProperty("Default").GetValue(null, null);
            settings["SDT340_IPAddress"] = Address;
        }

        /// <summary>The tool's window as Program.Main opens it for the signed-in operator, its message boxes of the Extranet save answered.</summary>
        public MimeLiaForm OpenForm()
        {
            MimeLiaForm form = new MimeLiaForm(new ExtranetProxy("operator", "operator123", "MimeLia"));
            Extranet(form).delegateDisplayMsgBox = (text, caption) => System.Windows.Forms.DialogResult.OK;
            return form;
        }

        /// <summary>A window connected to the SinuTest and the SDT340 (the Connect button's work).</summary>
        public MimeLiaForm Connected()
        {
            MimeLiaForm form = OpenForm();
            Call(form, "ConnectSinuTest");
            Call(form, "Connect340");
            return form;
        }

        /// <summary>Runs a job with the Extranet out of reach (its data file a folder); the captions of the message boxes the job showed, each answered.</summary>
        public List<string> WithExtranetDown(Action job)
        {
            List<string> captions = new List<string>();
            string down = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "extranet-005-down-" + Guid.NewGuid().ToString("N"))).FullName;
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", down);
            bool done = false;
            Thread answer = new Thread(() =>
            {
                while (!Volatile.Read(ref done))
                {
                    foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name.Contains("MessageBox") && f.IsHandleCreated).ToList())
                    {
                        lock (captions) captions.Add(f.Text);
                        try { f.BeginInvoke(new Action(f.Close)); } catch (Exception) { }
                    }
                    Thread.Sleep(200);
                }
            });
            answer.Start();
            try { job(); }
            finally
            {
                Volatile.Write(ref done, true);
                answer.Join();
                Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", DataFile);
                Directory.Delete(down);
            }
            return captions;
        }

        public static ExtranetUtils Extranet(MimeLiaForm form) { return Get<ExtranetUtils>(form, "FExtranet"); }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }

        public static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        public static void SetText(object form, string control, string text)
        {
            Get<System.Windows.Forms.Control>(form, control).Text = text;
        }

        public void Dispose()
        {
            Server.Dispose();
            SinuTestServer.Dispose();
            m_sinutestKit.Dispose();
            try { File.Delete(DataFile); } catch (Exception) { }
        }
    }

    [CollectionDefinition("SDT340 bench")]
    public class BenchCollection : ICollectionFixture<Bench> { }
}
