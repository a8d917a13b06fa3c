/*
 * Shows serial traffic in a log window and tracks transmit statistics. Callers on any thread
 * append plain text through LogText or red text through LogError, and each assignment to TxPackets
 * bumps three counters. A one-second UI timer copies the per-second count to its label and resets
 * it. Every tenth tick folds the count of that ten-second window into a running average, shown
 * scaled to packets per minute. Closing the window only hides it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SciCom;

namespace AldeRen {
	public class ComLogForm : System.Windows.Forms.Form
	{
		private Timer Clock;
		private System.Windows.Forms.RichTextBox LogBox;
        /// <summary>
        /// These are the raw counters behind TxPackets and RxPackets. The timer resets TxSec and
        /// TxLastMin, but the totals only ever grow.
        /// </summary>
        public uint txPackets;
		public uint rxPackets;
		public uint NrMin;
		public uint TxSec;
		public uint TxMin;
		public uint TxLastMin;
		private uint tick;
		private System.Windows.Forms.Label LbTxSecPackets;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label LbTxMinPackets;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label LbTxPackets;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private delegate void LogTextCallback(string txt);
		private delegate void LogErrorCallback(string txt);
		private delegate void TxLabelCallback(string txt);


		public ComLogForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// This is the Windows Forms timer, so Timer_Tick runs on the UI thread and may write
			// the labels directly.
			Clock = new Timer();
			Clock.Interval = 1000;
			Clock.Start();
			Clock.Tick += new System.EventHandler(Timer_Tick);
		}
		public void LogText(string txt)
		{
			// A call from another thread is re-posted synchronously to the UI thread through
			// Invoke, because the RichTextBox may only be touched there.
			if (LogBox.InvokeRequired)
			{
				LogTextCallback callback = new LogTextCallback(LogText);
				Invoke(callback, new Object[] { txt });
				return;
			}
			if (IsHandleCreated) LogBox.AppendText(txt);
		}
		public void LogError(string txt)
		{
			if (LogBox.InvokeRequired)
			{
				LogErrorCallback callback = new LogErrorCallback(LogError);
				Invoke(callback, new Object[] { txt });
				return;
			}
			LogBox.SelectionColor = Color.Red;
			LogBox.AppendText(txt);
			LogBox.SelectionColor = Color.Black;
		}
		public void UpdateTxLabel(string txt)
		{
			if (LogBox.InvokeRequired)
			{
				TxLabelCallback callback = new TxLabelCallback(UpdateTxLabel);
				Invoke(callback, new Object[] { txt });
				return;
			}
			LbTxPackets.Text = txPackets.ToString();
		}
		public void Timer_Tick(Object sender, EventArgs eArgs)
		{
			if (sender == Clock)
			{
				tick++;
				LbTxSecPackets.Text = TxSec.ToString();
				TxSec = 0;
				if (tick >= 10)
				{
					NrMin++;
					tick = 0;
					// This is an integer running mean over NrMin windows. With TxMin at 12 after
					// the first window and 6 packets in the second, (12*1+6)/2 gives 9, shown as
					// 54 per minute.
					TxMin = (TxMin * (NrMin - 1) + TxLastMin) / NrMin;
					LbTxMinPackets.Text = (TxMin*6).ToString();
					TxLastMin = 0;
				}
			}

		}
		public uint TxPackets
		{
			get { return txPackets; }
			set
			{
				// The assigned value is ignored, so TxPackets++ or any other assignment counts
				// exactly one packet.
				txPackets++; TxSec++; TxLastMin++;
				UpdateTxLabel(txPackets.ToString()); 
			}
		}

		public uint RxPackets
		{
			get { return rxPackets; }
			set { rxPackets++; }
		}

		private void ComLogForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Cancelling the close and hiding the form keeps its counters and log alive, so a
			// later Show reopens the same window.
			e.Cancel = true;
			Hide();
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.LogBox = new System.Windows.Forms.RichTextBox();
			this.LbTxSecPackets = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.LbTxMinPackets = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.LbTxPackets = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// LogBox
			// 
			this.LogBox.Location = new System.Drawing.Point(12, 12);
			this.LogBox.Name = "LogBox";
			this.LogBox.Size = new System.Drawing.Size(416, 401);
			this.LogBox.TabIndex = 0;
			this.LogBox.Text = "";
			// 
			// LbTxSecPackets
			// 
			this.LbTxSecPackets.AutoSize = true;
			this.LbTxSecPackets.Location = new System.Drawing.Point(534, 71);
			this.LbTxSecPackets.Name = "LbTxSecPackets";
			this.LbTxSecPackets.Size = new System.Drawing.Size(35, 13);
			this.LbTxSecPackets.TabIndex = 1;
			this.LbTxSecPackets.Text = "label1";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(444, 71);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(84, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Tx Packets Sec:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(444, 95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(86, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "Tx Packets Min:";
			// 
			// LbTxMinPackets
			// 
			this.LbTxMinPackets.AutoSize = true;
			this.LbTxMinPackets.Location = new System.Drawing.Point(534, 95);
			this.LbTxMinPackets.Name = "LbTxMinPackets";
			this.LbTxMinPackets.Size = new System.Drawing.Size(35, 13);
			this.LbTxMinPackets.TabIndex = 3;
			this.LbTxMinPackets.Text = "label1";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(444, 120);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(86, 13);
			this.label4.TabIndex = 6;
			this.label4.Text = "Total Tx Packet:";
			// 
			// LbTxPackets
			// 
			this.LbTxPackets.AutoSize = true;
			this.LbTxPackets.Location = new System.Drawing.Point(534, 120);
			this.LbTxPackets.Name = "LbTxPackets";
			this.LbTxPackets.Size = new System.Drawing.Size(35, 13);
			this.LbTxPackets.TabIndex = 5;
			this.LbTxPackets.Text = "label1";
			// 
			// ComLogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(608, 425);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.LbTxPackets);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.LbTxMinPackets);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.LbTxSecPackets);
			this.Controls.Add(this.LogBox);
			this.Name = "ComLogForm";
			this.Text = "ComLogForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ComLogForm_FormClosing);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
