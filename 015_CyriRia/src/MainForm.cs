/*
 * Provides a Windows Forms tool that talks to a device at an IP address in two ways. One-shot
 * update actions (set the clock, upload a key file, read a version) each build a fresh
 * GARRALIA270UpdateController. Calibration actions share one GARRALIA270Communication, which is
 * created by the Setup button. Every action that connects first calls ValidateIPAddress, which
 * fills m_IPaddress. Callbacks that may arrive on worker threads re-invoke themselves on the UI
 * thread through Control.Invoke, and current_amp carries the gain from the amplification combo
 * into the dB readout.
 */
using System.IO;
using System.Windows.Forms;
using CyriRia.GARRALIA270SocketControl.Entity;
using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;
using CyriRia.GARRALIA270SocketControl.GARRALIA270UpdateCommunication;
using SingletonLogger.Logger;
using System;


namespace CyriRia
{
	public class MainForm : Form
	{
		/// <summary>
		/// Written only by ValidateIPAddress and read by every handler that constructs a
		/// controller, so it holds whichever address passed validation last.
		/// </summary>
		private string m_IPaddress;
		/// <summary>
		/// Replaced with a new instance on each update-button click; no instance is reused between
		/// clicks.
		/// </summary>
		private GARRALIA270UpdateController updateControl;
		/// <summary>
		/// Null until btn_Setup_Click constructs it, so calibration handlers called earlier throw,
		/// and their catch blocks report the error.
		/// </summary>
		private GARRALIA270Communication commControl;
		/// <summary>
		/// Gain last sent to the device by the amplification combo, passed to ReadRmsdB so the dB
		/// label is computed for that gain.
		/// </summary>
		private int current_amp;

		#region delegate functions
		/// <summary>
		/// Signatures mirror the callback methods below, so each method can wrap itself in one of
		/// these and hand it to Control.Invoke.
		/// </summary>
		private delegate void LocalDelegateMeasurementUpdateStatus(object obj);
		private delegate void LocalDelegateThreadFinished(string msg, int code);
		private delegate void LocalDelegateSetupProgressBar(int min, int max, int value);
		private delegate void LocalDelegateUpdateProgressBar(int BytesTransferred);
		private delegate void LocalDelegateUpdateStatus(string msg);
		private delegate void LocalDelegateTransferCompleted(string msg);
		#endregion

		#region generated GUI functions
		private Button btn_SyncDateTime;
		private TextBox txt_IPAddress;
		private RadioButton btn_USB;
		private RadioButton btn_Custom;
		private ProgressBar progressBar1;
		private Label lbl_Status;
		private Button btn_UploadKey;
		private Button btn_UpdateCommApps;
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Label label1;
		private Button btn_StopMeasThread;
		private Button btn_StartMeasThread;
		private Label label2;
		private ComboBox combo_Amp;
		private Label lbl_RMSvalue;
		private Label lbl_RMSvaluedB;
		private Label label3;
		private ComboBox combo_Sensor;
		private Button btn_Setup;
		private NumericUpDown numeric_Pot2;
		private Label label5;
		private Label label4;
		private NumericUpDown numeric_Pot1;
		private Button btn_ReadMLX;
		private Button btn_LaserOff;
		private Button btn_LaserOn;
		private Button btn_ReadRPM;

