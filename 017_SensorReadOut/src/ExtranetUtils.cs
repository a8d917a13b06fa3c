/*
 * Wraps an ExtranetProxy to register a TSonic transmitter and its PCB on the Extranet, to look up
 * the transmitter, its PCB, the probe and the logged-in contact, and to record calibration
 * sessions, verification entries, tests, report documents and calibration keys. Lookup methods
 * copy values from response objects or XML into cached fields (m_deviceInfo, m_probe,
 * m_transmitter, m_assignCompany). Later calls read those caches: the calibration session is built
 * from all three device caches, and the key request uses m_transmitter, so the lookups must run
 * first for those ids to be filled. Save methods write returned ids and batch values back into the
 * TSonic and set its registration flags.
 */
using Infragistics.Win.UltraWinTabControl;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using SensorReadOut.TSONIC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Configuration;
using i18np = GARRALIA.SharedClasses.Helpers.i18nTranslation;
using log = SingletonLogger.GARRALIALogger;
using WebserviceInterface;
using WebserviceInterface.Helpers;

namespace SensorReadout
{
    /// <summary>
    /// One instance per proxy; its cached device, probe, transmitter, operator and company state
    /// lives only in memory and is overwritten by each successful lookup.
    /// </summary>
    public class ExtranetUtils
    {
        #region Internal Declarations

        /// <summary>
        /// SaveDeviceOnExtranet invokes this with the result text and an empty caption on both
        /// success and failure, so it must be assigned before that method is called.
        /// </summary>
        public DelegateDisplayMsgBox delegateDisplayMsgBox;

        /// <summary>
        /// Can be null. Only InitExtraNetInfo, getDeviceExtraNetInfo and getProbExtraNetInfo check
        /// for null; the other methods call it directly.
        /// </summary>
        private ExtranetProxy m_Extranet;
        private string m_ExtranetUsername;
        private string m_ExtranetPassword;
        /// <summary>
        /// Filled by getDeviceExtraNetInfo. Garralia270IsCalibrated reads its due date, and its
        /// Extranet equipment id becomes the session's p_deviceQCId.
        /// </summary>
        private GARRALIA.SharedClasses.GARRALIADeviceInfo m_deviceInfo;
        /// <summary>
        /// Filled by getProbExtraNetInfo. ProbeIsCalibrated reads its validity date, and its
        /// DeviceId becomes the session's p_probeId.
        /// </summary>
        private GARRALIA.SharedClasses.MeasuringDevice m_probe;
        /// <summary>
        /// Filled in parts: LookupTransmitterPCBInfo sets the PCB fields and LookupTransmitterInfo
        /// sets the device fields. Each call leaves the other group's fields unchanged.
        /// </summary>
        private GARRALIA.SharedClasses.GARRALIADeviceInfo m_transmitter;
        /// <summary>
        /// Set only by InitExtraNetInfo, and exposed under two names, LoggedContact and Operator.
        /// </summary>
        private ExtranetContact m_operator;
        /// <summary>
        /// Replaced only when a device lookup reports an assigned company id above zero. Otherwise
        /// it keeps its previous value, which is null until the first such lookup.
        /// </summary>
        private ExtranetCompany m_assignCompany;


        #endregion

        #region Public Properties

        public ExtranetProxy Extranet
        {
            get { return m_Extranet; }
        }

        public string ExtranetUsername
        {
            get { return m_ExtranetUsername; }
        }

        public string ExtranetPassword
        {
            get { return m_ExtranetPassword; }
        }

        public ExtranetContact LoggedContact
        {
            get { return m_operator; }
        }

        public GARRALIA.SharedClasses.GARRALIADeviceInfo DeviceInfo
        {
            get { return m_deviceInfo; }
        }

        public GARRALIA.SharedClasses.MeasuringDevice Probe
        {
            get { return m_probe; }
        }

        public GARRALIA.SharedClasses.GARRALIADeviceInfo Transmitter
        {
            get { return m_transmitter; }
        }
        public GARRALIA.SharedClasses.ExtranetContact Operator
        {
            get { return m_operator; }
        }

