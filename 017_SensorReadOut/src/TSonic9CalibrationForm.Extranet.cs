/*
 * Writes PCB and batch data from the T-Sonic 9 calibration form into the connected device, saves
 * device or PCB records through FExtranet, and reads those records back into the form. The three
 * write or save methods share one sequence: disable the buttons, detach the TSonicLog callback,
 * open the serial port and detect the device, check the form fields while building one error
 * message, act, and finally restore the callback, close the port, re-enable the buttons and remove
 * saveThread from listThreads. After a successful action they refresh the form through
 * ShowTSonicInfo, LookupPCBInfo or LookupDeviceInfo, ShowTsonicDeviceConnectedStatus and
 * SetTabStatus. The lookup methods copy the record held in FExtranet.Transmitter into text boxes
 * and labels, and in finally they call IsNewDevice or IsNewPcb to update the registration status
 * image.
 */
using FSM.SerialPortTool;
using Infragistics.Win.UltraWinMaskedEdit;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SensorReadOut.TSONIC;
using SensorReadout.Properties;
using SensorReadout.Reports;
using SensorReadout.ExtranetAccess;
using SensorReadout.HelperClass;
using SensorReadout.InputValidation;
using SensorReadout.Options;
using SharedFormsClasses.Include;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SharedFormsClasses.Style;
using SharedFormsClasses.Trees;
using SharedFormsClasses.Data;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using SharedFormsClasses.Controls;
using SingletonLogger.Logger;
using SDT.SharedClasses.Common;
using System.Diagnostics.CodeAnalysis;
using SDT.LocalDebug;

namespace SensorReadout
{
    /// <summary>
    /// Class representing the T-Sonic 9 Calibration/Export SensorReadout form section
    /// </summary>
    public partial class TSonic9CalibrationForm

