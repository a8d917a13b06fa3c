/*
 * Looks up the PCB and the sensor in the Extranet through m_extranet and shows the results on the
 * form. LookupPCBInfo and LookupSensorInfo each take element 0 of the response's object list into
 * m_sensorInfoExtranet, then call the Populate methods to fill the Extranet text boxes and status
 * icons. They also copy selected fields back into m_sensorInfo. The flags m_pcbRegistered and
 * m_deviceRegistered are shared state read by PopulateExtranetSensorStatus, so the PCB lookup must
 * run before the sensor lookup for the PCB icon to be current. Any failed request or unreadable
 * response is logged as an error and ends in ClearExtranetInfo.
 */
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using SharedFormsClasses.Controls;
using Logger = SingletonLogger.Logger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface;
using static SharedFormsClasses.Controls.SafeThread;

namespace SensorReadout.CONMONSense
{
    /// <summary>
    /// SensorReadout form
    /// </summary>
    public partial class CONMONSenseForm : Form
    {
        #region private methods

        private void LookupPCBInfo()
        {
            // The flag is cleared first and set to true only after the response has been read and
            // shown, so a failure anywhere leaves it false.
            m_pcbRegistered = false;
            Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Lookup PCB info in Extranet...", Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.INFO));

            try
            {
                // The lookup uses only the PCB serial id read from the device; the equipment
                // number plays no part here.
                ExtranetResponse extranetResponse = m_extranet.LookupPcb(m_sensorInfo.p_PcbSerialId);
                // A non-OK status becomes an exception carrying the service message and the joined
                // action log, so the outer catch is the only place that logs and clears.
                if (extranetResponse.status != ExtranetResponse.Status.OK)
                    throw new Exception("Unexpected error at GARRALIA Extranet request: " + extranetResponse.message + ". Action log: " + string.Join(".. ", extranetResponse.actions.ToArray()));

                // The inner try wraps any failure while reading the response, such as an empty
                // object list or an element that is not EquipmentInfo. It rethrows it with the
                // action log appended before it reaches the outer catch.
                try
                {

	                EquipmentInfo eqInfo = new EquipmentInfo();
                    eqInfo = (EquipmentInfo)((List<object>)extranetResponse.objects)[0];

                    // Only the eight PCB fields below are overwritten, so an existing
                    // m_sensorInfoExtranet keeps its sensor fields until a sensor lookup replaces
                    // the whole object.
                    if (m_sensorInfoExtranet == null)
                        m_sensorInfoExtranet = new SensorInfo();

	                m_sensorInfoExtranet.p_PcbId = eqInfo.p_PcbId;
	                m_sensorInfoExtranet.p_PcbSerialId = eqInfo.p_PcbSerialId;
	                m_sensorInfoExtranet.p_PcbNr = eqInfo.p_PcbNr;
	                m_sensorInfoExtranet.p_PcbIssue = eqInfo.p_PcbIssue;
	                m_sensorInfoExtranet.p_BatchNr = eqInfo.p_BatchNr;
	                m_sensorInfoExtranet.p_BatchMonth = eqInfo.p_BatchMonth;
	                m_sensorInfoExtranet.p_BatchYear = eqInfo.p_BatchYear;
	                m_sensorInfoExtranet.p_PcbComment = eqInfo.p_PcbComment;

	                Logger.TextBoxLogger.AppendText(richTextBoxLog, false, string.Join(".. ", extranetResponse.actions.ToArray()), SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.INFO));
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Retrieving PCB Serial ID: " + m_sensorInfoExtranet.p_PcbSerialId + " on the Extranet.", Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.INFO));

	                // This runs before m_pcbRegistered is set to true. PopulateExtranetPcbInfo
	                // does not read the flag, but the sensor status icons read later do.
	                PopulateExtranetPcbInfo();
	                m_pcbRegistered = true;
	                Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "PCB info retrieved from GARRALIA Extranet", SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.DEBUG));
                }
                catch (Exception e)
                {
                    throw new Exception("Unexpected error at GARRALIA Extranet response: " + e.Message + ". Action log: " + string.Join(".. ", extranetResponse.actions.ToArray()));
                }
            }
            catch (Exception e)
            {
               Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Problem detected while looking up PCB info on GARRALIA Extranet: " + e.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.ERROR));
               // Any failure, from the request or from the response, ends here, so the form shows
               // no partial Extranet data.
               ClearExtranetInfo();
            }
        }

        /// <summary>
        /// A negative sensorId, the default -1, looks the sensor up by equipment number and PCB
        /// serial. A value of zero or more looks it up by that id alone. Both paths still need the
        /// guard below to pass.
        /// </summary>
        private void LookupSensorInfo(int sensorId = -1)
        {
            // Like the PCB flag, this stays false unless the response is read, and it is set to
            // true before the status icons are drawn.
            m_deviceRegistered = false;

            // The lookup runs only when device info exists and its equipment number is neither 255
            // nor -1. Otherwise the else branch logs the skip as an error and leaves the Extranet
            // fields untouched.
            if (m_sensorInfo != null && m_sensorInfo.p_EquipmentNr!= 255 && m_sensorInfo.p_EquipmentNr!= -1)
            {
                Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Lookup CONMONSense info in Extranet...", Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.INFO));

                try
                {
                    if (sensorId < 0)
                    {
                        // The response is kept in a field rather than a local because
                        // PopulateExtranetAssignmentInfo later reads its XML documents.
                        m_sensorInfoExtranetResponse = m_extranet.LookupSensor(m_sensorInfo.p_EquipmentNr, m_sensorInfo.p_PcbSerialId);
                    }
                    else
                    {
                        m_sensorInfoExtranetResponse = m_extranet.LookupSensor(sensorId);
                    }

                    if (m_sensorInfoExtranetResponse.status != ExtranetResponse.Status.OK)
                        throw new Exception("Unexpected error at GARRALIA Extranet request: " + m_sensorInfoExtranetResponse.message + ". Action log: " + string.Join(".. ", m_sensorInfoExtranetResponse.actions.ToArray()));

                    try
                    {
                        if (m_sensorInfoExtranet == null)
                            m_sensorInfoExtranet = new SensorInfo();

	                    // This replaces the whole object with the sensor returned by the service.
	                    // Any PCB fields copied in by LookupPCBInfo are dropped, and those from
	                    // this response are used instead.
	                    m_sensorInfoExtranet = (SensorInfo)((List<object>)m_sensorInfoExtranetResponse.objects)[0];

                        Logger.TextBoxLogger.AppendText(richTextBoxLog, false, string.Join(".. ", m_sensorInfoExtranetResponse.actions.ToArray()), SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.INFO));
                        Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Retrieving Sensor info with Serial ID : " + m_sensorInfoExtranet.p_PcbSerialId + ", Equipment No : " + m_sensorInfoExtranet.p_EquipmentNr.ToString() + " on the Extranet", SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.INFO));

	                    // Must be set before PopulateExtranetInfo, because that method ends in
	                    // PopulateExtranetSensorStatus, which draws the sensor-registered icon
	                    // from this flag.
	                    m_deviceRegistered = true;

                        // Besides filling the text boxes, this copies fields back into
                        // m_sensorInfo and reads the XML of m_sensorInfoExtranetResponse. A
                        // missing XML node therefore also lands in the catch below.
                        PopulateExtranetInfo();

	                    Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Sensor info retrieved from GARRALIA Extranet", SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.DEBUG));
                    }
                    catch (Exception e)
                    {
                        throw new Exception("Unexpected error at GARRALIA Extranet response: " + e.Message + ". Action log: " + string.Join(".. ", m_sensorInfoExtranetResponse.actions.ToArray()));
                    }
                }
                catch (Exception e)
                {
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Problem detected while looking up sensor info on GARRALIA Extranet: " + e.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.ERROR));
                    ClearExtranetInfo();
                }
            }
            else
            {
                // m_sensorInfo may be null here, in which case the serial id and equipment
                // number are logged as empty.
                Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Lookup CONMONSense info in Extranet is skipped. Sensor info with Serial ID : " + m_sensorInfo?.p_PcbSerialId + ", Equipment No : " + m_sensorInfo?.p_EquipmentNr.ToString(), Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.ERROR));
            }
        }

        /// <summary>
        /// Shows the PCB fields of m_sensorInfoExtranet in the Extranet PCB boxes. It then copies
        /// the PCB id and comment into m_sensorInfo, the only two PCB fields it copies back.
        /// </summary>
        private void PopulateExtranetPcbInfo()
        {
            if (m_sensorInfoExtranet != null)
            {
                // Numeric fields are shown through ToString, so a batch month of 3 appears as 3
                // without padding.
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtranetPcbSerialId, m_sensorInfoExtranet.p_PcbSerialId);
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtranetPcbNo, m_sensorInfoExtranet.p_PcbNr.ToString());
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtranetIssue, m_sensorInfoExtranet.p_PcbIssue.ToString());
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtranetBatchNo, m_sensorInfoExtranet.p_BatchNr.ToString());
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtranetBatchMonth, m_sensorInfoExtranet.p_BatchMonth.ToString());
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtranetBatchYear, m_sensorInfoExtranet.p_BatchYear.ToString());
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtranetPcbComment, m_sensorInfoExtranet.p_PcbComment);

                // update readout forms SensorInfo
                m_sensorInfo.p_PcbId = m_sensorInfoExtranet.p_PcbId;
                m_sensorInfo.p_PcbComment = m_sensorInfoExtranet.p_PcbComment;

                // The form is repainted through SafeThread.InvokeMethod after all boxes are set.
                SafeThread.InvokeMethod(this, new ThreadStart(this.Refresh));
            }
        }

        /// <summary>
        /// Fills the sensor boxes from m_sensorInfoExtranet and copies seven assignment and
        /// verification fields back into m_sensorInfo. It then redraws the status icons and the
        /// assigned-company block, in that order.
        /// </summary>
        private void PopulateExtranetInfo()
        {
            if (m_sensorInfoExtranet != null)
            {
                // A date that formats as 0001-01-01 is treated as unset and shown as ????-??-??.
                // Any other date is shown in yyyy-MM-dd form.
                SetText(tbSensorVerifDate, m_sensorInfoExtranet.p_VerifiedOnDate!=null && m_sensorInfoExtranet.p_VerifiedOnDate.ToString("yyyy-MM-dd")!="0001-01-01"? m_sensorInfoExtranet.p_VerifiedOnDate.ToString("yyyy-MM-dd") : "????-??-??");
                
                // The Extranet box reads the text back from tbSensorVerifDate, so both boxes
                // always show the same string.
                SetText(tbExtranetSensorVerifDate, GetText(tbSensorVerifDate));
                // The colour test uses the same 0001-01-01 rule as the text: an unset date turns
                // the Extranet box red, and any real date turns it black.
                if (m_sensorInfoExtranet.p_VerifiedOnDate != null && m_sensorInfoExtranet.p_VerifiedOnDate.ToString("yyyy-MM-dd") == "0001-01-01")
                    SetForeColor(tbExtranetSensorVerifDate, Color.Red);
                else 
                    SetForeColor(tbExtranetSensorVerifDate, Color.Black);

                SetText(tbExtranetEqNo, m_sensorInfoExtranet.p_EquipmentNr.ToString());
                SetText(tbExtranetSensorType, DetermineSensorType(m_sensorInfoExtranet.p_SensorType));
                SetTxtLblExtranetCalibEndDt(m_sensorInfoExtranet.p_CalibrationDueDate);
                SetText(tbExtranetAssignedCompanyID, m_sensorInfoExtranet.p_ExtranetAssignedCompanyId.ToString());
                SetText(tbExtranetDealerPoNo, m_sensorInfoExtranet.p_PoNo);
                // An order number of 0 is shown as "-", while any non-zero number is shown as is.
                if (m_sensorInfoExtranet.p_GARRALIAPoNo != 0)
                    SetText(tbExtranetGARRALIAOrderNo, m_sensorInfoExtranet.p_GARRALIAPoNo.ToString());
                else
                    SetText(tbExtranetGARRALIAOrderNo, "-");
                SetCheckedValue(cbExtranetDemo, m_sensorInfoExtranet.p_Demo);
                SetText(tbExtranetFirmware, m_sensorInfoExtranet.p_FirmwareVersionNo.ToString());
                SetText(tbExtranetSensorComment, m_sensorInfoExtranet.p_EquipmentComment);

                // The link and refresh controls are only switched on here when the Extranet
                // equipment id is positive. A zero or negative id leaves them as they were.
                if (m_sensorInfoExtranet.p_ExtranetEquipmentId > 0)
                {
                    ShowLinkExtranetSensorInfo(true);
                }

                // update readout forms SensorInfo
                m_sensorInfo.p_ExtranetEquipmentId = m_sensorInfoExtranet.p_ExtranetEquipmentId;
                m_sensorInfo.p_ExtranetAssignedCompanyId = m_sensorInfoExtranet.p_ExtranetAssignedCompanyId;
                m_sensorInfo.p_PoNo = m_sensorInfoExtranet.p_PoNo;
                m_sensorInfo.p_GARRALIAPoNo = m_sensorInfoExtranet.p_GARRALIAPoNo;
                m_sensorInfo.p_Demo = m_sensorInfoExtranet.p_Demo;
                m_sensorInfo.p_EquipmentComment = m_sensorInfoExtranet.p_EquipmentComment;
                m_sensorInfo.p_VerifiedOnDate = m_sensorInfoExtranet.p_VerifiedOnDate;


                // The status icons are drawn after the sensor fields because
                // PopulateExtranetSensorStatus reads both registration flags and
                // m_sensorInfoExtranet.
                PopulateExtranetSensorStatus();
                PopulateExtranetAssignmentInfo();
            }
        }

        /// <summary>
        /// Sets the four status icons to checked or unchecked. The two registration icons are
        /// always updated, while the warranty, calibration and verification icons are only updated
        /// when Extranet sensor info exists.
        /// </summary>
        private void PopulateExtranetSensorStatus()
        {
            if (m_pcbRegistered)
                SharedFormsClasses.Controls.SafeThread.SetImage(picBoxPcbRegisteredStausValue, Properties.Resources.status_checked);
            else
                SharedFormsClasses.Controls.SafeThread.SetImage(picBoxPcbRegisteredStausValue, Properties.Resources.status_unchecked);

            if (m_deviceRegistered)
                SharedFormsClasses.Controls.SafeThread.SetImage(picBoxSensorRegisteredStatusValue, Properties.Resources.status_checked);
            else
                SharedFormsClasses.Controls.SafeThread.SetImage(picBoxSensorRegisteredStatusValue, Properties.Resources.status_unchecked);

            if (m_sensorInfoExtranet != null)
            {
                DetermineLifetimeWarrantyStatus(m_sensorInfoExtranet.p_LifeTimeWarrantyStatus);

                // The calibration icon is checked when the due date has not expired, and unchecked
                // otherwise.
                if (!CalibrationEndDateExpired(m_sensorInfoExtranet.p_CalibrationDueDate))
                {
                    SharedFormsClasses.Controls.SafeThread.SetImage(picBoxSensorCalibStatusValue, Properties.Resources.status_checked);
                }
                else
                {
                    SharedFormsClasses.Controls.SafeThread.SetImage(picBoxSensorCalibStatusValue, Properties.Resources.status_unchecked);
                }

                if (m_sensorInfoExtranet.p_Verified)
                {
                    SharedFormsClasses.Controls.SafeThread.SetImage(picBoxSensorVerifStatusValue, Properties.Resources.status_checked);
                }
                else
                {
                    SharedFormsClasses.Controls.SafeThread.SetImage(picBoxSensorVerifStatusValue, Properties.Resources.status_unchecked);
                }
            }
        }

        /// <summary>
        /// Shows or hides the refresh button, link and link icon for the Extranet sensor page
        /// together, so the three always share one visibility.
        /// </summary>
        private void ShowLinkExtranetSensorInfo(bool visible)
        {
            SharedFormsClasses.Controls.SafeThread.SetVisibility(btnRefreshSensorInfo, visible);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(lnkExtranetSensor, visible);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(icoLnkExtranetSensor, visible);
        }

        /// <summary>
        /// Shows or hides the refresh button, link and link icon for the assigned company together.
        /// </summary>
        private void AssignementInfoActions(bool visible)
        {
            SharedFormsClasses.Controls.SafeThread.SetVisibility(btnRefreshAssignmentInfo, visible);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(lnkExtranetCompanies, visible);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(icoLnkExtranetAssignedTo, visible);
        }

        /// <summary>
        /// Reads the assigned company, contact, country and region from the first XML document of
        /// the stored sensor response. It writes them into the assignment labels and finally shows
        /// the assignment actions. It does nothing when no sensor response has been stored.
        /// </summary>
        private void PopulateExtranetAssignmentInfo()
        {
            if (m_sensorInfoExtranetResponse != null)
            {
                // The four XPath queries all point under /response/output/data/sensor, one element
                // per kind of assignment data.
                var node1 = m_sensorInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/sensor/assigned_company");
                var node2 = m_sensorInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/sensor/assigned_contact");
                var node3 = m_sensorInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/sensor/assigned_company_country");
                var node4 = m_sensorInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/sensor/assigned_company_region");

                SharedFormsClasses.Controls.SafeThread.SetText(txtLblCompanyAddressLine1, node1.Attributes.GetNamedItem("address_line1").Value);
                SharedFormsClasses.Controls.SafeThread.SetText(txtLblCompanyAddressLine2, node1.Attributes.GetNamedItem("address_line2").Value);
                SharedFormsClasses.Controls.SafeThread.SetText(txtLblCompanyCity, node1.Attributes.GetNamedItem("city").Value);
                SharedFormsClasses.Controls.SafeThread.SetText(txtLblCompanyZip, node1.Attributes.GetNamedItem("zipcode").Value);

                string tempValue = node1.Attributes.GetNamedItem("admin_email").Value;
                // All spaces are removed from the admin email before it is shown.
                SharedFormsClasses.Controls.SafeThread.SetText(txtLblCompanyAdminEmail, tempValue.Replace(" ", string.Empty));
                // The length check reads back the text just set, so it measures the email after
                // the spaces were removed. A 50-character address gets a 40-pixel, 3D-bordered box
                // with a horizontal scroll bar, while a 30-character one stays 20 pixels high with
                // no border.
                if (GetText(txtLblCompanyAdminEmail).Length > 44) // max 44 charachters per line
                {
                    SetHeight(txtLblCompanyAdminEmail, 40);
                    SetBorderStyle(txtLblCompanyAdminEmail, BorderStyle.Fixed3D);
                    SetScrollBars(txtLblCompanyAdminEmail, ScrollBars.Horizontal);
                }
                else
                {
                    SetHeight(txtLblCompanyAdminEmail, 20);
                    SetBorderStyle(txtLblCompanyAdminEmail, BorderStyle.None);
                    SetScrollBars(txtLblCompanyAdminEmail, ScrollBars.None);
                }

                // The region label and value are shown or hidden as a pair. When the region name
                // is empty, the old region text stays in the hidden box.
                if (node4.Attributes.GetNamedItem("name").Value != string.Empty) // check if company has administrative region set
                {
                    SetVisibility(labelCompanyRegion, true);
                    SetVisibility(txtLblCompanyRegion, true);
                    SetText(txtLblCompanyRegion, node4.Attributes.GetNamedItem("name").Value);
                }
                else
                {
                    SetVisibility(labelCompanyRegion, false);
                    SetVisibility(txtLblCompanyRegion, false);
                }

                if (node3 != null)
                    SetText(txtLblCompanyCountry, node3.Attributes.GetNamedItem("name").Value);

                // The title is built as "id. name", for example "12. X". The contact branch below
                // appends to this text, so it must be set first in each call.
                if (node1 != null)
                    SetText(txtLblAssignedToTitle, node1.Attributes.GetNamedItem("id").Value + ". " + node1.Attributes.GetNamedItem("name").Value);

                // An empty contact id hides the contact email pair and leaves the title as company
                // only. Otherwise ", full_name" is appended, giving for example "12. X, Y".
                if (node2.Attributes.GetNamedItem("id").Value != string.Empty) // check if sensor has contact person set
                {
                    SetVisibility(labelContactEmail, true);
                    SetVisibility(txtLblContactEmail, true);
                    SetText(txtLblAssignedToTitle, GetText(txtLblAssignedToTitle) + ", " + node2.Attributes.GetNamedItem("full_name").Value);

                    tempValue = node2.Attributes.GetNamedItem("email").Value;
                    // As with the admin email, spaces are removed and the 44-character rule picks
                    // the box height, border and scroll bar.
                    SharedFormsClasses.Controls.SafeThread.SetText(txtLblContactEmail, tempValue.Replace(" ", string.Empty));
                    if (GetText(txtLblContactEmail).Length > 44) // max 44 charachters per line
                    {
                        SetHeight(txtLblContactEmail, 40);
                        SetBorderStyle(txtLblContactEmail, BorderStyle.Fixed3D);
                        SetScrollBars(txtLblContactEmail, ScrollBars.Horizontal);
                    }
                    else
                    {
                        SetHeight(txtLblContactEmail, 20);
                        SetBorderStyle(txtLblContactEmail, BorderStyle.None);
                        SetScrollBars(txtLblContactEmail, ScrollBars.None);
                    }
                }
                else
                {
                    SetVisibility(labelContactEmail, false);
                    SetVisibility(txtLblContactEmail, false);
                }
                // The assignment actions are shown whenever a response exists and the reads above
                // did not throw. This method never hides them.
                AssignementInfoActions(true);
            }
        }

        /// <summary>
        /// Maps a sensor type to the text shown in tbExtranetSensorType. Each listed member returns
        /// its own enum name, so SensorType.UTWP gives "UTWP". Any value not listed falls to the
        /// default and gives "-".
        /// </summary>
        private string DetermineSensorType(SensorType sensorType)
        {
            // "-" is the starting value and is also what the default case returns.
            string sensorTypeValue = "-";

            switch (sensorType)
            {
                case SensorType.UNKNOWN:
                    sensorTypeValue = SensorType.UNKNOWN.ToString();
                    break;
                case SensorType.UT:
                    sensorTypeValue = SensorType.UT.ToString();
                    break;
                case SensorType.UTWP:
                    sensorTypeValue = SensorType.UTWP.ToString();
                    break;
                case SensorType.UTCT:
                    sensorTypeValue = SensorType.UTCT.ToString();
                    break;
                case SensorType.MULTIUT:
                    sensorTypeValue = SensorType.MULTIUT.ToString();
                    break;
                case SensorType.AE:
                    sensorTypeValue = SensorType.AE.ToString();
                    break;
                case SensorType.AEWP:
                    sensorTypeValue = SensorType.AEWP.ToString();
                    break;
                case SensorType.SST:
                    sensorTypeValue = SensorType.SST.ToString();
                    break;
                case SensorType.ATSST:
                    sensorTypeValue = SensorType.ATSST.ToString();
                    break;
                case SensorType.SG:
                    sensorTypeValue = SensorType.SG.ToString();
                    break;
                case SensorType.TC:
                    sensorTypeValue = SensorType.TC.ToString();
                    break;
                case SensorType.RTD4W:
                    sensorTypeValue = SensorType.RTD4W.ToString();
                    break;
                case SensorType.IEPE:
                    sensorTypeValue = SensorType.IEPE.ToString();
                    break;
                case SensorType.SSE:
                    sensorTypeValue = SensorType.SSE.ToString();
                    break;
                case SensorType.SSES:
                    sensorTypeValue = SensorType.SSES.ToString();
                    break;
                case SensorType.MAGNETO:
                    sensorTypeValue = SensorType.MAGNETO.ToString();
                    break;
                case SensorType.VIBRATION:
                    sensorTypeValue = SensorType.VIBRATION.ToString();
                    break;
                case SensorType.UNIVERSAL:
                    sensorTypeValue = SensorType.UNIVERSAL.ToString();
                    break;
                case SensorType.UNIVERSALD:
                    sensorTypeValue = SensorType.UNIVERSALD.ToString();
                    break;
                case SensorType.AESC:
                    sensorTypeValue = SensorType.AESC.ToString();
                    break;
                case SensorType.BRIDGEULTRASOUND:
                    sensorTypeValue = SensorType.BRIDGEULTRASOUND.ToString();
                    break;
                case SensorType.BRIDGEVIBRATION:
                    sensorTypeValue = SensorType.BRIDGEVIBRATION.ToString();
                    break;
                case SensorType.TEMPOTAG:
                    sensorTypeValue = SensorType.TEMPOTAG.ToString();
                    break;
                default:
                    sensorTypeValue = "-";
                    break;
            }

            // The result is always either a listed member's name or "-", never null.
            return sensorTypeValue;
        }
        #endregion private methods
    }
}
