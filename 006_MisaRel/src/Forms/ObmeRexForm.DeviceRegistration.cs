/*
 * Registers a connected device and its PCB with the SDT Extranet web service and mirrors the
 * service's record into the form. InitSaveDeviceThread runs as a worker: it connects, validates
 * the input, creates the device record through SaveDeviceOnExtranet (which re-reads it through
 * LookupDeviceInfo), then generates keys when the device reports equipment number 270990000 or 0.
 * LookupDeviceInfo and LookupPCBInfo set the shared flags sdt270IsRegistered and pcbRegistered,
 * which IsNewDevice and the status images read, so the lookups must run before IsNewDevice.
 * IsSavingWritingRunning marks a save or write in progress. Control access goes through SafeThread
 * helpers so these methods can run off the UI thread.
 */
using FSM.DotNetSSH;
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Factories;
using SDT.SharedClasses.Helpers;
using SDT.SharedClasses.Report;
using SDT.SharedClasses.Report.ListBoxReporter;
using SDT.SharedClasses.XMLDeviceConfig;
using SDT.SharedClasses.XMLSettings;
using MisaRel;
using MisaRel.Forms;
using MisaRel.Properties;
using CyriRia;
using CyriRia.SDT270SocketControl.ObmeRexCommunication;
using CyriRia.SDT270SocketControl.SDT270FirmwareCommunication;
using SDTUpdater;
using SharedFormsClasses;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Forms.Miscellaneous;
using SharedFormsClasses.Security;
using SharedFormsClasses.Style;
using SingletonLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using WebserviceInterface.Helpers;

