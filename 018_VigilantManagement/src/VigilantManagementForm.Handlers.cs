/*
 * Holds the form's helpers and event handlers for disconnecting the device, saving device data to
 * the extranet, opening extranet pages and the calibration report, and closing. Each handler calls
 * one helper or shared routine, and most outcomes are written to rtboxLog with a colour for the
 * log level. Saving runs on a worker thread that is registered in m_listThreads and kept in
 * m_saveProcessThread, and AbortThread stops threads through that same list. m_deviceInfoExtranet
 * and m_calibReportPath are read here but filled elsewhere, so the link and report handlers work
 * from whatever data was last loaded.
 */
using Infragistics.Win.Misc;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.FileReader;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA.SharedClasses.InformationMessages;
using SharedFormsClasses;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Controls.LocalizationControls;
using SingletonLogger;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
using VigilantManagement.Classes.Devices;
using WebserviceInterface;
using static System.FormattableString;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

namespace VigilantManagement
{
    public partial class VigilantManagementForm : Form
    {
        #region Private Methods
        /// <summary>
        /// Returns the form to its not-connected state: it clears the connection flag, resets the
        /// four status pictures to the question icon, disables the working controls, clears the log
        /// and moves focus to the password box for a new connection.
        /// </summary>
        private void Disconnect()
        {
            // The flag is cleared before any UI work, so it already reads false while the controls
            // below are being reset.
            m_vigilantConnected = false;
            pbConnectionInfo.Image = Properties.Resources.status_question;
            pbReadingInfo.Image = Properties.Resources.status_question;
            pbReadingCalibInfo.Image = Properties.Resources.status_question;
            pbReadingReportInfo.Image = Properties.Resources.status_question;

            SingletonLogger.Logger.TextBoxLogger.AppendText(
                rtboxLog,
                "Vigilant disconnected",
                TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Info),
                false, true);

            SafeThread.SetCursor(this, Cursors.WaitCursor);
            // Set controls.
            EnableButtons(false);
            EnablePanels(false);
            // This is re-enabled after EnablePanels(false), so the top panel stays usable no
            // matter what that call disabled.
            ultraPanelTop.Enabled = true;
            labelDeviceConnectedStatus.Text = DEVICE_NOT_CONNECTED_TEXT;
            pbDeviceConnectedStatus.Image = Properties.Resources.status_unchecked;
            FlushMouseMessages();
            SafeThread.SetCursor(this, Cursors.Default);
            ResetControls();
            // Clearing the log also removes the disconnect line appended above, and
            // LogStartupMessage then writes the startup text into the empty box.
            rtboxLog.Clear();
            LogStartupMessage();
            // Focus goes to the password box after Refresh has not yet run, so the repaint on the
            // next line already shows it focused.
            this.ActiveControl = tbPassword;
            this.Refresh();
        }

        #endregion Private Methods

        #region Public Methods
        /// <summary>
        /// m_listThreads is passed by ref so the shared routine can update the form's list of
        /// tracked threads while it stops the given thread.
        /// </summary>
        public void AbortThread(Thread th)
        {
            // Stop thread will correctly be aborted.
            SharedMethods.AbortThread(th, ref m_listThreads, true);
        }

        /// <summary>
        /// Runs SaveUserSettings through SafeThread, passing m_formIsClosed along, and is reached
        /// from FormClosed when the form shuts.
        /// </summary>
        public void CloseForm()
        {
            // Save user settings beore closing.
            SafeThread.InvokeMethod(
                this,
                new ThreadStart(SaveUserSettings),
                m_formIsClosed);
        }
        #endregion Public Methods

