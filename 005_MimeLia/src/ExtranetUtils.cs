using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Security.Cryptography;
using System.Diagnostics;
using WebserviceInterface;
using System.Windows.Forms;
using SDT.SharedClasses;
using Newtonsoft.Json;
using SDT270Updater.License;
using Process = System.Diagnostics.Process;
using SDT280Server;
using System.Net.Mail;
using MimeLia.Properties;
using Enums = SDT.SharedClasses.Enums;
using ExtranetCompany = GARRALIA.SharedClasses.ExtranetCompany;
using MeasuringDevice = GARRALIA.SharedClasses.MeasuringDevice;
using MeasuringDeviceType = GARRALIA.SharedClasses.Enums.MeasuringDeviceType;


namespace MimeLia
{
    /// <summary>
    /// Class for triggering all the transaction related to the extranet.
    /// </summary>
    public class ExtranetUtils
    {
        #region Declaration
        /// <summary>
        /// Deligate objected form the caller class ot display message box, so that forms act as owner. 
        /// Callar has to be the form only
        /// </summary>
        public DelegateDisplayMsgBox delegateDisplayMsgBox;

        /// <summary>
        /// Extranet proxy object, to make client service calls
        /// </summary>
        private ExtranetProxy m_Extranet;

        /// <summary>
        /// Extranet username
        /// </summary>
        private string m_ExtranetUsername;

        /// <summary>
        /// Extranet password
        /// </summary>
        private string m_ExtranetPassword;

        /// <summary>
        /// Extranet Custom License file path
        /// </summary>
        private string m_CustomLicenseFilePath;

        /// <summary>
        /// Object to hold the SDT device related info.
        /// </summary>
        private SDTDeviceInfo m_deviceInfo;

        /// <summary>
        /// Object to hold the SinuTest device into.
        /// </summary>
        private MeasuringDevice m_sinutest;
        /// <summary>
        /// multimeter device
        /// </summary>
        private MeasuringDevice m_MultimeterDevice;

        /// <summary>
        /// Object to hold the extranet contact info.
        /// </summary>
        private ExtranetContact m_operator;

        /// <summary>
        /// extranet company where the dvice is assigned
        /// </summary>
        private ExtranetCompany m_assignCompany;

        /// <summary>
        /// Calibration session obj
        /// </summary>
        private CalibrationSession m_CalibrationSession;

        #endregion

        #region  Public methods
        /// <summary>
        /// Instance of the Extranet Proxy object to make calls to webservice interface.
        /// </summary>
        public ExtranetProxy Extranet
        {
            get
            {
                return m_Extranet;
            }
        }

        /// <summary>
        /// Gets the extranet username.
        /// </summary>
        public string ExtranetUsername
        {
            get { return m_ExtranetUsername; }
        }

        /// <summary>
        /// Gets the extranet password.
        /// </summary>
        public string ExtranetPassword
        {
            get { return m_ExtranetPassword; }
        }

        /// <summary>
        /// Property to get the SDT device info object.
        /// </summary>
        public SDTDeviceInfo DeviceInfo
        {
            get
            {
                return m_deviceInfo;
            }
        }

        /// <summary>
        /// Property to get the SinuTest object.
        /// </summary>
        public MeasuringDevice SinuTest
        {
            get
            {
                return m_sinutest;
            }
        }
        /// <summary>
        /// Propert to get the multimeter info
        /// </summary>
        public MeasuringDevice MultiMeter
        {
            get
            {
                return m_MultimeterDevice;
            }
        }

        /// <summary>
        /// The operator.
        /// </summary>
        public ExtranetContact Operator
        {
            get { return m_operator; }
        }

        /// <summary>
        /// calibration sesssion obj
        /// </summary>
        public CalibrationSession CalibrationSession
        {
            get { return m_CalibrationSession; }
        }

        /// <summary>
        /// Is PCB registered or not
        /// </summary>
        public bool PCBRegistered
        {
            // Both flags treat zero and the -1 marker set on failure as not registered.
            get { return (m_deviceInfo.p_PcbNr > 0); }
        }

        /// <summary>
        /// is device registered or not
        /// </summary>
        public bool DeviceRegistered
        {
            get { return (m_deviceInfo.p_EquipmentNr > 0); }
        }

        /// <summary>
        /// PCB no of device
        /// </summary>
        public Int32 PcbNr { get { return m_deviceInfo.p_PcbNr; } set { m_deviceInfo.p_PcbNr = value; } }

        /// <summary>
        /// device number
        /// </summary>
        public Int64 EqbNr { get { return m_deviceInfo.p_EquipmentNr; } set { m_deviceInfo.p_EquipmentNr = value; } }

        /// <summary>
        /// batch number
        /// </summary>
        public Int32 BatchNo { get { return m_deviceInfo.p_BatchNr; } }
        /// <summary>
        /// batch month
        /// </summary>
        public Int32 BatchMonth { get { return m_deviceInfo.p_BatchMonth; } }
        /// <summary>
        /// batch year
        /// </summary>
        public Int32 BatchYear { get { return m_deviceInfo.p_BatchYear; } }
        /// <summary>
        /// Assigned Company 
        /// </summary>
        public ExtranetCompany AssignCompany { get { return m_assignCompany; } }