        public ExtranetCompany AssignCompany
        {
            get { return m_assignCompany; }
        }

        #endregion



        /// <summary>
        /// Initialize the ExtranetUtils class for webservice integration with the GARRALIA Extranet.
        /// </summary>
        /// <param name="m_extranet">The Extranet proxy to use.</param>
        public ExtranetUtils(ExtranetProxy m_extranet)
        {
            // The cached objects are created empty so that the calibration checks and session
            // creation can read them before any lookup. Until a lookup fills them, their dates and
            // ids are default values.
            m_Extranet = m_extranet;

            m_deviceInfo = new GARRALIA.SharedClasses.GARRALIADeviceInfo();
            m_probe = new GARRALIA.SharedClasses.MeasuringDevice(MeasuringDeviceType.MDT_TS_PROBE);
            m_transmitter = new GARRALIA.SharedClasses.GARRALIADeviceInfo();
        }

        /// <summary>
        /// Initialize the connection with the Extranet.
        /// Get the details of the logged in contact from the Extranet.
        /// </summary>
        /// <returns>Boolean value representing if the contact details were retrieved successfully or not.</returns>
        public bool InitExtraNetInfo(out string ContactName)
        {
            ContactName = String.Empty;
            bool b_result = false;

            // With no proxy, the method returns false and leaves ContactName empty, without any
            // Extranet call.
            if (m_Extranet != null)
            {
                // Get the details of the contact.

                ExtranetResponse response = m_Extranet.LookupContact(true);

                // If the retreival of the contact information is successful then fill the appropriate properties and return true.
                if (response.status == ExtranetResponse.Status.STATUS_OK)
                {
                    // Relies on a successful response carrying at least one contact object. The
                    // first one is taken as the operator, and its full name is returned through
                    // ContactName.
                    m_operator = (ExtranetContact)response.objects.FirstOrDefault();
                    b_result = true;
                    ContactName = m_operator.FullName;
                }
            }
            return b_result;
        }

        /// <summary>
        /// Reads the base URL from WebserviceInterface.dll.config in the executable's folder, not
        /// from the application's own config file. The Extranet.URL_BASE key must exist there, or
        /// reading Value fails.
        /// </summary>
        public static string GetExtranetHost()
        {
            //Open App_Config as a Configuration Object
            var appConfigMap = new ExeConfigurationFileMap()
            {
                ExeConfigFilename = Path.Combine(
                Path.GetDirectoryName(Application.ExecutablePath), "WebserviceInterface.dll.config"),
            };

            Configuration config = ConfigurationManager.OpenMappedExeConfiguration(appConfigMap, ConfigurationUserLevel.None);
            string extraNetHOST = config.AppSettings.Settings["Extranet.URL_BASE"].Value;
            return extraNetHOST;
        }

