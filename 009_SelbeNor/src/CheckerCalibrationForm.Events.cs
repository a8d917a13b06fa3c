/*
 * Handles the calibration window's user events. Some handlers keep text boxes within fixed ranges,
 * and some copy checkbox, combo box and port selections into fields. The save, force-write and
 * calibration buttons ask for a Yes confirmation and call SaveUserSettings before starting their
 * work on a background thread through SharedMethods.StartThread. The two printer combo boxes
 * follow each other's selection. Closing the form saves settings and then closes the checker and
 * SinuTest ports. The extranet links build a URL, log it to tboxLog and open it with XdgOpen.
 */
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Helpers;
using SharedFormsClasses.Controls;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using log = SingletonLogger.Logger;

namespace SelbeNor
{
    /// <summary>
    ///Main window of the checker calibration GUI
    /// </summary>
    public partial class CheckerCalibrationForm : Form
    {

        /// <summary>
        /// Resets the background of the control that changed. Checkboxes get the system control
        /// colour and every other control gets white.
        /// </summary>
        private void control_Changed(object sender, EventArgs e)
        {
            if (sender is CheckBox)
                (sender as CheckBox).BackColor = SystemColors.Control;
            else
                (sender as Control).BackColor = Color.White;
        }

    

        /// <summary>
        /// Settings are saved first, and then both serial ports are closed, checker before
        /// SinuTest.
        /// </summary>
        private void CheckerCalibrationForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveUserSettings();
            CloseCheckerPort();
            CloseSinuTestPort();
        }

        /// <summary>
        /// int.TryParse and long.TryParse write 0 on failure, so the -1 start value is always
        /// replaced. Empty or non-numeric text yields 0 and fails the &gt; 0 test, which leaves the
        /// box unchanged. For example, "12" becomes "13".
        /// </summary>
        private void buttonEquipmentNoPlus_Click(object sender, EventArgs e)
        {
            long eq = -1;
            long.TryParse(tbEQ.Text.Trim(), out eq);
            if (eq > 0)
                tbEQ.Text = (eq + 1).ToString();
        }

        /// <summary>
        /// Only a positive number is decremented, so "1" becomes "0" and the next click leaves "0"
        /// alone. The box cannot go negative this way.
        /// </summary>
        private void buttonEquipmentNoMinus_Click(object sender, EventArgs e)
        {
            long eq = -1;
            long.TryParse(tbEQ.Text.Trim(), out eq);
            if (eq > 0)
                tbEQ.Text = (eq - 1).ToString();
        }


        /// <summary>
        /// Same stepping rule as the equipment box, parsed as int. "7" becomes "8", and non-numeric
        /// text is left unchanged.
        /// </summary>
        private void buttonPcbNoPlus_Click(object sender, EventArgs e)
        {
            int pcb = -1;
            int.TryParse(tbPCBNo.Text.Trim(), out pcb);
            if (pcb > 0)
                tbPCBNo.Text = (pcb + 1).ToString();
        }

        /// <summary>
        /// Decrements only a positive value, so "1" becomes "0" and no further click changes "0".
        /// </summary>
        private void buttonPcbNoMinus_Click(object sender, EventArgs e)
        {
            int pcb = -1;
            int.TryParse(tbPCBNo.Text.Trim(), out pcb);
            if (pcb > 0)
                tbPCBNo.Text = (pcb - 1).ToString();
        }

        /// <summary>
        /// Overwrites the PCB number with the fixed value below, and the plus and minus buttons can
        /// then step from it.
        /// </summary>
        private void buttonPcbNoFactory_Click(object sender, EventArgs e)
        {
            tbPCBNo.Text = 548999999.ToString();
        }

        /// <summary>
        /// Clamps the month to the range 12 to 15. For example, "20" becomes 15, "3" becomes 12,
        /// and empty or non-numeric text becomes 12. Because the check runs on every keystroke,
        /// typing a leading "1" is at once rewritten to "12".
        /// </summary>
        private void tbCalibMonth_TextChanged(object sender, EventArgs e)
        {
            int month = 0;
            if (int.TryParse(tbCalibMonth.Text, out month))
            {
                if (month > 15)
                    month = 15;
                else if (month < 12)
                    month = 12;
            }
            else
                month = 12;

            // The clamped value is stored in calibMonthValue, and the box text is rewritten to
            // match it. Since the value is already in range, a repeated pass through this handler
            // keeps it as is.
            calibMonthValue = month;
            tbCalibMonth.Text = month.ToString();
        }

