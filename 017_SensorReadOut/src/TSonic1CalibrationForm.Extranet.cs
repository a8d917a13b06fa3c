/*
 * Handles the extranet side of the T-Sonic 1 calibration form: it checks the PCB and device
 * registration data typed by the operator, sends it through FExtranet while the device serial port
 * is open, and refreshes the status displays afterwards. Both save methods follow one sequence:
 * disable the buttons, detach the TSonicLog callback, confirm detection on an opened port,
 * validate, save, then restore the callback, close the port, re-enable the UI and remove
 * saveThread in finally. WriteCalibrationInfo pushes level and batch values into m_TSonic1 before
 * calling Calibrate. IsNewPcb and IsNewDevice switch admin users between an editable entry state
 * and a registered state, and the Clear helpers reset panels to placeholders.
 */
using VALBEVIK_Updater;
using Infragistics.Win.UltraWinStatusBar;
using Microsoft.VisualBasic.PowerPacks;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA.SharedClasses.Web;
using SharedFormsClasses;
using SharedFormsClasses.Controls;
using SharedFormsClasses.ProgressBarForm;
using SharedFormsClasses.Style;
using SharedFormsClasses.UpdateData;
using SharedFormsClasses.WinUpdater;
using System;
using System.Drawing;
using System.Globalization;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using global::SensorReadOut;

using global::SensorReadout.Properties;

using TSONIC = SensorReadOut.TSONIC;

