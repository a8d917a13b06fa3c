/*
 * Provides the debug and advanced actions of the main form: helpers that write coloured lines to
 * the log box, helpers for sounds, fonts and log mails, and the click handlers behind the debug
 * buttons. Long-running actions go through SharedMethods.StartThread, which is given the shared
 * listThread; its result is stored in actionThread. Other handlers run inline on the UI thread,
 * including calibration, the key upload loop and the Excel export. The handlers share form state:
 * txtLogBox, the device info fields, m_Extranet, the device IP address and senderTag. senderTag
 * must be set before a thread that reads it is started. Calibration stops the device app first and
 * starts it again once it is done.
 */
using System;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using WebserviceInterface;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Helpers;
using System.Collections.Generic;
using System.Text;
using System.Net.NetworkInformation;
using Infragistics.Win.UltraWinGrid;
using SingletonLogger;
using GARRALIA.SharedClasses.Enums;
using CyriRia;
using MisaRel.Entity;
using MisaRel.Analysis.Log;
using GARRALIA.SharedClasses.Analysis;
using System.Net.Mail;
using SharedFormsClasses.Controls;
using System.Reflection;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Win32;
using MisaRel.Communication.GARRALIA270;
using MisaRel.Properties;
using ObmeRex.Business;
using GARRALIA.SharedClasses.Entity.GARRALIA270.Debug;
using GARRALIA270Updater.GARRALIA270.Synchronisation;
using GARRALIA270Updater.Business;
using GARRALIA270KeyUpload.CS;
using GARRALIA270KeyUpload.Common;
using GarraliaFtp;
using GARRALIA270Updater.GARRALIA.Entity;
using GARRALIA270Updater.GARRALIA270;

using GARRALIA.SharedClasses.Entity.GARRALIA270.API;
using Microsoft.Office.Interop.Excel;

namespace MisaRel.Forms
{
	public partial class ObmeRexForm : System.Windows.Forms.Form
	{
        #region Logging

        /// <summary>
        /// Appends a value to the log box in the colour for its level. A caller on another thread
        /// has the call re-posted to the UI thread.
        /// </summary>
        void LogAppend(string _value, LogLevel _logLevel)
        {
            if (!this.InvokeRequired)
			{
				// Moves the caret to the end, so the colour and the insert apply to new text and
				// not to any selection the user made.
				txtLogBox.SelectionStart = txtLogBox.TextLength;
				txtLogBox.SelectionColor = SingletonLogger.Logger.TextBoxLogger.GetLogColor(_logLevel);
				// For values longer than one character, the text is inserted with a trailing
				// newline, scrolled into view, and then that newline is selected and deleted. The
				// value ends up unterminated, but the view has already scrolled past it. Empty and
				// one-character values are inserted as they are, with no scrolling.
				if (_value.Length > 1)
				{
					txtLogBox.SelectedText = _value + Environment.NewLine;
                    txtLogBox.ScrollToCaret();
					// Selects the newline just added: the last Environment.NewLine.Length
					// characters. On Windows that is the two characters CR and LF.
					txtLogBox.Select(txtLogBox.TextLength - Environment.NewLine.Length, Environment.NewLine.Length);
					txtLogBox.SelectedText = string.Empty;
				}
				else
				{
					txtLogBox.SelectedText = _value;
				}
				txtLogBox.SelectionStart = txtLogBox.TextLength;
				// Repaints the form now, so the appended text shows even while the UI thread is
				// busy in a long inline action.
				Update();
			}
			else
			{
                // When m_formIsClosed is set, the synchronous Invoke blocks the calling thread
                // until the UI thread has run the append. Otherwise BeginInvoke queues the append
                // and returns at once.
                if (m_formIsClosed) Invoke(new MethodInvoker(delegate { LogAppend(_value, _logLevel); }));
				else BeginInvoke(new MethodInvoker(delegate { LogAppend(_value, _logLevel); }));
			}
		}

        /// <summary>
        /// Default overload at Info level. Its object parameter lets it be handed straight to the
        /// status-update delegates used by the updater and by calibration.
        /// </summary>
        public void LogProgress(object _value)
        {
            LogProgress(_value, LogLevel.Info);
        }