        /// <summary>
        /// Copies this combo box's selection into comboBoxPrinter. The inequality test stops the
        /// two handlers from setting each other back and forth once both hold the same item.
        /// </summary>
        private void comboBoxPrinterConnection_SelectedValueChanged(object sender, EventArgs e)
        {
            if (comboBoxPrinter.SelectedItem != comboBoxPrinterConnection.SelectedItem)
            {
                SafeThread.SetSelectedItem(comboBoxPrinter, comboBoxPrinterConnection.SelectedItem);
            }

        }

        /// <summary>
        /// Copies the checked state into cbDocOpenChecked, so other code can read the field instead
        /// of the control.
        /// </summary>
        private void checkBoxDocOpen_CheckedChanged(object sender, EventArgs e)
        {
            cbDocOpenChecked = checkBoxDocOpen.Checked;
        }

        /// <summary>
        /// Copies the checked state into cbDocPrintChecked for use outside this handler.
        /// </summary>
        private void checkBoxDocPrint_CheckedChanged(object sender, EventArgs e)
        {
            cbDocPrintChecked = checkBoxDocPrint.Checked;
        }

       
        /// <summary>
        /// If the user answers Yes, settings are saved and ForceWritePcb runs on a thread named
        /// "saveThread". The thread is kept in saveProcessThread and registered in listThreads. A
        /// No answer does nothing.
        /// </summary>
        private void btnForceWritePcb_Click(object sender, EventArgs e)
        {
            string msg = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string title = "Saving Device";
            if (SafeThread.ShowModalMessageBox(this, msg, title, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SaveUserSettings();
                saveProcessThread = SharedMethods.StartThread(ForceWritePcb,
                    true, ref listThreads, "saveThread");
            }
        }

        /// <summary>
        /// Once the checker connection picture paints, the checker loading image is hidden if it is
        /// still visible.
        /// </summary>
        private void picComDevicePC_Paint(object sender, PaintEventArgs e)
        {
            if (picLoadingChecker.Visible)
            {
                SafeThread.SetVisibility(picLoadingChecker, false);
            }
        }

        /// <summary>
        /// Does the same for the SinuTest connection picture and its loading image.
        /// </summary>
        private void picComSinutestPC_Paint(object sender, PaintEventArgs e)
        {
            if (picLoadingSinutest.Visible)
            {
                SafeThread.SetVisibility(picLoadingSinutest, false);
            }
        }

        private void cbSinuTest_SelectionChangeCommitted(object sender, EventArgs e)
        {

            // Stores the chosen SinuTest port as text. SelectionChangeCommitted fires on user
            // choices, not on selections set from code.
            portComSinuTestSelected = SafeThread.GetSelectedItem(cbSinuTest).ToString();
        }

        private void cbChecker_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stores the chosen checker port as text for later connection code.
            portComCheckerSelected = SafeThread.GetSelectedItem(cbChecker).ToString();
        }