        /// <summary>
        /// Save the Transmitter details on the GARRALIA Extranet as a new device.
        /// </summary>
        /// <param name="tsonic">A Tsonic instance with all relevant details populated.</param>
        /// <returns>The device info sent to the Extranet, or null if no Tsonic is detected.</returns>
        public GARRALIA.SharedClasses.GARRALIADeviceInfo SaveDeviceOnExtranet(TSonic tsonic, int equipmentNr, int assignedCompanyID, int orderNoGARRALIA, string poNo, string comment = null, bool demo = false, bool formIsClosed = false)
        {

            // An undetected TSonic returns null with no Extranet call and no message.
            if (tsonic.Detected)
            {
                GARRALIA.SharedClasses.GARRALIADeviceInfo transmitterInfo = new GARRALIA.SharedClasses.GARRALIADeviceInfo();

                try
                {
                    // Each PCB id byte becomes two uppercase hex digits. For example, bytes {0x0A,
                    // 0xFF} give "0AFF". This string is the serial the Extranet keys PCBs and
                    // devices by.
                    var pcbId = String.Concat(tsonic.PCBIdArray.Select(b => b.ToString("X2")));
                    string result = String.Empty;
                    transmitterInfo.p_EquipmentNr = equipmentNr;
                    transmitterInfo.p_PcbSerialId = pcbId;
                    transmitterInfo.p_ExtranetAssignedCompanyId = assignedCompanyID;
                    transmitterInfo.p_GARRALIAPoNo = orderNoGARRALIA;
                    transmitterInfo.p_PoNo = poNo;
                    transmitterInfo.p_EquipmentComment = comment;
                    transmitterInfo.p_Demo = demo;
                    // The device is created as DT_TRANSMITTER. The result is an ExtranetResponse,
                    // unlike the PCB and calibration calls, which return a Result.
                    ExtranetResponse res = m_Extranet.CreateDevice(transmitterInfo, DeviceType.DT_TRANSMITTER);
                    if (res.status == ExtranetResponse.Status.STATUS_OK)
                    {

                        // The new device's Extranet id is read from the id attribute of the device
                        // node in the last XML document of the response.
                        XmlNode node = res.xmlDocs.Last().SelectSingleNode("/response/output/data/device");
                        transmitterInfo.p_ExtranetEquipmentId = Convert.ToInt32(node.Attributes.GetNamedItem("id").Value);
                        result = res.message + " Action log: " + String.Join(" ", res.actions.ToArray());

                        // The PO and order numbers are stored in the application's settings only
                        // after a successful creation.
                        Properties.SensorReadOut.Default.ExtranetPONumber = poNo;
                        Properties.SensorReadOut.Default.ExtranetOrderNumber = orderNoGARRALIA;
                        Properties.SensorReadOut.Default.Save();

                        // The TSonic fields and flag are set first and then UpdateExtranetInfo is
                        // called, so the update sees the new equipment number.
                        tsonic.EquipmentNumber = (uint)transmitterInfo.p_EquipmentNr;
                        tsonic.DeviceRegistered = true;
                        tsonic.UpdateExtranetInfo();
                    }
                    else
                    {
                        // A failed creation does not throw. It clears the registered flag and
                        // builds a message with the server text and the action log.
                        tsonic.DeviceRegistered = false;
                        result = "Transmitter could not be created on GARRALIA Extranet. Message: " + Environment.NewLine;
                        result += res.message + ". Action log: " + String.Join(" ", res.actions.ToArray());
                    }
                    // The message is shown in both branches, so the caller learns of a failure
                    // only through this box or through the TSonic's DeviceRegistered flag.
                    delegateDisplayMsgBox.Invoke(result, "");

                }
                catch (Exception ex)
                {
                    throw ex;
                }

                // The info is returned even on failure. In that case p_ExtranetEquipmentId was not
                // set by this method.
                return transmitterInfo;
            }
            return null;
        }

