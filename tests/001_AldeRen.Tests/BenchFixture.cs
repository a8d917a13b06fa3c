using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AldeRen;
using SinuTestBenchStandIn;
using SinuTestStandIn;

namespace AldeRen.Tests
{
    /// <summary>
    /// The bench stand-in on serial kit pairs: the SinuTest board on /dev/ttyUSB10, Keithley meters
    /// reading its output on /dev/ttyUSB11 (the calibration panel's driver), /dev/ttyUSB12 (the stress
    /// panel's driver) and /dev/ttyUSB13 (the Keithley driver alone); the SinuTest driver opened on
    /// /dev/ttyUSB10 as the example opens it.
    /// </summary>
    public class BenchFixture : IDisposable
    {
        public SerialKit SinuTestKit = new SerialKit(10);
        public SerialKit KeithleyKit = new SerialKit(11);
        public SerialKit StressKeithleyKit = new SerialKit(12);
        public SerialKit SpareKeithleyKit = new SerialKit(13);
        public SinuTestBench Bench;
        public SinuTestCommunication SinuTest = new SinuTestCommunication();

        public SinuTestBoard Board { get { return Bench.Board; } }

        public BenchFixture()
        {
            Bench = new SinuTestBench(SinuTestKit.DevicePort, KeithleyKit.DevicePort, StressKeithleyKit.DevicePort, SpareKeithleyKit.DevicePort);
            if (SinuTest.OpenPort(SinuTestKit.ProgramPort) != 0)
                throw new Exception("could not open " + SinuTestKit.ProgramPort);
        }

        public void Dispose()
        {
            SinuTest.ClosePort();
            Bench.Dispose();
            SinuTestKit.Dispose();
            KeithleyKit.Dispose();
            StressKeithleyKit.Dispose();
            SpareKeithleyKit.Dispose();
        }

        /// <summary>The control of that name inside a panel.</summary>
        public static T Find<T>(Control panel, string name) where T : Control
        {
            return (T)panel.Controls.Find(name, true)[0];
        }

        /// <summary>A user's click on a button or a link.</summary>
        public static void Click(Control panel, string name)
        {
            Control c = Find<Control>(panel, name);
            if (c is LinkLabel)
            {
                LinkLabel link = (LinkLabel)c;
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            }
            else
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        /// <summary>Waits up to the timeout for the condition, handling the window messages meanwhile
        /// (the Keithley driver's log window is called through Invoke from the worker threads).</summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
