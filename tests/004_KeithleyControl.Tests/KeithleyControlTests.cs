using System;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using KeithleyControl;
using KeithleyControl.Keithley;
using KeithleyControl.Keithley.Packet;
using Stubs.Keithley;
using Tests.Serial;
using Xunit;

namespace KeithleyControl.Tests
{
    public sealed class MeterFixture : IDisposable
    {
        public readonly SerialPair Pair = new SerialPair(41);
        public readonly KeithleyStandIn Meter = new KeithleyStandIn();
        public readonly KeithleyCommunication Keithley = new KeithleyCommunication();

        public MeterFixture()
        {
            // The meter is served on the device end before the driver opens the program end; the
            // assertion makes the fixture fail at construction when OpenPort returns anything but
            // 0.
            Meter.Serve(Pair.DevicePort);
            Assert.Equal(0, Keithley.OpenPort(Pair.ProgramPort));
        }

        public void Dispose()
        {
            // The driver's port is closed before the pair is disposed.
            Keithley.ClosePort();
            Pair.Dispose();
        }
    }

    public class KeithleyControlTests : IClassFixture<MeterFixture>
    {
        private readonly MeterFixture m_f;

        public KeithleyControlTests(MeterFixture fixture)
        {
            m_f = fixture;
        }

        [Fact]
        public void ListsTheSystemPorts()
        {
            Assert.Contains(m_f.Pair.ProgramPort, m_f.Keithley.AvailableSystemPorts.Cast());
        }

        [Fact]
        public void ClosesAndReopensThePort()
        {
            // The reopen must succeed, since the later facts in the class use the same fixture and
            // expect the port open.
            m_f.Keithley.ClosePort();
            Assert.Equal(0, m_f.Keithley.OpenPort(m_f.Pair.ProgramPort));
        }

        [Fact]
        public void ReadsTheMeterId()
        {
            m_f.Meter.Serial = "4321987";
            string id = string.Empty;
            m_f.Keithley.ReadID(ref id);
            Assert.StartsWith("KEITHLEY INSTRUMENTS INC.,MODEL 2000,4321987,", id);
        }

        [Fact]
        public void ReadsTheAcVoltageInVolts()
        {
            m_f.Meter.InputVolts = 0.5;
            float value = 0;
            m_f.Keithley.ReadACVoltageAutoRange(ref value);
            Assert.Equal(0.5f, value);
            // The meter's received commands are read as an array, and the last one must contain
            // READ?, so the value comes from a query sent last.
            Assert.Contains("READ?", m_f.Meter.Received.ToArray()[m_f.Meter.Received.Count - 1]);
        }

        [Fact]
        public void ReadsAValueAfterTheAcVoltageRead()
        {
            m_f.Meter.InputVolts = 0.5;
            float ac = 0, value = 0;
            m_f.Keithley.ReadACVoltageAutoRange(ref ac);
            // The value read here must still equal the input volts set above.
            m_f.Keithley.ReadValue(ref value);
            Assert.Equal(0.5f, value);
        }

        [Fact]
        public void ReadsTheCalibrationDates()
        {
            m_f.Meter.CalibrationDate = "2025,11,2";
            m_f.Meter.CalibrationDueDate = "2026,11,2";
            string from = string.Empty, till = string.Empty;
            m_f.Keithley.ReadCalibrationDate(ref from);
            m_f.Keithley.ReadCalibrationDueDate(ref till);
            Assert.StartsWith("2025,11,2", from);
            Assert.StartsWith("2026,11,2", till);
        }

        [Fact]
        public void OpenWithoutAPortFailsWithoutEndingTheProgram()
        {
            using (MainForm form = new MainForm())
            {
                // The private port combo box is reached by reflection; index -1 leaves no port
                // selected before the click handler runs with a null sender.
                ComboBox ports = (ComboBox)typeof(MainForm).GetField("combo_SerialPorts", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                ports.SelectedIndex = -1;
                typeof(MainForm).GetMethod("btn_Open_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
            }
            // The driver itself answers a null port name with -1.
            Assert.Equal(-1, new KeithleyCommunication().OpenPort(null));
        }

        [Fact]
        public void RepliesTooShortAreRefused()
        {
            // Each reply type checks its length: the ID and calibration-date replies set p_ack
            // false, while 14 zero bytes make the voltage reply throw; Assert.Throws matches only
            // the exact type Exception.
            Assert.False(new KeithleyReadIDReply(Encoding.ASCII.GetBytes("KEITHLEY 2000\r\n")).p_ack);
            Assert.False(new KeithleyReadCalibDateReply(Encoding.ASCII.GetBytes("2026,3,1")).p_ack);
            Assert.Throws<Exception>(() => new KeithleyVoltageAutoRangeReadReply(new byte[14]));
        }

        [Fact]
        public void LogWindowKeepsASteadyPerMinuteRate()
        {
            using (ComLogForm log = new ComLogForm())
            {
                // The form's own Clock field is passed as the sender of each tick.
                object clock = typeof(ComLogForm).GetField("Clock", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(log);
                Label perMinute = (Label)typeof(ComLogForm).GetField("LbTxMinPackets", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(log);
                // Three packets a second over three ten-second windows: 180 a minute throughout.
                for (int second = 0; second < 30; second++)
                {
                    for (int i = 0; i < 3; i++)
                        log.TxPackets++;
                    log.Timer_Tick(clock, EventArgs.Empty);
                }
                // 90 packets over 30 ticks must show as 180 on the per-minute label.
                Assert.Equal("180", perMinute.Text);
            }
        }
    }

    internal static class StringCollectionExtensions
    {
        /// <summary>
        /// Copies the collection into a new string array so Assert.Contains gets a typed sequence;
        /// an empty collection gives an empty array.
        /// </summary>
        public static string[] Cast(this System.Collections.Specialized.StringCollection c)
        {
            string[] a = new string[c.Count];
            c.CopyTo(a, 0);
            return a;
        }
    }
}