        /// <summary>
        /// Save the PCB details on the GARRALIA Extranet as a new PCB.
        /// </summary>
        /// <param name="tsonic">A Tsonic instance with all relevant details populated.</param>
        /// <returns>The PCB info sent to the Extranet, or null if no Tsonic is detected.</returns>
        public Pcb SavePcbOnExtranet(TSonic tsonic, int pcbNr, int BatchNr, int BatchMonth, int BatchYear, string comment = null)
        {

            if (tsonic.Detected)
            {
                Pcb pcbInfo = new Pcb();
                // Uses the same hex serial encoding as SaveDeviceOnExtranet, so a PCB and the
                // device on it share one serial.
                pcbInfo.m_pcbSerialId = String.Concat(tsonic.PCBIdArray.Select(b => b.ToString("X2")));
                pcbInfo.m_pcbType = tsonic.PcbType;
                pcbInfo.m_batchYear = BatchYear;
                pcbInfo.m_batchMonth = BatchMonth;
                pcbInfo.m_batchNr = BatchNr;
                pcbInfo.m_issue = tsonic.PCBissue;
                pcbInfo.m_pcbNr = pcbNr;
                pcbInfo.m_comment = comment;
                try
                {

                    // CreatePcb returns a Result whose XML documents are in responses, not in
                    // xmlDocs.
                    var res = m_Extranet.CreatePcb(pcbInfo);

                    if (res.status == Result.ResultStatus.STATUS_OK)
                    {
                        // The PCB number assigned by the Extranet is read from the pcb_no
                        // attribute of the first response document and becomes the TSonic's
                        // PcbNumber.
                        System.Xml.XmlNode node = res.responses[0].SelectSingleNode("/response/output/data/pcb");
                        tsonic.PcbNumber = Convert.ToUInt32(node.Attributes.GetNamedItem("pcb_no").Value);
                        // The batch values must each fit in a byte (0–255). A value such as 300
                        // makes Convert.ToByte throw an OverflowException after the PCB was
                        // already created on the Extranet.
                        tsonic.BatchNr = Convert.ToByte(BatchNr);
                        tsonic.BatchMonth = Convert.ToByte(BatchMonth);
                        tsonic.BatchYear = Convert.ToByte(BatchYear);
                        // UpdateExtranetInfo runs with the new PCB and batch values before
                        // PCBRegistered is set to true.
                        tsonic.UpdateExtranetInfo();
                        tsonic.PCBRegistered = true;
                    }
                    else
                    {
                        tsonic.PCBRegistered = false;
                        // Unlike the device save, a failed PCB creation clears the flag and throws
                        // with the server message and action log.
                        throw new Exception("PCB could not be created on GARRALIA Extranet. Message: " + res.message + ". Action log: " + String.Join(" ", res.actions.ToArray()));
                    }

                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return pcbInfo;
            }

            return null;
        }



        public bool LookupTransmitterPCBInfo(String pcbSerialId)
        {
            Boolean bRet = false;
            try
            {
                // A successful lookup copies only the PCB-related fields into m_transmitter. Its
                // device fields stay as the last LookupTransmitterInfo left them.
                ExtranetResponse res = m_Extranet.LookupPcb(pcbSerialId);
                if (res.status == ExtranetResponse.Status.STATUS_OK)
                {
                    // The first response object is cast to EquipmentInfo; a successful response is
                    // expected to contain one.
                    EquipmentInfo info = (EquipmentInfo)res.objects[0];
                    m_transmitter.p_PcbSerialId = pcbSerialId;
                    m_transmitter.p_PcbNr = info.p_PcbNr;
                    m_transmitter.p_BatchNr = info.p_BatchNr;
                    m_transmitter.p_BatchMonth = info.p_BatchMonth;
                    m_transmitter.p_BatchYear = info.p_BatchYear;
                    m_transmitter.p_PcbIssue = info.p_PcbIssue;
                    m_transmitter.p_PcbComment = info.p_PcbComment;
                    bRet = true;
                }
                else
                {
                    bRet = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRet;
        }

        public bool LookupTransmitterInfo(String pcbSerialId, int EquipmentNumber)
        {
            Boolean bRet = false;
            try
            {
                // The device is found by equipment number together with PCB serial. A status other
                // than OK returns false and leaves m_transmitter and m_assignCompany unchanged.
                ExtranetResponse res = m_Extranet.LookupDevice(EquipmentNumber, pcbSerialId);
                if (res.status == ExtranetResponse.Status.STATUS_OK)
                {
                    GARRALIA.SharedClasses.GARRALIADeviceInfo info = (GARRALIA.SharedClasses.GARRALIADeviceInfo)res.objects[0];
                    m_transmitter.p_EquipmentNr = info.p_EquipmentNr;
                    m_transmitter.p_DeviceType = info.p_DeviceType;
                    m_transmitter.p_PcbSerialId = info.p_PcbSerialId;
                    m_transmitter.p_PcbId = info.p_PcbId;
                    m_transmitter.p_ExtranetAssignedCompanyId = info.p_ExtranetAssignedCompanyId;
                    m_transmitter.p_ExtranetEquipmentId = info.p_ExtranetEquipmentId;
                    m_transmitter.p_EquipmentComment = info.p_EquipmentComment;
                    m_transmitter.p_Demo = info.p_Demo;
                    m_transmitter.p_GARRALIAPoNo = info.p_GARRALIAPoNo;
                    m_transmitter.p_PoNo = info.p_PoNo;
                    m_transmitter.p_LifeTimeWarrantyStatus = info.p_LifeTimeWarrantyStatus;
                    m_transmitter.p_CalibrationDueDate = info.p_CalibrationDueDate;

                    bRet = true;
                    // Company details come from the same response's XML, and only when an assigned
                    // company id above zero is reported.
                    if (m_transmitter.p_ExtranetAssignedCompanyId > 0)
                        getAssignCompany(res);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRet;
        }

        private void getAssignCompany(ExtranetResponse result)
        {
            m_assignCompany = new ExtranetCompany();
            // All four nodes are read from the first XML document of the device response. Any of
            // them may be missing, and each is checked separately.
            System.Xml.XmlNode eqn_xml_node = result.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company");
            System.Xml.XmlNode eqn_xml_contact = result.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_contact");
            System.Xml.XmlNode eqn_xml_country = result.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_country");
            System.Xml.XmlNode eqn_xml_region = result.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_region");

            // Country and region are taken even when the company node is absent or has an empty
            // id.
            if (eqn_xml_country != null)
                m_assignCompany.Country = eqn_xml_country.Attributes.GetNamedItem("name").Value;
            if (eqn_xml_region != null)
                m_assignCompany.Region = eqn_xml_region.Attributes.GetNamedItem("name").Value;
            // The company fields are read only when the node exists and its id is not empty. The
            // listed attributes are then expected to be present.
            if (eqn_xml_node != null && eqn_xml_node.Attributes.GetNamedItem("id").Value != String.Empty)
            {
                m_assignCompany.City = eqn_xml_node.Attributes.GetNamedItem("city").Value;
                m_assignCompany.Zip = eqn_xml_node.Attributes.GetNamedItem("zipcode").Value;
                m_assignCompany.Id = Convert.ToInt32(eqn_xml_node.Attributes.GetNamedItem("id").Value);
                m_assignCompany.AddressLine1 = eqn_xml_node.Attributes.GetNamedItem("address_line1").Value;
                m_assignCompany.AddressLine2 = eqn_xml_node.Attributes.GetNamedItem("address_line2").Value;
                m_assignCompany.AdminEmail = eqn_xml_node.Attributes.GetNamedItem("admin_email").Value.Replace(" ", String.Empty);
                m_assignCompany.Name = eqn_xml_node.Attributes.GetNamedItem("name").Value;
            }
            if (eqn_xml_contact != null && eqn_xml_contact.Attributes.GetNamedItem("id").Value != String.Empty)
            {
                m_assignCompany.SupportEmail = eqn_xml_contact.Attributes.GetNamedItem("email").Value.Replace(" ", String.Empty);
                m_assignCompany.AssignedContact = eqn_xml_contact.Attributes.GetNamedItem("full_name").Value;
            }
        }

        public bool getDeviceExtraNetInfo(UInt32 eqNr, UInt32 eqId, ref DateTime calibrated_date, ref DateTime valid_until)
        {
            // Both dates default to today, so every false return hands back today's date for both.
            calibrated_date = DateTime.Today;
            valid_until = DateTime.Today;
            if (m_Extranet == null)
                return false;
            // An equipment number of 0 returns false without a lookup.
            if (eqNr > 0)
            {
                // eqId is passed in the PCB serial position of LookupDevice, as its decimal
                // string.
                ExtranetResponse response = m_Extranet.LookupDevice((int)eqNr, Convert.ToString(eqId));
                if (response.status == ExtranetResponse.Status.STATUS_OK)
                {
                    GARRALIA.SharedClasses.GARRALIADeviceInfo eqn = (GARRALIA.SharedClasses.GARRALIADeviceInfo)response.objects[0];
                    m_deviceInfo.p_EquipmentNr = eqn.p_EquipmentNr;
                    m_deviceInfo.p_PcbId = eqn.p_PcbId;
                    m_deviceInfo.p_PcbSerialId = eqn.p_PcbSerialId;
                    m_deviceInfo.p_ExtranetEquipmentId = eqn.p_ExtranetEquipmentId;
                    m_deviceInfo.p_DeviceType = eqn.p_DeviceType;
                    m_deviceInfo.p_ExtranetAssignedCompanyId = eqn.p_ExtranetAssignedCompanyId;
                    // The calibration dates go both to the ref parameters and to m_deviceInfo,
                    // which Garralia270IsCalibrated then checks.
                    calibrated_date = eqn.p_CalibratedOn;
                    m_deviceInfo.p_CalibratedOn = calibrated_date;
                    valid_until = eqn.p_CalibrationDueDate;
                    m_deviceInfo.p_CalibrationDueDate = valid_until;
                    return true;
                }
            }
            return false;
        }

        public bool Garralia270IsCalibrated()
        {
            // The due date must be strictly after today. A due date equal to today, or a never-set
            // default date, counts as not calibrated.
            if (m_deviceInfo.p_CalibrationDueDate > DateTime.Today)
                return true;
            return false;
        }

        public bool ProbeIsCalibrated()
        {
            // Same rule for the probe. CalibratedTill is set only by getProbExtraNetInfo when the
            // probe has an end date.
            if (m_probe.CalibratedTill > DateTime.Today)
                return true;
            return false;
        }
        public bool getProbExtraNetInfo(UInt32 eqNr, ref DateTime calibrated_date, ref DateTime valid_until)
        {
            calibrated_date = DateTime.Today;
            valid_until = DateTime.Today;
            if (m_Extranet == null)
                return false;
            if (eqNr > 0)
            {
                var response = m_Extranet.LookupProbe((int)eqNr);
                if (response.status == Result.ResultStatus.STATUS_OK)
                {
                    // Both the probe node and its last_calibration child must be present.
                    // Otherwise the method returns false even though the status is OK.
                    System.Xml.XmlNode eqn_xml_node = response.responses[0].SelectSingleNode("/response/output/data/probe");
                    System.Xml.XmlNode calibration_xml_node = response.responses[0].SelectSingleNode("/response/output/data/probe/last_calibration");

                    if (eqn_xml_node != null && calibration_xml_node != null)
                    {
                        m_probe.DeviceId = Convert.ToInt32(eqn_xml_node.Attributes.GetNamedItem("id").Value);
                        m_probe.DeviceNo = eqNr;
                        string sDate = calibration_xml_node.Attributes.GetNamedItem("start_date").Value;
                        // An empty date attribute leaves that output at today and the cached probe
                        // date unchanged. Non-empty values are parsed with the current culture.
                        if (sDate != System.String.Empty)
                        {
                            calibrated_date = Convert.ToDateTime(sDate);
                            m_probe.CalibratedOn = calibrated_date;
                        }
                        sDate = calibration_xml_node.Attributes.GetNamedItem("end_date").Value;
                        if (sDate != System.String.Empty)
                        {
                            valid_until = Convert.ToDateTime(sDate);
                            m_probe.CalibratedTill = valid_until;
                        }
                        return true;
                    }
                }
            }
            return false;
        }

        public bool CheckExtranetMatching(TSonic tsonic, uint eqnr, uint PCBno, byte BatchNo, byte BatchMonth, byte BatchYear)
        {
            // Compares the TSonic's locally held values with the Extranet values passed in. PCB
            // fields are compared only if the PCB is registered, and the equipment number only if
            // the device is registered.
            ExtranetMismatchDlg dlg = new ExtranetMismatchDlg();

            if (tsonic.PCBRegistered)
            {
                if (tsonic.PcbNumber != PCBno)
                {
                    // Each mismatch is recorded for the dialog, and the TSonic value is
                    // overwritten with the Extranet value in memory; UpdateExtranetInfo is not
                    // called here. For example, a local PcbNumber of 12 against PCBno 15 records
                    // the mismatch and sets it to 15.
                    dlg.AddMismatch("PcbNr", tsonic.PcbNumber, Convert.ToString(PCBno));
                    tsonic.PcbNumber = PCBno;
                }
                if (tsonic.BatchNr != BatchNo)
                {

                    dlg.AddMismatch("BatchNo", tsonic.BatchNr, Convert.ToString(BatchNo));
                    tsonic.BatchNr = BatchNo;
                }
                if (tsonic.BatchMonth != BatchMonth)
                {
                    dlg.AddMismatch("BatchMonth", tsonic.BatchMonth, Convert.ToString(BatchMonth));
                    tsonic.BatchMonth = BatchMonth;
                }
                if (tsonic.BatchYear != BatchYear)
                {
                    dlg.AddMismatch("BatchYear", tsonic.BatchYear, Convert.ToString(BatchYear));
                    tsonic.BatchYear = BatchYear;
                }
            }
            if (tsonic.DeviceRegistered)
            {
                if (tsonic.EquipmentNumber != eqnr)
                {
                    dlg.AddMismatch("EqNr", tsonic.EquipmentNumber, eqnr);
                    tsonic.EquipmentNumber = eqnr;
                }
            }



            // With any mismatch, the dialog is shown modally and the method returns false. A true
            // result means every compared value already matched.
            if (dlg.HasMessage())
            {
                dlg.ShowDialog();
                return false;
            }
            return true;
        }
        /// <summary>
        /// Create a new transmitter calibration session on the Extranet and its verification entries.
        /// </summary>
        public CalibrationSession CreateTransmitterCalibrationExtranet(bool isCalibrated, int functionalTestStatus, List<VerificationDataTransmitter> vdtListValues)
        {
            CalibrationSession session = null;
            try
            {
                if (m_transmitter != null)
                {
                    session = new CalibrationSession();

                    // The ids come from the three caches. p_deviceQCId comes from
                    // getDeviceExtraNetInfo, the PCB and device ids from LookupTransmitterInfo,
                    // and the probe id from getProbExtraNetInfo.
                    session.p_deviceQCId = m_deviceInfo.p_ExtranetEquipmentId;
                    session.p_pcbId = (int)m_transmitter.p_PcbId;
                    session.p_deviceId = m_transmitter.p_ExtranetEquipmentId;
                    session.p_probeId = m_probe.DeviceId;
                    // Pre- and post-verification statuses are sent as -1. Calibration status is 1
                    // when calibrated and 0 otherwise.
                    session.p_verificationPreStatus = -1;
                    session.p_calibrationStatus = (isCalibrated == true) ? 1 : 0;
                    session.p_verificationPostStatus = -1;
                    session.p_functionaltestStatus = functionalTestStatus;
                    session.p_active = true;
                    session.p_timestamp = System.DateTime.Now;

                    var res = m_Extranet.CreateDeviceCalibration(session);
                    if (res.status != Result.ResultStatus.STATUS_OK)
                    {
                        throw new Exception(res.message);
                    }
                    else
                    {
                        // The session id returned by the server must be positive before any
                        // verification entries are created against it.
                        session.p_id = res.newId;
                        if (session.p_id > 0)
                        {
                            //Save associate calibration validation and veritification
                            foreach (VerificationDataTransmitter item in vdtListValues)
                            {
                                // Each entry is tagged with the new session id and created in list
                                // order. If one fails, the exception stops the loop, and the
                                // session and any earlier entries stay created on the Extranet.
                                item.SessionId = session.p_id;
                                CreateTransmitterCalibrationVerificationExtranet(item);
                            }
                        }
                        else
                            throw new Exception("Transmitter calibration Id is not correct.");
                    }
                }
                else
                {
                    throw new Exception("Transmitter info is null. Transmitter calibration can not be crated on extranet.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return session;
        }

        private bool CreateTransmitterCalibrationVerificationExtranet(VerificationDataTransmitter vdt)
        {
            bool bRet = false;
            try
            {
                // A SessionId of -1 skips the call and returns false.
                if (vdt.SessionId != -1)
                {
                    var res = m_Extranet.CreateTransmitterCalibrationVerification(vdt);
                    if (res.status != Result.ResultStatus.STATUS_OK)
                    {
                        throw new Exception(res.message);
                    }
                    else
                    {
                        // The server's new id is stored on the entry; a non-positive id raises an
                        // exception.
                        vdt.Id = res.newId;
                        if (vdt.Id > 0)
                        {
                            bRet = true;
                        }
                        else
                            throw new Exception("Transmitter calibration verification Id is not correct.");
                    }
                }
            }
            catch (Exception ex)
            {
                bRet = false;
                throw ex;
            }
            return bRet;
        }

        /// <summary>
        /// Create a new Transmitter Calibration Functional test on the Extranet.
        /// </summary>
        /// <param name="ft">the functional test details</param>
        /// <returns>true if OK</returns>
        public bool CreateTransmitterCalibrationFunctionaltest(FunctionalTest ft)
        {
            bool bRet = false;
            try
            {
                // Returns true on success and throws with the server message otherwise, so false
                // is never returned.
                Result rslt = m_Extranet.CreateTransmitterCalibrationFunctionaltest(ft);
                if (rslt.status == Result.ResultStatus.STATUS_OK)
                {
                    bRet = true;
                }
                else
                {
                    throw new Exception(rslt.message);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRet;
        }

        /// <summary>
        /// Create a new Transmitter Calibration Sensor test on the Extranet.
        /// </summary>
        /// <param name="ft">the sensor test details</param>
        /// <returns>true if OK</returns>
        public bool CreateTransmitterCalibrationSensortest(FunctionalTest ft)
        {
            bool bRet = false;
            try
            {
                // Uses the same FunctionalTest type as the functional test, but a different
                // Extranet call; it also returns true or throws.
                Result rslt = m_Extranet.CreateTransmitterCalibrationSensortest(ft);
                if (rslt.status == Result.ResultStatus.STATUS_OK)
                {
                    bRet = true;
                }
                else
                {
                    throw new Exception(rslt.message);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRet;
        }

        /// <summary>
        /// Uploads report to Extranet: Equipment->Documents
        /// </summary>
        /// <param name="sessionId"></param>
        /// <param name="DocPath"></param>
        /// <returns>returns true if OK</returns>
        public bool UploadReportToExtranet(int sessionId, string DocPath)
        {
            bool bRet = false;
            try
            {
                // A session id of -1 returns false without uploading. Otherwise the file is
                // uploaded as a DT_TS270Report document tied to that session.
                if (sessionId != -1)
                {
                    var res = m_Extranet.CreateDocument(DocPath, ExtranetProxy.DocumentType.DT_TS270Report, sessionId, false);
                    if (res.status != Result.ResultStatus.STATUS_OK)
                        throw new Exception(res.message);
                    bRet = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return bRet;
        }

        //create key for Transmitter Calibration
        public void CreateCalibrationKey(DateTime _startDate, DateTime _endDate, string poNo, string orderComment)
        {
            try
            {
                // The key is built from m_transmitter's equipment and PCB numbers, so the
                // transmitter lookups must have run first.
                Result rslt = m_Extranet.CreateKey(m_transmitter.p_EquipmentNr, m_transmitter.p_PcbNr, ExtranetProxy.KeyType.KT_TS270, _startDate, _endDate, poNo, orderComment);
                // Exactly one key file is expected. Zero or several files throw, with the message
                // and the action log joined by "..".
                if (rslt.files.Count != 1)
                    throw new Exception("No (or more than one) file returned by GARRALIA Extranet. Message: " + rslt.message + ". Action log: " + String.Join(".. ", rslt.actions.ToArray()));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
