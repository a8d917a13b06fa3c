/*
 * Drives an SDT device through initial calibration, dynamic firmware update, FPGA and key upload,
 * reboot following and sensor checks, and keeps the form's buttons, tabs and equipment-number
 * display in step with that work. Each long operation sets an Is…Running flag. ToggleBusy folds
 * those flags into isBusy and isCalibOrActionRunning, which then gate the buttons and the
 * equipment-number text. Device calls go through m_sdt270_calib at m_sdt270_ipaddress. Progress
 * and errors are written to txtLogBox, and most UI changes go through SafeThread so they can be
 * made from a worker thread. Logon must run first, because the button and tab logic reads
 * m_LoggedOnContact.
 */
using Infragistics.Win.UltraWinTabControl;
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Helpers;

using MisaRel.Communication.SDT270;

using SharedFormsClasses.Controls;

using SingletonLogger;

using System;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using Logger = SingletonLogger.Logger;
using SDT270KeyUpload;
using LogLevel = GARRALIA.SharedClasses.Enums.LogLevel;
using ExtranetUserGroup = GARRALIA.SharedClasses.Enums.ExtranetUserGroup;
using DeviceType = GARRALIA.SharedClasses.Enums.DeviceType;
using CalibrationData = GARRALIA.SharedClasses.CalibrationData;
using DeviceFamilyType = GARRALIA.SharedClasses.Enums.DeviceFamilyType;

namespace MisaRel.Forms
{
    public partial class ObmeRexForm : Form
    {
        #region Private Operations

        #region Initial Calibration

        /// <summary>
        /// Runs the full initial calibration: an init or device detection, then calibration, then a
        /// functional test, ending with a log line, a sound and a log mail. If the first step
        /// reports no action, nothing else runs, and no result, mail or detach dialog follows.
        /// </summary>
        private void StartInitCalibration(bool _doInit)
        {
            this.IsInitCalibRunning = true;

            try
            {
            bool actionPerformed;
            // Only a DIRECT company with _doInit set gets the full StartInit; every other case,
            // including _doInit false for a DIRECT user, only detects the device.
            if (_doInit && m_LoggedOnContact.Company.CompanyRole == ExtranetCompanyRole.DIRECT)       // Direct user
                actionPerformed = StartInit(false);
            else																	// Company or SDT Administrator (used by support-engineers)
                actionPerformed = DetectDevice(false, false);

            if (actionPerformed)
            {
                // The certificate validity counts from the current local time, so with
                // CalibrationMonthsValid = 12 a run today yields a date one year from now.
                DateTime dateValidUntil = DateTime.Now.AddMonths(this.CalibrationMonthsValid);
                // The functional test only runs after a successful calibration, and it writes into
                // the report path held by m_newVerificationReport.
                bool doneCalibration = this.StartCalibration(dateValidUntil, false, false, false, true, _doInit);

                if (doneCalibration)
                {
                    // Do Functional test
                    bool doneFdt = this.StartFunctionalTest(true, chkDocOpen.Checked, false, true, false, true, true, false, _doInit, this.m_newVerificationReport.ReportDocPath);
                    if (doneFdt)
                    {
                        this.PlaySound(LogLevel.INFO);
                        Logger.TextBoxLogger.AppendText(this.txtLogBox, "Initial calibration completed successfully.", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO));
                    }
                    else
                    {
                        Logger.TextBoxLogger.AppendText(this.txtLogBox, "Initial calibration failed: functional test was not successful!", Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR));
                        this.PlaySound(LogLevel.ERROR);
                    }
                }
                else
                {
                    Logger.TextBoxLogger.AppendText(this.txtLogBox, "Initial calibration failed: calibration was not successful!", Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR));
                    this.PlaySound(LogLevel.ERROR);
                }

                // The log mail is sent whether calibration or the functional test passed or
                // failed, as long as the first step performed an action.
                this.SendLogMail("InitCalibration");

