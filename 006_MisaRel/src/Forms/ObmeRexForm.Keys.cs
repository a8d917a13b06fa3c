/*
 * Fills the Sinutest and assignment panels, obtains device keys from the Extranet service, and
 * validates and saves PCB and device input for the SDT270 form. Key requests go through the
 * seven-argument CreateKeyNew, which asks m_Extranet for exactly one key file and may write it
 * under the local key folder. It then either rethrows a failure or swallows it, depending on
 * _mustReturnFile; GetAndStoreNewKey uploads the saved file to the device afterwards. The two PCB
 * thread methods validate the entry fields, copy batch and PCB numbers into the shared
 * m_sdt270devInfo and send it to the device through SDT270Communication, and both clear
 * IsSavingWritingRunning in finally. ShowAssignmentInfo reads the first XML document of
 * m_deviceInfoExtranetResponse, so that response must be loaded before it is called;
 * ClearAssignmentInfo resets the same controls.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;

using Infragistics.Win.UltraWinGrid;

using SDT.SharedClasses;
using SDT.SharedClasses.Communication;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Equipment;
using SDT.SharedClasses.HardwareInfo;
using SDT.SharedClasses.Helpers;
using SDT.SharedClasses.Reports;
using SDT.UpdaterTool;

using SDTSocketInc.SocketCommunication;

using CyriRia.SDT270SocketControl;
using CyriRia.SDT270SocketControl.ObmeRexCommunication;
using CyriRia.SDT270SocketControl.SDT270HardwareCommunication;
using CyriRia.SDT270SocketControl.ObmeRexCommunication.Results;

using ObmeRex.Reports.CalibrationCertificates;
using ObmeRex.Reports.CalibrationProcedure;

using SDT270KeyUpload.Workingsteps;

using WebserviceInterface;
using static WebserviceInterface.ExtranetProxy;
using WebserviceInterface.Helpers;
using SinutestCommunication;
using SingletonLogger;
using Logger = SingletonLogger.Logger;
using SharedFormsClasses.Controls;
using System.Xml;
using SDT.SharedClasses.Helpers.Analog;
using MisaRel.Properties;
using ExtranetUserGroup = GARRALIA.SharedClasses.Enums.ExtranetUserGroup;

namespace MisaRel.Forms
{
	public partial class ObmeRexForm: Form
	{  
		/// <summary> Displays the Sinutest device info</summary>
		private void ShowSinutestInfo()
		{
			// With no Sinutest connected nothing here runs, so the panels keep whatever they
			// showed before.
			if(m_SinutestDevice != null)
			{
				// CheckCalibrationDate is given both text boxes to update, and its result is
				// negated, so true here means the calibration end date is no longer accepted.
				bool isCalibrationDatePassed = !FormsMethods.CheckCalibrationDate(m_SinutestDevice.CalibratedTill, new TextBox[] { SinutestCalibEndDtTopPanel, sinuTestCalibrateLbl });

				if(isCalibrationDatePassed)
				{
					picTopPanelSinutestCalibrationStatus.SetVisibility(true);
					// An expired calibration gets the danger animation; the else branch handles
					// dates that are still valid.
					picTopPanelSinutestCalibrationStatus.SetImage(Resources.Alarm_Danger_Anim);
				}
				else
				{
					//Show warning if sinutest calib expires in max 30 days
					int daysRemaining = m_SinutestDevice.CalibratedTill.Subtract(DateTime.Now).Days;
					// TimeSpan.Days drops the partial day, so an end date 30 days and 20 hours
					// ahead gives 30 and still warns, while 31 whole days shows no warning.
					if (daysRemaining <= 30)
					{
						picTopPanelSinutestCalibrationStatus.SetVisibility(true);
						picTopPanelSinutestCalibrationStatus.SetImage(Resources.Alarm_Warning_Anim);
						// The reminder is logged in the debug colour and gives the end date in
						// yyyy-MM-dd form.
						Logger.TextBoxLogger.AppendText(txtLogBox, string.Format("Sinutest {0} needs to be calibrated in {1} days! On {2} it will stop functioning.", m_SinutestDevice.DeviceNo,
							daysRemaining, m_SinutestDevice.CalibratedTill.ToString("yyyy-MM-dd")), Logger.TextBoxLogger.GetLogColor(LogLevel.DEBUG), false, true);
					}
					else
					{
						// Hiding the icon here clears a warning or danger image left over from an
						// earlier device.
						picTopPanelSinutestCalibrationStatus.SetVisibility(false);
					}
				}

				// The status icon in the group box follows the same expiry result as the top-panel
				// alarm.
				ChangeStatusImage(isCalibrationDatePassed ? imageStatusUncheck : imageStatusCheck, picBoxSinuTestCalibratedStatusValue);

				// The number is passed as text so SetTxtLblSinuTestNo can colour it by its
				// content.
				SetTxtLblSinuTestNo(m_SinutestDevice.DeviceNo.ToString());
				sinuTestFirmwareLbl.SetText(m_SinutestDevice.FirmwareVersion);
				lblSinuTestCalibTopPanel.SetVisibility(true);
				SinutestCalibEndDtTopPanel.SetVisibility(true);
			}
		}

		/// <summary> Sets sinutest groupbox and top panel with sinutestno and color</summary>
		/// <param name="_eqNo">Sinutestno</param>
		private void SetTxtLblSinuTestNo(string _eqNo)
		{
			//sinutest no contain "?" so it's wrong device
			if(_eqNo.Contains("?"))
			{
				// The group box text copies the top panel colour, so both always show the same
				// colour.
				SinuTestEqNrTopPanel.SetForeColor(Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING));
				tbSinuTestEqNr.SetForeColor(SinuTestEqNrTopPanel.ForeColor);
			}
			else if(_eqNo == 270990000.ToString() || _eqNo == "0")
			{ //starts with 2709 so data is wrong
			    // The comparison is on text, so only the exact strings "270990000" and "0" get the
			    // error colour.
			    SinuTestEqNrTopPanel.SetForeColor(Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR));
				tbSinuTestEqNr.SetForeColor(SinuTestEqNrTopPanel.ForeColor);
			}
			else
			{
				SinuTestEqNrTopPanel.SetForeColor(Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING));
				tbSinuTestEqNr.SetForeColor(SinuTestEqNrTopPanel.ForeColor);
			}
			// Both number labels are made visible whichever colour branch ran.
			lblSinuTestEqNrTopPanel.SetVisibility(true);
			SinuTestEqNrTopPanel.SetVisibility(true);
			SinuTestEqNrTopPanel.SetText(_eqNo);
			tbSinuTestEqNr.SetText(_eqNo);
		}

		private void UploadReportToExtranet(string _docPath, DocumentType _docType)
		{
			try
			{
				// The report is attached to the current calibration session through its p_id.
				Result res = m_Extranet.CreateDocument(_docPath, _docType, m_CalibrationSession.p_id, false);
				if(res.status != Result.ResultStatus.OK)
				{
					// A non-OK status is turned into an exception so that it is logged by the same
					// catch as a failed call.
					throw new Exception(res.message);
				}
			}
			catch(Exception ex)
			{
				Logger.TextBoxLogger.AppendText(txtLogBox, "Report could not be stored on SDT Extranet (error=" + ex.Message + ")", Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
				// After logging, the error is rethrown so the caller decides whether the report
				// step fails.
				throw ex;
			}
		}

		//Shows info of Assigned to in right lower info box
		private void ShowAssignmentInfo()
		{
			// All four nodes come from the first XML document of the last device-info response;
			// SelectSingleNode returns null when a path is not present.
			XmlNode	assignedCompany = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company"),
					assignedContact = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_contact"),
					assignedCompanyCountry = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_country"),
					assignedCompanyRegion = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_region");

			// Attribute values are read directly, so the assigned_company node has to carry each
			// of these attributes.
			txtLblCompanyAddressLine1.SetText(assignedCompany.Attributes.GetNamedItem("address_line1").Value);
			txtLblCompanyAddressLine2.SetText(assignedCompany.Attributes.GetNamedItem("address_line2").Value);
			txtLblCompanyAdminEmail.SetText(assignedCompany.Attributes.GetNamedItem("admin_email").Value);
			txtLblCompanyCity.SetText(assignedCompany.Attributes.GetNamedItem("city").Value);
			txtLblCompanyZip.SetText(assignedCompany.Attributes.GetNamedItem("zipcode").Value);
			// The region label pair is shown only when the region name is non-empty, and hidden
			// otherwise.
			if(assignedCompanyRegion.Attributes.GetNamedItem("name").Value != string.Empty)
			{
				lblCompanyRegion.SetVisibility(true);
				txtLblCompanyRegion.SetVisibility(true);
				txtLblCompanyRegion.SetText(assignedCompanyRegion.Attributes.GetNamedItem("name").Value);
			}
			else
			{
				lblCompanyRegion.SetVisibility(false);
				txtLblCompanyRegion.SetVisibility(false);
			}

			if(assignedCompanyCountry != null) { txtLblCompanyCountry.SetText(assignedCompanyCountry.Attributes.GetNamedItem("name").Value); }
			// The title is built as "id. name", for example id 42 gives "42. Name".
			if(assignedCompany != null) { txtLblAssignedToTitle.SetText(assignedCompany.Attributes.GetNamedItem("id").Value + ". " + assignedCompany.Attributes.GetNamedItem("name").Value); }
			// A non-empty contact id appends the contact's full name to the title, giving "42.
			// Name, full name", and shows the contact email row.
			if(assignedContact.Attributes.GetNamedItem("id").Value != string.Empty)
			{
				lblContactEmail.SetVisibility(true);
				txtLblContactEmail.SetVisibility(true);
				txtLblAssignedToTitle.SetText(txtLblAssignedToTitle.GetText() + ", " + assignedContact.Attributes.GetNamedItem("full_name").Value);
				txtLblContactEmail.SetText(assignedContact.Attributes.GetNamedItem("email").Value);
			}
			else
			{
				lblContactEmail.SetVisibility(false);
				txtLblContactEmail.SetVisibility(false);
			}
		}

		private void ClearAssignmentInfo()
		{
			// Resets every text that ShowAssignmentInfo fills to a dash and hides the optional
			// region and contact email rows.
			txtLblCompanyAddressLine1.SetText("-");
			txtLblCompanyAddressLine2.SetText("-");
			txtLblCompanyAdminEmail.SetText("-");
			txtLblCompanyCity.SetText("-");
			txtLblCompanyZip.SetText("-");
			lblCompanyRegion.SetVisibility(false);
			txtLblCompanyRegion.SetVisibility(false);
			txtLblCompanyCountry.SetText("-");
			txtLblAssignedToTitle.SetText("-");
			lblContactEmail.SetVisibility(false);
			txtLblContactEmail.SetVisibility(false);
		}

		/// <summary>
		/// Generate and store a key on the SDT270
		/// </summary>
		/// <param name="_eqNo">Equipment Number (determines type of key and filename (Factory, Calib, Final test) </param>
		private void GetAndStoreNewKey(long _eqNo, int _pcbNo)
		{
			// Unrestricted key, saved locally, with _mustReturnFile true. On failure CreateKeyNew
			// logs the error and rethrows, so a failed key is never uploaded and the caller sees
			// the failure.
			string keyFileName = CreateKeyNew(KeyType.Unrestricted, _eqNo, _pcbNo, true, true);

			// Only a rooted path is uploaded; a relative path or the "OK" marker from CreateKeyNew
			// skips the upload.
			if(Path.IsPathRooted(keyFileName))
			{
				try
				{
					UploadKey(keyFileName);
					// The equipment number is stored in m_sdt270devInfo and shown on the label
					// only after the upload succeeded.
					m_sdt270devInfo.p_EquipmentNr = _eqNo;
					SetTxtLblEquipmentNo(_eqNo.ToString());
					Logger.TextBoxLogger.AppendText(txtLogBox, "New key uploaded to device.", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
				}
				catch(Exception uploadEx)
				{
					Logger.TextBoxLogger.AppendText(txtLogBox, "New key was not uploaded to the device (error=" + uploadEx.Message + ")", Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
					// The upload error is logged and then rethrown, so the caller also stops.
					throw uploadEx;
				}
			}
		}

		/// <summary>
		/// Generate a factory key and save it locally
		/// </summary>
		/// <param name="_eqNo">Equipment Number</param>
		/// <param name="_pcbNo">PCB Number</param>
		private void CreateFactoryKey(long _eqNo, int _pcbNo)
		{
			// The installation key is saved locally, but with _mustReturnFile false a failure is
			// only logged in the info colour and "OK" is returned, so no exception reaches the
			// caller.
			CreateKeyNew(KeyType.Installation, _eqNo, _pcbNo, true, false);
		}

		/// <summary>
		/// Generate a key on the SDT270 (without uploading)
		/// </summary>
		/// <param name="_eqNo">Equipment Number</param>
		/// <param name="_pcbNo">PCB Number</param>
		/// <param name="_startDate">Start date of the key</param>
		/// <param name="_endDate">End date of the key</param>
		/// <returns>Key Path</returns>
		private string CreateCalibrationKey(long _eqNo, int _pcbNo, DateTime _startDate, DateTime _endDate)
		{
			// A restricted key carries a validity window; with _mustReturnFile true any failure is
			// logged as an error and rethrown.
			return CreateKeyNew(KeyType.Restricted, _eqNo, _pcbNo, _startDate, _endDate, true, true);
		}

		/// <summary>
		/// Generate a key on the SDT270 (without uploading)
		/// </summary>
		/// <param name="_keyType">Type of key</param>
		/// <param name="_eqNo">Equipment Number</param>
		/// <param name="_pcbNo">PCB Number</param>
		/// <returns>Key Path</returns>
		private string CreateKeyNew(KeyType _keyType, long _eqNo, int _pcbNo, bool _saveLocally, bool _mustReturnFile)
		{
			// Passes null start and end dates for keys that have no validity window.
			return CreateKeyNew(_keyType, _eqNo, _pcbNo, null, null, _saveLocally, _mustReturnFile);
		}

		/// <summary>
		/// Generate a key on the SDT270 (without uploading)
		/// </summary>
		/// <param name="_keyType">Type of key</param>
		/// <param name="_eqNo">Equipment Number</param>
		/// <param name="_pcbNo">PCB Number</param>
		/// <returns>Key Path</returns>
		private string CreateKeyNew(KeyType _keyType, long _eqNo, int _pcbNo, DateTime? _startDate, DateTime? _endDate, bool _saveLocally, bool _mustReturnFile)
		{
			// keyLocation becomes either the full local path or "OK"; the empty start value is
			// never returned.
			string keyLocation = string.Empty;

			string webPurchaseOrder = string.Empty;
			string orderComment = string.Empty;

			try
			{
				// A purchase order and comment are sent only for restricted keys; other key types
				// send empty strings.
				if(_keyType == KeyType.Restricted)
				{
					// Users outside the standard group take the PO and comment from the device key
					// fields; standard users take the PO from tbPOno and send no comment.
					if(m_LoggedOnContact.User.UserGroup != ExtranetUserGroup.StandardUsers)
					{
						webPurchaseOrder = txtDeviceKeyPO.GetText();
						orderComment = txtOrderComment.GetText();
					}
					else
					{
						webPurchaseOrder = tbPOno.GetText();
						orderComment = string.Empty;
					}
				}

				Result result = m_Extranet.CreateKey(_eqNo, _pcbNo, _keyType, _startDate, _endDate, webPurchaseOrder, orderComment);

				// Exactly one file must come back; zero or several files lead to the exception
				// below, with the message and the action log joined by "..".
				if(result.files.Count == 1)
				{
					if(_saveLocally)
					{
						string localkeyFileStorageFolder = Path.Combine(General.GetSaveStorageFolder(), General.GetAppSetting("DeviceKeys.Location"));
						// The folder and file name are joined by plain concatenation, so the
						// configured DeviceKeys.Location has to end in a separator for the file to
						// land inside the folder, e.g. "Keys\" + "a.key" gives "Keys\a.key".
						keyLocation = localkeyFileStorageFolder + result.files.First().Key;
						if(!Directory.Exists(localkeyFileStorageFolder))
							Directory.CreateDirectory(localkeyFileStorageFolder);
						// The bytes of the single returned file are written to keyLocation,
						// replacing any file with the same name.
						File.WriteAllBytes(keyLocation, result.files.First().Value);
						Logger.TextBoxLogger.AppendText(txtLogBox, _keyType + " key generated.", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
					}
					else
						keyLocation = "OK";

					// Returns the full local path when the key was saved and "OK" when it was not.
					return keyLocation;
				}
				else
					throw new Exception("No (or more than one) file returned by SDT Extranet. Message: " + result.message + ". Action log: " + String.Join(".. ", result.actions.ToArray()));
			}
			catch(Exception ex)
			{
				// _mustReturnFile decides whether a failure is fatal for the caller.
				if(_mustReturnFile)
				{ //event defaults to returning a file ex. calibration key so unlocking can be done
					Logger.TextBoxLogger.AppendText(txtLogBox, _keyType + " key was not generated (error=" + ex.Message + ")", Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
					throw ex;
				}
				else
				{ //standard is sent by mail so don't return error if it contains mail unable to be sent
					Logger.TextBoxLogger.AppendText(txtLogBox, _keyType + " key was not generated (" + ex.Message + ")", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
					// A failure returns the same "OK" marker as an unsaved key and is logged in
					// the info colour.
					return "OK";
				}
			}
		}

		/// <summary> Verify the input when entering device</summary>
		/// <param name="assignedCompanyID">Assigned to converted to int</param>
		/// <param name="orderNoSDT">SDT Order no converted to int</param>
		/// <returns>Returns if the input is valid</returns>
		private bool VerifyInputSaveDevice(ref int assignedCompanyID, ref int orderNoSDT)
		{
			// TryParse leaves 0 on unparsable text, and the checks below reject 0 for both
			// numbers.
			int.TryParse(tbSDTOrderNo.Text.Trim(), out orderNoSDT);
			int.TryParse(tbAssignedCompanyID.Text.Trim(), out assignedCompanyID);

			bool verifiedOk = true;
			int eqno = 0;
			string enter = Environment.NewLine;
			string errorMsg = "Please enter a correct:  " + enter;

			// Not being logged on adds to the message, but the other checks still run, so all
			// problems are reported together.
			if(!m_loggedOn)
			{
				Logger.TextBoxLogger.AppendText(txtLogBox, "Not logged on!", Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
				errorMsg += "Not logged on!" + enter;
				verifiedOk = false;
			}

			//Use current eqno if no input is given
			if(tbEqNr.Text.Trim() == string.Empty)
				NewEquipmentNo = m_sdt270devInfo.p_EquipmentNr;
			else if(int.TryParse(tbEqNr.Text.Trim(), out eqno) && tbEqNr.MaskCompleted)
				NewEquipmentNo = eqno;

			//check input for equipmentno
			if(
				(tbEqNr.Text.Trim() != string.Empty && (!tbEqNr.MaskCompleted || NewEquipmentNo <= 0)) //if it isn't empty and incomplete or not positive
				|| (!SharedMethods.IsDevicePrefixCorrect(NewEquipmentNo, DeviceFamilyType.SDT270) //if typed number isn't a 270 number
				&& !SharedMethods.IsDevicePrefixCorrect(eqno, DeviceFamilyType.SDT270))) //if input isn't a 270 number
			{
				// Reached when typed input is incomplete or not positive, or when neither
				// NewEquipmentNo nor eqno passes the SDT270 prefix check. With an empty field eqno
				// stays 0, so only the current equipment number is tested; unparsable text leaves
				// NewEquipmentNo unchanged.
				errorMsg += "Equipment number  " + enter;
				verifiedOk = false;
				// ActivateTxtEquipmentNo is run through InvokeMethod with m_formIsClosed instead
				// of touching the text box directly.
				this.InvokeMethod(new ThreadStart(ActivateTxtEquipmentNo), m_formIsClosed);
			}

			// The SDT order number is optional and is checked only when something has been typed.
			if(tbSDTOrderNo.Text != string.Empty)
			{
				if(!tbSDTOrderNo.MaskCompleted || orderNoSDT <= 0)
				{
					errorMsg += "SDT order number  " + enter;
					tbSDTOrderNo.SetFocus();
					verifiedOk = false;
				}
			}
			// The company ID is rejected when the field is empty or does not parse above zero.
			if(tbAssignedCompanyID.Text == string.Empty || assignedCompanyID <= 0)
			{
				errorMsg += "Company ID  " + enter;
				tbAssignedCompanyID.SetFocus();
				verifiedOk = false;
			}

			if(!verifiedOk)
			{
				// The log line gets the message without line breaks, while the dialog keeps one
				// item per line.
				Logger.TextBoxLogger.AppendText(txtLogBox, errorMsg.Replace(enter, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
				this.ShowModalMessageBox(errorMsg, "Saving device", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}

			// Callers get the parsed company ID and order number through the ref parameters, even
			// when validation fails.
			return verifiedOk;
		}

		private void SavePcbOnExtranetThread()
		{
			string enter = Environment.NewLine;
			string errorMsg = "Please enter a correct:  " + enter;
			bool verifiedOk = true;
			Pcb pcb = new Pcb();
			PcbType pcbtype = PcbType.Production;
			// pcbnr starts at -1, but TryParse below overwrites it, with 0 when the text does not
			// parse.
			int batchNo, batchMonth, batchYear, pcbnr = -1, pcbissue;

			try {
				// The PCB issue is read from the device at the entered IP address before
				// validation; if this read throws, the catch shows the error.
				pcbissue = CyriRia.SDT270SocketControl.DeviceInfo.ReadFromXml(txt_IPAddress.Text).p_PcbIssue;

				int.TryParse(tbBatchNo.Text, out batchNo);
				int.TryParse(tbBatchMonth.Text, out batchMonth);
				int.TryParse(tbBatchYear.Text, out batchYear);
				int.TryParse(tbPcbNr.Text, out pcbnr);

				Logger.TextBoxLogger.AppendText(txtLogBox, "Start of PCB registration in extranet...", Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
				// An empty PCB number passes validation; otherwise DeterminePcbType is given the
				// text, before the combo box is checked below.
				if(tbPcbNr.Text != string.Empty && (!tbPcbNr.MaskCompleted || pcbnr < 0))
				{
					errorMsg += "PCB number  " + enter;
					verifiedOk = false;
				}
				else DeterminePcbType(tbPcbNr.Text);

				if(comboBoxPcbType.GetText() == string.Empty)
				{
					errorMsg += "PCB prefix  " + enter;
					verifiedOk = false;
				}
				else pcbtype = (PcbType)comboBoxPcbType.GetSelectedItem();

				if(tbBatchNo.Text == string.Empty || batchNo <= 0)
				{
					errorMsg += "Batch number  " + enter;
					verifiedOk = false;
				}
				// The batch month must lie in 1 to 12, so 0 or 13 is rejected.
				if(tbBatchMonth.Text == string.Empty || batchMonth <= 0 || batchMonth > 12)
				{
					errorMsg += "Batch month  " + enter;
					verifiedOk = false;
				}
				if(tbBatchYear.Text == string.Empty || batchYear <= 0)
				{
					errorMsg += "Batch year  " + enter;
					verifiedOk = false;
				}
				// An issue below 3 or an empty serial id throws at once, so the catch shows that
				// message instead of the collected field list.
				if(pcbissue < 3)
				{
					throw new Exception("Invalid PCB Issue");
				}
				if(string.IsNullOrEmpty(tbSerialId.Text))
				{
					throw new Exception("Invalid PCB Serial id");
				}

				if(verifiedOk)
				{
					errorMsg = string.Empty;
					pcb.m_batchNr = batchNo;
					pcb.m_batchMonth = batchMonth;
					pcb.m_batchYear = batchYear;
					pcb.m_pcbNr = pcbnr;
					pcb.m_issue = pcbissue;
					pcb.m_pcbSerialId = tbSerialId.Text;
					pcb.m_pcbType = pcbtype;
					// The PCB id comes from the current device info, not from the input fields.
					pcb.m_pcbId = m_sdt270devInfo.p_PcbId;
					pcb.m_comment = tbPcbComment.Text;

					// The PCB is created on the Extranet first; the device is written only after
					// the service returns OK.
					Result result = m_Extranet.CreatePcb(pcb);

					if(result.status != Result.ResultStatus.OK)
					{
						throw new Exception("PCB could not be created on SDT Extranet. Message: " + result.message + ". Action log: " + String.Join(" ", result.actions.ToArray()));
					}
					//Write PCB Information into PCB
					CyriRia.SDT270SocketControl.ObmeRexCommunication.SDT270Communication sdt270 = new CyriRia.SDT270SocketControl.ObmeRexCommunication.SDT270Communication(txt_IPAddress.Text);
					// Copies the accepted values, including the issue, into the shared device info
					// before it is written to the device.
					m_sdt270devInfo.p_PcbNr = pcb.m_pcbNr;
					m_sdt270devInfo.p_BatchNr = pcb.m_batchNr;
					m_sdt270devInfo.p_BatchMonth = pcb.m_batchMonth;
					m_sdt270devInfo.p_BatchYear = pcb.m_batchYear;
					m_sdt270devInfo.p_PcbIssue = pcb.m_issue;
					sdt270.WriteDeviceInfo(m_sdt270devInfo);

					//Create a factory key after storing in extranet
					m_Extranet.CreateKey(270990000L, pcb.m_pcbNr, KeyType.Installation, null, null);

					//Assign (=update) device and pcb information label
					LookupPCBInfo();
					// Labels are refreshed in order: PCB info, then device info looked up with -1,
					// then the device panel.
					LookupDeviceInfo(-1);
					ShowDeviceInfo();

					Logger.TextBoxLogger.AppendText(txtLogBox, string.Format("PCB {0} saved in Extranet", pcb.m_pcbNr), Logger.TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);
					this.ShowModalMessageBox(string.Format("PCB {0} saved in Extranet", pcb.m_pcbNr), "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
				else
				{
					this.ShowModalMessageBox(errorMsg, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
					Logger.TextBoxLogger.AppendText(txtLogBox, errorMsg.Replace(enter, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
				}
			}
			catch(Exception ex)
			{
				this.ShowModalMessageBox(ex.Message, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				Logger.TextBoxLogger.AppendText(txtLogBox, ex.Message, Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
			}
			finally
			{
				// The busy flag is cleared on every path, including validation failure and
				// exceptions.
				IsSavingWritingRunning = false;
			}
		}

		//Write the PCB info via a thread to prevent interface freeze
		private void WritePcbInfoOnDeviceThread()
		{
			try {
				string enter = Environment.NewLine;
				string errorMsg = "Please enter a correct:  " + enter;
				bool verifiedOk = true;
				int batchNo, batchMonth, batchYear;
				// Unlike the Extranet save, this method sends nothing to the Extranet and writes
				// no issue, serial id or PCB type.
				int pcbnr = -1;
				int.TryParse(tbBatchNo.Text, out batchNo);
				int.TryParse(tbBatchMonth.Text, out batchMonth);
				int.TryParse(tbBatchYear.Text, out batchYear);
				int.TryParse(tbPcbNr.Text, out pcbnr);

				// The issue is read from the device only to reject issues below 3; it is not
				// copied into m_sdt270devInfo.
				int pcbissue = CyriRia.SDT270SocketControl.DeviceInfo.ReadFromXml(txt_IPAddress.Text).p_PcbIssue;
				Logger.TextBoxLogger.AppendText(txtLogBox, "Start of PCB writing in device...", Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
				// An empty PCB number passes validation; TryParse has then set pcbnr to 0, and
				// that value is written to the device.
				if(tbPcbNr.Text != string.Empty)
				{
					if(!tbPcbNr.MaskCompleted || pcbnr < 0)
					{
						errorMsg += "PCB number  " + enter;
						verifiedOk = false;
					}
				}
				if(tbBatchNo.Text == string.Empty || batchNo <= 0)
				{
					errorMsg += "Batch number  " + enter;
					verifiedOk = false;
				}
				if(tbBatchMonth.Text == string.Empty || batchMonth <= 0 || batchMonth > 12)
				{
					errorMsg += "Batch month  " + enter;
					verifiedOk = false;
				}
				if(tbBatchYear.Text == string.Empty || batchYear <= 0)
				{
					errorMsg += "Batch year  " + enter;
					verifiedOk = false;
				}
				// Throwing skips the collected message, and the catch below shows only this error.
				if(pcbissue < 3)
				{
					throw new Exception("Invalid PCB Issue");
				}

				if(verifiedOk)
				{
					errorMsg = string.Empty;
					//Write PCB Information into PCB
					CyriRia.SDT270SocketControl.ObmeRexCommunication.SDT270Communication sdt270 = new CyriRia.SDT270SocketControl.ObmeRexCommunication.SDT270Communication(txt_IPAddress.Text);
					// Only the PCB and batch numbers in the shared device info are changed before
					// the whole record is written back.
					m_sdt270devInfo.p_PcbNr = pcbnr;
					m_sdt270devInfo.p_BatchNr = batchNo;
					m_sdt270devInfo.p_BatchMonth = batchMonth;
					m_sdt270devInfo.p_BatchYear = batchYear;
					sdt270.WriteDeviceInfo(m_sdt270devInfo);

					Logger.TextBoxLogger.AppendText(txtLogBox, string.Format("PCB {0} information successfully written into the device", m_sdt270devInfo.p_PcbNr), Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
					this.ShowModalMessageBox(string.Format("PCB {0} successfully written into the device", m_sdt270devInfo.p_PcbNr), "Writing PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
				else
				{
					Logger.TextBoxLogger.AppendText(txtLogBox, errorMsg.Replace(enter, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
					this.ShowModalMessageBox(errorMsg, "Writing PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				}
			}
			catch(Exception ex)
			{
				Logger.TextBoxLogger.AppendText(txtLogBox, ex.Message, Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
				this.ShowModalMessageBox(ex.Message, "Writing PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
			}
			finally
			{
				// As in the Extranet save, the flag is cleared on every path, so another save or
				// write can start.
				IsSavingWritingRunning = false;
			}
		}
	}
}
