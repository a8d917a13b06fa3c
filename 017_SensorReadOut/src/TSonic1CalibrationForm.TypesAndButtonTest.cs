/*
 * Runs one button check on the TSonic1 device. It marks the button under test, redraws the test
 * picture, prompts the user and starts the device test. It then waits up to ten seconds for a
 * completion source while a background thread counts.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using SdtSxtConnection;
using TSonic1Connection;
using System.Drawing;
using SharedFormsClasses.Controls;

namespace SensorReadout
{
    public partial class TSonic1CalibrationForm : Form
    {
        private enum Test
        {
            actionTestLed,
            actionTestButton,
            actionCalibration
        }

        public struct NativeMessage
        {
            public IntPtr handle;
            public uint msg;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public Point p;
        }

        private enum ColorState { Normal, Success, Testing, Control, Transparent, Failed, Standby }

        public async Task<bool> TestButtons(byte button)
        {
            Console.WriteLine("Button = " + button.ToString());
            // Each call gets a fresh completion source, so a press must complete this instance to
            // count.
            tsc = new TaskCompletionSource<bool>();

            TestingButtonNr = button;
            SafeThread.InvokeMethod(picBoxTSonicTest, new ThreadStart(Refresh));
            SafeThread.SetText(TestBtnLbl, string.Format("Push {0} button.", m_TSonic1.ButtonName(button)));
            m_TSonic1.TestButton(button);

            FWaitTestButtonThread = new Thread(TestButtonCounter);
            FWaitTestButtonThread.IsBackground = true;
            FWaitTestButtonThread.Start();

            // Resumes at whichever comes first, completion or ten seconds; a timeout throws
            // nothing.
            await Task.WhenAny(tsc.Task, Task.Delay(TimeSpan.FromSeconds(10)));
            FWaitTestButtonThread.Abort();
            // Join blocks until the counter thread has ended, so none is left running after
            // return.
            FWaitTestButtonThread.Join();

            // A timeout leaves the task incomplete, so the result is false.
            return tsc.Task.IsCompleted && !tsc.Task.IsCanceled;
        }
    }
}
