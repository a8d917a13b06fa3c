/*
 * Maps equipment and PCB numbers to sensor and PCB types by their leading digits, and runs the
 * form's save, write and lookup workflows for a CONMONSense device. Saving checks the text boxes,
 * creates a PCB record and then a sensor record through m_extranet, and after each successful step
 * writes the matching data to the device through m_conmonsense when the selected serial port
 * opens. Writing skips the extranet and only sends equipment number, sensor type and batch to the
 * device. Both workflows reset m_inputFieldIsOk before checking, and always clear waitSaveProcess
 * and re-enable flowLayoutPanel1 when they end, whether they succeed or fail.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SensorReadout.Classes;
using SharedFormsClasses.Controls;
using WebserviceInterface.Helpers;
using static GARRALIA.SharedClasses.Helpers.SharedMethods;
using ExtranetResponse = GARRALIA.SharedClasses.ExtranetResponse;
using Logger = SingletonLogger.Logger;

namespace SensorReadout.CONMONSense
{
	partial class CONMONSenseForm
	{
		/// <summary>
		/// Returns the SensorType name as a string for an equipment number by testing prefixes in
		/// order; the first match returns. For example "565012345" gives "CONMON2". If nothing
		/// matches, or the text is shorter than 2 characters, the result is an empty string. A null
		/// eqNo throws on the Length check. The prefix table is repeated in DetermineSensorTypeId
		/// and DeterminePcbType, so a new type has to be added to all three.
		/// </summary>
		private string DetermineSensorType(string eqNo)
		{
			if (eqNo.Length >= 2)
			{
				if (eqNo.StartsWith(561 + ""))
					return SensorType.CONMON.ToString();
				if (eqNo.StartsWith(565 + ""))
					return SensorType.CONMON2.ToString();
				if (eqNo.StartsWith(566 + ""))
					return SensorType.CONMON2C.ToString();
				if (eqNo.StartsWith(569 + ""))
					return SensorType.CONMON2CExtended.ToString();
				if (eqNo.StartsWith(570 + ""))
					return SensorType.SContact.ToString();
				if (eqNo.StartsWith(571 + ""))
					return SensorType.ContactRelay.ToString();
				if (eqNo.StartsWith(564 + ""))
					return SensorType.SignalReadout.ToString();
				if (eqNo.StartsWith(567 + ""))
					return SensorType.BridgeAdapter.ToString();
				if (eqNo.StartsWith(568 + ""))
					return SensorType.Microphone.ToString();
				if (eqNo.StartsWith(573 + ""))
					return SensorType.CONMONfMAX.ToString();
				if (eqNo.StartsWith(OLD_FIRMWARE_EXTENDED_RANGE + ""))
					return SensorType.CONMON2CExtendedOldFirmware.ToString();
				if (eqNo.StartsWith(575 + ""))
					return SensorType.CONMON2L.ToString();
				if (eqNo.StartsWith(576 + ""))
					return SensorType.CONMON2HV.ToString();
				if (eqNo.StartsWith(577 + ""))
					return SensorType.CONMON2LHT.ToString();
				if (eqNo.StartsWith(578 + ""))
					return SensorType.ACSIGMA.ToString();
				if (eqNo.StartsWith(579 + ""))
					return SensorType.WindsensorAdaptor.ToString();
				if (eqNo.StartsWith(580 + ""))
					return SensorType.SignalionAdaptor.ToString();
				if (eqNo.StartsWith(581 + ""))
					return SensorType.CONMON2IV84Adaptor.ToString();
				if (eqNo.StartsWith(582 + ""))
					return SensorType.CONMON3.ToString();
				if (eqNo.StartsWith(583 + ""))
					return SensorType.ADAPTER3SENSE.ToString();
				if (eqNo.StartsWith(584 + ""))
					return SensorType.CONMON4.ToString();
				if (eqNo.StartsWith(585 + ""))
					return SensorType.CONMONSENSE4EXTENDED.ToString();
				if (eqNo.StartsWith(586 + ""))
					return SensorType.CONMONSENSE4ExtendedOpt.ToString();
				if (eqNo.StartsWith(587 + ""))
					return SensorType.ACSIGMA2.ToString();
			}
			return string.Empty;
		}
		/// <summary>
		/// Uses the same prefix table as DetermineSensorType but returns the enum, with
		/// SensorType.NULL when nothing matches. The save and write workflows use it to choose the
		/// sensor type written to the device. The write workflow also uses it in validation, so an
		/// unknown prefix is rejected there.
		/// </summary>
		private SensorType DetermineSensorTypeId(string eqNo)
		{
			if (eqNo.Length >= 2)
			{
				if (eqNo.StartsWith(561 + ""))
					return SensorType.CONMON;
				if (eqNo.StartsWith(565 + ""))
					return SensorType.CONMON2;
				if (eqNo.StartsWith(566 + ""))
					return SensorType.CONMON2C;
				if (eqNo.StartsWith(569 + ""))
					return SensorType.CONMON2CExtended;
				if (eqNo.StartsWith(570 + ""))
					return SensorType.SContact;
				if (eqNo.StartsWith(571 + ""))
					return SensorType.ContactRelay;
				if (eqNo.StartsWith(564 + ""))
					return SensorType.SignalReadout;
				if (eqNo.StartsWith(567 + ""))
					return SensorType.BridgeAdapter;
				if (eqNo.StartsWith(568 + ""))
					return SensorType.Microphone;
				if (eqNo.StartsWith(573 + ""))
					return SensorType.CONMONfMAX;
				if (eqNo.StartsWith(OLD_FIRMWARE_EXTENDED_RANGE + ""))
					return SensorType.CONMON2CExtendedOldFirmware;
				if (eqNo.StartsWith(575 + ""))
					return SensorType.CONMON2L;
				if (eqNo.StartsWith(576 + ""))
					return SensorType.CONMON2HV;
				if (eqNo.StartsWith(577 + ""))
					return SensorType.CONMON2LHT;
				if (eqNo.StartsWith(578 + ""))
					return SensorType.ACSIGMA;
				if (eqNo.StartsWith(579 + ""))
					return SensorType.WindsensorAdaptor;
				if (eqNo.StartsWith(580 + ""))
					return SensorType.SignalionAdaptor;
				if (eqNo.StartsWith(581 + ""))
					return SensorType.CONMON2IV84Adaptor;
				if (eqNo.StartsWith(582 + ""))
					return SensorType.CONMON3;
				if (eqNo.StartsWith(583 + ""))
					return SensorType.ADAPTER3SENSE;
				if (eqNo.StartsWith(584 + ""))
					return SensorType.CONMON4;
				if (eqNo.StartsWith(585 + ""))
					return SensorType.CONMONSENSE4EXTENDED;
				if (eqNo.StartsWith(586 + ""))
					return SensorType.CONMONSENSE4ExtendedOpt;
				if (eqNo.StartsWith(587 + ""))
					return SensorType.ACSIGMA2;
			}
			return SensorType.NULL;
		}
		/// <summary>
		/// Converts the number to its decimal string and matches the same prefixes. For example
		/// 566123456 gives CONMON2C. A value of 0 (what a failed parse leaves) gives "0", and a
		/// negative value starts with "-", so both fall through to PcbType.NULL.
		/// </summary>
		private PcbType DeterminePcbType(int pcbNo)
		{
			string serialNo = pcbNo.ToString();
			if (serialNo.StartsWith(561 + "")) //561xxx
				return PcbType.CONMON;

			if (serialNo.StartsWith(565 + "")) //565xxx
				return PcbType.CONMON2;

			if (serialNo.StartsWith(566 + "")) //566xxx
				return PcbType.CONMON2C;

			if (serialNo.StartsWith(569 + "")) //569xxx
				return PcbType.CONMON2CExtended;

			if (serialNo.StartsWith(570 + "")) //570xxx
				return PcbType.SContact;

			if (serialNo.StartsWith(571 + "")) //571xxx
				return PcbType.ContactRelay;

			if (serialNo.StartsWith(564 + "")) //564xxx
				return PcbType.SignalReadout;

			if (serialNo.StartsWith(567 + "")) //567xxx
				return PcbType.BridgeAdapter;

			if (serialNo.StartsWith(568 + "")) //568xxx
				return PcbType.Microphone;

			if (serialNo.StartsWith(573 + "")) //573xxx
				return PcbType.CONMONfMAX;

			if (serialNo.StartsWith(OLD_FIRMWARE_EXTENDED_RANGE + "")) // 574xxx on extended CONMONSense with old firmware
				return PcbType.CONMON2CExtendedOldFirmware;

			if (serialNo.StartsWith(575 + "")) //575xxx
				return PcbType.CONMON2L;

			if (serialNo.StartsWith(576 + "")) //576xxx
				return PcbType.CONMON2HV;

			if (serialNo.StartsWith(577 + "")) //577xxx
				return PcbType.CONMON2LHT;

			if (serialNo.StartsWith(578 + "")) //578xxx
				return PcbType.ACSIGMA;

			if (serialNo.StartsWith(579 + "")) //579xxx
				return PcbType.WindsensorAdaptor;

			if (serialNo.StartsWith(580 + "")) //580xxx
				return PcbType.SignalionAdaptor;

			if (serialNo.StartsWith(581 + "")) //581xxx
				return PcbType.CONMON2IV84Adaptor;

			if (serialNo.StartsWith(582 + "")) //582xxx
				return PcbType.CONMON3;

			if (serialNo.StartsWith(583 + "")) //583xxx
				return PcbType.ADAPTER3SENSE;

			if (serialNo.StartsWith(584 + "")) //584xxx
				return PcbType.CONMON4;

			if (serialNo.StartsWith(585 + "")) //585xxx
				return PcbType.CONMONSENSE4EXTENDED;

			if (serialNo.StartsWith(586 + "")) //586xxx
				return PcbType.CONMONSENSE4ExtendedOpt;

			if (serialNo.StartsWith(587 + "")) //587xxx
				return PcbType.ACSIGMA2;

			return PcbType.NULL;
		}

		/// <summary>
		/// Shows one status icon in picBoxSensorLTWStatusValue. Any value not listed here,
		/// including enum members added later, gets status_question. This is a different image from
		/// the circle_question used for UnknownOrNoCalculatedFormula.
		/// </summary>
		private void DetermineLifetimeWarrantyStatus(LifetimeWarrantyStatus lifetimeWarrantyStatus)
		{
			switch (lifetimeWarrantyStatus)
			{
				case LifetimeWarrantyStatus.UnknownOrNoCalculatedFormula:
					picBoxSensorLTWStatusValue.SetImage(Properties.Resources.circle_question);
					break;
				case LifetimeWarrantyStatus.NoWarranty:
					picBoxSensorLTWStatusValue.SetImage(Properties.Resources.circle_check_green);
					break;
				case LifetimeWarrantyStatus.WarningBackupTodo:
					picBoxSensorLTWStatusValue.SetImage(Properties.Resources.circle_warning_yellow);
					break;
				case LifetimeWarrantyStatus.WarningWarrantyPartialExpired:
					picBoxSensorLTWStatusValue.SetImage(Properties.Resources.circle_warning_orange);
					break;
				case LifetimeWarrantyStatus.WarrantyExpired:
					picBoxSensorLTWStatusValue.SetImage(Properties.Resources.circle_error_red);
					break;
				default:
					picBoxSensorLTWStatusValue.SetImage(Properties.Resources.status_question);
					break;
			}
		}

		/// <summary>
		/// Registers the device in two extranet steps (PCB, then sensor) and writes the device
		/// after each one. Validation and PCB errors are thrown to the catch block and shown in a
		/// message box. A failed sensor creation is only logged.
		/// </summary>
		private void SaveCONMONSenseOnExtranet()
		{
			string ln = Environment.NewLine;
			try
			{
				// reading selected port COM for this CONMONSense
				string portCOM = string.Empty;

				// The port name is read once here and reused for both device writes further down.
				portCOM = cbPortCom.GetSelectedItem().ToString();
				// Each failing check below clears this flag and adds a line to msg, so the user
				// sees every bad field at once instead of only the first.
				m_inputFieldIsOk = true;
				string msg = "Please enter a correct: " + ln;

				int garraliaOrderNo = 0;
				int pcbNo;
				Pcb pcb = new Pcb();
				pcb.m_pcbSerialId = m_sensorInfo.p_PcbSerialId;
				pcb.m_issue = m_sensorInfo.p_PcbIssue;
				pcb.m_comment = tbPcbComment.GetText();
				// A failed TryParse leaves 0, and the checks below reject it through their "<= 0"
				// conditions. For example, "12a" parses to 0 and is reported as a bad equipment
				// number.
				int.TryParse(tbEqNo.GetText().Trim(), out pcbNo);
				pcb.m_pcbNr = pcbNo;
				pcb.m_pcbType = DeterminePcbType(pcb.m_pcbNr);
				int.TryParse(tbBatchYear.GetText().Trim(), out pcb.m_batchYear);
				int.TryParse(tbBatchMonth.GetText().Trim(), out pcb.m_batchMonth);
				int.TryParse(tbBatchNo.GetText().Trim(), out pcb.m_batchNr);
				int.TryParse(tbGARRALIAOrderNo.GetText().Trim(), out garraliaOrderNo);
				int assignedCompanyId;
				int.TryParse(tbAssignedCompanyID.GetText().Trim(), out assignedCompanyId);
				string dealerPoNo = tbDealerPoNo.GetText().Trim();


				#region firmware version (extended CONMONSense with old firmware)
				// The firmware gate covers only these three sensor types. It throws before any
				// extranet call, so nothing is created for a rejected device.
				if (m_sensorInfo.p_SensorType == SensorType.CONMONfMAX
					|| m_sensorInfo.p_SensorType == SensorType.CONMON2CExtendedOldFirmware
					|| m_sensorInfo.p_SensorType == SensorType.CONMON2L)
				{
					if (m_sensorInfo.p_FirmwareVersionNo < OLD_FIRMWARE_EXTENDED_RANGE)
						throw new Exception("This CONMONSense cannot be saved because the firmware version is old. Please update the firmware.");
				}
				#endregion

				if (string.IsNullOrEmpty(pcb.m_pcbSerialId))
					throw new Exception("Invalid PCB Serial id");

				#region verify EqNo
				// The length test uses the raw text, so "56501234" (8 characters) fails. Digit
				// strings larger than int.MaxValue parse to 0 and fail the pcbNo check.
				if (tbEqNo.GetText() == string.Empty
					|| tbEqNo.GetText().Length < 9 || pcbNo <= 0
					|| tbEqNo.GetText() == FACTORY_VALUE1.ToString()
					|| tbEqNo.GetText() == (-1).ToString()
					|| !IsSensorPrefixCorrect(pcbNo, SensorType.SensorPlasma))
				{
					msg += "Equipment number" + "  " + ln;
					m_inputFieldIsOk = false;
				}
				#endregion

				#region verify batch number
				if (tbBatchNo.GetText() == string.Empty || pcb.m_batchNr <= 0)
				{
					msg += "Batch number" + "  " + ln;
					m_inputFieldIsOk = false;
				}
				#endregion

				#region verify batch month
				// Accepts months 1 to 12 only. "13" fails the upper bound, and "0" or unparsable
				// text fails the lower one.
				if (tbBatchMonth.GetText() == string.Empty
					|| pcb.m_batchMonth > 12 || pcb.m_batchMonth <= 0)
				{
					msg += "Batch month" + "  " + ln;
					m_inputFieldIsOk = false;
				}
				#endregion

				#region verify batch year
				if (tbBatchYear.GetText() == string.Empty || pcb.m_batchYear <= 0)
				{
					msg += "Batch year" + "  " + ln;
					m_inputFieldIsOk = false;
				}
				#endregion

				#region verify GARRALIA order No.
				// The order number is optional. When empty, garraliaOrderNo stays 0 and is sent as
				// 0 to CreateSensor.
				if (tbGARRALIAOrderNo.GetText() != string.Empty)
				{
					// An incomplete mask, such as a partly typed number, is rejected even when the
					// digits that were entered parse.
					if (tbGARRALIAOrderNo.MaskCompleted == false
						|| garraliaOrderNo <= 0)
					{
						msg += "GARRALIA order number" + "  " + ln;
						m_inputFieldIsOk = false;
					}
				}
				#endregion

				#region verify assigned company Id
				if (tbAssignedCompanyID.GetText() == string.Empty || assignedCompanyId <= 0)
				{
					msg += "Company ID" + "  " + ln;
					m_inputFieldIsOk = false;
				}
				#endregion

				if (!m_inputFieldIsOk)
				{
					throw new Exception(msg);
				}

				Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Start of PCB registration on Extranet...", Logger.TextBoxLogger.GetLogColor(LogLevel.DEBUG), false, true);
				// The PCB record is created first. If it fails, the exception skips the device
				// write and the sensor creation entirely.
				WebserviceInterface.Helpers.Result response = m_extranet.CreatePcb(pcb);
				if (response.status != WebserviceInterface.Helpers.Result.ResultStatus.OK)
				{
					throw new Exception("PCB could not be created on GARRALIA Extranet." +
						"Message: " + response.message + ". Action log: " + string.Join(" ", response.actions));
				}
				// Reads from the first response document. A missing node or attribute throws here
				// and lands in the catch block, even though the PCB record already exists on the
				// extranet.
				XmlNode pcb_create_xml_node = response.responses[0].SelectSingleNode("/response/output/data/pcb");
				// The PCB number returned by the extranet replaces the parsed text box value and
				// is the one written to the device. The local pcbNo still holds the text box
				// value, which is used for the sensor record below.
				pcb.m_pcbNr = Convert.ToInt32(pcb_create_xml_node.Attributes.GetNamedItem("pcb_no").Value);
				Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "PCB with serial ID " + pcb.m_pcbSerialId + " has been saved on GARRALIA Extranet; PCB No: "
					+ pcb.m_pcbNr + ".", Logger.TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);
				#region write Pcb info

				// If the port fails to open, this is only logged, and the sensor registration
				// still goes ahead.
				if (OpenPort(portCOM))
				{
					m_conmonsense.WritePcbInfo(pcb.m_pcbNr, pcb.m_batchNr, pcb.m_batchMonth, pcb.m_batchYear);
					Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "PCB info has been saved on CONMONSense.", Logger.TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);
				}
				else
					Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Unable to open CONMONSense serial port!", Logger.TextBoxLogger.GetLogColor(LogLevel.FAILURE), false, true);
				#endregion
				Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Start of CONMONSense registration on Extranet...", Logger.TextBoxLogger.GetLogColor(LogLevel.DEBUG), false, true);
				msg = string.Empty;
				SensorInfo sensorInfo = new SensorInfo();
				// The equipment number is the parsed text box value, and the sensor type is
				// derived from that same number's prefix.
				sensorInfo.p_EquipmentNr = pcbNo;
				sensorInfo.p_SensorType = DetermineSensorTypeId(pcbNo.ToString());
				sensorInfo.p_EquipmentComment = tbSensorComment.GetText();
				sensorInfo.p_ExtranetAssignedCompanyId = assignedCompanyId;
				sensorInfo.p_Demo = cbDemo.GetChecked();
				ExtranetResponse sensor_create_response = m_extranet.CreateSensor(sensorInfo.p_EquipmentNr, pcb.m_pcbSerialId, sensorInfo.p_ExtranetAssignedCompanyId,
					garraliaOrderNo, dealerPoNo, sensorInfo.p_Demo, sensorInfo.p_EquipmentComment);
				// A failed sensor creation is logged, not thrown. No message box appears,
				// m_deviceRegistered stays unchanged, and the PCB record created above remains.
				if (sensor_create_response.status != ExtranetResponse.Status.OK)
				{
					msg = "CONMONSense could not be created on GARRALIA Extranet. Message: " + Environment.NewLine; ;
					msg += sensor_create_response.message + ". Action log: " + string.Join(" ", sensor_create_response.actions);
					Logger.TextBoxLogger.AppendText(richTextBoxLog, false, msg, Logger.TextBoxLogger.GetLogColor(LogLevel.FAILURE), false, true);
				}
				else
				{
					// Unlike the PCB step, which reads the first response document, this reads the
					// last one.
					XmlNode sensor_create_xml_node = sensor_create_response.xmlDocs.Last().SelectSingleNode("/response/output/data/sensor");
					sensorInfo.p_ExtranetEquipmentId = Convert.ToInt32(sensor_create_xml_node.Attributes.GetNamedItem("id").Value);
					msg = sensor_create_response.message + " Action log: " + string.Join(" ", sensor_create_response.actions);
					Logger.TextBoxLogger.AppendText(richTextBoxLog, false, msg, Logger.TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);
					// Set as soon as the extranet record exists, before the device write, so it is
					// true even when the port then fails to open.
					m_deviceRegistered = true;
					#region write EqNo info

					if (OpenPort(portCOM))
					{
						m_conmonsense.WriteEqNo(Convert.ToInt32(sensorInfo.p_EquipmentNr));
						// Sends the enum's integer value, so the numbering of SensorType members
						// is what the device stores.
						m_conmonsense.WriteSensorType((int)sensorInfo.p_SensorType);
						Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Equipment no info has been saved on CONMONSense.", Logger.TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);

					}
					else
						Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Unable to open CONMONSense serial port!", Logger.TextBoxLogger.GetLogColor(LogLevel.FAILURE), false, true);
					#endregion
				}
			}
			catch (Exception ex)
			{
				// Line breaks are removed so a multi-line validation message fits on one log line.
				// The message box still shows the original text.
				Logger.TextBoxLogger.AppendText(richTextBoxLog, false, ex.Message.Replace(ln, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.FAILURE), false, true);
				this.ShowModalMessageBox(ex.Message, "Saving CONMONSense", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				EnablePanels(true);
			}
			finally
			{
				// Runs on success and on every failure path, so the panel is re-enabled and the
				// save flag cleared either way.
				flowLayoutPanel1.SetEnability(true);
				waitSaveProcess = false;
			}
		}

		/// <summary>
		/// Writes the equipment number, sensor type and batch straight to the device, with no
		/// extranet call. It checks the same fields as saving, except the order number and company
		/// ID. The equipment prefix is checked against DetermineSensorTypeId, and the port name
		/// comes from the combo box text.
		/// </summary>
		private void WriteCONMONSenseInfo()
		{
			string ln = Environment.NewLine;

			try
			{
				// Unlike SaveCONMONSenseOnExtranet, the port name here is the combo box text, not
				// the selected item.
				string portCOM = cbPortCom.GetText();
				m_inputFieldIsOk = true;
				string msg = "Please enter a correct:  " + ln;

				int pcbNo;
				Pcb pcb = new Pcb();
				pcb.m_pcbSerialId = m_sensorInfo.p_PcbSerialId;
				int.TryParse(tbEqNo.GetText().Trim(), out pcbNo);
				pcb.m_pcbNr = pcbNo;
				pcb.m_pcbType = DeterminePcbType(pcb.m_pcbNr);
				int.TryParse(tbBatchYear.GetText().Trim(), out pcb.m_batchYear);
				int.TryParse(tbBatchMonth.GetText().Trim(), out pcb.m_batchMonth);
				int.TryParse(tbBatchNo.GetText().Trim(), out pcb.m_batchNr);

				if (string.IsNullOrEmpty(pcb.m_pcbSerialId))
					throw new Exception("Invalid PCB Serial id");

				#region verify EqNo
				// Besides the length and sign checks, the number must map to a known sensor type.
				// For example "999000000" has 9 characters but gives SensorType.NULL, so it is
				// rejected.
				if (tbEqNo.GetText() == string.Empty || (tbEqNo.GetText().Length < 9 || pcbNo <= 0 || tbEqNo.GetText() == FACTORY_VALUE1.ToString()
					|| tbEqNo.GetText() == (-1).ToString() || DetermineSensorTypeId(tbEqNo.GetText()) == SensorType.NULL))
				{
					msg += "Equipment number" + "  " + ln;
					m_inputFieldIsOk = false;
				}
				#endregion

				#region verify batch number
				if (tbBatchNo.GetText() == string.Empty || pcb.m_batchNr <= 0)
				{
					msg += "Batch number" + "  " + ln;
					m_inputFieldIsOk = false;
				}
				#endregion

				#region verify batch month
				if (tbBatchMonth.GetText() == string.Empty
					|| pcb.m_batchMonth > 12 || pcb.m_batchMonth <= 0)
				{
					msg += "Batch month" + "  " + ln;
					m_inputFieldIsOk = false;
				}
				#endregion

				#region verify batch year
				if (tbBatchYear.GetText() == string.Empty || pcb.m_batchYear <= 0)
				{
					msg += "Batch year" + "  " + ln;
					m_inputFieldIsOk = false;
				}
				#endregion


				if (!m_inputFieldIsOk)
				{
					throw new Exception(msg);
				}

				Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Start writing information to COMMONSense...", Logger.TextBoxLogger.GetLogColor(LogLevel.DEBUG), false, true);

				msg = string.Empty;
				SensorInfo sensorIfo = new SensorInfo();
				sensorIfo.p_EquipmentNr = pcbNo;
				sensorIfo.p_BatchMonth = pcb.m_batchMonth;
				sensorIfo.p_BatchNr = pcb.m_batchNr;
				sensorIfo.p_BatchYear = pcb.m_batchYear;
				sensorIfo.p_SensorType = DetermineSensorTypeId(pcbNo.ToString());

				#region write EqNo info

				// Writes happen in this order: equipment number, then sensor type, then batch. A
				// port that fails to open is only logged, with no message box.
				if (OpenPort(portCOM))
				{
					m_conmonsense.WriteEqNo(Convert.ToInt32(sensorIfo.p_EquipmentNr));
					m_conmonsense.WriteSensorType((int)sensorIfo.p_SensorType);
					m_conmonsense.WriteBatch(sensorIfo.p_BatchNr, sensorIfo.p_BatchMonth, sensorIfo.p_BatchYear);
					Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Informations has been write on CONMONSense.", Logger.TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);

				}
				else
					Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Unable to open CONMONSense serial port!", Logger.TextBoxLogger.GetLogColor(LogLevel.FAILURE), false, true);
				#endregion
			}
			catch (Exception ex)
			{
				// Like the save path, the log line has line breaks removed while the message box
				// keeps them.
				Logger.TextBoxLogger.AppendText(richTextBoxLog, false, ex.Message.Replace(ln, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.FAILURE), false, true);
				this.ShowModalMessageBox(ex.Message, "Writing informations", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				EnablePanels(true);
			}
			finally
			{
				flowLayoutPanel1.SetEnability(true);
				waitSaveProcess = false;
			}
		}//WriteCONMONSenseInfo

		/// <summary>
		/// Refreshes the form from the device and the extranet. The controls stay disabled under a
		/// wait cursor until every read, fill and comparison step has finished.
		/// </summary>
		private void LookupAndUpdateCONMONSense()
		{
			EnabledControlsInUltraGroupBoxSensorInfo(false);
			waitCursor = false;
			this.SetCursor(Cursors.WaitCursor);
			waitCursor = true;

			LoadUserSettings();

			#region Read Infos
			// The device is read first, then the PCB and sensor lookups run. Each later step
			// depends on the state these calls leave behind.
			ReadSensorInfo();
			LookupPCBInfo();
			LookupSensorInfo(-1);
			#endregion Read Info

			#region Create/update tbCalibDate controls into UltraCalibTab
			// Runs after the read and lookup steps, and takes the sensor type from m_sensorInfo as
			// it stands at that point.
			InitVerificationTable(m_sensorInfo.p_SensorType);
			#endregion

			#region Fill sensor info fields
			InitSensorInfo();
			#endregion

			#region Compare Settings
			// The comparison comes last, after InitSensorInfo has filled the fields.
			ComparaSensorInfoAndExtranetInfo();
			#endregion

			waitCursor = false;
			this.SetCursor(Cursors.Default);
			EnabledControlsInUltraGroupBoxSensorInfo(true);
			ResetTabControl(find);
			EnableButtons(true);
			EnablePanels(true);

			// The connection thread is removed from listThreads only when it is listed, so calling
			// this when it is absent does nothing.
			if (listThreads.Contains(connectionThread))
				RemoveThread(connectionThread, ref listThreads);

			// Only the label wording changes with measuringDeviceType: microphone wording for a
			// microphone, generic measuring-device wording otherwise.
			if (measuringDeviceType == MeasuringDeviceType.Microphone)
			{
				lblMicroEqNo.SetText("Microphone: ");
				lblMicroCalibDueDate.SetText("Microphone calib. due date: ");
			}
			else
			{
				lblMicroEqNo.SetText("Measuring device: ");
				lblMicroCalibDueDate.SetText("Measuring device calib. due date: ");
			}

		}//LookupAndUpdateCONMONSense
	}//class
}//namespace
