/*
 * Reads a connected calibrator's record against the company Extranet and brings the two into line,
 * all on shared form fields. LookupDevice drives one pass: LookupThirdPartyDeviceInfo fills
 * m_ThirdPartyDeviceInfoExtranet and m_deviceRegistered and copies Extranet fields into
 * m_thirdPartyDeviceInfo. CreateCalibration and CheckFirmwareUpdate then compare the device's own
 * calibration date and firmware number with the Extranet copy, and the lookup runs again if either
 * one triggered a change. A calibration is posted with the certificate PDF that DownloadReport
 * fetched over FTP into m_calibReportPath. Control enabling is marshalled to the UI thread because
 * these steps run off it.
 */
using MidaTro;
using Infragistics.Win.Misc;
using Newtonsoft.Json;
using SDT;
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Helpers;
using SharedFormsClasses;
using SharedFormsClasses.Controls;
using SingletonLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;
using WebserviceInterface;
using WebserviceInterface.Helpers;
using static SyviVel.Properties.SyviVel;
using static SingletonLogger.Logger.TextBoxLogger;
using static SharedFormsClasses.Style.Colors;

namespace SyviVel
{
    public partial class SyviVelForm : Form
    { 
        /// <summary>
        /// Lists the equipment's certificate folder over FTP, picks the newest certificate by the
        /// yymmdd date in its file name and saves it into m_midatroReportFolder. Returns true only
        /// when a file was copied; a listing or download error, or a folder with no matching names,
        /// is logged as a warning and gives false.
        /// </summary>
        public async Task<bool> DownloadReport(string eqNo)
        {
            // Stays false on every path except a finished download.
            bool success = false;

            string ftpUrl = Default.Report_FtpUrl;

            // Trimmed so stray spaces from the input box don't end up in the FTP path or in the
            // rebuilt file name.
            string equipmentNumber = eqNo.Trim();

            // Construct the path to the directory containing the reports
            string reportDirectory = ftpUrl + "/QualityCalibrationCertificate/" + equipmentNumber + "/";

            string username = "<FTP_USERNAME>";
            string password = "<FTP_PASSWORD>";
            try
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Accessing the certificate downloading directory: " + reportDirectory, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.DEBUG), false, true);
                
                // First request: a name-only listing of the certificate directory; the download
                // below is a second, separate request on the same credentials.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(reportDirectory));
                request.Credentials = new NetworkCredential(username, password);
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();
                StreamReader reader = new StreamReader(responseStream);
                string files = reader.ReadToEnd();
                reader.Close();
                responseStream.Close();
                response.Close();

                // The listing holds one entry per line, separated by CRLF; blank entries are
                // dropped so a trailing line break adds no file.
                List<string> fileNames = files.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).ToList();

                Console.WriteLine(files);

                // Initialize variables to keep track of the earliest and latest dates
                DateTime earliestDate = DateTime.MaxValue;
                DateTime latestDate = DateTime.MinValue;
                string strLatestDate = string.Empty;
                bool containsReports = false;

                // Loop through each file name in the directory
                for (int i = 0; i < fileNames.Count; i++)
                {
                    // Split the file name based on the "_" character
                    string[] fileNameParts = fileNames[i].Split(new string[] { "_" }, StringSplitOptions.None);

                    // Check if the file name has at least three parts
                    if (fileNameParts.Length > 2)
                    {
                        // The third part holds the date in the format "yymmdd.pdf"
                        containsReports = true;
                        // Drops the last four characters, the ".pdf" extension, leaving six digits
                        // that CreateDateTimeFromString reads as yy, MM and dd. A third part
                        // shorter than four characters makes Substring throw, which the outer
                        // catch turns into a false result.
                        string currentDate = fileNameParts[2].Substring(0, fileNameParts[2].Length - 4);
                        DateTime numericDate = CreateDateTimeFromString(currentDate);

                        // Check if the current date is earlier than the earliest date found so far
                        if (numericDate < earliestDate)
                        {
                            earliestDate = numericDate;
                        }
                        // latestDate holds the greatest date seen so far. It starts at
                        // DateTime.MinValue, so the first parsed file always replaces it, and the
                        // newest certificate is the one downloaded.
                        if (numericDate > latestDate)
                        {
                            latestDate = numericDate;
                        }
                        // Both are rewritten after each parsed name from latestDate, so when the
                        // loop ends they hold the greatest date found. p_CalibratedOn on the
                        // shared device info is the value CreateCalibration later compares with
                        // the Extranet date.
                        strLatestDate = latestDate.ToString("yy-MM-dd");
                        m_thirdPartyDeviceInfo.p_CalibratedOn = latestDate;
                    }
                }