        private void pictureBoxSinutestCheckerConnection_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Uses the same confirm, save settings and start thread sequence, but runs
        /// ForceWriteInDevice.
        /// </summary>
        private void btnForceWriteDevice_Click(object sender, EventArgs e)
        {
            string msg = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string title = "Saving Device";
            if (SafeThread.ShowModalMessageBox(this, msg, title, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SaveUserSettings();
                saveProcessThread = SharedMethods.StartThread(ForceWriteInDevice,
                    true, ref listThreads, "saveThread");
            }

        }

        /// <summary>
        /// Mirror of comboBoxPrinterConnection_SelectedValueChanged. It copies this selection into
        /// comboBoxPrinterConnection only when the two differ.
        /// </summary>
        private void comboBoxPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxPrinterConnection.SelectedItem != comboBoxPrinter.SelectedItem)
            {
                SafeThread.SetSelectedItem(comboBoxPrinterConnection, comboBoxPrinter.SelectedItem);
            }
        }

        private void buttonEqNoFactory_Click(object sender, EventArgs e)
        {
            // Overwrites the equipment number with the fixed value below.
            tbEQ.Text = 549999999.ToString();
        }


        /// <summary>
        /// Save device on SDT extranet
        /// </summary>
        private void buttonSaveDevice_Click(object sender, EventArgs e)
        { 
            // Confirms first, then saves settings and starts SaveDeviceOnExtranet on "saveThread",
            // replacing the reference held in saveProcessThread.
            string msg = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string title = "Saving Device";
            if (SafeThread.ShowModalMessageBox(this, msg, title, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SaveUserSettings();
                saveProcessThread = SharedMethods.StartThread(SaveDeviceOnExtranet,
                    true, ref listThreads, "saveThread");
            }
        }

        /// <summary>
        /// Save PCB on SDT extranet
        /// </summary>
        private void buttonSavePcb_Click(object sender, EventArgs e)
        {
            // Works like the device save, but runs SavePcbOnExtranet.
            string msg = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string title = "Saving PCB";
            if (SafeThread.ShowModalMessageBox(this, msg, title, MessageBoxButtons.YesNo,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                SaveUserSettings();
                saveProcessThread = SharedMethods.StartThread(SavePcbOnExtranet,
                    true, ref listThreads, "saveThread");
            }
        }

        /// <summary>
        /// Demands the permission to control threads before the handler runs.
        /// </summary>
        [System.Security.Permissions.SecurityPermission(
            System.Security.Permissions.SecurityAction.Demand, ControlThread = true)]
        private void bStart_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs ProcessThread only when the open port answers as a checker. Otherwise the
                // device is disconnected.
                if (m_Checker.IsDeviceChecker(m_Checker.p_checkerCommunication.PortName, true) == true)
                {
                    ProcessThread();
                }
                else
                {
                    DisconnectDevice();
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                // A port access failure is reported twice, once through
                // ShowUnauthrorizedPortComException and once in a message box. After that the
                // device is disconnected and the buttons and panels are re-enabled.
                ShowUnauthrorizedPortComException(uae.Message, true);
                SafeThread.ShowModalMessageBox(this, uae.Message, "Update / Calibration", MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                Disconnect(false);
                SetCursorAndEnabledButtonsAndPanels(true, formIsClosed);
            }

        }

        private void buttonCalib_Click(object sender, EventArgs e)
        {
            // Buttons and panels are disabled and the calibration flag is set before the checker
            // check, so the worker thread sees buttonCalibKeyClicked as true.
            SetCursorAndEnabledButtonsAndPanels(false, false);
            buttonCalibKeyClicked = true;
            SaveUserSettings();
            try
            {
                if (m_Checker.IsDeviceChecker(m_Checker.p_checkerCommunication.PortName, true) == true)
                {
                   // Firmware update or calibration runs on "calibrationThread", registered in
                   // listThreads.
                   updateThread = SharedMethods.StartThread(StartUpdateFirmwareOrCalibrationThread,
                        true, ref listThreads, "calibrationThread");
                }
                else
                {
                    DisconnectDevice();
                }
            }
            catch (UnauthorizedAccessException uae)
            {
                // Handles a port access failure the same way as bStart_Click, re-enabling the
                // controls that were disabled at the start of this handler.
                ShowUnauthrorizedPortComException(uae.Message, true);
                SafeThread.ShowModalMessageBox(this, uae.Message, "Update / Calibration", MessageBoxButtons.OK,
                        MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                Disconnect(false);
                SetCursorAndEnabledButtonsAndPanels(true, formIsClosed);
            }

        }

        /// <summary>
        /// Shows a folder browser dialog to choose where the user wants to save new reports.
        /// </summary>
        private void buttonReportPathBrowse_Click(object sender, EventArgs e)
        {
            ReportDirDialog.Description = "Choose the location for new reports";
            // The dialog opens at the current report folder. ReportDir changes only when the user
            // confirms with OK, and Cancel keeps the old path.
            ReportDirDialog.SelectedPath = ReportDir;

            if (ReportDirDialog.ShowDialog() == DialogResult.OK)
            {
                ReportDir = ReportDirDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Refreshes info about assignment from SDT extranet.
        /// </summary>
        private void btnRefreshAssignmentInfo_Click(object sender, EventArgs e)
        {
            // Runs the refresh on "actionsThread". This overload takes no thread list, so the
            // thread is not added to listThreads.
            SharedMethods.StartThread(RefreshAssignmentInfo, true, "actionsThread");
        }

        private void RefreshAssignmentInfo()
        {
            // Disables the UI for the duration of the lookup. An equipment id of 0 or below skips
            // the lookup, and the UI is simply re-enabled.
            SetCursorAndEnabledButtonsAndPanels(false, false);
            if (m_devInfoExtranet.p_ExtranetEquipmentId > 0)
            {
                LookupDeviceInfo(m_devInfoExtranet.p_ExtranetEquipmentId);
            }
            SetCursorAndEnabledButtonsAndPanels(true, false);
        }

        /// <summary>
        /// Reload device info from extranet on manual click from user
        /// </summary>
        private void btnRefreshDeviceInfo_Click(object sender, EventArgs e)
        {
            // Reloads extranet data on "actionsThread" without blocking the UI thread.
            SharedMethods.StartThread(ReloadDataFromExtranet, true, "actionsThread");
        }

        #region On click extranet

        /// <summary>
        /// Opens the SDT extranet base page in the web explorer
        /// </summary>
        private void lnkExtranet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // url starts empty so the error message can still be built if GetBaseUrl throws before
            // url is set.
            string url = string.Empty;
            try
            {
                url = m_Extranet.GetBaseUrl();

                //open the link in a separate process
                log.TextBoxLogger.AppendText(tboxLog, "Navigating to " + url, log.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                XdgOpen.ShellOpen.Start(url);
            }
            catch (Exception ex)
            {
                log.TextBoxLogger.AppendText(tboxLog, "Oops...could not navigate to "
                    + url + "! Maybe your firewall is blocking this ? (error: " + ex.Message + ").",
                    log.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }

        /// <summary>
        /// Shows on the web explorer the SDT device page
        /// </summary>
        private void lnkExtranetDevices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = string.Empty;
            try
            {
                url = m_Extranet.GetDeviceUrl(m_devInfoExtranet.p_ExtranetEquipmentId);

                // A negative equipment id only changes the log line to a warning. The URL from
                // GetDeviceUrl is opened in either case.
                if (m_devInfoExtranet.p_ExtranetEquipmentId >= 0)
                {
                    log.TextBoxLogger.AppendText(tboxLog, "Navigating to " + url, log.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                }
                else
                {
                    log.TextBoxLogger.AppendText(tboxLog, "Device not found on SDT Extranet, navigating to all devices.",
                        log.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                }

                //open the link in a separate process
                XdgOpen.ShellOpen.Start(url);
            }
            catch (Exception ex)
            {
                log.TextBoxLogger.AppendText(tboxLog, "Oops...could not navigate to "
                    + url + "! Maybe your firewall is blocking this ? (error: " + ex.Message + ").",
                    log.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }

        /// <summary>
        /// Shows on the web explorer the SDT company page
        /// </summary>
        private void lnkExtranetCompanies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string url = string.Empty;
            try
            {
                url = m_Extranet.GetCompanyUrl(m_devInfoExtranet.p_ExtranetAssignedCompanyId);

                // A negative company id logs a warning instead of the URL, and the link is still
                // opened.
                if (m_devInfoExtranet.p_ExtranetAssignedCompanyId >= 0)
                {
                    log.TextBoxLogger.AppendText(tboxLog, "Navigating to " + url, log.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                }
                else
                {
                    log.TextBoxLogger.AppendText(tboxLog, "Company not found on SDT Extranet, navigating to all companies.",
                        log.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                }

                //open the link in a separate process
                XdgOpen.ShellOpen.Start(url);
            }
            catch (Exception ex)
            {
                log.TextBoxLogger.AppendText(tboxLog, "Oops...could not navigate to "
                    + url + "! Maybe your firewall is blocking this ? (error: " + ex.Message + ").",
                    log.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }

        #endregion  // On click extranet

        /// <summary>
        /// Keeps cbUpdate and cbForceUpdate mutually exclusive. Checking either one unchecks the
        /// other. m_forceUpdate follows cbForceUpdate, so checking cbUpdate clears it when this
        /// handler also receives the resulting cbForceUpdate change.
        /// </summary>
        private void Update_Checked(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;

            if (checkBox.Name == "cbUpdate" && checkBox.Checked)
            {
                cbForceUpdate.Checked = false;
            }
            if (checkBox.Name == "cbForceUpdate")
            {
                m_forceUpdate = cbForceUpdate.Checked;

                if (checkBox.Checked)
                {
                    cbUpdate.Checked = false;
                }
            }
        }

        #region Cleaning 

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call (disposing true),
            // and the base form is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
