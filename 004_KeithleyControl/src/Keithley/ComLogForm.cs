/*
 * Shows a communication log and packet-rate counters in a window that survives being closed. The
 * log and label methods can be called from any thread; off the UI thread they re-invoke themselves
 * through Invoke. The TxPackets setter adds each sent packet to three counters. A one-second timer
 * turns those counters into a per-second figure and, every ten ticks, into a running per-minute
 * average.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KeithleyControl.Keithley
{
    public partial class ComLogForm : Form
    {
        /// <summary>
        /// Delegate types that let LogText, LogError and UpdateTxLabel pass themselves to Invoke
        /// and run again on the UI thread.
        /// </summary>
        private delegate void LogErrorCallback(string txt);
        private delegate void LogTextCallback(string txt);
        private delegate void TxLabelCallback(string txt);

        private System.Windows.Forms.Timer Clock;

        /// <summary>
        /// txPackets is the all-time total, TxSec counts packets since the last tick, TxLastMin
        /// counts packets since the last ten-tick window, NrMin counts finished windows, and tick
        /// runs from 0 to 9 between windows.
        /// </summary>
        public uint txPackets;
        public uint rxPackets;
        public uint NrMin;
        public uint TxSec;
        public uint TxMin;
        public uint TxLastMin;
        private uint tick;

        public ComLogForm()
        {
            InitializeComponent();
            Clock = new Timer();
            Clock.Interval = 1000;
            Clock.Start();
            Clock.Tick += new EventHandler(Timer_Tick);
        }

        #region Log

        public void LogText(string txt)
        {
            try
            {
                if (LogBox.InvokeRequired)
                {
                    LogTextCallback d = new LogTextCallback(LogText);
                    this.Invoke(d, new object[] { txt });
                }
                else
                {
                    LogBox.AppendText(txt);
                }

            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        public void LogError(string txt)
        {
            try
            {
                if (LogBox.InvokeRequired)
                {
                    LogErrorCallback d = new LogErrorCallback(LogError);
                    this.Invoke(d, new object[] { txt });
                }
                else
                {
                    // Text appended after SelectionColor is set takes that colour, so the error
                    // appears in red; resetting to black keeps later LogText output black.
                    LogBox.SelectionColor = Color.Red;
                    LogBox.AppendText(txt);
                    LogBox.SelectionColor = Color.Black;
                }
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        public void UpdateTxLabel(string txt)
        {
            if (LogBox.InvokeRequired)
            {
                TxLabelCallback d = new TxLabelCallback(UpdateTxLabel);
                this.Invoke(d, new object[] { txt });
            }
            else
            {
                // The label is set from the txPackets counter.
                LbTxPackets.Text = txPackets.ToString();
            }
        }

        #endregion Log


        public void Timer_Tick(Object sender, EventArgs eArgs)
        {
            // Forms timer ticks run on the UI thread, so the labels are set directly without
            // Invoke.
            if (sender == Clock)
            {
                this.tick++;
                LbTxSecPackets.Text = TxSec.ToString();
                TxSec= 0;
                // Every ten ticks, TxMin becomes (TxMin * (NrMin - 1) + TxLastMin) / NrMin and is shown times 6.
                // For example, NrMin 1, TxMin 0 and TxLastMin 30 give TxMin 30, and the label
                // shows 180.
                if (this.tick >= 10)
                {
                    this.NrMin++;
                    this.tick = 0;
                    // uint division truncates: NrMin 2, TxMin 30 and TxLastMin 15 give (30 + 15) /
                    // 2 = 22, which is shown as 132.
                    this.TxMin = (TxMin * (NrMin - 1) + TxLastMin) / NrMin;
                    this.LbTxMinPackets.Text = (this.TxMin * 6).ToString();
                    this.TxLastMin = 0;
                }
            }
        }

        public uint TxPackets
        {
            get { return (txPackets); }
            // Any assignment adds one to all three counters, whatever value is assigned.
            set { txPackets++; 
                TxSec++;
                TxLastMin++;
                UpdateTxLabel(txPackets.ToString()); }
        }

        public uint RxPackets
        {
            get { return (rxPackets); }
            set { rxPackets++; }
        }

        private void ComLogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding the form keeps the form and its counters alive, so
            // it can be shown again.
            e.Cancel = true;
            Hide();
        }
    }
}
