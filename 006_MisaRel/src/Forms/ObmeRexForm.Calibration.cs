/*
 * Drives a device calibration run from this form and keeps the per-channel calibration tables on
 * screen in step with it. StartCalibration checks logon, device registration and user consent. It
 * then runs an optional initial verification, decides whether VGND and amplifier calibration are
 * needed, and runs them. It ends with either a final verification or a report built from the
 * initial results, after which a calibration key may be uploaded. The table helpers find a cell
 * text box from a column label's Name plus the gain and are handed to each VerificationForm as
 * delegates, so that form first marks a cell as waiting and then fills it with the measured value.
 * StartInit is a separate entry point that detects the device, calls InitSaveDeviceThread and can
 * run a functional test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using WebserviceInterface;

using SDT.SharedClasses;
using SDT.SharedClasses.Enums;

using MisaRel.Entity;
using MisaRel.Helpers;

using MisaRel.Communication.SDT270;

using Infragistics.Win.UltraWinTabControl;

using CyriRia;
using SingletonLogger;
using SharedFormsClasses;
using SharedFormsClasses.Controls;
using System.Text;
using LogLevel = GARRALIA.SharedClasses.Enums.LogLevel;
using ExtranetUserGroup = GARRALIA.SharedClasses.Enums.ExtranetUserGroup;
using DeviceType = GARRALIA.SharedClasses.Enums.DeviceType;
using CalibrationData = GARRALIA.SharedClasses.CalibrationData;


namespace MisaRel.Forms
{
    public partial class ObmeRexForm : Form
    {
        #region private methods

        /// <summary>
        /// Lets the operator stop a failing sequence. When the stop-on-error option is checked and
        /// the answer is No, the caught exception is thrown again to the caller. With the option
        /// unchecked, or on Yes, the method returns and the caller carries on.
        /// </summary>
        private void AskToStopTest(Exception ex)
        {
            if (advActForm.chkBoxStopError.Checked && SafeThread.ShowModalMessageBox(this, "A functional test failed. Do you want to continue?", "A functional test failed", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Puts every cell of the given gain and channel that still shows the waiting marker set by
        /// OnCalibrationBeforeAction back to a neutral "-" look; cells that already hold a
        /// measurement are left alone.
        /// </summary>
        private void ResetlabelCalibration(int gain, int channel)
        {
            // Placeholder only; IsTextBoxRow replaces it with the found cell, and it is never
            // displayed.
            TextBox tb = new TextBox();
            // Steps through the enum by numeric value from STANDARD_MS_CH2 up to
            // STANDARD_COMP_CH3, so which columns are visited depends on the values the enum
            // declares between those two.
            for (TableCalibColumn tableCol = TableCalibColumn.STANDARD_MS_CH2; tableCol <= TableCalibColumn.STANDARD_COMP_CH3; tableCol++)
                if (IsTextBoxRow(tableCol, gain, channel, ref tb))
                    if (tb.Text == "Wait...")
                    {
                        // Only cells still marked as waiting are reset; the text compared above
                        // must match the exact text written by OnCalibrationBeforeAction.
                        SafeThread.SetText(tb, "-");
                        SafeThread.SetForeColor(tb, Color.Black);
                        SafeThread.SetBackColor(tb, Color.Transparent);
                    }
        }

        /// <summary>
        /// Maps a table column to the Name of its header label, which is the prefix of every cell
        /// name in that column. A value with no case here yields an empty string, so the cell
        /// search then uses the gain digits alone.
        /// </summary>
        private string GetColumnName(TableCalibColumn rowType)
        {
            string colName = string.Empty;
            switch (rowType)
            {
                case TableCalibColumn.STANDARD_MS_CH2: colName = lblStandardbandMsCh2.Name; break;
                case TableCalibColumn.STANDARD_MS_CH3: colName = lblStandardbandMsCh3.Name; break;
                case TableCalibColumn.STANDARD_COMP_CH2: colName = lblCompStandardBandCh2.Name; break;
                case TableCalibColumn.STANDARD_COMP_CH3: colName = lblCompStandardBandCh3.Name; break;
                case TableCalibColumn.AUDIO_MS_CH2: colName = lblAudioBandMsCh2.Name; break;
                case TableCalibColumn.AUDIO_MS_CH3: colName = lblAudioBandMsCh3.Name; break;
                case TableCalibColumn.AUDIO_COMP_CH2: colName = lblCompAudioBandCh2.Name; break;
                case TableCalibColumn.AUDIO_COMP_CH3: colName = lblCompAudioBandCh3.Name; break;
            }
            return colName;
        }

        /// <summary>
        /// Finds the cell for one column, gain and channel by building its control name and
        /// searching only the direct children of that channel's table panel. Example: a header
        /// label named X and gain 3 give the name "X3". Only channels 2 and 3 are handled; any
        /// other channel, or a first match that is not a TextBox, returns false and leaves tb as it
        /// was passed in.
        /// </summary>
        private bool IsTextBoxRow(TableCalibColumn tableCol, int gain, int channel, ref TextBox tb)
        {
            // The cell name is the header label's Name followed directly by the gain, with no
            // separator.
            string strSearch = string.Format(GetColumnName(tableCol) + gain.ToString());

            Control[] ctls = null;
            // ctls stays null for channels other than 2 and 3, and the check below treats that as
            // not found.
            if (channel == 2)
                ctls = tableLayoutPnlCalibrationCh2.Controls.Find(strSearch, false);
            else if (channel == 3)
                ctls = tableLayoutPnlCalibrationCh3.Controls.Find(strSearch, false);

            // Only the first control with that name is considered.
            if (ctls != null && ctls.Length > 0 && ctls[0] is TextBox)
            {
                tb = ctls[0] as TextBox;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes a measured value into its cell and restores the normal colours that
        /// OnCalibrationBeforeAction changed. It is handed to VerificationForm as
        /// p_DelegateAddMesure, so the verification fills this form's table through it. A missing
        /// cell is ignored.
        /// </summary>
        private void AddMesureInTable(int gain, string mesure, TableCalibColumn tableColumn, int channel)
        {
            TextBox tb = new TextBox();
            if (IsTextBoxRow(tableColumn, gain, channel, ref tb))
            {
                SafeThread.SetBackColor(tb, SystemColors.Control);
                SafeThread.SetForeColor(tb, Color.Black);
                SafeThread.SetText(tb, mesure);
            }
        }

        /// <summary>
        /// Marks a cell as busy before its measurement, using an indigo background and the text
        /// "Wait...". It is passed to VerificationForm as p_DelegateOnCalibrationBeforeAction.
        /// ResetlabelCalibration looks for this exact text, so the two must change together.
        /// </summary>
        private void OnCalibrationBeforeAction(int gain, TableCalibColumn tableCol, int channel)
        {
            TextBox tb = new TextBox();
            if (IsTextBoxRow(tableCol, gain, channel, ref tb))
            {
                SafeThread.SetBackColor(tb, Color.Indigo);
                SafeThread.SetForeColor(tb, Color.AliceBlue);
                SafeThread.SetText(tb, "Wait...");
            }
        }

        /// <summary>
        /// Runs the full calibration sequence. Returns true only when a calibration key was
        /// uploaded, or when key creation was skipped on purpose after a conform result. _endDate
        /// becomes the report due date and the key end date. _initCalibration marks a run that
        /// follows device init: it skips device detection and LogCanDetach and, on success, the app
        /// restart at the end. Each stage sets ok to false on failure and later stages test ok, so
        /// one failure skips the remaining work while status reporting, the FPGA restore and
        /// cleanup still run.
        /// </summary>
        private bool StartCalibration(DateTime _endDate, bool _openDocument, bool _sendLogMail, bool _storeDocOnDb, bool _initCalibration, bool _doInit)
        {
            bool returnValue = false;
            bool ok = true;

            // Note the inversion: with _doInit false the initial verification always runs; with
            // _doInit true it runs only when the init-verification option is checked. Example:
            // _doInit true with the box unchecked gives doInit false.
            bool doInit = !_doInit || advActForm.chkStepsInitVerification.Checked;

            // Both start as wanted and are narrowed below by device type, options and the initial
            // verification result.
            bool calibrVgnd = true;
            bool calibrAmplif = true;

            // Stays false when no initial verification ran; that case forces VGND calibration
            // anyway, so the value is then unused.
            bool vgndOk = false;
            bool compMixer = false;

            // Placeholder; it is set to 1 or 2 from the device type before any verification uses
            // it.
            int initSensorType = -1;

            ObmeRex.Business.ObmeRex calibration = null;
            string key = string.Empty;
            VerificationDataCollection vd = null;

            // IsCalibRunning stays true until it is cleared near the end of the method.
            IsCalibRunning = true;
            m_needsMttWorkaround = false;

            // Without a logon, nothing inside the ok block runs: the method goes straight to
            // restarting the device app and looking up device info, and returns false.
            if (!m_loggedOn)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Not logged on!", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                ok = false;
            }
            else if (!_initCalibration)
            {
                // A run after device init relies on the device having been detected already;
                // otherwise detection runs here and its result gates everything else.
                ok = DetectDevice(false, false);
            }

            if (ok)
            {
                // A device with no info, or with a blank equipment number, cannot be calibrated.
                if (m_sdt270devInfo == null || m_sdt270devInfo.p_EquipmentNr.ToString().Trim().Length == 0)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Device not connected or invalid equipment no!", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    ok = false;
                }
                else
                {
                    // Roles ordered above CDT must use a device registered on the extranet: a
                    // missing extranet id, or either of the two listed equipment numbers, blocks
                    // the run. CDT and lower roles skip this check.
                    if (m_LoggedOnContact.Company.CompanyRole > ExtranetCompanyRole.CDT)
                    {
                        if (m_sdt270devInfoExtranet.p_ExtranetEquipmentId < 1 || m_sdt270devInfo.p_EquipmentNr == 270990000 || m_sdt270devInfo.p_EquipmentNr == 0)
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Device not found on Corvane Extranet! No actions allowed before device has been registered.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                            ok = false;
                        }
                    }

                    if (ok)
                    {
                        // Trainees proceed without the invoicing confirmation; everyone else must
                        // answer Yes, and No stops the run here.
                        if (m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.Trainee)
                        {
                            ok = true;
                        }
                        else
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append("The device will be calibrated. On success, you will be invoiced automatically." + Environment.NewLine + Environment.NewLine);
                            sb.Append("Please verify the displayed assignment information. If incorrect, please click no and first update Corvane Extranet" + Environment.NewLine + Environment.NewLine);
                            sb.Append("Do you want to continue?" + Environment.NewLine);
                            ok = (SafeThread.ShowModalMessageBox(this, sb.ToString(), "Verify assignment", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);
                        }
                    }
                }

                if (ok)
                {
                    // SDT270 and MK3 devices get mixer compensation, sensor type 1 and a VGND
                    // calibration candidate. Every other type uses sensor type 2 and never
                    // calibrates VGND, because calibrVgnd stays false through the decision below.
                    if (m_deviceType == DeviceType.DEVICE_SDT270 || m_deviceType == DeviceType.DEVICE_MK3)
                    {
                        compMixer = true;
                        calibrVgnd = true;
                        initSensorType = 1;
                    }
                    else
                    {
                        initSensorType = 2;
                        calibrVgnd = false;
                    }

                    SetSDT270DateTime();

                    try
                    {
                        // A failure here only marks the run as failed; the version reload below
                        // still runs.
                        StartDynamicUpdate(_doInit, false);
                    }
                    catch (Exception ex)
                    {
                        ok = false;
                        SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, ex.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }

                    // Reads the version fields again, including the FPGA version tested below.
                    ReloadAndShowDeviceVersionInfo();
                }

                // Runs whether or not the checks passed.
                CloseConnections(false);

                VerificationForm vf = null;
                // The extranet calibration record is created only for a run that passed all
                // checks.
                if (ok)
                    CreateDeviceCalibrationExtranet(true, true);

                // The swap depends only on device type and FPGA version, not on ok. Whenever the
                // method then ends without success, the block near the end reinstalls 377.
                if (m_deviceType == DeviceType.DEVICE_SDT270 && m_sdt270devInfo != null && m_sdt270devInfo.p_FpgaVersionNo == 377)
                {
                    m_needsMttWorkaround = true;
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Device uses TankTest FPGA 377. Temporarily installing FPGA 378 to allow a successful calibration.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                    UploadFpga(Properties.Resources.fpga_mk1_378, true);
                }
                else
                {
                    m_needsMttWorkaround = false;
                }

                // Stays null when the initial verification is skipped or fails; later code reads
                // it only on paths where doInit is true and ok is still true.
                VerificationReport initialVerificationReport = null;
                if (ok && doInit)
                {
                    try
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Initial verification started", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                        initConfigMeasurement(initSensorType);
                        // The last constructor argument is false here and true for the final
                        // verification. The delegates set below let the form fill this form's
                        // calibration tables and log window while it measures.
                        vf = new VerificationForm(m_sinuCom, m_sdt270_ipaddress, false, m_LoggedOnContact, m_CalibrationSession, false);
                        vf.p_DelegateAddMesure = AddMesureInTable;
                        vf.p_DelegateOnCalibrationBeforeAction = OnCalibrationBeforeAction;
                        vf.p_DelegateDisplayLog = DisplayLog;
                        vf.p_ExtranetUsername = username;
                        vf.p_ExtranetPassword = password;
                        vf.p_AppName = APPNAME;
                        vf.p_DelegateUpdateStatus = LogProgress;
                        vf.p_MultimeterDevice = m_MultimeterDevice;
                        vf.p_SinutestDevice = m_SinutestDevice;
                        vf.SDT270devInfo = m_sdt270devInfo;
                        vf.Visible = m_showVerificationForm;
                        vf.p_retryOnError = 1;
                        vf.m_sdt270_appStarted = m_sdt270_appStarted;
                        // Brings the calibration tab forward so the table being filled is visible.
                        SetSelectedTab(ultraTabPageControlCalibration);
                        SafeThread.SetFocus(tableLayoutPnlCalibrationCh3);
                        // false selects the initial pass, so no baseline values or report
                        // directory are passed. Channel selection, mixer compensation, sensor type
                        // and the VGND flag come from the options and the device type.
                        initialVerificationReport = vf.StartVerification(false, null, null, advActForm.chkBoxStepsChannel2.Checked, advActForm.chkBoxStepsChannel3.Checked, compMixer, initSensorType, calibrVgnd);
                        // The form may have changed the session, so it is taken back before
                        // statuses are written to it. The collected data is kept for the
                        // report-only path later.
                        m_CalibrationSession = vf.m_calibrationSession;
                        vd = vf.p_data;
                        // A run that returns without values is treated as a failure, so the catch
                        // records status 0.
                        if (initialVerificationReport == null || initialVerificationReport.ValuesOut == null)
                            throw new Exception("Verification process exited without results.");
                        // Pre-verification status convention: the converted conformity on success,
                        // 0 after an exception, -1 when skipped.
                        m_CalibrationSession.p_verificationPreStatus = Converters.toInt(initialVerificationReport.IsConform);
                    }
                    catch (Exception ex)
                    {
                        m_CalibrationSession.p_verificationPreStatus = 0;
                        SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "An exception occured during the initial verification (error=" + ex.Message + "). The calibration process will be cancelled. Please try again!", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        ok = false;
                    }
                    finally
                    {
                        // Copies back whether the device app is running, since the verification
                        // form may have changed that, before the form is closed.
                        if (vf != null)
                        {
                            m_sdt270_appStarted = vf.m_sdt270_appStarted;
                            vf.Close();
                            vf = null;
                        }
                    }
                }
                else
                {
                    // This branch also runs when ok is already false, so the pre-status reads -1
                    // in that case too.
                    if (!doInit)
                        SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Initial verification skipped (option unchecked)", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                    m_CalibrationSession.p_verificationPreStatus = -1;
                }

                // Reports the session status after the initial stage, whatever its outcome.
                UpdateDeviceCalibrationStatusExtranet();

                if (ok)
                {
                    // The device app is stopped and connections are closed before the calibration
                    // takes over the device.
                    StopSDT270App();
                    CloseConnections(false);

                    try
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Calibration started", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                        // vgndOk is only computed when an initial report exists; a VGND at or
                        // below MAXVGND counts as OK.
                        if (doInit)
                            vgndOk = !(initialVerificationReport.Vgnd0db > ObmeRex.Business.ObmeRex.MAXVGND);

                        // VGND decision, in priority order: a CDT user with the VGND option fully
                        // checked forces it; no initial verification forces it; otherwise it runs
                        // only if the initial VGND was not OK. CheckState.Checked excludes the
                        // indeterminate state.
                        if (calibrVgnd)
                        {
                            if (m_LoggedOnContact.Company.CompanyRole == ExtranetCompanyRole.CDT && advActForm.chkBoxStepsVGND.CheckState == CheckState.Checked)
                            {
                                calibrVgnd = true;
                                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Forcing VGND calibration (option checked).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                            }
                            else
                            if (!doInit)
                            {
                                calibrVgnd = true;
                                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Forcing VGND calibration (no initial verification).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                            }
                            else
                            {
                                calibrVgnd = !vgndOk;
                                if (calibrVgnd)
                                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Will run VGND calibration (init VGND not OK).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                                else
                                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Will not run VGND calibration (init VGND OK).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                            }
                        }
                        else
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Skipping VGND calibration (device without analog mixer).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                        }

                        // The amplifier decision follows the same order, but its last step depends
                        // on the overall conformity of the initial verification rather than on
                        // VGND alone. With doInit false, both decisions force a run.
                        if (m_LoggedOnContact.Company.CompanyRole == ExtranetCompanyRole.CDT && advActForm.chkBoxStepsAMP.CheckState == CheckState.Checked)
                        {
                            calibrAmplif = true;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Forcing AMP calibration (option checked).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                        }
                        else
                        if (!doInit)
                        {
                            calibrAmplif = true;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Forcing AMP calibration (no initial verification).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                        }
                        else
                        {
                            calibrAmplif = !initialVerificationReport.IsConform;
                            if (calibrAmplif)
                                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Will run AMP calibration (device not conform).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                            else
                                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Will not run AMP calibration (device conform).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                        }

                        // Calibration runs when either part is needed; otherwise the calibration
                        // status becomes -1.
                        if (calibrAmplif || calibrVgnd)
                        {
                            calibration = new ObmeRex.Business.ObmeRex(m_sinuCom, m_sdt270_ipaddress, m_sdt270devInfo, true, false);
                            calibration.p_ExtranetUsername = username;
                            calibration.p_ExtranetPassword = password;
                            calibration.p_AppName = APPNAME;
                            calibration.m_CalibrationSession = m_CalibrationSession;
                            if (!calibrVgnd) // pre-read pots and VGND info because calibration will not run
                            {
                                // p_upperFrequency is set on the request before
                                // ReadCompensationInfo fills the pot and VGND fields copied below.
                                CalibrationData cd = new CalibrationData(); cd.p_upperFrequency = 38400;
                                m_sdt270_calib.ReadCompensationInfo(ref cd);
                                calibration.m_currentPot1 = cd.p_pot1;
                                calibration.m_currentPot2 = cd.p_pot2;
                                calibration.m_currentVgnd0dB = cd.p_vgnd_0dB;
                            }
                            calibration.p_DelegateUpdateStatus = LogProgress;
                            calibration.m_showRetryMsgBox = false;
                            calibration.m_calibrateVGND = calibrVgnd;
                            calibration.m_calibrateAmplifiers = calibrAmplif;
                            calibration.m_compensateMixer = compMixer;
                            // The channel selection matches the one used for both verifications.
                            calibration.m_sensor2active = advActForm.chkBoxStepsChannel2.Checked;
                            calibration.m_sensor3active = advActForm.chkBoxStepsChannel3.Checked;
                            SetSelectedTab(ultraTabPageControlCalibration);
                            // Status 1 is set only if the automated task returns without throwing;
                            // an exception leads the catch to set status 0 instead.
                            calibration.RunAutomatedTask();
                            m_CalibrationSession.p_calibrationStatus = 1;
                        }
                        else
                        {
                            m_CalibrationSession.p_calibrationStatus = -1;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Calibration skipped, device already conform.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                        }
                    }
                    catch (Exception ex)
                    {
                        m_CalibrationSession.p_calibrationStatus = 0;
                        SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "An exception occured during the calibration (error=" + ex.Message + "). The calibration process will be cancelled. Please try again!", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        ok = false;
                    }
                    finally
                    {
                        // The session status reaches the extranet whether calibration ran, was
                        // skipped or failed.
                        UpdateDeviceCalibrationStatusExtranet();
                    }
                }

                // Cleared so that a report from an earlier run cannot satisfy the key condition
                // below.
                m_newVerificationReport = null;
                if (ok)
                {
                    StopSDT270App();

                    // After a calibration, a full final verification runs. When nothing was
                    // calibrated, a report is generated from the initial results instead.
                    if (calibrAmplif || calibrVgnd)
                    {
                        try
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Final verification started", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                            vf = new VerificationForm(m_sinuCom, m_sdt270_ipaddress, false, m_LoggedOnContact, m_CalibrationSession, true);
                            vf.p_DelegateAddMesure = AddMesureInTable;
                            vf.p_DelegateOnCalibrationBeforeAction = OnCalibrationBeforeAction;
                            vf.p_ExtranetUsername = username;
                            vf.p_ExtranetPassword = password;
                            vf.p_DelegateDisplayLog = DisplayLog;
                            vf.p_AppName = APPNAME;
                            vf.p_DelegateUpdateStatus = LogProgress;
                            vf.p_MultimeterDevice = m_MultimeterDevice;
                            vf.p_SinutestDevice = m_SinutestDevice;
                            vf.SDT270devInfo = m_sdt270devInfo;
                            vf.DueDate = _endDate;
                            vf.Visible = m_showVerificationForm;
                            vf.OpenDocument = _openDocument;
                            vf.StoreDocOnDb = _storeDocOnDb;
                            vf.m_sdt270_appStarted = m_sdt270_appStarted;
                            SetSelectedTab(ultraTabPageControlCalibration);
                            SafeThread.SetFocus(tableLayoutPnlCalibrationCh3);

                            // true selects the final pass. The initial values serve as the
                            // comparison baseline when they exist, and the report goes to
                            // ReportDir.
                            m_newVerificationReport = vf.StartVerification(true, doInit ? initialVerificationReport.ValuesOut : null, ReportDir, advActForm.chkBoxStepsChannel2.Checked, advActForm.chkBoxStepsChannel3.Checked, compMixer, initSensorType, calibrVgnd);
                            if (m_newVerificationReport == null || m_newVerificationReport.ValuesOut == null)
                                throw new Exception("Verification process exited without results.");
                            // The post-verification status follows the same convention as the
                            // pre-status: conformity on success, 0 on exception, -1 when skipped.
                            m_CalibrationSession.p_verificationPostStatus = Converters.toInt(m_newVerificationReport.IsConform);
                        }
                        catch (Exception ex)
                        {
                            m_CalibrationSession.p_verificationPostStatus = 0;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "An exception occured during the final verification (error=" + ex.Message + "). This run will not be charged. Please try again!", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                            ok = false;
                        }
                        finally
                        {
                            // Here the extranet update depends on the form having been created; a
                            // failure before construction skips it.
                            if (vf != null)
                            {
                                UpdateDeviceCalibrationStatusExtranet();
                                m_sdt270_appStarted = vf.m_sdt270_appStarted;
                                vf.Close();
                                vf = null;
                            }
                        }
                    }
                    else
                    {
                        // Reached only with doInit true, because without an initial verification
                        // the amplifier calibration is always forced; the initial report therefore
                        // exists and is reused here.
                        try
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Final verification skipped", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                            // No VGND was calibrated, so the calibration VGND value takes the
                            // verified one.
                            m_CalibrationSession.p_calibration_vgnd_0db = m_CalibrationSession.p_verification_vgnd_0db;

                            vf = new VerificationForm(m_sinuCom, m_sdt270_ipaddress, false, m_LoggedOnContact, m_CalibrationSession, true);
                            vf.p_DelegateAddMesure = AddMesureInTable;
                            vf.p_DelegateOnCalibrationBeforeAction = OnCalibrationBeforeAction;
                            vf.p_DelegateDisplayLog = DisplayLog;
                            vf.p_ExtranetUsername = username;
                            vf.p_ExtranetPassword = password;
                            vf.p_AppName = APPNAME;
                            vf.p_DelegateUpdateStatus = LogProgress;
                            vf.p_MultimeterDevice = m_MultimeterDevice;
                            vf.p_SinutestDevice = m_SinutestDevice;
                            vf.SDT270devInfo = m_sdt270devInfo;
                            vf.DueDate = _endDate;
                            vf.Visible = m_showVerificationForm;
                            vf.OpenDocument = _openDocument;
                            vf.StoreDocOnDb = _storeDocOnDb;
                            // The saved data and the initial report are handed in, so the report
                            // is built from the initial run's data and values.
                            vf.p_data = vd;
                            vf.m_report = initialVerificationReport;
                            m_newVerificationReport = vf.GenerateDoc(initialVerificationReport.ValuesOut, ReportDir);
                            // -1 marks the final verification as skipped, even though a report now
                            // exists.
                            m_CalibrationSession.p_verificationPostStatus = -1;
                        }
                        catch (Exception ex)
                        {
                            m_CalibrationSession.p_verificationPostStatus = 0;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "An exception occured during the calibration report generation (error=" + ex.Message + ").", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                            ok = false;
                        }
                        finally
                        {
                            // Unlike the branch above, the status update runs even if the form was
                            // never created, and the form's own connections are closed before the
                            // form is.
                            UpdateDeviceCalibrationStatusExtranet();
                            if (vf != null)
                            {
                                vf.CloseConnections();
                                vf.Close();
                                vf = null;
                            }
                        }
                    }
                }

                // The `&&` binds tighter than `||`. A key is issued either when the final report
                // is conform, or when no calibration ran, the report was generated and the
                // initial report was already conform. The second case covers a run where nothing
                // ran at all.
                if (m_newVerificationReport != null && m_newVerificationReport.IsConform || (ok && !calibrAmplif && !calibrVgnd && initialVerificationReport.IsConform))
                {
                    // Key creation can be turned off by option; returnValue then becomes true
                    // without a key.
                    if (advActForm.chkBoxStepsCreateCalibKeyChecked.Checked)
                    {
                        // Unregistered devices succeed without a key; only a positive extranet id
                        // gets one.
                        if (m_sdt270devInfoExtranet.p_ExtranetEquipmentId >= 1)
                        {
                            // The key is created and then uploaded only while ok holds; a failure
                            // in either step leaves returnValue false.
                            if (ok)
                            {
                                try
                                {
                                    // The key is built from the equipment and PCB numbers, with
                                    // the current time and _endDate as its dates.
                                    key = CreateCalibrationKey(m_sdt270devInfo.p_EquipmentNr, m_sdt270devInfo.p_PcbNr, DateTime.Now, _endDate);
                                }
                                catch (Exception ex)
                                {
                                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, ex.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                                    ok = false;
                                }
                            }
                            if (ok)
                            {
                                try
                                {
                                    UploadKey(key);
                                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Calibration key uploaded to device.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Calibration completed successfully.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                                    // On the key path, this is the only place the run is marked
                                    // successful.
                                    returnValue = true;
                                }
                                catch (Exception ex)
                                {
                                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Calibration key was not uploaded to the device (error=" + ex.Message + ")", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                                    ok = false;
                                }
                            }
                        }
                        else
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Calibration key not generated (device not found on Corvane Extranet).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                            returnValue = true;
                        }
                    }
                    else
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Calibration key not generated (checkbox unchecked).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                        returnValue = true;
                    }
                }

                // When requested, the log mail is sent whatever the outcome.
                if (_sendLogMail)
                {
                    SendLogMail("Calibration");
                }

                // Skipped for runs that follow device init.
                if (!_initCalibration)
                {
                    LogCanDetach();
                }
            }

            // Runs on every unsuccessful path, including ones that stopped before the FPGA swap.
            // In that case the flag is still false, as it is reset at the start of each run.
            // After a successful run the temporary FPGA 378 stays on the device.
            if (!returnValue && m_needsMttWorkaround)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Reinstalling TankTest FPGA 377.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                UploadFpga(Properties.Resources.fpga_mk1_377, true);
            }

            IsCalibRunning = false;
            // The non-short-circuit | gives the same result as || here: the device app is
            // restarted and connections are closed unless this was a successful run after device
            // init.
            if (!_initCalibration | !returnValue)
            {
                StartSDT270App();
                CloseConnections(false);
            }

            // Device info is looked up again before every normal return.
            LookupDeviceInfo(-1);

            return returnValue;
        }

        /// <summary>
        /// Reads the device info again through the configured device address and copies only the
        /// five version numbers into m_sdt270devInfo, so other fields such as the equipment number
        /// keep their values. m_sdt270devInfo must already be set.
        /// </summary>
        private void ReloadAndShowDeviceVersionInfo()
        {
            SDTDeviceInfo di = CyriRia.SDT270SocketControl.DeviceInfo.ReadFromXml(Properties.MisaRel.Default.DeviceAddress);
            m_sdt270devInfo.p_KernelVersionNo = di.p_KernelVersionNo;
            m_sdt270devInfo.p_FpgaVersionNo = di.p_FpgaVersionNo;
            m_sdt270devInfo.p_FirmwareVersionNo = di.p_FirmwareVersionNo;
            m_sdt270devInfo.p_UbootVersionNo = di.p_UbootVersionNo;
            m_sdt270devInfo.p_WebServiceVersionNo = di.p_WebServiceVersionNo;
            ShowDeviceInfo();
        }

        /// <summary>
        /// Detects the device, calls InitSaveDeviceThread and, when _initOnly is set, runs a
        /// functional test whose failure is turned into an exception so it reaches the same error
        /// handling. Without _initOnly, success needs only the thread start. Returns false without
        /// any further action when no device is detected.
        /// </summary>
        private bool StartInit(bool _initOnly)
        {
            bool returnValue = false;
            // IsInitRunning is cleared at the end whether or not a device was found.
            IsInitRunning = true;
            if (DetectDevice(false, false))
            {
                try
                {
                    // Exceptions from this call go to the outer handler and those from the
                    // functional test go to the inner one; both log the same message and play the
                    // same sound.
                    InitSaveDeviceThread(true);

                    try
                    {
                        if (_initOnly)
                        {
                            if (StartFunctionalTest(true, chkDocOpen.Checked, false, false, true, true, false, _initOnly, true, string.Empty))
                            {
                                PlaySound(LogLevel.Info);
                                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Functional test completed successfully.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                            }
                            else
                            {
                                // Throwing lets a failed test share the inner catch's logging and
                                // sound.
                                throw new Exception("Functional test was not successful!");
                            }
                        }
                        returnValue = true;
                    }
                    catch (Exception ex)
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Init failed: " + ex.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        PlaySound(LogLevel.Error);
                        returnValue = false;
                    }
                }
                catch (Exception e)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Init failed: " + e.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    PlaySound(LogLevel.Error);
                    returnValue = false;
                }
                // An init-only run sends its log mail whether it succeeded or not.
                if (_initOnly)
                    SendLogMail("Init");
                // After a failure, the device app is restarted only if statusSDT270 is set, and
                // connections are closed in either case.
                if (!returnValue)
                {
                    if (statusSDT270)
                        StartSDT270App();
                    CloseConnections(false);
                }
            }
            IsInitRunning = false;
            return returnValue;
        }

        #endregion
    }
}
