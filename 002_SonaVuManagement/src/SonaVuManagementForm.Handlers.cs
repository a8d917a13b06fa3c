/*
 * Event handlers and helpers for the SonaVu management form, mostly run on the UI thread.
 * Disconnect returns the form to its unconnected state, and the connect, refresh and report
 * buttons call shared form methods. Saving checks the user's rights, asks for confirmation, stores
 * user settings, then runs the extranet save on a background thread tracked in the shared
 * m_listThreads list. The two link handlers and the report button pass a URL or file path to the
 * system shell. Closing the form saves user settings through SafeThread.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Newtonsoft.Json;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SharedFormsClasses.Controls;
using SingletonLogger;
using Logger = SingletonLogger.Logger;
using SonaVuManagement.Properties;
using WebserviceInterface;


namespace SonaVuManagement
{
   /// <summary>
   /// This class is the main class to manage the SonaVuManagement. The SonaVuManagement allows calibrate and assign SonaVu device. 
   /// </summary>
   public partial class SonaVuManagementForm : Form
   {
      #region Private methods

      private void Disconnect()
      {
         // Cleared first, so code that checks this flag sees the device as gone before the UI is
         // reset.
         m_sonavuConnected = false;

         pbConnectionInfo.Image = Resources.status_question;
         pbReadingInfo.Image = Resources.status_question;
         pbReadingReportInfo.Image = Resources.status_question;

         Logger.TextBoxLogger.AppendText(rtboxLog, "SonaVu disconnected", Logger.TextBoxLogger.GetLogColor(LogLevel.Information));
         SafeThread.SetCursor(this, Cursors.WaitCursor);
         //Disable buttons and panels which are only available when Sonavu is connected
         EnableButtons(false);
         // Disables every panel, then re-enables only the top panel, so the user can still enter
         // an equipment number and reconnect.
         EnablePanels(false);
         ultraPanelTop.Enabled = true;

         labelDeviceConnectedStatus.Text = DEVICE_NOT_CONNECTED_TEXT;
         pbDeviceConnectedStatus.Image = Resources.status_unchecked;

         // Runs while the wait cursor is still shown, before the default cursor comes back.
         FlushMouseMessages();
         SafeThread.SetCursor(this, Cursors.Default);
         ResetControls();

         // Reset default datetimepicker value
         dtbDeviceCalibDate.Value = DateTime.Today;
         // new DateTime() is DateTime.MinValue, so no calibration date is pending after a
         // disconnect. The picker itself shows today.
         m_calibDateToSave = new DateTime();

         // Clear log in multiline
         rtboxLog.Clear();
         // The log is cleared first, so after a disconnect it holds only the startup message.
         LogStartupMessage();

         // Refresh content
         ActiveControl = mtbTopPanelEquNo;
         Refresh();
      }

      /// <summary>
      /// Abort a thread
      /// </summary>
      /// <param name="th"> thread to abort </param>
      public void AbortThread(Thread th)
      {
         // The shared thread list is passed by reference so the helper can update it while
         // aborting.
         GARRALIA.SharedClasses.Helpers.SharedMethods.AbortThread(th, ref m_listThreads);
      }

      /// <summary>
      /// This method is called when the form is closed during the connect or the save process
      /// This method saves the user settings
      /// </summary>
      public void CloseForm()
      {
         // Goes through SafeThread so it can be called from the connect or save threads as well as
         // from the UI thread.
         SafeThread.InvokeMethod(this, SaveUserSettings, m_formIsClosed);
      }

      private void btnConnect_Click(object sender, EventArgs e)
      {
         Connect();
      }

      private void btnDisconnect_Click(object sender, EventArgs e)
      {
         Disconnect();
      }

      private void btnSaveDeviceInfo_Click(object sender, EventArgs e)
      {
         // Set before the rights check, so it is true on both branches.
         m_waitSaveProcess = true;

         if (UserCanSave())
         {
            // Ask for confirmation
            string question = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string title = "Saving Device";

            if (SafeThread.ShowModalMessageBox(this, question, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
               // Parameters must be saved as the user interacting
               SafeThread.InvokeMethod(this, SaveUserSettings, FormIsClosed);

               // Save the values
               m_saveProcessThread = SharedMethods.StartThread(SaveDeviceOnExtranet, true, ref m_listThreads, "saveThread");
            }
         }
         else
         {
            string message = "You do not have the necessary right to do this action.";
            Logger.TextBoxLogger.AppendText(rtboxLog, message, Logger.TextBoxLogger.GetLogColor(LogLevel.Error));

            SafeThread.ShowModalMessageBox(this, message, "Save information", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
         }
      }

      private void lnkExtranetCompanies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         // Starts empty so the error message in the catch block still has a value if GetCompanyUrl
         // throws.
         var url = string.Empty;
         try
         {
            url = m_extranet.GetCompanyUrl(m_deviceInfoExtranet.p_ExtranetAssignedCompanyId);
            // A negative id means the company is not known on the extranet. The URL from
            // GetCompanyUrl is still opened, and only the log message changes.
            if (m_deviceInfoExtranet.p_ExtranetAssignedCompanyId >= 0)
            {
               Logger.TextBoxLogger.AppendText(rtboxLog, "Navigating to " + url, Logger.TextBoxLogger.GetLogColor(LogLevel.Trace));
            }
            else
            {

               Logger.TextBoxLogger.AppendText(rtboxLog, "Company not found on GARRALIA Extranet, navigating to all companies.", Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
            }
            // Any exception from building or opening the URL is written to the log instead of
            // being thrown to the caller.
            XdgOpen.ShellOpen.Start(url);
         }
         catch (Exception ex)
         {
            Logger.TextBoxLogger.AppendText(rtboxLog, "Oops...could not navigate to " + url + "! Maybe your firewall is blocking this ? (error: " + ex.Message + ").", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
         }
      }

      private void btnRefreshDeviceInfo_Click(object sender, EventArgs e)
      {
         ReloadDataFromExtranet();
      }

      private void btnRefreshAssignmentInfo_Click(object sender, EventArgs e)
      {
         // Both refresh buttons do the same full reload from the extranet.
         ReloadDataFromExtranet();
      }

      private void lnkExtranetDevice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
      {
         var url = string.Empty;
         try
         {
            url = m_extranet.GetDeviceUrl(m_deviceInfoExtranet.p_ExtranetEquipmentId);
            // Same pattern as the company link: a negative equipment id only changes the log
            // message, and the URL is opened either way.
            if (m_deviceInfoExtranet.p_ExtranetEquipmentId >= 0)
            {
               Logger.TextBoxLogger.AppendText(rtboxLog, "Navigating to " + url, Logger.TextBoxLogger.GetLogColor(LogLevel.Trace));
            }
            else
            {
               Logger.TextBoxLogger.AppendText(rtboxLog, "Device not found on GARRALIA Extranet, navigating to all devices.", Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
            }
            XdgOpen.ShellOpen.Start(url);
         }
         catch (Exception ex)
         {
            Logger.TextBoxLogger.AppendText(rtboxLog, "Oops...could not navigate to " + url + "! Maybe your firewall is blocking this ? (error: " + ex.Message + ").", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
         }
      }

      private void btnViewReport_Click(object sender, EventArgs e)
      {
         try
         {
            // Only the log message depends on this check. Start is called with the path on both
            // branches, and any exception it raises is logged.
            if (m_calibReportPath != string.Empty)
            {
               Logger.TextBoxLogger.AppendText(rtboxLog, "Open document to " + m_calibReportPath, Logger.TextBoxLogger.GetLogColor(LogLevel.Trace));
            }
            else
            {
               Logger.TextBoxLogger.AppendText(rtboxLog, "Cannot open document.", Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
            }

            XdgOpen.ShellOpen.Start(m_calibReportPath);
         }
         catch (Exception ex)
         {
            Logger.TextBoxLogger.AppendText(rtboxLog, "Oops...could not open document in " + m_calibReportPath + "! (error: " + ex.Message + ").", Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
         }
      }

      private void SonaVuManagementForm_Shown(object sender, EventArgs e)
      {
         // Must be done after the form is loaded as we know font metrics at that time only.
         // set (logging splitter (12 lines max))
         splitContainer1.SplitterDistance = FormsMethods.GetSplitterDistance(Properties.SonaVuManagement.Default.Size_Log_SonaVu, splitContainer1.Size.Height);
      }

      private void SonaVuManagementForm_FormClosed(object sender, FormClosedEventArgs e)
      {
         // Same path as closing during a connect or save, so user settings are saved once the form
         // is closed.
         CloseForm();
      }

      #endregion

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         // components is only disposed when managed resources are being released and the designer
         // created a container.
         if (disposing && components != null)
         {
            components.Dispose();
         }
         // Called on every path, so the base Form always releases its own resources.
         base.Dispose(disposing);
      }

   }
}