                // Set by any name with three or more underscore-separated parts, whether or not it
                // is a certificate.
                if (containsReports)
                {
                    // Construct the file name with the latest date and download the report
                    string latestReportFileName = "Certificate_" + equipmentNumber + "_" + strLatestDate.Replace("-", "") + ".pdf";
                    FtpWebRequest downloadRequest = (FtpWebRequest)WebRequest.Create(new Uri(reportDirectory + latestReportFileName));
                    downloadRequest.Credentials = new NetworkCredential(username, password);
                    downloadRequest.Method = WebRequestMethods.Ftp.DownloadFile;
                    downloadRequest.UseBinary = true;
                    FtpWebResponse responseDownload = (FtpWebResponse)downloadRequest.GetResponse();
                    Stream ftpStreamDownload = responseDownload.GetResponseStream();

                    // m_calibReportPath is the file UploadReportToExtranet later attaches to a new
                    // calibration session.
                    m_calibReportPath = Path.Combine(m_midatroReportFolder, latestReportFileName);
                    using (FileStream writer = new FileStream(m_calibReportPath, FileMode.OpenOrCreate))
                    {
                        await ftpStreamDownload.CopyToAsync(writer);
                    }
                    // Set only after the whole stream has been copied into the local file.
                    success = true;
                    ftpStreamDownload.Close();
                    responseDownload.Close();
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Calibration report seems not existing.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                    success = false;
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "An error has occurred: " + ex.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                success = false;
            }

            return success;
        }

        /// <summary>
        /// Creates a DateTime object from a string containing a date in the format "YYMMDD".
        /// </summary>
        /// <param name="date">The string containing the date.</param>
        /// <returns>A DateTime object representing the date.</returns>
        private DateTime CreateDateTimeFromString(string date)
        {
            // Extract the year, month, and day portions of the date string.
            string yearString = date.Substring(0, 2);
            // Takes characters 0-1, 2-3 and 4-5, so the string must be at least six characters
            // long or Substring throws.
            string monthString = date.Substring(2, 2);
            string dayString = date.Substring(4, 2);

            // Convert the day, month, and year strings to integers.
            int year, month, day;
            string errorMsgs = string.Empty;
            if (!Int32.TryParse(yearString, out year))
            {
                errorMsgs += "Int32.TryParse could not parse " + yearString + " to an int.\n";
            }

            if (!Int32.TryParse(monthString, out month))
            {
                errorMsgs += "Int32.TryParse could not parse " + monthString + " to an int.\n";
            }

            bool success = Int32.TryParse(dayString, out day);
            if (!success)
            {
                errorMsgs += "Int32.TryParse could not parse " + dayString + " to an int.\n";
            }
            if (!success)
            {
                throw new Exception(errorMsgs);
            }

            // Create a new DateTime object from the integers, assuming the year is in the 2000s century.
            return new DateTime(2000 + year, month, day);
        }

        /// <summary>
        /// Keeps only digits and dots, then removes the dots, so "v1.2.3" becomes "123" and gives
        /// 123. Text with no digits, or more digits than an int holds, fails to parse and throws.
        /// </summary>
        public int ParseFirmwareVersionToInt(string firmwareVersion)
        {
            string strFirmwareVersion = Regex.Replace(firmwareVersion, @"[^0-9.]", "").Replace(".", "");
            int intfirmwareVersion;
            if (!Int32.TryParse(strFirmwareVersion, out intfirmwareVersion))
            {
                intfirmwareVersion = 0;
                throw new Exception("The version of firmware is not retrieved correctly.");
            }

            return intfirmwareVersion;
        }