namespace SensorReadout
{
    public partial class TSonic1CalibrationForm : Form
    {
        #region Methods and functions
        /// <summary>
        /// Registers the PCB and, on success, refreshes every PCB and device display. The buttons
        /// stay disabled for the whole run, and every exit path goes through the finally block.
        /// </summary>
        private void SavePcbOnExtranet()
        {
            try
            {
                this.EnableButtonsAndCursor(false);
                // TSonicLog is detached for the duration of the save, so device log output does
                // not reach it while the extranet call uses the port. The finally block attaches
                // it again.
                if (this.m_TSonic1.FLogCallback != null)
                {
                    this.m_TSonic1.FLogCallback -= new TSONIC.DelegateDisplayLog(this.TSonicLog);
                }
                // The conditions short-circuit: the port is opened only for a device already
                // flagged as detected, and detection is repeated on that port before anything is
                // written. Any false result goes to the else branch, which logs the failure and
                // disconnects.
                if (this.m_TSonic1.Detected && this.m_TSonic1.OpenPort() && this.m_TSonic1.DetectTSonic(this.m_TSonic1.portName))
                {
                    string env = Environment.NewLine;
                    // errorMessage starts with a header and gains one line per invalid field. It
                    // is shown only when at least one check fails.
                    string errorMessage = "Please enter a correct :   " + env;
                    // TryParse leaves the value at 0 for empty or non-numeric text, so the range
                    // checks below also catch text that does not parse.
                    int.TryParse(txtBatchNo.Text, out int batchNr);
                    int.TryParse(txtBatchMonth.Text, out int batchMonth);
                    int.TryParse(txtBatchYear.Text, out int batchYear);
                    bool valid = true;
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Start of PCB registration in extranet...", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info));
                    int.TryParse(SafeThread.GetText(this.txtPCBno).Trim(), out int pcbNr);
                    // The PCB number is optional. An empty box skips its check, and pcbNr stays 0
                    // for the save call. A non-empty value must fill the input mask and must not
                    // be negative.
                    if (SafeThread.GetText(this.txtPCBno) != string.Empty)
                    {
                        if (!txtPCBno.MaskCompleted || pcbNr < 0)
                        {
                            errorMessage += "PCB number  " + env;
                            valid = false;
                        }
                    }
                    if (SafeThread.GetText(this.txtBatchNo) == string.Empty || batchNr <= 0)
                    {
                        errorMessage += "Batch number  " + env;
                        valid = false;
                    }
                    // The month must lie between 1 and 12, so "0" or "13" each add the "Batch
                    // month" line.
                    if (SafeThread.GetText(this.txtBatchMonth) == string.Empty || batchMonth <= 0 || batchMonth > 12)
                    {
                        errorMessage += "Batch month  " + env;
                        valid = false;
                    }
                    if (SafeThread.GetText(this.txtBatchYear) == string.Empty || batchYear <= 0)
                    {
                        errorMessage += "Batch year  " + env;
                        valid = false;
                    }
                    // For example, an empty batch year together with month "13" gives the header
                    // followed by the "Batch month" and "Batch year" lines, and the save is
                    // skipped.
                    if (valid)
                    {
                        errorMessage = string.Empty;
                        // The outcome is read back from PCBRegistered rather than from a return
                        // value. When that flag stays false, nothing is shown or logged here.
                        FExtranet.SavePcbOnExtranet(this.m_TSonic1, pcbNr, batchNr, batchMonth, batchYear, txtPcbComment.Text);
                        if (this.m_TSonic1.PCBRegistered)
                        {
                            // errorMessage is reused for the success text, which is shown in a
                            // modal box and then logged at Success level.
                            errorMessage = "PCB with serial ID " + _pcbSerialId + " has been saved on GARRALIA Extranet; PCB No: " + this.m_TSonic1.PcbNumber.ToString() + ".";
                            SafeThread.ShowModalMessageBox(this, errorMessage, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            // These calls run only after the modal box is dismissed. They update
                            // the info view, both extranet lookups, the connection status and the
                            // tab status for the new registration.
                            this.ShowTSonicInfo();
                            this.LookupPCBInfo();
                            this.LookupDeviceInfo();
                            this.ShowTsonicDeviceConnectedStatus();
                            this.SetTabStatus();
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, errorMessage, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success));
                        }
                    }
                    else
                    {
                        SafeThread.ShowModalMessageBox(this, errorMessage, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        // The newlines are removed so that the whole list of invalid fields goes
                        // into a single log entry.
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, errorMessage.Replace(env, string.Empty), SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                    }
                }
                else
                {
                    // Reached when the device is not flagged as detected, the port cannot be
                    // opened, or detection on the port fails.
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Unable to open GARRALIA Device serial port, PCB number not written in the device ", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                    this.DisconnectDevice();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from validation, the extranet call or the refreshes end here. Only
                // the message text is shown, and the finally block still runs.
                SafeThread.ShowModalMessageBox(this, "An error has occured while saving PCB on extranet :" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // TSonicLog is attached again only when no handler remains after the earlier
                // removal. If other handlers kept the callback non-null, nothing is added.
                if (this.m_TSonic1.FLogCallback == null)
                {
                    this.m_TSonic1.FLogCallback += new TSONIC.DelegateDisplayLog(this.TSonicLog);
                }
                this.FlushMouseMessages();
                // ClosePort runs on every path, including when OpenPort failed or was never
                // called.
                this.m_TSonic1.ClosePort();
                this.EnableButtonsAndCursor(true);
                // listThreads is passed by reference, so SharedMethods.RemoveThread can replace
                // the list itself.
                SharedMethods.RemoveThread(saveThread, ref listThreads);
            }
        }
        /// <summary>
        /// Renders PCBIdArray as two uppercase hex digits per byte with no separator. For example,
        /// bytes 0x0A and 0xFF give "0AFF", and an empty array gives an empty string.
        /// </summary>
        private string BuildPcbId()
        {
            return string.Concat(this.m_TSonic1.PCBIdArray.Select(b => b.ToString("X2")));
        }
        /// <summary>
        /// Registers the connected device using the same disable, detach-log, detect, validate,
        /// save and restore sequence as the PCB save. Success is read from DeviceRegistered after
        /// the call.
        /// </summary>
        private void SaveDeviceOnExtranet()
        {
            try
            {
                this.EnableButtonsAndCursor(false);

                if (this.m_TSonic1.FLogCallback != null)
                {
                    this.m_TSonic1.FLogCallback -= new TSONIC.DelegateDisplayLog(this.TSonicLog);
                }
                if (this.m_TSonic1.Detected && this.m_TSonic1.OpenPort() && this.m_TSonic1.DetectTSonic(this.m_TSonic1.portName))
                {
                    string str2 = Environment.NewLine;
                    string errorMessage = "Please enter a correct:  " + str2;
                    bool valid = true;
                    // A value above Int32.MaxValue, such as "3000000000", fails TryParse and
                    // leaves res at 0, which the check below rejects.
                    int.TryParse(txtEqNbr.Text, out int res);
                    int.TryParse(txtGARRALIAOrderNo.Text.Trim(), out int garraLiaOrder);
                    int.TryParse(txtAssignedCompanyID.Text.Trim(), out int asignedCompany);
                    // The equipment number fails if any of these hold: it is empty, it is shorter
                    // than nine characters, it is not a positive int, it equals the factory
                    // equipment number, its mask is incomplete, or it lacks the T-Sonic 1 prefix.
                    // For example, "123456789" passes the length check but can still fail the
                    // prefix check.
                    if (((this.txtEqNbr.Text == string.Empty) || (this.txtEqNbr.TextLength < 9)) || ((res <= 0) || (this.txtEqNbr.Text == FACTORY_EQUIPMENT_NO.ToString())) || ((!this.txtEqNbr.MaskCompleted || !SharedMethods.IsDevicePrefixCorrect(res, DeviceFamilyType.T_SONIC_1))))
                    {
                        errorMessage = errorMessage + "Equipment number  " + str2;
                        // The factory number gets an extra explanatory line on top of the generic
                        // "Equipment number" entry.
                        if (this.txtEqNbr.Text == FACTORY_EQUIPMENT_NO.ToString())
                        {
                            errorMessage = errorMessage + "The device can not be registered with a factory equipment number." + str2;
                        }
                        valid = false;
                    }
                    // The GARRALIA order number is optional. When the box is empty it is not
                    // checked, and garraLiaOrder stays 0.
                    if (this.txtGARRALIAOrderNo.Text != string.Empty)
                    {
                        if ((!this.txtGARRALIAOrderNo.MaskCompleted || (garraLiaOrder <= 0)))
                        {
                            errorMessage = errorMessage + "GARRALIA order number  " + str2;
                            valid = false;
                        }
                    }

                    // An empty company ID leaves asignedCompany at 0 after TryParse, so an empty
                    // field always adds the "Company ID" line.
                    if (this.txtAssignedCompanyID.Text == string.Empty)
                    {
                        if (asignedCompany <= 0)
                        {
                            errorMessage = errorMessage + "Company ID  " + str2;
                            valid = false;
                        }
                    }
                    if (valid)
                    {
                        // The PO number is trimmed, while the comment is sent exactly as typed.
                        // The demo checkbox state and a literal false are the last two arguments.
                        FExtranet.SaveDeviceOnExtranet(this.m_TSonic1, res, asignedCompany, garraLiaOrder, this.txtPoNo.Text.Trim(), this.txtDeviceComment.Text, this.cbDemo.Checked, false);
                        if (this.m_TSonic1.DeviceRegistered)
                        {
                            this.LookupDeviceInfo();
                            this.SetTabStatus();
                            this.ShowTSonicInfo();
                            this.ShowTsonicDeviceConnectedStatus();
                            // The logged number is EquipmentNumber read back from the device
                            // object, not the text in the box.
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, string.Format("Transmitter {0} saved in Extranet", this.m_TSonic1.EquipmentNumber), SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success));
                        }
                    }
                    else
                    {
                        SafeThread.ShowModalMessageBox(this, errorMessage, "Saving Device", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, errorMessage.Replace(str2, string.Empty), SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                    }
                }
                else
                {
                    // As in the PCB save, this covers an undetected device, a port that will not
                    // open, and failed detection on the port.
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Unable to open GARRALIA Device serial port, equipment number not written in the device ", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                    this.DisconnectDevice();
                }
            }
            catch (Exception ex)
            {
                SafeThread.ShowModalMessageBox(this, "And error as occured while saving Device on extranet : " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                if (this.m_TSonic1.FLogCallback == null)
                {
                    this.m_TSonic1.FLogCallback += new TSONIC.DelegateDisplayLog(this.TSonicLog);
                }
                this.m_TSonic1.ClosePort();
                // Here the port is closed before mouse messages are flushed, while the PCB save
                // flushes first. Both re-enable the buttons and remove saveThread last.
                this.FlushMouseMessages();
                this.EnableButtonsAndCursor(true);
                SharedMethods.RemoveThread(saveThread, ref listThreads);
            }
        }
        /// <summary>
        /// A numeric equipment number goes through DeviceTypeInfo, and its p_DeviceTypeName fills
        /// txtDeviceType. Empty or non-numeric text clears the box.
        /// </summary>
        private void DetermineDeviceType(string eqNo)
        {
            if (int.TryParse(eqNo, out int res))
            {
                DeviceTypeInfo info = new DeviceTypeInfo(res);
                SafeThread.SetText(this.txtDeviceType, info.p_DeviceTypeName);
            }
            else
            {
                SafeThread.SetText(this.txtDeviceType, string.Empty);
            }
        }
        /// <summary>
        /// For a detected device that is not yet calibrated, passes the form's equipment, PCB and
        /// batch values to FExtranet.CheckExtranetMatching. When that returns false,
        /// UpdateExtranetInfo is called on the device.
        /// </summary>
        private void CheckExtranetMatching()
        {
            if (m_TSonic1.Detected && !this.m_TSonic1.Calibrated())
            {
                // Each TryParse yields 0 for empty or invalid text. The byte parses also yield 0
                // above 255, so a batch number of "300" is passed as 0.
                UInt32.TryParse(txtPCBno.Text, out UInt32 pcbNo);
                UInt32.TryParse(txtEqNbr.Text, out UInt32 EqNo);
                byte.TryParse(txtBatchNo.Text, out byte batchNo);
                byte.TryParse(txtBatchMonth.Text, out byte batchMonth);
                byte.TryParse(txtBatchYear.Text, out byte batchYear);
                if (!FExtranet.CheckExtranetMatching(this.m_TSonic1, EqNo, pcbNo, batchNo, batchMonth, batchYear))
                {
                    this.m_TSonic1.UpdateExtranetInfo();
                }
            }
        }
        /// <summary>
        /// Writes the before and after levels and the batch data into m_TSonic1, then asks the
        /// device to calibrate between the low and high level bytes. It returns true only when
        /// Calibrate succeeds. Every failure is logged and returns false, and the port is closed on
        /// every path.
        /// </summary>
        private bool WriteCalibrationInfo()
        {
            bool result = false;
            try
            {
                if (this.m_TSonic1.OpenPort())
                {
                    // In calibration-test mode the values go through Convert.ToSingle, which uses
                    // the current culture and throws on bad text. The catch then logs the message
                    // and the method returns false.
                    if (this.fromCalibTest)
                    {
                        this.m_TSonic1.Level1Before = Convert.ToSingle(this.LowValueBeforeTextBox.Text);
                        this.m_TSonic1.Level1After = Convert.ToSingle(this.LowValueAfterTextBox.Text);
                        this.m_TSonic1.Level2Before = Convert.ToSingle(this.HighValueBeforeTextBox.Text);
                        this.m_TSonic1.Level2After = Convert.ToSingle(this.HighValueAfterTextBox.Text);
                    }
                    else
                    {
                        // Otherwise commas become dots and the text is parsed with the invariant
                        // culture, so "12,5" and "12.5" both give 12.5. Text that does not parse
                        // sets the level to 0 instead of failing. Because the levels are passed as
                        // out arguments, they are fields of the device object.
                        float.TryParse(this.LowValueBeforeTextBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out this.m_TSonic1.Level1Before);
                        float.TryParse(this.LowValueAfterTextBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out this.m_TSonic1.Level1After);
                        float.TryParse(this.HighValueBeforeTextBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out this.m_TSonic1.Level2Before);
                        float.TryParse(this.HighValueAfterTextBox.Text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out this.m_TSonic1.Level2After);
                    }
                    // Convert.ToByte throws for empty text, non-numbers or values above 255. That
                    // aborts the method before Calibrate is reached.
                    this.m_TSonic1.BatchNr = Convert.ToByte(this.txtBatchNo.Text);
                    this.m_TSonic1.BatchMonth = Convert.ToByte(this.txtBatchMonth.Text);
                    this.m_TSonic1.BatchYear = Convert.ToByte(this.txtBatchYear.Text);
                    // The low and high level boxes must each hold a byte value. After a successful
                    // call, PWMLevel1 and PWMLevel2 are logged.
                    if (this.m_TSonic1.Calibrate(Convert.ToByte(this.LowLevelTextBox.Text), Convert.ToByte(this.HighLevelTextBox.Text)))
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Calibration Test successful", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success));
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, string.Format("Write calibration value into transmitter successfully. {0} - {1}", this.m_TSonic1.PWMLevel1, this.m_TSonic1.PWMLevel2), SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info));
                        this.ShowTSonicInfo();
                        result = true;
                    }
                    else
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Failed to write calibration value into transmitter", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
                    }
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic1 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning));
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, ex.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error));
            }
            finally
            {
                // This runs even when OpenPort returned false.
                this.m_TSonic1.ClosePort();
            }
            return result;
        }
        /// <summary>
        /// Sets the PCB-registered icon and, for admin users only, switches the PCB fields between
        /// two states. Unregistered means editable, orange fields prefilled from the m_tmp values
        /// and hooked to control_Changed. Registered means white fields, a locked comment,
        /// gbInitTransmitter enabled and the handlers removed. Non-admin users only get the icon.
        /// </summary>
        private void IsNewPcb()
        {
            ChangeStatusPictureBox(m_TSonic1.PCBRegistered ? checkStatusImage : uncheckStatusImage, picBoxPcbRegisteredStausValue);

            if (!m_TSonic1.PCBRegistered && userIsGARRALIAAdmin)
            {
                LoadUserSettings();
                // gbInitTransmitter stays disabled in this state until the registered branch
                // enables it again.
                SafeThread.SetEnability(gbInitTransmitter, false);
                SafeThread.SetReadOnly(txtPcbComment, false);
                SafeThread.SetVisibility(labelInfoValuesPCB, true);
                // A stored value of 0 is shown as an empty box instead of "0", so the save's
                // required-field checks flag it.
                SafeThread.SetText(txtPCBno, m_tmpPcbNo == 0 ? string.Empty : m_tmpPcbNo.ToString());
                SafeThread.SetText(txtBatchNo, m_tmpBatchNo == 0 ? string.Empty : m_tmpBatchNo.ToString());
                SafeThread.SetText(txtBatchMonth, m_tmpBatchMonth == 0 ? string.Empty : m_tmpBatchMonth.ToString());
                SafeThread.SetText(txtBatchYear, m_tmpBatchYear == 0 ? string.Empty : m_tmpBatchYear.ToString());
                SafeThread.SetText(txtPcbComment, m_tmpPcbComment);
                SafeThread.SetBackColor(txtPCBno, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtBatchNo, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtBatchMonth, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtBatchYear, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtPcbComment, Colors.ORANGE_GENERAL);
                // control_Changed is attached only in the unregistered state and is removed again
                // by the registered branch.
                this.txtPCBno.TextChanged += control_Changed;
                this.txtBatchNo.TextChanged += control_Changed;
                this.txtBatchMonth.TextChanged += control_Changed;
                this.txtBatchYear.TextChanged += control_Changed;
                this.txtPcbComment.TextChanged += control_Changed;

            }
            else if (this.m_TSonic1.PCBRegistered && userIsGARRALIAAdmin)
            {
                SafeThread.SetBackColor(txtPCBno, Color.White);
                SafeThread.SetBackColor(txtBatchNo, Color.White);
                SafeThread.SetBackColor(txtBatchYear, Color.White);
                SafeThread.SetBackColor(txtBatchMonth, Color.White);
                SafeThread.SetBackColor(txtPcbComment, Color.White);
                SafeThread.SetEnability(gbInitTransmitter, true);
                SafeThread.SetVisibility(labelInfoValuesPCB, false);
                SafeThread.SetReadOnly(txtPcbComment, true);
                this.txtPCBno.TextChanged -= control_Changed;
                this.txtBatchNo.TextChanged -= control_Changed;
                this.txtBatchMonth.TextChanged -= control_Changed;
                this.txtBatchYear.TextChanged -= control_Changed;
                this.txtPcbComment.TextChanged -= control_Changed;

            }
        }

        /// <summary>
        /// Device counterpart of IsNewPcb, driven by DeviceRegistered. The demo checkbox is tracked
        /// through CheckedChanged. Unlike the PCB variant, it changes no read-only state and no
        /// group enablement.
        /// </summary>
        private void IsNewDevice()
        {
            ChangeStatusPictureBox(m_TSonic1.DeviceRegistered ? checkStatusImage : uncheckStatusImage, picBoxTransmitterRegisteredStausValue);
            if (!m_TSonic1.DeviceRegistered && userIsGARRALIAAdmin)
            {
                LoadUserSettings();
                // As with the PCB fields, a stored 0 appears as an empty box for every numeric
                // field here.
                SafeThread.SetText(txtEqNbr, m_tmpEqNo == 0 ? string.Empty : m_tmpEqNo.ToString());
                SafeThread.SetText(txtAssignedCompanyID, m_tmpCompanyId == 0 ? string.Empty : m_tmpCompanyId.ToString());
                SafeThread.SetText(txtPoNo, m_tmpPoNo);
                SafeThread.SetText(txtGARRALIAOrderNo, m_tmpGarraliaOrder == 0 ? string.Empty : m_tmpGarraliaOrder.ToString());
                SafeThread.SetCheckedValue(cbDemo, m_tmpDemo);
                SafeThread.SetText(txtDeviceComment, m_tmpDeviceComment);
                SafeThread.SetVisibility(labelInfoValuesDevice, true);
                SafeThread.SetBackColor(txtEqNbr, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtAssignedCompanyID, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtPoNo, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtGARRALIAOrderNo, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(cbDemo, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtDeviceComment, Colors.ORANGE_GENERAL);
                this.txtEqNbr.TextChanged += control_Changed;
                this.txtAssignedCompanyID.TextChanged += control_Changed;
                this.txtPoNo.TextChanged += control_Changed;
                this.txtGARRALIAOrderNo.TextChanged += control_Changed;
                this.cbDemo.CheckedChanged += control_Changed;
                this.txtDeviceComment.TextChanged += control_Changed;
            }
            else if (this.m_TSonic1.DeviceRegistered && userIsGARRALIAAdmin)
            {
                SafeThread.SetVisibility(labelInfoValuesDevice, false);
                SafeThread.SetBackColor(txtEqNbr, Color.White);
                SafeThread.SetBackColor(txtAssignedCompanyID, Color.White);
                SafeThread.SetBackColor(txtPoNo, Color.White);
                SafeThread.SetBackColor(txtGARRALIAOrderNo, Color.White);
                SafeThread.SetBackColor(cbDemo, Color.White);
                SafeThread.SetBackColor(txtDeviceComment, Color.White);
                this.txtEqNbr.TextChanged -= control_Changed;
                this.txtAssignedCompanyID.TextChanged -= control_Changed;
                this.txtPoNo.TextChanged -= control_Changed;
                this.txtGARRALIAOrderNo.TextChanged -= control_Changed;
                this.cbDemo.CheckedChanged -= control_Changed;
                this.txtDeviceComment.TextChanged -= control_Changed;
            }
        }
        /// <summary>
        /// Determine le statut actuel de la restriction ( période gratuite ) 
        /// </summary>
        /// <param name="lifetimewarr"></param>
        private void DetermineLifetimeWarrantyStatus(LifetimeWarrantyStatus lifetimewarr)
        {
            // Each listed warranty state has its own status image. Any value not listed falls to
            // the default and shows the question-mark image.
            switch (lifetimewarr)
            {
                case LifetimeWarrantyStatus.History:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.circle_question); //histo
                    break;
                case LifetimeWarrantyStatus.OutOfLifeTime:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.status_checked);//Unrestricted
                    break;
                case LifetimeWarrantyStatus.InWarrantyRestricted:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.circle_warning_yellow);//restricted
                    break;
                case LifetimeWarrantyStatus.InLifeTimeWarrantyLimitOver

                    :
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.circle_warning_orange);//warning
                    break;
                case LifetimeWarrantyStatus.InLifeTimeWarrantyLimitOverCannotCalibrate:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.status_unchecked);// Blocked
                    break;
                default:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.status_question);
                    break;
            }
        }
        /// <summary>
        /// Shows or hides the extranet device link, its icon and the device refresh button
        /// together.
        /// </summary>
        private void DeviceInfoActions(bool status)
        {
            SafeThread.SetVisibility(this.icoLnkExtranetDevice, status);
            SafeThread.SetVisibility(this.lnkExtranetDevice, status);
            SafeThread.SetVisibility(this.btnRefreshDeviceInfo, status);
        }
        /// <summary>
        /// Shows or hides the companies link, its icon and the assignment refresh button together.
        /// </summary>
        private void AssignementsInfoActions(bool status)
        {
            SafeThread.SetVisibility(this.icoLnkExtranetCompanies, status);
            SafeThread.SetVisibility(this.lnkExtranetCompanies, status);
            SafeThread.SetVisibility(this.btnRefreshAssignementInfo, status);
        }
        /// <summary>
        /// Toggles both link groups with one flag.
        /// </summary>
        private void AllLinkActions(bool status)
        {
            this.DeviceInfoActions(status);
            this.AssignementsInfoActions(status);
        }

        /// <summary>
        /// Resets the extranet PCB panel first, then the extranet device panel.
        /// </summary>
        private void ClearExtranetInfo()
        {
            ClearExtranetPcbInfo();
            ClearExtranetDeviceInfo();
        }

        /// <summary>
        /// Extranet values use "-" as a placeholder, while the comment is left empty.
        /// </summary>
        private void ClearExtranetPcbInfo()
        {
            SafeThread.SetText(txtLblExtraSerialId, "-");
            SafeThread.SetText(txtLblExtraPcbNo, "-");
            SafeThread.SetText(txtLblExtraIssue, "-");
            SafeThread.SetText(txtLblExtraBatchNo, "-");
            SafeThread.SetText(txtLblExtraBatchMonth, "-");
            SafeThread.SetText(txtLblExtraBatchYear, "-");
            SafeThread.SetText(txtLblExtraPcbComment, string.Empty);
        }
        /// <summary>
        /// Uses the same placeholder convention and also unchecks the extranet demo box.
        /// </summary>
        private void ClearExtranetDeviceInfo()
        {
            SafeThread.SetText(txtLblExtraEqNo, "-");
            SafeThread.SetText(txtLblExtraDeviceType, "-");
            SafeThread.SetText(txtLblExtraCompanyID, "-");
            SafeThread.SetText(txtLblExtraPoNo, "-");
            SafeThread.SetText(txtLblExtraGARRALIAOrder, "-");
            SafeThread.SetText(txtLblExtraCalibrated, "-");
            SafeThread.SetText(txtLblExtraDeviceComment, string.Empty);
            SafeThread.SetCheckedValue(cbExtraDemo, false);
        }
        /// <summary>
        /// Resets the editable PCB and device fields to empty and unchecks demo. The two header
        /// labels get "-" like the extranet panels.
        /// </summary>
        private void ClearDevicesInfo()
        {
            SafeThread.SetText(tSonicPcbNr, "-");
            SafeThread.SetText(tSonicEqNr, "-");
            SafeThread.SetText(txtSerialId, string.Empty);
            SafeThread.SetText(txtPCBno, string.Empty);
            SafeThread.SetText(txtPcbIssue, string.Empty);
            SafeThread.SetText(txtBatchNo, string.Empty);
            SafeThread.SetText(txtBatchMonth, string.Empty);
            SafeThread.SetText(txtBatchYear, string.Empty);
            SafeThread.SetText(txtPcbComment, string.Empty);
            SafeThread.SetText(txtEqNbr, string.Empty);
            SafeThread.SetText(txtMacAdress, string.Empty);
            SafeThread.SetText(txtDeviceType, string.Empty);
            SafeThread.SetText(txtAssignedCompanyID, string.Empty);
            SafeThread.SetText(txtPoNo, string.Empty);
            SafeThread.SetText(txtCalibrated, string.Empty);
            SafeThread.SetText(txtFirmware, string.Empty);
            SafeThread.SetText(txtDeviceComment, string.Empty);
            SafeThread.SetCheckedValue(cbDemo, false);
        }
        #endregion
    }
}
