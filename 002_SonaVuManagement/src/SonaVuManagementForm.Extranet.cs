/*
 * Extranet-facing part of the device management form: it builds hardware update requests, shows
 * the Extranet's copy of a device, and writes a PCB and its device to the Extranet. The populate
 * methods read the cached Extranet record in m_deviceInfoExtranet and the raw XML in
 * m_deviceInfoExtranetResponse, then fill read-only boxes, status icons and assignment labels; the
 * clear methods put "-" placeholders and question-mark icons back. Every UI method that touches
 * controls checks InvokeRequired and, off the UI thread, re-queues itself on the UI thread, so
 * callers on worker threads return before the controls change. Saving validates the form first,
 * creates the PCB, and then creates the device using the PCB id the Extranet returned; on success
 * LookupInfoAndUpdate refreshes the view.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SDT.SharedClasses;
using Infragistics.Win.UltraWinMaskedEdit;
using static SonaVuManagement.Util;
using WebserviceInterface;
using WebserviceInterface.Helpers;
using System.Xml;
using SDT.SharedClasses.Enums;
using Newtonsoft.Json;
using SharedFormsClasses.Helpers;
using SharedFormsClasses.Controls;
using SDT.SharedClasses.SonaVu;
using SingletonLogger.Logger;
using System.Linq;
using SDT.SharedClasses.Helpers;
using SDT.SharedClasses.HardwareRegistration;
using SDT.SharedClasses.Crypto;


namespace SonaVuManagement
{
    /// <summary>
    /// The following code shows the entry points relevant to Extranet calls
    /// </summary>
    public partial class SonaVuManagementForm : Form
    {

        #region EXTRANET
        /// <summary>
        /// Creates a *sample* device update request.
        /// </summary>
        /// <param name="_deviceInfo"></param>
        public UpdateRequestResponse CreateDeviceUpdateRequest(SDTDeviceInfo _deviceInfo)
        {
            // Stays null unless every step succeeds, so a null return is the caller's only sign of
            // failure.
            UpdateRequestResponse      _updateRequestResponse = null;

            // Any failure, including a null device or a non-OK Extranet status, is written to the
            // log box and not rethrown.
            try
            {
                TextBoxLogger.AppendText(rtboxLog, "Device update request to the Extranet...", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);

                // Building the hardware update request
                HardwareUpdateRequest      _updateRequest = new HardwareUpdateRequest();
                // The running application's version is sent as the requesting software, while the
                // software being updated is set to a fixed code and version.
                int                        m_CurrentSoftwareVersionNo = SDT.SharedClasses.Helpers.General.GetAppVersion();


                // Environment and requesting software code come from form fields, so they must be
                // set before this is called.
                _updateRequest.environment                  = m_appEnvironment;
                _updateRequest.forceUpdate                  = false;
                _updateRequest.requestingSoftwareInfo.softwareCode = m_appSoftwareCode;
                _updateRequest.requestingSoftwareInfo.versionNo    = m_CurrentSoftwareVersionNo;
                _updateRequest.updatingSoftwareInfo.softwareCode   = GARRALIA.SharedClasses.Enums.SoftwareCode.SDTSonaVuApp;
                _updateRequest.updatingSoftwareInfo.versionNo      = 5;

                // A device object is required; null throws, the catch logs it and the method
                // returns null without calling the Extranet.
                if (_deviceInfo != null)
                {
                    _updateRequest.deviceInfo                   = _deviceInfo;
                }
                else
                {
                    throw new Exception("Veltrona device object is null! Device update request cannot be made.");
                }

                // Making the actual update request at the Extranet
                ExtranetResponse _response = m_extranet.CreateUpdateRequest(_updateRequest);

                // Any non-OK status turns the Extranet's message into the exception text shown in
                // the log.
                if (_response.status != ExtranetResponse.Status.OK)
                {
                    throw new Exception(_response.message);
                }

                // The first returned object is cast to UpdateRequestResponse; an empty list or
                // another type throws and ends up in the catch, giving a null result.
                _updateRequestResponse = (UpdateRequestResponse)_response.objects[0];

                // The status text from the Extranet is logged so the user sees the outcome of the
                // request.
                TextBoxLogger.AppendText(rtboxLog, _updateRequestResponse.statusText, TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(rtboxLog, ex.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }

            return _updateRequestResponse;
        }

        /// <summary>
        /// Copies the PCB fields of the cached Extranet record into the read-only boxes; when the
        /// record is null nothing changes and the boxes keep their previous values.
        /// </summary>
        private void PopulateExtranetPcbInfo()
        {
            if (!InvokeRequired)
            {
                if (m_deviceInfoExtranet != null)
                {
                    // Extranet info
                    tbExtranetPcbSerialId.Text = m_deviceInfoExtranet.p_PcbSerialId;
                    tbExtranetPcbNo.Text = m_deviceInfoExtranet.p_PcbNr.ToString();
                    tbExtranetIssue.Text = m_deviceInfoExtranet.p_PcbIssue.ToString();
                    tbExtranetBatchNo.Text = m_deviceInfoExtranet.p_BatchNr.ToString();
                    tbExtranetBatchMonth.Text = m_deviceInfoExtranet.p_BatchMonth.ToString();
                    tbExtranetBatchYear.Text = m_deviceInfoExtranet.p_BatchYear.ToString();
                    tbExtranetPcbComment.Text = m_deviceInfoExtranet.p_PcbComment;
                    // Also writes the Extranet PCB comment into the local device object, so the
                    // local record carries the same comment as the Extranet.
                    m_deviceInfo.p_PcbComment = m_deviceInfoExtranet.p_PcbComment;
                }
            }
            else
            {
                // BeginInvoke does not wait, so a worker-thread caller continues before the boxes
                // are filled.
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    PopulateExtranetPcbInfo();
                });
            }
        }

        /// <summary>
        /// Gets the device object from the Extranet and displays.
        /// </summary>
        private void PopulateExtranetInfo()
        {
            // Fills the read-only device fields from the cached Extranet record, then chains to
            // the status icons and the assignment block, each of which marshals itself to the UI
            // thread.
            if (!InvokeRequired)
            {
                if (m_deviceInfoExtranet != null)
                {

                    // Extranet info
                    tbExtranetEqNo.Text = m_deviceInfoExtranet.p_EquipmentNr.ToString();
                    // The device type is shown by name through the shared device type lookup, not
                    // as its numeric value.
                    tbExtranetDeviceType.Text = GARRALIA.SharedClasses.Enums.DeviceTypeInfo.GetDeviceTypeName(m_deviceInfoExtranet.p_DeviceType);
                    tbExtranetDeviceCalibDate.Text = m_deviceInfoExtranet.p_CalibratedOn.ToString("yyyy-MM-dd");

                    // A date of year 1, month 1, day 1 is the default DateTime value; in that case
                    // the editable calibration date box is left empty instead of showing it.
                    if (m_deviceInfoExtranet.p_CalibratedOn.Year == 1
                        && m_deviceInfoExtranet.p_CalibratedOn.Month == 1
                        && m_deviceInfoExtranet.p_CalibratedOn.Day == 1)
                    {
                        // the min value for datetime is not desired to be displayed
                        dtbDeviceCalibDate.Text = string.Empty;
                    }
                    else
                    {
                        // This editable box is the value SaveDeviceOnExtranet later compares with
                        // the Extranet calibration date to decide whether to ask, refuse or
                        // proceed.
                        dtbDeviceCalibDate.Text = m_deviceInfoExtranet.p_CalibratedOn.ToString("yyyy-MM-dd");
                    }

                    

                    tbExtranetAssignedCompanyID.Text = m_deviceInfoExtranet.p_ExtranetAssignedCompanyId.ToString();
                    tbExtranetDealerPoNo.Text = m_deviceInfoExtranet.p_PoNo;
                    // An order number of 0 is shown as "-", the same placeholder used when the
                    // fields are cleared.
                    if (m_deviceInfoExtranet.p_GARRALIAPoNo != 0)
                        tbExtranetGARRALIAOrderNo.Text = m_deviceInfoExtranet.p_GARRALIAPoNo.ToString();
                    else
                        tbExtranetGARRALIAOrderNo.Text = "-";
                    cbExtranetDemo.Checked = m_deviceInfoExtranet.p_Demo;
                    tbExtranetFirmware.Text = m_deviceInfoExtranet.p_FirmwareVersionNo.ToString();
                    tbExtranetDeviceComment.Text = m_deviceInfoExtranet.p_EquipmentComment;

                    // The refresh button and Extranet link are shown only for a record with a
                    // positive equipment id; hiding them is done by ClearExtranetDeviceInfo, not
                    // here.
                    if (m_deviceInfoExtranet.p_ExtranetEquipmentId > 0)
                        ShowLinkExtranetDeviceInfo(true);

                    // Status icons are updated before the assignment block; both read the same
                    // cached Extranet data.
                    PopulateExtranetDeviceStatus();

                    PopulateExtranetAssignmentInfo();
                }
            }
            else
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    PopulateExtranetInfo();
                });
            }
        }

        /// <summary>
        /// Sets the four status icons: the two registration icons from the m_pcbRegistered and
        /// m_deviceRegistered flags, and the warranty and calibration icons from the cached
        /// Extranet record.
        /// </summary>
        private void PopulateExtranetDeviceStatus()
        {
            if (!InvokeRequired)
            {

                // pcb/Device registered status
                if (m_pcbRegistered)
                    picBoxPcbRegisteredStausValue.Image = SonaVuManagement.Properties.Resources.status_checked;
                else
                    picBoxPcbRegisteredStausValue.Image = SonaVuManagement.Properties.Resources.status_unchecked;

                if (m_deviceRegistered)
                    picBoxDeviceRegisteredStatusValue.Image = SonaVuManagement.Properties.Resources.status_checked;
                else
                    picBoxDeviceRegisteredStatusValue.Image = SonaVuManagement.Properties.Resources.status_unchecked;

                // Without an Extranet record the warranty and calibration icons are left as they
                // are, for example the question marks set by ClearExtranetStatusInfo.
                if (m_deviceInfoExtranet != null)
                {

                    // lifetime warranty icon
                    DetermineLifetimeWarrantyStatus((LifetimeWarrantyStatus)m_deviceInfoExtranet.p_LifeTimeWarrantyStatus);

                    // calibration due date icon
                    if (!CalibrationEndDateExpired(m_deviceInfoExtranet.p_CalibrationDueDate))
                        picBoxDeviceCalibStatusValue.Image = SonaVuManagement.Properties.Resources.status_checked;
                    else
                        picBoxDeviceCalibStatusValue.Image = SonaVuManagement.Properties.Resources.status_unchecked;
                }
            }
            else
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    PopulateExtranetDeviceStatus();
                });
            }
        }

        /// <summary>
        /// Returns false only when the end date is strictly later than the current local time; a
        /// date equal to now counts as expired, and the default DateTime value always counts as
        /// expired.
        /// </summary>
        private bool CalibrationEndDateExpired(DateTime _endDt)
        {
            if (_endDt.CompareTo(DateTime.Now) > 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Fills the "assigned to" block by reading attributes straight from the first XML document
        /// of the cached Extranet response, not from the parsed device object.
        /// </summary>
        private void PopulateExtranetAssignmentInfo()
        {
            if (!InvokeRequired)
            {
                if (m_deviceInfoExtranetResponse != null)
                {

                    // The four XPath queries pick sibling elements under the device element:
                    // company, contact, company country and company region.
                    XmlNode xmlCompanyNode = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company");
                    XmlNode xmlContactNode = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_contact");
                    XmlNode xmlCountryNode = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_country");
                    XmlNode xmlRegionNode = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_region");

                    //Addresse fields
                    txtLblCompanyAddressLine1.Text = xmlCompanyNode.Attributes.GetNamedItem("address_line1").Value;
                    txtLblCompanyAddressLine2.Text = xmlCompanyNode.Attributes.GetNamedItem("address_line2").Value;
                    txtLblCompanyCity.Text = xmlCompanyNode.Attributes.GetNamedItem("city").Value;
                    txtLblCompanyZip.Text = xmlCompanyNode.Attributes.GetNamedItem("zipcode").Value;
                    //Remove the spaces from the email list
                    string adminEmail = xmlCompanyNode.Attributes.GetNamedItem("admin_email").Value;
                    txtLblCompanyAdminEmail.Text = adminEmail.Replace(" ", string.Empty);
                    // Scroll bar for emails
                    if (txtLblCompanyAdminEmail.TextLength > 44)
                    {
                        txtLblCompanyAdminEmail.Height = 40;
                        txtLblCompanyAdminEmail.BorderStyle = BorderStyle.Fixed3D;
                        txtLblCompanyAdminEmail.ScrollBars = ScrollBars.Horizontal;
                    }
                    else
                    {
                        txtLblCompanyAdminEmail.Height = 20;
                        txtLblCompanyAdminEmail.BorderStyle = BorderStyle.None;
                        txtLblCompanyAdminEmail.ScrollBars = ScrollBars.None;
                    }
                    //if the company has a region display it
                    if (xmlRegionNode.Attributes.GetNamedItem("name").Value != string.Empty)
                    {
                        labelCompanyRegion.Visible = true;
                        txtLblCompanyRegion.Visible = true;
                        txtLblCompanyRegion.Text = xmlRegionNode.Attributes.GetNamedItem("name").Value;
                    }
                    else
                    {
                        labelCompanyRegion.Visible = false;
                        txtLblCompanyRegion.Visible = false;
                    }
                    // Display the country
                    if (xmlCountryNode != null)
                    {
                        txtLblCompanyCountry.Text = xmlCountryNode.Attributes.GetNamedItem("name").Value;
                    }
                    //Display assigned to title and Contact
                    if (xmlCompanyNode != null)
                    {
                        // The title is "id. name", for example "42. name"; the contact's full name
                        // may be appended below.
                        txtLblAssignedToTitle.Text = xmlCompanyNode.Attributes.GetNamedItem("id").Value + ". " + xmlCompanyNode.Attributes.GetNamedItem("name").Value;
                    }
                    // An empty contact id means no contact is assigned, so the contact email label
                    // and value are hidden and the title keeps only the company.
                    if (xmlContactNode.Attributes.GetNamedItem("id").Value != string.Empty)
                    {
                        labelContactEmail.Visible = true;
                        txtLblContactEmail.Visible = true;
                        txtLblAssignedToTitle.Text += ", " + xmlContactNode.Attributes.GetNamedItem("full_name").Value;
                        //Remove the spaces from the email list
                        string contactEmail = xmlContactNode.Attributes.GetNamedItem("email").Value;
                        txtLblContactEmail.Text = contactEmail.Replace(" ", string.Empty);
                        // Scroll bar for emails
                        if (txtLblContactEmail.TextLength > 44)
                        {
                            txtLblContactEmail.Height = 40;
                            txtLblContactEmail.BorderStyle = BorderStyle.Fixed3D;
                            txtLblContactEmail.ScrollBars = ScrollBars.Horizontal;
                        }
                        else
                        {
                            txtLblContactEmail.Height = 20;
                            txtLblContactEmail.BorderStyle = BorderStyle.None;
                            txtLblContactEmail.ScrollBars = ScrollBars.None;
                        }
                    }
                    else
                    {
                        labelContactEmail.Visible = false;
                        txtLblContactEmail.Visible = false;
                    }
                    // The refresh button and company link become visible once the block has been
                    // filled.
                    AssignementInfoActions(true);
                }
            }
            else
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    PopulateExtranetAssignmentInfo();
                });
            }
        }

        /// <summary>
        /// Creates the Pcb and/or Device on the Extranet.
        /// </summary>
        private void SaveDeviceOnExtranet()
        {
            // Validates the form, optionally confirms a changed calibration date, then creates the
            // PCB and after it the device on the Extranet; any exception thrown before the device
            // call ends the save with a log entry and a dialog.
            try
            {
                // Components stay locked for the whole save; the finally block unlocks them,
                // re-enables the top panel and clears m_waitSaveProcess whatever the outcome.
                SetLockComponents(false);
                // Each failing check below sets this flag to false and appends the field name to
                // errorMsg, so one message lists every bad field, for example "Please enter a
                // correct Batch number! Batch month! ".
                m_inputFieldIsOk = true;
                string errorMsg = "Please enter a correct ";

                Pcb                     p = new Pcb();
                SDTDeviceInfo           device = new SDTDeviceInfo();
                long                    eqNo;
                int                     sdtOrderNo, assCompanyId;
                string                  poNo;
                WebserviceInterface.ExtranetProxy proxy;
                WebserviceInterface.Helpers.Result r;

                // Get the values from the form
                p.m_comment = tbPcbComment.Text;
                // A failed parse leaves eqNo at 0, which the equipment number check below rejects.
                long.TryParse(tbEqNo.Text.Trim(), out eqNo);
                // Example: 123456 gives PCB number 123456 and 3000000000 gives 0; either way the
                // number is replaced by the one the Extranet returns after the PCB is created.
                p.m_pcbNr = eqNo <= int.MaxValue ? (int)eqNo : 0;   // an int: no PCB number for a serial past int.MaxValue
                // The equipment number text also serves as the PCB serial ID, so unparsable input
                // gives the serial "0" rather than an empty string.
                p.m_pcbSerialId = eqNo.ToString();
                p.m_pcbType = PcbType.SONAVU_CARD;
                // Each failed parse leaves the value at 0; the checks below reject 0 for batch
                // number, month and year, but accept 0 as an issue number because only negative
                // issues fail.
                int.TryParse(tbIssue.Text.Trim(), out p.m_issue);
                int.TryParse(tbBatchYear.Text.Trim(), out p.m_batchYear);
                int.TryParse(tbBatchMonth.Text.Trim(), out p.m_batchMonth);
                int.TryParse(tbBatchNo.Text.Trim(), out p.m_batchNr);
                int.TryParse(tbGARRALIAOrderNo.Text.Trim(), out sdtOrderNo);
                int.TryParse(tbAssignedCompanyID.Text.Trim(), out assCompanyId);

                poNo = tbDealerPoNo.Text.Trim();
                // The entered calibration date is kept before validation and is set back to the
                // Extranet value if the user cancels a date change.
                m_calibDateToSave = dtbDeviceCalibDate.Value;

                    // check if input is correct
                    if (string.IsNullOrEmpty(p.m_pcbSerialId))
                    {
                        throw new Exception("Invalid PCB Serial id");
                    }
                    // The equipment number needs at least six characters and a positive value:
                    // "12345" fails on length, "123456" passes.
                    if (tbEqNo.Text == string.Empty || tbEqNo.Text.Length < 6 || eqNo <= 0)
                    {
                        errorMsg += "Equipment number! ";
                        m_inputFieldIsOk = false;
                    }
                    if (tbIssue.Text == string.Empty || p.m_issue < 0)
                    {
                        errorMsg += "Issue number! ";
                        m_inputFieldIsOk = false;
                    }
                    if (tbBatchNo.Text == string.Empty || p.m_batchNr <= 0)
                    {
                        errorMsg += "Batch number! ";
                        m_inputFieldIsOk = false;
                    }
                    // The batch month must lie between 1 and 12 inclusive.
                    if (tbBatchMonth.Text == string.Empty || p.m_batchMonth > 12 || p.m_batchMonth <= 0)
                    {
                        errorMsg += "Batch month! ";
                        m_inputFieldIsOk = false;
                    }
                    if (tbBatchYear.Text == string.Empty || p.m_batchYear <= 0)
                    {
                        errorMsg += "Batch year! ";
                        m_inputFieldIsOk = false;
                    }
                    // The order number is optional; once anything is typed, the mask must be
                    // complete and the value positive.
                    if (tbGARRALIAOrderNo.Text != string.Empty)
                    {
                        if (!tbGARRALIAOrderNo.MaskCompleted || sdtOrderNo <= 0)
                        {
                            errorMsg += "Veltrona order number! ";
                            m_inputFieldIsOk = false;
                        }
                    }
                    if (tbAssignedCompanyID.Text == string.Empty || assCompanyId <= 0)
                    {
                        errorMsg += "company ID! ";
                        m_inputFieldIsOk = false;
                    }

                    // calibration date change logic
                    if (m_deviceRegistered)
                    {
                        bool saveConfirmation = true;
                        string calibrationDateChange = string.Empty;
                        // the calibration date has been changed and it needs to be larger than the previous one

                        if(DateTime.Compare(dtbDeviceCalibDate.Value.Date, m_deviceInfoExtranet.p_CalibratedOn.Date) > 0)
                        {
                            StringBuilder calibrationDatePopUpMessage = new StringBuilder();

                            calibrationDateChange = "The calibration date has been changed (" + dtbDeviceCalibDate.Value.Date.ToString("yyy-MM-dd")
                                + "). This date is more recent than the calibration date(" + m_deviceInfoExtranet.p_CalibratedOn.Date.ToString("yyyy-MM-dd") + ") on the Extranet.";
                            calibrationDatePopUpMessage.Append(calibrationDateChange + Environment.NewLine + Environment.NewLine);
                            calibrationDatePopUpMessage.Append("If this is a new calibration date, please continue." + Environment.NewLine);
                            calibrationDatePopUpMessage.Append("Otherwise, stop the saving process." + Environment.NewLine + Environment.NewLine);
                            calibrationDatePopUpMessage.Append("Do you want to continue?" + Environment.NewLine);

                            // Only a Yes answer lets the save continue; No stops it through the
                            // block below.
                            saveConfirmation = (SafeThread.ShowModalMessageBox(this, calibrationDatePopUpMessage.ToString(),
                                        "Check the new calibration date", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes);
                        }
                        else if(DateTime.Compare(dtbDeviceCalibDate.Value.Date, m_deviceInfoExtranet.p_CalibratedOn.Date) < 0)
                        {
                            calibrationDateChange = "The calibration date has been changed (" + dtbDeviceCalibDate.Value.Date.ToString("yyy-MM-dd")
                                + "). This date is earlier than the calibration date ("
                                + m_deviceInfoExtranet.p_CalibratedOn.Date.ToString("yyyy-MM-dd") + ") on the Extranet.";
                            StringBuilder calibrationDatePopUpMessage = new StringBuilder();
                            calibrationDatePopUpMessage.Append(calibrationDateChange + Environment.NewLine + Environment.NewLine);

                            // An earlier date is refused without asking the user.
                            saveConfirmation = false;
                        }

                        // stop the saving process and reassing the p_CalibratedOn value of m_deviceInfoExtranet to m_calibDateToSave
                        if (saveConfirmation == false)
                        {
                            m_calibDateToSave = m_deviceInfoExtranet.p_CalibratedOn;
                            throw new Exception(calibrationDateChange + Environment.NewLine + "The saving process has been canceled.");
                        }
                    }


                    // if the input is not corrct throw an excepltion
                    if (!m_inputFieldIsOk)
                    {
                        throw new Exception(errorMsg);
                    }

                    // --------------------------- PCB --------------------------- 
                    TextBoxLogger.AppendText(rtboxLog, "Start of PCB registration on extranet...", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);

                    // Create the PCB on Extranet
                    proxy = InitExtranetProxyInstance();

                    // The PCB must exist first because the device request needs its Extranet id; a
                    // failure here throws, so no device is created.
                    r = proxy.CreatePcb(p);
                    if (r.status != Result.ResultStatus.OK)
                    {
                        throw new Exception("PCB could not be created on Veltrona Extranet." +
                                            "Message: " + r.message +
                                            ". Action log: " + string.Join(" ", r.actions));
                    }
                    // The Extranet's PCB id and PCB number are read from the first response
                    // document and overwrite the values taken from the form.
                    XmlNode pcbXmlNode = r.responses[0].SelectSingleNode("/response/output/data/pcb");
                    p.m_pcbId = Convert.ToInt32(pcbXmlNode.Attributes.GetNamedItem("id").Value);
                    p.m_pcbNr = Convert.ToInt32(pcbXmlNode.Attributes.GetNamedItem("pcb_no").Value);

                    TextBoxLogger.AppendText(rtboxLog, "PCB with serial ID " + p.m_pcbSerialId + " has been saved on Veltrona Extranet; PCB No: " + p.m_pcbNr.ToString() + ".", TextBoxLogger.GetLogColor(LogLevel.INFO_EX), false, true);

                    // --------------------------- DEVICE --------------------------- 
                    TextBoxLogger.AppendText(rtboxLog, "Start of device registration on extranet...", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);

                    // errorMsg is reused from here on as the text of the device log entry, whether
                    // the call succeeds or fails.
                    errorMsg = string.Empty;
                    
                    // write in the device comment the user who created it if user is not an admin
                    device.p_EquipmentNr = eqNo;
                    device.p_DeviceType = DeviceType.SonaVu;
                    // Registered devices and admin users keep the comment as typed; otherwise the
                    // creator's name and a blank line are placed before it.
                    if(m_deviceRegistered || isSDTAdminUser())
                    {
                        device.p_EquipmentComment = tbDeviceComment.Text;
                    }
                    else
                    {
                        device.p_EquipmentComment = "Device created by " + m_loggedOnContact.FullNameWithCompany + Environment.NewLine + Environment.NewLine +  tbDeviceComment.Text;
                    }
                    
                    device.p_ExtranetAssignedCompanyId = assCompanyId;
                    device.p_Demo = cbDemo.Checked;
                    // The firmware text is turned into the integer form the device record stores,
                    // using the helper on m_sonavu.
                    device.p_FirmwareVersionNo = m_sonavu.ParseFirmwareVersionToInt(tbFirmware.Text);
                    // Reading .Value is safe here because m_pcbId was set from the PCB response
                    // just above.
                    device.p_PcbId = p.m_pcbId.Value;
                    device.p_PcbSerialId = p.m_pcbSerialId;     // The Extranet needs this
                    device.p_PcbIssue = p.m_issue;
                    device.p_SDTPoNo = sdtOrderNo;
                    device.p_PoNo = poNo;   
                    // A failed device creation is only logged, not thrown, so the user gets no
                    // dialog and the view is not refreshed.
                    ExtranetResponse response = proxy.CreateDevice(device, device.p_DeviceType);
                    if (response.status != ExtranetResponse.Status.OK)
                    {
                        errorMsg = "Device could not be created on Veltrona Extranet. Message: " + Environment.NewLine;
                        errorMsg += response.message +
                                        ". Action log: " + string.Join(" ", response.actions);
                        TextBoxLogger.AppendText(rtboxLog, errorMsg, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                    }
                    else
                    {
                        // The first response will be the PCB, and the last response will be the device
                        XmlNode deviceXmlNode = response.xmlDocs.Last().SelectSingleNode("/response/output/data/device");
                        // The device id from the last response document is stored on the local
                        // device object before the success is logged.
                        device.p_ExtranetEquipmentId = Convert.ToInt32(deviceXmlNode.Attributes.GetNamedItem("id").Value);
                        errorMsg = response.message + " Action log: " + string.Join(" ", response.actions);
                        TextBoxLogger.AppendText(rtboxLog, errorMsg, TextBoxLogger.GetLogColor(LogLevel.INFO_EX), false, true);
                        // After a successful save the device data is looked up again so the form
                        // shows the Extranet's new state.
                        LookupInfoAndUpdate();
                    }
            }
            catch (Exception ex)
            {
                // Validation errors, a cancelled date change and PCB failures all reach this point
                // and are both logged and shown in a modal dialog.
                TextBoxLogger.AppendText(rtboxLog, ex.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                SafeThread.ShowModalMessageBox(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                SafeThread.SetEnability(ultraPanelTop, true);
                m_waitSaveProcess = false;
                SetLockComponents(true);
            }
        }

        /// <summary>
        /// Resets all three Extranet areas; each clear method marshals itself to the UI thread, so
        /// this can be called from any thread.
        /// </summary>
        private void ClearExtranetInfo()
        {
            ClearExtranetDeviceInfo();
            ClearExtranetAssignmentInfo();
            ClearExtranetStatusInfo();
        }

        private void ClearExtranetDeviceInfo()
        {
            if (!InvokeRequired)
            {
                // "-" marks a value not yet received from the Extranet.
                tbExtranetPcbSerialId.Text = "-";
                tbExtranetPcbNo.Text = "-";
                tbExtranetIssue.Text = "-";
                tbExtranetBatchNo.Text = "-";
                tbExtranetBatchMonth.Text = "-";
                tbExtranetBatchYear.Text = "-";
                tbExtranetEqNo.Text = "-";
                tbExtranetDeviceType.Text = "-";
                tbExtranetDeviceCalibDate.Text = "-";
                tbExtranetAssignedCompanyID.Text = "-";
                tbExtranetDealerPoNo.Text = "-";
                tbExtranetGARRALIAOrderNo.Text = "-";
                tbExtranetFirmware.Text = "-";
                // The refresh button and Extranet link are hidden until PopulateExtranetInfo shows
                // them again for a record with a positive equipment id.
                ShowLinkExtranetDeviceInfo(false);
            }
            else
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    ClearExtranetDeviceInfo();
                });
            }
        }

        private void ClearExtranetAssignmentInfo()
        {
            if (!InvokeRequired)
            {
                txtLblAssignedToTitle.Text = "-";
                txtLblCompanyAddressLine1.Text = "-";
                txtLblCompanyAddressLine2.Text = "-";
                txtLblCompanyZip.Text = "-";
                txtLblCompanyCity.Text = "-";
                txtLblCompanyRegion.Text = "-";
                txtLblCompanyCountry.Text = "-";
                txtLblCompanyAdminEmail.Text = "-";
                txtLblContactEmail.Text = "-";
                // The assignment refresh button and company link are hidden until
                // PopulateExtranetAssignmentInfo fills the block again.
                AssignementInfoActions(false);
            }
            else
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    ClearExtranetAssignmentInfo();
                });
            }
        }

        private void ClearExtranetStatusInfo()
        {
            if (!InvokeRequired)
            {
                picBoxPcbRegisteredStausValue.Image = SonaVuManagement.Properties.Resources.status_question;   // show question mark till data is received from the Extranet
                picBoxDeviceRegisteredStatusValue.Image = SonaVuManagement.Properties.Resources.status_question;   // show question mark till data is received from the Extranet
                picBoxDeviceCalibStatusValue.Image = SonaVuManagement.Properties.Resources.status_question;   // show question mark till data is received from the Extranet
                picBoxDeviceLTWStatusValue.Image = SonaVuManagement.Properties.Resources.status_question;   // show question mark till data is received from the Extranet
            }
            else
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    ClearExtranetStatusInfo();
                });
            }
        }

        /// <summary>
        /// Maps the warranty status to an icon: question for unknown, green check for active,
        /// yellow and orange warnings for 90 and 30 days left, red error for expired, and the
        /// status question mark for any other value.
        /// </summary>
        private void DetermineLifetimeWarrantyStatus(LifetimeWarrantyStatus lifetimeWarrantyStatus)
        {
            if (!InvokeRequired)
            {
                switch (lifetimeWarrantyStatus)
                {
                    case LifetimeWarrantyStatus.LW_UNKNOWN:
                        picBoxDeviceLTWStatusValue.Image = SonaVuManagement.Properties.Resources.circle_question;
                        break;
                    case LifetimeWarrantyStatus.LW_ACTIVE:
                        picBoxDeviceLTWStatusValue.Image = SonaVuManagement.Properties.Resources.circle_check_green;
                        break;
                    case LifetimeWarrantyStatus.LW_ENDING_IN_90_DAYS:
                        picBoxDeviceLTWStatusValue.Image = SonaVuManagement.Properties.Resources.circle_warning_yellow;
                        break;
                    case LifetimeWarrantyStatus.LW_ENDING_IN_30_DAYS:
                        picBoxDeviceLTWStatusValue.Image = SonaVuManagement.Properties.Resources.circle_warning_orange;
                        break;
                    case LifetimeWarrantyStatus.LW_EXPIRED:
                        picBoxDeviceLTWStatusValue.Image = SonaVuManagement.Properties.Resources.circle_error_red;
                        break;
                    default:
                        picBoxDeviceLTWStatusValue.Image = SonaVuManagement.Properties.Resources.status_question;
                        break;
                }
            }
            else
            {
                // While m_formIsClosed is false the update is queued without waiting; once it is
                // true, Invoke is used and blocks the calling thread until the UI thread has run
                // the update.
                if(!m_formIsClosed)
                {
                    this.BeginInvoke((MethodInvoker)delegate ()
                    {
                        DetermineLifetimeWarrantyStatus(lifetimeWarrantyStatus);
                    });
                }                
                else
                {
                    this.Invoke((MethodInvoker)delegate ()
                    {
                        DetermineLifetimeWarrantyStatus(lifetimeWarrantyStatus);
                    });
                }
            }
        }

        /// <summary>
        /// Shows or hides the device refresh button, the Extranet device link and its icon
        /// together.
        /// </summary>
        private void ShowLinkExtranetDeviceInfo(bool visible)
        {
            if (!InvokeRequired)
            {
                btnRefreshDeviceInfo.Visible = visible;
                lnkExtranetDevice.Visible = visible;
                icoLnkExtranetDevice.Visible = visible;
            }
            else
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    ShowLinkExtranetDeviceInfo(visible);
                });
            }
        }

        /// <summary>
        /// Shows or hides the assignment refresh button, the companies link and its icon together.
        /// </summary>
        private void AssignementInfoActions(bool visible)
        {
            if (!InvokeRequired)
            {
                btnRefreshAssignmentInfo.Visible = visible;
                lnkExtranetCompanies.Visible = visible;
                icoLnkExtranetAssignedTo.Visible = visible;
            }
            else
            {
                this.BeginInvoke((MethodInvoker)delegate ()
                {
                    AssignementInfoActions(visible);
                });
            }
        }

        /// <summary>
        /// Disables buttons and panels, repaints at once so the disabled state is visible, then
        /// starts LookupSonaVu on a new thread tracked in m_listThreads and returns without
        /// waiting.
        /// </summary>
        private void ReloadDataFromExtranet()
        {
            SafeThread.SetCursor(this, Cursors.WaitCursor);
            EnableButtons(false);
            EnablePanels(false);
            Refresh();
            m_connectionThread = SharedMethods.StartThread(LookupSonaVu, true, ref m_listThreads, "connectThread");

            FlushMouseMessages();

            // The cursor goes back to default as soon as the thread has started, so the wait
            // cursor covers only the startup, not the lookup.
            SafeThread.SetCursor(this, Cursors.Default);
        }
        // Same function as reload data from extranet but for the button connect
        private void Connect()
        {
            // Unlike ReloadDataFromExtranet, the connection runs on the calling thread, so the
            // wait cursor stays until SonaVuConnection returns.
            SafeThread.SetCursor(this, Cursors.WaitCursor);
            EnableButtons(false);
            EnablePanels(false);
            Refresh();
            SonaVuConnection();
            FlushMouseMessages();

            // Only the connect button is re-enabled here; the other buttons and panels stay
            // disabled after this method.
            btnConnect.Enabled = true;
            SafeThread.SetCursor(this, Cursors.Default);
        }
        #endregion
    }
}