        /// <summary>
        /// Maps the three known CRY models to their device types; any other model gives UNKNOWN.
        /// </summary>
        private Enums.DeviceType DetermineDeviceType(CRYDeviceType deviceType)
        {
            Enums.DeviceType sdtDeviceType = Enums.DeviceType.UNKNOWN;
            if (CRYDeviceType.CRY2620 == deviceType)
            {
                sdtDeviceType = Enums.DeviceType.MIDATRO_22_0_NTAS_7_ARC;
            }
            else if (CRYDeviceType.CRY2623 == deviceType)
            {
                sdtDeviceType = Enums.DeviceType.MIDATRO_23_ARC;
            }
            else if (CRYDeviceType.CRY2624 == deviceType)
            {
                sdtDeviceType = Enums.DeviceType.MIDATRO_24_ARC;
            }

            return sdtDeviceType;
        }

        /// <summary>
        /// Reads the batch year from the first two characters of the equipment number, so "21..."
        /// gives 21.
        /// </summary>
        private int GetBatchYearFromEquipmentNumber(string equipmentNumber)
        {
            int batchYear = 0;
            try
            {
                // A number shorter than two characters or with non-digits here throws, and the
                // catch uses the current two-digit year instead.
                batchYear = System.Convert.ToInt32(equipmentNumber.Substring(0, 2));
            }
            catch
            {
                //Due to the batch problem for MIDATRO calibrators, set the batch year with the device registration year.
                batchYear = System.Convert.ToInt32(DateTime.Now.ToString("yy"));
            }
            return batchYear;
        }

