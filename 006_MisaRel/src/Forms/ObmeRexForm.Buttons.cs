/*
 * Holds the worker-thread bodies, button and link handlers, and wrapper properties for the
 * ObmeRexForm window. The parameter-reading threads connect to the GARRALIA270, stop its app, read
 * values through m_garralia270_calib and write them to txtLogBox. Their finally blocks then
 * restart the app, close the connections, clear the busy flag and drop the thread from listThread.
 * Each Is...Running setter stores its flag and then calls ToggleBusy, so every change of state
 * goes through that one method. The report directory is normalised to a rooted path that ends in a
 * separator, and the Extranet links build a URL through m_Extranet, log it and hand it to
 * ShellOpen.Start.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using FSM.SSH.Domain.Entities;
using FSM.SSH.Framework.Services.Synchronize;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Forms;
using GARRALIA.SharedClasses.Helpers;
using MisaRel.Communication.GARRALIA270;
using MisaRel.Communication.GARRALIA270.Messages;
using MisaRel.Communication.GARRALIA270.Socket;
using static MisaRel.General;
using MisaRel.Properties;
using GARRALIAKeyUpload.General;
using GARRALIAUpdater.General;
using SharedFormsClasses.Controls;
using SinuTestVisionCommunication.Communication.SinuTest;
using SinuTestVisionCommunication.Communication.SinuTest.Socket;
using SinuTestVisionCommunication.Communication.SinuTest.Wifi;
using SingletonLogger;
using WebserviceInterface;
using CyriRia.GARRALIA270SocketControl.Entity;

namespace MisaRel.Forms
{
    public partial class ObmeRexForm : Form
    {
        #region Threads
        /// <summary>
        /// Worker body that logs two sets of compensation values, one after the other. It runs
        /// connect, stop app, read, log, and on every exit path the finally block restarts the app
        /// and releases the connection.
        /// </summary>
        private void ReadCalibParamThread()
        {
            try
            {
                // The flag is set inside the try, so the finally block clears it on every exit,
                // including the early return and any caught exception.
                IsActionRunning = true;

                // If the connection fails, the method returns early, but the finally block still
                // runs. So StartGARRALIA270App, CloseConnections and the busy reset happen even
                // though StopGARRALIA270App was never called.
                if (!TryToConnectToGARRALIA270())
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Connection problem occured. Please try again.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false);
                    return;
                }

                // The device app is stopped before any compensation read, and the finally block
                // starts it again whether or not the reads succeed.
                StopGARRALIA270App();
                CalibrationData calibData;

                // Only the upper frequency is filled in before the call, so it is the input the
                // read receives. The other fields keep their defaults until ReadCompensationInfo
                // writes into the struct through the ref argument.
                calibData = new CalibrationData
                {
                    p_upperFrequency = 38400,
                };

                // The struct is passed by ref, so the values logged below are whatever this call
                // left in calibData, including p_upperFrequency itself.
                m_garralia270_calib.ReadCompensationInfo(ref calibData);

                // The header and each value go out with the INFO colour and both trailing flags
                // false. Every field is printed on its own line with a fixed label in front.
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "CURRENT CALIBRATION PARAMETERS", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Frequency: " + calibData.p_upperFrequency, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - VGND 0dB: " + calibData.p_vgnd_0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Mixer: " + calibData.p_mixer, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Pot1: " + calibData.p_pot1, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Pot2: " + calibData.p_pot2, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 1, amp 0dB: " + calibData.p_stage1Ch1Amp0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 1, amp 30dB: " + calibData.p_stage1Ch1Amp30dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 2, amp 0dB: " + calibData.p_stage1Ch2Amp0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 2, amp 30dB: " + calibData.p_stage1Ch2Amp30dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 3, amp 0dB: " + calibData.p_stage1Ch3Amp0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 3, amp 30dB: " + calibData.p_stage1Ch3Amp30dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 2, amp 0dB: " + calibData.p_stage2Amp0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 2, amp 10dB: " + calibData.p_stage2Amp10dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 2, amp 20dB: " + calibData.p_stage2Amp20dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 2, amp 30dB: " + calibData.p_stage2Amp30dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 3, amp 0dB: " + calibData.p_stage3Amp0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 3, amp 10dB: " + calibData.p_stage3Amp10dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 3, amp 20dB: " + calibData.p_stage3Amp20dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 3, amp 30dB: " + calibData.p_stage3Amp30dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);

                // A fresh struct is built for the second read, so no values from the 38400 read
                // carry over. Only p_upperFrequency is set, this time to 0.
                calibData = new CalibrationData
                {
                    p_upperFrequency = 0,
                };

                // Same ref read as above. The block below prints the same fields with the same
                // labels, so the two sets can be compared line by line in the log.
                m_garralia270_calib.ReadCompensationInfo(ref calibData);

                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Frequency: " + calibData.p_upperFrequency, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - VGND 0dB: " + calibData.p_vgnd_0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Mixer: " + calibData.p_mixer, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Pot1: " + calibData.p_pot1, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Pot2: " + calibData.p_pot2, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 1, amp 0dB: " + calibData.p_stage1Ch1Amp0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 1, amp 30dB: " + calibData.p_stage1Ch1Amp30dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 2, amp 0dB: " + calibData.p_stage1Ch2Amp0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 2, amp 30dB: " + calibData.p_stage1Ch2Amp30dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 3, amp 0dB: " + calibData.p_stage1Ch3Amp0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 1, channel 3, amp 30dB: " + calibData.p_stage1Ch3Amp30dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 2, amp 0dB: " + calibData.p_stage2Amp0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 2, amp 10dB: " + calibData.p_stage2Amp10dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 2, amp 20dB: " + calibData.p_stage2Amp20dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 2, amp 30dB: " + calibData.p_stage2Amp30dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 3, amp 0dB: " + calibData.p_stage3Amp0dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 3, amp 10dB: " + calibData.p_stage3Amp10dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 3, amp 20dB: " + calibData.p_stage3Amp20dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  - Stage 3, amp 30dB: " + calibData.p_stage3Amp30dB, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);


            }
            catch (Exception e)
            {
                // Any exception from the connection, the stop or the reads ends up here. Only its
                // message is logged, with the ERROR colour, and cleanup then runs in the finally
                // block.
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Error: " + e.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR));
            }
            finally
            {
                // The order is restart app, close connections with false, clear the busy flag,
                // remove the thread. The busy flag therefore drops only after the connection is
                // released.
                StartGARRALIA270App();
                CloseConnections(false);
                IsActionRunning = false;
                // Takes actionThread out of the shared listThread, passed by ref so the form's own
                // list is the one changed.
                SharedMethods.RemoveThread(actionThread, ref listThread);
            }
        }

        /// <summary>
        /// Worker body that reads the full parameter block once and logs it. It uses the same
        /// connect, stop, read and restart/close sequence as ReadCalibParamThread.
        /// </summary>
        private void ReadAllParamThread()
        {
            try
            {
                IsActionRunning = true;

                if (!TryToConnectToGARRALIA270())
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Connection problem occured. Please try again.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false);
                    return;
                }

                StopGARRALIA270App();
                ParameterInfo read_parameters;

                // ReadAllParameters returns a ParameterInfo whose p_data array the loop below
                // walks.
                read_parameters = m_garralia270_calib.ReadAllParameters();
                
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "CURRENT PARAMETERS", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO));

                // Each entry is logged as two spaces, its index, " ; " and its ToString value, for
                // example "  0 ; 5". An empty array logs only the header. A null array throws
                // inside the try and is reported by the catch.
                for (int i = 0; i < read_parameters.p_data.Length; ++i)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "  " + i + " ; " + read_parameters.p_data[i].ToString(), SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
                }

            }
            catch (Exception e)
            {
                // The message prefix here is "Error : ", with a space before the colon. It differs
                // from the one in ReadCalibParamThread, which matters if log text is matched.
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Error : " + e.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR));
            }
            finally
            {
                // Same cleanup order as the calibration reader: restart the app, close the
                // connections, clear IsActionRunning, then remove actionThread from listThread.
                StartGARRALIA270App();
                CloseConnections(false);
                IsActionRunning = false;
                SharedMethods.RemoveThread(actionThread, ref listThread);
            }
        }
        /// <summary>
        /// The connect counter is reset to 0 before DetectDevice runs, so detection starts from a
        /// fresh count. After detection, FlushMouseMessages runs and then connectThread is taken
        /// out of listThread.
        /// </summary>
        private void ConnectThread()
        {
            m_autoConnectTries = 0;
            DetectDevice(true, true);
            FlushMouseMessages();

            // Removal goes through the connectThread field, the same field btnDisconnect_Click
            // assigns when it starts DisconnectThread.
            SharedMethods.RemoveThread(connectThread, ref listThread);
        }

        /// <summary>
        /// Always shows a modal box with one OK button and the Information icon, whatever the text.
        /// SafeThread is used so worker threads can call it.
        /// </summary>
        private void DisplayMessageBox(string text, string caption)
        {
            SafeThread.ShowModalMessageBox(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Thin pass-through to TextBoxLogger with a caller-chosen colour. Bold is off unless asked
        /// for.
        /// </summary>
        private void DisplayLog(string text, Color textColor, bool bold = false)
        {
            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, text, textColor, bold);
        }

        /// <summary>
        /// Exposes the same list instance the StartThread and RemoveThread calls pass by ref.
        /// Assigning a new list here replaces the one those calls use from then on.
        /// </summary>
        public List<Thread> ListThread
        {
            get { return listThread; }
            set { listThread = value; }
        }

        /// <summary>
        /// Worker body for disconnecting. IsConnTestRunning is raised at the start and cleared at
        /// the end, so ToggleBusy runs both before and after the teardown.
        /// </summary>
        private void DisconnectThread()
        {
            IsConnTestRunning = true;

            // CloseConnections is called with true here, while the parameter readers pass false.
            // The connection status is reset right after.
            CloseConnections(true);
            ResetConnectionStatus();
            // After a disconnect only Connect stays visible. Disconnect and Scan are hidden
            // through SafeThread because this runs off the UI thread.
            SafeThread.SetVisibility(btnConnect, true);
            SafeThread.SetVisibility(btnDisconnect, false);
            SafeThread.SetVisibility(btnScan, false);

            // Switches the tab control back to the connection page before the busy flag is
            // cleared.
            SetSelectedTab(ultraTabPageControlConnection);

            IsConnTestRunning = false;

            FlushMouseMessages();
        }
        #endregion
        #region Functional test

        /// <summary>
        /// Starts FunctionnalTestThread only while IsFuncTestRunning is false. Otherwise the click
        /// does nothing.
        /// </summary>
        private void btnFunctionalTest_Click(object sender, EventArgs e)
        {
            if (!IsFuncTestRunning)
            {
                // All three test buttons store their thread in calibThread and name it
                // "calibrationThread". A later start overwrites the field that held the earlier
                // thread.
                calibThread = SharedMethods.StartThread(FunctionnalTestThread, true, ref listThread, "calibrationThread");
            }
        }

        /// <summary>
        /// Starts CalibrationThread only while IsInitCalibRunning is false. The button's Tag is
        /// copied into senderTag before the thread starts.
        /// </summary>
        private void btnInitCalibration_Click(object sender, EventArgs e)
        {
            if (!IsInitCalibRunning)
            {
                // The Tag must hold a boxed bool. A null or non-bool Tag makes this unboxing cast
                // throw inside the click handler.
                senderTag = (bool)(((Button)sender).Tag);
                calibThread = SharedMethods.StartThread(CalibrationThread, true, ref listThread, "calibrationThread");
            }
        }

        /// <summary>
        /// Starts InitFunctionnalTestThread only while IsInitRunning is false. It reuses
        /// calibThread and the same thread name as the other test buttons.
        /// </summary>
        private void btnInit_Click(object sender, EventArgs e)
        {
            if (!IsInitRunning)
            {
                calibThread = SharedMethods.StartThread(InitFunctionnalTestThread, true, ref listThread, "calibrationThread");
            }
        }

        #endregion
        #region Documentation/report section

        private void btnLoadDoc_Click(object sender, EventArgs e)
        {
        }

        #endregion
        #region Document/report path section

        /// <summary>
        /// Wraps m_reportDirDialog, the dialog btnReportPathBrowse_Click shows.
        /// </summary>
        private FolderBrowserDialog ReportDirDialog
        {
            get { return m_reportDirDialog; }
            set { m_reportDirDialog = value; }
        }
        /// <summary>
        /// Opens the folder dialog at the current effective report directory. Cancelling leaves
        /// txtReportDir as it was.
        /// </summary>
        private void btnReportPathBrowse_Click(object sender, EventArgs e)
        {
            ReportDirDialog.Description = "Choose the location for new reports";
            ReportDirDialog.SelectedPath = ReportDir;
            if (ReportDirDialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen path goes through the ReportDir setter. A rooted path is stored as
                // selected, and the getter adds the trailing separator when it is read.
                ReportDir = ReportDirDialog.SelectedPath;
            }
        }

        /// <summary>
        /// Effective report directory, always ending in a separator. Text that is not rooted,
        /// including empty text, gives GetSaveStorageFolder() + "Reports\".
        /// </summary>
        private string ReportDir
        {
            get
            {
                // IsPathRooted decides between the typed path and the default. For example,
                // "reports" falls back to the storage folder, while "C:\Data" is kept.
                if (!System.IO.Path.IsPathRooted(SafeThread.GetText(txtReportDir)))
                    return (GARRALIA.SharedClasses.Helpers.General.GetSaveStorageFolder() + @"Reports\");

                // A path that already ends in a backslash or forward slash is returned unchanged.
                // For example, "C:\Data/" stays as typed.
                if (txtReportDir.Text.EndsWith("\\") || txtReportDir.Text.EndsWith("/"))
                    return SafeThread.GetText(txtReportDir);

                // Otherwise a backslash is appended, so "C:\Data" becomes "C:\Data\" and callers
                // can add a file name directly.
                return SafeThread.GetText(txtReportDir) + @"\";
            }
            // Writes only rooted paths to the text box. Any other value is replaced by the same
            // default folder the getter falls back to.
            set
            {
                if (System.IO.Path.IsPathRooted(value))
                    SafeThread.SetText(txtReportDir, value);
                else
                    SafeThread.SetText(txtReportDir, GARRALIA.SharedClasses.Helpers.General.GetSaveStorageFolder() + @"Reports\");
            }
        }
        #endregion

        #region Extranet

        /// <summary>
        /// Opens the Extranet page for the current device. The equipment id only picks the log
        /// message; the URL opened is whatever GetDeviceUrl returned for that id.
        /// </summary>
        private void lnkExtranetDevices_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Declared before the try so the catch can include the URL in its message. If
            // GetDeviceUrl itself throws, it still holds its initial value.
            string webRequest = string.Empty;
            try
            {
                webRequest = m_Extranet.GetDeviceUrl(m_garralia270devInfoExtranet.p_ExtranetEquipmentId);
                // An id of 0 or more logs "Navigating to" at INFO. A negative id logs a WARN line,
                // but the same URL is still opened.
                if (m_garralia270devInfoExtranet.p_ExtranetEquipmentId >= 0)
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Navigating to " + webRequest, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false);
                else
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Device not found on GARRALIA Extranet, navigating to all devices.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false);

                // Any exception from ShellOpen.Start, or from building the URL, is caught below
                // and logged as an ERROR line with the exception message.
                XdgOpen.ShellOpen.Start(webRequest);
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Oops... could not navigate to " + webRequest + "! Maybe your firewall is blocking this?  (error: " + ex.Message + ").", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false);
            }
        }
        /// <summary>
        /// Same pattern as the device link, keyed on m_deviceAssignedCompanyIdExtranet and
        /// GetCompanyUrl. A negative id only changes the log level and text.
        /// </summary>
        private void lnkExtranetCompanies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string webRequest = string.Empty;
            try
            {
                // The company id is passed as stored. No range check comes before the URL is
                // built.
                webRequest = m_Extranet.GetCompanyUrl(m_deviceAssignedCompanyIdExtranet);
                if (m_deviceAssignedCompanyIdExtranet >= 0)
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Navigating to " + webRequest, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false);
                else
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Company not found on GARRALIA Extranet, navigating to all companies.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false);

                XdgOpen.ShellOpen.Start(webRequest);
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Oops... could not navigate to " + webRequest + "! Maybe your firewall is blocking this?  (error: " + ex.Message + ").", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false);
            }
        }
        /// <summary>
        /// Behaves the same as lnkExtranetDevices_LinkClicked: the same URL source, the same id
        /// check and the same messages.
        /// </summary>
        private void lnkExtranetDeviceAssign_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            //Start on the devices page
            string webRequest = string.Empty;
            try
            {
                // Uses the device's equipment id, not the assigned company id, to build the URL.
                webRequest = m_Extranet.GetDeviceUrl(m_garralia270devInfoExtranet.p_ExtranetEquipmentId);
                if (m_garralia270devInfoExtranet.p_ExtranetEquipmentId >= 0)
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Navigating to " + webRequest, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false);
                else
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Device not found on GARRALIA Extranet, navigating to all devices.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARN), false);

                XdgOpen.ShellOpen.Start(webRequest);
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Oops... could not navigate to " + webRequest + "! Maybe your firewall is blocking this?  (error: " + ex.Message + ").", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false);
            }
        }
        /// <summary>
        /// Opens the base Extranet address. There is no id check, so the INFO line is always
        /// written before the open.
        /// </summary>
        private void lnkGARRALIAExtranet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string webRequest = string.Empty;
            try
            {
                // GetBaseUrl is called on m_Extranet directly, as are the other link handlers,
                // rather than through the Extranet property.
                webRequest = m_Extranet.GetBaseUrl();
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Navigating to " + webRequest, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false);
                XdgOpen.ShellOpen.Start(webRequest);
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Oops... could not navigate to " + webRequest + "! Maybe your firewall is blocking this?  (error: " + ex.Message + ").", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false);
            }
        }
        #endregion

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Create a temporary file on the system and open the HOWTO file with whatever program is registered to 
            // read .pdf files

            string tempFile = System.IO.Path.Combine(GARRALIA.SharedClasses.Helpers.General.GetSaveStorageFolder(), "HOWTO.pdf");

            try
            {
                // A failed write is swallowed. The open below still runs on whatever file exists
                // at that path.
                File.WriteAllBytes(tempFile, Resources.HOWTO);
            }
            catch
            {
            }

            // ShellOpen.Start runs outside the try, so an exception from it is not caught inside
            // this handler.
            XdgOpen.ShellOpen.Start(tempFile);
        }

        /// <summary>
        /// Starts DisconnectThread as a tracked thread under the name "connectThread" and stores it
        /// in the same connectThread field ConnectThread uses.
        /// </summary>
        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            connectThread = SharedMethods.StartThread(DisconnectThread, true, ref listThread, "connectThread");
        }

        /// <summary>
        /// Looks the device up again only for a strictly positive equipment id. Zero and negative
        /// ids skip the lookup. This check is stricter than the "&gt;= 0" test in the link
        /// handlers.
        /// </summary>
        private void btnRefreshAssignmentInfo_Click(object sender, EventArgs e)
        {
            if (m_garralia270devInfoExtranet.p_ExtranetEquipmentId > 0)
                LookupDeviceInfo(m_garralia270devInfoExtranet.p_ExtranetEquipmentId);
        }

        /// <summary>
        /// Plain wrapper around m_newEquipmentNo, with no validation.
        /// </summary>
        private long NewEquipmentNo
        {
            get { return m_newEquipmentNo; }
            set { m_newEquipmentNo = value; }
        }

        /// <summary>
        /// Like each Is...Running property below, the setter stores the flag and then calls
        /// ToggleBusy. Even assigning the current value again triggers a busy-state refresh.
        /// </summary>
        private bool IsConnTestRunning
        {
            get { return m_isConnTestRunning; }
            set
            {
                m_isConnTestRunning = value;
                ToggleBusy();
            }
        }

        private bool IsFuncTestRunning
        {
            get { return m_isFuncTestRunning; }
            set
            {
                m_isFuncTestRunning = value;
                ToggleBusy();
            }
        }

        private bool IsCalibRunning
        {
            get { return m_isCalibRunning; }
            set
            {
                m_isCalibRunning = value;
                ToggleBusy();
            }
        }

        private bool IsInitCalibRunning
        {
            get { return m_isInitCalibRunning; }
            set
            {
                m_isInitCalibRunning = value;
                ToggleBusy();
            }
        }

        private bool IsInitRunning
        {
            get { return m_isInitRunning; }
            set
            {
                m_isInitRunning = value;
                ToggleBusy();
            }
        }

        private bool IsUpdateRunning
        {
            get { return m_isUpdateRunning; }
            set
            {
                m_isUpdateRunning = value;
                ToggleBusy();
            }
        }

        /// <summary>
        /// Used by the parameter-reading threads, which set it true at the start of the try and
        /// false in the finally block.
        /// </summary>
        private bool IsActionRunning
        {
            get { return m_isActionRunning; }
            set
            {
                m_isActionRunning = value;
                ToggleBusy();
            }
        }

        private bool IsSavingWritingRunning
        {
            get { return m_isSavingWritingRunning; }
            set
            {
                m_isSavingWritingRunning = value;
                ToggleBusy();
            }
        }

        /// <summary>
        /// Calibration validity in months. Only an Admin-role company can override it from
        /// tbCalibMonths; every other case yields 12.
        /// </summary>
        private int CalibrationMonthsValid
        {
            get
            {
                // Reads m_LoggedOnContact.Company on every get, so the logged-on contact and its
                // company must be set before this is used.
                if (m_LoggedOnContact.Company.CompanyRole == SDT.SharedClasses.Enums.ExtranetCompanyRole.Admin)
                {
                    int calMonths;
                    // Any integer that parses is returned as is, 0 and negatives included. For
                    // example, "24" gives 24, while "abc" or an empty box falls through to 12.
                    if (Int32.TryParse(SafeThread.GetText(tbCalibMonths), out calMonths))
                        return calMonths;
                }
                return 12;
            }
        }

        /// <summary>
        /// Plain wrapper around m_formIsClosed. Setting it has no side effects.
        /// </summary>
        public bool FormIsClosed
        {
            get
            {
                return m_formIsClosed;
            }
            set
            {
                m_formIsClosed = value;
            }
        }

        /// <summary>
        /// Lazily builds the ExtranetProxy on first read from the logged-on user's name and
        /// password, APPNAME, and the trace setting. Later reads return the same instance.
        /// </summary>
        ExtranetProxy Extranet
        {
            get
            {
                // Convert.ToBoolean accepts "True" or "False" in any case and returns false for
                // null. Any other text in the trace setting throws FormatException here.
                if (m_Extranet == null)
                    m_Extranet = new ExtranetProxy(m_LoggedOnContact.User.Username, m_LoggedOnContact.User.Password, APPNAME, Convert.ToBoolean(GARRALIA.SharedClasses.Helpers.General.GetAppSetting("Extranet.Debug.Trace.Enabled")));
                return m_Extranet;
            }
            // Assigning null makes the next get build a new proxy from the current logged-on
            // contact.
            set
            {
                m_Extranet = value;
            }
        }

        /// <summary>
        /// Read-only view of userIsGARRALIAAdmin. This partial file never assigns the field.
        /// </summary>
        public bool UserIsGarraliaAdmin
        {
            get
            {
                return userIsGARRALIAAdmin;
            }
        }

    }
}
