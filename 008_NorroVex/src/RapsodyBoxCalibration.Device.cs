/*
 * Fills and locks or unlocks the PCB and device sections of the calibration form from Extranet
 * lookups, and stores the finished PDF report on the Extranet. LookupPCBInfo and LookupDeviceInfo
 * query m_Extranet, cast the first returned object, set m_pcbRegistered or m_deviceRegistered, and
 * show the values through ShowPCBInfo or ShowDeviceInfo. They then call ChangeDeviceStatus and
 * IsNewPcb or IsNewDevice, which decide from the registration flag and the logged-on contact's
 * user group whether fields turn orange and editable or white and locked. Lookup errors are caught
 * and written to richTextBoxLog, while UploadReportToExtranet logs and rethrows. Every control
 * write goes through SafeThread.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;

using Infragistics.Win;

using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;

using SingletonLogger;
using Logger = SingletonLogger.Logger;

using GARRALIAUpdater.UpdateSharedClasses;

using SharedFormsClasses.Controls;
using SharedFormsClasses.Style;

using WebserviceInterface;
using WebserviceInterface.Helpers;

using GARRALIA.SharedClasses.States;


namespace NorroVex
{
    public partial class RapsodyBoxCalibrationForm : Form
    {
        /// <summary>
        /// Updates the UI with the current evolutions
        /// </summary>
        /// <param name="eqInfo"></param>
        private void ShowPCBInfo(EquipmentInfo eqInfo)
        {
            // The editable comment box and the read-only Extranet label both get the PCB comment,
            // and the box is locked again at the end of this method.
            SafeThread.SetText(this.textBoxPcbComment, eqInfo.p_PcbComment);

            // Empty or zero values show "-" so blank records do not leave empty labels; for
            // example p_BatchNr 0 shows "-" and 17 shows "17".
            SafeThread.SetText(txtLblPcbSerialID, eqInfo.p_PcbSerialId == string.Empty ? "-" : eqInfo.p_PcbSerialId);
            SafeThread.SetText(txtLblExtraPcbComment, eqInfo.p_PcbComment);
            SafeThread.SetText(txtLblExtraBatchNo, eqInfo.p_BatchNr == 0 ? "-" : eqInfo.p_BatchNr.ToString());
            SafeThread.SetText(txtLblExtraBatchYear, eqInfo.p_BatchYear == 0 ? "-" : eqInfo.p_BatchYear.ToString());
            SafeThread.SetText(txtLblExtraBatchMonth, eqInfo.p_BatchMonth == 0 ? "-" : eqInfo.p_BatchMonth.ToString());
            SafeThread.SetText(txtLblExtraPcbNo, eqInfo.p_PcbNr == 0 ? "-" : eqInfo.p_PcbNr.ToString());
            SafeThread.SetText(txtLblExtraPcbIssue, eqInfo.p_PcbIssue == 0 ? "-" : eqInfo.p_PcbIssue.ToString());
            // LookupPCBInfo makes this box writable before the lookup, so it ends up read-only
            // only when a lookup succeeds and this method runs.
            SafeThread.SetReadOnly(this.textBoxPcbComment, true);
        }


        /// <summary>
        /// Method that looks up the PCB
        /// </summary>
        private void LookupPCBInfo()
        {
            // The flag starts false so that any failure below leaves the PCB marked as
            // unregistered for the status icon and for IsNewPcb.
            m_pcbRegistered = false;
            SafeThread.SetReadOnly(textBoxPcbComment, false);
            try
            {
                // The lookup uses the serial ID held in m_deviceInfo, so that value must be filled
                // before this runs.
                ExtranetResponse response = m_Extranet.LookupPcb(m_deviceInfo.p_PcbSerialId);
                if (response.status != ExtranetResponse.Status.Success)
                {
                    // A non-success status becomes an exception; the outer catch logs it with the
                    // server message and the action log joined by ".. ".
                    throw new Exception("Unexpected error at GARRALIA Extranet request: " + response.message + ". Action log: " + string.Join(".. ", response.actions.ToArray()));
                }

                // Casting the response can fail, for example on an empty objects list or an object
                // of another type, and this inner catch re-wraps that error with the action log.
                try
                {
                    EquipmentInfo info = new EquipmentInfo();
                    info = (EquipmentInfo)((List<object>)response.objects)[0];
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, string.Join(".. ", response.actions.ToArray()), Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, "Retrieving PCB Serial ID: " + info.p_PcbSerialId + " on the Extranet.", Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
                    // The flag is set after the cast succeeds but before ShowPCBInfo, so an
                    // exception while showing the info still leaves the PCB counted as registered.
                    m_pcbRegistered = true;
                    ShowPCBInfo(info);
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, "PCB info retrieved from GARRALIA Extranet", Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                }
                catch (Exception ex)
                {
                    throw new Exception("Unexpected error at GARRALIA Extranet response: " + ex.Message + ". Action log: " + string.Join(".. ", response.actions.ToArray()));
                }
            }
            catch (Exception ex)
            {
                Logger.TextBoxLogger.AppendText(richTextBoxLog, "Problem detected while looking up device info on GARRALIA Extranet: " + ex.Message, Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }

            // Runs after success and after failure, so the status icon and the editability of the
            // PCB fields always follow the final value of m_pcbRegistered.
            ChangeDeviceStatus(this.picBoxPcbRegisteredStatusValue, m_pcbRegistered);
            IsNewPcb();
        }


        /// <summary>
        /// Updates the user interface with the current .Extranet values
        /// </summary>
        private void ShowDeviceInfo()
        {          
            // Zero company IDs and order numbers are shown as empty in the editable boxes, but as
            // "-" in the Extranet labels below.
            SafeThread.SetText(this.tbAssignedCompanyID , m_deviceInfo.p_ExtranetAssignedCompanyId == 0 ? string.Empty : m_deviceInfo.p_ExtranetAssignedCompanyId.ToString());
            SafeThread.SetText(this.textBoxDeviceComment, m_deviceInfo.p_EquipmentComment);
            SafeThread.SetText(this.tbDealerPoNo, m_deviceInfo.p_PoNo);
            SafeThread.SetText(this.tbGARRALIAOrderNo, m_deviceInfo.p_GARRALIAPoNo == 0 ? string.Empty : m_deviceInfo.p_GARRALIAPoNo.ToString());
            // The editable boxes read m_deviceInfo and the labels read m_devInfoExtranet;
            // LookupDeviceInfo copies the fields across before calling this, so both show the same
            // values.
            SafeThread.SetCheckedValue(this.cbDemo, m_devInfoExtranet.p_Demo);
            SafeThread.SetText(this.txtLblPcbSerialID, m_devInfoExtranet.p_PcbSerialId != string.Empty ? m_devInfoExtranet.p_PcbSerialId : "-");
            SafeThread.SetText(this.txtLblExtraEqNo, m_devInfoExtranet.p_EquipmentNr > 0 ? m_devInfoExtranet.p_EquipmentNr.ToString() : "-");
            SafeThread.SetText(this.txtLblExtraDeviceType, m_devInfoExtranet.p_DeviceType.ToString() != string.Empty ? m_devInfoExtranet.p_DeviceType.ToString() : "-");
            SafeThread.SetText(this.txtLblExtraCompanyID, m_devInfoExtranet.p_ExtranetAssignedCompanyId > 0 ? m_devInfoExtranet.p_ExtranetAssignedCompanyId.ToString() : "-");
            SafeThread.SetText(this.txtLblExtraCusPO, m_devInfoExtranet.p_PoNo != string.Empty ? m_devInfoExtranet.p_PoNo : "-");
            SafeThread.SetText(this.txtLblExtraGARRALIAOrder, m_devInfoExtranet.p_GARRALIAPoNo > 0 ? m_devInfoExtranet.p_GARRALIAPoNo.ToString() : "-");
            SafeThread.SetText(this.txtLblExtraDeviceComment, m_devInfoExtranet.p_EquipmentComment);
            SafeThread.SetCheckedValue(cbExtraDemo, m_devInfoExtranet.p_Demo);
            // The warranty display depends only on the status held in the Extranet record.
            DetermineLifetimeWarrantyStatus(m_devInfoExtranet.p_LifeTimeWarrantyStatus);
        }


        /// <summary>
        /// Method that looks up the device registered in the SD Extranet
        /// </summary>
        private void LookupDeviceInfo(int _deviceId = -1)
        {
            // Set only when a successful lookup returns the demo equipment number; it is checked
            // after the try block together with the local record.
            bool demoDevice = false;
            m_deviceRegistered = false;
            try
            {
                // With the default of -1 the device is found by the equipment number and PCB
                // serial in m_deviceInfo, and any value of 0 or more looks it up by that ID, for
                // example LookupDeviceInfo(42) queries ID 42.
                if (_deviceId < 0)
                {
                    m_deviceInfoExtranetResponse = m_Extranet.LookupDevice(m_deviceInfo.p_EquipmentNr, m_deviceInfo.p_PcbSerialId);
                }
                else
                {
                    m_deviceInfoExtranetResponse = m_Extranet.LookupDevice(_deviceId);
                }

                // The response is kept in a field, so the inner catch and later code can reach its
                // action log.
                if (m_deviceInfoExtranetResponse.status != ExtranetResponse.Status.Success)
                {
                    //prevent the SW from freezing
                    InfoActions(false);

                    throw new Exception("Unexpected error at GARRALIA Extranet request: " + m_deviceInfoExtranetResponse.message + ". Action log: " + string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()));
                }

                if (m_devInfoExtranet == null)
                {
                    m_devInfoExtranet = new GARRALIADeviceInfo();
                }

                // This replaces the instance created just above. The response must hold at least
                // one object of type GARRALIADeviceInfo; an empty list or another type throws
                // here, and the outer catch turns that into a log line.
                m_devInfoExtranet = (GARRALIADeviceInfo)((List<object>)m_deviceInfoExtranetResponse.objects)[0];
                Logger.TextBoxLogger.AppendText(richTextBoxLog, string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()), Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                Logger.TextBoxLogger.AppendText(richTextBoxLog, "Retrieving Device info with Serial ID : " + m_devInfoExtranet.p_PcbSerialId + ", Equipment No : " + m_devInfoExtranet.p_EquipmentNr.ToString() + " on the Extranet", Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
                try
                {
                    // Only type, company, comment and both order numbers are copied into the local
                    // record; its equipment number and PCB serial keep their earlier values.
                    m_deviceInfo.p_DeviceType = m_devInfoExtranet.p_DeviceType; 
                    m_deviceInfo.p_ExtranetAssignedCompanyId = m_devInfoExtranet.p_ExtranetAssignedCompanyId;
                    m_deviceInfo.p_EquipmentComment = m_devInfoExtranet.p_EquipmentComment;
                    m_deviceInfo.p_PoNo = m_devInfoExtranet.p_PoNo;
                    m_deviceInfo.p_GARRALIAPoNo = m_devInfoExtranet.p_GARRALIAPoNo;

                    // Set before the UI update, so a later exception in this block still leaves
                    // the device counted as registered while the error is logged.
                    m_deviceRegistered = true;

                    ShowDeviceInfo();
                    // The device protocol shown on the form is changed only while isConnected is
                    // true.
                    if (isConnected)
                    {
                        //show correct device protocol in form
                        SetDeviceType(m_deviceInfo.p_DeviceType);
                    }

                    // DetermineDeviceType gets the equipment number as a string, for example
                    // "430999999".
                    DetermineDeviceType(m_devInfoExtranet.p_EquipmentNr.ToString());

                    Logger.TextBoxLogger.AppendText(richTextBoxLog, "Device info retrieved from GARRALIA Extranet", Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                    // This fixed equipment number is what sets demoDevice.
                    if (m_devInfoExtranet.p_EquipmentNr == 430999999L)
                    {
                        demoDevice = true;
                    }

                    // A company ID of 0 means no assignment, so the refresh button and both
                    // company links are hidden instead of loading assignment info.
                    if (m_devInfoExtranet.p_ExtranetAssignedCompanyId != 0)
                    {
                        ShowAssignementInfo();
                    }
                    else
                    {
                        // These controls are only hidden here and are not shown again in this
                        // branch, so showing them is left to ShowAssignementInfo.
                        SafeThread.SetVisibility(this.btnRefreshAssignementInfo, false);
                        SafeThread.SetVisibility(lnkExtranetCompanies, false);
                        SafeThread.SetVisibility(icoLnkExtranetCompanies, false);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Unexpected error at GARRALIA Extranet response: " + ex.Message + ". Action log: " + string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()));
                }
            }
            catch (Exception ex)
            {
                 Logger.TextBoxLogger.AppendText(richTextBoxLog, "Problem detected while looking up device info on GARRALIA Extranet: " + ex.Message, Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            // Runs after both success and failure: an unregistered local equipment number of 0, or
            // the demo number, logs the warning even when the lookup threw.
            if (demoDevice || m_deviceInfo.p_EquipmentNr == 430999999L || m_deviceInfo.p_EquipmentNr == 0)
            {
               Logger.TextBoxLogger.AppendText(richTextBoxLog, "No actions allowed before device has been registered!", Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }

            // m_devInfoExtranet stays null when no lookup has ever got past the status check, so
            // the calibration icon is skipped in that case.
            if ( m_devInfoExtranet != null)
            {
                SetPicBoxDeviceCalibratedStatusValue();
            }
            
            // As in LookupPCBInfo, the status icon and the editability follow the final flag
            // whatever path was taken.
            ChangeDeviceStatus(picBoxDeviceRegisteredStatusValue, m_deviceRegistered);
            IsNewDevice();
        }

        private void SetPicBoxDeviceCalibratedStatusValue()
        {
            // A due date in the future shows the check image; a past date shows the uncheck image,
            // unless it formats as DateTime's default value, which shows the question image.
            if(!CalibrationEndDateExpired(m_devInfoExtranet.p_CalibrationDueDate))
                SafeThread.SetImage(picBoxDeviceCalibratedStatusValue, checkStatusImage);
            else if(m_devInfoExtranet.p_CalibrationDueDate.ToString()== "1/1/0001 12:00:00 AM")
            {
                SafeThread.SetImage(picBoxDeviceCalibratedStatusValue, questionStatusImage);
            }
            else
                SafeThread.SetImage(picBoxDeviceCalibratedStatusValue, uncheckStatusImage);
        }

        /// <summary>
        /// If the user isn't a GARRALIA Admin, some PCB actions are disabled and some are enabled.
        /// When he is a GARRALIA Admin, the process will define wether to display new PCB screen or the existing one.
        /// </summary>
        private void IsGARRALIAAdmin()
        {
            // A null contact, for example after a failed contact lookup, counts as non-admin.
            this.userIsGARRALIAAdmin = (m_LoggedOnContact != null) && (m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.GARRALIAAdmin);

            // Only admins see the save labels and separator lines for the PCB and device sections.
            this.lblSavePcbInformation.Visible = this.userIsGARRALIAAdmin;
            this.lineSavePcb.Visible = this.userIsGARRALIAAdmin;

            this.lineSaveDevice.Visible = this.userIsGARRALIAAdmin;

            // The enable state of the controls in both init group boxes follows the admin flag,
            // and formIsClosed is passed as well.
            FormsMethods.SetGroupBoxControlEnability(gbInitPcbInfo.Controls, this.userIsGARRALIAAdmin, this.formIsClosed);
            FormsMethods.SetGroupBoxControlEnability(gbInitDeviceInfo.Controls, this.userIsGARRALIAAdmin, this.formIsClosed);

            // Admins keep the current height, and every other user gets a fixed height of 210.
            gbInitInfo.Height = this.userIsGARRALIAAdmin ? gbInitInfo.Height : 210;
        }

        /// <summary>
        /// Informs the users if he can change the information on the form or not
        /// </summary>
        private void IsNewPcb()
        {
            LoadUserSettings();

            // Neither branch runs for non-admins, so their fields keep whatever state
            // IsGARRALIAAdmin gave them.
            if (!m_pcbRegistered && this.userIsGARRALIAAdmin)
            {

                // Orange marks the PCB fields that an admin must fill in before the PCB can be
                // registered.
                SafeThread.SetBackColor(tbPCB, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(this.tbBatchMonth, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(this.tbBatchYear, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(tbBatchNo, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(this.textBoxPcbComment, Colors.ORANGE_GENERAL);

                SafeThread.SetReadOnly(this.textBoxPcbComment, false);
                // The device section stays disabled while the PCB is unregistered and is enabled
                // again in the registered branch.
                SafeThread.SetEnability(this.gbInitDeviceInfo, false);

                // The stored m_tmpInput values are written back into the boxes, with zeros shown
                // as empty; for example m_tmpInputBatchMonth 0 gives an empty box.
                SafeThread.SetText(tbPCB, m_tmpInputPcbNo == 0 ? string.Empty : m_tmpInputPcbNo.ToString());
                SafeThread.SetText(tbBatchNo, m_tmpInputBatchNo == 0 ? string.Empty : m_tmpInputBatchNo.ToString());
                SafeThread.SetText(tbBatchMonth, m_tmpInputBatchMonth == 0 ? string.Empty : m_tmpInputBatchMonth.ToString());
                SafeThread.SetText(tbBatchYear, m_tmpInputBatchYear == 0 ? string.Empty : m_tmpInputBatchYear.ToString());
                SafeThread.SetText(textBoxPcbComment, m_tmpInputPcbComment.ToString());

                // Info actions are turned off while the PCB is unregistered and turned back on in
                // the other branch.
                InfoActions(false);

                SafeThread.SetVisibility(labelInfoValuesPCB, true);


                // While these handlers are attached, every edit in the PCB fields calls
                // control_Changed.
                this.tbPCB.TextChanged += control_Changed;
                this.tbBatchMonth.TextChanged += control_Changed;
                this.tbBatchNo.TextChanged += control_Changed;
                this.tbBatchYear.TextChanged += control_Changed;
                this.textBoxPcbComment.TextChanged += control_Changed;
            }
            else if (m_pcbRegistered && this.userIsGARRALIAAdmin)
            {
                SafeThread.SetReadOnly(this.textBoxPcbComment, true);
                SafeThread.SetEnability(this.gbInitDeviceInfo, true);
                
                SafeThread.SetBackColor(tbPCB, Color.White);
                SafeThread.SetBackColor(this.tbBatchMonth, Color.White);
                SafeThread.SetBackColor(this.tbBatchYear, Color.White);
                SafeThread.SetBackColor(tbBatchNo, Color.White);
                SafeThread.SetBackColor(this.textBoxPcbComment, Color.White);

                SafeThread.SetVisibility(labelInfoValuesPCB, false);

                InfoActions(true);

                // After detaching, text set into these boxes no longer calls control_Changed.
                this.tbPCB.TextChanged -= control_Changed;
                this.tbBatchMonth.TextChanged -= control_Changed;
                this.tbBatchNo.TextChanged -= control_Changed;
                this.tbBatchYear.TextChanged -= control_Changed;
                this.textBoxPcbComment.TextChanged -= control_Changed;
            }
        }
        
        /// <summary>
        /// Informs the users if he can change the information on the form or not
        /// </summary>
        private void IsNewDevice()
        {
            LoadUserSettings();

            // Checks the contact's user group directly instead of using userIsGARRALIAAdmin, so
            // this works even if IsGARRALIAAdmin has not been run yet.
            if (!m_deviceRegistered && m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.GARRALIAAdmin)
            {

                // Orange marks the device fields an admin must fill in before registering the
                // device.
                SafeThread.SetBackColor(this.tbEQ, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(this.tbAssignedCompanyID, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(this.tbDealerPoNo, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(this.tbGARRALIAOrderNo, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(this.cbDemo, Colors.ORANGE_GENERAL);                
                SafeThread.SetBackColor(this.textBoxDeviceComment, Colors.ORANGE_GENERAL);

                // Zero numeric values show as empty boxes; the PO number is written as it is.
                SafeThread.SetText(this.tbEQ, m_tmpInputEqNo == 0 ? String.Empty : m_tmpInputEqNo.ToString());
                SafeThread.SetText(tbAssignedCompanyID, m_tmpInputAssignedCompanyId == 0 ? string.Empty : m_tmpInputAssignedCompanyId.ToString());
                SafeThread.SetText(tbDealerPoNo, m_tmpInputPoNo.ToString());
                SafeThread.SetText(tbGARRALIAOrderNo, m_tmpInputGARRALIAOrder == 0 ? string.Empty : m_tmpInputGARRALIAOrder.ToString());
                // The demo checkbox takes its stored value and is watched through CheckedChanged
                // instead of TextChanged.
                SafeThread.SetCheckedValue(cbDemo, m_tmpInputDemo);

                SafeThread.SetVisibility(labelInfoValuesDevice, true);

                // As with the PCB, info actions are off until the device is registered.
                InfoActions(false);


                tbEQ.TextChanged += control_Changed;
                tbAssignedCompanyID.TextChanged += control_Changed;
                tbDealerPoNo.TextChanged += control_Changed;
                tbGARRALIAOrderNo.TextChanged += control_Changed;
                textBoxDeviceComment.TextChanged += control_Changed;
                cbDemo.CheckedChanged += control_Changed;
            }
            else if (m_deviceRegistered && m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == ExtranetUserGroup.GARRALIAAdmin)
            {
                SafeThread.SetBackColor(this.tbEQ, Color.White);
                SafeThread.SetBackColor(this.tbAssignedCompanyID, Color.White);
                SafeThread.SetBackColor(this.tbDealerPoNo, Color.White);
                SafeThread.SetBackColor(this.tbGARRALIAOrderNo, Color.White);
                // The checkbox goes back to the standard control color instead of white, so it
                // matches the other checkboxes.
                SafeThread.SetBackColor(this.cbDemo, SystemColors.Control);
                SafeThread.SetBackColor(this.textBoxDeviceComment, Color.White); 

                SafeThread.SetVisibility(labelInfoValuesDevice, false);

                InfoActions(true);

                // Detaches the same six handlers that the unregistered branch attaches.
                tbEQ.TextChanged -= control_Changed;
                tbAssignedCompanyID.TextChanged -= control_Changed;
                tbDealerPoNo.TextChanged -= control_Changed;
                tbGARRALIAOrderNo.TextChanged -= control_Changed;
                textBoxDeviceComment.TextChanged -= control_Changed;
                cbDemo.CheckedChanged -= control_Changed;
            }
        }

        /// <summary>
        /// Method that checks if the calibration has expired
        /// </summary>
        /// <param name="_endDt">DateTime value representing the calibration end date</param>
        /// <returns></returns>
        private bool CalibrationEndDateExpired(DateTime _endDt)
        {
            // CompareTo is positive only when the end date is later than now, so a due date of
            // tomorrow is not expired while a date equal to now or earlier counts as expired.
            if (_endDt.CompareTo(DateTime.Now) > 0)
            {
                return false;
            }
            else
            {
                return true;
            }          
        }

        /// <summary>
        /// Attempts to Lookup the contact from Extranet
        /// </summary>
        /// <returns></returns>
        private ExtranetContact LookupContactInfo()
        {
            Logger.TextBoxLogger.AppendText(richTextBoxLog, "Lookup contact info",
                Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);

            ExtranetContact contact = new ExtranetContact();
            ExtranetResponse response = new ExtranetResponse();
            // The contact lookup is passed true, and only its status and first object are used
            // here.
            response = m_Extranet.LookupContact(true);
            if (response.status != ExtranetResponse.Status.Success)
            {
                Logger.TextBoxLogger.AppendText(richTextBoxLog, "Could not find contact info on GARRALIA Extranet." +
                    "Message: " + response.message + "." +
                    "Action log: " + string.Join(".. ", response.actions.ToArray()),
                    Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                // A null return means the contact lookup failed. Callers have to handle null, and
                // IsGARRALIAAdmin treats it as a non-admin.
                contact = null;
            }
            else
            {
                // FirstOrDefault returns null on an empty list instead of throwing.
                contact = (ExtranetContact)((List<object>)response.objects).FirstOrDefault();

                Logger.TextBoxLogger.AppendText(richTextBoxLog, $"Welcome, {contact.FullNameWithCompany}",
                        Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
                // Appends an empty entry after the welcome line as a spacer in the log.
                Logger.TextBoxLogger.AppendText(richTextBoxLog, string.Empty,
                    Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, false);
            }
            return contact;
        }

        /// <summary>
        /// Method that uploads the report in a .pdf format to the Extranet
        /// </summary>
        private void UploadReportToExtranet()
        {
            try
            {
                //only upload report in connected mode
                if (this.m_CalibrationSession.p_id != -1)
                {
                    // Uploads the file at m_reportGenerator.ReportDocPath as a device PDF report
                    // linked to the current session ID.
                    Result result = this.m_Extranet.CreateDocument(
                        m_reportGenerator.ReportDocPath,
                        ExtranetProxy.DocumentType.DevicePdfReport,
                        this.m_CalibrationSession.p_id,
                        false);

                    // A result other than SUCCESS becomes an exception carrying the server
                    // message, so the catch below logs it.
                    if (result.status != Result.ResultStatus.SUCCESS)
                    {
                        throw new Exception(result.message);
                    }

                    Logger.TextBoxLogger.AppendText(richTextBoxLog, "Report stored on database", Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), false, true);
                }
            }
            catch (Exception ex)
            {
                Logger.TextBoxLogger.AppendText(richTextBoxLog, $"Report could not be stored on database (error={ex.Message})", Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                // After logging, the exception is rethrown so the caller can see that the upload
                // failed.
                throw ex;
            }
        }

        /// <summary>
        /// Adds a 0 in front of the number if number is lower than 10
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        private string AddZeroAtNumber(int number)
        {
            try
            {
                // Pads values below 10 to two digits, for example 7 becomes "07" while 12 stays
                // "12".
                if (number < 10)
                {
                    return 0 + number.ToString();
                }
            }
            catch (Exception ex)
            {
            }

            return number.ToString();
        }

        /// <summary>
        /// Method that clears the device information on the form
        /// </summary>
        private void ClearExtranetDeviceInfo()
        {
            // Puts "-" in the numeric and ID labels but an empty string in the serial ID and
            // comment labels, unchecks the demo box, and turns the info actions off; any exception
            // is ignored.
            try
            {
                SafeThread.SetText(txtLblEquipmentNo, "-");
                SafeThread.SetText(txtLblPcbNo, "-");
                SafeThread.SetText(txtLblPcbSerialID, string.Empty);

                SafeThread.SetText(txtLblExtraPcbNo, "-");
                SafeThread.SetText(txtLblExtraBatchMonth, "-");
                SafeThread.SetText(txtLblExtraBatchNo, "-");
                SafeThread.SetText(txtLblExtraBatchYear, "-");
                SafeThread.SetText(txtLblExtraCompanyID, "-");
                SafeThread.SetText(txtLblExtraCusPO, "-");
                SafeThread.SetText(txtLblExtraDeviceComment, string.Empty);
                SafeThread.SetText(txtLblExtraEqNo, "-");
                SafeThread.SetText(txtLblExtraPcbComment, string.Empty);
                SafeThread.SetText(txtLblExtraPcbIssue, "-");
                SafeThread.SetText(txtLblExtraDeviceType, "-");
                SafeThread.SetText(txtLblExtraGARRALIAOrder, "-");
                SafeThread.SetCheckedValue(cbExtraDemo, false);

                InfoActions(false);
            }
            catch (Exception ex)
            {}
        }
    }
}