        /// <summary>
        /// The third character of the equipment number is read as one hex digit, so '1'-'9' give
        /// months 1-9 and 'A', 'B', 'C' give 10, 11, 12. A non-hex character or a number shorter
        /// than three characters throws to the caller.
        /// </summary>
        private int GetBatchMonthFromEquipmentNumber(string equipmentNumber)
        {
            return int.Parse(equipmentNumber.Substring(2, 1), System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// Puts the status display back to "not connected" and re-enables the controls, so the user
        /// can try again from the connect button, which gets focus.
        /// </summary>
        private void ConnectionFailed()
        {
            labelDeviceConnectedStatus.Text = DEVICE_NOT_CONNECTED_TEXT;
            pbDeviceConnectedStatus.Image = Properties.Resources.status_unchecked;
            EnableButtons(true);
            EnablePanels(true);

            this.ActiveControl = btnConnect;
        }

        /// <summary>
        /// Runs one whole lookup with the device-info controls locked and a wait cursor showing,
        /// then unlocks them and removes the connection thread from m_listThreads. LoadUserSettings
        /// has to come first because InitDeviceInfo shows those saved values for unregistered
        /// devices.
        /// </summary>
        private void LookupDevice()
        {
            EnabledControlsGroupBox(false);
            SafeThread.SetCursor(this, Cursors.WaitCursor);
            LoadUserSettings();
            LookupInfoAndUpdate();
            SetLockComponents(true);
            SharedMethods.RemoveThread(m_connectionThread, ref m_listThreads);
        }

        /// <summary>
        /// The first lookup has to run before the two checks, since both read m_deviceRegistered
        /// and m_ThirdPartyDeviceInfoExtranet, which it sets.
        /// </summary>
        private void LookupInfoAndUpdate()
        {
            LookupThirdPartyDeviceInfo();

            bool calibCreated = CreateCalibration();
            bool fwUpdateNeeded = CheckFirmwareUpdate();
            if (fwUpdateNeeded)
            {
                CreateDeviceUpdateRequest(m_thirdPartyDeviceInfo);
            }
            // Both flags are already computed, so the non-short-circuit | only decides whether to
            // refetch. The second lookup reloads the Extranet record after a new calibration or
            // update request, so the screen shows the stored state.
            if (calibCreated | fwUpdateNeeded)
            {
                LookupThirdPartyDeviceInfo();
            }

            // Form controls are filled through SafeThread on the UI thread, and m_formIsClosed is
            // passed to the helper.
            SafeThread.InvokeMethod(this, () => InitDeviceInfo(), m_formIsClosed);
        }

        private bool CheckFirmwareUpdate() 
        {
            // True only for a registered device whose own firmware number is greater than the
            // Extranet's. The lookup doesn't copy the firmware number into m_thirdPartyDeviceInfo,
            // so the two values stay separate.
            return m_deviceRegistered && (m_thirdPartyDeviceInfo.p_FirmwareVersionNo > m_ThirdPartyDeviceInfoExtranet.p_FirmwareVersionNo);
        }
        /// <summary>
        /// true restores the normal cursor and enables the group box, buttons and panels; false
        /// shows the wait cursor and disables them.
        /// </summary>
        private void SetLockComponents(bool enable)
        {
            if (enable)
            {
                SafeThread.SetCursor(this, Cursors.Default);
            } 
            else 
            {
                SafeThread.SetCursor(this, Cursors.WaitCursor);
            }
            EnabledControlsGroupBox(enable);
            EnableButtons(enable);
            EnablePanels(enable);
        }

        private void EnabledControlsGroupBox(bool enable)
        {
            // Each child control is enabled or disabled on its own through SafeThread, so the call
            // works from a worker thread.
            foreach (var item in ultraGroupBoxDeviceInfo.Controls)
            {
                SharedFormsClasses.Controls.SafeThread.SetEnability((Control)item, enable);
            }
        }

        private void InitDeviceInfo()
        {
            tbTPEqNo.Text = m_thirdPartyDeviceInfo.p_ThirdPartyEquipmentNr;
            tbPcbSerialId.Text = m_thirdPartyDeviceInfo.p_PcbSerialId;
            tbIssue.Text = m_thirdPartyDeviceInfo.p_PcbIssue.ToString();
            tbBatchNo.Text = m_thirdPartyDeviceInfo.p_BatchNr.ToString();
            tbBatchMonth.Text = m_thirdPartyDeviceInfo.p_BatchMonth.ToString();
            tbBatchYear.Text = m_thirdPartyDeviceInfo.p_BatchYear.ToString();
            tbDeviceType.Text = Enums.DeviceTypeInfo.GetDeviceTypeName(m_thirdPartyDeviceInfo.p_ThirdPartyDeviceType);
            tbFirmware.Text = m_midatroFirmwareVersion;
            tbDeviceComment.Text = m_thirdPartyDeviceInfo.p_EquipmentComment;
            // A p_CalibratedOn of 0001-01-01, the default DateTime value, means no calibration
            // date is known, so the box is left empty.
            if (m_thirdPartyDeviceInfo.p_CalibratedOn == null || (m_thirdPartyDeviceInfo.p_CalibratedOn.Year == 1 && m_thirdPartyDeviceInfo.p_CalibratedOn.Month == 1 && m_thirdPartyDeviceInfo.p_CalibratedOn.Day == 1))
            {
                tbDeviceCalibDate.Text = String.Empty;
            }
            else
            {
                tbDeviceCalibDate.Text = m_thirdPartyDeviceInfo.p_CalibratedOn.ToString("yyyy-MM-dd");
            }

            // Colours are reset on every call so highlighting from an earlier unregistered device
            // doesn't carry over.
            tbAssignedCompanyID.BackColor = System.Drawing.Color.White;
            tbDealerPoNo.BackColor = System.Drawing.Color.White;
            tbSDTOrderNo.BackColor = System.Drawing.Color.White;
            cbDemo.BackColor = SystemColors.Control;
            tbDeviceComment.BackColor = System.Drawing.Color.White;

            labelDeviceInfoText.Text = string.Empty;
            labelDeviceInfoText.ForeColor = System.Drawing.Color.Black;
            // For a registered device the assignment fields come from the Extranet record and each
            // gets the "from Extranet" label.
            if (m_deviceRegistered)
            {
                tbAssignedCompanyID.Text = m_thirdPartyDeviceInfo.p_ExtranetAssignedCompanyId.ToString();
                tbDealerPoNo.Text = m_thirdPartyDeviceInfo.p_PoNo;
                tbSDTOrderNo.Text = m_thirdPartyDeviceInfo.p_SDTPoNo <= 0 ? tbSDTOrderNo.Text = String.Empty : m_thirdPartyDeviceInfo.p_SDTPoNo.ToString();
                cbDemo.Checked = m_thirdPartyDeviceInfo.p_Demo;

                labelAssignInfo.Text = DEVICE_INFO_FROM_EXTRANET;
                labelDealerPoNoInfo.Text = DEVICE_INFO_FROM_EXTRANET;
                labelSDTPoInfo.Text = DEVICE_INFO_FROM_EXTRANET;
                labelDemoInfo.Text = DEVICE_INFO_FROM_EXTRANET;
                labelDeviceCommentInfo.Text = DEVICE_INFO_FROM_EXTRANET;
            }
            else
            {
                // For an unregistered device the fields show the values saved from the last
                // session. A company ID or order number of zero or below leaves that box's current
                // text unchanged.
                if (m_tmpInputAssignCompanyId > 0)
                {
                    tbAssignedCompanyID.Text = m_tmpInputAssignCompanyId.ToString();
                }
                if (m_tmpInputSDTOrderNo > 0)
                {
                    tbSDTOrderNo.Text = m_tmpInputSDTOrderNo.ToString();
                }
                tbDealerPoNo.Text = m_tmpInputPOno;
                cbDemo.Checked = m_tmpCbDemo;


                labelAssignInfo.Text = String.Empty;
                labelDealerPoNoInfo.Text = String.Empty;
                labelSDTPoInfo.Text = String.Empty;
                labelDemoInfo.Text = String.Empty;
                labelDeviceCommentInfo.Text = String.Empty;

                labelDeviceInfoText.Text = String.Empty;
                // Only users who can save see the orange marking that flags these values as
                // carried over from earlier input.
                if (UserCanSave())
                {
                    labelDeviceInfoText.Text = DEVICE_INFO_FROM_PREVIOUS_VALUE;
                    tbAssignedCompanyID.BackColor = ORANGE_GENERAL;
                    tbDealerPoNo.BackColor = ORANGE_GENERAL;
                    tbSDTOrderNo.BackColor = ORANGE_GENERAL;
                    cbDemo.BackColor = ORANGE_GENERAL;
                    labelDeviceInfoText.ForeColor = ORANGE_GENERAL;
                }
            }
        }

        /// <summary>
        /// When called off the UI thread the call is marshalled back: Invoke waits for it to finish
        /// when m_formIsClosed is set, and BeginInvoke queues it without waiting otherwise.
        /// </summary>
        private void EnableButtons(bool enable)
        {
            if (InvokeRequired)
            {
                if (m_formIsClosed)
                {
                    this.Invoke(new MethodInvoker(delegate { EnableButtons(enable); }));
                }
                else
                {
                    this.BeginInvoke(new MethodInvoker(delegate { EnableButtons(enable); }));
                }
            }
            else
            {
                btnDisconnect.Enabled = enable;
                btnRefreshDeviceInfo.Enabled = enable;
                btnRefreshAssignmentInfo.Enabled = enable;
                lnkExtranetDevice.Enabled = enable;
                lnkExtranetCompanies.Enabled = enable;
            }
        }

        /// <summary>
        /// Uses the same marshalling as EnableButtons. Users who cannot save always get a disabled
        /// device-info group box, whatever status is passed.
        /// </summary>
        private void EnablePanels(bool status)
        {
            if (InvokeRequired)
            {
                if (m_formIsClosed)
                {
                    this.Invoke(new MethodInvoker(delegate { EnablePanels(status); }));
                }
                else
                {
                    this.BeginInvoke(new MethodInvoker(delegate { EnablePanels(status); }));
                }
            }
            else
            {
                ultraPanelTop.Enabled = status;
                if (UserCanSave())
                {
                    ultraGroupBoxDeviceInfo.Enabled = status;
                }
                else
                {
                    ultraGroupBoxDeviceInfo.Enabled = false;
                }
                ultraGroupBoxExtranetDeviceInfo.Enabled = status;
                ultraGroupBoxAssignedTo.Enabled = status;
                ultraGroupBoxStatus.Enabled = status;
            }
        }

        /// <summary>
        /// Copies the persisted input values into the m_tmp fields that InitDeviceInfo shows for
        /// unregistered devices.
        /// </summary>
        private void LoadUserSettings()
        {
            m_tmpInputEqNo = Default.Input_EqNo;
            m_tmpInputAssignCompanyId = Default.Input_AssignedCompanyID;
            m_tmpInputPOno = Default.Input_PONo;
            m_tmpInputSDTOrderNo = Default.Input_SDTOrderNo;
            m_tmpCbDemo = Default.CheckBox_Demo;
            m_tmpInputDeviceComment = Default.Input_DeviceComment;
        }
        
        /// <summary>
        /// Persists the splitter position and the current inputs for the next session. An empty
        /// equipment number is saved as "0", and an empty or invalid order number is saved as 0.
        /// </summary>
        private void SaveUserSettings()
        {
            Default.Size_LogPanel = splitContainer1.SplitterDistance;
            if (tbTPEqNo.Text != string.Empty)
            {
                Default.Input_EqNo = tbTPEqNo.Text;
            }
            else
            {
                Default.Input_EqNo = "0";
            }
            if (tbAssignedCompanyID.Text != string.Empty && Int16.TryParse(tbAssignedCompanyID.Text, out short companyId))
            {
                // Text that is not numeric or lies outside -32768..32767 is saved as an empty
                // field is.
                Default.Input_AssignedCompanyID = companyId;
            }
            else
            {
                // An empty or unparsable company ID is saved as 1.
                Default.Input_AssignedCompanyID = 1;
            }
            if (tbSDTOrderNo.Text != string.Empty && Int32.TryParse(tbSDTOrderNo.Text, out int orderNo))
            {
                Default.Input_SDTOrderNo = orderNo;
            }
            else
            {
                Default.Input_SDTOrderNo = 0;
            }
            Default.Input_PONo = tbDealerPoNo.Text;
            Default.CheckBox_Demo = cbDemo.Checked;
            Default.Input_DeviceComment = tbDeviceComment.Text;
            // Until Save is called the values live only in memory.
            Default.Save();
        }

        /// <summary>
        /// With the default -1 the record is looked up by the device's equipment number; a
        /// non-negative _deviceId looks it up by Extranet ID instead.
        /// </summary>
        private void LookupThirdPartyDeviceInfo(int _deviceId = -1)
        {
            // Cleared first, so any failure below leaves the device unregistered; it becomes true
            // only after every field copy succeeds.
            m_deviceRegistered = false;

            if (m_thirdPartyDeviceInfo != null)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Lookup third party device info in Extranet...", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.DEBUG), false, true);
                try
                {
                    if (_deviceId < 0)
                    {
                        m_deviceInfoExtranetResponse = m_extranet.LookupThirdPartyDevice(m_thirdPartyDeviceInfo.p_ThirdPartyEquipmentNr);
                    }
                    else
                    {
                        m_deviceInfoExtranetResponse = m_extranet.LookupThirdPartyDevice(_deviceId);
                    }

                    // A non-OK status becomes an exception carrying the service message and its
                    // action log, and is handled by the outer catch.
                    if (m_deviceInfoExtranetResponse.status != ExtranetResponse.Status.OK)
                    {
                        throw new Exception("Unexpected error at SDT Extranet request: " + m_deviceInfoExtranetResponse.message + ". Action log: " + string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()));
                    }

                    if (m_ThirdPartyDeviceInfoExtranet == null)
                    {
                        m_ThirdPartyDeviceInfoExtranet = new ThirdPartyDeviceInfo();
                    }
                    // The record is the first entry of the response's object list; an empty list
                    // throws and ends in the outer catch.
                    m_ThirdPartyDeviceInfoExtranet = (ThirdPartyDeviceInfo)((List<object>)m_deviceInfoExtranetResponse.objects)[0];
                    SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()), SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.DEBUG), false, true);
                    SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Retrieving Third Party Device info with Equipment No : " + m_ThirdPartyDeviceInfoExtranet.p_ThirdPartyEquipmentNr + " on the Extranet", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.DEBUG), false, true);