                // Show dialog to detach sdt and report file
                this.LogCanDetach();
            }

            }
            finally
            {
                // This is in a finally block, so IsInitCalibRunning is reset even if any step throws.
                this.IsInitCalibRunning = false;
            }
        }

        #endregion

        #region Startup - Logon

        /// <summary>
        /// Loads the logged-on contact and adapts the form to them; any exception, including from
        /// the lookup, is only logged, and the form stays in whatever state it had reached.
        /// </summary>
        private void Logon()
        {
            try
            {
                // m_LoggedOnContact is assigned before m_loggedOn, so a failed lookup leaves both
                // as they were.
                this.m_LoggedOnContact = LookupContactInfo();
                this.m_loggedOn = true;

                // Check for jpg file
                string jpgFile = Path.Combine(General.GetSignaturesFolder(), (this.m_LoggedOnContact.Id.ToString() + ".jpg"));
                // The signature file is expected as "<contact Id>.jpg" in the signatures folder,
                // for example "42.jpg" for contact Id 42; a missing file only produces a hint, not
                // an error.
                if (!File.Exists(jpgFile))
                    Logger.TextBoxLogger.AppendText(this.txtLogBox, "HINT: " + System.Environment.NewLine +
                        "If you want calibration certificates to be signed automatically:" + System.Environment.NewLine +
                        "- scan your signature into a JPG file called \"" + Path.GetFileName(jpgFile) + "\"" + System.Environment.NewLine +
                        "- and put it in directory \"" + Path.GetDirectoryName(jpgFile) + "\"" + System.Environment.NewLine,
                        Logger.TextBoxLogger.GetLogColor(LogLevel.INFO));

                Logger.TextBoxLogger.AppendText(this.txtLogBox, "Lookup contact info", Logger.TextBoxLogger.GetLogColor(LogLevel.AUDIT));
                Logger.TextBoxLogger.AppendText(this.txtLogBox, "Welcome, " + this.m_LoggedOnContact.FullName + ".", Logger.TextBoxLogger.GetLogColor(LogLevel.AUDIT));
                Logger.TextBoxLogger.AppendText(this.txtLogBox, String.Empty, Logger.TextBoxLogger.GetLogColor(LogLevel.AUDIT), false);

                // The window title becomes APPNAME followed by the contact's full name in
                // brackets.
                this.Text = this.APPNAME + " [" + this.m_LoggedOnContact.FullName + "]";

                // Order information should be entered by company users
                if ((m_LoggedOnContact.Company.CompanyRole == ExtranetCompanyRole.SUPPLIER ||
                    m_LoggedOnContact.Company.CompanyRole == ExtranetCompanyRole.RESELL) &&
                    (m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.COMPANYADMIN || 
                    m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.INVOICEMANAGER ||
                    m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.SUPPORTENGINEER))
                {
                    // This method only ever shows the order group box, for supplier or reseller
                    // companies whose user is a company admin, invoice manager or support
                    // engineer; it never hides it here.
                    gbOrderInfo.Visible = true;
                }

                // Pressing Enter in the form now triggers the initial calibration button.
                this.AcceptButton = btnInitCalibrate;
                // Activate tbEquipmentNo
                SafeThread.InvokeMethod(this, this.ActivateTxtEquipmentNo, m_formIsClosed);

                btnConnect.Visible = true;
            }
            catch (Exception ex)
            {
                Logger.TextBoxLogger.AppendText(this.txtLogBox, ex.Message, Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR));
            }
        }

        /// <summary>
        /// Moves focus to the end of the equipment-number box, but only for an SDT admin and only
        /// when the box is editable.
        /// </summary>
        private void ActivateTxtEquipmentNo()
        {
            // Activate tbEquipmentNo
            if (!this.tbEqNr.ReadOnly && userIsSDTAdmin)
            {
                this.ActiveControl = this.tbEqNr;
                tbEqNr.Select(this.tbEqNr.Text.Length, 0);
                tbEqNr.Focus();
            }
        }

        #region Toggle Busy

        /// <summary>
        /// Recomputes the busy state from every running flag and pushes it to the UI. It has to be
        /// called after any Is…Running flag changes, or the buttons stay in their old state.
        /// </summary>
        private void ToggleBusy()
        {
            // Check if all methods are stopped
            this.isBusy = (this.IsConnTestRunning || this.IsInitRunning || this.IsFuncTestRunning
                || this.IsCalibRunning || this.IsUpdateRunning || this.IsInitCalibRunning
                || this.IsSavingWritingRunning || this.IsActionRunning);

            // isCalibOrActionRunning is a narrower set than isBusy: it leaves out connection
            // tests, updates and saving, and SetTxtLblEquipmentNo uses it to decide whether the
            // equipment-number text box may be overwritten.
            this.isCalibOrActionRunning = (this.IsCalibRunning || this.IsInitCalibRunning ||
                                            this.IsFuncTestRunning || this.IsInitRunning || this.IsActionRunning);

            // IF busy -> false; ELSE -> true
            this.EnableDisplay(!this.isBusy);
            this.SetTabStatus();
        }

        #endregion

        /// <summary>
        /// Shows or hides the calibration and equipment-info panels and tabs together, driven only
        /// by statusSDT270; it reads the contact's user group, so it needs a prior successful
        /// Logon.
        /// </summary>
        private void SetTabStatus()
        {
            ExtranetUserGroup userGroup = this.m_LoggedOnContact.User.UserGroup;

            SafeThread.SetVisibility(tableLayoutPanelCalibration, statusSDT270);					        // Calibration
            SafeThread.SetTabVisibility(ultraTabPageControlCalibration, statusSDT270);
            SafeThread.SetVisibility(tableLayoutEquipInfo, statusSDT270);					                // Info
            SafeThread.SetTabVisibility(ultraTabPageControlEquipmentInfo, statusSDT270);
        }

        /// <summary>
        /// Selecting a hidden tab is skipped, so callers can request a tab without checking its
        /// visibility first.
        /// </summary>
        private void SetSelectedTab(UltraTabPageControl ultraTabPage)
        {
            if (ultraTabPage.Tab.Visible)
                SafeThread.SetSelectedTab(this.ultraTabControlCenter, ultraTabPage.Tab);
        }

        /// <summary>
        /// A disabled display also shows the wait cursor, and the init and order group boxes follow
        /// the same enabled state.
        /// </summary>
        private void EnableDisplay(bool status)
        {
            this.EnableButtons(status);
            SafeThread.SetCursor(this, status ? Cursors.Default : Cursors.WaitCursor);
            this.EnableGbInitDevice(status);
        }

        /// <summary>
        /// These buttons depend only on the busy state; the device-dependent ones are handled in
        /// ManageCalibrationButton.
        /// </summary>
        private void EnableButtons(bool status)
        {
            SafeThread.SetEnability(this.btnDisconnect, status);
            SafeThread.SetEnability(this.lnkSDTExtranet, status);
            SafeThread.SetEnability(this.btnIdForm, status);														                    // form stuff
            SafeThread.SetEnability(this.btnScan, status);
            SafeThread.SetEnability(this.btnConnect, status);																	        // header

            SafeThread.SetEnability(this.lnkExtranetCompanies, status);
            SafeThread.SetEnability(this.lnkExtranetDevices, status);
            SafeThread.SetEnability(this.btnRefreshAssignmentInfo, status);
            SafeThread.SetEnability(this.btnRefreshDeviceInfo, status);
            SafeThread.SetEnability(this.btnReportPathBrowse, status);
            // btnVerifFuncTest is enabled here from status alone, but ManageCalibrationButton
            // below sets it again with the device conditions, and that later call is the one that
            // holds.
            SafeThread.SetEnability(this.btnVerifFuncTest, status);	// Information

            SafeThread.SetEnability(this.btnShowAdvancedFormCalib, status);											                    // Calibration

            this.ManageCalibrationButton(status);
        }

        /// <summary>
        /// Enables each device action only when the UI is idle and the device prerequisites hold.
        /// The non-short-circuit &amp; on bool gives the same truth value as &amp;&amp;.
        /// </summary>
        private void ManageCalibrationButton(bool status)
        {
            // The three init buttons need the SDT and sinus tester online, a registered PCB and
            // the SDT linked to the tester, but not a registered SDT, because initialisation comes
            // before registration.
            SafeThread.SetEnability(btnInitSaveAndCalib, status & (
                                   this.statusSDT270
                                && this.statusSinutest
                                && this.pcbRegistered
                                && this.SDT270ConnectedToSinutest
                                ));

            SafeThread.SetEnability(btnInitCalibrate, status & (
                            this.statusSDT270
                            && this.statusSinutest
                            && this.pcbRegistered
                            && this.SDT270ConnectedToSinutest
                            ));

            SafeThread.SetEnability(btnInit, status & (
                this.statusSDT270
                && this.statusSinutest
                && this.pcbRegistered
                && this.SDT270ConnectedToSinutest
                ));

            // Calibration and both functional-test buttons additionally require
            // sdt270IsRegistered.
            SafeThread.SetEnability(this.btnCalibration, (
                this.statusSinutest
                && this.statusSDT270
                && this.pcbRegistered
                && this.sdt270IsRegistered
                && this.SDT270ConnectedToSinutest)
                & status);

            SafeThread.SetEnability(this.btnFunctionalTest, (
                this.statusSinutest
                && this.statusSDT270
                && this.pcbRegistered
                && this.sdt270IsRegistered
                && this.SDT270ConnectedToSinutest)
                & status);

            SafeThread.SetEnability(this.btnVerifFuncTest, (
                this.statusSinutest
                && this.statusSDT270
                && this.pcbRegistered
                && this.sdt270IsRegistered
                && this.SDT270ConnectedToSinutest)
                & status);

            // Saving the init data needs only an online SDT and a registered PCB, so it stays
            // available when the sinus tester is absent.
            SafeThread.SetEnability(this.btnInitSaveDevice, (
                this.statusSDT270
                && this.pcbRegistered) 
                & status);

            // The advanced form gets three separate flags: device ready and registered, tester
            // online, and SDT-to-tester link, each already ANDed with the idle state.
            this.advActForm.EnableButton(status && this.statusSDT270
                                        && (this.pcbRegistered && this.sdt270IsRegistered),
                                        status && this.statusSinutest,
                                        status && SDT270ConnectedToSinutest);
        }

        private void EnableGbInitDevice(bool status)
        {
            SafeThread.SetEnability(gbInitInfo, status);
            SafeThread.SetEnability(gbOrderInfo, status);
        }

        #endregion

        #region Startup - Update

        /// <summary>
        /// Perfroms an update of the device
        /// </summary>
        /// <param name="_doInit">forces init-update for SDT210</param>
        /// <returns></returns>
        private bool StartDynamicUpdate(bool _doInit, bool _isManualUpdate)
        {
            // The method returns true on every path that gets through the try block, and any
            // failure is rethrown, so callers never receive false.
            bool isSuccessfull = false;

            try
            {
                this.IsUpdateRunning = true;

                // When the dynamic-update step is unchecked, nothing is sent to the device and the
                // method still returns true.
                if (this.advActForm.chkBoxStepsDynamicUpdate.Checked)	// Checked on calibration permisions, not the checkox itself
                {
                    // Ensure the PCB ID obtained form the SDT is correct, not really neccessary but no problem either
                    this.m_sdt270devInfo.p_PcbId = this.m_Extranet.getPCBIDFromExtranet(this.m_sdt270devInfo.p_PcbSerialId);

                    // The update only runs when forced or when this PCB ID differs from the last
                    // one updated, so repeated actions on the same device skip it. m_sdt270devInfo
                    // is dereferenced just above this null check.
                    if (this.advActForm.chkBoxStepsForceUpdate.Checked || this.m_sdt270devInfo == null || (this.m_updatedPcbId != this.m_sdt270devInfo.p_PcbId))
                    {
                        // Example: a manual update (_isManualUpdate true) with the manual-force
                        // box checked gives doInit true and doForceUpdate true, even when _doInit
                        // is false.
                        bool doInit = (_doInit || (_isManualUpdate && this.advActForm.chkBoxManualForceUpdate.Checked));
                        // A non-manual call ignores the manual-force box, so only the steps
                        // force-update box can force it.
                        bool doForceUpdate = this.advActForm.chkBoxStepsForceUpdate.Checked || (_isManualUpdate && this.advActForm.chkBoxManualForceUpdate.Checked);

                        Logger.TextBoxLogger.AppendText(this.txtLogBox, "DynamicUpdate started. This will update the device with the latest firm- & software.", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO));

                        updater.SetDeviceInfo2xxOr340(this.m_sdt270devInfo);

                        updater.p_DelegateUpdateStatus += LogProgress;
                        updater.Online.p_DelegateShowModalMessageBox += ShowModalMessageBoxUpdater;
                        updater.Online.Environment = this.m_environment;
                        updater.Online.DisableUsbOnReboot = true;
                        updater.Online.ShowMessageBoxes = false;

                        updater.Online.ForceUpdate = doForceUpdate;
                        updater.Online.ForceUpdateDb = false;
                        // Only an init update sets a DB version range of 0 to 6; otherwise the
                        // range keeps whatever the updater already held.
                        if (doInit)
                            updater.Online.ForceUpdateDbIfVersionBetween = new SDT.SharedClasses.Range(0, 6);
                        updater.Online.UpdateDb = doInit;
                        // An init update writes the DB without asking, while a normal update asks
                        // for confirmation, because ConfirmDbUpdate is always the inverse of
                        // UpdateDb.
                        updater.Online.ConfirmDbUpdate = !doInit;
                        updater.Online.EnableUpdateImageFtpCaching = true;

                        updater.Online.IgnoreInvalidLicense = true;
                        updater.Online.p_DelegateUpdateStatus = LogProgress;

                        updater.Online.ChangeForceUpdate(doForceUpdate);

                        // The return value says whether the device will reboot. Errors are not
                        // thrown by this call but left in Online.Exception, which the next line
                        // turns into a real throw.
                        bool deviceWillRestart = updater.Online.UpdateDevice(this.APPVERSION, DeviceFamilyType.SDT2xx);

                        // Throw exception within this method, so that it can be handled in StartResultAction method
                        if (updater.Online.Exception != null) { throw updater.Online.Exception; }

                        // Store the PCB ID in order to see if we need to do an update for the next device
                        if (this.m_sdt270devInfo != null)
                            this.m_updatedPcbId = this.m_sdt270devInfo.p_PcbId;

                        if (deviceWillRestart)
                            this.FollowReboot(_isManualUpdate);
                    }
                    else
                    {
                        Logger.TextBoxLogger.AppendText(this.txtLogBox, "Device update skipped (check already performed during previous action).", 
                                                                Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), true);
                    }
                }

                // Reached both after an update and after a skip, so a skipped update counts as
                // success.
                isSuccessfull = true;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, and IsUpdateRunning is
                // reset before this throws.
                this.IsUpdateRunning = false;
                throw new Exception("Could not update the device (error=" + ex.Message + ")", ex);
            }

            // The flag is reset here on the success path and in the catch block on failure, so it
            // never stays set after this method.
            this.IsUpdateRunning = false;
            return isSuccessfull;
        }

        /// <summary>
        /// Blocks until a rebooted device answers again, logging "." per failed ping and "-" per
        /// exception, then " OK". For a non-manual update it also reconnects and re-enables analog
        /// mode. The calibration log delegates are detached for the wait and reattached afterwards,
        /// but only those that were attached before.
        /// </summary>
        private void FollowReboot(bool _isManualUpdate)
        {
            Logger.TextBoxLogger.AppendText(this.txtLogBox, "SDT2xx is rebooting. You may have to power on the device manually. ", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO));
            this.LogAppend("Please wait...", LogLevel.INFO);

            // Remove logging during connection
            // Log mesage will be for checking local ip with reserved IP of gateway. pushes on boot start
            bool hadDelegateLog = this.m_sdt270_calib != null && this.m_sdt270_calib.m_DelegateLog != null;
            // Unsubscribing keeps connection chatter during the reboot out of the log box.
            if (hadDelegateLog)
                this.m_sdt270_calib.m_DelegateLog -= Log;

            bool hadDelegateLogLevel = this.m_sdt270_calib != null && this.m_sdt270_calib.m_DelegateLogLevel != null;
            if (hadDelegateLogLevel)
                this.m_sdt270_calib.m_DelegateLogLevel -= Log;

            bool sdt270IsPingable = false;
            bool sdt270IsReady = false;
            bool sdt270IsConnected = false;

            // Wait a little, so we're sure the device is actually rebooted and we don't take the success
            // from the ping before it went down.
            Thread.Sleep(3000);

            // while the device is down 
            int counter = 1;
            // This loop has no retry limit: it only ends once the device answers a ping and, for a
            // non-manual update, reconnects and enters analog mode. Any exception logs "-" and
            // retries after the same 3 s pause as a failed ping.
            while (true)
            {
                // Refreshes the log box on each pass, because the loop runs on the calling thread
                // and blocks normal painting.
                SafeThread.InvokeMethod(this.txtLogBox, this.Update);

                try
                {
                    if (!sdt270IsReady)
                    {
                        // if the device is not pingable, see if it is down yet (ping fails
                        if (!sdt270IsPingable)
                        {
                            // USB is toggled on before each ping attempt while the device is not
                            // yet reachable.
                            CyriRia.Connection.ToggleUSB(true);

                            // Once a ping succeeds, sdt270IsPingable stays true, so a later
                            // exception in reconnecting retries the connection without pinging
                            // again.
                            sdt270IsPingable = (General.Ping(this.m_sdt270_ipaddress).Status == IPStatus.Success);
                            if (sdt270IsPingable)
                            {
                                // After the first successful ping, the UI is pumped and the loop
                                // waits 5 s before attempting the connection.
                                Application.DoEvents();
                                Thread.Sleep(5000);
                            }
                        }

                        // Each failed ping costs about 3 s plus the ping time before the next try.
                        if (!sdt270IsPingable)
                        {
                            this.LogAppend(".", LogLevel.INFO);
                            counter = counter + 1;
                            Application.DoEvents();
                            Thread.Sleep(3000);
                            continue;	// device does not respond, so retry
                        }
                        else if (!sdt270IsConnected)
                        {
                            // Re-connect to SDT to make sure the standard ip-address is used etc.
                            if (!_isManualUpdate)
                                this.m_sdt270_calib.SetupSDT270Connection(ref this.m_sdt270devInfo, true);	// device is pingaable, so retry connection

                            // For a manual update no reconnection happens, but the flag is still
                            // set so the next step is reached.
                            sdt270IsConnected = true;
                        }


                        // SDT270 is now up AND connected
                        if (!_isManualUpdate)
                            this.m_sdt270_calib.SetupAnalogMode(true);

                        // Setting this before the OK log means a later pass would skip straight to
                        // OK, although the break ends the loop first.
                        sdt270IsReady = true;
                    }

                    // Logged on the same line as the preceding dots, then the line is ended.
                    this.LogAppend(" OK" + System.Environment.NewLine, LogLevel.INFO);
                    SafeThread.InvokeMethod(this.txtLogBox, this.Update);
                    break;
                }
                catch (Exception)
                {
                    // Exceptions from reconnecting or from analog mode land here and the loop
                    // tries again after 3 s.
                    this.LogAppend("-", LogLevel.INFO);
                    Thread.Sleep(3000);
                }
            }

            // Add logging after connection
            if (hadDelegateLog && this.m_sdt270_calib != null)
                this.m_sdt270_calib.m_DelegateLog += Log;

            if (hadDelegateLogLevel && this.m_sdt270_calib != null)
                this.m_sdt270_calib.m_DelegateLogLevel += Log;
        }

        #endregion

        #region Startup - Init Device

        /// <summary>
        /// Writes the PC's current local time to the device; a failure is only logged and never
        /// reaches the caller.
        /// </summary>
        private void SetSDT270DateTime()
        {
            try
            {
                this.m_sdt270_calib.WriteDateTime(DateTime.Now);
                Logger.TextBoxLogger.AppendText(this.txtLogBox, "Date & time synchronized successfully.", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO));
            }
            catch (Exception ex)
            {
                Logger.TextBoxLogger.AppendText(this.txtLogBox, ex.Message, Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR));
            }
        }

        #endregion

        #region Startup - Write Id to Pcb

        /// <summary>
        /// Uploads the new hardware to the device
        /// </summary>
        /// <param name="fpgaFile">the fpga image</param>
        private void UploadFpga(byte[] fpgaFile, bool followReboot)
        {
            // fileOk only becomes true after a successful upload and copy, and it alone decides
            // whether the device is restarted.
            bool fileOk = false;
            string tmpDirectory = Path.Combine(General.GetSaveStorageFolder(null), "fpga");
            string directory = "/uboot/";
            string sdt270File = "sdt270.bit";
            string sdt270UpdateFile = "sdt270.bit.update";
            string sdt270NewFile = "sdt270.bit";

            CyriRia.GARRALIA270SocketControl.Synchronisation.TransferForm transferForm;

            // unpack
            try
            {
                // create directory if it does not exists
                if (!Directory.Exists(tmpDirectory))
                    Directory.CreateDirectory(tmpDirectory);

                // tmpDirectory is reused here as the full file path "…/fpga/sdt270.bit", and the
                // image is written over any earlier file there.
                tmpDirectory = Path.Combine(tmpDirectory, sdt270File);
                File.WriteAllBytes(tmpDirectory, fpgaFile);
            }
            catch (Exception ex)
            {
                // An unpack failure is thrown before the transfer form exists, so nothing is left
                // to close; the original exception is kept only through its message.
                throw new Exception("FPGA image could not be unpacked from the embedded resources (error = " + ex.Message + ")");
            }

            // The transfer form is created once and reused across all upload attempts.
            transferForm = new CyriRia.GARRALIA270SocketControl.Synchronisation.TransferForm(this, this.m_sdt270_ipaddress, true, false);

            // upload
            try
            {
                // count starts at 1 and is incremented before the check, so the upload gets three
                // attempts: failures at counts 2 and 3 retry, and at 4 the exception is rethrown.
                int count = 1;
                while (true)
                {
                    try
                    {
                        // The image goes to a ".update" name first, and the final "sdt270.bit" on
                        // the device is only written by the copy after the transfer has reported
                        // success.
                        transferForm.AddUploadFile(tmpDirectory, directory + sdt270UpdateFile);

                        transferForm.ShowDialog();
                        if (!transferForm.p_result)
                            throw new Exception("transfer FPGA: FALSE. Uboot partition might be full?");
                        // The copy runs on the device side, from the update name to the final name
                        // in the same directory.
                        transferForm.CopyScpFile(directory + sdt270UpdateFile, directory + sdt270NewFile);
                        break;
                    }
                    catch (Exception ex)
                    {
                        // Each failed attempt repeats both the AddUploadFile call and the dialog.
                        if (++count > 3)
                            throw ex;
                    }
                }

                fileOk = true;
                Logger.TextBoxLogger.AppendText(this.txtLogBox, "FPGA uploaded successfully.", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO));
            }
            catch (Exception ex)
            {
                // A final upload failure is only logged with an error sound; the caller sees no
                // exception, and the device is not rebooted.
                this.PlaySound(LogLevel.ERROR);
                Logger.TextBoxLogger.AppendText(this.txtLogBox, "FPGA could not be uploaded! (error=" + ex.Message + ")", Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR));
            }

            // The restart is only requested after a successful upload, and FollowReboot is called
            // in manual mode, so it waits for the device without reconnecting.
            if (fileOk)
            {
                Logger.TextBoxLogger.AppendText(this.txtLogBox, "Rebooting device.", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO));

                transferForm.RestartDevice();

                if (followReboot)
                    this.FollowReboot(true);
            }
            // The transfer form is closed on both the success and the failure path.
            transferForm.Close();
            transferForm = null;
        }

        #endregion

        #region Functional Test

        /// <summary>
        /// Test the response of the device, used in Check Sensor
        /// </summary>
        /// <param name="_usTestChannel">Sensor channel</param>
        /// <returns></returns>
        private float TestUltrasoneSignal(int _usTestChannel)
        {
            // Uses 70 as the default expected level, giving an accepted range of 67 to 73.
            return this.TestUltrasoneSignal(_usTestChannel, 70);
        }

        /// <summary>
        /// Test the response of the device, used in Check Sensor
        /// </summary>
        /// <param name="_usTestChannel">Sensor channel</param>
        /// <returns></returns>
        private float TestUltrasoneSignal(int _usTestChannel, int _usTestSignal)
        {
            // Measures one sensor channel against a known test signal and returns the level
            // corrected by the stored compensation values. It throws when the result falls outside
            // ±3 of the expected level.
            float result;
            float allowedRange = 3;
            int testCompGainDb = 30;
            // With _usTestSignal = 70, lowerLimit = 67 and upperLimit = 73.
            float lowerLimit = _usTestSignal - allowedRange;
            float upperLimit = _usTestSignal + allowedRange;
            int usTestType = 1;
            bool repeatUltrasoneTest = true;
            float mixerValue = 0;
            float[] ampSignal = null;
            float amp30DbValue = 0;

            // Only SDT270 and SDT275 use test type 1 with repetition; every other device type uses
            // type 2 without repetition.
            if (this.m_deviceType != DeviceType.SDT270 && this.m_deviceType != DeviceType.SDT275)
            {
                usTestType = 2;	// 1 channel 2 or 3, second test 4
                repeatUltrasoneTest = false;
            }

            // The upper frequency is set before the read, so it goes into ReadCompensationInfo
            // along with the empty data object.
            CalibrationData compensationData = new CalibrationData();
            compensationData.p_upperFrequency = 38400;
            this.m_sdt270_calib.ReadCompensationInfo(ref compensationData);	// PERF: readin compensation values

            mixerValue = compensationData.p_mixer;
            // The sinus tester is set to 39600 while the device test below runs at 38400; both
            // values are fixed here.
            this.m_sdt270_calib.SetSinuTestFrequency(39600);
            // Channels 2 and 3 use their 30 dB stage-1 value with 30 dB gain. Channel 4 uses
            // channel 2's 0 dB value with 0 dB gain. Any other channel adds 0 and keeps 30 dB
            // gain.
            switch (_usTestChannel)
            {
                case 2:
                    amp30DbValue = compensationData.p_stage1Ch2Amp30dB;
                    break;
                case 3:
                    amp30DbValue = compensationData.p_stage1Ch3Amp30dB;
                    break;
                case 4:
                    amp30DbValue = compensationData.p_stage1Ch2Amp0dB;
                    testCompGainDb = 0;
                    break;
            }

            // ampSignal is filled by the device call through the ref parameter; it starts as null
            // here.
            this.m_sdt270_calib.DynamicAmplificationTest(_usTestChannel, 38400, usTestType, _usTestSignal, ref ampSignal, testCompGainDb, repeatUltrasoneTest);

            // The index is the gain in steps of 10 dB: 30 dB reads ampSignal[3] and 0 dB reads
            // ampSignal[0]. Example: ampSignal[3] = 40, stage-1 = 20, stage 2 = 5, stage 3 = 3,
            // mixer = 2 gives 70, which is within 67 to 73.
            result = (float)(ampSignal[testCompGainDb / 10]
                       + amp30DbValue
                       + compensationData.p_stage2Amp0dB
                       + compensationData.p_stage3Amp0dB
                       + mixerValue);
            // A -∞ reading becomes -30, which is still below any usual lower limit, so with the
            // default 70 it still throws as out of range.
            if (result == float.NegativeInfinity)
                result = -30;	// prevent display in logger - intializing error

            // The message carries the channel, input level, gain, measured value and limits, so
            // the caller can log it as it stands.
            if (result < lowerLimit || result > upperLimit)
                throw new Exception(String.Format("Measured value outside accepted range! Sensor {0}, measured value at {1}db input, {2}db amp: {3}, accepted range: {4}-{5}",
                    _usTestChannel, _usTestSignal, testCompGainDb, result, lowerLimit, upperLimit));

            return result;
        }

        #endregion

        #region Calibration

        // Upload SDT key
        private void UploadKey(string _keyFileName)
        {
            // The key upload form pumps messages (DoEvents) on the thread that makes it, so off the
            // UI thread (calibration) the upload re-enters on the UI thread and the caller waits.
            if (this.InvokeRequired)
            {
                // Mono's Invoke wraps what the upload throws: the caller gets it as it was thrown.
                try { Invoke(new MethodInvoker(delegate { UploadKey(_keyFileName); })); }
                catch (System.Reflection.TargetInvocationException e) { throw e.InnerException; }
                // The call made on the UI thread has already done the upload, so nothing else runs
                // here.
                return;
            }
            // The key-upload form is only used for its upload logic: it is kept invisible in
            // silent mode, pointed at the device address, used once and closed.
            MainForm keyUploadForm = new MainForm();

            keyUploadForm.KeyFilename = _keyFileName;
            keyUploadForm.SilentMode = true;
            keyUploadForm.Visible = false;

            keyUploadForm.SetIpAddress(this.m_sdt270_ipaddress);
            // An exception from the upload leaves the form unclosed and propagates to the caller.
            keyUploadForm.UploadKey(false);

            keyUploadForm.Close();
        }

        #endregion

        #endregion
        #region SDT Access

        /// <summary>
        /// Any failure is swallowed, and in that case m_sdt270_appStarted keeps its previous value;
        /// a null m_sdt270_calib also ends up in the empty catch.
        /// </summary>
        private void StopSDT270App()
        {
            try
            {
                this.m_sdt270_calib.SDT270.StopSDT270app();
                this.m_sdt270_appStarted = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Does nothing when no calibration connection exists, and like StopSDT270App it ignores
        /// errors, leaving m_sdt270_appStarted unchanged.
        /// </summary>
        private void StartSDT270App()
        {
            try
            {
                if (this.m_sdt270_calib != null)
                {
                    this.m_sdt270_calib.SDT270.StartSDT270app();
                    this.m_sdt270_appStarted = true;
                }
            }
            catch (Exception)
            {
            }
        }


        #endregion

        #region Get Device Type

        /// <summary>
        /// Determines the device type and depended checkbox from the device PCB number
        /// </summary>
        /// <param name="_pcbNo">Decvice PCB number</param>
        public void SetDeviceTypeViaPcbNo(int _pcbNo)
        {
            // Matches the decimal PCB number by its leading digits. For example, 27112345 starts
            // with "271", so it gives SDT270 with channels 2 and 3 and m_atexDetected false. A
            // negative number begins with "-" and matches no prefix.
            if (_pcbNo.ToString().StartsWith(271.ToString()))
            {
                this.m_deviceType = DeviceType.SDT270;
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel2, true);
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel3, true);
                this.m_atexDetected = false;
            }
            else if (_pcbNo.ToString().StartsWith(272.ToString()))
            {
                this.m_deviceType = DeviceType.SDT270;
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel2, true);
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel3, true);
                this.m_atexDetected = true;
            }
            else if (_pcbNo.ToString().StartsWith(508.ToString()) || _pcbNo.ToString().StartsWith(507.ToString()))
            {
                // Both 507 and 508 map to SDT271 without ATEX. The SDT271 and SDT277 families only
                // enable channel 2.
                this.m_deviceType = DeviceType.SDT271;
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel2, true);
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel3, false);
                this.m_atexDetected = false;
            }
            else if (_pcbNo.ToString().StartsWith(501.ToString()))
            {
                this.m_deviceType = DeviceType.SDT271;
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel2, true);
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel3, false);
                this.m_atexDetected = true;
            }
            else if (_pcbNo.ToString().StartsWith(276.ToString()))
            {
                this.m_deviceType = DeviceType.SDT276;
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel2, true);
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel3, true);
                this.m_atexDetected = false;
            }
            else if (_pcbNo.ToString().StartsWith(277.ToString()))
            {
                this.m_deviceType = DeviceType.SDT276;
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel2, true);
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel3, true);
                this.m_atexDetected = true;
            }
            else if (_pcbNo.ToString().StartsWith(525.ToString()))
            {
                this.m_deviceType = DeviceType.SDT277;
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel2, true);
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel3, false);
                this.m_atexDetected = false;
            }
            else if (_pcbNo.ToString().StartsWith(526.ToString()))
            {
                this.m_deviceType = DeviceType.SDT277;
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel2, true);
                SafeThread.SetCheckedValue(this.advActForm.chkBoxStepsChannel3, false);
                this.m_atexDetected = true;
            }
            else
                txtLogBox.AppendText("Unhandled pcb number prefix! PCB type could not be determined.");
        }

        /// <summary>
        /// Colours and sets the equipment number in the text box and in the top-panel label. A null
        /// _eqNo throws on the Contains call.
        /// </summary>
        private void SetTxtLblEquipmentNo(string _eqNo)
        {
            // A number containing "?" is shown in black in both places, and the top-panel label's
            // visibility is not changed.
            if (_eqNo.Contains("?"))
            {
                SafeThread.SetForeColor(tbEqNr, Color.Black);
                SafeThread.SetForeColor(SDT270EqNrLblTopPanel, Color.Black);
            }
            else
            {
                // For "270990000" or "0", only the top label turns error-coloured; the text box
                // keeps its earlier colour, and the labels are not made visible.
                if (_eqNo == "270990000" || _eqNo == "0") // 270990000 is dummy value, do not allow
                    SafeThread.SetForeColor(SDT270EqNrLblTopPanel, Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR));
                else
                {
                    SafeThread.SetForeColor(tbEqNr, Logger.TextBoxLogger.GetLogColor(LogLevel.WARN));
                    SafeThread.SetForeColor(SDT270EqNrLblTopPanel, Logger.TextBoxLogger.GetLogColor(LogLevel.WARN));
                    SafeThread.SetVisibility(lblSDT270NrTopPanel, true);
                    SafeThread.SetVisibility(SDT270EqNrLblTopPanel, true);
                }
            }

            // The text box is left alone while a calibration or action runs, so a value typed or
            // used by that run is not overwritten.
            if (!this.isCalibOrActionRunning)
                SafeThread.SetText(tbEqNr, _eqNo);

            // The top-panel label always gets the new value, even during a calibration or action.
            SafeThread.SetText(SDT270EqNrLblTopPanel, _eqNo);
        }
        #endregion
    }
}