        /// <summary>
        /// calibration months valid
        /// </summary>
        public int CalibrationMonthsValid
        {
            get
            {
                // OEM companies get a 15 month calibration validity and all other roles get 12;
                // this requires InitExtraNetInfo to have set the operator first.
                if (m_operator.Company.CompanyRole == Enums.ExtranetCompanyRole.OEM)
                {
                    return 15;
                }
                else
                {
                    return 12;
                }
            }
        }

        /// <summary>
        /// Parameterized constructor, takes the following objects as parameter
        /// 1. Instance of Extranet Proxy to make the calls.
        /// 2. The custom license file path.
        /// </summary>
        /// <param name="m_extranet">The Extranet Proxy object.</param>
        /// <param name="_CustomLicenseFilePath">The custom license file path.</param>
        public ExtranetUtils(ExtranetProxy m_extranet, String _CustomLicenseFilePath)
        {
            this.m_Extranet = m_extranet;
            this.m_CustomLicenseFilePath = _CustomLicenseFilePath;
            m_deviceInfo = new SDTDeviceInfo();
            m_sinutest = new MeasuringDevice(MeasuringDeviceType.SINUTEST);
            m_MultimeterDevice = new MeasuringDevice(MeasuringDeviceType.MULTIMETER);
            m_CalibrationSession = new CalibrationSession();
        }

        /// <summary>
        /// Init extranet info.
        /// </summary>
        public bool InitExtraNetInfo(out String contactName)
        {
            contactName = string.Empty;
            bool result = false;

            if (m_Extranet != null)
            {
                // Make a webservice call to get info related to contact.
                ExtranetResponse _response = m_Extranet.LookupContact(true);

                // check and process the response for contact
                if (_response.status == ExtranetResponse.Status.OK)
                {
                    // FirstOrDefault gives null on an empty list, and reading FullName afterwards
                    // then throws.
                    m_operator = (ExtranetContact)((List<object>)_response.objects).FirstOrDefault();

                    // Authentication is performed successfully.
                    result = true;
                    contactName = m_operator.FullName;
                }
            }

            return result;

        }

        /// <summary>
        /// Save functionality on checbox in case device is not registered
        /// </summary>
        public SDTDeviceInfo SaveDeviceOnExtranet(SDTDeviceInfo _SDT340DeviceInfo, Boolean formIsClosed = false)
        {
            try
            {
                // storing device info

                m_deviceInfo.p_EquipmentNr = -1;

                string statusMessage = string.Empty;

                // Just create device is enough, no need to pass the device status ID.
                ExtranetResponse result = m_Extranet.CreateDevice(_SDT340DeviceInfo, SDT.SharedClasses.Enums.DeviceType.SDT340);

                if (result.status == ExtranetResponse.Status.OK)
                {
                    // The last XML document in the response is read, so the device node is taken
                    // from the final step of the create call; a missing node or missing "id"
                    // attribute throws here.
                    XmlNode _deviceNode = result.xmlDocs.Last<XmlDocument>().SelectSingleNode("/response/output/data/device");
                    // get id, ext_id and pcb_id on the respose of create device call.
                    _SDT340DeviceInfo.p_ExtranetEquipmentId = Convert.ToInt32(_deviceNode.Attributes.GetNamedItem("id").Value);

                    // check the response here.
                    statusMessage = result.message + " Action log: " + string.Join(" ", result.actions.ToArray());

                    // Save success info into setting in memory   
                    Properties.MimeLia.Default.ExtranetPONumber = _SDT340DeviceInfo.p_PoNo;
                    Properties.MimeLia.Default.ExtranetOrderNumber = _SDT340DeviceInfo.p_SDTPoNo;
                    Properties.MimeLia.Default.Save();
                    // The device number goes through uint before being widened to long, so a
                    // negative value in the returned info turns into a large positive number here
                    // instead of staying negative.
                    m_deviceInfo.p_EquipmentNr = (long)((uint)_SDT340DeviceInfo.p_EquipmentNr);
                }
                else
                {
                    m_deviceInfo.p_EquipmentNr = -1; // device not created on the extranet. no need to proeceed
                    statusMessage = "Device could not be created on SDT Extranet. Message: " + Environment.NewLine;
                    statusMessage += result.message + ". Action log: " + String.Join(" ", result.actions.ToArray());
                }
                // When the form is already closing, no message box is shown and the status text is
                // dropped.
                if (!formIsClosed)
                {
                    if (delegateDisplayMsgBox != null)
                    {
                        // Display the messsage box
                        delegateDisplayMsgBox(statusMessage, "Save device on extranet");
                    }
                    else
                    {
                        MessageBox.Show(statusMessage, "Save device on extranet");
                    }
                }
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this point, as in the other
                // catch blocks in this class.
                throw ex;
            }
            return _SDT340DeviceInfo;
        }