        #region Event handlers

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            Connect();
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            Disconnect();
        }

        private void btnSaveDeviceInfo_Click(object sender, EventArgs e)
        {
            // This flag is set before the permission check, so it is true on every path, including
            // a refusal and a No answer.
            m_waitSaveProcess = true;

            if (UserCanSave())
            {
                string info = "Are you sure to save the information?"
                              + Environment.NewLine + Environment.NewLine;

                // User tries to update a new info, display a messagebox
                // which asks to ask for saving or not the device info.
                string title = "Saving Device";
                // The Yes button is the default, so pressing Enter confirms the save.
                DialogResult diagResult = SafeThread.ShowModalMessageBox(
                    this,
                    info,
                    title,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button1);

                // On Yes, user settings are saved first, then SaveDeviceOnExtranet starts on a
                // thread named "saveThread" that is kept in m_saveProcessThread.
                if (diagResult == DialogResult.Yes)
                {
                    // Save user settings.
                    SafeThread.InvokeMethod(
                        this,
                        new ThreadStart(SaveUserSettings),
                        FormIsClosed);
                    // Save new device info on Extranet.
                    m_saveProcessThread = SharedMethods.StartThread(
                        new ThreadStart(SaveDeviceOnExtranet),
                        true,
                        ref m_listThreads,
                        "saveThread");
                }
            }
            else
            {
                // Right to save the device on the extranet is not present for the user.
                string msg = "You do not have the necessary right to do this action.";

                // Without the right, the refusal is both logged as an error and shown in a modal
                // OK box; nothing is saved.
                SingletonLogger.Logger.TextBoxLogger.AppendText(
                    rtboxLog,
                    msg,
                    TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error),
                    false, true);

                DialogResult diagResult = SafeThread.ShowModalMessageBox(
                    this,
                    msg,
                    "Save information",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Opens the extranet company page for the assigned company id, or the all-companies page
        /// when the id is negative.
        /// </summary>
        private void lnkExtranetCompanies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Open GARRALIA Extranet Site (Browse modify device form)
            string garraliaExtranetUrl = string.Empty;

            try
            {
                // The URL is fetched before the id is checked, so a negative id still gets a URL
                // from GetCompanyUrl, and that URL is the one opened.
                garraliaExtranetUrl = m_extranet.GetCompanyUrl(m_deviceInfoExtranet.p_ExtranetAssignedCompanyId);

                // The two branches differ only in the log line: an id of 12 logs a success, while
                // an id of -1 logs a warning and still reaches the shell open below.
                if (m_deviceInfoExtranet.p_ExtranetAssignedCompanyId >= 0)
                {
                    // Redirect towards GARRALIA Extranet
                    SingletonLogger.Logger.TextBoxLogger.AppendText(
                        rtboxLog,
                        "Navigating to " + garraliaExtranetUrl,
                        TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Success),
                        false, true);
                }
                else
                {
                    // Copmany is not found, so redirect towards all companies of GARRALIA Extranet
                    SingletonLogger.Logger.TextBoxLogger.AppendText(
                        rtboxLog,
                        "Company not found on GARRALIA Extranet, navigating to all companies.",
                        TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Warning),
                        false, true);
                }

                XdgOpen.ShellOpen.Start(garraliaExtranetUrl);
            }
            catch (Exception ex)
            {
                // Any exception, including one from GetCompanyUrl, lands here; in that case
                // garraliaExtranetUrl is still empty in the message.
                SingletonLogger.Logger.TextBoxLogger.AppendText(
                    rtboxLog,
                    "Oops...could not navigate to " + garraliaExtranetUrl
                    + "! Maybe your firewall is blocking this ? (error: "
                    + ex.Message + ").",
                    TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error),
                    false, true);
            }
        }

        /// <summary>
        /// Both refresh buttons take the same path and reload everything from the extranet.
        /// </summary>
        private void btnRefreshDeviceInfo_Click(object sender, EventArgs e)
        {
            ReloadDataFromExtranet();
        }

        private void btnRefreshAssignmentInfo_Click(object sender, EventArgs e)
        {
            ReloadDataFromExtranet();
        }

        /// <summary>
        /// Opens the calibration report at m_calibReportPath with the system shell.
        /// </summary>
        private void btnViewReport_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path only changes the log line to a warning; the shell open below still
                // runs in both cases.
                if (m_calibReportPath != string.Empty)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(
                        rtboxLog,
                        "Open document to " + m_calibReportPath,
                        TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Success),
                        false, true);
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(
                        rtboxLog,
                        "Cannot open document.",
                        TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Warning),
                        false, true);
                }
                // Any failure to start the document, such as one caused by an empty path, is
                // reported through the catch below.
                XdgOpen.ShellOpen.Start(m_calibReportPath);
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(
                    rtboxLog,
                    "Oops...could not open document in " + m_calibReportPath
                    + "! (error: "
                    + ex.Message + ").",
                    TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error),
                    false, true);
            }
        }

        /// <summary>
        /// Works like the company link but uses p_ExtranetEquipmentId: the URL comes from
        /// GetDeviceUrl, and a negative id logs a warning before the all-devices page is opened.
        /// </summary>
        private void lnkExtranetDevice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Open GARRALIA Extranet Site (Browse modify device form)
            string garraliaExtranetUrl = string.Empty;

            try
            {
                garraliaExtranetUrl = m_extranet.GetDeviceUrl(m_deviceInfoExtranet.p_ExtranetEquipmentId);

                if (m_deviceInfoExtranet.p_ExtranetEquipmentId >= 0)
                {
                    // Redirect towards GARRALIA Extranet
                    SingletonLogger.Logger.TextBoxLogger.AppendText(
                        rtboxLog,
                        "Navigating to " + garraliaExtranetUrl,
                        TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Success),
                        false, true);
                }
                else
                {
                    // Device not found, so redirect towards the device page
                    SingletonLogger.Logger.TextBoxLogger.AppendText(
                        rtboxLog,
                        "Device not found on GARRALIA Extranet, navigating to all devices.",
                        TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Warning),
                        false, true);
                }

                XdgOpen.ShellOpen.Start(garraliaExtranetUrl);
            }
            catch (Exception ex)
            {
                // If GetDeviceUrl throws, the message shows an empty URL because the assignment
                // never completed.
                SingletonLogger.Logger.TextBoxLogger.AppendText(
                    rtboxLog,
                    "Oops...could not navigate to " + garraliaExtranetUrl
                    + "! Maybe your firewall is blocking this ? (error: "
                    + ex.Message + ").",
                    TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Error),
                    false, true);
            }
        }

        /// <summary>
        /// The splitter is set in Shown, which runs after the form is first displayed, so
        /// splitContainer1.Size.Height is the laid-out height used to turn the saved
        /// Size_Log_Vigilant setting into a distance.
        /// </summary>
        private void VigilantManagementForm_Shown(object sender, EventArgs e)
        {
            // Splitter size.
            splitContainer1.SplitterDistance =
                FormsMethods.GetSplitterDistance(
                VigilantManagement.Properties.VigilantManagement.Default.Size_Log_Vigilant,
                                        splitContainer1.Size.Height);
        }

        /// <summary>
        /// Closing always goes through CloseForm, so user settings are saved on every close.
        /// </summary>
        private void VigilantManagementForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseForm();
        }
        #endregion Event handlers

        protected override void Dispose(bool disposing)
        {
            // Owned components are disposed only when disposing is true, that is on an explicit
            // Dispose and not during finalization, and then the base form disposes its own
            // resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