namespace MisaRel.Forms
{
	public partial class ObmeRexForm : Form
	{
        /// <summary>
        /// fromInit arrives as object, matching the parameterized thread start signature, and is
        /// unboxed with (bool) several times, so it must be a boxed bool; true means the call comes
        /// from the init sequence, which wants exceptions instead of log lines.
        /// </summary>
        private void InitSaveDeviceThread(object fromInit)
        {
			// Raised before the connection attempt so the rest of the form sees a save in progress
			// for the whole run.
			IsSavingWritingRunning = true;
			string text = string.Empty;
			// The connection attempt always runs first; when it fails, a call with fromInit true
			// still continues with the save.
			if (TryToConnectToSDT270() || (bool)fromInit)
			{
				ClearLog();
				// These defaults are only used if VerifyInputSaveDevice fills them through ref;
				// when validation fails they are discarded.
				int assignedCompanyID = -1;
				int orderNoSDT = 0;
				// Runs before validation, so the settings are persisted even when the input is
				// rejected.
				SaveUserSettings();
				if (VerifyInputSaveDevice(ref assignedCompanyID, ref orderNoSDT))
				{
					SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Init started", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Good), false, true);
					// A failed creation throws out of this method, so in that case no keys are
					// generated and the later log lines never appear.
					SaveDeviceOnExtranet(NewEquipmentNo, m_sdt270devInfo.p_PcbSerialId, assignedCompanyID, orderNoSDT, SharedFormsClasses.Controls.SafeThread.GetText(tbPOno).Trim());
					// Re-evaluated here because the lookup inside SaveDeviceOnExtranet has just
					// refreshed sdt270IsRegistered.
					IsNewDevice();
					if (advActForm.chkBoxStepsCreateFactoryKey.Checked)
					{
						// The test uses the number read from the device, not NewEquipmentNo; a
						// device reporting 270123456, for example, takes the else branch and only
						// logs the skip.
						if (m_sdt270devInfo.p_EquipmentNr == 270990000L || m_sdt270devInfo.p_EquipmentNr == 0L)
						{
							CreateFactoryKey(NewEquipmentNo, m_sdt270devInfo.p_PcbNr);
						}
						else
						{
							SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Factory key not generated (device already has an equipment no).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Good), false, true);
						}
					}
					else
					{
						SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Factory key not generated (checkbox unchecked).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Good), false, true);
					}
					// Unlike the factory key, this step ignores the checkbox and depends only on
					// the equipment number the device reports.
					if (m_sdt270devInfo.p_EquipmentNr == 270990000L || m_sdt270devInfo.p_EquipmentNr == 0L)
					{
						GetAndStoreNewKey(NewEquipmentNo, m_sdt270devInfo.p_PcbNr);
					}
					else
					{
						SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "New key not generated (device already has an equipment no).", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Good), false, true);
					}
					SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Init completed successfully.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Good), false, true);
					// Only a manual save triggers the update. The force checkbox is ticked before
					// StartDynamicUpdate and cleared after it, so the forced state lasts just for
					// this one call.
					if (!(bool)fromInit)
					{
						SharedFormsClasses.Controls.SafeThread.SetCheckedValue(advActForm.chkBoxManualForceUpdate, true);
						StartDynamicUpdate(true, true);
						SharedFormsClasses.Controls.SafeThread.SetCheckedValue(advActForm.chkBoxManualForceUpdate, false);
					}
				}
				else
				{
					// The flag is dropped before the throw, because the throw skips the reset at
					// the end of the method.
					IsSavingWritingRunning = false;
					text = "Incorrect data typed for device registration";
					if ((bool)fromInit)
					{
						throw new Exception(text);
					}
					SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, text, SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Fail), false, true);
				}
			}
			else
			{
				IsSavingWritingRunning = false;
				text = "Unable to connect to " + sdt2xxDeviceName + ", is the device powered on ?";
				// Drops the half-open connection so the next attempt starts from a disconnected
				// state.
				DisconnectSDT270(true);
				if ((bool)fromInit)
				{
					throw new Exception(text);
				}
				SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, text, SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Fail), false, true);

			}
			IsSavingWritingRunning = false;
			// Unregisters this worker from listThread once the save finished or failed without an
			// exception.
			SDT.SharedClasses.Helpers.SharedMethods.RemoveThread(saveThread, ref listThread);
		}

        /// <summary>
        /// Writes the typed equipment number into the connected device and reports the outcome both
        /// in the log box and in a modal message box. Errors are caught here, and the finally block
        /// always clears IsSavingWritingRunning.
        /// </summary>
        private void WriteEqInfoOnDeviceThread()
		{
			// A newline string used to strip line breaks from the log copy of a message, while the
			// message box keeps the original text.
			string text = Environment.NewLine;
			string text2 = string.Empty;
			bool flag = true;
			// Reads the control directly rather than through SafeThread. A text that does not
			// parse leaves result at 0, which is then judged only by the prefix check.
			int.TryParse(tbEqNr.Text.Trim(), out int result);
			try
			{
				// Since && binds tighter than ||, the input is rejected when the text is non-empty
				// with an incomplete mask, or when the number lacks the SDT270 prefix whatever the
				// mask state.
				if (tbEqNr.Text.Trim() != string.Empty && !tbEqNr.MaskCompleted || !SDT.SharedClasses.Helpers.SharedMethods.IsDevicePrefixCorrect((long)result, SDT.SharedClasses.Enums.DeviceFamilyType.SDT270))
				{
					text2 = "Please enter a correct equipment number! ";
					flag = false;
				}
				if (flag)
				{
					// A fresh connection to the address in the IP box is opened for each write.
					SDT270Communication val = new SDT270Communication(txt_IPAddress.Text);
					// The shared device info is changed before the write, so it keeps the new
					// number even if WriteDeviceInfo throws.
					m_sdt270devInfo.p_EquipmentNr = result;
					val.WriteDeviceInfo(m_sdt270devInfo);
					SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "The equipment number has been successfully written in the device! ".Replace(text, string.Empty), SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Normal), false, true);
					SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(this, "The equipment number has been successfully written in the device! ", "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				}
				else
				{
					SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, text2.Replace(text, string.Empty), SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Normal), false, true);
					SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(this, text2, "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
				}
			}
			catch (Exception ex)
			{
				SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Error while writting equipment number in the device : " + ex.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Normal), false, true);
				SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(this, ex.Message, "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
			}
			finally
			{
				// Cleared on success, rejection and exception alike.
				IsSavingWritingRunning = false;
			}
		}

        /// <summary>
        /// Creates the device record on the Extranet from the arguments plus the comment and demo
        /// controls, then re-reads the stored record so the form shows the server's values. Any
        /// failure is thrown to the caller.
        /// </summary>
        private void SaveDeviceOnExtranet(long _eqNo, string _pcbSerialId, int _assignedCompanyID, int _orderNoSDT, string _POno)
		{
			// Reset before the request so a failed call leaves no id from an earlier device
			// behind.
			m_sdt270devInfoExtranet.p_ExtranetEquipmentId = -1;
			SDTDeviceInfo sdTDeviceInfo = new SDTDeviceInfo();
			sdTDeviceInfo.p_EquipmentNr = _eqNo;
			sdTDeviceInfo.p_PcbSerialId = _pcbSerialId;
			sdTDeviceInfo.p_ExtranetAssignedCompanyId = _assignedCompanyID;
			sdTDeviceInfo.p_SDTPoNo = _orderNoSDT;
			sdTDeviceInfo.p_PoNo = _POno;
			sdTDeviceInfo.p_EquipmentComment = SharedFormsClasses.Controls.SafeThread.GetText(tbDeviceComment);
			sdTDeviceInfo.p_Demo = SharedFormsClasses.Controls.SafeThread.GetChecked(cbDemo);

			// Kept in the shared response field, which the LookupDeviceInfo call further down
			// replaces.
			m_deviceInfoExtranetResponse = m_Extranet.CreateDevice(sdTDeviceInfo, DeviceType.SDT2xxUsb);
			if (m_deviceInfoExtranetResponse.status != ExtranetResponse.Status.success)
			{
				string text = string.Empty;
				if (m_sdt270devInfoExtranet.p_ExtranetEquipmentId > 0)
				{
					text = "Device " + m_sdt270devInfoExtranet.p_ExtranetEquipmentId.ToString() + " could not be updated on SDT Extranet. Message: ";
				}
				else
				{
					text = "Device could not be created on SDT Extranet. Message: ";
				}
				IsSavingWritingRunning = false;
				// The service's action log is appended, joined by spaces, to give the operator the
				// server-side steps.
				throw new Exception(text + m_deviceInfoExtranetResponse.message + ". Action log: " + string.Join(" ", m_deviceInfoExtranetResponse.actions.ToArray()));
			}
			// The new id is read from the last XML document of the response. The device node and
			// its id attribute must both be present, or this line and the next throw.
			XmlNode xmlNode = ((IEnumerable<XmlDocument>)m_deviceInfoExtranetResponse.xmlDocs).Last<XmlDocument>().SelectSingleNode("/response/output/data/device");
			m_sdt270devInfoExtranet.p_ExtranetEquipmentId = Convert.ToInt32(xmlNode.Attributes.GetNamedItem("id").Value);
			SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Device " + m_sdt270devInfoExtranet.p_ExtranetEquipmentId.ToString() + " with equipment number " + _eqNo.ToString() + " has been saved on SDT Extranet.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Good), false, true);
			// The modal confirmation is suppressed during init and init-calibration runs, so those
			// sequences are not halted waiting for a click.
			if (!IsInitCalibRunning && !IsInitRunning)
			{
				SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(this, "Device " + m_sdt270devInfoExtranet.p_ExtranetEquipmentId.ToString() + " with equipment number " + _eqNo.ToString() + " has been saved on SDT Extranet.", "Saving Device", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
			}
			// A 300 ms pause before the record is re-read by its new id.
			Thread.Sleep(300);
			LookupDeviceInfo(m_sdt270devInfoExtranet.p_ExtranetEquipmentId); // Refresh device info :D
			// Cleared here even when InitSaveDeviceThread is the caller and still has key
			// generation ahead.
			IsSavingWritingRunning = false;
		}

        /// <summary>
        /// Sends the PCB to the Extranet and copies the pcb_no returned in the first response
        /// document into the same object, which is returned. Any failure is logged in red and
        /// rethrown to the caller.
        /// </summary>
        private Pcb SavePcbOnExtranet(Pcb _pcb)
		{
			try
			{
				Result pcbResponse = m_Extranet.CreatePcb(_pcb);
				if (pcbResponse.status != Result.ResultStatus.success)
				{
					_ = string.Empty;
					throw new Exception("PCB could not be created on SDT Extranet. Message: " + pcbResponse.message + ". Action log: " + string.Join(" ", pcbResponse.actions.ToArray()));
				}
				XmlNode xmlNode = pcbResponse.responses[0].SelectSingleNode("/response/output/data/pcb");
				_pcb.m_pcbNr = Convert.ToInt32(xmlNode.Attributes.GetNamedItem("pcb_no").Value);
				SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "PCB " + _pcb.m_pcbId.ToString() + " has been saved on SDT Extranet; PCB No: " + _pcb.m_pcbNr.ToString() + ".", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Good), false, true);
			}
			catch (Exception ex)
			{
				SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, ex.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Fail), false, true);
				throw ex;
			}
			return _pcb;
		}

        /// <summary>
        /// Copies the Extranet record into the read-only Extra fields, where zero or empty values
        /// show as "-". The editable registration inputs are refreshed only when no calibration or
        /// action is running.
        /// </summary>
        private void ShowExtranetDeviceInfo()
        {
            if (m_sdt270devInfoExtranet != null)
            {
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtraEqNo, m_sdt270devInfoExtranet.p_EquipmentNr != 0 ? m_sdt270devInfoExtranet.p_EquipmentNr.ToString() : "-");
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtraFPGA, m_sdt270devInfoExtranet.p_FpgaVersionNo != 0 ? m_sdt270devInfoExtranet.p_FpgaVersionNo.ToString() : "-");

                // evaluate calibration status with extranet calibration date
                bool flag = FormsMethods.CheckCalibrationDate(m_sdt270devInfoExtranet.p_CalibrationDueDate, tbExtraCalibrated);
                // CheckCalibrationDate also receives the calibration text box and returns the
                // status used for the image.
                ChangeStatusImage(flag ? imageStatusCheck : imageStatusUncheck, picBoxDeviceCalibratedStatusValue);
                DetermineLifetimeWarrantyStatus(m_sdt270devInfoExtranet.p_LifeTimeWarrantyStatus);

                // An unset DateTime formats as 0001-01-01, so a device never calibrated on the
                // Extranet shows "????-??-??".
                SharedFormsClasses.Controls.SafeThread.SetText(tbDeviceCalibrated, m_sdt270devInfoExtranet.p_CalibratedOn.ToString("yyyy-MM-dd") != "0001-01-01" ? m_sdt270devInfoExtranet.p_CalibratedOn.ToString("yyyy-MM-dd") : "????-??-??");
                if (m_sdt270devInfoExtranet.p_DeviceType.ToString() != string.Empty)
                {
                    // Any device type whose name contains MK2 is shown as SDT270; other names are
                    // shown as they are.
                    SharedFormsClasses.Controls.SafeThread.SetText(tbExtraDeviceType, m_sdt270devInfoExtranet.p_DeviceType.ToString().Contains("MK2") ? "SDT270" : m_sdt270devInfoExtranet.p_DeviceType.ToString());
                }
                else
                {
                    SharedFormsClasses.Controls.SafeThread.SetText(tbExtraDeviceType, "-");
                }
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtraPoNo, m_sdt270devInfoExtranet.p_PoNo != string.Empty ? m_sdt270devInfoExtranet.p_PoNo : "-");
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtraAssignedCompanyID, m_sdt270devInfoExtranet.p_ExtranetAssignedCompanyId != 0 ? m_sdt270devInfoExtranet.p_ExtranetAssignedCompanyId.ToString() : "-");
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtraSDTOrder, m_sdt270devInfoExtranet.p_SDTPoNo != 0 ? m_sdt270devInfoExtranet.p_SDTPoNo.ToString() : "-");
                SharedFormsClasses.Controls.SafeThread.SetCheckedValue(cbExtraDemo, m_sdt270devInfoExtranet.p_Demo);
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtraDeviceComment, m_sdt270devInfoExtranet.p_EquipmentComment);
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtraFirmware, m_sdt270devInfoExtranet.p_FirmwareVersionNo != 0 ? m_sdt270devInfoExtranet.p_FirmwareVersionNo.ToString() : "-");
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtraKernel, m_sdt270devInfoExtranet.p_KernelVersionNo != 0 ? m_sdt270devInfoExtranet.p_KernelVersionNo.ToString() : "-");
                SharedFormsClasses.Controls.SafeThread.SetText(tbExtraUboot, m_sdt270devInfoExtranet.p_UbootVersionNo != 0 ? m_sdt270devInfoExtranet.p_UbootVersionNo.ToString() : "-");

                // set device device values
                if (!isCalibOrActionRunning)
				{
                    SharedFormsClasses.Controls.SafeThread.SetCheckedValue(cbDemo, m_sdt270devInfoExtranet.p_Demo);
                    SharedFormsClasses.Controls.SafeThread.SetText(tbDeviceComment, m_sdt270devInfoExtranet.p_EquipmentComment);
					SharedFormsClasses.Controls.SafeThread.SetText(tbSDTOrderNo, m_sdt270devInfoExtranet.p_SDTPoNo != 0 ? m_sdt270devInfoExtranet.p_SDTPoNo.ToString() : string.Empty);
					// Unlike the Extra field, the input shows a company id of 0 as "0" instead of
					// leaving it blank.
					SharedFormsClasses.Controls.SafeThread.SetText(tbAssignedCompanyID, m_sdt270devInfoExtranet.p_ExtranetAssignedCompanyId.ToString());
					SharedFormsClasses.Controls.SafeThread.SetText(tbPOno, m_sdt270devInfoExtranet.p_PoNo);
				}
			}
		}

        /// <summary>
        /// With the default -1 the device is looked up by the equipment number and PCB serial read
        /// from the device; any deviceId of 0 or more is looked up directly. Failures are logged as
        /// warnings and never thrown, and the status image, links and IsNewDevice are updated in
        /// every case.
        /// </summary>
        private void LookupDeviceInfo(int deviceId = -1)
        {
            bool onlyWriteDevInfo = false;
            // Reset so that a failed lookup leaves no id from an earlier record.
            m_sdt270devInfoExtranet.p_ExtranetEquipmentId = -1;
            try
            {
                if (deviceId > -1)
                {
                    m_deviceInfoExtranetResponse = m_Extranet.LookupDevice(deviceId);
                }
                else
                {
                    m_deviceInfoExtranetResponse = m_Extranet.LookupDevice(m_sdt270devInfo.p_EquipmentNr, m_sdt270devInfo.p_PcbSerialId);
                }
                if (m_deviceInfoExtranetResponse.status != ExtranetResponse.Status.success)
                {
                    sdt270IsRegistered = false;
                    throw new Exception("Unexpected error at SDT Extranet request: " + m_deviceInfoExtranetResponse.message + ". Action log: " + string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()));
                }
                // The first returned object must be an SDTDeviceInfo. An empty list or another
                // type throws, which the outer catch turns into a warning.
                m_sdt270devInfoExtranet = (SDTDeviceInfo)m_deviceInfoExtranetResponse.objects[0];
                try
                {
                    // The device type known to the Extranet is copied onto the local device info.
                    m_sdt270devInfo.p_DeviceType = m_sdt270devInfoExtranet.p_DeviceType;
                    sdt270IsRegistered = true;

                    ShowExtranetDeviceInfo();
                    ShowAssignmentInfo();

                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Device info retrieved from SDT Extranet. ", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Good), false, true);
                    // A record carrying equipment number 270990000 is shown, but the device still
                    // counts as unregistered and goes on to the registration prompt below.
                    if (m_sdt270devInfoExtranet.p_EquipmentNr == 270990000)
                    {
                        sdt270IsRegistered = false;
                        onlyWriteDevInfo = true;
                    }
                }
                catch (Exception ex)
                {
                    sdt270IsRegistered = false;
                    // Display and assignment errors are rewrapped with the action log and handled
                    // by the outer catch.
                    throw new Exception("Unexpected error at SDT Extranet response: " + ex.Message + ". Action log: " + string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()));
                }
            }
            catch (Exception ex2)
            {
                sdt270IsRegistered = false;

                SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Problem detected while looking up device info on SDT Extranet: " + ex2.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Warn), false, true);
                onlyWriteDevInfo = true;
                // Clears the assignment fields so they do not show data from an earlier device.
                this.ClearAssignmentInfo();
            }
            finally
            {
				ChangeStatusImage(sdt270IsRegistered ? imageStatusCheck : imageStatusUncheck, picBoxDeviceRegisteredStausValue);
				// The && short-circuits, so the company id of a possibly stale record is read only
				// when the device counts as registered; assignment links need a company id above
				// 0.
				ManageLnkRefresh(sdt270IsRegistered, sdt270IsRegistered && m_sdt270devInfoExtranet.p_ExtranetAssignedCompanyId > 0);
				this.IsNewDevice();
			}


            // Runs after the finally, when the device is unregistered, the lookup failed, or the
            // device itself reports 270990000 or 0.
            if (onlyWriteDevInfo == true || m_sdt270devInfo.p_EquipmentNr == 270990000 || m_sdt270devInfo.p_EquipmentNr == 0)
			{
                if (m_LoggedOnContact.Company.CompanyRole == ExtranetCompanyRole.SDT)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "An initial calibration is needed to register the device!", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Fail), false, true);
                    // SDT company users get the equipment number field enabled on the UI thread so
                    // they can register; other roles only get the blocking message.
                    SharedFormsClasses.Controls.SafeThread.InvokeMethod(this, new ThreadStart(ActivateTxtEquipmentNo), m_formIsClosed);
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "No actions allowed before device has been registered!", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Fail), false, true);
                }
			}
		}

        /// <summary>
        /// Looks up the PCB by the serial read from the device and shows it. pcbRegistered drives
        /// the status image and whether the init group box is enabled, and errors are logged, never
        /// thrown.
        /// </summary>
        private void LookupPCBInfo()
		{
			try
			{
				ExtranetResponse extranetResponse = m_Extranet.LookupPcb(m_sdt270devInfo.p_PcbSerialId);
				if (extranetResponse.status != ExtranetResponse.Status.success)
				{
					pcbRegistered = false;
					throw new Exception("Unexpected error at SDT Extranet request: " + extranetResponse.message + ". Action log: " + string.Join(".. ", extranetResponse.actions.ToArray()));
				}
				// The first returned object must be an EquipmentInfo; otherwise the cast throws
				// and the PCB counts as unregistered.
				m_pcbInfoExtranet = (EquipmentInfo)extranetResponse.objects[0];

                ShowExtranetPcbInfo();

				// Set only after the display succeeded, so an error while showing the PCB also
				// leaves it unregistered.
				pcbRegistered = true;
			}
			catch (Exception ex)
			{
				pcbRegistered = false;

				SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, ex.Message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Fail), false, true);
			}
			finally
			{
				ChangeStatusImage(pcbRegistered ? imageStatusCheck : imageStatusUncheck, picBoxPcbRegisteredStausValue);
				SharedFormsClasses.Controls.SafeThread.SetEnability(gbInitDevice, pcbRegistered);
			}
		}

        /// <summary>
        /// The device link group and the assignment link group each consist of an icon, a link and
        /// a refresh button, and each group is shown or hidden as a whole.
        /// </summary>
        private void ManageLnkRefresh(bool showDeviceLnk, bool showAssignementLnk)
        {
            SharedFormsClasses.Controls.SafeThread.SetVisibility(icoLnkExtranetDevices, showDeviceLnk);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(lnkExtranetDevices, showDeviceLnk);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(btnRefreshDeviceInfo, showDeviceLnk);

            SharedFormsClasses.Controls.SafeThread.SetVisibility(icoLnkExtranetCompanies, showAssignementLnk);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(lnkExtranetCompanies, showAssignementLnk);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(btnRefreshAssignmentInfo, showAssignementLnk);
        }

        /// <summary>
        /// detect if sdt270 unit is already registered on extranet
        /// </summary>
        private void IsNewDevice()
		{
            // Only SDT admins are affected; for other users neither branch runs and the inputs
            // keep their current look and handlers.
            if (!sdt270IsRegistered && userIsSDTAdmin)
            {
                if (!pcbRegistered)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(txtLogBox, "Register the PCB information on the extranet first before registering the device information on the extranet.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Good), false, true);
                }

                // Refills the inputs from the tmp_ values, with zero numbers and empty strings
                // shown as blank fields.
                SharedFormsClasses.Controls.SafeThread.SetText(tbEqNr, (tmp_eqNr != 0) ? tmp_eqNr.ToString() : string.Empty);
                SharedFormsClasses.Controls.SafeThread.SetText(tbAssignedCompanyID, (tmp_assignCompanyId != 0) ? tmp_assignCompanyId.ToString() : string.Empty);
                SharedFormsClasses.Controls.SafeThread.SetText(tbPOno, (tmp_poNo != string.Empty) ? tmp_poNo : string.Empty);
                SharedFormsClasses.Controls.SafeThread.SetText(tbSDTOrderNo, (tmp_sdtOrderNo != 0) ? tmp_sdtOrderNo.ToString() : string.Empty);
                SharedFormsClasses.Controls.SafeThread.SetText(tbDeviceComment, tmp_deviceComment);

                SharedFormsClasses.Controls.SafeThread.SetBackColor(tbEqNr, SharedFormsClasses.Style.Colors.ORANGE_GENERAL);
                SharedFormsClasses.Controls.SafeThread.SetBackColor(tbAssignedCompanyID, SharedFormsClasses.Style.Colors.ORANGE_GENERAL);
                SharedFormsClasses.Controls.SafeThread.SetBackColor(tbPOno, SharedFormsClasses.Style.Colors.ORANGE_GENERAL);
                SharedFormsClasses.Controls.SafeThread.SetBackColor(tbSDTOrderNo, SharedFormsClasses.Style.Colors.ORANGE_GENERAL);
                SharedFormsClasses.Controls.SafeThread.SetBackColor(tbDeviceComment, SharedFormsClasses.Style.Colors.ORANGE_GENERAL);
                SharedFormsClasses.Controls.SafeThread.SetBackColor(cbDemo, SharedFormsClasses.Style.Colors.ORANGE_GENERAL);

                // control_Changed is attached so edits to the highlighted inputs are noticed while
                // the device is unregistered.
                this.tbEqNr.TextChanged += new EventHandler(this.control_Changed);
                this.tbAssignedCompanyID.TextChanged += new EventHandler(this.control_Changed);
                this.tbPOno.TextChanged += new EventHandler(this.control_Changed);
                this.tbSDTOrderNo.TextChanged += new EventHandler(this.control_Changed);
                this.tbDeviceComment.TextChanged += new EventHandler(this.control_Changed);
                this.cbDemo.CheckedChanged += new EventHandler(this.control_Changed);

                SharedFormsClasses.Controls.SafeThread.SetVisibility(labelInfoValuesDevice, true);
            }
            else if (sdt270IsRegistered && userIsSDTAdmin)
            {
                SharedFormsClasses.Controls.SafeThread.SetBackColor(tbEqNr, System.Drawing.SystemColors.Window);
                SharedFormsClasses.Controls.SafeThread.SetBackColor(tbAssignedCompanyID, System.Drawing.SystemColors.Window);
                SharedFormsClasses.Controls.SafeThread.SetBackColor(tbPOno, System.Drawing.SystemColors.Window);
                SharedFormsClasses.Controls.SafeThread.SetBackColor(tbSDTOrderNo, System.Drawing.SystemColors.Window);
                SharedFormsClasses.Controls.SafeThread.SetBackColor(tbDeviceComment, System.Drawing.SystemColors.Window);
                SharedFormsClasses.Controls.SafeThread.SetBackColor(cbDemo, System.Drawing.SystemColors.Control);

                // Removal with a new delegate works because delegates with the same target and
                // method compare equal, so the handlers attached in the other branch are detached.
                this.tbEqNr.TextChanged -= new EventHandler(this.control_Changed);
                this.tbAssignedCompanyID.TextChanged -= new EventHandler(this.control_Changed);
                this.tbPOno.TextChanged -= new EventHandler(this.control_Changed);
                this.tbSDTOrderNo.TextChanged -= new EventHandler(this.control_Changed);
                this.tbDeviceComment.TextChanged -= new EventHandler(this.control_Changed);
                this.cbDemo.CheckedChanged -= new EventHandler(this.control_Changed);

                SharedFormsClasses.Controls.SafeThread.SetVisibility(labelInfoValuesDevice, false);
            }
        }
	}
}
