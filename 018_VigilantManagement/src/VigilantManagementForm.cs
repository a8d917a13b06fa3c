/*
 * Registers the connected device with a remote extranet service, attaches calibration reports to
 * it, and shows the extranet's record for the device on the form. For calibration, a session
 * record is built from m_deviceInfo and the report file is uploaded under the id the service
 * returns. For registration, the form inputs are validated, a PCB record is created, and then a
 * device record is created that points at the new PCB id; after that the displayed data is
 * reloaded. The Populate and Clear methods copy m_deviceInfoExtranet and the raw XML of
 * m_deviceInfoExtranetResponse into controls, or reset them, and move themselves onto the UI
 * thread when called from another thread. The methods that call the service catch their own
 * exceptions and write the message to rtboxLog.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SharedFormsClasses.Controls;
using VigilantManagement.Properties;
using WebserviceInterface;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

namespace VigilantManagement
{
    public partial class VigilantManagementForm : Form
    {
        #region REGION: CALIBRATION REPORT METHODS

        /// <summary>
        /// Creates a calibration session on the extranet for the connected device, then uploads the
        /// report under the new session id. A null m_deviceInfo, a non-success status or a
        /// non-positive id all end in the catch and are only logged in error colour. The caller
        /// never sees the failure, and in each of these cases no report is uploaded.
        /// </summary>
        private void CreateDeviceCalibrationExtranet()
        {
            try
            {
                if (m_deviceInfo != null)
                {
                    WebserviceInterface.Helpers.Result r;
                    CalibrationSession calibSession = new CalibrationSession();
                    calibSession.p_pcbId = (int)m_deviceInfo.p_PcbId;
                    calibSession.p_deviceId = m_deviceInfo.p_ExtranetEquipmentId;
                    calibSession.p_verificationPreStatus = -1;
                    calibSession.p_calibrationStatus = 1;
                    calibSession.p_verificationPostStatus = -1;
                    calibSession.p_functionaltestStatus = -1;
                    calibSession.p_active = true;
                    // The timestamp is local time from DateTime.Now, not UTC.
                    calibSession.p_timestamp = DateTime.Now;

                    r = m_extranet.CreateDeviceCalibration(calibSession);
                    // A failed call stops here before newId is read, and the service's own message
                    // becomes the logged text.
                    if (r.status != WebserviceInterface.PsionWebService.Status.SUCCESS) throw new Exception(r.message);

                    calibSession.p_id = r.newId;
                    // Only an id greater than zero counts as a created session. Zero or a negative
                    // id is reported as an incorrect calibration id, and nothing is uploaded.
                    if (calibSession.p_id > 0) UploadReportToExtranet(calibSession.p_id);
                    else throw new Exception("The calibration ID is not correct.");
                }
                else
                {
                    throw new Exception("Device info is null. Device calibration can not be crated on Extranet.");
                }

            }
            catch (Exception e)
            {
                TextBoxLogger.AppendText(rtboxLog, e.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
            }
        }

        /// <summary>
        /// Uploads the file at m_calibReportPath as a certificate document linked to the given
        /// session. An id of exactly -1 skips everything, with no log line. Any other id, including
        /// 0, goes ahead. A false m_ReportExists or a non-success status is logged inside the
        /// "Report could not be stored" wrapper text and is not rethrown.
        /// </summary>
        private void UploadReportToExtranet(int calibrationSessionId)
        {
            try
            {
                if (calibrationSessionId != -1)
                {
                    // Only the flag is checked, not the file itself, so m_ReportExists must be
                    // kept consistent with m_calibReportPath by the code that sets them.
                    if (m_ReportExists)
                    {
                        WebserviceInterface.Helpers.Result r = m_extranet.CreateDocument(m_calibReportPath, ExtranetProxy.DocumentType.Certificate, calibrationSessionId, false);
                        if (r.status != WebserviceInterface.PsionWebService.Status.SUCCESS) throw new Exception(r.message);

                        TextBoxLogger.AppendText(rtboxLog, "Report stored on database", TextBoxLogger.GetLogColor(LogLevel.SUCCESS));
                    }
                    else
                    {
                        throw new Exception("No report found.");
                    }
                }
            }
            catch (Exception e)
            {
                TextBoxLogger.AppendText(rtboxLog, "Report could not be stored on database (error=" + e.Message + ")", TextBoxLogger.GetLogColor(LogLevel.ERROR));
            }
        }

        #endregion

        #region REGION: DEVICE REGISTRATION METHODS

        /// <summary>
        /// Asks the extranet for an update decision for the given device and returns the first
        /// response object cast to UpdateRequestResponse. It returns null on any failure: a null
        /// device, a non-success status, an empty objects collection or an object of another type
        /// all throw inside the try and are logged. Callers must check for null.
        /// </summary>
        public GARRALIA.SharedClasses.UpdateRequestResponse CreateDeviceUpdateRequest(GARRALIA.SharedClasses.GARRALIADeviceInfo _deviceInfo)
        {
            GARRALIA.SharedClasses.UpdateRequestResponse urr = null;
            try
            {
                TextBoxLogger.AppendText(rtboxLog, "Device update request to the Extranet...", TextBoxLogger.GetLogColor(LogLevel.WARNING));
                GARRALIA.SharedClasses.HardwareUpdateRequest ur = new HardwareUpdateRequest();

                int appVersion = GARRALIA.SharedClasses.Helpers.General.GetAppVersion(null);

                // The request carries two software descriptors: the requesting application
                // (m_appSoftwareCode and its running version) and the software to be updated. The
                // second is fixed here to the USB firmware code with version number 5; it is not
                // read from the device.
                ur.environment = m_appEnvironment;
                ur.forceUpdate = false;
                ur.requestingSoftwareInfo.softwareCode = m_appSoftwareCode;
                ur.requestingSoftwareInfo.versionNo = appVersion;
                ur.updatingSoftwareInfo.softwareCode = SoftwareCode.USB_FIRMWARE;
                ur.updatingSoftwareInfo.versionNo = 5;
                // The null check comes after the other fields are filled, so a null device still
                // costs the version lookup but no network call.
                if (_deviceInfo != null) ur.deviceInfo = _deviceInfo;
                else throw new Exception("GARRALIA device object is null! Device update request cannot be made.");

                GARRALIA.SharedClasses.ExtranetResponse er = m_extranet.CreateUpdateRequest(ur);
                if (er.status != WebserviceInterface.PsionWebService.Status.SUCCESS)
                {
                    throw new Exception(er.message);
                }
                else
                {
                    // Only objects[0] is used. Its statusText is logged as a warning without any
                    // check of what the response decided.
                    urr = (UpdateRequestResponse)er.objects[0];
                    TextBoxLogger.AppendText(rtboxLog, urr.statusText, TextBoxLogger.GetLogColor(LogLevel.WARNING));
                }
            }
            catch (Exception e)
            {
                TextBoxLogger.AppendText(rtboxLog, e.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
            }
            return urr;
        }

        #endregion

        #region REGION: EXTRANET (SET/CLEAR)

        /// <summary>
        /// Shows the extranet's PCB record in the read-only extranet boxes. It also overwrites the
        /// batch number, month, year and PCB comment in m_deviceInfo, so later operations use the
        /// extranet's values instead of those read locally. When called from another thread, it
        /// queues itself with BeginInvoke and returns at once. The copy into m_deviceInfo therefore
        /// happens later, not before the caller goes on. A null m_deviceInfoExtranet leaves both
        /// the boxes and m_deviceInfo unchanged.
        /// </summary>
        private void PopulateExtranetPcbInfo()
        {
            if (!InvokeRequired)
            {
                if (m_deviceInfoExtranet != null)
                {
                    tbExtranetPcbSerialId.Text = m_deviceInfoExtranet.p_PcbSerialId;
                    tbExtranetPcbNo.Text = m_deviceInfoExtranet.p_PcbNr.ToString();
                    tbExtranetIssue.Text = m_deviceInfoExtranet.p_PcbIssue.ToString();
                    tbExtranetBatchNo.Text = m_deviceInfoExtranet.p_BatchNr.ToString();
                    tbExtranetBatchMonth.Text = m_deviceInfoExtranet.p_BatchMonth.ToString();
                    tbExtranetBatchYear.Text = m_deviceInfoExtranet.p_BatchYear.ToString();
                    tbExtranetPcbComment.Text = m_deviceInfoExtranet.p_PcbComment;

                    //// set extranet values to devices info
                    m_deviceInfo.p_BatchNr = m_deviceInfoExtranet.p_BatchNr;
                    m_deviceInfo.p_BatchMonth = m_deviceInfoExtranet.p_BatchMonth;
                    m_deviceInfo.p_BatchYear = m_deviceInfoExtranet.p_BatchYear;
                    m_deviceInfo.p_PcbComment = m_deviceInfoExtranet.p_PcbComment;
                }
            }
            else
            {
                this.BeginInvoke(new MethodInvoker(() => { PopulateExtranetPcbInfo(); }));
            }
        }

        /// <summary>
        /// Shows the extranet's equipment record, copies the assignment, order, demo and comment
        /// fields into m_deviceInfo, and then refreshes the status icons and the assignment panel,
        /// in that order. Like the other Populate methods, it requeues itself on the UI thread when
        /// needed and does nothing if no extranet record is loaded.
        /// </summary>
        private void PopulateExtranetInfo()
        {
            if (!InvokeRequired)
            {
                if (m_deviceInfoExtranet != null)
                {
                    tbExtranetEqNo.Text = m_deviceInfoExtranet.p_EquipmentNr.ToString();
                    tbExtranetDeviceType.Text = DeviceTypeInfo.GetDeviceTypeName(m_deviceInfoExtranet.p_DeviceType);
                    tbExtranetDeviceCalibDate.Text = m_deviceInfoExtranet.p_CalibratedOn.ToString("yyyy-MM-dd");
                    tbExtranetAssignedCompanyID.Text = m_deviceInfoExtranet.p_ExtranetAssignedCompanyId.ToString();
                    tbExtranetDealerPoNo.Text = m_deviceInfoExtranet.p_PoNo;
                    // An order number of 0 means none is set and is shown as "-", the same
                    // placeholder the Clear methods use.
                    if (m_deviceInfoExtranet.p_GARRALIAPoNo != 0)
                        tbExtranetGARRALIAOrderNo.Text = m_deviceInfoExtranet.p_GARRALIAPoNo.ToString();
                    else
                        tbExtranetGARRALIAOrderNo.Text = "-";
                    cbExtranetDemo.Checked = m_deviceInfoExtranet.p_Demo;
                    tbExtranetFirmware.Text = m_deviceInfoExtranet.p_FirmwareVersionNo.ToString();
                    tbExtranetDeviceComment.Text = m_deviceInfoExtranet.p_EquipmentComment;

                    // The refresh button and the extranet links are shown only for a positive
                    // equipment id. This method never hides them; only ClearExtranetDeviceInfo
                    // does.
                    if (m_deviceInfoExtranet.p_ExtranetEquipmentId > 0)
                        ShowLinkExtranetDeviceInfo(true);

                    // set extranet values to devices info
                    m_deviceInfo.p_ExtranetAssignedCompanyId = m_deviceInfoExtranet.p_ExtranetAssignedCompanyId;
                    m_deviceInfo.p_PoNo = m_deviceInfoExtranet.p_PoNo;
                    m_deviceInfo.p_GARRALIAPoNo = m_deviceInfoExtranet.p_GARRALIAPoNo;
                    m_deviceInfo.p_Demo = m_deviceInfoExtranet.p_Demo;
                    m_deviceInfo.p_EquipmentComment = m_deviceInfoExtranet.p_EquipmentComment;

                    // This branch already runs on the UI thread, so both calls run at once in this
                    // pass and do not queue.
                    PopulateExtranetDeviceStatus();
                    PopulateExtranetAssignmentInfo();
                }
            }
            else
            {
                this.BeginInvoke(new MethodInvoker(() => { PopulateExtranetInfo(); }));
            }
        }

        /// <summary>
        /// Sets the PCB-registered and device-registered icons from m_pcbRegistered and
        /// m_deviceRegistered even when no extranet record is loaded. The warranty and calibration
        /// icons are updated only when one is loaded, so without one they keep their previous image
        /// (the question mark after a clear).
        /// </summary>
        private void PopulateExtranetDeviceStatus()
        {
            if (!this.InvokeRequired)
            {
                if (m_pcbRegistered)
                    picBoxPcbRegisteredStausValue.Image = Resources.status_checked;
                else
                    picBoxPcbRegisteredStausValue.Image = Resources.status_unchecked;

                if (m_deviceRegistered)
                    picBoxDeviceRegisteredStatusValue.Image = Resources.status_checked;
                else
                    picBoxDeviceRegisteredStatusValue.Image = Resources.status_unchecked;

                if (m_deviceInfoExtranet != null)
                {
                    DetermineLifetimeWarrantyStatus(m_deviceInfoExtranet.p_LifeTimeWarrantyStatus);

                    // The calibration icon is checked only while the due date is still strictly in
                    // the future; see CalibrationEndDateExpired.
                    if (!CalibrationEndDateExpired(m_deviceInfoExtranet.p_CalibrationDueDate))
                        picBoxDeviceCalibStatusValue.Image = Resources.status_checked;
                    else
                        picBoxDeviceCalibStatusValue.Image = Resources.status_unchecked;
                }
            }
            else
            {
                this.BeginInvoke(new MethodInvoker(() => { PopulateExtranetDeviceStatus(); }));
            }
        }

        /// <summary>
        /// Returns true when the end date is now or earlier. For example, a due time of 10:00
        /// checked at 09:59 gives CompareTo &gt; 0 and false (still valid), while at exactly 10:00
        /// it gives true. A date with no time part therefore counts as expired from midnight at the
        /// start of that day. The comparison is against local DateTime.Now.
        /// </summary>
        private bool CalibrationEndDateExpired(DateTime _endDt)
        {
            if (_endDt.CompareTo(DateTime.Now) > 0) return false;
            else return true;
        }

        /// <summary>
        /// Fills the "assigned to" panel from the first XML document of the last lookup response.
        /// It reads the company, contact, country and region nodes under
        /// /response/output/data/device, and each value comes from a named attribute. An empty
        /// region name hides the region row. An empty contact id hides the contact e-mail row. The
        /// method ends by showing the refresh and link controls for the assignment.
        /// </summary>
        private void PopulateExtranetAssignmentInfo()
        {
            if (!InvokeRequired)
            {
                if (m_deviceInfoExtranetResponse != null)
                {
                    XmlNode ac = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company");
                    XmlNode acc = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_contact");
                    XmlNode c = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_country");
                    XmlNode r = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_region");

                    txtLblCompanyAddressLine1.Text = ac.Attributes.GetNamedItem("address_line1").Value;
                    txtLblCompanyAddressLine2.Text = ac.Attributes.GetNamedItem("address_line2").Value;
                    txtLblCompanyCity.Text = ac.Attributes.GetNamedItem("city").Value;
                    txtLblCompanyZip.Text = ac.Attributes.GetNamedItem("zipcode").Value;
                    var adminMail = ac.Attributes.GetNamedItem("admin_email").Value;
                    // Every space character in the e-mail text is removed, not just the leading
                    // and trailing ones.
                    txtLblCompanyAdminEmail.Text = adminMail.Replace(" ", string.Empty);

                    // Text longer than 44 characters switches the box to a 40-pixel-high,
                    // bordered, horizontally scrolling layout. 44 characters or fewer gives the
                    // 20-pixel borderless layout. Both branches set all three properties, so a
                    // reused box never keeps the layout of the previous device.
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

                    if (r.Attributes.GetNamedItem("name").Value != string.Empty)
                    {
                        labelCompanyRegion.Visible = true;
                        txtLblCompanyRegion.Visible = true;
                        txtLblCompanyRegion.Text = r.Attributes.GetNamedItem("name").Value;
                    }
                    else
                    {
                        labelCompanyRegion.Visible = false;
                        txtLblCompanyRegion.Visible = false;
                    }

                    // If there is no country node, the country text keeps its earlier value, for
                    // example "-" after ClearExtranetAssignmentInfo.
                    if (c != null)
                        txtLblCompanyCountry.Text = c.Attributes.GetNamedItem("name").Value;

                    // The title is built as "id. company name". A contact, when present, is
                    // appended just below.
                    if (ac != null)
                        txtLblAssignedToTitle.Text = ac.Attributes.GetNamedItem("id").Value + ". " + ac.Attributes.GetNamedItem("name").Value;

                    if (acc.Attributes.GetNamedItem("id").Value != string.Empty)
                    {
                        labelContactEmail.Visible = true;
                        txtLblContactEmail.Visible = true;

                        // The += depends on the title having been assigned just above. If this
                        // line ran first, the contact name would be added to the previous device's
                        // title.
                        txtLblAssignedToTitle.Text += ", " + acc.Attributes.GetNamedItem("full_name").Value;

                        var contactEmail = acc.Attributes.GetNamedItem("email").Value;
                        txtLblContactEmail.Text = contactEmail.Replace(" ", string.Empty);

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

                    AssignementInfoActions(true);
                }
            }
            else
            {
                this.BeginInvoke(new MethodInvoker(() => { PopulateExtranetAssignmentInfo(); }));
            }
        }

        /// <summary>
        /// Registers the connected device in three steps: validate the form inputs, create the PCB
        /// record, then create the device record linked to the PCB id the service returned.
        /// Validation and PCB failures throw and show a modal box. A device failure is only logged.
        /// The finally block always unlocks the components, re-enables ultraPanelTop and clears
        /// m_waitSaveProcess, so the saving state is reset whether the save succeeds or fails.
        /// </summary>
        private void SaveDeviceOnExtranet()
        {
            try
            {
                SetLockComponents(false);
                // m_inputFieldIsOk is a form field, so after this call it still shows whether the
                // last validation passed.
                m_inputFieldIsOk = true;
                string msg = "Please enter a correct ";
                int assignedCompanyID = 0;
                int garraliaPoNo = 0;
                Pcb pcb = new Pcb();
                pcb.m_issue = m_deviceInfo.p_PcbIssue;
                pcb.m_comment = tbPcbComment.Text;
                int eqNo = 0;
                // TryParse leaves 0 when the text does not parse, for example "12a". The checks
                // below reject 0 through their <= 0 tests, so bad text is reported rather than
                // saved.
                Int32.TryParse(tbEqNo.Text.Trim(), out eqNo);
                pcb.m_pcbNr = eqNo;
                // The equipment number, as text, also serves as the PCB serial id. The PCB number
                // uses the same value until the service returns its own pcb_no.
                pcb.m_pcbSerialId = eqNo.ToString();
                pcb.m_pcbType = PcbType.VIGILANT;
                Int32.TryParse(tbBatchYear.Text.Trim(), out pcb.m_batchYear);
                Int32.TryParse(tbBatchMonth.Text.Trim(), out pcb.m_batchMonth);
                Int32.TryParse(tbBatchNo.Text.Trim(), out pcb.m_batchNr);
                Int32.TryParse(tbGARRALIAOrderNo.Text.Trim(), out garraliaPoNo);
                Int32.TryParse(tbAssignedCompanyID.Text.Trim(), out assignedCompanyID);
                string poNo = tbDealerPoNo.Text.Trim();

                if (string.IsNullOrEmpty(pcb.m_pcbSerialId))
                {
                    throw new Exception("Invalid PCB Serial id");
                }

                // The length test uses the untrimmed text, while the value comes from the trimmed
                // text. For example, "12345" parses to a positive number but fails on length,
                // which must be at least 6.
                if (tbEqNo.Text == string.Empty || tbEqNo.Text.Length < 6 || eqNo <= 0)
                {
                    msg += "Equipment number! ";
                    m_inputFieldIsOk = false;
                }
                // Every check runs before anything is thrown, so the message lists each bad field
                // in turn. For example: "Please enter a correct Batch month! company ID! ".
                if (tbBatchNo.Text == string.Empty || pcb.m_batchNr <= 0)
                {
                    msg += "Batch number! ";
                    m_inputFieldIsOk = false;
                }
                // Only months 1 to 12 pass. For example, 13 or 0 adds "Batch month!".
                if (tbBatchMonth.Text == string.Empty || pcb.m_batchMonth > 12 || pcb.m_batchMonth <= 0)
                {
                    msg += "Batch month! ";
                    m_inputFieldIsOk = false;
                }
                if (tbBatchYear.Text == string.Empty || pcb.m_batchYear <= 0)
                {
                    msg += "Batch year! ";
                    m_inputFieldIsOk = false;
                }
                // The order number is optional: empty text passes. Non-empty text must fill the
                // input mask and parse to a positive number.
                if (tbGARRALIAOrderNo.Text != string.Empty && (!tbGARRALIAOrderNo.MaskCompleted || garraliaPoNo <= 0))
                {
                    msg += "GARRALIA order number! ";
                    m_inputFieldIsOk = false;
                }
                if (tbAssignedCompanyID.Text == string.Empty || assignedCompanyID <= 0)
                {
                    msg += "company ID! ";
                    m_inputFieldIsOk = false;
                }
                // The thrown text reaches both the log and the modal message box through the catch
                // below.
                if (!m_inputFieldIsOk)
                {
                    throw new Exception(msg);
                }

                // INSERT PCB ON EXTRANET
                TextBoxLogger.AppendText(rtboxLog, "Start of PCB registration on extranet...", TextBoxLogger.GetLogColor(LogLevel.WARNING));

                // Both creations use a fresh proxy from InitExtranetProxyInstance, not m_extranet.
                WebserviceInterface.ExtranetProxy extranet = InitExtranetProxyInstance();
                WebserviceInterface.Helpers.Result r = extranet.CreatePcb(pcb);
                if (r.status != WebserviceInterface.PsionWebService.Status.SUCCESS)
                {
                    throw new Exception("PCB could not be created on GARRALIA Extranet."
                        + "Message: " + r.message + ". Action log: " + string.Join(" ", r.actions.ToArray()));
                }
                else
                {
                    // The new PCB id and number are read from the id and pcb_no attributes of the
                    // pcb node in the first response. A missing node or attribute, or a
                    // non-numeric value, throws here, before any device is created.
                    XmlNode node = r.responses[0].SelectSingleNode("/response/output/data/pcb");

                    pcb.m_pcbId = Convert.ToInt32(node.Attributes.GetNamedItem("id").Value);
                    pcb.m_pcbNr = Convert.ToInt32(node.Attributes.GetNamedItem("pcb_no").Value);

                    TextBoxLogger.AppendText(rtboxLog, "PCB with serial ID " + pcb.m_pcbSerialId + " has been saved on GARRALIA Extranet; PCB No: " + pcb.m_pcbNr + ".", TextBoxLogger.GetLogColor(LogLevel.SUCCESS));
                }

                // INSERT DEVICE ON EXTRANET (WITH PCB)
                TextBoxLogger.AppendText(rtboxLog, "Start of device registration on extranet...", TextBoxLogger.GetLogColor(LogLevel.WARNING));

                // msg is reused from validation and is cleared here so the device result text
                // starts empty.
                msg = string.Empty;
                GARRALIADeviceInfo deviceInfo = new GARRALIADeviceInfo();
                deviceInfo.p_EquipmentNr = (long)eqNo;
                deviceInfo.p_DeviceType = DeviceType.VIGILANT;
                // The "Device created by" prefix, followed by a blank line, is added only when the
                // device is not yet registered and isGARRALIAAdminUser() returns false. Otherwise
                // the comment box text is sent as typed.
                if (m_deviceRegistered || isGARRALIAAdminUser())
                {
                    deviceInfo.p_EquipmentComment = tbDeviceComment.Text;
                }
                else
                {
                    deviceInfo.p_EquipmentComment = "Device created by " + m_loggedOnContact.FullNameWithCompany + Environment.NewLine + Environment.NewLine
                        + tbDeviceComment.Text;
                }
                deviceInfo.p_ExtranetAssignedCompanyId = assignedCompanyID;
                deviceInfo.p_Demo = cbDemo.Checked;
                deviceInfo.p_FirmwareVersionNo = m_vigilant.ParseFirmwareVersionToInt(tbFirmware.Text);
                // m_pcbId is nullable. It was filled from the service response above, so .Value
                // has a value here.
                deviceInfo.p_PcbId = pcb.m_pcbId.Value;
                deviceInfo.p_PcbSerialId = pcb.m_pcbSerialId;
                deviceInfo.p_PcbIssue = pcb.m_issue;
                deviceInfo.p_GARRALIAPoNo = garraliaPoNo;
                deviceInfo.p_PoNo = poNo;
                ExtranetResponse er = extranet.CreateDevice(deviceInfo, DeviceType.VIGILANT);

                // A failure here is only logged, with no modal box and no reload. The PCB created
                // above is not rolled back by this method.
                if (er.status != WebserviceInterface.PsionWebService.Status.SUCCESS)
                {
                    msg = "Device could not be created on GARRALIA Extranet. Message: " + Environment.NewLine;
                    msg += er.message + ". Action log: " + string.Join(" ", er.actions.ToArray());
                    TextBoxLogger.AppendText(rtboxLog, msg, TextBoxLogger.GetLogColor(LogLevel.ERROR));
                }
                else
                {
                    // The device id is read from the last XML document of the response, whereas
                    // the PCB id came from the first.
                    XmlNode node = er.xmlDocs.Last().SelectSingleNode("/response/output/data/device");
                    deviceInfo.p_ExtranetEquipmentId = Convert.ToInt32(node.Attributes.GetNamedItem("id").Value);

                    msg = er.message + " Action log: " + string.Join(" ", er.actions.ToArray());
                    TextBoxLogger.AppendText(rtboxLog, msg, TextBoxLogger.GetLogColor(LogLevel.SUCCESS));

                    // REFRESH INFO OF CURRENTLY CONNECTED DEVICE FROM EXTRANET
                    LookupInfoAndUpdate();
                }

            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(rtboxLog, ex.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
                SafeThread.ShowModalMessageBox(this, ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                SafeThread.SetEnability(ultraPanelTop, true);
                m_waitSaveProcess = false;
                SetLockComponents(true);
            }
        }

        /// <summary>
        /// Resets all three extranet display areas. Each Clear method moves itself onto the UI
        /// thread, so this may be called from any thread.
        /// </summary>
        private void ClearExtranetInfo()
        {
            ClearExtranetDeviceInfo();
            ClearExtranetAssignmentInfo();
            ClearExtranetStatusInfo();
        }

        /// <summary>
        /// Puts the "-" placeholder in every extranet device and PCB box and hides the device
        /// refresh button and links, the same ones PopulateExtranetInfo shows for a positive
        /// equipment id.
        /// </summary>
        private void ClearExtranetDeviceInfo()
        {
            if (!InvokeRequired)
            {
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

                ShowLinkExtranetDeviceInfo(false);
            }
            else
            {
                this.BeginInvoke(new MethodInvoker(() => { ClearExtranetDeviceInfo(); }));
            }
        }

        /// <summary>
        /// Resets the assignment texts to "-" and hides the assignment refresh button and links.
        /// Region and contact rows that were hidden stay hidden until the next populate.
        /// </summary>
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

                AssignementInfoActions(false);
            }
            else
            {
                this.BeginInvoke(new MethodInvoker(() => { ClearExtranetAssignmentInfo(); }));
            }
        }

        /// <summary>
        /// Sets all four status icons to the question image, the neutral state shown before any
        /// lookup result.
        /// </summary>
        private void ClearExtranetStatusInfo()
        {
            if (!InvokeRequired)
            {
                picBoxPcbRegisteredStausValue.Image = Resources.status_question;
                picBoxDeviceRegisteredStatusValue.Image = Resources.status_question;
                picBoxDeviceCalibStatusValue.Image = Resources.status_question;
                picBoxDeviceLTWStatusValue.Image = Resources.status_question;
            }
            else
            {
                this.BeginInvoke(new MethodInvoker(() => { ClearExtranetStatusInfo(); }));
            }
        }

        /// <summary>
        /// Maps the lifetime-warranty status to an icon. Any value outside the five listed cases
        /// falls through to the question image. Off the UI thread, the call waits with Invoke when
        /// m_formIsClosed is set and queues with BeginInvoke otherwise.
        /// </summary>
        private void DetermineLifetimeWarrantyStatus(LifetimeWarrantyStatus lifetimeWarrantyStatus)
        {
            if (!InvokeRequired)
            {
                switch (lifetimeWarrantyStatus)
                {
                    case LifetimeWarrantyStatus.LTW_NOT_POSSIBLE:
                        picBoxDeviceLTWStatusValue.Image = Resources.circle_question;
                        break;
                    case LifetimeWarrantyStatus.MY_INSTALLATION:
                        picBoxDeviceLTWStatusValue.Image = Resources.circle_check_green;
                        break;
                    case LifetimeWarrantyStatus.OLD_INSTALLATION:
                        picBoxDeviceLTWStatusValue.Image = Resources.circle_warning_yellow;
                        break;
                    case LifetimeWarrantyStatus.OTHER_INSTALLATION:
                        picBoxDeviceLTWStatusValue.Image = Resources.circle_warning_orange;
                        break;
                    case LifetimeWarrantyStatus.NOT_ALLOWED:
                        picBoxDeviceLTWStatusValue.Image = Resources.circle_error_red;
                        break;
                    default:
                        picBoxDeviceLTWStatusValue.Image = Resources.status_question;
                        break;
                }
            }
            else
            {
                if (m_formIsClosed)
                    this.Invoke(new MethodInvoker(() => { DetermineLifetimeWarrantyStatus(lifetimeWarrantyStatus); }));
                else
                    this.BeginInvoke(new MethodInvoker(() => { DetermineLifetimeWarrantyStatus(lifetimeWarrantyStatus); }));
            }
        }

        /// <summary>
        /// Shows or hides the device refresh button, the extranet device link and its icon
        /// together, so the three never disagree.
        /// </summary>
        private void ShowLinkExtranetDeviceInfo(bool visible)
        {
            if (!this.InvokeRequired)
            {
                btnRefreshDeviceInfo.Visible = visible;
                lnkExtranetDevice.Visible = visible;
                icoLnkExtranetDevice.Visible = visible;
            }
            else
            {
                this.BeginInvoke(new MethodInvoker(() => { ShowLinkExtranetDeviceInfo(visible); }));
            }
        }

        /// <summary>
        /// Shows or hides the assignment refresh button, the companies link and its icon together.
        /// </summary>
        private void AssignementInfoActions(bool visible)
        {
            if (!this.InvokeRequired)
            {
                btnRefreshAssignmentInfo.Visible = visible;
                lnkExtranetCompanies.Visible = visible;

                icoLnkExtranetAssignedTo.Visible = visible;
            }
            else
            {
                this.BeginInvoke(new MethodInvoker(() => { AssignementInfoActions(visible); }));
            }
        }

        #endregion

        #region REGION: GUI CONTROLS

        /// <summary>
        /// Disables buttons and panels and shows the wait cursor. Refresh repaints the form before
        /// LookupVigilant starts on a new thread registered in m_listThreads as "connectThread".
        /// The method returns as soon as the thread starts, so the default cursor comes back while
        /// the lookup may still be running. This method does not re-enable the buttons and panels.
        /// </summary>
        private void ReloadDataFromExtranet()
        {
            SafeThread.SetCursor(this, Cursors.WaitCursor);
            EnableButtons(false);
            EnablePanels(false);
            this.Refresh();

            m_connectionThread = SharedMethods.StartThread(new ThreadStart(LookupVigilant), true, ref m_listThreads, "connectThread");

            FlushMouseMessages();
            SafeThread.SetCursor(this, Cursors.Default);
        }

        /// <summary>
        /// Runs VigilantConnection on the calling thread, so the UI is blocked until it returns.
        /// Refresh makes the disabled controls repaint before that wait. Afterwards only btnConnect
        /// is re-enabled here; the other buttons and panels stay in whatever state
        /// VigilantConnection left them.
        /// </summary>
        private void Connect()
        {
            SafeThread.SetCursor(this, Cursors.WaitCursor);
            EnableButtons(false);
            EnablePanels(false);
            this.Refresh();

            VigilantConnection();

            FlushMouseMessages();
            btnConnect.Enabled = true;
            SafeThread.SetCursor(this, Cursors.Default);
        }

        #endregion
    }
}
