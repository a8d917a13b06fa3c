/*
 * A bordered panel showing a level, an RMS value and a prompt, which walks an operator through
 * probe placements. A caller adds it to a parent with AddTo and awaits NextPiezoMessage. Enter
 * completes the shared TaskCompletionSource field with true; Escape completes it with false and
 * removes the panel. AddTo and RemoveFrom re-invoke themselves on the parent's UI thread when
 * called from another thread.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Globalization;
using SharedFormsClasses.Controls;

namespace SensorReadout
{
    public partial class MeasurementValueControl : UserControl
    {
        TaskCompletionSource<bool> tscKeyEnter;
        private Control FParent;

        public MeasurementValueControl()
        {
            InitializeComponent();
            this.Tag = 0;
            lblMessage.ResetText();
            lblMessage.TextAlign = ContentAlignment.MiddleCenter;
        }

        public void SetTaskCompletionSource(TaskCompletionSource<bool> tsc)
        {
            tscKeyEnter = tsc;
        }
        
        public void AddTo(Control parent, int x, int y)
        {
            if (!parent.InvokeRequired)
            {
                // Clears any earlier completion source, so key presses do nothing until
                // NextPiezoMessage or SetTaskCompletionSource supplies a new one.
                tscKeyEnter = null;
                this.Location = new Point(x, y);
                FParent = parent;
                parent.Controls.Add(this);
                this.BringToFront();
                // Focus lets key presses reach the PreviewKeyDown handler.
                this.Focus();
            }
            else
                parent.Invoke(new MethodInvoker(() => AddTo(parent, x, y)));

        }

        public void RemoveFrom(Control parent)
        {
            if (parent == null)
                return;
            if (!parent.InvokeRequired)
            {
                if (parent != null && this.IsHandleCreated)
                    parent.Controls.Remove(this);
                FParent = null;
                this.Parent = null;
            }
            else
                parent.Invoke(new MethodInvoker(() => RemoveFrom(parent)));
        }

        public void SetLevel(byte level)
        {
            SafeThread.SetText(lblLevel, "Level " + level.ToString());
        }

        public void SetMessage(string message)
        {
            SafeThread.SetText(lblMessage, message);
        }

        public void SetRMS(float rms)
        {
            // Uses "N1" with invariant culture: 70.14 shows as "70.1" and 1234.56 as "1,234.6".
            SafeThread.SetText(lblRms, rms.ToString("N1", CultureInfo.InvariantCulture.NumberFormat));
        }

        private void MeasurementValueControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
                if (tscKeyEnter != null)
                    tscKeyEnter.TrySetResult(true);
            if (e.KeyCode == Keys.Escape)
            {
                if (tscKeyEnter != null)
                    tscKeyEnter.TrySetResult(false);
                RemoveFrom(FParent);
            }
        }

        public async Task<bool> NextPiezoMessage(byte piezo)
        {
            SetMessage(string.Format("Put Probe on Piezo# {0}", piezo) + Environment.NewLine +  "Then Enter key to start");
            tscKeyEnter = new TaskCompletionSource<bool>();
            await tscKeyEnter.Task;
            SetMessage("Wait...");
            // Lets the "Wait..." text paint before the caller's work continues.
            Application.DoEvents();
            // The task has already completed after the await, so Result does not block.
            return tscKeyEnter.Task.Result;
        }

        private async Task Blink()
        {
            while (!tscKeyEnter.Task.IsCompleted)
            {
                SafeThread.SetBackColor(lblMessage, Color.Green);
                await Task.Delay(500);
                SafeThread.SetBackColor(lblMessage, Color.AliceBlue);
            }
        }
    }
}
