/*
 * Handles the form's events and the background work for a RAPsodyBox: connecting to it, reading
 * and showing its device data, writing PCB and device information, and running firmware updates.
 * On connect, GetCommRapsodyThread takes the device info and connection state from rapsodyCom. It
 * then calls ReadAndShowAllDataThread, which runs ReadDataInDevice and the extranet lookups, then
 * reads the compensation and the firmware. Each write action asks for confirmation, disables the
 * buttons, sets actionRunning and starts saveThread. Its thread body clears actionRunning and
 * re-enables the buttons. Worker threads are tracked in listThreads, and controls touched from
 * them are set through SafeThread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using Microsoft.Win32;

using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Helpers;
using SharedFormsClasses.Controls;
using SDT270Updater.RAPSODY;
using SDT270Updater.SDTDevice;
using SingletonLogger.Logger;
using WebserviceInterface;


namespace NorroVex
{
	public partial class RapsodyBoxCalibrationForm : Form
	{

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Any data or connect thread that is still running is aborted here, so none of them
			// outlives the form it writes to.
			if (dataThread != null)
			{
				dataThread.Abort();
			}

			if (connectThread != null)
			{
				connectThread.Abort();
			}

			base.Dispose(disposing);
		}

		private void btnConnection_TextChanged(object sender, EventArgs e) {
			try {
				if (rapsodyCom != null) {
					// Switches the box's first LED through the Linux LED sysfs trigger: "timer"
					// makes it blink while disconnected, and "default-on" keeps it lit while
					// connected. The command is only sent when rapsodyCom exists.
					string cmd1 = !isConnected ? @"echo timer | sudo tee /sys/class/leds/led0/trigger" : @"echo default-on | sudo tee /sys/class/leds/led0/trigger";
					try {
						rapsodyCom.RunCommandSimple(cmd1);
					} catch (Exception) {
					}
					// Disconnecting is tied to the button caption changing while isConnected is
					// false, not to a click. Any error in this handler is swallowed.
					if (!isConnected) {
						DisconnectRAPsodyBox();
					}
				}
			} catch (Exception) {
			}
		}


		private void lnkExtranetDevices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			string url = string.Empty;
			try {
				// The URL is fetched before the id is checked, so a negative id still opens
				// whatever GetDeviceUrl returns for it. The log text calls that the all-devices
				// page.
				url = m_Extranet.GetDeviceUrl(m_devInfoExtranet.p_ExtranetEquipmentId);

				if (m_devInfoExtranet.p_ExtranetEquipmentId >= 0) {
					TextBoxLogger.AppendText(richTextBoxLog, "Navigating to " + url, TextBoxLogger.GetLogColor(LogLevel.DEBUG_2), false, true);

				} else {
					TextBoxLogger.AppendText(this.richTextBoxLog, "Device not found on Vendor Extranet, navigating to all devices.", TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
				}

				// If this call fails, the catch block reports the URL built so far. That is empty
				// when GetDeviceUrl itself threw.
				XdgOpen.ShellOpen.Start(url);
			} catch (Exception alle) {
				TextBoxLogger.AppendText(richTextBoxLog, "Oops...could not navigate to " + url + "! Maybe your firewall is blocking this ? (error: " + alle.Message + ").", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
			}
		}

		private void lnkExtranetCompanies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
			string url = string.Empty;
			try {
				// Same flow as the device link, keyed on the assigned company id. A negative id is
				// logged as a warning but still navigated.
				url = m_Extranet.GetCompanyUrl(m_devInfoExtranet.p_ExtranetAssignedCompanyId);

				if (m_devInfoExtranet.p_ExtranetAssignedCompanyId >= 0) {
					TextBoxLogger.AppendText(richTextBoxLog, "Navigating to " + url, TextBoxLogger.GetLogColor(LogLevel.DEBUG_2), false, true);
				} else {
					TextBoxLogger.AppendText(this.richTextBoxLog, "Company not found on Vendor Extranet, navigating to all companies.", TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
				}

				XdgOpen.ShellOpen.Start(url);
			} catch (Exception alle) {
				TextBoxLogger.AppendText(richTextBoxLog, "Oops...could not navigate to " + url + "! Maybe your firewall is blocking this ? (error: " + alle.Message + ").", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
			}
		}

		//Trigger sur text Changed d'une équipement
		private void tbEQ_textChanged(object sender, EventArgs e) {
			DetermineDeviceType(tbEQ.Text);
		}

		//Trigger du num-up lors de l'appui sur la touche enter du clavier
		private void numericUpDown1_KeyUp(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return) {


				// The inner text box is read directly, because a comma decimal may not have
				// reached Value yet. For example, "1,5" becomes "1.5" and is parsed with en-US
				// rules as 1.5.
				string val = numericUpDown1.ActiveControl.Text;

				decimal newvalue = Convert.ToDecimal(val.Replace(",", "."), new CultureInfo("en-US"));
				numericUpDown1.Value = newvalue;
				if (val.Replace(",", ".") != numericUpDown1.Value.ToString().Replace(",", ".")) {
					numericUpDown1.Value = newvalue;
				}
			}

		}

		private void numericUpDown1_ValueChanged(object sender, EventArgs e) {
			// We need to handling active control because add with comma are not allowed
			if (numericUpDown1.ActiveControl != null) {

				// Only comma-containing text is reparsed. For "2,25" the value becomes 2.25.
				// Unparsable, oversized or out-of-range input is ignored and the previous value
				// stays.
				string val = numericUpDown1.ActiveControl.Text;
				if (val.Contains(",")) {
					try {
						decimal newvalue = Convert.ToDecimal(val.Replace(",", "."), new CultureInfo("en-US"));
						numericUpDown1.Value = newvalue;
						if (val.Replace(",", ".") != numericUpDown1.Value.ToString().Replace(",", ".")) {
							numericUpDown1.Value = newvalue;
						}
					} catch (FormatException) {
					} catch (OverflowException) {
					} catch (ArgumentOutOfRangeException) {
					}
				}
			}
		}

		private void ReadDataInDevice() {
			try {
				if (rapsodyCom == null) {
					// The communication object is created lazily if no connection step has created
					// it yet.
					rapsodyCom = new SDTRapsodyCommunicationSSH(false, false);
				}

				m_deviceInfo = rapsodyCom.GetSDTDeviceInfo(false);
				_pcbSerialId = m_deviceInfo.p_PcbSerialId;
				SafeThread.SetText(lSerialID, m_deviceInfo.p_PcbSerialId);
				// A value of 255 in the batch number, month or year is shown as an empty box
				// rather than a number.
				SafeThread.SetText(tbBatchNo, m_deviceInfo.p_BatchNr == 255 ? string.Empty : m_deviceInfo.p_BatchNr.ToString());
				SafeThread.SetText(tbBatchMonth, m_deviceInfo.p_BatchMonth == 255 ? string.Empty : m_deviceInfo.p_BatchMonth.ToString());
				SafeThread.SetText(tbBatchYear, m_deviceInfo.p_BatchYear == 255 ? string.Empty : m_deviceInfo.p_BatchYear.ToString());

				// A PCB number of 0 is shown as "-" in the label and left empty in the editable
				// box.
				SafeThread.SetText(txtLblPcbNo, m_deviceInfo.p_PcbNr == 0 ? "-" : m_deviceInfo.p_PcbNr.ToString());
				SafeThread.SetText(tbPCB, m_deviceInfo.p_PcbNr == 0 ? string.Empty : m_deviceInfo.p_PcbNr.ToString());


				SafeThread.SetText(tbEQ, m_deviceInfo.p_EquipmentNr.ToString());
				SafeThread.SetText(txtLblEquipmentNo, m_deviceInfo.p_EquipmentNr.ToString());
				// The device type is derived from the label text just written above, not from
				// m_deviceInfo directly.
				DetermineDeviceType(txtLblEquipmentNo.Text);

				SafeThread.SetText(lIssue, m_deviceInfo.p_PcbIssue.ToString());




			} catch (Exception err) {
				// A read failure only shows a message box; the extranet lookups that follow in
				// ReadAndShowAllDataThread still run.
				SafeThread.ShowModalMessageBox(this, err.Message, "Read data in RAPsodyBox", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}

		}

		/// <summary>
		/// Update the  combobox selected items with from the one which are in combobox printer 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cbPrinterConnection_SelectedIndexChanged(object sender, EventArgs e) {
			// The selection is copied only when the two combo boxes differ. This stops this
			// handler and comboBoxPrinter_SelectedValueChanged from re-triggering each other
			// without end.
			if (comboBoxPrinter.SelectedItem != comboBoxPrinterConnection.SelectedItem) {
				SafeThread.SetSelectedItem(comboBoxPrinter, comboBoxPrinterConnection.SelectedItem);
			}

		}

		/// <summary>
		/// Valu change in combobox PrinterCandidate
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void comboBoxPrinter_SelectedValueChanged(object sender, EventArgs e) {
			if (comboBoxPrinterConnection.SelectedItem != comboBoxPrinter.SelectedItem) {
				SafeThread.SetSelectedItem(comboBoxPrinterConnection, comboBoxPrinter.SelectedItem);
			}
		}

		private void ReadAndShowAllDataThread() {
			SafeThread.SetText(tbRapsodyConnectionInfo, "Lookup device info");

			ReadDataInDevice();

			try {
				// Both lookups share one try block, so an exception in LookupPCBInfo skips
				// LookupDeviceInfo. Either failure is swallowed.
				LookupPCBInfo();
				LookupDeviceInfo(-1);


			} catch (Exception) {
			} finally {
				// The finally block always runs. It re-enables the port panel, enables the
				// equipment panel only if connected, and drops both connection threads from
				// listThreads.
				SafeThread.SetEnability(this.tableLayoutEquipInfo, isConnected);
				SafeThread.SetEnability(this.panelPortCom, true);

				SharedMethods.RemoveThread(this.connectThread, ref this.listThreads);
				SharedMethods.RemoveThread(this.dataThread, ref this.listThreads);
			}
		}

		private void btnWritePcbInfo_Click(object sender, EventArgs e) {
			string text =
				"Are you sure to write save the information?" +
				System.Environment.NewLine + System.Environment.NewLine;
			string caption = "Writing PCB info";

			if (SafeThread.ShowModalMessageBox(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
				EnableButtonsAndCursor(false);

				// actionRunning is set before the worker starts, and the worker clears it when it
				// finishes.
				actionRunning = true;
				SaveUserSettings();
				// The same saveThread field holds whichever write is running, so the finished
				// worker can remove itself from listThreads by that reference.
				saveThread = SharedMethods.StartThread(new ThreadStart(WritePcbThread), true, ref listThreads, "saveThread");
				FlushMouseMessages();
			}
		}

		private void btnWriteDeviceInfo_Click(object sender, EventArgs e) {
			string text =
				"Are you sure to write these information in device?" +
				System.Environment.NewLine + System.Environment.NewLine;
			string caption = "Write info in device";

			if (SafeThread.ShowModalMessageBox(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {
				EnableButtonsAndCursor(false);

				actionRunning = true;
				SaveUserSettings();
				saveThread = SharedMethods.StartThread(new ThreadStart(WriteInfoInDeviceThread), true, ref listThreads, "saveThread");
				FlushMouseMessages();
			}
		}

		private void control_Changed(object sender, EventArgs e) {
			// Both branches reset the background of the control that changed: a checkbox gets the
			// system control colour, and any other control gets white.
			if (sender is CheckBox) {
				(sender as CheckBox).BackColor = SystemColors.Control;
			} else {
				(sender as Control).BackColor = System.Drawing.Color.White;
			}
		}


		/// <summary>
		/// Thread which gets the RAPsodyBox
		/// </summary>
		private void GetCommRapsodyThread() {
			// Device info and connection state are taken as rapsodyCom already holds them.
			// Connecting happens before this method runs.
			m_deviceInfo = rapsodyCom.p_deviceInfo;
			_pcbSerialId = m_deviceInfo.p_PcbSerialId;
			isConnected = rapsodyCom.p_IsConnected;
			if (isConnected) {
				ClearExtranetDeviceInfo();
				//Set the led to default
				rapsodyCom.RunCommandSimple(@"echo default-on | sudo tee /sys/class/leds/led0/trigger");

				TextBoxLogger.AppendText(this.richTextBoxLog, "Connection established with RAPsodyBox.", TextBoxLogger.GetLogColor(LogLevel.DEBUG_1), false, true);

				// The ordering inside this block is LED reset, device and extranet data, then
				// compensation, then the firmware read.
				ReadAndShowAllDataThread();

				//Get the compensation
				GetCompensation();

				string log = string.Empty;
				string firmware = string.Empty;
				try {
					rapsodyCom.RunCommandSimple("cat /home/pi/SDT/RAPsodyBoxUpdatePackage.log", ref log);
				}
				catch (Exception ){
					firmware = "0";
					if(log.Contains("cat:")){
						firmware = "0";
					}
				}
				// The firmware version is taken as the text after the last "#" in the update log,
				// with newlines removed. For example, "...#1.4.2\n" gives "1.4.2". An empty log or
				// one with no "#" gives "0".
				int lastIndexanchor = log != string.Empty? log.LastIndexOf(@"#"):-1;
				firmware = lastIndexanchor != -1 ? log.Substring(lastIndexanchor + 1).Replace("\n", string.Empty) : "0";

				SafeThread.SetText(this.lFirmware, firmware);

			}
			// From here the UI is restored whether or not the connection succeeded, and both
			// connection threads are only removed from the list, not aborted.
			ManageConnectionInfo(this.pbRapsodyConnectionInfo, true);
			SafeThread.InvokeMethod(this, new ThreadStart(this.Refresh), false);
			this.actionRunning = false;
			SetVisibleTab(isConnected);
			ChangeDisplay(isConnected, isConnected);
			EnableButtonsAndCursor(true);
			this.onConnection = false;
			this.RemoveOrAbortThread(dataThread, false);
			this.RemoveOrAbortThread(connectThread, false);

		}

		private void cbUpdate_CheckedChanged(object sender, EventArgs e) {
			CheckBox newDeviceUpdate = sender as CheckBox;
			// Both checkbox handlers dispatch on the sender's name, so either can serve both
			// boxes. Checking one update option unchecks the other, and m_forceUpdate follows the
			// force box.
			if ((newDeviceUpdate.Name == "cbUpdate") && newDeviceUpdate.Checked) {
				cbForceUpdate.Checked = false;
			}
			if (newDeviceUpdate.Name == "cbForceUpdate") {
				m_forceUpdate = cbForceUpdate.Checked;
				if (newDeviceUpdate.Checked) {
					cbUpdate.Checked = false;
				}
			}
		}

		private void cbForceUpdate_CheckedChanged(object sender, EventArgs e) {
			CheckBox newDeviceUpdate = sender as CheckBox;
			if ((newDeviceUpdate.Name == "cbUpdate") && newDeviceUpdate.Checked) {
				cbForceUpdate.Checked = false;
			}
			if (newDeviceUpdate.Name == "cbForceUpdate") {
				m_forceUpdate = cbForceUpdate.Checked;
				if (newDeviceUpdate.Checked) {
					cbUpdate.Checked = false;
				}
			}
		}

		private void bStart_Click(object sender, EventArgs e) {
			this.EnableButtonsAndCursor(false);
			//Send the compensation if needed
			if (cbForceCompensation.Checked) {
				string compensation = numericUpDown1.Value.ToString();
				// The compensation is sent before any firmware update starts.
				SetCompensation(compensation);
			}

			//Start the updateplathform
			//launch thread and go on..
			if (cbUpdate.Checked || cbForceUpdate.Checked) {
				this.updater.UpdateFirmwareRAPsodyBox(m_forceUpdate, m_deviceInfo);
				this.ListThreads.Add(this.updater.UpdateThread);
				// This loop runs on the UI thread. DoEvents keeps the form responsive until the
				// updater's thread ends, and the buttons are only re-enabled after that.
				while (this.updater.UpdateThread.IsAlive) {
					System.Windows.Forms.Application.DoEvents();
				}
			}
			this.EnableButtonsAndCursor(true);


		}

		void DisplayMessageBox(string text, string caption) {
			SafeThread.ShowModalMessageBox(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
		}

		void DisplayLog(string text, Color textColor, bool bold = false) {
			TextBoxLogger.AppendText(richTextBoxLog, text, textColor, bold, true);
		}



		void UpdateFinished(bool deviceHasRestart) {
			if (deviceHasRestart) {
				// A restart means the box's own connection is marked lost, and the UI returns to
				// its disconnected state.
				ManageConnectionInfo(this.pbRapsodyConnectionInfo, false);
				// After a reboot the box is pinged again at its address (setting) with a 120 timeout,
				// to show whether it is back on the link.
				ManageConnectionInfo(this.pbRAPConnectedToPCConnectionInfo, SharedMethods.PingDevice(Properties.NorroVex.Default.RAPsodyBox_IP, 120));
				ChangeStatusPictureBox(errorImage, picComPCRapsody);

				ChangeDisplay(false, false);
				SetVisibleTab(false);
			}

			// The update thread is only removed from listThreads, since the default for abort is
			// false.
			RemoveOrAbortThread(this.updater.UpdateThread);
			EnableButtonsAndCursor(true);
		}

		void UpdateStatus(object msg) {
			TextBoxLogger.AppendText(richTextBoxLog, msg.ToString(), TextBoxLogger.GetLogColor(LogLevel.DEBUG_2), false, true);
			SafeThread.InvokeMethod(this, new ThreadStart(this.Refresh), false);
		}

		/// <summary>
		/// Write the PCB info on device.
		/// </summary>
		private void WritePcbThread() {
			// Shared ending for the write and save workers: do the work, save settings, discard
			// queued mouse input, unregister from listThreads, clear actionRunning, and re-enable
			// the buttons.
			WritePcbOnDevice();
			SaveUserSettings();
			FlushMouseMessages();
			SharedMethods.RemoveThread(saveThread, ref listThreads);
			actionRunning = false;
			EnableButtonsAndCursor(true);
		}

		/// <summary>
		/// Save sub devices info
		/// </summary>
		private void SavePcbThread() {
			SavePcbOnExtranet();
			SaveUserSettings();
			FlushMouseMessages();
			SharedMethods.RemoveThread(saveThread, ref listThreads);
			actionRunning = false;
			EnableButtonsAndCursor(true);
		}

		/// <summary>
		/// Save device info
		/// </summary>
		private void SaveDeviceThread() {
			SaveDeviceOnExtranet();
			SaveUserSettings();
			FlushMouseMessages();
			SharedMethods.RemoveThread(saveThread, ref listThreads);
			actionRunning = false;
			EnableButtonsAndCursor(true);
		}

		//setAbort a false en general
		public void RemoveOrAbortThread(Thread thread, bool abort = false) {
			// With abort set, the thread is stopped through SharedMethods.AbortThread. Otherwise
			// it is only removed from listThreads and left to finish.
			if (abort) {
				SharedMethods.AbortThread(thread, ref listThreads, true);
			} else {
				SharedMethods.RemoveThread(thread, ref listThreads);
			}
		}

		/// <summary>
		/// RAZ of the window 
		/// </summary>
		private void ResetVar() {
			try {
				// Clears the connection flag, every device field, the log and the extranet info,
				// then starts the refresh thread. Any exception here is swallowed.
				this.isConnected = false;


				this.ChangeDisplay(false, false);

				SafeThread.SetText(this.btnConnection, "Connect");

				SafeThread.SetText(this.lSerialID, string.Empty);
				SafeThread.SetText(this.tbBatchNo, string.Empty);
				SafeThread.SetText(this.tbBatchMonth, string.Empty);
				SafeThread.SetText(this.tbBatchYear, string.Empty);
				SafeThread.SetText(this.tbPCB, string.Empty);
				SafeThread.SetText(this.tbEQ, string.Empty);
				SafeThread.SetText(this.lIssue, string.Empty);
				SafeThread.SetText(this.lDeviceTypeValue, string.Empty);
				SafeThread.InvokeMethod(this.richTextBoxLog, new ThreadStart(richTextBoxLog.Clear));
				ResetDeviceStatus();
				ClearExtranetDeviceInfo();

				this.refresh.Start();

			} catch (Exception) {

			}


		}

		private void CheckStatus() {
			try {
				// The box is pinged at its configured address with a timeout of 120. Its status
				// picture is only changed when the ping succeeds, while the connection indicator
				// and connectionDeviceWithPc are updated either way.
				bool isConnectedOnScanner = SharedMethods.PingDevice(Properties.NorroVex.Default.RAPsodyBox_IP, 120);
				if (isConnectedOnScanner) {
					ChangeStatusPictureBox(isConnectedOnScanner ? checkImage : errorImage, picComPCRapsody);
					Console.WriteLine("Change status picture rapsodyBox connection");
					if (isConnectedOnScanner) {
						TextBoxLogger.AppendText(this.richTextBoxLog, "The RAPsodyBox is connected to the PC.", TextBoxLogger.GetLogColor(LogLevel.DEBUG_1), false, true);
					} else {
						TextBoxLogger.AppendText(this.richTextBoxLog, "The RAPsodyBox is not connected to the PC.", TextBoxLogger.GetLogColor(LogLevel.WARN), false, true);
					}
				}
				ManageConnectionInfo(this.pbRAPConnectedToPCConnectionInfo, isConnectedOnScanner);
				connectionDeviceWithPc = isConnectedOnScanner;

				// The internet check is compared with the cached isConnectedToWWW, and the picture
				// is redrawn only when the state changes.
				if (isConnectedToWWW != SharedMethods.CheckInternetConnection(m_Extranet.GetBaseUrl())) {
					Console.WriteLine("Change status picture network connection");
					isConnectedToWWW = SharedMethods.CheckInternetConnection(m_Extranet.GetBaseUrl());
					ChangeStatusPictureBox(isConnectedToWWW ? checkImage : errorImage, picComPCWWW);
				}

			} catch (Exception e) {
				Console.WriteLine("Error : " + e.Message);
			}
		}

		private void KillThread() {
			try {
				// The refresh thread is aborted only while alive, then cleared so a later check
				// sees no thread. Errors during the abort are ignored.
				if (refresh != null && refresh.IsAlive) {
					refresh.Abort();
					refresh = null;
				}
			} catch (Exception) {

			}
		}

	}
}