    {
        /// <summary>
        /// Write PCB info in device
        /// </summary>
        private void WritePcbInDevice()
        {
            // Writes the PCB number and the batch number, month and year typed in the form into
            // the connected device through UpdateExtranetInfo. If that call reports failure, the
            // in-memory values are rolled back.
            string newLine = Environment.NewLine;
            // Every exit from the try reaches the finally block, which closes the port and
            // re-enables the buttons. This includes a failed port open and any exception.
            try
            {
                EnableButtonsAndCursor(false);
                // TSonicLog is detached for the length of the operation and attached again in
                // finally. Under the following condition, the port is opened only when the device
                // is marked Detected, and DetectTSonic runs only when the port opened.
                if (m_TSonic9.FLogCallback != null)
                    m_TSonic9.FLogCallback -= TSonicLog;

                //Open serial port and detect device
                if (m_TSonic9.Detected && m_TSonic9.OpenPort() && m_TSonic9.DetectTSonic(m_TSonic9.portName))
                {
                    // The error text starts with this header and gains one line for each invalid
                    // field. For example, an empty batch number and a month of 13 give the header,
                    // then "Batch number", then "Batch month".
                    string msg = @"Please enter a correct:  " + newLine;
                    // Parse values
                    byte batchNr;
                    // byte.TryParse leaves 0 when the text is not a whole number from 0 to 255. So
                    // "300" or "abc" become 0 and are flagged by the positive-value checks below.
                    byte.TryParse(SafeThread.GetText(txtBatchNo), out batchNr);
                    byte batchMonth;
                    byte.TryParse(SafeThread.GetText(txtBatchMonth), out batchMonth);
                    byte batchYear;
                    byte.TryParse(SafeThread.GetText(txtBatchYear), out batchYear);
                    // validPcb only ever changes from true to false, so all invalid fields are
                    // collected and reported together rather than stopping at the first one.
                    bool validPcb = true;

                    TextBoxLogger.AppendText(logTextBox, false, "Start writing information into the device", TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                    // Check values
                    int value;
                    // An empty PCB box leaves value at 0 and skips the mask check. A blank PCB
                    // number therefore passes validation, and 0 is what gets written as the PCB
                    // number.
                    int.TryParse(SafeThread.GetText(txtPCBno).Trim(), out value);
                    if (SafeThread.GetText(txtPCBno) != string.Empty)
                    {
                        // A filled PCB box is rejected when its mask is not completed or the
                        // parsed value is negative.
                        if (!txtPCBno.MaskCompleted || (value < 0))
                        {
                            msg += @"PCB number  " + newLine;
                            validPcb = false;
                        }
                    }
                    if (SafeThread.GetText(txtBatchNo) == string.Empty || batchNr <= 0)
                    {
                        msg += @"Batch number  " + newLine;
                        validPcb = false;
                    }
                    // The month must be 1 to 12, so both 0 and 13 are flagged.
                    if (SafeThread.GetText(txtBatchMonth) == string.Empty || batchMonth <= 0 || batchMonth > 12)
                    {
                        msg += @"Batch month  " + newLine;
                        validPcb = false;
                    }
                    // The year is only required to be positive. The byte parse above already
                    // limits it to 255.
                    if (SafeThread.GetText(txtBatchYear) == string.Empty || batchYear <= 0)
                    {
                        msg += @"Batch year  " + newLine;
                        validPcb = false;
                    }
                    if (validPcb)
                    {
                        // msg is cleared so it can carry the outcome of the write instead of the
                        // validation header.
                        msg = string.Empty;
                        TSonic9 old = m_TSonic9;
                        // The current values are kept before the new ones are assigned, so a
                        // failed write can put the object back as it was.
                        var oldPcbNumber = m_TSonic9.PcbNumber;
                        var oldBatchNr = m_TSonic9.BatchNr;
                        var oldBatchMonth = m_TSonic9.BatchMonth;
                        var oldBatchYear = m_TSonic9.BatchYear;
                        //write PCB info in device
                        m_TSonic9.PcbNumber = (uint)value;
                        m_TSonic9.BatchNr = batchNr;
                        m_TSonic9.BatchMonth = batchMonth;
                        m_TSonic9.BatchYear = batchYear;
                        // UpdateExtranetInfo is called only after all four properties hold the new
                        // values. A false result triggers the rollback below, so the object does
                        // not keep values the device reported as not written.
                        if(!m_TSonic9.UpdateExtranetInfo())
                        {
                            msg = "Unable to write PCB information in the device!";
                            m_TSonic9 = old;
                            m_TSonic9.PcbNumber = oldPcbNumber;
                            m_TSonic9.BatchNr = oldBatchNr;
                            m_TSonic9.BatchMonth = oldBatchMonth;
                            m_TSonic9.BatchYear = oldBatchYear;
                            TextBoxLogger.AppendText(logTextBox, true, msg, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        }
                        else
                        {
                            msg = "The information has been successfully written in the device!";
                            // On success the operator is informed first. The form is then
                            // refreshed from the device object and the extranet lookups.
                            SafeThread.ShowModalMessageBox(this, msg, "", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            //update GUI with PCB info
                            ShowTSonicInfo();
                            // LookupPCBInfo re-reads the PCB record for the new values and ends in
                            // IsNewPcb, which updates the PCB registration status.
                            LookupPCBInfo();
                            //displays the connected icon near Tsonic9
                            ShowTsonicDeviceConnectedStatus();
                            SetTabStatus();
                            TextBoxLogger.AppendText(logTextBox, true, msg, TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                        }
                    }
                    else
                    {
                        // The log gets the same text with the line breaks removed so it fits on
                        // one log row. The message box keeps one field per line.
                        TextBoxLogger.AppendText(logTextBox, true, msg.Replace(newLine, string.Empty), TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        SafeThread.ShowModalMessageBox(this, msg, "Writing PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    TextBoxLogger.AppendText(logTextBox, true, "Unable to open SDT Device serial port, PCB number not written in the device ", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    // This branch runs when the device is not detected, the port cannot be opened,
                    // or detection on portName fails. In each case the device is disconnected.
                    DisconnectDevice();
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported to the operator, and the finally block still runs.
                SafeThread.ShowModalMessageBox(this, "An error has occured while writing PCB info on the device :" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // TSonicLog is attached again only when the callback is empty. This keeps it from
                // being added a second time if the try exited before the detach step ran.
                if (m_TSonic9.FLogCallback == null)
                    m_TSonic9.FLogCallback += TSonicLog;
                FlushMouseMessages();
                // ClosePort runs on every path, including the one where OpenPort succeeded but
                // DetectTSonic failed.
                m_TSonic9.ClosePort();
                EnableButtonsAndCursor(true);
                // saveThread is removed from listThreads whatever the outcome of the operation.
                SharedMethods.RemoveThread(saveThread, ref listThreads);
            }
        }
        /// <summary>
        /// Save device
        /// </summary>
        private void SaveDeviceOnExtranet()
        {
            // Checks the equipment number, SDT order number and company ID. It then passes them,
            // with the PO number, comment, demo flag and formIsClosed, to
            // FExtranet.SaveDeviceOnExtranet. The form is refreshed only when the device is marked
            // registered afterwards.
            try
            {
                EnableButtonsAndCursor(false);
                if (m_TSonic9.FLogCallback != null)
                    m_TSonic9.FLogCallback -= TSonicLog;

                //Open serial port and detect device
                if (m_TSonic9.Detected && m_TSonic9.OpenPort() && m_TSonic9.DetectTSonic(m_TSonic9.portName))
                {
                    // Parse values
                    int SDTOrderNo = 0; int assignedCompanyId; int eqNbr;
                    // A failed parse leaves 0 in each variable, and the checks below treat 0 as
                    // invalid wherever a value is required.
                    int.TryParse(SafeThread.GetText(txtSDTOrderNo).Trim(), out SDTOrderNo);
                    int.TryParse(SafeThread.GetText(txtAssignedCompanyID).Trim(), out assignedCompanyId);
                    int.TryParse(SafeThread.GetText(txtEqNbr), out eqNbr);
                    // Check values for serial port device
                    string newLine = Environment.NewLine;
                    string msg = @"Please enter a correct:  " + newLine;
                    bool validDevice = true;

                    // The prefix test runs even when the equipment box is empty, with eqNbr then
                    // 0. So an empty equipment number is flagged whenever IsDevicePrefixCorrect
                    // rejects 0.
                    if ((SafeThread.GetText(txtEqNbr) != string.Empty && (!txtEqNbr.MaskCompleted  || eqNbr <= 0)) || !SharedMethods.IsDevicePrefixCorrect(eqNbr, DeviceFamilyType.TSonic9))
                    {
                        msg += @"Equipment number  " + newLine;
                        validDevice = false;
                    }
                    // The SDT order number is optional. An empty box passes with SDTOrderNo 0,
                    // while a filled box needs a completed mask and a positive value.
                    if (SafeThread.GetText(txtSDTOrderNo) != string.Empty)
                    {
                        if (!txtSDTOrderNo.MaskCompleted || SDTOrderNo <= 0)
                        {
                            msg += @"SDT order number  " + newLine;
                            validDevice = false;
                        }
                    }
                    // This is flagged when the box is empty or the parsed id is not
                    // positive.
                    if (SafeThread.GetText(txtAssignedCompanyID) == string.Empty || assignedCompanyId <= 0)
                    {
                        msg += @"Company ID  " + newLine;
                        validDevice = false;
                    }
                    if (validDevice)
                    {
                        // Save device on extranet
                        FExtranet.SaveDeviceOnExtranet(m_TSonic9, eqNbr, assignedCompanyId, SDTOrderNo,
                            SafeThread.GetText(txtPoNo).Trim(), SafeThread.GetText(txtDeviceComment), cbDemo.Checked, formIsClosed);
                        //Refresh device info from GUI
                        if (m_TSonic9.DeviceRegistered)
                        {
                            // LookupDeviceInfo re-reads the saved record, so the form shows what
                            // the extranet now holds before the status icon and tabs are updated.
                            LookupDeviceInfo();
                            ShowTSonicInfo();
                            ShowTsonicDeviceConnectedStatus();
                            SetTabStatus();
                            TextBoxLogger.AppendText(logTextBox, true, "Transmitter " + m_TSonic9.EquipmentNumber.ToString() + " saved in Extranet", TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                        }
                    }
                    else
                    {
                        // When any field is invalid, nothing is sent to the extranet; only the
                        // collected message is shown and logged.
                        SafeThread.ShowModalMessageBox(this, msg, "Saving Device", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        TextBoxLogger.AppendText(logTextBox, true, msg.Replace(newLine, string.Empty), TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }
                }
                else
                {
                    TextBoxLogger.AppendText(logTextBox, true, "Unable to open SDT Device serial port, equipment number not written in the device ", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    DisconnectDevice();
                }
            }
            catch (Exception ex)
            {
                SafeThread.ShowModalMessageBox(this, "An error as occured while saving device on extranet: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                if (m_TSonic9.FLogCallback == null)
                    m_TSonic9.FLogCallback += TSonicLog;
                m_TSonic9.ClosePort();
                EnableButtonsAndCursor(true);
                FlushMouseMessages();
                SharedMethods.RemoveThread(saveThread, ref listThreads);
            }
        }
        /// <summary>
        /// Save PCB on extranet
        /// </summary>
        private void SavePcbOnExtranet()
        {
            // Checks the PCB number and batch fields under the same rules as WritePcbInDevice, but
            // parses them as int. It saves them through FExtranet.SavePcbOnExtranet instead of
            // writing to the device.
            try
            {
                EnableButtonsAndCursor(false);
                if (m_TSonic9.FLogCallback != null)
                    m_TSonic9.FLogCallback -= TSonicLog;

                //Open serial port and detect device
                if (m_TSonic9.Detected && m_TSonic9.OpenPort() && m_TSonic9.DetectTSonic(m_TSonic9.portName))
                {
                    string newLine = Environment.NewLine;
                    string msg = @"Please enter a correct:  " + newLine;
                    // Parse values
                    int batchNr; int.TryParse(txtBatchNo.Text, out batchNr);
                    // Because these values are parsed as int, a batch number of 300 passes here.
                    // The byte parse in WritePcbInDevice turns the same 300 into 0 and rejects it.
                    int batchMonth; int.TryParse(txtBatchMonth.Text, out batchMonth);
                    int batchYear; int.TryParse(txtBatchYear.Text, out batchYear);
                    int pcbNr;
                    bool validPcb = true;
                    // Check values for serial port device
                    int.TryParse(SafeThread.GetText(txtPCBno).Trim(), out pcbNr);
                    // As in WritePcbInDevice, an empty PCB box leaves pcbNr at 0 and is accepted.
                    if (SafeThread.GetText(txtPCBno) != string.Empty)
                    {
                        if (!txtPCBno.MaskCompleted || (pcbNr < 0))
                        {
                            msg += @"PCB number  " + newLine;
                            validPcb = false;
                        }
                    }
                    if (SafeThread.GetText(txtBatchNo) == string.Empty || batchNr <= 0)
                    {
                        msg += @"Batch number  " + newLine;
                        validPcb = false;
                    }
                    if (SafeThread.GetText(txtBatchMonth) == string.Empty || batchMonth <= 0 || batchMonth > 12)
                    {
                        msg += @"Batch month  " + newLine;
                        validPcb = false;
                    }
                    if (SafeThread.GetText(txtBatchYear) == string.Empty || batchYear <= 0)
                    {
                        msg += @"Batch year  " + newLine;
                        validPcb = false;
                    }

                    if (validPcb)
                    {
                        msg = string.Empty;
                        // save PCB on extranet
                        FExtranet.SavePcbOnExtranet(m_TSonic9, pcbNr, batchNr, batchMonth, batchYear, txtPcbComment.Text);
                        //Refresh PCB info from GUI
                        if (m_TSonic9.PCBRegistered)
                        {
                            // The success text is set only when PCBRegistered is true after the
                            // save. Otherwise msg stays empty.
                            msg = "PCB with serial ID " + _pcbSerialId + " has been saved on SDT Extranet; PCB No: " + m_TSonic9.PcbNumber.ToString() + ".";
                            TextBoxLogger.AppendText(logTextBox, true, msg, TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                        }
                        // This information box and the refresh that follows run on both outcomes
                        // of the save.
                        SafeThread.ShowModalMessageBox(this, msg, "", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                        ShowTSonicInfo();
                        LookupPCBInfo();
                        // LookupDeviceInfo follows LookupPCBInfo, so both the PCB and the device
                        // records are re-read after the save.
                        LookupDeviceInfo();
                        ShowTsonicDeviceConnectedStatus();
                        SetTabStatus();

                    }
                    else
                    {
                        SafeThread.ShowModalMessageBox(this, msg, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        TextBoxLogger.AppendText(logTextBox, true, msg.Replace(newLine, string.Empty), TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }
                }
                else
                {
                    TextBoxLogger.AppendText(logTextBox, true, "Unable to open SDT Device serial port, PCB number not written in the device ", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    DisconnectDevice();
                }
            }
            catch (Exception ex)
            {
                SafeThread.ShowModalMessageBox(this, "An error has ocurred while saving PCB on occured: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                if (m_TSonic9.FLogCallback == null)
                    m_TSonic9.FLogCallback += TSonicLog;
                m_TSonic9.ClosePort();
                EnableButtonsAndCursor(true);
                FlushMouseMessages();
                SharedMethods.RemoveThread(saveThread, ref listThreads);
            }
        }
        /// <summary>
        /// Find equipment info from Extranet
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We catch and handle everything")]
        private void LookupDeviceInfo()
        {
            // Looks up the transmitter by _pcbSerialId and equipment number and copies the result
            // into m_devInfoExtranet and the form. DeviceRegistered is set from whether the lookup
            // found a record.
            try
            {
                // Without a detected device or an extranet login, nothing is looked up.
                // IsNewDevice still runs in finally with the current DeviceRegistered value.
                if (m_TSonic9.Detected && ExtranetLoggedIn)
                {
                    // FExtranet.Transmitter is read only after this lookup returns true.
                    if (FExtranet.LookupTransmitterInfo(_pcbSerialId, (int)m_TSonic9.EquipmentNumber))
                    {
                        m_devInfoExtranet = FExtranet.Transmitter;
                        PopulateExtranetDeviceInfoInGUI();
                        m_TSonic9.DeviceRegistered = true;

                        // A company ID of 0 is treated as no assignment, which hides the
                        // assignment info and disables the link actions. Any other ID shows the
                        // assignment and enables them.
                        if (m_devInfoExtranet.p_ExtranetAssignedCompanyId != 0)
                        {
                            ShowAssignementInfo();
                            AllLinkActions(true);
                        }
                        else
                        {
                            AssignementInfoActions(false);
                            AllLinkActions(false);
                        }
                    }
                    else
                    {
                        // When no record is found, registration is cleared and the extranet device
                        // fields are emptied, so values from an earlier lookup are not left on
                        // screen.
                        m_TSonic9.DeviceRegistered = false;
                        AllLinkActions(false);
                        ClearExtranetDeviceInfo();
                        TextBoxLogger.AppendText(logTextBox, false, "Device with EquipmentNumber: " + m_TSonic9.EquipmentNumber.ToString() + " and SerialId: " + _pcbSerialId + " was not found on Extranet ", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }
                }
            }
            catch (ThreadAbortException ex)
            {
                // A thread abort during the lookup marks the device unregistered and logs the
                // message. The runtime raises ThreadAbortException again at the end of this catch,
                // and the finally block still runs.
                m_TSonic9.DeviceRegistered = false;
                AllLinkActions(false);
                TextBoxLogger.AppendText(logTextBox, false, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            finally
            {
                // IsNewDevice runs on every path, so the registration image and the editable
                // fields follow DeviceRegistered after each lookup.
                IsNewDevice();
            }
        }
        /// <summary>
        /// Populate device info inside GUI
        /// </summary>
        private void PopulateExtranetDeviceInfoInGUI()
        {
            // Populate device form with info from extranet
            SafeThread.SetText(txtAssignedCompanyID, (m_devInfoExtranet.p_ExtranetAssignedCompanyId).ToString());
            // The record in m_devInfoExtranet goes both into the editable device fields and into
            // the read-only extranet labels. A zero number becomes empty text in an edit box and
            // "-" in a label.
            SafeThread.SetText(txtPoNo, m_devInfoExtranet.p_PoNo);
            SafeThread.SetText(txtSDTOrderNo, (m_devInfoExtranet.p_SDTPoNo == 0 ? string.Empty : m_devInfoExtranet.p_SDTPoNo.ToString()));
            SafeThread.SetCheckedValue(cbDemo, m_devInfoExtranet.p_Demo);
            SafeThread.SetText(txtDeviceComment, m_devInfoExtranet.p_EquipmentComment);
            
            SafeThread.SetText(txtLblExtraEqNo, (m_devInfoExtranet.p_EquipmentNr == 0 ? "-" : m_devInfoExtranet.p_EquipmentNr.ToString()));
            SafeThread.SetText(txtLblExtraDeviceType, (m_devInfoExtranet.p_DeviceType.ToString() == string.Empty? "-": m_devInfoExtranet.p_DeviceType.ToString()));
            // The company label is copied from the text box set above. A company ID of 0 therefore
            // shows "0" here, not "-", because 0.ToString() is never empty.
            SafeThread.SetText(txtLblExtraCompanyID, SafeThread.GetText(txtAssignedCompanyID) == string.Empty ? "-" : SafeThread.GetText(txtAssignedCompanyID));
            SafeThread.SetText(txtLblExtraPoNo, (m_devInfoExtranet.p_PoNo == string.Empty ? "-" : m_devInfoExtranet.p_PoNo));
            SafeThread.SetText(txtLblExtraSDTOrder, (m_devInfoExtranet.p_SDTPoNo == 0 ? "-" : m_devInfoExtranet.p_SDTPoNo.ToString()));
            SafeThread.SetCheckedValue(cbExtraDemo, m_devInfoExtranet.p_Demo);
            SafeThread.SetText(txtLblExtraDeviceComment, m_devInfoExtranet.p_EquipmentComment);
            DetermineLifetimeWarrantyStatus(m_devInfoExtranet.p_LifeTimeWarrantyStatus);
            // CheckCalibrationDate is given the due date and the calibrated label, and its bool
            // result picks the check or uncheck image.
            bool ok = FormsMethods.CheckCalibrationDate(m_devInfoExtranet.p_CalibrationDueDate, txtLblExtraCalibrated);
            ChangeStatusPictureBox(ok ? checkStatusImage : uncheckStatusImage, picBoxTransmitterCalibratedStatusValue);
        }
        /// <summary>
        /// Show the device type matching the equipment number
        /// </summary>
        /// <param name="eqNo">Equipment number</param>
        private void DetermineDeviceType(string eqNo)
        {
            // Only text that parses fully as int gives a device type. Text such as "12A", or an
            // empty string, clears the device type box.
            int eqNr;
            if (int.TryParse(eqNo, out eqNr))
            {
                // DeviceTypeInfo is built from the numeric equipment number and supplies the name
                // shown.
                DeviceTypeInfo di = new DeviceTypeInfo(eqNr);
                SafeThread.SetText(txtDeviceType, di.p_DeviceTypeName);

            }
            else
            { SafeThread.SetText(txtDeviceType, string.Empty); }
        }
        /// <summary>
        /// Show the lifetime warranty status image
        /// </summary>
        /// <param name="lifetimewarr">Lifetime warranty status</param>
        private void DetermineLifetimeWarrantyStatus(LifetimeWarrantyStatus lifetimewarr)
        {
            // Each warranty level maps to one image. The default branch covers any value outside
            // the five named cases.
            switch (lifetimewarr)
            {
                case LifetimeWarrantyStatus.Undefined:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.circle_question);
                    break;
                case LifetimeWarrantyStatus.Full:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.status_checked); // Checkmark
                    break;
                case LifetimeWarrantyStatus.Limited:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.circle_warning_yellow); // Exclamationmark
                    break;
                case LifetimeWarrantyStatus.Reduced:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.circle_warning_orange); // Exclamationmark
                    break;
                case LifetimeWarrantyStatus.Void:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.status_unchecked);
                    break;
                default:
                    SafeThread.SetImage(picBoxLifetimeWarrantyStatusValue, Resources.status_question);
                    break;
            }
        }
        /// <summary>
        /// Update the device registration status and the editable device fields
        /// </summary>
        private void IsNewDevice()
        {
            // The editable-field changes below apply only to Admin users. For other user groups,
            // only the registered image is updated.
            LoadUserSettings();
            ChangeStatusPictureBox(m_TSonic9.DeviceRegistered ? checkStatusImage : uncheckStatusImage, picBoxTransmitterRegisteredStausValue);
            // If device is not registered -> enable debugging GUI
            if (!m_TSonic9.DeviceRegistered && FExtranet.Operator.User.UserGroup == ExtranetUserGroup.Admin)
            {
                // For an unregistered device, the edit fields are filled from the m_tmp values,
                // with 0 shown as empty text. They are then highlighted orange and hooked to
                // control_Changed.
                SafeThread.SetVisibility(labelInfoValuesDevice, true);
                SafeThread.SetText(txtEqNbr, m_tmpEqNo == 0 ? string.Empty : m_tmpEqNo.ToString());
                SafeThread.SetText(txtAssignedCompanyID, m_tmpCompanyId == 0 ? string.Empty : m_tmpCompanyId.ToString());
                SafeThread.SetText(txtPoNo, m_tmpPoNo);
                SafeThread.SetText(txtSDTOrderNo, m_tmpSdtOrder == 0 ? string.Empty : m_tmpSdtOrder.ToString());
                SafeThread.SetText(txtDeviceComment, m_tmpDeviceComment);
                SafeThread.SetCheckedValue(cbDemo, m_tmpDemo);
                SafeThread.SetBackColor(txtEqNbr, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtAssignedCompanyID, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtPoNo, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtSDTOrderNo, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(txtDeviceComment, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(cbDemo, Colors.ORANGE_GENERAL);
                // The handlers are attached after the fields are filled, so the SetText calls
                // above do not raise control_Changed through these subscriptions.
                txtEqNbr.TextChanged += control_Changed;
                txtAssignedCompanyID.TextChanged += control_Changed;
                txtPoNo.TextChanged += control_Changed;
                txtSDTOrderNo.TextChanged += control_Changed;
                txtDeviceComment.TextChanged += control_Changed;
                cbDemo.CheckedChanged += control_Changed;
            }
            // If device is registered -> disable debugging GUI
            else if (m_TSonic9.DeviceRegistered && FExtranet.Operator.User.UserGroup == ExtranetUserGroup.Admin)
            {
                // For a registered device, the highlight is removed and control_Changed is
                // unhooked from the same six controls.
                SafeThread.SetVisibility(labelInfoValuesDevice, false);
                SafeThread.SetBackColor(txtEqNbr, Color.White);
                SafeThread.SetBackColor(txtAssignedCompanyID, Color.White);
                SafeThread.SetBackColor(txtPoNo, Color.White);
                SafeThread.SetBackColor(txtSDTOrderNo, Color.White);
                SafeThread.SetBackColor(cbDemo, SystemColors.Control);
                SafeThread.SetBackColor(txtDeviceComment, Color.White);
                txtEqNbr.TextChanged -= control_Changed;
                txtAssignedCompanyID.TextChanged -= control_Changed;
                txtPoNo.TextChanged -= control_Changed;
                txtSDTOrderNo.TextChanged -= control_Changed;
                cbDemo.CheckedChanged -= control_Changed;
                txtDeviceComment.TextChanged -= control_Changed;
            }
        }
        /// <summary>
        /// Find pcb info from Extranet
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We catch and handle everything")]
        private void LookupPCBInfo()
        {
            // Looks up the PCB by the hex form of PCBIdArray and sets PCBRegistered from the
            // result. IsNewPcb runs afterwards on every path.
            try
            {
                if (m_TSonic9.Detected && ExtranetLoggedIn)
                {
                    // Each byte becomes two uppercase hex digits, so the bytes 0x0A and 0xFF give
                    // "0AFF".
                    string serialId = string.Concat(m_TSonic9.PCBIdArray.Select(b => b.ToString("X2")));
                    if (FExtranet.LookupTransmitterPCBInfo(serialId))
                    {
                        PopulateExtranetPCBInfoInGUI();
                        m_TSonic9.PCBRegistered = true;
                    }
                    else
                    {
                        // When no PCB record is found, the extranet PCB fields are cleared so they
                        // do not show an earlier record.
                        m_TSonic9.PCBRegistered = false;
                        ClearExtranetPCBInfo();
                        TextBoxLogger.AppendText(logTextBox, false, "PCB with PcbNumber: " + m_TSonic9.PcbNumber.ToString() + " and SerialId: " + _pcbSerialId + " was not found on Extranet ", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // A thread abort or a null reference during the lookup is treated as not
                // registered, and neither case is logged.
                m_TSonic9.PCBRegistered = false;
            }
            catch (NullReferenceException)
            {
                m_TSonic9.PCBRegistered = false;
            }
            finally
            {
                // IsNewPcb runs on every path, so the PCB status follows PCBRegistered after each
                // lookup.
                IsNewPcb();
            }
        }
        /// <summary>
        /// Populate PCB info inside GUI
        /// </summary>
        private void PopulateExtranetPCBInfoInGUI()
        {
            // extranet -> populate GUI with found values
            GARRALIADeviceInfo pcb = FExtranet.Transmitter;
            // Populate PCB form with info from extranet
            SafeThread.SetText(txtPcbComment, pcb.p_PcbComment);
            // The PCB record is read from FExtranet.Transmitter, the same object the device lookup
            // fills, so this method relies on a successful LookupTransmitterPCBInfo just before
            // it.
            SafeThread.SetText(txtLblExtraSerialId, pcb.p_PcbSerialId);
            // A zero PCB number, issue, batch number, month or year is shown as "-" in its label.
            SafeThread.SetText(txtLblExtraPcbNo, (pcb.p_PcbNr == 0 ? "-" : pcb.p_PcbNr.ToString()));
            SafeThread.SetText(txtLblExtraIssue, (pcb.p_PcbIssue == 0 ? "-" : pcb.p_PcbIssue.ToString()));
            SafeThread.SetText(txtLblExtraBatchNo, (pcb.p_BatchNr == 0 ? "-" : pcb.p_BatchNr.ToString()));
            SafeThread.SetText(txtLblExtraBatchMonth, (pcb.p_BatchMonth == 0 ? "-" : pcb.p_BatchMonth.ToString()));
            SafeThread.SetText(txtLblExtraBatchYear, (pcb.p_BatchYear == 0 ? "-" : pcb.p_BatchYear.ToString()));
            // The PCB comment is written to both the editable comment box and its read-only label.
            SafeThread.SetText(txtLblExtraPcbComment, pcb.p_PcbComment);
            
        }
    }
}