		/// <summary>
		/// Disposes the designer's component container only on an explicit dispose, then lets Form
		/// release the rest.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Layout is suspended and the NumericUpDown controls wrapped in BeginInit/EndInit, so all
		/// settings apply in one batch; both pot controls get Maximum 1024 with the default Minimum
		/// of 0.
		/// </summary>
		private void InitializeComponent()
		{
			this.btn_SyncDateTime = new System.Windows.Forms.Button();
			this.txt_IPAddress = new System.Windows.Forms.TextBox();
			this.btn_USB = new System.Windows.Forms.RadioButton();
			this.btn_Custom = new System.Windows.Forms.RadioButton();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.lbl_Status = new System.Windows.Forms.Label();
			this.btn_UploadKey = new System.Windows.Forms.Button();
			this.btn_UpdateCommApps = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.btn_LaserOff = new System.Windows.Forms.Button();
			this.btn_LaserOn = new System.Windows.Forms.Button();
			this.btn_ReadMLX = new System.Windows.Forms.Button();
			this.numeric_Pot2 = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.numeric_Pot1 = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.combo_Sensor = new System.Windows.Forms.ComboBox();
			this.btn_Setup = new System.Windows.Forms.Button();
			this.lbl_RMSvaluedB = new System.Windows.Forms.Label();
			this.lbl_RMSvalue = new System.Windows.Forms.Label();
			this.btn_StopMeasThread = new System.Windows.Forms.Button();
			this.btn_StartMeasThread = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.combo_Amp = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.btn_ReadRPM = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numeric_Pot2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numeric_Pot1)).BeginInit();
			this.SuspendLayout();
			// 
			// btn_SyncDateTime
			// 
			this.btn_SyncDateTime.Location = new System.Drawing.Point(18, 26);
			this.btn_SyncDateTime.Name = "btn_SyncDateTime";
			this.btn_SyncDateTime.Size = new System.Drawing.Size(100, 23);
			this.btn_SyncDateTime.TabIndex = 0;
			this.btn_SyncDateTime.Text = "Sync DateTime";
			this.btn_SyncDateTime.UseVisualStyleBackColor = true;
			this.btn_SyncDateTime.Click += new System.EventHandler(this.btn_SyncDateTime_Click);
			// 
			// txt_IPAddress
			// 
			this.txt_IPAddress.Location = new System.Drawing.Point(93, 55);
			this.txt_IPAddress.Name = "txt_IPAddress";
			this.txt_IPAddress.Size = new System.Drawing.Size(100, 20);
			this.txt_IPAddress.TabIndex = 1;
			this.txt_IPAddress.Text = "192.168.1.107";
			// 
			// btn_USB
			// 
			this.btn_USB.AutoSize = true;
			this.btn_USB.Location = new System.Drawing.Point(27, 35);
			this.btn_USB.Name = "btn_USB";
			this.btn_USB.Size = new System.Drawing.Size(47, 17);
			this.btn_USB.TabIndex = 2;
			this.btn_USB.Text = "USB";
			this.btn_USB.UseVisualStyleBackColor = true;
			// 
			// btn_Custom
			// 
			this.btn_Custom.AutoSize = true;
			this.btn_Custom.Checked = true;
			this.btn_Custom.Location = new System.Drawing.Point(27, 58);
			this.btn_Custom.Name = "btn_Custom";
			this.btn_Custom.Size = new System.Drawing.Size(60, 17);
			this.btn_Custom.TabIndex = 3;
			this.btn_Custom.TabStop = true;
			this.btn_Custom.Text = "Custom";
			this.btn_Custom.UseVisualStyleBackColor = true;
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(18, 78);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(316, 10);
			this.progressBar1.TabIndex = 4;
			// 
			// lbl_Status
			// 
			this.lbl_Status.AutoSize = true;
			this.lbl_Status.Location = new System.Drawing.Point(15, 62);
			this.lbl_Status.Name = "lbl_Status";
			this.lbl_Status.Size = new System.Drawing.Size(37, 13);
			this.lbl_Status.TabIndex = 5;
			this.lbl_Status.Text = "Status";
			// 
			// btn_UploadKey
			// 
			this.btn_UploadKey.Location = new System.Drawing.Point(124, 26);
			this.btn_UploadKey.Name = "btn_UploadKey";
			this.btn_UploadKey.Size = new System.Drawing.Size(100, 23);
			this.btn_UploadKey.TabIndex = 6;
			this.btn_UploadKey.Text = "Upload Key";
			this.btn_UploadKey.UseVisualStyleBackColor = true;
			this.btn_UploadKey.Click += new System.EventHandler(this.btn_UploadKey_Click);
			// 
			// btn_UpdateCommApps
			// 
			this.btn_UpdateCommApps.Location = new System.Drawing.Point(230, 26);
			this.btn_UpdateCommApps.Name = "btn_UpdateCommApps";
			this.btn_UpdateCommApps.Size = new System.Drawing.Size(119, 23);
			this.btn_UpdateCommApps.TabIndex = 7;
			this.btn_UpdateCommApps.Text = "Update CommApps";
			this.btn_UpdateCommApps.UseVisualStyleBackColor = true;
			this.btn_UpdateCommApps.Click += new System.EventHandler(this.btn_UpdateCommApps_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btn_UpdateCommApps);
			this.groupBox1.Controls.Add(this.btn_UploadKey);
			this.groupBox1.Controls.Add(this.lbl_Status);
			this.groupBox1.Controls.Add(this.progressBar1);
			this.groupBox1.Controls.Add(this.btn_SyncDateTime);
			this.groupBox1.Location = new System.Drawing.Point(27, 100);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(548, 122);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Update";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.btn_ReadRPM);
			this.groupBox2.Controls.Add(this.btn_LaserOff);
			this.groupBox2.Controls.Add(this.btn_LaserOn);
			this.groupBox2.Controls.Add(this.btn_ReadMLX);
			this.groupBox2.Controls.Add(this.numeric_Pot2);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.numeric_Pot1);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.combo_Sensor);
			this.groupBox2.Controls.Add(this.btn_Setup);
			this.groupBox2.Controls.Add(this.lbl_RMSvaluedB);
			this.groupBox2.Controls.Add(this.lbl_RMSvalue);
			this.groupBox2.Controls.Add(this.btn_StopMeasThread);
			this.groupBox2.Controls.Add(this.btn_StartMeasThread);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.combo_Amp);
			this.groupBox2.Controls.Add(this.label1);
			this.groupBox2.Location = new System.Drawing.Point(27, 239);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(548, 189);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Calibration";
			// 
			// btn_LaserOff
			// 
			this.btn_LaserOff.Location = new System.Drawing.Point(351, 77);
			this.btn_LaserOff.Name = "btn_LaserOff";
			this.btn_LaserOff.Size = new System.Drawing.Size(75, 23);
			this.btn_LaserOff.TabIndex = 17;
			this.btn_LaserOff.Text = "Laser Off";
			this.btn_LaserOff.UseVisualStyleBackColor = true;
			this.btn_LaserOff.Click += new System.EventHandler(this.btn_LaserOff_Click);
			// 
			// btn_LaserOn
			// 
			this.btn_LaserOn.Location = new System.Drawing.Point(351, 48);
			this.btn_LaserOn.Name = "btn_LaserOn";
			this.btn_LaserOn.Size = new System.Drawing.Size(75, 23);
			this.btn_LaserOn.TabIndex = 16;
			this.btn_LaserOn.Text = "Laser ON";
			this.btn_LaserOn.UseVisualStyleBackColor = true;
			this.btn_LaserOn.Click += new System.EventHandler(this.btn_LaserOn_Click);
			// 
			// btn_ReadMLX
			// 
			this.btn_ReadMLX.Location = new System.Drawing.Point(351, 19);
			this.btn_ReadMLX.Name = "btn_ReadMLX";
			this.btn_ReadMLX.Size = new System.Drawing.Size(75, 23);
			this.btn_ReadMLX.TabIndex = 15;
			this.btn_ReadMLX.Text = "Read Temp";
			this.btn_ReadMLX.UseVisualStyleBackColor = true;
			this.btn_ReadMLX.Click += new System.EventHandler(this.btn_ReadMLX_Click);
			// 
			// numeric_Pot2
			// 
			this.numeric_Pot2.Location = new System.Drawing.Point(67, 107);
			this.numeric_Pot2.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.numeric_Pot2.Name = "numeric_Pot2";
			this.numeric_Pot2.Size = new System.Drawing.Size(81, 20);
			this.numeric_Pot2.TabIndex = 14;
			this.numeric_Pot2.ValueChanged += new System.EventHandler(this.numeric_Pot2_ValueChanged);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(23, 114);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(32, 13);
			this.label5.TabIndex = 13;
			this.label5.Text = "Pot2:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(24, 92);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 13);
			this.label4.TabIndex = 12;
			this.label4.Text = "Pot1:";
			// 
			// numeric_Pot1
			// 
			this.numeric_Pot1.Location = new System.Drawing.Point(66, 84);
			this.numeric_Pot1.Maximum = new decimal(new int[] {
            1024,
            0,
            0,
            0});
			this.numeric_Pot1.Name = "numeric_Pot1";
			this.numeric_Pot1.Size = new System.Drawing.Size(81, 20);
			this.numeric_Pot1.TabIndex = 11;
			this.numeric_Pot1.ValueChanged += new System.EventHandler(this.numeric_Pot1_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(17, 27);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(43, 13);
			this.label3.TabIndex = 10;
			this.label3.Text = "Sensor:";
			// 
			// combo_Sensor
			// 
			this.combo_Sensor.FormattingEnabled = true;
			this.combo_Sensor.Location = new System.Drawing.Point(64, 19);
			this.combo_Sensor.Name = "combo_Sensor";
			this.combo_Sensor.Size = new System.Drawing.Size(86, 21);
			this.combo_Sensor.TabIndex = 9;
			// 
			// btn_Setup
			// 
			this.btn_Setup.Location = new System.Drawing.Point(174, 17);
			this.btn_Setup.Name = "btn_Setup";
			this.btn_Setup.Size = new System.Drawing.Size(75, 23);
			this.btn_Setup.TabIndex = 8;
			this.btn_Setup.Text = "Setup";
			this.btn_Setup.UseVisualStyleBackColor = true;
			this.btn_Setup.Click += new System.EventHandler(this.btn_Setup_Click);
			// 
			// lbl_RMSvaluedB
			// 
			this.lbl_RMSvaluedB.AutoSize = true;
			this.lbl_RMSvaluedB.Location = new System.Drawing.Point(64, 153);
			this.lbl_RMSvaluedB.Name = "lbl_RMSvaluedB";
			this.lbl_RMSvaluedB.Size = new System.Drawing.Size(46, 13);
			this.lbl_RMSvaluedB.TabIndex = 6;
			this.lbl_RMSvaluedB.Text = "valuedB";
			// 
			// lbl_RMSvalue
			// 
			this.lbl_RMSvalue.AutoSize = true;
			this.lbl_RMSvalue.Location = new System.Drawing.Point(64, 138);
			this.lbl_RMSvalue.Name = "lbl_RMSvalue";
			this.lbl_RMSvalue.Size = new System.Drawing.Size(33, 13);
			this.lbl_RMSvalue.TabIndex = 5;
			this.lbl_RMSvalue.Text = "value";
			// 
			// btn_StopMeasThread
			// 
			this.btn_StopMeasThread.Location = new System.Drawing.Point(257, 133);
			this.btn_StopMeasThread.Name = "btn_StopMeasThread";
			this.btn_StopMeasThread.Size = new System.Drawing.Size(75, 23);
			this.btn_StopMeasThread.TabIndex = 4;
			this.btn_StopMeasThread.Text = "Stop Thread";
			this.btn_StopMeasThread.UseVisualStyleBackColor = true;
			this.btn_StopMeasThread.Click += new System.EventHandler(this.btn_StopMeasThread_Click);
			// 
			// btn_StartMeasThread
			// 
			this.btn_StartMeasThread.Location = new System.Drawing.Point(174, 133);
			this.btn_StartMeasThread.Name = "btn_StartMeasThread";
			this.btn_StartMeasThread.Size = new System.Drawing.Size(75, 23);
			this.btn_StartMeasThread.TabIndex = 3;
			this.btn_StartMeasThread.Text = "Start Thread";
			this.btn_StartMeasThread.UseVisualStyleBackColor = true;
			this.btn_StartMeasThread.Click += new System.EventHandler(this.btn_StartMeasThread_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(24, 65);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(31, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Amp:";
			// 
			// combo_Amp
			// 
			this.combo_Amp.FormattingEnabled = true;
			this.combo_Amp.Location = new System.Drawing.Point(64, 57);
			this.combo_Amp.Name = "combo_Amp";
			this.combo_Amp.Size = new System.Drawing.Size(83, 21);
			this.combo_Amp.TabIndex = 1;
			this.combo_Amp.SelectedIndexChanged += new System.EventHandler(this.btn_comboAmp_OnChange);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(24, 138);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(34, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "RMS:";
			// 
			// btn_ReadRPM
			// 
			this.btn_ReadRPM.Location = new System.Drawing.Point(432, 19);
			this.btn_ReadRPM.Name = "btn_ReadRPM";
			this.btn_ReadRPM.Size = new System.Drawing.Size(75, 23);
			this.btn_ReadRPM.TabIndex = 18;
			this.btn_ReadRPM.Text = "Read Rpm";
			this.btn_ReadRPM.UseVisualStyleBackColor = true;
			this.btn_ReadRPM.Click += new System.EventHandler(this.btn_ReadRPM_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(601, 446);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btn_Custom);
			this.Controls.Add(this.btn_USB);
			this.Controls.Add(this.txt_IPAddress);
			this.Name = "MainForm";
			this.Text = "CyriRia";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numeric_Pot2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numeric_Pot1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Fills both combos after the controls exist; setting SelectedIndex fires
		/// btn_comboAmp_OnChange, which does nothing yet because commControl is still null.
		/// </summary>
		public MainForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Registers a DebugLogger observer with the singleton log, so the LogMsg calls in the
			// error handlers below are sent to it.
			Log.Instance.RegisterObserver(new DebugLogger());

			// Init combo_Amp choices 
			for (int i = 0; i <= 90; i += 10)
			{
				// i runs 0, 10, …, 90, giving ten gain choices; the item's ToString makes the
				// number the displayed text.
				combo_Amp.Items.Add(new ComboBoxAmplificationItem() { m_amp = i });
			}
			combo_Amp.SelectedIndex = 0;

			// Init combo_Sensor choices 
			foreach (string s in System.Enum.GetNames(typeof(GARRALIA270Communication.Sensor)))
			{
				// Enum.Parse turns each Sensor name back into its numeric value, which is what
				// SetupDevice later receives.
				combo_Sensor.Items.Add(new ComboBoxSensorItem()
				{
					m_sensor = (int)System.Enum.Parse(typeof(GARRALIA270Communication.Sensor), s)
				});
			}
			combo_Sensor.SelectedIndex = 0;
		}

		/// <summary>
		/// Pass dialog keys on to the base form.
		/// </summary>
		/// <param name="keyData"></param>
		/// <returns></returns>
		protected override bool ProcessDialogKey( Keys keyData )
		{
			return ( base.ProcessDialogKey( keyData ) );
		}

		/// <summary>
		/// Check if radio button USB is selected, then select appropriate ip-address.
		/// This to make complete simplification for the user.
		/// </summary>
		private void ValidateIPAddress()
		{
			// In USB mode the address comes from application settings and the text box is ignored
			// entirely.
			if ( btn_USB.Checked )
			{
				m_IPaddress = Properties.Settings.Default.DeviceAddress;
				return;
			}

			string[] stringArray = txt_IPAddress.Text.Split( '.' );
			if ( stringArray.Length == 4 )
			{
				int index = 1;
				foreach ( string numberString in stringArray )
				{
					if ( Convert.ToByte( numberString ) >= 255 )
						throw new Exception( "Illegal value in IP address." );
					else index ++;
				}
			} else
				throw new Exception( "No 4 numbers in IP address." );

			m_IPaddress = txt_IPAddress.Text;
		}

		#region update gui functions
		private void btn_SyncDateTime_Click( object sender, EventArgs e )
		{
			// Any failure, device errors included, ends in the same "No correct IP address"
			// message box.
			try
			{
				ValidateIPAddress();
				updateControl = new GARRALIA270UpdateController( m_IPaddress, false );
				updateControl.SetTimeDate( DateTime.Now );
				MessageBox.Show( string.Format( "Device set to {0}.", DateTime.Now.ToString() ) );
			} catch ( Exception ex )
			{
				MessageBox.Show( "No correct IP address:" + ex.Message );
			}
		}

		/// <summary>
		/// Manage callback from GARRALIA270Update class.
		/// </summary>
		/// <param name="min"></param>
		/// <param name="max"></param>
		/// <param name="value"></param>
		public void SetupProgressBar( int min, int max, int value )
		{
			// When called off the UI thread, Invoke runs this same method synchronously on the UI
			// thread; Minimum and Maximum are set before Value because a Value outside the range
			// throws ArgumentOutOfRangeException.
			LocalDelegateSetupProgressBar threadSafe = new LocalDelegateSetupProgressBar( SetupProgressBar );
			if ( progressBar1.InvokeRequired )
			{
				progressBar1.Invoke( threadSafe, new object[] { min, max, value } );
			} else
			{
				progressBar1.Minimum = min;
				progressBar1.Maximum = max;
				progressBar1.Value = value;
				progressBar1.Invalidate();  // to be sure all shows up
			}
		}

		/// <summary>
		/// Manage callback from GARRALIA270Update class.
		/// </summary>
		/// <param name="BytesTransferred"></param>
		public void UpdateProgressBar( int BytesTransferred )
		{
			LocalDelegateUpdateProgressBar threadSafe = new LocalDelegateUpdateProgressBar( UpdateProgressBar );
			if ( progressBar1.InvokeRequired )
			{
				progressBar1.Invoke( threadSafe, new object[] { BytesTransferred } );
			} else
			{
				// Counts above Maximum are skipped rather than assigned, e.g. with Maximum 1000 a
				// report of 1200 leaves the bar at its previous value instead of throwing.
				if ( BytesTransferred <= progressBar1.Maximum )
					progressBar1.Value = BytesTransferred;
				progressBar1.Invalidate();  // to be sure all shows up
			}
		}

		/// <summary>
		/// Manage callback from GARRALIA270Update class.
		/// </summary>
		/// <param name="msg"></param>
		public void UpdateStatus( string msg )
		{
			LocalDelegateUpdateStatus threadSafe = new LocalDelegateUpdateStatus( UpdateStatus );
			if ( lbl_Status.InvokeRequired )
			{
				lbl_Status.Invoke( threadSafe, new object[] { msg } );
			} else
				lbl_Status.Text = msg;
		}

		/// <summary>
		/// Manage callback from GARRALIA270Update class.
		/// </summary>
		/// <param name="msg"></param>
		public void ThreadFinished( string msg, int code )
		{
			// UpdateStatus does its own marshalling; code 0 means success, and any other code also
			// shows the message in a box.
			UpdateStatus( msg );
			if ( code != 0 )
				MessageBox.Show( msg );
		}

		/// <summary>
		/// Upload a key file into the device.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_UploadKey_Click( object sender, EventArgs e )
		{
			try
			{
				ValidateIPAddress();

				System.Windows.Forms.OpenFileDialog openFileDialog = new System.Windows.Forms.OpenFileDialog();

				openFileDialog.Title = "GARRALIA270 Keys";
				openFileDialog.Filter = "GARRALIA270 Key Files|*.garralia270key";

				if ( openFileDialog.ShowDialog() == DialogResult.OK )
				{
					byte[] bdata;
					// Reads the whole file in one call; the stream length is cast to int before
					// ReadBytes.
					using ( BinaryReader br = new BinaryReader( System.IO.File.Open( openFileDialog.FileName, FileMode.Open ) ) )
					{
						int length = (int)br.BaseStream.Length;
						bdata = br.ReadBytes( length );
					}
					// Files under 120 bytes are rejected before any connection is opened.
					if ( bdata.Length < 120 )
						throw new Exception( "File too small to be a valid key file." );

					updateControl = new GARRALIA270UpdateController( m_IPaddress, false );
					updateControl.UploadKey( bdata );

					MessageBox.Show( string.Format( "Key uploaded to device.", "" ) );
				}
			} catch ( Exception ex )
			{
				MessageBox.Show( "Error uploading key: " + ex.Message );
				Log.Instance.LogMsg( "Error uploading key: " + ex.Message, Log.Level.ERROR );
			}
		}

		/// <summary>
		/// Read the version of the communication apps on the device.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_UpdateCommApps_Click( object sender, EventArgs e )
		{
			try
			{
				ValidateIPAddress();
				updateControl = new GARRALIA270UpdateController( m_IPaddress, false );

				int version = 0;
				// Only reads and displays the version, which GetVersion fills through the ref
				// argument.
				updateControl.GetVersion(ref version);

				MessageBox.Show( string.Format( "Version:" + version.ToString(), "" ) );
			} catch ( Exception ex )
			{
				MessageBox.Show( "Error update of comm apps: " + ex.Message );
				Log.Instance.LogMsg( "Error update of comm apps: " + ex.Message, Log.Level.ERROR );
			}
		}
		#endregion

		#region Calibration methods
		/// <summary>
		/// Manage callback from GARRALIA270Communication class.
		/// </summary>
		/// <param name="obj"></param>
		public void MeasurementUpdateStatus( object obj )
		{
			// Objects that are not RMSResult are ignored by the as-cast, so only RMS results
			// change the labels.
			LocalDelegateMeasurementUpdateStatus threadSafe = new LocalDelegateMeasurementUpdateStatus( MeasurementUpdateStatus );
			if ( lbl_RMSvalue.InvokeRequired )
			{
				lbl_RMSvalue.Invoke( threadSafe, new object[] { obj } );
			} else
			{
				RMSResult rms = obj as RMSResult;
				if ( rms != null )
				{
					lbl_RMSvalue.Text = rms.p_Rms.ToString();
					lbl_RMSvaluedB.Text = string.Format( "{0:0.00}", rms.ReadRmsdB( current_amp ) );
				}
			}
		}

		/// <summary>
		/// Manage callback from GARRALIA270Communication class.
		/// </summary>
		/// <param name="msg"></param>
		public void MeasurementThreadFinished( string msg, int code )
		{
			// msg and code are not used here; the handler only restores the idle button state and
			// clears both readouts.
			LocalDelegateThreadFinished threadSafe = new LocalDelegateThreadFinished( MeasurementThreadFinished );
			if ( btn_StartMeasThread.InvokeRequired )
			{
				btn_StartMeasThread.Invoke( threadSafe, new object[] { msg, code } );
			} else
			{
				btn_StartMeasThread.Enabled = true;
				btn_StopMeasThread.Enabled = false;

				lbl_RMSvalue.Text = "---";
				lbl_RMSvaluedB.Text = "---";
			}
		}

		/// <summary>
		/// Start measurement thread.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_StartMeasThread_Click( object sender, EventArgs e )
		{
			try
			{
				// Buttons are toggled only after the start call returns without throwing.
				commControl.StartMeasurementThread();
				btn_StartMeasThread.Enabled = false;
				btn_StopMeasThread.Enabled = true;
			} catch ( Exception ex )
			{
				MessageBox.Show( "Error starting measurement thread: " + ex.Message );
				Log.Instance.LogMsg( "Error starting measurement thread: " + ex.Message, Log.Level.ERROR );
			}
		}

		/// <summary>
		/// Stop measurement thread.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btn_StopMeasThread_Click( object sender, EventArgs e )
		{
			try
			{
				// The buttons are left unchanged; MeasurementThreadFinished flips them back when
				// the thread reports it has ended.
				commControl.StopMeasurementThread();
			} catch ( Exception ex )
			{
				MessageBox.Show( "Error starting measurement thread: " + ex.Message );
				Log.Instance.LogMsg( "Error stopping measurement thread: " + ex.Message, Log.Level.ERROR );
			}
		}

		private void btn_comboAmp_OnChange( object sender, EventArgs e )
		{
			try
			{
				// Guard needed because the constructor's SelectedIndex assignment fires this
				// before Setup; current_amp is updated after the device call, so a failed send
				// keeps the old value.
				if ( commControl != null )
				{
					ComboBoxAmplificationItem amp = combo_Amp.Items[combo_Amp.SelectedIndex] as ComboBoxAmplificationItem;
					commControl.UpdateAmplificationLevel( amp.m_amp );
					current_amp = amp.m_amp;
				}
			} catch ( Exception ex )
			{
				MessageBox.Show( "Error updating amp: " + ex.Message );
				Log.Instance.LogMsg( "Error updating amp: " + ex.Message, Log.Level.ERROR );
			}

		}


		private void btn_Setup_Click( object sender, EventArgs e )
		{
			try
			{
				ValidateIPAddress();

				// On failure after this line commControl stays assigned but Setup remains enabled,
				// so pressing Setup again builds a new instance.
				commControl = new GARRALIA270Communication( m_IPaddress );
				commControl.p_DelegateMeasurementUpdateStatus += MeasurementUpdateStatus;
				commControl.p_DelegateMeasurementThreadFinished += MeasurementThreadFinished;

				ComboBoxSensorItem sensor = combo_Sensor.Items[combo_Sensor.SelectedIndex] as ComboBoxSensorItem;
				ComboBoxAmplificationItem amp =  combo_Amp.Items[combo_Amp.SelectedIndex] as ComboBoxAmplificationItem;

				// The device is switched into analog mode before SetupDevice is sent the chosen
				// sensor and gain, along with fixed arguments.
				commControl.StartAnalogModeDevice();
				commControl.SetupDevice(sensor.m_sensor, 38400, amp.m_amp, 65535, GARRALIA270Communication.Filter.LP_2k3HzFilter );

				// Disabling Setup after success allows only one calibration session per run.
				btn_Setup.Enabled = false;
			} catch ( Exception ex )
			{
				MessageBox.Show( "Error starting measurement thread: " + ex.Message );
				Log.Instance.LogMsg( "Error stopping measurement thread: " + ex.Message, Log.Level.ERROR );
			}
		}

		private void numeric_Pot1_ValueChanged( object sender, EventArgs e )
		{
			try
			{
				// Both pot values are sent together whichever one changed; the 0–1024 range fits
				// in a short, so Convert.ToInt16 cannot overflow.
				short pot1 = Convert.ToInt16(numeric_Pot1.Value);
				short pot2 = Convert.ToInt16(numeric_Pot2.Value);

				commControl.PotmeterSetup(pot1, pot2);

			} catch ( Exception ex )
			{
				MessageBox.Show( "Error changing potmeter: " + ex.Message );
				Log.Instance.LogMsg( "Error changing potmeter: " + ex.Message, Log.Level.ERROR );
			}
		}

		/// <summary>
		/// Same as numeric_Pot1_ValueChanged, so either control pushes the current pair.
		/// </summary>
		private void numeric_Pot2_ValueChanged( object sender, EventArgs e )
		{
			try
			{
				short pot1 = Convert.ToInt16(numeric_Pot1.Value);
				short pot2 = Convert.ToInt16(numeric_Pot2.Value);

				commControl.PotmeterSetup(pot1, pot2);
			} catch ( Exception ex )
			{
				MessageBox.Show( "Error changing potmeter: " + ex.Message );
				Log.Instance.LogMsg( "Error changing potmeter: " + ex.Message, Log.Level.ERROR );
			}
		}

		private void btn_ReadMLX_Click( object sender, EventArgs e )
		{
			try
			{
				int returncode = 0;
				float temperature = 0;
				commControl.ReadMLXTemperature(ref returncode, ref temperature);
				// A return code of 0 means the ref temperature is valid; any other code is shown
				// instead of a value.
				if (returncode == 0)
					MessageBox.Show("Temperature " + temperature.ToString());
				else
					MessageBox.Show("Bad temperature return code " + returncode.ToString());
			} catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btn_LaserOn_Click( object sender, EventArgs e )
		{
			try
			{
				// The catch shows any error, including the null commControl case before Setup.
				commControl.SetupLaser(true);
			} catch ( Exception ex )
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btn_LaserOff_Click( object sender, EventArgs e )
		{
			try
			{
				commControl.SetupLaser(false);
			} catch ( Exception ex )
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void btn_ReadRPM_Click(object sender, EventArgs e)
		{
			try
			{
				int count = 0;
				int rpm = 0;
				// count and rpm come back through ref arguments and are shown together.
				commControl.ReadRPM(100, ref count, ref rpm);
				MessageBox.Show(string.Format("count {0} rpm {1}", count, rpm));
			} catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		#endregion
}

	/// <summary>
	/// Combo item whose ToString supplies the displayed gain text, while m_amp keeps the numeric
	/// value used by the handlers.
	/// </summary>
	internal class ComboBoxAmplificationItem
	{
		public int m_amp;
		override public string ToString()
		{
			return m_amp.ToString();
		}
	}
}