        /// <summary>
        /// Create PCB on Extranetor SDT280
        /// </summary>
        /// <param name="serialId"> The pcb serial id.</param>
        /// <param name="pcbNr">>PCB To be created.</param>
        /// <returns>Returns the PCB object that was sent to the extranet</returns>
        public Pcb SavePcbOnExtranet(string serialId, Int32 pc_issue, Int32 pcbNr, Int32 BatchNr, Int32 BatchMonth, Int32 BatchYear, string comment = null)
        {
            Pcb pcb = new Pcb();

            // This resets the values of that particular PCB object from extranet
            pcb.m_pcbSerialId = serialId;
            pcb.m_pcbType = Enums.PcbType.SDT340; // sdt 280 setting as SDT340
            pcb.m_batchYear = BatchYear;
            pcb.m_batchMonth = BatchMonth;
            pcb.m_batchNr = BatchNr;
            // This issue value is overwritten two lines further down by pc_issue, so only the
            // parameter ends up in the PCB sent to the portal.
            pcb.m_issue = m_deviceInfo.p_PcbIssue;
            pcb.m_pcbNr = pcbNr;
            pcb.m_issue = pc_issue;
            pcb.m_comment = (comment == null) ? "" : comment;


            // device is not created on the extranet as the PCB of the device is not created on the extranet.
            // Make a webservice call to create the device on Extranet. 
            // as the device is not found on the Extranet, we will have to Create the device also
            this.m_deviceInfo.p_PcbNr = -1;

            string statusMessage = string.Empty;


            try
            {
                // Make a webservice call to create a PCB on SDT Extranet.
                WebserviceInterface.Helpers.Result result = m_Extranet.CreatePcb(pcb);

                if (result.status == WebserviceInterface.Helpers.Result.ResultStatus.Success)
                {
                    // Only the first response document is read for the new PCB number; a missing
                    // node or "pcb_no" attribute throws.
                    XmlNode _commandNode = result.responses[0].SelectSingleNode("/response/output/data/pcb");
                    m_deviceInfo.p_PcbNr = Convert.ToInt32(_commandNode.Attributes.GetNamedItem("pcb_no").Value);
                    m_deviceInfo.p_BatchNr = BatchNr;
                    m_deviceInfo.p_BatchMonth = BatchMonth;
                    m_deviceInfo.p_BatchYear = BatchYear;
                }
                else
                {
                    m_deviceInfo.p_PcbNr = -1;
                    statusMessage = string.Empty;
                    throw (new Exception("PCB could not be created on SDT Extranet. Message: " + result.message + ". Action log: " + String.Join(" ", result.actions.ToArray())));
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
            return pcb;
        }

        /// <summary>
        /// looking up PCB info on the SDTextranet.
        /// </summary>
        /// <param name="pcbSerialId">PCB serial id to be looked up on the SDT extranet.</param>
        public bool LookupDevicePCBInfo(string pcbSerialId, out int pcbNr, out int BatchNo, out int BatchMonth, out int BatchYear)
        {
            pcbNr = 0;
            BatchNo = 0;
            BatchMonth = 0;
            BatchYear = 0;
            bool result = false;
            try
            {
                // Make a webservice call to lookup PCB on SDT Extranet.
                ExtranetResponse _response = m_Extranet.LookupPcb(pcbSerialId);

                // check and process the response for PCB
                if (_response.status == ExtranetResponse.Status.OK)
                {
                    // The lookup returns a list of objects, and only the first entry is used; an
                    // OK status with an empty list throws here.
                    EquipmentInfo _deviceInfo = (EquipmentInfo)((List<object>)_response.objects)[0];
                    // set the info object     
                    m_deviceInfo.p_PcbNr = _deviceInfo.p_PcbNr;
                    m_deviceInfo.p_BatchNr = _deviceInfo.p_BatchNr;
                    m_deviceInfo.p_BatchMonth = _deviceInfo.p_BatchMonth;
                    m_deviceInfo.p_BatchYear = _deviceInfo.p_BatchYear;
                    m_deviceInfo.p_PcbIssue = _deviceInfo.p_PcbIssue;
                    m_deviceInfo.p_PcbComment = _deviceInfo.p_PcbComment;
                    pcbNr = _deviceInfo.p_PcbNr;
                    BatchNo = _deviceInfo.p_BatchNr;
                    BatchMonth = _deviceInfo.p_BatchMonth;
                    BatchYear = _deviceInfo.p_BatchYear;
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Looking up device info on Extranet.
        /// </summary>
        /// <param name="pcbSerialId">PCB serial id</param>        
        /// <param name="EquipmentNumber">Is present in the PCB</param> 
        /// <param name="Equipementprefix">Device prefix</param>
        /// <param name="EquipmentYear">device year</param>
        /// <param name="EquipmentNr">device number</param>
        public bool LookupDeviceInfo(string pcbSerialId, int EquipmentNumber, out int Equipementprefix, out DateTime EquipmentYear, out int EquipmentNr)
        {
            bool result = false;

            Equipementprefix = 0;

            EquipmentYear = DateTime.Today;
            EquipmentNr = 0;

            try
            {
                // Look up the device on the extranet.
                ExtranetResponse _response = m_Extranet.LookupDevice(EquipmentNumber, pcbSerialId);

                if (_response.status == ExtranetResponse.Status.OK)
                {
                    // get device from objects
                    SDTDeviceInfo _deviceInfo = (SDTDeviceInfo)((List<object>)_response.objects)[0];

                    // set the info object            
                    m_deviceInfo.p_EquipmentNr = _deviceInfo.p_EquipmentNr;
                    m_deviceInfo.p_DeviceType = _deviceInfo.p_DeviceType;
                    m_deviceInfo.p_PcbSerialId = _deviceInfo.p_PcbSerialId;
                    m_deviceInfo.p_PcbId = _deviceInfo.p_PcbId;
                    m_deviceInfo.p_ExtranetAssignedCompanyId = _deviceInfo.p_ExtranetAssignedCompanyId;
                    m_deviceInfo.p_ExtranetEquipmentId = _deviceInfo.p_ExtranetEquipmentId;
                    m_deviceInfo.p_FirmwareVersionNo = _deviceInfo.p_FirmwareVersionNo;
                    m_deviceInfo.p_FpgaVersionNo = _deviceInfo.p_FpgaVersionNo;
                    m_deviceInfo.p_KernelVersionNo = _deviceInfo.p_KernelVersionNo;
                    m_deviceInfo.p_PcbIssue = _deviceInfo.p_PcbIssue;
                    m_deviceInfo.p_CalibratedOn = _deviceInfo.p_CalibratedOn;
                    m_deviceInfo.p_CalibrationDueDate = _deviceInfo.p_CalibrationDueDate;
                    m_deviceInfo.p_EquipmentComment = _deviceInfo.p_EquipmentComment;
                    m_deviceInfo.p_Demo = _deviceInfo.p_Demo;
                    m_deviceInfo.p_LifeTimeWarrantyStatus = _deviceInfo.p_LifeTimeWarrantyStatus;
                    m_deviceInfo.p_PoNo = _deviceInfo.p_PoNo;
                    m_deviceInfo.p_SDTPoNo = _deviceInfo.p_SDTPoNo;
                    m_deviceInfo.p_DeviceType = _deviceInfo.p_DeviceType;
                    m_deviceInfo.p_UbootVersionNo = _deviceInfo.p_UbootVersionNo;
                    m_deviceInfo.p_UpdatePackageVersionNo = _deviceInfo.p_UpdatePackageVersionNo;
                    m_deviceInfo.p_DeviceAppsVersionNo = _deviceInfo.p_DeviceAppsVersionNo;
                    m_deviceInfo.p_SDT340Mode = SDT280Communication.ConvertSDT340ModeToArray(_deviceInfo.p_SDT340ModeJsonFormat);

                    // Example: equipment number 123241234 pads to "123241234" and splits into
                    // prefix "123", year "24" and serial "1234"; a value of 5 becomes "000000005",
                    // giving prefix 0, year "00" and serial 5.
                    string _mms = Convert.ToString(_deviceInfo.p_EquipmentNr).PadLeft(9, '0');
                    // The prefix must fit in a 16-bit signed value, so the first three digits
                    // always do; a number longer than nine digits moves every field and puts the
                    // surplus digits into the serial part.
                    Equipementprefix = Convert.ToInt16(_mms.Substring(0, 3));
                    // ParseExact with a "yy" pattern maps the two digits through the current
                    // culture's two-digit year window, and the result holds the year only, with
                    // January 1 as the date.
                    EquipmentYear = DateTime.ParseExact(_mms.Substring(3, 2), "yy", null);
                    // Four digits always fit into UInt16, so this conversion cannot overflow for
                    // the padded string.
                    EquipmentNr = Convert.ToUInt16(_mms.Substring(5, 4));
                    result = true;

                    // The assigned company is read only when the device reports a positive company
                    // id, otherwise m_assignCompany keeps its earlier value.
                    if (_deviceInfo.p_ExtranetAssignedCompanyId > 0)
                    {
                        getAssignCompany(_response);
                    }
                }
                else
                {
                    // On a failed lookup only the equipment number is reset; the other fields keep
                    // the values from the last successful lookup.
                    m_deviceInfo.p_EquipmentNr = -1;

                    result = false;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }


            return result;
        }

        /// <summary>
        /// reads the assigned company from the device lookup response
        /// </summary>
        /// <param name="result"></param>
        private void getAssignCompany(ExtranetResponse result)
        {
            // A new company object is created every time, so fields whose nodes are absent are
            // left at their defaults and not carried over.
            m_assignCompany = new ExtranetCompany();

            //using xpath, creat nodes
            XmlNode companyNode = result.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company");
            XmlNode contactNode = result.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_contact");
            XmlNode countryNode = result.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_country");
            XmlNode regionNode = result.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_region");

            // if countryNode is not equal to null
            if (countryNode != null)
            {
                m_assignCompany.Country = countryNode.Attributes.GetNamedItem("name").Value;
            }
            if (regionNode != null)
            {
                m_assignCompany.Region = regionNode.Attributes.GetNamedItem("name").Value;
            }
            // An empty "id" attribute means no company is assigned; a present node with no "id"
            // attribute throws on the Value access.
            if (companyNode != null && companyNode.Attributes.GetNamedItem("id").Value != string.Empty)
            {
                m_assignCompany.City = companyNode.Attributes.GetNamedItem("city").Value;
                m_assignCompany.Zip = companyNode.Attributes.GetNamedItem("zipcode").Value;
                m_assignCompany.Id = Convert.ToInt32(companyNode.Attributes.GetNamedItem("id").Value);

                m_assignCompany.AddressLine1 = companyNode.Attributes.GetNamedItem("address_line1").Value;
                m_assignCompany.AddressLine2 = companyNode.Attributes.GetNamedItem("address_line2").Value;
                // Spaces are removed from the e-mail addresses as they come from the portal.
                m_assignCompany.AdminEmail = companyNode.Attributes.GetNamedItem("admin_email").Value.Replace(" ", string.Empty);
                m_assignCompany.Name = companyNode.Attributes.GetNamedItem("name").Value;
            }

            if (contactNode != null && contactNode.Attributes.GetNamedItem("id").Value != string.Empty)
            {
                m_assignCompany.SupportEmail = contactNode.Attributes.GetNamedItem("email").Value.Replace(" ", string.Empty);
                m_assignCompany.AssignedContact = contactNode.Attributes.GetNamedItem("full_name").Value;
            }
        }

        /// <summary>
        /// Get device information on extranet
        /// </summary>
        /// <param name="eqNr"></param>
        /// <param name="eqId"></param>
        /// <param name="calibrated_date"></param>
        /// <param name="valid_until"></param>
        public bool getDeviceExtraNetInfo(UInt32 eqNr, UInt32 eqId, ref DateTime calibrated_date, ref DateTime valid_until)
        {
            // Both dates default to today, so a false return still leaves usable but meaningless
            // dates in the ref parameters.
            calibrated_date = DateTime.Today;
            valid_until = DateTime.Today;

            if (m_Extranet != null)
            {
                // A zero equipment number skips the lookup and returns false.
                if (eqNr > 0)
                {
                    // Make a webservice call to get info related to the device.
                    ExtranetResponse _response = m_Extranet.LookupDevice((int)eqNr, Convert.ToString(eqId));

                    // check and process the response for the device
                    if (_response.status == ExtranetResponse.Status.OK)
                    {
                        SDTDeviceInfo _deviceInfo = (SDTDeviceInfo)((List<object>)_response.objects)[0];

                        // set the info object            
                        m_deviceInfo.p_EquipmentNr = _deviceInfo.p_EquipmentNr;
                        m_deviceInfo.p_PcbId = _deviceInfo.p_PcbId;
                        m_deviceInfo.p_PcbSerialId = _deviceInfo.p_PcbSerialId;
                        m_deviceInfo.p_ExtranetEquipmentId = _deviceInfo.p_ExtranetEquipmentId;
                        m_deviceInfo.p_DeviceType = _deviceInfo.p_DeviceType;
                        m_deviceInfo.p_ExtranetAssignedCompanyId = _deviceInfo.p_ExtranetAssignedCompanyId;

                        calibrated_date = _deviceInfo.p_CalibratedOn; // for saving the calibration result on extranet    
                        m_deviceInfo.p_CalibratedOn = calibrated_date;

                        valid_until = _deviceInfo.p_CalibrationDueDate;
                        m_deviceInfo.p_CalibrationDueDate = valid_until;
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Method to look up SinuTestob
        /// </summary>
        /// <param name="sinutest_id">The sinutest_id.</param>        
        public void LookupSinuTest(long sinutest_id, long firmwareVersion)
        {
            WebserviceInterface.Helpers.Result result = new WebserviceInterface.Helpers.Result();
            try
            {
                result = Extranet.LookupSinutestById(sinutest_id);
                if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.Success)
                {
                    // DeviceId -1 is the not-found marker checked by SinuTestIsCalibrated; it is
                    // set before each throw.
                    m_sinutest.DeviceId = -1; // sine test info not found on the extranet.
                    throw new Exception("Message: " + Convert.ToString(result.message) + ". Action log: " +
                                        String.Join(".. ", result.actions.ToArray()));
                }
                // Exactly one response document is expected; zero or several are both treated as
                // not registered.
                if (result.responses.Count != 1)
                {
                    m_sinutest.DeviceId = -1; // sine test info not found on the extranet.
                    throw new Exception("Sinutest lookup did not return any result! The Sinutest device seems not to be not registered. ");
                }

                XmlNode _commandNode = result.responses[0].SelectSingleNode("/response/output/data/sinutest");
                if (_commandNode == null)
                {
                    m_sinutest.DeviceId = -1; // sine test info not found on the extranet.
                    throw new Exception("Sinutest lookup did not return any result! The Sinutest device seems not to be not registered. ");
                }
                m_sinutest.DeviceId = Convert.ToInt32(_commandNode.Attributes.GetNamedItem("id").Value); // set this value
                m_sinutest.PcbId = Convert.ToInt32(_commandNode.Attributes.GetNamedItem("pcb_id").Value); // set this value
                m_sinutest.DeviceTypeDescription = _commandNode.Attributes.GetNamedItem("description").Value;
                m_sinutest.DeviceNo = Convert.ToInt32(_commandNode.Attributes.GetNamedItem("equipment_no").Value);
                m_sinutest.FirmwareVersion = Convert.ToString(firmwareVersion);
                // This XPath starts at the document root, so it finds the first matching node in
                // the whole response and not necessarily a child of this node.
                XmlNode lastCalibrationNode = _commandNode.SelectSingleNode("/response/output/data/sinutest/last_calibration");
                if (lastCalibrationNode != null)
                {
                    if (lastCalibrationNode.Attributes.GetNamedItem("start_date").Value != string.Empty)
                    {
                        m_sinutest.CalibratedOn = Convert.ToDateTime(lastCalibrationNode.Attributes.GetNamedItem("start_date").Value);
                    }
                    if (lastCalibrationNode.Attributes.GetNamedItem("end_date").Value != string.Empty)
                    {
                        m_sinutest.CalibratedTill = Convert.ToDateTime(lastCalibrationNode.Attributes.GetNamedItem("end_date").Value);
                    }
                    if (lastCalibrationNode.Attributes.GetNamedItem("multimeter_id").Value != string.Empty)
                    {
                        m_sinutest.CalibratedWith = Convert.ToInt32(lastCalibrationNode.Attributes.GetNamedItem("multimeter_id").Value);
                    }
                }

                // The multimeter fields are updated only when the node has a non-empty id, so an
                // earlier multimeter's values stay otherwise.
                XmlNode multimeterNode = _commandNode.SelectSingleNode("multimeter");
                if (multimeterNode != null && multimeterNode.Attributes.GetNamedItem("id").Value != string.Empty)
                {
                    m_MultimeterDevice.DeviceId = Convert.ToInt32(multimeterNode.Attributes.GetNamedItem("id").Value);
                    m_MultimeterDevice.DeviceTypeDescription = multimeterNode.Attributes.GetNamedItem("description").Value;
                    m_MultimeterDevice.DeviceNo = Convert.ToInt64(multimeterNode.Attributes.GetNamedItem("no").Value);

                    // Unlike the last calibration node, this node is not null-checked, so a
                    // response with a multimeter but no last_multimeter_calibration throws.
                    XmlNode lastMMValidationNode = _commandNode.SelectSingleNode("/response/output/data/sinutest/last_multimeter_calibration");
                    if (lastMMValidationNode.Attributes.GetNamedItem("start_date").Value != string.Empty)
                    {
                        m_MultimeterDevice.CalibratedOn = Convert.ToDateTime(lastMMValidationNode.Attributes.GetNamedItem("start_date").Value);
                    }
                    if (lastMMValidationNode.Attributes.GetNamedItem("end_date").Value != string.Empty)
                    {
                        m_MultimeterDevice.CalibratedTill = Convert.ToDateTime(lastMMValidationNode.Attributes.GetNamedItem("end_date").Value);
                    }
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Is concentrator calibrated or not
        /// </summary>
        /// <returns>Return true is calibrated or else return false.</returns>
        public bool Sdt280IsCalibrated()
        {
            // The due date must be strictly after today, so a device due today already counts as
            // not calibrated.
            return (m_deviceInfo.p_CalibrationDueDate > DateTime.Today);
        }

        /// <summary>
        /// Sinutest iis calibrated or not
        /// </summary>
        /// <returns>Return true is calibrated or else return false.</returns>
        public bool SinuTestIsCalibrated()
        {

            // Both conditions are needed: a not-found tester keeps whatever CalibratedTill it had
            // before.
            return (m_sinutest.DeviceId != -1 && m_sinutest.CalibratedTill > DateTime.Today);
        }

        /// <summary>
        /// Method to get sinutest calibrated until date
        /// </summary>
        public DateTime SinuTestCalibratedDate()
        {


            return m_sinutest.CalibratedTill;
        }

        /// <summary>
        /// Uploads the given report to extranet.
        /// </summary>
        /// <param name="sessionId">The session Id.</param>
        /// <param name="DocPath"> The Doc path.</param>
        public bool UploadReportToExtranet(int sessionId, String DocPath)
        {
            bool uploadStatus = false;
            try
            {
                // Session id -1 means no session, and the upload is skipped with a false return.
                if (sessionId != -1)
                {
                    WebserviceInterface.Helpers.Result result = m_Extranet.CreateDocument(DocPath, ExtranetProxy.DocumentType.DEVICE_SESSION_REPORT_SIGNED, sessionId, false);
                    if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.Success)
                    {
                        throw new Exception(result.message);
                    }
                    uploadStatus = true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return uploadStatus;
        }

        /// <summary>
        /// creates device functional test
        /// </summary>
        /// <param name="ft"></param>
        public void CreateDeviceCalibrationFunctionaltest(FunctionalTest ft)
        {
            try
            {
                WebserviceInterface.Helpers.Result result = Extranet.CreateReceiverCalibrationFunctionaltest(ft);
                if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.Success)
                {
                    throw new Exception(result.message);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Creates the device calibration on extranet.
        /// </summary>
        /// <param name="isCalibrated">if set to <c>true</c> [is calibrated].</param>
        /// <param name="functionalTestStatus">The functional test status.</param>
        /// <param name="vdrListValues">The vdr list.</param>
        /// <returns></returns>
        /// <exception cref="System.Exception">
        /// Device info is null. Device calibration can not be crated on extranet.
        /// or
        /// </exception>
        public CalibrationSession CreateDeviceCalibrationExtranet(bool isCalibrated, int functionalTestStatus, List<VerificationDataReceiver> vdrListValues)
        {
            try
            {
                // Set to -1 first so a failed create leaves the session marked as not stored,
                // which the report upload checks.
                m_CalibrationSession.p_id = -1; // init to -1
                if (m_deviceInfo != null)
                {
                    m_CalibrationSession.p_pcbId = (int)m_deviceInfo.p_PcbId;
                    m_CalibrationSession.p_deviceId = m_deviceInfo.p_ExtranetEquipmentId;
                    m_CalibrationSession.p_sinutestId = m_sinutest.DeviceId;

                    // Pre and post verification are always sent as passed, whatever the
                    // verification results are.
                    m_CalibrationSession.p_verificationPreStatus = (int)CalibrationSession.VerificationStatus.CALIBRATION_VERIFICATION_PASSED;
                    m_CalibrationSession.p_calibrationStatus = isCalibrated ? (int)CalibrationSession.CalibrationStatus.CALIBRATION_SUCCESSFUL : (int)CalibrationSession.CalibrationStatus.CALIBRATION_FAILED;
                    m_CalibrationSession.p_verificationPostStatus = (int)CalibrationSession.VerificationStatus.CALIBRATION_VERIFICATION_PASSED;
                    m_CalibrationSession.p_functionaltestStatus = functionalTestStatus;
                    m_CalibrationSession.p_active = true;
                    m_CalibrationSession.p_timestamp = DateTime.Now;


                    // Store results, if functional test, verification, calbiratio are performed and passed.
                    WebserviceInterface.Helpers.Result result = m_Extranet.CreateDeviceCalibration(m_CalibrationSession);
                    if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.Success)
                    {
                        throw new Exception(result.message);
                    }

                    m_CalibrationSession.p_id = result.newId;

                    // The verification rows are stored only after the portal returns a positive
                    // session id, and each row gets that id before it is sent.
                    if (m_CalibrationSession.p_id > 0)
                    {
                        // Rows are sent one by one, and the first failure throws, so the rows
                        // before it stay stored on the portal.
                        foreach (VerificationDataReceiver vdr in vdrListValues)
                        {
                            vdr.SessionId = m_CalibrationSession.p_id;
                            CreateDeviceCalibrationVerificationExtranet(vdr);
                        }
                    }
                    else
                    {
                        throw new Exception("Device calibration Id is not correct.");
                    }
                }
                else
                {
                    throw new Exception("Device info is null. Device calibration can not be crated on extranet.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return m_CalibrationSession;
        }

        /// <summary>
        /// Creates the device calibration verification on extranet.
        /// </summary>
        /// <returns></returns>
        private bool CreateDeviceCalibrationVerificationExtranet(VerificationDataReceiver vdr)
        {

            bool result = false;
            try
            {
                if (vdr.SessionId != -1)
                {
                    WebserviceInterface.Helpers.Result ires = m_Extranet.CreateReceiverCalibrationVerification(vdr);
                    if (ires.status != WebserviceInterface.Helpers.Result.ResultStatus.Success)
                    {
                        throw new Exception(ires.message);
                    }

                    vdr.Id = ires.newId;

                    if (vdr.Id > 0)
                    {
                        result = true;
                    }
                    else
                    {
                        throw new Exception("Device calibration verification Id is not correct.");
                    }
                }
            }
            catch (Exception ex)
            {
                result = false;
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// Creates the calibration key.
        /// </summary>
        /// <param name="_startDate">The start date.</param>
        /// <param name="_endDate">The end date.</param>
        public void CreateCalibrationKey(DateTime _startDate, DateTime _endDate, string poNo, string orderComment)
        {
            try
            {
                // create key (sinuTest link)
                // It this functionality is taken from the Calibration MMI app.
                // path to this donwload file should not be specified to calling application.

                WebserviceInterface.Helpers.Result result = m_Extranet.CreateKey(m_deviceInfo.p_EquipmentNr, m_deviceInfo.p_PcbNr, ExtranetProxy.KeyType.SINUTEST_INTERFACE_UNLOCK_CODE,
                                                                                 _startDate, _endDate, poNo, orderComment);

                // Exactly one key file must come back; zero or several throw with the portal
                // message and action log.
                if (result.files.Count != 1)
                {
                    throw new Exception("No (or more than one) file returned by SDT Extranet. Message: " + result.message + ". Action log: " + String.Join(".. ", result.actions.ToArray()));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Uploads the report to extranet for the specified device id of current session.
        /// </summary>
        /// <param name="reportDocPath">The report doc path.</param>
        public bool UploadReportToExtranet(String reportDocPath)
        {
            bool uploadStatus = false;
            try
            {
                // When no session was stored (id -1) the method returns false without uploading
                // anything.
                if (m_CalibrationSession.p_id != -1)
                {
                    WebserviceInterface.Helpers.Result result = m_Extranet.CreateDocument(reportDocPath, ExtranetProxy.DocumentType.DEVICE_SESSION_REPORT_SIGNED, m_CalibrationSession.p_id, false);
                    if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.Success)
                    {
                        throw new Exception(result.message);
                    }
                    // A successful upload sets the result to true, so false comes back when
                    // the upload was skipped.
                    uploadStatus = true;
                }
            }
            catch (Exception ex)
            {
                uploadStatus = false;
                throw ex;
            }

            return uploadStatus;
        }

        /// <summary>
        /// Goto the extranet URL, open the contact info.
        /// </summary>
        /// <returns></returns> 
        public bool GoToContactURL()
        {
            try
            {

                string urlAddress = m_Extranet.GetContactUrl(m_operator.Id);
                // An empty URL leaves the browser closed and returns false; any exception is
                // swallowed and also gives false.
                if (urlAddress != string.Empty)
                {
                    XdgOpen.ShellOpen.Start(urlAddress);

                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Gets the device URL.
        /// </summary>
        /// <returns></returns>
        public string GetDeviceUrl()
        {
            try
            {
                return m_Extranet.GetDeviceUrl(m_deviceInfo.p_ExtranetEquipmentId);

            }
            catch (Exception)
            {
            }
            // Any failure while building the URL yields an empty string.
            return "";
        }

        /// <summary>
        /// Sends the mail.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public WebserviceInterface.Helpers.Result SendMail(MailMessage message)
        {
            return m_Extranet.SendMail(message);
        }

        /// <summary>
        /// Goto the extranet URL, open the device info.
        /// </summary>
        /// <returns></returns> 
        public bool GoToDeviceURL()
        {
            try
            {
                string urlAddress = m_Extranet.GetDeviceUrl(m_deviceInfo.p_ExtranetEquipmentId);
                if (urlAddress != string.Empty)
                {
                    XdgOpen.ShellOpen.Start(urlAddress);

                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Creates an update request for the device on the extranet.
        /// </summary>
        /// <param name="device_pack_version">The device package version.</param>
        /// <param name="_environment">The environment.</param>
        /// <param name="_forceUpdate">Whether the update is forced.</param>
        /// <param name="deviceToUpdate">The device to update.</param>
        /// <returns></returns>
        public UpdateRequestResponse CreateDeviceUpdateRequest(int device_pack_version, GARRALIA.SharedClasses.Enums.ExtranetEnvironment _environment, bool _forceUpdate, SDT340DeviceInfo deviceToUpdate)
        {
            int parse_version = 0;
            SDT280Communication _sdtcomm = new SDT280Communication();

            // get the version from the device, but first we need to remove the majo, minor and build.
            if (deviceToUpdate.p_FirmwareVersionAsString.Contains("."))
            {
                // Version requires at least major and minor, so a string such as "5." throws here.
                Version version1 = new Version(deviceToUpdate.p_FirmwareVersionAsString);
                string version = String.Format("{0}{1}{2}", version1.Major, version1.Minor, version1.Build);
                m_deviceInfo.p_FirmwareVersionNo = Convert.ToInt32(version);
            }
            else
            {
                // Text without dots is taken as a plain number, and anything unparsable becomes 0.
                m_deviceInfo.p_FirmwareVersionNo = int.TryParse(deviceToUpdate.p_FirmwareVersionAsString, out parse_version) ? parse_version : 0;
            }

            // update the package version no
            Version ver = new Version(deviceToUpdate.p_UpdatePackageVersionAsString);
            string ver_num = String.Format("{0}{1}{2}", ver.Major, ver.Minor, ver.Build);
            m_deviceInfo.p_UpdatePackageVersionNo = Convert.ToInt32(ver_num);

            m_deviceInfo.p_KernelVersionNo = deviceToUpdate.p_KernelVersionNo;
            m_deviceInfo.p_FpgaVersionNo = deviceToUpdate.p_FpgaVersionNo;
            m_deviceInfo.p_UbootVersionNo = deviceToUpdate.p_UbootVersionNo;
            m_deviceInfo.p_DeviceAppsVersionNo = _sdtcomm.GetSDT340AppsInfoToJSONString(deviceToUpdate);
            // update request
            HardwareUpdateRequest _updateRequest = new HardwareUpdateRequest();

            // get current app version and store in request
            int appVersion = SDT.SharedClasses.Helpers.General.GetAppVersion(null);

            // The license object is created for its effect on the static LicenseLogic values read
            // below; the instance itself is not used again.
            LicenseLogic licenseLogic = new LicenseLogic(m_CustomLicenseFilePath, Enums.SoftwareCode.SDT270COMM);

            // requesting soft info   
            _updateRequest.environment = _environment;
            _updateRequest.forceUpdate = _forceUpdate;

            GARRALIA.SharedClasses.Enums.SoftwareCode softwareCode = Properties.MimeLia.Default.App_SoftwareCode;
            _updateRequest.requestingSoftwareInfo.softwareCode = softwareCode;
            _updateRequest.requestingSoftwareInfo.versionNo = appVersion; // application version number
            _updateRequest.requestingSoftwareInfo.serialNo = LicenseLogic.p_Serial;
            // Convert.ToInt64 throws on a non-numeric license number, and a null value gives 0.
            _updateRequest.requestingSoftwareInfo.licenseNo = Convert.ToInt64(LicenseLogic.p_UpdateLicenceNumber);

            _updateRequest.updatingSoftwareInfo.softwareCode = softwareCode;
            _updateRequest.updatingSoftwareInfo.versionNo = 5;

            // The request carries the shared device info, including the version numbers changed
            // above, so those changes remain after this call.
            _updateRequest.deviceInfo = m_deviceInfo; // device info

            ExtranetResponse responseHw = Extranet.CreateUpdateRequest(_updateRequest);

            if (responseHw.status != ExtranetResponse.Status.OK)
            {
                throw new Exception(responseHw.message);
            }

            // The first object of an OK response is used as the update answer; an empty list
            // throws.
            UpdateRequestResponse updateResponse = (UpdateRequestResponse)((List<object>)responseHw.objects)[0];

            return updateResponse;
        }

        /// <summary>
        /// Checks for an update on the staging environment; the package version is joined as in
        /// CreateDeviceUpdateRequest, e.g. "2.0.5" becomes 205.
        /// </summary>
        public UpdateRequestResponse CheckDeviceUpdate(SDT340DeviceInfo deviceToUpdate, bool force_update)
        {
            Version ver = new Version(deviceToUpdate.p_UpdatePackageVersionAsString);
            string ver_num = String.Format("{0}{1}{2}", ver.Major, ver.Minor, ver.Build);
            // The parsed package number is handed over as device_pack_version, but
            // CreateDeviceUpdateRequest computes the package number again from the device info.
            return CreateDeviceUpdateRequest(int.Parse(ver_num), GARRALIA.SharedClasses.Enums.ExtranetEnvironment.Staging, force_update, deviceToUpdate);
        }

        /// <summary>
        /// Always returns true and does not download anything.
        /// </summary>
        public bool DownloadLastPackgeUpdate(string local_fileName)
        {
            return true;
        }
        #endregion



    }
}
