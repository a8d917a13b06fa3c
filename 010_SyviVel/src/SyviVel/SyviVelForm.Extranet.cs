/*
 * Mirrors one third-party device's Extranet record in the form and sends device requests to the
 * Extranet. CreateDeviceUpdateRequest and SaveDeviceOnExtranet send requests through m_extranet
 * and report failures in the rtboxLog log instead of throwing. Saving runs on a worker thread
 * started by the save button, and the refresh buttons start LookupDevice on a worker thread.
 * PopulateExtranetInfo reads the shared fields m_ThirdPartyDeviceInfoExtranet, m_deviceRegistered
 * and m_deviceInfoExtranetResponse and calls the status and assignment fillers, while the Clear
 * methods put back "-" texts and question-mark images. Each fill, clear and visibility helper,
 * when called off the UI thread, reposts itself to the UI thread and returns.
 */
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Newtonsoft.Json;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SharedFormsClasses.Controls;
using SingletonLogger.Logger;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace SyviVel
{
    public partial class SyviVelForm : Form
    {
        /// <summary>
        /// Create a device update request on GARRALIA Extranet with information select in the GUI
        /// </summary>
        /// <returns>An UpdateRequestResponse object</returns>
        public UpdateRequestResponse CreateDeviceUpdateRequest(ThirdPartyDeviceInfo _thirdPartyDeviceInfo)
        {
            // Stays null unless every step succeeds, so a null return is the caller's only sign of
            // failure: a null device, a non-success status or any exception all leave it unset.
            UpdateRequestResponse v_updateRequestResponse = null;

            try
            {
                // The start message is logged before the request is built, so it appears even when
                // the request fails at once.
                TextBoxLogger.AppendText(rtboxLog, "Device update request to the Extranet...", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);

                // Create the update request object
                var v_createUpdateReq = new HardwareUpdateRequest();

                // The version from the shared helper is sent as the requesting software's version
                // number, next to m_appSoftwareCode.
                var v_shortVersion = Helpers.General.GetAppVersion(null);

                v_createUpdateReq.environment = m_appEnvironment;
                v_createUpdateReq.forceUpdate = false;

                // Software that makes the request
                v_createUpdateReq.requestingSoftwareInfo.softwareCode = m_appSoftwareCode;
                v_createUpdateReq.requestingSoftwareInfo.versionNo = v_shortVersion;

                // Software that will be downloaded
                v_createUpdateReq.updatingSoftwareInfo.softwareCode = SoftwareCode.PC_Extranet_One;  // Hard coded, because we only update the Extranet, never the individual programs
                v_createUpdateReq.updatingSoftwareInfo.versionNo = 5;                                // Must be > 1 (defined minimum value on Extranet for software version no)

                // The device check comes after the request object is filled. Throwing here skips
                // the Extranet call entirely and lands in the catch below, which logs the text and
                // returns null.
                if (_thirdPartyDeviceInfo != null)
                {
                    v_createUpdateReq.thirdPartydeviceInfo = _thirdPartyDeviceInfo;
                }
                else
                {
                    throw new Exception("Third party device object is null! Device update request cannot be made.");
                }

                // Create the request
                var v_updateRequest = m_extranet.CreateUpdateRequest(v_createUpdateReq);

                // A non-success status is turned into an exception carrying the server message, so
                // it follows the same log-and-return-null path as the other failures. Only on
                // success is the first entry of objects read as the response.
                if (v_updateRequest.status != ExtranetResponse.Status.Success)
                {
                    throw new Exception(v_updateRequest.message);
                }

                // Get the processing response object
                v_updateRequestResponse = (UpdateRequestResponse)v_updateRequest.objects[0];

                // Display text
                TextBoxLogger.AppendText(rtboxLog, v_updateRequestResponse.statusText, TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
            }
            catch (Exception ex)
            {
                // Every failure ends here: the message is logged at ERROR level and nothing is
                // rethrown, so the caller must check for null.
                TextBoxLogger.AppendText(rtboxLog, ex.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }

            // Null on failure; otherwise the first response object, whose statusText has already
            // been logged.
            return v_updateRequestResponse;
        }

        /// <summary>
        /// Populate the fields with the device info
        /// </summary>
        private void PopulateExtranetInfo()
        {
            // Off the UI thread the method reposts itself with BeginInvoke and returns at once, so
            // the fields are filled later on the UI thread, after the caller has moved on.
            if (!this.InvokeRequired) // UI thread
            {
                // With no device record loaded nothing changes: the controls keep their previous
                // values or the "-" placeholders set by ClearExtranetDeviceInfo, and the status
                // and assignment fillers are not called either.
                if (m_ThirdPartyDeviceInfoExtranet != null)
                {
                    tbExtranetTPEqNo.Text                   =   m_ThirdPartyDeviceInfoExtranet.p_ThirdPartyEquipmentNr;
                    tbExtranetPcbSerialId.Text              =   m_ThirdPartyDeviceInfoExtranet.p_PcbSerialId;
                    // Numeric values are shown with their default ToString form, so a zero issue,
                    // batch or month shows as "0" rather than "-".
                    tbExtranetIssue.Text                    =   m_ThirdPartyDeviceInfoExtranet.p_PcbIssue.ToString();
                    tbExtranetBatchNo.Text                  =   m_ThirdPartyDeviceInfoExtranet.p_BatchNr.ToString();
                    tbExtranetBatchMonth.Text               =   m_ThirdPartyDeviceInfoExtranet.p_BatchMonth.ToString();
                    tbExtranetBatchYear.Text                =   m_ThirdPartyDeviceInfoExtranet.p_BatchYear.ToString();
                    tbExtranetDeviceType.Text               =   DeviceTypeInfo.GetDeviceTypeName(m_ThirdPartyDeviceInfoExtranet.p_ThirdPartyDeviceType);
                    // The calibration date is written with a fixed year-month-day pattern and
                    // literal dashes, so its layout does not follow the user's regional date
                    // format.
                    tbExtranetDeviceCalibDate.Text          =   m_ThirdPartyDeviceInfoExtranet.p_CalibratedOn.ToString("yyyy-MM-dd");
                    tbExtranetAssignedCompanyID.Text        =   m_ThirdPartyDeviceInfoExtranet.p_ExtranetAssignedCompanyId.ToString();
                    tbExtranetDealerPoNo.Text               =   m_ThirdPartyDeviceInfoExtranet.p_PoNo;

                    // A zero order number is treated as "no order" and shown as "-", the same
                    // placeholder that ClearExtranetDeviceInfo uses.
                    if (m_ThirdPartyDeviceInfoExtranet.p_GARRALIAPoNo != 0)
                    {
                        tbExtranetGARRALIAOrderNo.Text           =   m_ThirdPartyDeviceInfoExtranet.p_GARRALIAPoNo.ToString();
                    }
                    else
                    {
                        tbExtranetGARRALIAOrderNo.Text           =   "-";
                    }

                    cbExtranetDemo.Checked                  =   m_ThirdPartyDeviceInfoExtranet.p_Demo;
                    tbExtranetFirmware.Text                 =   m_ThirdPartyDeviceInfoExtranet.p_FirmwareVersionNo.ToString();
                    tbExtranetDeviceComment.Text            =   m_ThirdPartyDeviceInfoExtranet.p_EquipmentComment;

                    // The link and refresh button are only switched on here and are never hidden
                    // in this method; hiding them again depends on ClearExtranetDeviceInfo calling
                    // ShowLinkExtranetDeviceInfo(false).
                    if (m_ThirdPartyDeviceInfoExtranet.p_ExtranetEquipmentId > 0)
                    {
                        //enable Extranet Device
                        ShowLinkExtranetDeviceInfo(true);
                    }

                    //////////////////////////////////////////////////////////
                    // Populate Device status
                    //////////////////////////////////////////////////////////
                    PopulateExtranetDeviceStatus();

                    //////////////////////////////////////////////////////////
                    // Populate Assignement Info
                    //////////////////////////////////////////////////////////
                    PopulateExtranetAssignmentInfo();
                }
            }
            else // background thread
            {
                // Reposts the same method to the UI thread; the recursive call then takes the UI
                // branch because InvokeRequired is false there.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    PopulateExtranetInfo();
                });
            }
        }

        /// <summary>
        /// Populate the  device status
        /// </summary>
        private void PopulateExtranetDeviceStatus()
        {
            if (!this.InvokeRequired) // UI thread
            {
                // The registered icon depends only on m_deviceRegistered and is set even when no
                // device record exists.
                if (m_deviceRegistered)
                {
                    picBoxDeviceRegisteredStatusValue.Image = Properties.Resources.status_checked;
                }
                else
                {
                    picBoxDeviceRegisteredStatusValue.Image = Properties.Resources.status_unchecked;
                }

                // Without a device record the warranty and calibration icons are left as they
                // were, for example the question marks from ClearExtranetStatusInfo.
                if (m_ThirdPartyDeviceInfoExtranet != null)
                {
                    //Populate Device Lifetime Warranty status
                    DetermineLifetimeWarrantyStatus(m_ThirdPartyDeviceInfoExtranet.p_LifeTimeWarrantyStatus);

                    //Populate Device Calibrated status
                    if (CalibrationEndDateExpired(m_ThirdPartyDeviceInfoExtranet.p_CalibrationDueDate))
                    {
                        // Expired or due right now: the calibration is shown as not valid.
                        picBoxDeviceCalibStatusValue.Image = Properties.Resources.status_unchecked;
                    }
                    else
                    {
                        picBoxDeviceCalibStatusValue.Image = Properties.Resources.status_checked;
                    }
                }
            }
            else // background thread
            {
                // Same repost to the UI thread as in PopulateExtranetInfo.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    PopulateExtranetDeviceStatus();
                });
            }
        }

        /// <summary>
        /// Check if calibration end date is not later than current date
        /// </summary>
        /// <returns>Whether end date is expired</returns>
        private bool CalibrationEndDateExpired(DateTime _endDt)
        {
            // Compare is positive only when the due date is strictly later than the current local
            // time, so a due date equal to now or in the past counts as expired. Compare looks
            // only at ticks, not at whether either value is local or UTC.
            if (DateTime.Compare(_endDt, DateTime.Now) > 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Populate Device Assignment Info
        /// </summary>
        private void PopulateExtranetAssignmentInfo()
        {
            if (!this.InvokeRequired) // UI thread
            {

                // Only the first XML document of the lookup response is searched for the
                // assignment nodes.
                if (m_deviceInfoExtranetResponse != null) //m_deviceInfoExtranetResponse != null, to be used to populate the Assigned To (company) details
                {
                    // Absolute XPath paths; SelectSingleNode gives null when a node is absent,
                    // which is checked for the company and country nodes but not for the contact
                    // and region nodes.
                    XmlNode v_assignedCompNode          = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/third_party_device/assigned_company");
                    XmlNode v_assignedContactNode       = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/third_party_device/assigned_contact");
                    XmlNode v_assignedCountryNode       = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/third_party_device/assigned_company_country");
                    XmlNode v_assignedRegion            = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/third_party_device/assigned_company_region");

                    // A response without a company node fills nothing. Each attribute read below
                    // must be present: GetNamedItem returns null for a missing attribute, and
                    // reading Value then throws.
                    if (v_assignedCompNode == null)
                    {
                        // An early return also skips AssignementInfoActions(true), so the
                        // assignment buttons keep their previous visibility.
                        return;
                    }
                    txtLblCompanyAddressLine1.Text     = v_assignedCompNode.Attributes.GetNamedItem("address_line1").Value;
                    txtLblCompanyAddressLine2.Text     = v_assignedCompNode.Attributes.GetNamedItem("address_line2").Value;
                    txtLblCompanyCity.Text             = v_assignedCompNode.Attributes.GetNamedItem("city").Value;
                    txtLblCompanyZip.Text              = v_assignedCompNode.Attributes.GetNamedItem("zipcode").Value;

                    //remove any spaces in the email before populating the fields. So when user cliks the email there won't be an error proposeing the user to open the email in a new broswer window
                    string v_companyAdminEmail      = v_assignedCompNode.Attributes.GetNamedItem("admin_email").Value;
                    // Only the space character is removed; tabs and other whitespace are kept.
                    // TextLength below is measured after this removal.
                    txtLblCompanyAdminEmail.Text    = v_companyAdminEmail.Replace(" ", string.Empty);

                    //To Display multipe lines emails in a textbox, change the textbox height to 2 lines, then add a border and a horizontal scroll bar
                    if (txtLblCompanyAdminEmail.TextLength > 44)
                    {
                        // Addresses longer than 44 characters get a double-height box (2 × 20
                        // pixels) with a 3D border and a horizontal scroll bar.
                        txtLblCompanyAdminEmail.Height              = 2 * 20;
                        txtLblCompanyAdminEmail.BorderStyle         = BorderStyle.Fixed3D;
                        txtLblCompanyAdminEmail.ScrollBars          = ScrollBars.Horizontal;
                    }
                    else
                    {
                        // The else branch puts back the single-line look, so a short address that
                        // follows a long one does not keep the enlarged box.
                        txtLblCompanyAdminEmail.Height              = 20;
                        txtLblCompanyAdminEmail.BorderStyle         = BorderStyle.None;
                        txtLblCompanyAdminEmail.ScrollBars          = ScrollBars.None;
                    }

                    //If Country contains Region, show the labels and textboxes. Otherwise don't show
                    if (v_assignedRegion.Attributes.GetNamedItem("name").Value != string.Empty)
                    {
                        // The region label and box are shown only when the region's name attribute
                        // is non-empty; an empty name hides both.
                        labelCompanyRegion.Visible                      = true;                                         //label
                        txtLblCompanyRegion.Visible                     = true;                                         //textbox
                        txtLblCompanyRegion.Text                        = v_assignedRegion.Attributes.GetNamedItem("name").Value;
                    }
                    else
                    {
                        // Hidden but not cleared: the old region text stays in the box until
                        // ClearExtranetAssignmentInfo runs.
                        labelCompanyRegion.Visible                      = false;                                        //label
                        txtLblCompanyRegion.Visible                     = false;                                        //textbox
                    }

                    // Without a country node the country box keeps its previous text instead of
                    // being blanked.
                    if (v_assignedCountryNode != null)
                    {
                        txtLblCompanyCountry.Text                       = v_assignedCountryNode.Attributes.GetNamedItem("name").Value;
                    }

                    if (v_assignedCompNode != null)
                    {
                        // The title joins the company id and name with ". ", for example id "12"
                        // and name "Name" give "12. Name".
                        txtLblAssignedToTitle.Text                      = v_assignedCompNode.Attributes.GetNamedItem("id").Value + ". " + v_assignedCompNode.Attributes.GetNamedItem("name").Value;
                    }

                    //If the contact has an id, show the labels and textboxes. Otherwise don't show
                    if (v_assignedContactNode.Attributes.GetNamedItem("id").Value != string.Empty)
                    {
                        // A contact with a non-empty id shows the contact email and appends ", "
                        // plus the full name to the title, giving for example "12. Name, First
                        // Last".
                        labelContactEmail.Visible                       = true;                                         //label
                        txtLblContactEmail.Visible                      = true;                                         //textbox
                        txtLblAssignedToTitle.Text                      += ", " + v_assignedContactNode.Attributes.GetNamedItem("full_name").Value;

                        //remove any spaces in the email before populating the fields. So when user cliks the email there won't be an error proposeing the user to open the email in a new broswer window
                        string v_contactEmail                           = v_assignedContactNode.Attributes.GetNamedItem("email").Value;
                        // Same space removal as for the admin email, so TextLength below counts
                        // the cleaned address.
                        txtLblContactEmail.Text                         = v_contactEmail.Replace(" ", string.Empty);

                        //To Display multipe lines emails in a textbox, change the textbox height to 2 lines, then add a border and a horizontal scroll bar
                        if (txtLblContactEmail.TextLength > 44)
                        {
                            // Same 44-character rule as the admin email: longer addresses get the
                            // double-height, bordered, scrolling box.
                            txtLblContactEmail.Height                   = 2 * 20;
                            txtLblContactEmail.BorderStyle              = BorderStyle.Fixed3D;
                            txtLblContactEmail.ScrollBars               = ScrollBars.Horizontal;
                        }
                        else
                        {
                            txtLblContactEmail.Height                   = 20;
                            txtLblContactEmail.BorderStyle              = BorderStyle.None;
                            txtLblContactEmail.ScrollBars               = ScrollBars.None;
                        }

                    }
                    else
                    {
                        // Without a contact id the email label and box are hidden, and the title
                        // keeps only the company part.
                        labelContactEmail.Visible                           = false;                                        //label
                        txtLblContactEmail.Visible                          = false;                                        //textbox
                    }
                    //enable Extranet Assigment Info
                    AssignementInfoActions(true);
                }
            }
            else // background thread
            {
                // Same repost to the UI thread as the other fill methods.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    PopulateExtranetAssignmentInfo();
                });
            }
        }

        /// <summary>
        /// Runs on the "saveThread" worker started by btnSaveDeviceInfo_Click. It validates the
        /// form inputs, builds a new ThirdPartyDeviceInfo, sends CreateThirdPartyDevice and, on
        /// success, calls LookupInfoAndUpdate to reload. Validation and parsing errors are thrown
        /// and caught below, while an Extranet failure is only logged. The finally block re-enables
        /// the UI and clears m_waitSaveProcess on every path.
        /// </summary>
        private void SaveDeviceOnExtranet()
        {
            try
            {
                // Components are locked before any validation, and the finally block unlocks them,
                // so the form stays locked only while this method runs.
                SetLockComponents(false);                                                                                           // Disable buttons

                // m_inputFieldIsOk is a form field reset on each save; any failing check below
                // sets it to false.
                m_inputFieldIsOk                            = true;                                                                 // first field was not touched yet

                // Failing field names are appended to this text. For example, a batch month of 13
                // and an empty batch year give "Please enter a correct Batch month! Batch year! ".
                string v_txtMissingFields                   = "Please enter a correct ";                                            // Missing fields info text start

                // Each value stays 0 when its text does not parse, because TryParse writes 0 on
                // failure.
                int v_pcbIssue                              = 0,
                    v_BatchYear                             = 0,
                    v_BatchMonth                            = 0,
                    v_BatchNr                               = 0,
                    v_GARRALIAPoNo                               = 0,
                    v_AssignedCompId                        = 0;

                // Fill in the Device
                ThirdPartyDeviceInfo v_thirdPartyDeviceInfo = new ThirdPartyDeviceInfo();

                string v_thirdPartyEquipmentNr          =   tbTPEqNo.Text.Trim();
                string v_pcbSerialId                    =   tbPcbSerialId.Text.Trim();

                // Results are not checked here. The checks below reject 0 for month, year and
                // company id, but they reject only negative values for issue and batch number, so
                // non-numeric text in those two boxes is saved as 0.
                int.TryParse(tbIssue.Text.Trim(), out v_pcbIssue);
                int.TryParse(tbBatchYear.Text.Trim(), out v_BatchYear);
                int.TryParse(tbBatchMonth.Text.Trim(), out v_BatchMonth);
                int.TryParse(tbBatchNo.Text.Trim(), out v_BatchNr);
                int.TryParse(tbGARRALIAOrderNo.Text.Trim(), out v_GARRALIAPoNo);
                int.TryParse(tbAssignedCompanyID.Text.Trim(), out v_AssignedCompId);

                string v_PoNo                           =   tbDealerPoNo.Text.Trim();

                //validate the fields 
                if (string.IsNullOrEmpty(v_pcbSerialId))
                {
                    // A missing serial id throws before the other checks run, so its message
                    // replaces the collected list of fields.
                    throw new Exception("Invalid Serial id");
                }

                // The length limit of 1 to 32 characters is checked on the untrimmed text, while
                // the trimmed value is what gets stored.
                if (tbTPEqNo.Text == string.Empty || tbTPEqNo.Text.Length < 1 || tbTPEqNo.Text.Length > 32)
                {
                    v_txtMissingFields              += "Equipment number! ";
                    m_inputFieldIsOk                 = false;
                }
                // Empty text or a negative number fails; zero is accepted.
                if (tbIssue.Text == string.Empty || v_pcbIssue < 0)
                {
                    v_txtMissingFields              += "Issue number! ";
                    m_inputFieldIsOk                 = false;
                }
                if (tbBatchNo.Text == string.Empty || v_BatchNr < 0)
                {
                    v_txtMissingFields              += "Batch number! ";
                    m_inputFieldIsOk                 = false;
                }
                // The month must parse to a value from 1 to 12.
                if (tbBatchMonth.Text == string.Empty || v_BatchMonth > 12 || v_BatchMonth <= 0)
                {
                    v_txtMissingFields              += "Batch month! ";
                    m_inputFieldIsOk                 = false;
                }
                // The year must be positive; there is no upper bound.
                if (tbBatchYear.Text == string.Empty || v_BatchYear <= 0)
                {
                    v_txtMissingFields              += "Batch year! ";
                    m_inputFieldIsOk                 = false;
                }
                //trigger an error if the GARRALIA PO number is there but has a wrong value
                if (tbGARRALIAOrderNo.Text != string.Empty && (!tbGARRALIAOrderNo.MaskCompleted || v_GARRALIAPoNo <= 0))
                {
                    // The order number is optional: empty text passes, but when present the mask
                    // must be complete and the parsed value positive.
                    v_txtMissingFields              += "GARRALIA order number! ";
                    m_inputFieldIsOk                 = false;
                }
                // A positive company id is required; empty or unparsed text gives 0 and fails.
                if (tbAssignedCompanyID.Text == string.Empty || v_AssignedCompId <= 0)
                {
                    v_txtMissingFields              += "company ID! ";
                    m_inputFieldIsOk                 = false;
                }

                //write error message containing missing fields
                if (!m_inputFieldIsOk)
                {
                    // One exception lists every failing field; the catch logs it and shows it in a
                    // modal box.
                    throw new Exception(v_txtMissingFields);
                }

                // Logged only after all inputs pass validation.
                TextBoxLogger.AppendText(rtboxLog, "Start of third party device registration on Extranet...", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);

                // The same string is reused from here on for the result text of the Extranet call.
                v_txtMissingFields                          =   string.Empty;

                v_thirdPartyDeviceInfo.p_ThirdPartyEquipmentNr = v_thirdPartyEquipmentNr;
                // Reads m_thirdPartyDeviceInfo, so that field must be set before saving; if it is
                // null, the exception reaches the catch.
                v_thirdPartyDeviceInfo.p_ThirdPartyDeviceType = m_thirdPartyDeviceInfo.p_ThirdPartyDeviceType;                      // we take what was sent in the URL

                v_thirdPartyDeviceInfo.p_ExtranetAssignedCompanyId = v_AssignedCompId;
                v_thirdPartyDeviceInfo.p_Demo                   =   cbDemo.Checked;

                v_thirdPartyDeviceInfo.p_FirmwareVersionNo      =   ParseFirmwareVersionToInt(tbFirmware.Text);

                v_thirdPartyDeviceInfo.p_PcbSerialId            =   v_pcbSerialId;
                v_thirdPartyDeviceInfo.p_PcbIssue               =   v_pcbIssue;
                v_thirdPartyDeviceInfo.p_BatchYear              =   v_BatchYear;
                v_thirdPartyDeviceInfo.p_BatchMonth             =   v_BatchMonth;
                v_thirdPartyDeviceInfo.p_BatchNr                =   v_BatchNr;

                v_thirdPartyDeviceInfo.p_GARRALIAPoNo                =   v_GARRALIAPoNo;
                v_thirdPartyDeviceInfo.p_PoNo                   =   v_PoNo;

                // Otherwise the comment keeps whatever default the new ThirdPartyDeviceInfo holds,
                // and tbDeviceComment is not sent.
                if (m_deviceRegistered || isGARRALIAAdminUser())                                             //only when device is registered or user is admin
                {
                    v_thirdPartyDeviceInfo.p_EquipmentComment   =   tbDeviceComment.Text;
                }

                // Create the registration request to GARRALIA Extranet
                var v_registrationResult    =   m_extranet.CreateThirdPartyDevice(v_thirdPartyDeviceInfo, v_thirdPartyDeviceInfo.p_ThirdPartyDeviceType);

                // A failed registration is logged with the server message and the joined action
                // log; it does not throw, so no message box appears and no reload follows.
                if (v_registrationResult.status != ExtranetResponse.Status.Success)
                {
                    v_txtMissingFields          = "Device could not be created on GARRALIA Extranet. Message: " + Environment.NewLine;
                    v_txtMissingFields          += v_registrationResult.message + ". Action log: " + string.Join(" ", v_registrationResult.actions.ToArray());
                    TextBoxLogger.AppendText(rtboxLog, v_txtMissingFields, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                }
                else
                {
                    // get the XML with the ID from GARRALIA Extranet
                    XmlNode v_thirdPartyDeviceNode              = v_registrationResult.xmlDocs.Last().SelectSingleNode("/response/output/data/third_party_device");
                    // The new id is read from the last XML document of the result. A missing node
                    // or attribute, or a non-numeric id, throws and is reported by the catch as an
                    // error, even though the device was created.
                    v_thirdPartyDeviceInfo.p_ExtranetEquipmentId = Convert.ToInt32(v_thirdPartyDeviceNode.Attributes.GetNamedItem("id").Value);


                    // Display text
                    v_txtMissingFields              =  v_registrationResult.message + " Action log: " + string.Join(" ", v_registrationResult.actions.ToArray());

                    // Success text is the server message plus the action log joined with spaces;
                    // the reload that follows refreshes the displayed Extranet data.
                    TextBoxLogger.AppendText(rtboxLog, v_txtMissingFields, TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);

                    LookupInfoAndUpdate();

                }
            }
            catch (Exception e)
            {
                // Validation errors, request errors and XML parsing errors all end here: the
                // message is logged and also shown in a modal box on the form.
                TextBoxLogger.AppendText(rtboxLog, e.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);

                SafeThread.ShowModalMessageBox(this, e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Enable logout
                SafeThread.SetEnability(ultraPanelTop, true);

                // Clears the flag that btnSaveDeviceInfo_Click set before starting this thread.
                m_waitSaveProcess                   =   false;

                SetLockComponents(true);                                    // Enable buttons
            }
        }

        /// <summary>
        /// clear all the extranet device related info
        /// </summary>
        private void ClearExtranetInfo()
        {
            //////////////////////////////////////////////////////////
            // Clear the Extranet Device Info
            //////////////////////////////////////////////////////////
            ClearExtranetDeviceInfo();

            //////////////////////////////////////////////////////////
            // Clear the Extranet Assignment Info
            //////////////////////////////////////////////////////////
            ClearExtranetAssignmentInfo();

            //clear status images
            ClearExtranetStatusInfo();
        }

        /// <summary>
        /// Clear the Extranet Device info
        /// </summary>
        private void ClearExtranetDeviceInfo()
        {
            // Resets the text boxes to "-" on the UI thread; cbExtranetDemo and
            // tbExtranetDeviceComment are not touched.
            if (!this.InvokeRequired) // UI thread
            {
                //disable Extranet Device
                tbExtranetPcbSerialId.Text          =   "-";
                tbExtranetIssue.Text                =   "-";
                tbExtranetBatchNo.Text              =   "-";
                tbExtranetBatchMonth.Text           =   "-";
                tbExtranetBatchYear.Text            =   "-";
                tbExtranetTPEqNo.Text               =   "-";
                tbExtranetDeviceType.Text           =   "-";
                tbExtranetDeviceCalibDate.Text      =   "-";
                tbExtranetAssignedCompanyID.Text    =   "-";
                tbExtranetDealerPoNo.Text           =   "-";
                tbExtranetGARRALIAOrderNo.Text           =   "-";
                tbExtranetFirmware.Text             =   "-";

                //disable Extranet link
                ShowLinkExtranetDeviceInfo(false);
            }
            else // background thread
            {
                // Reposts to the UI thread when called from a worker.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    ClearExtranetDeviceInfo();
                });
            }
        }

        /// <summary>
        /// Clear the Extranet Assignmemnet info
        /// </summary>
        private void ClearExtranetAssignmentInfo()
        {
            // Resets the assignment texts to "-" and hides the assignment buttons; the visibility
            // of the region and contact-email controls is left as it was.
            if (!this.InvokeRequired) // UI thread
            {
                //clear Extranet Assignment Info
                txtLblAssignedToTitle.Text          =   "-";
                txtLblCompanyAddressLine1.Text      =   "-";
                txtLblCompanyAddressLine2.Text      =   "-";
                txtLblCompanyZip.Text               =   "-";
                txtLblCompanyCity.Text              =   "-";
                txtLblCompanyRegion.Text            =   "-";
                txtLblCompanyCountry.Text           =   "-";
                txtLblCompanyAdminEmail.Text        =   "-";
                txtLblContactEmail.Text             =   "-";

                //disable Extranet Assigment Info
                AssignementInfoActions(false);

            }
            else // background thread
            {
                // Reposts to the UI thread when called from a worker.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    ClearExtranetAssignmentInfo();
                });
            }
        }

        /// <summary>
        /// Clear the extranet status info
        /// </summary>
        private void ClearExtranetStatusInfo()
        {
            if (!this.InvokeRequired) // UI thread
            {
                // All three status icons go back to the question mark, the same image
                // PopulateExtranetDeviceStatus replaces with checked or unchecked.
                picBoxDeviceRegisteredStatusValue.Image = Properties.Resources.status_question;
                picBoxDeviceCalibStatusValue.Image      = Properties.Resources.status_question;
                picBoxDeviceLTWStatusValue.Image        = Properties.Resources.status_question;
            }
            else // background thread
            {
                // Reposts to the UI thread when called from a worker.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    ClearExtranetStatusInfo();
                });
            }
        }
        /// <summary>
        /// Maps the warranty status to an icon. Default gets the circle question icon, the four
        /// colours get their own icons, and any other enum value falls to the status_question image
        /// used by ClearExtranetStatusInfo.
        /// </summary>
        private void DetermineLifetimeWarrantyStatus(Enums.LifetimeWarrantyStatus lifetimeWarrantyStatus)
        {
            if (!this.InvokeRequired) // UI thread
            {
                switch (lifetimeWarrantyStatus)
                {
                    case Enums.LifetimeWarrantyStatus.Default:
                        {
                            picBoxDeviceLTWStatusValue.Image = Properties.Resources.circle_question;
                            break;
                        }
                    case Enums.LifetimeWarrantyStatus.Green:
                        {
                            picBoxDeviceLTWStatusValue.Image = Properties.Resources.circle_check_green;
                            break;
                        }
                    case Enums.LifetimeWarrantyStatus.Yellow:
                        {
                            picBoxDeviceLTWStatusValue.Image = Properties.Resources.circle_warning_yellow;
                            break;
                        }
                    case Enums.LifetimeWarrantyStatus.Orange:
                        {
                            picBoxDeviceLTWStatusValue.Image = Properties.Resources.circle_warning_orange;
                            break;
                        }
                    case Enums.LifetimeWarrantyStatus.Red:
                        {
                            picBoxDeviceLTWStatusValue.Image = Properties.Resources.circle_error_red;
                            break;
                        }
                    default:
                        {
                            picBoxDeviceLTWStatusValue.Image = Properties.Resources.status_question;
                            break;
                        }
                }
            }
            else // background thread
            {
                // When m_formIsClosed is set, Invoke blocks the calling worker until the UI thread
                // has run the update; otherwise BeginInvoke queues it and returns at once.
                if (m_formIsClosed)
                {
                    this.Invoke((MethodInvoker)delegate
                    {
                        DetermineLifetimeWarrantyStatus(lifetimeWarrantyStatus);
                    });
                }
                else
                {
                    this.BeginInvoke((MethodInvoker)delegate
                    {
                        DetermineLifetimeWarrantyStatus(lifetimeWarrantyStatus);
                    });
                }
            }
        }

        /// <summary>
        /// Enable the Extranet Device Lable
        /// </summary>
        private void ShowLinkExtranetDeviceInfo(bool visible)
        {
            // Shows or hides the refresh button, the device link and its icon together, so they
            // always share one visibility.
            if (!this.InvokeRequired) // UI thread
            {

                btnRefreshDeviceInfo.Visible = visible;
                lnkExtranetDevice.Visible = visible;
                icoLnkExtranetDevice.Visible = visible;
            }
            else // background thread
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    ShowLinkExtranetDeviceInfo(visible);
                });
            }
        }

        /// <summary>
        /// Enable the Extranet Assignment Info buttons
        /// </summary>
        private void AssignementInfoActions(bool visible)
        {
            // Shows or hides the assignment refresh button, the companies link and its icon
            // together.
            if (!this.InvokeRequired) // UI thread
            {
                btnRefreshAssignmentInfo.Visible = visible;
                lnkExtranetCompanies.Visible = visible;
                icoLnkExtranetAssignedTo.Visible = visible;
            }
            else // background thread
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    AssignementInfoActions(visible);
                });
            }
        }

        /// <summary>
        /// Disables buttons and panels, starts LookupDevice on a worker thread kept in
        /// m_listThreads, and returns without waiting. The cursor goes back to default right away,
        /// and this method does not re-enable the buttons or panels.
        /// </summary>
        private void ReloadDataFromExtranet()
        {
            SafeThread.SetCursor(this, Cursors.WaitCursor);
            EnableButtons(false);
            EnablePanels(false);
            this.Refresh();

            // The thread handle is stored in m_connectionThread and also added to the shared
            // m_listThreads through the ref argument.
            m_connectionThread = SharedMethods.StartThread(new ThreadStart(LookupDevice), true, ref m_listThreads, "connectThread");


            FlushMouseMessages();
            SafeThread.SetCursor(this, Cursors.Default);
        }

        /// <summary>
        /// Unlike ReloadDataFromExtranet, this runs DeviceConnection on the calling UI thread, so
        /// the form is busy until it returns; afterwards only btnConnect is re-enabled here.
        /// </summary>
        private void Connect()
        {
            SafeThread.SetCursor(this, Cursors.WaitCursor);
            EnableButtons(false);
            EnablePanels(false);
            this.Refresh();

            DeviceConnection();


            FlushMouseMessages();

            // Enable buttons
            btnConnect.Enabled = true;
            SafeThread.SetCursor(this, Cursors.Default);
        }

        private void Disconnect()
        {
            // The connection flag and the three indicator icons are reset before the UI is
            // disabled.
            m_deviceConnected = false;
            pbConnectionInfo.Image = Properties.Resources.status_question;
            pbReadingInfo.Image = Properties.Resources.status_question;
            pbReadingReportInfo.Image = Properties.Resources.status_question;

            TextBoxLogger.AppendText(rtboxLog, "MIDATRO disconnected", TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);

            SafeThread.SetCursor(this, Cursors.WaitCursor);
            EnableButtons(false);
            EnablePanels(false);

            // Enable logout
            ultraPanelTop.Enabled = true;

            labelDeviceConnectedStatus.Text = DEVICE_NOT_CONNECTED_TEXT;
            pbDeviceConnectedStatus.Image = Properties.Resources.status_unchecked;

            FlushMouseMessages();
            SafeThread.SetCursor(this, Cursors.Default);

            ResetControls();

            // Clearing the log also removes the disconnect message written above; only the startup
            // message is left.
            rtboxLog.Clear();
            LogStartupMessage();
            this.ActiveControl = btnConnect;
            this.Refresh();
        }

        public void AbortThread(Thread th)
        {
            // The shared thread list is passed by reference so the helper can work on the same
            // list that StartThread fills.
            SharedMethods.AbortThread(th, ref m_listThreads, true);
        }

        // Dispose stuff
        public void CloseForm()
        {
            // User settings are saved through SafeThread with the current m_formIsClosed value.
            SafeThread.InvokeMethod(this, new ThreadStart(SaveUserSettings), m_formIsClosed);
        }

        // *********************************
        // Event handling
        // *********************************
        #region Events


        private void btnConnect_Click(object sender, EventArgs e)
        {
            Connect();
        }

        private void btnDisconnect_Click(object sender, EventArgs e)
        {
            Disconnect();
        }


        private void btnSaveDeviceInfo_Click(object sender, EventArgs e)
        {
            // Set before the rights check and the confirmation dialog; SaveDeviceOnExtranet clears
            // it in its finally block.
            m_waitSaveProcess = true; //flag

            if (UserCanSave())
            {
                string v_confirmText = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
                string v_confirmCaption = "Saving Device";
                // Only Yes continues: user settings are saved first, then the Extranet save starts
                // on "saveThread" and this handler returns without waiting for it.
                if (SafeThread.ShowModalMessageBox(this, v_confirmText, v_confirmCaption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
                {
                    //save values in form
                    SafeThread.InvokeMethod(this, new ThreadStart(SaveUserSettings), FormIsClosed);

                    //save on extranet
                    m_saveProcessThread = SharedMethods.StartThread(new ThreadStart(SaveDeviceOnExtranet), true, ref m_listThreads, "saveThread");
                }
            }
            else
            {
                // Without save rights, the refusal is logged and shown in a modal box, and no
                // thread is started.
                string v_txt = "You do not have the necessary right to do this action.";

                TextBoxLogger.AppendText(rtboxLog, v_txt, TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);

                SafeThread.ShowModalMessageBox(this, v_txt, "Save information", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        private void lnkExtranetCompanies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string v_urlAddress = string.Empty;

            try
            {
                // The URL is built before the id is checked; the sign of the id only picks the log
                // message, and the URL is opened either way. If no device record is loaded, the
                // exception is logged with an empty URL.
                v_urlAddress = m_extranet.GetCompanyUrl(m_ThirdPartyDeviceInfoExtranet.p_ExtranetAssignedCompanyId);

                if (m_ThirdPartyDeviceInfoExtranet.p_ExtranetAssignedCompanyId >= 0)
                {
                    TextBoxLogger.AppendText(rtboxLog, "Navigating to " + v_urlAddress, TextBoxLogger.GetLogColor(LogLevel.NAVI), false, true);
                }
                else
                {
                    TextBoxLogger.AppendText(rtboxLog, "Company not found on GARRALIA Extranet, navigating to all companies.", TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                }

                XdgOpen.ShellOpen.Start(v_urlAddress);
            }
            catch (Exception v_urlEx)
            {
                // Any failure while building or opening the URL is logged with the URL text built
                // so far.
                TextBoxLogger.AppendText(rtboxLog, "Oops...could not navigate to " + v_urlAddress + "! Maybe your firewall is blocking this ? (error: " + v_urlEx.Message + ").", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }

        }

        private void btnRefreshDeviceInfo_Click(object sender, EventArgs e)
        {
            // Both refresh buttons run the same full reload through LookupDevice.
            ReloadDataFromExtranet();
        }

        private void btnRefreshAssignmentInfo_Click(object sender, EventArgs e)
        {
            ReloadDataFromExtranet();
        }

        private void lnkExtranetDevice_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string v_urlAddress = string.Empty;

            try
            {
                // Same pattern as the companies link: the URL is built first, a negative id only
                // changes the log message to a warning, and the URL is opened in both cases.
                v_urlAddress = m_extranet.GetDeviceUrl(m_ThirdPartyDeviceInfoExtranet.p_ExtranetEquipmentId);

                if (m_ThirdPartyDeviceInfoExtranet.p_ExtranetEquipmentId >= 0)
                {
                    TextBoxLogger.AppendText(rtboxLog, "Navigating to " + v_urlAddress, TextBoxLogger.GetLogColor(LogLevel.NAVI), false, true);
                }
                else
                {
                    TextBoxLogger.AppendText(rtboxLog, "Third Party Device not found on GARRALIA Extranet, navigating to all third party devices.", TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                }

                XdgOpen.ShellOpen.Start(v_urlAddress);
            }
            catch (Exception v_urlEx)
            {
                // Failures are logged with whatever URL was built before the error.
                TextBoxLogger.AppendText(rtboxLog, "Oops...could not navigate to " + v_urlAddress + "! Maybe your firewall is blocking this ? (error: " + v_urlEx.Message + ").", TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
            }
        }

        #endregion


    }
}