                    try
                    {
                        // Only Extranet-side fields are copied. The device's own firmware number
                        // and calibration date are left as they are, so CheckFirmwareUpdate and
                        // CreateCalibration can compare them with the Extranet values.
                        m_thirdPartyDeviceInfo.p_ExtranetEquipmentId = m_ThirdPartyDeviceInfoExtranet.p_ExtranetEquipmentId;
                        m_thirdPartyDeviceInfo.p_ThirdPartyDeviceType = m_ThirdPartyDeviceInfoExtranet.p_ThirdPartyDeviceType;
                        m_thirdPartyDeviceInfo.p_PcbIssue = m_ThirdPartyDeviceInfoExtranet.p_PcbIssue;
                        m_thirdPartyDeviceInfo.p_BatchNr = m_ThirdPartyDeviceInfoExtranet.p_BatchNr;
                        m_thirdPartyDeviceInfo.p_ExtranetAssignedCompanyId = m_ThirdPartyDeviceInfoExtranet.p_ExtranetAssignedCompanyId;
                        m_thirdPartyDeviceInfo.p_EquipmentComment = m_ThirdPartyDeviceInfoExtranet.p_EquipmentComment;
                        m_thirdPartyDeviceInfo.p_PoNo = m_ThirdPartyDeviceInfoExtranet.p_PoNo;
                        m_thirdPartyDeviceInfo.p_SDTPoNo = m_ThirdPartyDeviceInfoExtranet.p_SDTPoNo;
                        m_thirdPartyDeviceInfo.p_Demo = m_ThirdPartyDeviceInfoExtranet.p_Demo;
                        m_deviceRegistered = true;

                        SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Third Party Device info retrieved from SDT Extranet", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);


                        SafeThread.InvokeMethod(this, () => PopulateExtranetInfo(), m_formIsClosed);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Unexpected error at SDT Extranet response: " + ex.Message + ". Action log: " + string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()));
                    }
                }
                catch (Exception ex)
                {
                    // Any lookup or copy error is logged as a warning and the Extranet panel is
                    // cleared, with m_deviceRegistered still false.
                    SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Problem detected while looking up third party device info on SDT Extranet: " + ex.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                    ClearExtranetInfo();
                }

                // An empty equipment number means the device has no number yet, so the user is
                // told to register it or scan again.
                if (m_thirdPartyDeviceInfo.p_ThirdPartyEquipmentNr == string.Empty)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "No actions allowed before device has been registered!", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                    SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "If you are sure that your device is already registered, please run a scan again", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
                    return;
                }
            }
            else
            {
                // Reached only when m_thirdPartyDeviceInfo is null, so the ?. yields null and the
                // message ends with no number.
                SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Lookup third party device info in Extranet is skipped. Third Party Device info with Equipment No : " + m_thirdPartyDeviceInfo?.p_ThirdPartyEquipmentNr, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
            }
        }

        /// <summary>
        /// Posts a calibration only for a registered device whose own calibration day is later than
        /// the Extranet's; times of day are ignored. Returns true once posting was attempted, which
        /// makes the caller refetch.
        /// </summary>
        private bool CreateCalibration()
        {
            bool calibCreated = false;
            if (m_deviceRegistered && m_ThirdPartyDeviceInfoExtranet != null)
            {
                if (m_ThirdPartyDeviceInfoExtranet.p_CalibratedOn.Date < m_thirdPartyDeviceInfo.p_CalibratedOn.Date)
                {
                    CreateDeviceCalibrationExtranet(m_thirdPartyDeviceInfo.p_CalibratedOn, null);
                    calibCreated = true;
                }
            }
            return calibCreated;
        }

        /// <summary>
        /// Builds an active session with OK status for the device's Extranet ID, stamped with the
        /// current time, and posts it. Any error, including a null device info, ends here as a
        /// warning in the log and is not passed to the caller.
        /// </summary>
        private void CreateDeviceCalibrationExtranet(DateTime _startDate, DateTime? _endDate)
        {
            try
            {
                if (m_thirdPartyDeviceInfo != null)
                {
                    WebserviceInterface.Helpers.Result updateSuccess;
                    CalibrationSession calibrationSession = new CalibrationSession();
                    calibrationSession.p_deviceId = m_thirdPartyDeviceInfo.p_ExtranetEquipmentId;
                    calibrationSession.p_calibrationStatus = (int)Enums.CalibrationStatus.OK;
                    calibrationSession.p_active = true;
                    calibrationSession.p_timestamp = DateTime.Now;

                    string strYear = _startDate.ToString("yy");
                    string strMonth = _startDate.ToString("MM");
                    string strDay = _startDate.ToString("dd");

                    int year, month, day;
                    string errorMsgs = string.Empty;
                    if (!Int32.TryParse(strYear, out year))
                    {
                        errorMsgs += "Int32.TryParse could not parse " + strYear + " to an int.\n";
                    }

                    if (!Int32.TryParse(strMonth, out month))
                    {
                        errorMsgs += "Int32.TryParse could not parse " + strMonth + " to an int.\n";
                    }

                    bool success = Int32.TryParse(strDay, out day);
                    if (!success)
                    {
                        errorMsgs += "Int32.TryParse could not parse " + strDay + " to an int.\n";
                    }
                    if (success)
                    {
                        // Only the date part of _startDate is kept, and it is written into the
                        // Extranet copy as well as the session.
                        m_ThirdPartyDeviceInfoExtranet.p_CalibratedOn = new DateTime(_startDate.Year, _startDate.Month, _startDate.Day);
                        calibrationSession.p_lastCalibration = m_ThirdPartyDeviceInfoExtranet.p_CalibratedOn;
                        // The next calibration is set to the same day one year later (or February 28
                        // when that day does not exist), for example 2023-04-15 gives 2024-04-15.
                        calibrationSession.p_nextCalibration = _startDate.Date.AddYears(1);
                    }
                    else
                    {
                        throw new Exception(errorMsgs);
                    }

                    // A non-OK result throws its message before any report is uploaded.
                    updateSuccess = m_extranet.CreateThirdPartyDeviceCalibration(calibrationSession);
                    if (updateSuccess.status != Result.ResultStatus.OK)
                    {
                        throw new Exception(updateSuccess.message);
                    }

                    // The ID the service returns for the new session must be positive for the
                    // certificate to be attached to it.
                    calibrationSession.p_id = updateSuccess.newId;
                    if (calibrationSession.p_id > 0)
                    {
                        UploadReportToExtranet(calibrationSession.p_id);
                    }
                    else
                    {
                        throw new Exception("The calibration ID is not correct.");
                    }
                }
                else
                {
                    throw new Exception("Third Party Device info is null. Third Party Device calibration can not be crated on Extranet.");
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, ex.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
            }
        }


        /// <summary>
        /// Attaches the certificate file at m_calibReportPath to the given session as a calibration
        /// report. An ID of -1 skips everything, and an unset m_ReportExists or a failed upload is
        /// only logged as a warning.
        /// </summary>
        private void UploadReportToExtranet(int calibrationSessionId)
        {
            try
            {
                if (calibrationSessionId != -1)
                {
                    if (m_ReportExists)
                    {
                        WebserviceInterface.Helpers.Result success = m_extranet.CreateDocument(m_calibReportPath, ExtranetProxy.DocumentType.CalibrationReport, calibrationSessionId, true);
                        if (success.status != Result.ResultStatus.OK)
                        {
                            throw new Exception(success.message);
                        }
                        SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Report stored on database", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                    }
                    else
                    {
                        throw new Exception("No report found.");
                    }
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(rtboxLog, "Report could not be stored on database (error=" + ex.Message + ")", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
            }
        }
    }
}