        public void LogProgress(object _value, LogLevel _logLevel)
        {
            // Calls ToString on the value, so callers must not pass null.
            SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, _value.ToString(), SingletonLogger.Logger.TextBoxLogger.GetLogColor(_logLevel), false, true);
        }

		/// <summary>
		/// Prints four success-coloured lines after a device has been handled. The leading newline
		/// on the first line and the trailing newline on the last set the block apart in the log.
		/// Needs m_garralia270devInfo to be set for the equipment number.
		/// </summary>
		void LogCanDetach()
		{
			SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, Environment.NewLine + "Device " + m_garralia270devInfo.p_EquipmentNr + " ready.",
				SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success), false, false);
			SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, "You can now detach the SinuTest device from the GARRALIA2xx device.", 
				SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success), false, false);
			SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, "Next, power down the GARRALIA2xx before disconnecting it from your pc.", 
				SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success), false, false);
			SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, "Finally, if you don't need to calibrate other GARRALIA2xx's, you can do the same with the Sinutest." + Environment.NewLine,
				SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success), false, false);
		}

		/// <summary>
		/// Writes the connection instructions in the Debug colour. Each string.Empty call adds a
		/// blank separator line.
		/// </summary>
		void LogStartupMessage()
		{
            SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, " How to proceed: ", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, " 1. Power on the GARRALIA2xx and the Sinutest device", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, " 2. Connect both devices to each other", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, " 3. Connect both devices to your pc", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, string.Empty, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
            SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, "Important: ", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
			SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, " - to calibrate correctly, the device's POWER CABLE should be UNPLUGGED and the batteries must be fully loaded.",
				SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
			SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, " - always power down your GARRALIA2xx & Sinutest device BEFORE disconnecting. If not, your computer may crash!",
				SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
			SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, string.Empty,
				SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
			SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, string.Empty, 
				SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
		}

		/// <summary>
		/// Shorthand for an Info-level line. The flags passed are the same as those of LogProgress.
		/// </summary>
		void Log(string value)
		{
			SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, value, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
		}

		void Log(string value, LogLevel logLevel)
		{
			SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, value, SingletonLogger.Logger.TextBoxLogger.GetLogColor(logLevel), false, true);
		}

		void ClearLog()
		{
			// Clears the log box, resets its text to empty and scrolls to the caret, each through
			// SafeThread with the log box as the target control.
			SafeThread.InvokeMethod(txtLogBox, txtLogBox.Clear);
            SafeThread.SetText(txtLogBox, string.Empty);
			SafeThread.InvokeMethod(txtLogBox, txtLogBox.ScrollToCaret);
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Error plays the error sound. Every other level, including warnings, plays the success
		/// sound.
		/// </summary>
		void PlaySound(LogLevel _logLevel)
		{
            if (_logLevel == LogLevel.Error) General.PlayWaveFile(Resources.soundError);
            else General.PlayWaveFile(Resources.soundSuccess);
		}

        /// <summary>
        /// Returns a new Font on each call, bold for Error and regular otherwise. The caller owns
        /// the Font, which is IDisposable.
        /// </summary>
        System.Drawing.Font GetLabelFont(LogLevel _logLevel)
        {
            if (_logLevel == LogLevel.Error) return new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            return new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
        }

		/// <summary>
		/// Sends the current log text as an HTML mail through the extranet service, if the app
		/// settings enable it for this action code. For example, "Calibration" reads
		/// "Log.Mail.Calibration.Enabled" and "Log.Mail.Calibration.To".
		/// </summary>
		void SendLogMail(string _actionCode)
		{
			try
			{
				// Reads settings from the config file of the running assembly, not from the
				// default app config lookup.
				Configuration configFile = ConfigurationManager.OpenExeConfiguration(Assembly.GetExecutingAssembly().Location);
				bool send = Convert.ToBoolean(General.GetAppSetting("Log.Mail." + _actionCode + ".Enabled", configFile));

				if (send)
				{
					MailAddress mailFrom = new MailAddress("noreply@mailer.example");
					// The recipient comes from settings. A missing or malformed address makes the
					// MailAddress constructor throw, which the outer catch turns into a "Mail was
					// not sent" error.
					MailAddress mailTo = new MailAddress(General.GetAppSetting("Log.Mail."+_actionCode+".To", configFile));
					MailMessage m = new MailMessage(mailFrom, mailTo);

                    StringBuilder mailText = new StringBuilder();
                    mailText.Append("<html>");

                    mailText.Append("<head>");
                    mailText.Append("</head>");

                    mailText.Append("<body>");
                    mailText.Append("<p style=\"font-family: Arial, Helvetica, sans-serif; font-size: 12px; \">");

                    // The header paragraph lists the app version, the logged-on contact, the
                    // company and the PCB details. It requires m_LoggedOnContact, its Company and
                    // m_garralia270devInfo to be set.
                    mailText.Append(this.APPNAME + ", version: " + System.Windows.Forms.Application.ProductVersion.ToString() + "<br /><br />");
                    mailText.Append("Contact: " + m_LoggedOnContact.Id + ". " + m_LoggedOnContact.FullName + " (email: " + m_LoggedOnContact.Email + ")<br />");
                    mailText.Append("Company: " + m_LoggedOnContact.Company.Id + ". " + m_LoggedOnContact.Company.Name + " (admin email: " + m_LoggedOnContact.Company.AdminEmail + ", support email: " + m_LoggedOnContact.Company.SupportEmail + ")<br /><br />");
                    // The device link is added only when extranet device info is loaded. Otherwise
                    // the parentheses stay empty.
                    mailText.Append("Equipment no: " + m_garralia270devInfo.p_EquipmentNr + " (" + ((m_garralia270devInfoExtranet == null) ? string.Empty : m_Extranet.GetDeviceUrl(m_garralia270devInfoExtranet.p_ExtranetEquipmentId)) + ")<br />");
                    mailText.Append("PCB ID: " + m_garralia270devInfo.p_PcbId + "<br />");
                    mailText.Append("PCB Serial ID: " + m_garralia270devInfo.p_PcbSerialId + "<br />");
                    mailText.Append("PCB no: " + m_garralia270devInfo.p_PcbNr + "<br />");
                    mailText.Append("PCB issue: " + m_garralia270devInfo.p_PcbIssue + "<br />");
                    mailText.Append("PCB batch: # " + m_garralia270devInfo.p_BatchNr + ", yy: " + m_garralia270devInfo.p_BatchYear + ", mm: " + m_garralia270devInfo.p_BatchMonth + "<br /><br />");

                    mailText.Append("</p>");
                    // Wraps the log text in PRE so its line breaks and spacing survive HTML
                    // rendering.
                    mailText.Append("<PRE>");
                    mailText.Append(SafeThread.GetText(txtLogBox));
                    mailText.Append("</PRE>");

                    mailText.Append("</body>");
                    mailText.Append("</html>");

                    m.Subject = this.APPNAME + " - " + _actionCode + " (log details)";
                    m.Body = mailText.ToString();

					// The mail goes through the extranet web service, not a local SMTP client. A
					// non-OK status is turned into an exception.
					WebserviceInterface.Helpers.Result result = m_Extranet.SendMail(m);
					if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.OK) throw new Exception(result.message);
				}
			}
			catch (Exception ex) { throw new Exception("Mail was not sent (error="+ex.Message+")"); }
		}

		#endregion

        /// <summary>
        /// Shows the USB network connection check as "True" or "False" in a message box.
        /// </summary>
        void btnTestLinuxUSBNIC_Click(object sender, EventArgs e)
        {
            SafeThread.ShowModalMessageBox(this, Connection.USBNetworkConnExists().ToString(), "Test Linux", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Builds an updater device control for the Linux software code and runs a flash test. The
        /// iteration count comes from the advanced form.
        /// </summary>
        public void btnFlashTest_Click(object sender, EventArgs e)
        {
            GARRALIA270Updater.GARRALIADevice.GARRALIADeviceUserControl usercontrol = new GARRALIA270Updater.GARRALIADevice.GARRALIADeviceUserControl(
                SoftwareCode.Linux, null);
            usercontrol.p_DelegateUpdateStatus = new GARRALIA270Updater.GARRALIA270.Synchronisation.DelegateUpdateStatus(LogProgress);

            // Nothing happens if the control has no Online object. Message boxes are routed
            // through the form's delegate, and ShowMessageBoxes is turned off before the test
            // runs.
            if (usercontrol.Online != null)
            {
                usercontrol.Online.p_DelegateShowModalMessageBox += new DelegateShowModalMessageBox(ShowModalMessageBoxUpdater);
                usercontrol.Online.ShowMessageBoxes = false;
                usercontrol.Online.p_DelegateUpdateStatus = new GARRALIA270Updater.GARRALIA270.Synchronisation.DelegateUpdateStatus(LogProgress);
                // Convert.ToInt32 throws FormatException when the count field is not an integer.
                bool success = usercontrol.Online.TestFlash(Convert.ToInt32(advActForm.numFlashTest.Text));

                // Writes directly to the log box without a newline or colour. This is safe only
                // because click handlers run on the UI thread.
                txtLogBox.AppendText("Flash test result: " + success.ToString());
            }
        }

        private void btnDebugUsbNetConn_Click(object sender, EventArgs e)
        {
            // Same check as the other USB button, but with the extra flag set to true.
            SafeThread.ShowModalMessageBox(this, Connection.USBNetworkConnExists(true).ToString(), "Usb net connection", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        private void btnDebugGetDevice_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Enables or disables every USB device whose instance ID matches the vendor pattern, by
        /// running devcon from the resources folder. The relative path depends on the current
        /// working directory.
        /// </summary>
        private void TmpToggleUSB(bool _enable)
        {
            Process proc = new Process();
            string VID = "Vid_0525";

            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.StartInfo.FileName = "resources\\devcon.exe";
            // The "@" prefix makes devcon match instance IDs, and the trailing "*" is a wildcard.
            // The argument becomes, for example, "enable @USB\Vid_0525*".
            if (_enable) proc.StartInfo.Arguments = "enable " + "@USB\\" + VID + "*";
            else proc.StartInfo.Arguments = "disable " + "@USB\\" + VID + "*";
            proc.Start();
            // Standard output is read to the end before WaitForExit. If the order were reversed, a
            // full output pipe could block both processes.
            string o = proc.StandardOutput.ReadToEnd();
            proc.WaitForExit();
        }

        public void btnVerification_Click(object sender, EventArgs e)
        {
            // Runs the advanced verification on a worker thread registered in listThread.
            actionThread = SharedMethods.StartThread(VerificationAdvancedThread, true, ref listThread, "actionsThread");
        }

        /// <summary>
        /// Opens a visible Excel instance and writes up to two tables, VGND measurements and then
        /// verification data. It saves the workbook under a name built from the extranet device
        /// type, the equipment number and a timestamp.
        /// </summary>
        private void ExportToExcel(VerificationDataCollection vfData, List<VgndMeasurement> vfDataVgnd)
        {
            Workbook workbook = null;
            Worksheet worksheet = null;

            try
            {
                // Excel's Color property wants OLE colour integers, so the System.Drawing colours
                // are translated first.
                int green = ColorTranslator.ToOle(Color.Green);
                int red = ColorTranslator.ToOle(Color.Red);
                int gray = ColorTranslator.ToOle(Color.Silver);

                object misValue = System.Reflection.Missing.Value;

                var excelApp = new Microsoft.Office.Interop.Excel.Application();

                if(excelApp == null)
                    throw new Exception("Excel could not be started. Please check your Office installation.");
               
                excelApp.Visible = true;
                
                workbook = excelApp.Workbooks.Add(Microsoft.Office.Interop.Excel.XlWBATemplate.xlWBATWorksheet);

                worksheet = workbook.Worksheets[1] as Worksheet;

                if (worksheet == null)
                    throw new Exception("Excel sheet could not be started. Please check your Office installation.");

                // i is the row and j the column, both 1-based as Excel requires. The header fills
                // columns 1 to 5, so after five increments j is 6 and j2 is 5.
                int i = 1;
                int j = 1;
                worksheet.Cells[i, j++] = "Timestamp";
                worksheet.Cells[i, j++] = "Try";
                worksheet.Cells[i, j++] = "VGND";
                worksheet.Cells[i, j++] = "Conform?";
                worksheet.Cells[i, j++] = "Comment";

                int j2 = j - 1;
                var headerRange = worksheet.Range[worksheet.Cells[i, 1] as Range, worksheet.Cells[i, j2] as Range];
                headerRange.Font.Bold = true;
                headerRange.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                headerRange.Cells.Interior.Color = gray;

                // Each VGND row first formats its cell and then writes the value with j++.
                // Formatting and value therefore land on the same cell before the column advances.
                if (vfDataVgnd != null)
                {
                    foreach (VgndMeasurement entry in vfDataVgnd)
                    {
                        j = 1;
                        i++;
                        bool isConform = entry.IsConform();

                        //dd-mm-yyyy hh:mm:ss
                        (worksheet.Cells[i, j] as Range).NumberFormat = "dd-mm-yyyy hh:mm:ss;@";
                        worksheet.Cells[i, j++] = entry.Timestamp;

                        (worksheet.Cells[i, j] as Range).HorizontalAlignment = XlHAlign.xlHAlignCenter;
                        worksheet.Cells[i, j++] = entry.Try;

                        (worksheet.Cells[i, j] as Range).Font.Color = (isConform) ? green : red;

                        // Negative infinity is written with a leading apostrophe, so Excel stores
                        // it as text instead of trying to parse it.
                        worksheet.Cells[i, j++] = float.IsNegativeInfinity(entry.Value) ? "'-Infinity" : entry.Value.ToString();

                        (worksheet.Cells[i, j] as Range).Style = (isConform) ? "Good" : "Bad";
                        (worksheet.Cells[i, j] as Range).HorizontalAlignment = XlHAlign.xlHAlignCenter;
                        worksheet.Cells[i, j++] = (isConform) ? "OK" : "NOK";

                        // The comment column is filled only for non-conform rows. Conform rows end
                        // at the "OK" column.
                        if (!isConform)
                        {
                            (worksheet.Cells[i, j] as Range).Font.Color = red;
                            worksheet.Cells[i, j++] = entry.ConformValidationError;
                        }
                    }
                    // Skips one blank row. If the last VGND row is 4, the next header goes to row
                    // 6.
                    i += 2;
                    j = 1;
                }

                if (vfData != null)
                {
                    // Without VGND data the second table still starts two rows below the first
                    // header, at row 3, and the column is reset from 6 back to 1.
                    if (vfDataVgnd == null)
                    {
                        i += 2;
                        j = 1;
                    }
                    worksheet.Cells[i, j++] = "Timestamp";
                    worksheet.Cells[i, j++] = "Band";
                    worksheet.Cells[i, j++] = "Channel";
                    worksheet.Cells[i, j++] = "Freq";
                    worksheet.Cells[i, j++] = "Try";
                    worksheet.Cells[i, j++] = "Amp";
                    worksheet.Cells[i, j++] = "Input";
                    worksheet.Cells[i, j++] = "Output";
                    worksheet.Cells[i, j++] = "Conform?";
                    j2 = j - 1;
                    var headerRange2 = worksheet.Range[worksheet.Cells[i, 1] as Range, worksheet.Cells[i, j2] as Range];
                    headerRange2.Font.Bold = true;
                    headerRange2.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    headerRange2.Cells.Interior.Color = gray;

                    foreach (VerificationData entry in vfData)
                    {
                        // Entries with input level 10 are checked against a 1.5 tolerance, and all
                        // others against 0.5. The same verdict drives the output colour and the
                        // "Good" or "Bad" cell style.
                        float outputCriteria = (entry.m_inputLevel == 10) ? 1.5f : 0.5f;
                        bool isConform = entry.IsConform(outputCriteria);
                        i++;
                        j = 1;

                        //dd-mm-yyyy hh:mm:ss
                        (worksheet.Cells[i, j] as Range).NumberFormat = "dd-mm-yyyy hh:mm:ss;@";
                        worksheet.Cells[i, j++] = entry.m_timestamp;

                        (worksheet.Cells[i, j] as Range).HorizontalAlignment = XlHAlign.xlHAlignCenter;
                        // A true m_standardBand prints "US"; false prints "AUDIO".
                        worksheet.Cells[i, j++] = (entry.m_standardBand) ? "US" : "AUDIO";

                        (worksheet.Cells[i, j] as Range).HorizontalAlignment = XlHAlign.xlHAlignCenter;
                        worksheet.Cells[i, j++] = entry.m_inputChannel;
                        worksheet.Cells[i, j++] = entry.m_inputFreqDown;

                        (worksheet.Cells[i, j] as Range).HorizontalAlignment = XlHAlign.xlHAlignCenter;
                        worksheet.Cells[i, j++] = entry.m_retry;

                        (worksheet.Cells[i, j] as Range).HorizontalAlignment = XlHAlign.xlHAlignCenter;
                        worksheet.Cells[i, j++] = entry.OptimateAmp;

                        (worksheet.Cells[i, j] as Range).HorizontalAlignment = XlHAlign.xlHAlignCenter;
                        worksheet.Cells[i, j++] = entry.m_inputLevel;

                        (worksheet.Cells[i, j] as Range).Font.Color = (isConform) ? green : red;
                        worksheet.Cells[i, j++] = entry.OutputAtOptimateAmp;

                        (worksheet.Cells[i, j] as Range).Style = (isConform) ? "Good" : "Bad";
                        (worksheet.Cells[i, j] as Range).HorizontalAlignment = XlHAlign.xlHAlignCenter;
                        worksheet.Cells[i, j++] = (isConform) ? "OK" : "NOK";
                    }
                }

                // Column widths are fitted after all rows are written, so they cover both tables.
                worksheet.Columns.AutoFit();

                // m_garralia270devInfoExtranet must be set here, because it is dereferenced
                // without a check. The name has no folder.
                string filePath = m_garralia270devInfoExtranet.p_DeviceType.ToString() + "_" 
                    + m_garralia270devInfoExtranet.p_EquipmentNr + "_" + General.GetDateTimeStringForFile();
                // xlOpenXMLWorkbook saves in the .xlsx format. The workbook and the Excel window
                // stay open afterwards.
                workbook.SaveAs(filePath, XlFileFormat.xlOpenXMLWorkbook, misValue, misValue, false, false, Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange, XlSaveConflictResolution.xlUserResolution, true, misValue, misValue, misValue);
            }
            finally { }
        }

        /// <summary>
        /// Runs a full calibration inline on the UI thread, so the form waits until
        /// RunAutomatedTask returns. The device app is stopped before the run and started again
        /// after it.
        /// </summary>
        void btnDebugCalibration_Click(object _sender, EventArgs _e)
        {
            bool generateReport = false;
            bool sendMail = false;
            bool calibrateVGND = true;
            bool calibrateAmplifiers = true;
            ObmeRex.Business.ObmeRex calibration = null;
            bool compensateMixer = true;
            // IsCalibRunning stays true for the whole run. It is cleared at the end, after the
            // try/catch, whether or not the calibration failed.
            IsCalibRunning = true;

            StopGARRALIA270App();

            try
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Calibration started", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ActionStart), false, true);
                calibrateVGND = true;
                calibrateAmplifiers = true;
                // The calibration object is built from the Sinutest connection, the device IP
                // address and the device info fields. These must already be populated.
                calibration = new ObmeRex.Business.ObmeRex(this.m_sinuCom, this.m_garralia270_ipaddress, this.m_garralia270devInfo, true, false);

                // When VGND calibration is off, the stored pot values and the 0 dB VGND value are
                // read from the device. The run then starts from them instead of recalibrating.
                if (!calibrateVGND)
                {
                    CalibrationData garralia270CalibData = new CalibrationData();
                    garralia270CalibData.p_upperFrequency = 38400;
                    m_garralia270_calib.ReadCompensationInfo(ref garralia270CalibData);

                    calibration.m_currentPot1 = garralia270CalibData.p_pot1;
                    calibration.m_currentPot2 = garralia270CalibData.p_pot2;
                    calibration.m_currentVgnd0dB = garralia270CalibData.p_vgnd_0dB;
                }

                // Progress goes to LogProgress. The retry message box is disabled, so failures
                // surface as log lines or exceptions.
                calibration.p_DelegateUpdateStatus = new ObmeRex.Business.DelegateUpdateStatus(LogProgress);
                calibration.m_showRetryMsgBox = false;

                //calibration POT-VALUES, VGND value & GEN-LEVEL
                calibration.m_calibrateVGND = calibrateVGND;
                calibration.m_calibrateAmplifiers = calibrateAmplifiers;
                calibration.m_compensateMixer = compensateMixer;
                #region Checkbox input
                // Whether sensors 2 and 3 take part comes from the advanced form's checkboxes.
                calibration.m_sensor2active = advActForm.chkBoxStepsChannel2.Checked;
                calibration.m_sensor3active = advActForm.chkBoxStepsChannel3.Checked;
                #endregion
                calibration.RunAutomatedTask();
            }
            catch (Exception _ex)
            {
                // Exceptions are logged and not rethrown, so the steps after the catch always run.
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "An exception occured during the calibration (error=" + _ex.Message + "). The calibration process will be cancelled. Please try again!", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }

            // The sendMail and generateReport locals decide whether the log is mailed and whether
            // the detach instructions are printed.
            if(sendMail) SendLogMail("Calibration");
            if(!generateReport) LogCanDetach();

            IsCalibRunning = false;
			StartGARRALIA270App();
        }

        public void btnUpdateDevice_Click(object sender, EventArgs e)
        {
            // Runs the device update on a worker thread registered in listThread.
            actionThread = SharedMethods.StartThread(UpdateThread, true, ref listThread, "actionsThread");
        }

        public void btnDebugSingleMeasurement_Click(object sender, EventArgs e)
        {
            // Runs a single debug measurement on a worker thread registered in listThread.
            actionThread = SharedMethods.StartThread(DebugSingleMeasurementThread, true, ref listThread, "actionsThread");
        }

        public void btnDebugPrint_Click(object sender, EventArgs e)
        {
            try
            {
                // Prints the document whose path is typed in the advanced form, on a fixed network
                // printer queue. Any error is shown in a message box.
                WordDoc.Print(this.advActForm.textBoxFilePathPrint.Text, @"\\printserver.example\KONICA MINOLTA C308SeriesPS");
            }
            catch (Exception ex)
            {
                SafeThread.ShowModalMessageBox(this, "An error has occcured : "+ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Local upload, for test purposes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnUpload_Click(object sender, EventArgs e)
        {
            try
            {
                // Uploads test.doc from the user's temp folder as a document of type Mankement
                // with the fixed id 15039. A non-OK result becomes an exception.
                WebserviceInterface.Helpers.Result res;
                //Upload wordfile to extranet 
                string path = Path.Combine(Path.GetTempPath(), "test.doc");
                res = m_Extranet.CreateDocument(path, ExtranetProxy.DocumentType.Mankement, 15039, false);
                if (res.status != WebserviceInterface.Helpers.Result.ResultStatus.OK)
                {
                    throw new Exception(res.message);
                }            
            }
            catch (Exception ex)
            {
                // The exception propagates out of the click handler.
                throw ex;
            }
        }

        private void btnIdForm_Click(object sender, EventArgs e)
        {
            // Opens the identification dialog modally for the IP address currently typed in the
            // form.
            IdentificationForm form = new IdentificationForm(txt_IPAddress.Text);
            form.ShowDialog();
        }

        private void btnAddPcbDebug_Click(object sender, EventArgs e)
        {
            // Builds a PCB record from fixed test values and stores it through SavePcbOnExtranet.
            Pcb newPcb = new Pcb();
            newPcb.m_pcbId = 501;
            newPcb.m_pcbType = PcbType.GARRALIA270;
            newPcb.m_batchYear = 2011;
            newPcb.m_batchMonth = 11;
            newPcb.m_batchNr = 4;
            newPcb.m_issue = 7;

            SavePcbOnExtranet(newPcb);

        }

        /// <summary>
        /// Ping garralia270 ip address
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnPing_Click(object sender, EventArgs e)
        {
            // Pings the typed IP address and logs the reply status, such as Success or TimedOut.
            PingReply reply = General.Ping(txt_IPAddress.Text);
            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, reply.Status.ToString(), SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ActionStart), false, true);
        }

        private void btnGetDateTime_Click(object sender, EventArgs e)
        {
            // Reads the device clock through the calibration connection and shows it with
            // DateTime's default format.
            SafeThread.ShowModalMessageBox(this, m_garralia270_calib.ReadDateTime().ToString(), "Get date time", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        private void btnSetDateTime_Click_1(object sender, EventArgs e)
        {
            // Passes the work to SetGARRALIA270DateTime.
            SetGARRALIA270DateTime();
        }

        private void btnTestFRAM_Click(object sender, EventArgs e)
        {
        }

		public void btnLookupDevice_Click(object sender, EventArgs e)
		{
			// Runs the device info lookup on a worker thread registered in listThread.
			actionThread = GARRALIA.SharedClasses.Helpers.SharedMethods.StartThread(this.LookupDeviceInfoThread, true, ref listThread, "actionsThread");
		}

		//Start or stop app
        public void ManageGARRALIA270App_Click(Object sender, System.EventArgs e)
		{
			// The button's Tag is stored before the thread starts, so ManageGARRALIA270App can
			// read which action was asked for. The sender must be a Button; any other sender makes
			// Tag throw NullReferenceException.
			this.senderTag = (sender as System.Windows.Forms.Button).Tag;
			// Runs the start or stop on a worker thread registered in listThread.
			actionThread = SharedMethods.StartThread(ManageGARRALIA270App, true, ref listThread, "actionsThread");
		}

		//upload fpga from advanced window
        public void UploadFPGADebugBtn_Click(Object sender, System.EventArgs e)
		{
			// Same Tag hand-off as for the app buttons, here for the FPGA upload thread.
			this.senderTag = (sender as System.Windows.Forms.Button).Tag;
			actionThread = GARRALIA.SharedClasses.Helpers.SharedMethods.StartThread(UploadFPGADebugBtn, true, ref listThread, "actionsThread");
		}

		/// <summary>
		/// Uploads the same key file repeatedly, inline on the UI thread, once per requested test.
		/// </summary>
		public void btnUploadKeyLoopTest_Click(Object sender, System.EventArgs e)
		{
			string keyFilePath;
            // The device address is reset from the saved settings, so the loop targets that
            // address and not one typed into the form.
            m_garralia270_ipaddress = Properties.MisaRel.Default.DeviceAddress;

			#region Open key dialog
			// Create a new instance of the OpenFileDialog class.
			OpenFileDialog openFileDialog = new OpenFileDialog();

			// Set the dialog caption
			openFileDialog.Title = "GARRALIA270 Keys";
			// Set the filter 
			// Only accepts .garralia270key files
			openFileDialog.Filter = "GARRALIA270 Key Files|*.garralia270key";

			// Nothing runs if the dialog is cancelled.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				keyFilePath = openFileDialog.FileName;

				// short.Parse throws on non-numeric input or values above 32767. A count of 0 or
				// less runs no uploads.
				var numOfTests = short.Parse(advActForm.numUploadKeyLoopTest.Text);
				// With a count of 3, the log shows "Test 1 of 3" through "Test 3 of 3", each
				// followed by an UploadKey call.
				for (int i = 1; i <= numOfTests; ++i)
				{
					SingletonLogger.Logger.TextBoxLogger.AppendText(this.txtLogBox, "Test " + i + " of " + numOfTests, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ActionStart), false, true);

					UploadKey(keyFilePath);
				}
			}
			#endregion
		}

		private void btnPcbNoMinus_Click(object sender, EventArgs e)
		{
			int nr = -1;
			// TryParse leaves nr at 0 on bad input, so the field is left unchanged.
			Int32.TryParse(tbPcbNr.Text.Trim(), out nr);
			// Decrements only positive numbers: "5" becomes "4" and "1" becomes "0", while "0"
			// stays as it is.
			if (nr > 0) tbPcbNr.Text = (nr - 1).ToString();
		}

    }
}
