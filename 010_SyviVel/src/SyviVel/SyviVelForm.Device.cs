/*
 * Reads a MIDATRO calibrator over the network and prepares its record for the Extranet.
 * DeviceConnection runs the CRYShell session on a pool thread while the UI thread blocks on it. It
 * then fills a ThirdPartyDeviceInfo from the greeting and the answers, derives the firmware number
 * and the batch year and month, fetches the newest certificate, and last starts LookupDevice on
 * its own thread. ResetControls returns both the fields and the display to the not-connected
 * state, so it must clear what DeviceConnection sets. The other members give start-up hints, fetch
 * the signed-in contact, decide who may save, and drop queued mouse clicks.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using CRYShellSniff;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using MidaTro;
using SyviVel.Properties;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

namespace SyviVel
{
    // The members of SyviVelForm that its files call and the tree did not hold: the device
    // connection (read the MIDATRO, fetch its certificate, then look it up on the Extranet), the
    // reset of the controls, the start-up hints and the user's rights.
    public partial class SyviVelForm : Form
    {
        /// <summary>Key of the equipment number in the MIDATRO's greeting (key=value lines after the hardware id).</summary>
        private const string MIDATRO_SERIAL_NUMBER_KEY = "SerialNumber";

        /// <summary>
        /// Connects to the MIDATRO at the address of the settings, signs in, reads its product,
        /// firmware version, hardware id, type, equipment number and calibration date, then signs out
        /// and closes the link. The newest calibration certificate is then downloaded from the
        /// certificate server and the device is looked up on the Extranet (own thread).
        /// </summary>
        private void DeviceConnection()
        {
            // Trimmed so that spaces typed around the address reach neither the proxy nor the log
            // messages.
            string ipAddress = tbIPAddress.Text.Trim();
            // Cleared before anything can fail: the catch below returns without setting them
            // again, so a failed attempt leaves the form not connected and without a certificate.
            m_deviceConnected = false;
            m_ReportExists = false;
            m_calibReportPath = string.Empty;

            TextBoxLogger.AppendText(rtboxLog, "Connecting to the MIDATRO at " + ipAddress + "...", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
            tbConnectionInfo.Text = "Connecting to " + ipAddress + "...";
            pbConnectionInfo.Image = Resources.icoLoading;
            // The UI thread blocks in Wait below, so without this Refresh the "Connecting..." text
            // and the loading image would only be painted after the session ends.
            this.Refresh();

            // deviceInfo and calibrationDate are written inside the task and read after it; Wait
            // returns only once the task has finished, so those reads see the finished values.
            SDT.SharedClasses.ThirdPartyDeviceInfo deviceInfo = new SDT.SharedClasses.ThirdPartyDeviceInfo();
            CRYShellProxy midatro = new CRYShellProxy(new CRYShellClient());
            midatro.IPAddress = ipAddress;
            // Stays empty if the session fails before the date is read. In that case the parse
            // below fails, p_CalibratedOn is left unset, and the read info shows "-".
            string calibrationDate = string.Empty;
            try
            {
                // The CRYShell client finishes its connection on the awaiting context, so the
                // session runs on a pool thread while this (UI) thread waits for it.
                Task.Run(() =>
                {
                    OpenSession(midatro);
                    // The finally makes sure DisConnect runs whether the login is refused, a read
                    // throws, or Logout completes normally.
                    try
                    {
                        // A refused login becomes an exception inside the task; Wait wraps it in
                        // an AggregateException, and the catch unwraps it.
                        if (!midatro.Login(Properties.SyviVel.Default.Input_Login, Properties.SyviVel.Default.Input_Password))
                        {
                            throw new Exception("the MIDATRO refused the login of user '" + Properties.SyviVel.Default.Input_Login + "'.");
                        }
                        string hostInfo = midatro.GetHostInfo();
                        // An empty host info is not logged at all, rather than logged as an empty
                        // line.
                        if (hostInfo != string.Empty)
                        {
                            TextBoxLogger.AppendText(rtboxLog, hostInfo.Trim(), TextBoxLogger.GetLogColor(LogLevel.DEBUG), false, true);
                        }
                        deviceInfo.p_PcbSerialId = midatro.HardId;
                        deviceInfo.p_ThirdPartyDeviceType = DetermineDeviceType(midatro.DeviceType);
                        m_midatroFirmwareVersion = midatro.FirmwareVersion;
                        string equipmentNumber;
                        // When the greeting has no SerialNumber entry, TryGetValue leaves
                        // equipmentNumber null; the ?? on the next line turns that into an empty
                        // string.
                        midatro.Shell.ShellInfo.TryGetValue(MIDATRO_SERIAL_NUMBER_KEY, out equipmentNumber);
                        deviceInfo.p_ThirdPartyEquipmentNr = (equipmentNumber ?? string.Empty).Trim();
                        TextBoxLogger.AppendText(rtboxLog, "MIDATRO " + midatro.ProductId + " (" + midatro.DeviceType + "), firmware " + m_midatroFirmwareVersion + ", hardware id " + midatro.HardId, TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                        calibrationDate = midatro.GetCalibrationDate();
                        midatro.Logout();
                    }
                    finally
                    {
                        midatro.DisConnect();
                    }
                }).Wait();

                // This check sits outside the task but inside the try, so a missing number takes
                // the same failure path as a refused login. For example, a greeting without
                // SerialNumber logs "Connection to the MIDATRO failed: the MIDATRO did not give
                // its equipment number."
                if (deviceInfo.p_ThirdPartyEquipmentNr == string.Empty)
                {
                    throw new Exception("the MIDATRO did not give its equipment number.");
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown inside the task reach this catch wrapped in an
                // AggregateException, so its inner message is shown; the exception thrown above is
                // not wrapped and keeps its own message.
                string message = ex is AggregateException ? ex.InnerException.Message : ex.Message;
                TextBoxLogger.AppendText(rtboxLog, "Connection to the MIDATRO failed: " + message, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                tbConnectionInfo.Text = "Connection to " + ipAddress + " failed";
                pbConnectionInfo.Image = Resources.status_unchecked;
                picComDevicePC.Image = Resources.error;
                ConnectionFailed();
                return;
            }

            deviceInfo.p_FirmwareVersionNo = ParseFirmwareVersionToInt(m_midatroFirmwareVersion);
            deviceInfo.p_BatchYear = GetBatchYearFromEquipmentNumber(deviceInfo.p_ThirdPartyEquipmentNr);
            // Only the month is guarded: when it cannot be parsed, a warning is logged and
            // p_BatchMonth keeps its default, and the read still counts as a success.
            try
            {
                deviceInfo.p_BatchMonth = GetBatchMonthFromEquipmentNumber(deviceInfo.p_ThirdPartyEquipmentNr);
            }
            catch (Exception)
            {
                TextBoxLogger.AppendText(rtboxLog, "The batch month could not be read from the equipment number " + deviceInfo.p_ThirdPartyEquipmentNr + ".", TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
            }
            DateTime calibratedOn;
            // The invariant culture makes the device's date text parse the same way whatever the
            // PC's regional settings; a date that does not parse just leaves p_CalibratedOn unset.
            if (DateTime.TryParse(calibrationDate, CultureInfo.InvariantCulture, DateTimeStyles.None, out calibratedOn))
            {
                deviceInfo.p_CalibratedOn = calibratedOn;
            }
            // Published only after every field is filled and only on success, so LookupDevice,
            // started at the end, sees a complete record.
            m_thirdPartyDeviceInfo = deviceInfo;
            m_deviceConnected = true;

            tbConnectionInfo.Text = "Connected to the MIDATRO " + midatro.DeviceType + " at " + ipAddress;
            pbConnectionInfo.Image = Resources.status_checked;
            picComDevicePC.Image = Resources.success;
            // Any type other than 2620, 2623 or 2624 gets the no-connection-test image.
            pictureBoxTestConnection.Image = midatro.DeviceType == CRYDeviceType.CRY2620 ? Resources.CRY2620ConnectionTest
                : midatro.DeviceType == CRYDeviceType.CRY2623 ? Resources.CRY2623ConnectionTest
                : midatro.DeviceType == CRYDeviceType.CRY2624 ? Resources.CRY2624ConnectionTest
                : Resources.MIDATRONoConnectionTest;
            tbReadingInfo.Text = "Equipment " + deviceInfo.p_ThirdPartyEquipmentNr + ", firmware " + m_midatroFirmwareVersion + ", calibration date " + (calibrationDate == string.Empty ? "-" : calibrationDate);
            pbReadingInfo.Image = Resources.status_checked;

            // The certificate date (the newest file's) replaces the device's calibration date.
            tbReadingReportInfo.Text = "Downloading the calibration certificate...";
            // Refresh again, because Result below blocks the UI thread until the download
            // finishes.
            pbReadingReportInfo.Image = Resources.icoLoading;
            this.Refresh();
            // Copied into a local so the lambda captures a plain string rather than reading
            // deviceInfo from the pool thread.
            string eqNo = deviceInfo.p_ThirdPartyEquipmentNr;
            // DownloadReport's bool becomes m_ReportExists. On true, m_calibReportPath is shown as
            // the certificate's file, so DownloadReport has to have set it; on false the path is
            // emptied below so no stale value remains.
            m_ReportExists = Task.Run(() => DownloadReport(eqNo)).Result;
            if (m_ReportExists)
            {
                tbReadingReportInfo.Text = "Calibration certificate " + Path.GetFileName(m_calibReportPath);
                pbReadingReportInfo.Image = Resources.status_checked;
                TextBoxLogger.AppendText(rtboxLog, "Calibration certificate downloaded to " + m_calibReportPath, TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
            }
            else
            {
                m_calibReportPath = string.Empty;
                tbReadingReportInfo.Text = "No calibration certificate found";
                pbReadingReportInfo.Image = Resources.status_unchecked;
            }

            labelDeviceConnectedStatus.Text = "MIDATRO " + eqNo + " connected";
            pbDeviceConnectedStatus.Image = Resources.status_checked;
            tableLayoutEquipmentInfo.Visible = true;
            // Tab 1 is selected by index; a reset goes back to tab 0.
            ultraTabControlCenter.Tabs[1].Selected = true;
            TextBoxLogger.AppendText(rtboxLog, "MIDATRO " + eqNo + " read", TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);

            // The Extranet lookup runs on its own thread, kept in m_listThreads under
            // "connectThread", so this method returns while the lookup is still working.
            m_connectionThread = SharedMethods.StartThread(new ThreadStart(LookupDevice), true, ref m_listThreads, "connectThread");
        }

        /// <summary>Opens the CRYShell link and waits for the device's greeting (product, version, hardware id, type).</summary>
        private static void OpenSession(CRYShellProxy midatro)
        {
            // Only the first error text is kept, because the handler below ignores later errors
            // once error is set.
            string error = null;
            ManualResetEvent greeted = new ManualResetEvent(false);
            // Both handlers are attached before Connect, so a greeting or an error that arrives at
            // once cannot be missed. Either one sets greeted, so a failure ends the wait early
            // instead of using up the full 5 seconds.
            midatro.Shell.Connected += (s, e) => greeted.Set();
            midatro.Shell.ErrorOccurred += (s, e) => { if (error == null) error = e.ErrorText; greeted.Set(); };
            midatro.Connect();
            // Two limits apply: up to 5000 ms for the greeting or an error, then up to 1000 ms for
            // IsConnected. The || stops at a timeout, so no connection check follows it. No answer
            // at all throws "no answer from <address>."; an error event ends the wait, IsConnected
            // stays false, and the error's own text is thrown.
            if (!greeted.WaitOne(5000) || !SpinWait.SpinUntil(() => midatro.IsConnected, 1000))
            {
                throw new Exception(error ?? "no answer from " + midatro.IPAddress + ".");
            }
        }

        /// <summary>
        /// Returns the form to its not-connected state: device, Extranet and certificate fields are
        /// emptied first, then every status pair, the equipment boxes and the Extranet view, and
        /// the buttons are disabled.
        /// </summary>
        private void ResetControls()
        {
            m_deviceConnected = false;
            m_deviceRegistered = false;
            m_thirdPartyDeviceInfo = null;
            m_ThirdPartyDeviceInfoExtranet = null;
            m_deviceInfoExtranetResponse = null;
            m_ReportExists = false;
            m_calibReportPath = string.Empty;
            m_midatroFirmwareVersion = string.Empty;

            tbConnectionInfo.Text = "Not connected";
            tbReadingInfo.Text = "Device not read";
            tbReadingReportInfo.Text = "No calibration certificate";
            pictureBoxTestConnection.Image = Resources.MIDATRONoConnectionTest;
            picComDevicePC.Image = Resources.error;
            // The Extranet link does not depend on the device, so it keeps showing success while a
            // contact is logged on.
            picComPCWWW.Image = m_loggedOnContact != null ? Resources.success : Resources.error;
            labelDeviceConnectedStatus.Text = DEVICE_NOT_CONNECTED_TEXT;
            pbDeviceConnectedStatus.Image = Resources.status_unchecked;

            tableLayoutEquipmentInfo.Visible = false;
            // The Extranet boxes are not in this list; the ClearExtranetInfo call below covers
            // them.
            foreach (TextBoxBase tb in new TextBoxBase[] { tbTPEqNo, tbPcbSerialId, tbIssue, tbBatchNo, tbBatchMonth, tbBatchYear,
                tbDeviceType, tbFirmware, tbDeviceCalibDate, tbAssignedCompanyID, tbDealerPoNo, tbSDTOrderNo, tbDeviceComment })
            {
                tb.Text = string.Empty;
            }
            cbDemo.Checked = false;
            ultraTabControlCenter.Tabs[0].Selected = true;
            ClearExtranetInfo();
            EnableButtons(false);
        }

        /// <summary>
        /// Writes the operating steps into the log, using the address currently in tbIPAddress,
        /// plus the signed-in contact when there is one.
        /// </summary>
        private void LogStartupMessage()
        {
            TextBoxLogger.AppendText(rtboxLog, "How to proceed:", TextBoxLogger.GetLogColor(LogLevel.Tip), true, false);
            TextBoxLogger.AppendText(rtboxLog, " 1. Connect the MIDATRO calibrator to the network of this PC (address " + tbIPAddress.Text + ")", TextBoxLogger.GetLogColor(LogLevel.Tip), false, false);
            TextBoxLogger.AppendText(rtboxLog, " 2. Click on Connect: the calibrator is read and looked up on the GARRALIA Extranet", TextBoxLogger.GetLogColor(LogLevel.Tip), false, false);
            TextBoxLogger.AppendText(rtboxLog, " 3. Complete the device information and save it on the Extranet", TextBoxLogger.GetLogColor(LogLevel.Tip), false, false);
            if (m_loggedOnContact != null)
            {
                TextBoxLogger.AppendText(rtboxLog, "Logged on as " + m_loggedOnContact.FullNameWithCompany, TextBoxLogger.GetLogColor(LogLevel.INFO), false, false);
            }
        }

        /// <summary>The signed-in user's contact (group, company) from the Extranet; null when it is not found.</summary>
        private GARRALIA.SharedClasses.ExtranetContact LookupContactInfo()
        {
            // Any status other than OK logs the Extranet's message and returns null.
            GARRALIA.SharedClasses.ExtranetResponse response = m_extranet.LookupContact(true);
            if (response.status != GARRALIA.SharedClasses.ExtranetResponse.Status.OK)
            {
                TextBoxLogger.AppendText(rtboxLog, "Could not find contact info on GARRALIA Extranet. Message: " + response.message, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                return null;
            }
            // On OK this gives the first object when it is an ExtranetContact; an empty list or an
            // object of another type gives null.
            return response.objects.FirstOrDefault() as GARRALIA.SharedClasses.ExtranetContact;
        }

        /// <summary>Only GARRALIA administrators and internal users may register devices.</summary>
        private bool UserCanSave()
        {
            // A null contact gives false before User is touched; being an administrator or an
            // internal user is enough on its own.
            return m_loggedOnContact != null
                && (isGARRALIAAdminUser() || m_loggedOnContact.User.UserGroup == ExtranetUserGroup.GARRALIA_Internal_Users);
        }

        private bool isGARRALIAAdminUser()
        {
            return m_loggedOnContact != null && m_loggedOnContact.User.UserGroup == ExtranetUserGroup.GarraliaAdmin;
        }

        [DllImport("user32.dll")]
        private static extern bool PeekMessage(out NativeMessage lpMsg, IntPtr hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

        /// <summary>Drops the mouse clicks queued while the form was busy (Windows only; elsewhere nothing to do).</summary>
        private void FlushMouseMessages()
        {
            // The filter 0x200 to 0x20D covers the Win32 mouse messages, and the last argument 1
            // is PM_REMOVE. Each call therefore removes one queued mouse message for any window of
            // this thread (hWnd zero), and the loop stops when none are left.
            try
            {
                NativeMessage msg;
                while (PeekMessage(out msg, IntPtr.Zero, 0x200, 0x20D, 1)) ;
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }
    }
}
