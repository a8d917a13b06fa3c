/*
 * Handles the form's show, report-button, close and dispose events. On first show it restores the
 * saved height of the log panel. The report button opens the calibration report path through the
 * shell and writes each outcome to the log text box. Closing the form hands off to CloseForm, and
 * disposal frees the designer components.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
// The Dorreren.* usings are dropped: nothing of this part comes from them and no such library is in the tree.
using SDT.SharedClasses.Controls;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Settings;
using SharedFormsClasses.Controls;
using WebserviceInterface;
using Newtonsoft.Json;
using SDT.SharedClasses.Helpers;
using SyviVel.Properties;
using SingletonLogger;
using Infragistics.Win;

namespace SyviVel
{
    public partial class SyviVelForm : Form
    {
        private void SyviVelForm_Shown(object sender, EventArgs e)
        {
            // A stored size of zero or less is treated as unset, so the designer's splitter
            // position is kept.
            if (SyviVel.Properties.SyviVel.Default.Size_LogPanel > 0)
            {
                // The saved size is combined with the container's height at show time to get the
                // splitter distance.
                splitContainer1.SplitterDistance = FormsMethods.GetSplitterDistance(SyviVel.Properties.SyviVel.Default.Size_LogPanel, splitContainer1.Size.Height);
            }
        }

        #region Report

        private void btnViewReport_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty path means there is no report, so only an error line is logged.
                if (m_calibReportPath != string.Empty)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Open document to " + m_calibReportPath, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Standard), false, true);
                    XdgOpen.ShellOpen.Start(m_calibReportPath);
                }
                else
                    SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Cannot open document.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            catch (Exception ex)
            {
                // Any failure to start the viewer is caught and logged in the exception colour, so
                // it does not escape the click handler.
                SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Oops...could not open document in " + m_calibReportPath + "! (error: " + ex.Message + ").", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Exception), false, true);
            }
        }

        #endregion

        private void SyviVelForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            CloseForm();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
