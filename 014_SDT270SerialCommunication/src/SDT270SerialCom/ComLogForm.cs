/*
 * Shows a serial log in a rich text box and counts transmitted packets, with a one-second UI timer
 * turning the counts into per-second and averaged per-minute rates. LogText, LogError and
 * UpdateTxLabel can be called from any thread; each re-invokes itself on the UI thread when
 * needed. Each assignment to TxPackets bumps the total and both rate counters, and the timer reads
 * and resets those counters. Closing the form only hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SDT270SerialCommunication.SDT270SerialCom
{
    public partial class ComLogForm : Form
    {
        private System.Windows.Forms.Timer Clock = new System.Windows.Forms.Timer();

        public UInt32 txPackets = 0;
        public UInt32 rxPackets = 0;

        public UInt32 NrMin = 0;    //Nr of Minutes-intervals
        public UInt32 TxSec = 0;    //Tx Packets counter for Seconds calculations
        public UInt32 TxMin = 0;    //Tx Packets counter for Minutes intervals
        public UInt32 TxLastMin = 0;    //Tx Packets counter for last Minute calc.
        private UInt32 tick = 0;    //Counter used to count for intervals

        public ComLogForm()
        {
            InitializeComponent();

            Clock.Interval = 1000;      //Clock interval is 1 second
            Clock.Start();              //Start the clock
            Clock.Tick += new EventHandler(Timer_Tick);
        }

        private delegate void LogTextCallback(string txt);

        public void LogText(string txt)
        {
            if (LogBox.InvokeRequired == true)
            {
                LogTextCallback del = new LogTextCallback(LogText);
                LogBox.Invoke(del, new object[] {txt});
                return;
            }
            LogBox.AppendText(txt);
        }

        private delegate void LogErrorCallback(string txt);

        public void LogError(string txt)
        {
            if(LogBox.InvokeRequired == true)
            {
                LogErrorCallback del = new LogErrorCallback(LogError);
                LogBox.Invoke(del, new object[] { txt });
                return;
            }
            // The colour is set before appending so the new text is red, then reset so later
            // LogText output stays black.
            LogBox.SelectionColor = Color.Red;
            LogBox.AppendText(txt);
            LogBox.SelectionColor = Color.Black;
        }

        private delegate void TxLabelCallback(string txt);

        public void UpdateTxLabel(string txt)
        {
            if (this.InvokeRequired == true)
            {
                TxLabelCallback del = new TxLabelCallback(UpdateTxLabel);
                this.Invoke(del, new object[] { txt });
                return;
            }
            this.LbTxPackets.Text = txPackets.ToString();
        }

        public void Timer_Tick(object sender, EventArgs eArgs)
        {
            if (sender == Clock)
            {
                tick++;
                LbTxSecPackets.Text = TxSec.ToString();
                TxSec = 0;
                // Every 10 ticks (about 10 seconds), TxLastMin is folded into an integer running
                // mean over NrMin intervals, and the mean is scaled by 6 for display; e.g.
                // intervals of 20 then 40 packets give TxMin 20 (shows 120), then (20*1+40)/2 = 30
                // (shows 180).
                if (tick >= 10)
                {
                    NrMin++;
                    tick = 0;
                    TxMin = (TxMin * (NrMin - 1) + TxLastMin) / NrMin;
                    LbTxMinPackets.Text = (TxMin * 6).ToString();
                    TxLastMin = 0;
                }
            }
        }

        public UInt32 TxPackets
        {
            get { return txPackets; }
            // The assigned value is ignored; every assignment counts one packet, so even TxPackets
            // = 0 increments the counters.
            set
            {
               txPackets++;
               TxSec++;
               TxLastMin++;
               UpdateTxLabel(txPackets.ToString());
            }
        }

        public UInt32 RxPackets
        {
            get { return rxPackets; }
            // Like TxPackets, each assignment adds one regardless of the value.
            set
            {
                rxPackets++;
            }
        }

        private void ComLogForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding keeps this instance and its counters alive so it can
            // be shown again.
            e.Cancel = true;
            this.Hide();
        }
    }
}
