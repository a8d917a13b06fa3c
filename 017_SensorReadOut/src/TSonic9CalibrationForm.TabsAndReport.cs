/*
 * Drives the calibration form's UI state and its calibration report. It covers the PCB entry
 * fields for dealers, the tab and group visibility that follows the connection, registration and
 * calibration flags, and button enabling that is held back while a connect or calibration is under
 * way. ReloadData and Report disable the buttons, do their work, then in a finally block re-enable
 * them and remove their worker thread from listThreads. Report turns the checkbox states and
 * TestBtnBtn.Tag into test results and opens a calibration session on the extranet. Its session id
 * keys the functional and sensor test records, the report number and the upload.
 */
using FSM.DotNetSSH;
using Infragistics.Win.UltraWinTabControl;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SharedFormsClasses;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Style;
using SingletonLogger;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface;
using Logger = SingletonLogger.Logger;
using SensorReadOut.TSONIC;
using Infragistics.Shared;

namespace SensorReadout
{
    public partial class TSonic9CalibrationForm : Form
    {
	/// <summary>
	/// The form changes only for dealers. An unregistered PCB opens the PCB fields for input, and a
	/// registered one locks them again. Other user groups only get the status picture updated. Each
	/// call that takes the unregistered branch adds one more control_Changed subscription per
	/// field, and the registered branch removes one.
	/// </summary>
	private void IsNewPcb()
	{
		this.LoadUserSettings();
		this.ChangeStatusPictureBox((this.m_TSonic9.PCBRegistered ? this.checkStatusImage : this.uncheckStatusImage), this.picBoxPcbRegisteredStausValue);
		if (!this.m_TSonic9.PCBRegistered && this.FExtranet.Operator.User.UserGroup == ExtranetUserGroup.Dealer)
		{
			this.gbInitTransmitter.SetEnability(false);
			this.txtPcbComment.SetReadOnly(false);
			this.labelInfoValuesPCB.SetVisibility(true);
			// Zero stands for "no value", so a stored 0 shows as an empty box, while 1234 shows as
			// "1234"; the same holds for the three batch fields.
			this.txtPCBno.SetText((this.m_tmpPcbNo == 0) ? string.Empty : this.m_tmpPcbNo.ToString());
			this.txtBatchNo.SetText((this.m_tmpBatchNo == 0) ? string.Empty : this.m_tmpBatchNo.ToString());
			this.txtBatchMonth.SetText((this.m_tmpBatchMonth == 0) ? string.Empty : this.m_tmpBatchMonth.ToString());
			this.txtBatchYear.SetText((this.m_tmpBatchYear == 0) ? string.Empty : this.m_tmpBatchYear.ToString());
			this.txtPcbComment.SetText(this.m_tmpPcbComment);
			this.txtPCBno.SetBackColor(Colors.ORANGE_GENERAL);
			this.txtBatchNo.SetBackColor(Colors.ORANGE_GENERAL);
			this.txtBatchMonth.SetBackColor(Colors.ORANGE_GENERAL);
			this.txtBatchYear.SetBackColor(Colors.ORANGE_GENERAL);
			this.txtPcbComment.SetBackColor(Colors.ORANGE_GENERAL);
			this.txtPCBno.TextChanged += new EventHandler(this.control_Changed);
			this.txtBatchNo.TextChanged += new EventHandler(this.control_Changed);
			this.txtBatchMonth.TextChanged += new EventHandler(this.control_Changed);
			this.txtBatchYear.TextChanged += new EventHandler(this.control_Changed);
			this.txtPcbComment.TextChanged += new EventHandler(this.control_Changed);
			this.ClearExtranetPCBInfo();
		}
		else
		{
			if (this.m_TSonic9.PCBRegistered && this.FExtranet.Operator.User.UserGroup == ExtranetUserGroup.Dealer)
			{
				this.txtPCBno.SetBackColor(Color.White);
				this.txtBatchNo.SetBackColor(Color.White);
				this.txtBatchMonth.SetBackColor(Color.White);
				this.txtBatchYear.SetBackColor(Color.White);
				this.txtPcbComment.SetBackColor(Color.White);
				this.gbInitTransmitter.SetEnability(true);
				this.labelInfoValuesPCB.SetVisibility(false);
				this.txtPcbComment.SetReadOnly(true);
				// Removal works with a new delegate instance because delegate equality compares
				// target and method.
				this.txtPCBno.TextChanged -= new EventHandler(this.control_Changed);
				this.txtBatchNo.TextChanged -= new EventHandler(this.control_Changed);
				this.txtBatchMonth.TextChanged -= new EventHandler(this.control_Changed);
				this.txtBatchYear.TextChanged -= new EventHandler(this.control_Changed);
				this.txtPcbComment.TextChanged -= new EventHandler(this.control_Changed);
			}
		}
	}

	private void AssignementInfoActions(bool status)
	{
		this.icoLnkExtranetCompanies.SetVisibility(status);
		this.lnkExtranetCompanies.SetVisibility(status);
		this.btnRefreshAssignementInfo.SetVisibility(status);
	}

	private void DeviceInfoActions(bool status)
	{
		this.icoLnkExtranetDevice.SetVisibility(status);
		this.lnkExtranetDevice.SetVisibility(status);
		this.btnRefreshDeviceInfo.SetVisibility(status);
	}

	private void AllLinkActions(bool status)
	{
		this.DeviceInfoActions(status);
		this.AssignementInfoActions(status);
	}

	/// <summary>
	/// btnScan reads connectBtn.Visible after it has just been set, so these two lines must stay in
	/// this order. The Visible getter also returns false while a parent is hidden, which would show
	/// btnScan in that case.
	/// </summary>
	private void TopPanelButtonBehavior()
	{
		this.connectBtn.SetVisibility(!this.tSonicStatus);
		this.disconnectBtn.SetVisibility(this.tSonicStatus);
		this.btnScan.SetVisibility(!this.connectBtn.Visible);
		this.connectToServerBtn.SetVisibility(this.garralia270Status);
	}

	private void SetSelectedTab()
	{
		// The tab is looked up in the control's Tabs by the page's tab key: Equipment Info when
		// the T-Sonic is connected, Connection otherwise.
		this.ultraTabControlCenter.SetSelectedTab((this.tSonicStatus ? this.ultraTabControlCenter.Tabs[this.ultraTabPageEquipmentInfo.Tab.Key] : this.ultraTabControlCenter.Tabs[this.ultraTabPageConnection.Tab.Key]) as UltraTab);
	}

	/// <summary>
	/// The finally block re-enables the buttons and unregisters dataThread even when a lookup
	/// throws.
	/// </summary>
	private void ReloadData()
	{
		try
		{
			this.EnableButtonsAndCursor(false);
			this.LookupPCBInfo();
			this.LookupDeviceInfo();
		}
		finally
		{
			this.EnableButtonsAndCursor(true);
			SharedMethods.RemoveThread(this.dataThread, ref this.listThreads);
		}
	}

	private void SetTabStatus()
	{
		// NullReferenceException, ObjectDisposedException and InvalidOperationException are
		// swallowed, so the controls stay as far as they were updated when one is thrown.
		try
		{
			if (this.m_TSonic9 != null)
			{
				// True only when the T-Sonic, the QC device, the server and the probe are all
				// connected.
				bool flag = this.tSonicStatus && this.garralia270Status && this.serverStatus && this.tProbStatus;
				// True only when the T-Sonic device and PCB, the QC device and the probe are all
				// registered.
				bool flag2 = this.m_TSonic9.DeviceRegistered && this.m_TSonic9.PCBRegistered && (this.garralia270IsRegistered && this.tProbeIsRegistered);
				bool flag3 = this.garralia270IsCalibrated && this.tProbeIsCalibrated;
				this.tableLayoutEquipInfo.SetVisibility(this.tSonicStatus);
				this.ultraTabPageEquipmentInfo.SetTabVisibility(this.tSonicStatus);
				// The Actions table, BLE group and tab need only the connection plus device and
				// PCB registration, not the QC device or probe.
				this.tableLayoutPanelActions.SetVisibility(this.tSonicStatus && (this.m_TSonic9.DeviceRegistered && this.m_TSonic9.PCBRegistered));
				this.gbBleUpdate.SetVisibility(this.tSonicStatus && this.m_TSonic9.DeviceRegistered && this.m_TSonic9.PCBRegistered);
				this.ultraTabPageActions.SetTabVisibility(this.tSonicStatus && this.m_TSonic9.DeviceRegistered && this.m_TSonic9.PCBRegistered);
				this.tableLayoutPanelCalibration.SetVisibility(flag);
				this.ultraTabPageCalibration.SetTabVisibility(flag);
				// Dealer actions and calibration need all three conditions. For example,
				// everything connected and registered but the QC device uncalibrated gives flag3
				// false, disables both groups and shows "<qcDeviceName> is not calibrated".
				this.gbDealerActions.SetEnability(flag && flag2 && flag3);
				this.gbCalibration.SetEnability(flag && flag2 && flag3);
				string text = string.Empty;
				// Messages are ranked: T-Sonic registration first, then QC device or probe
				// registration, then calibration. If only a connection is missing, text stays
				// empty while the label is still made visible.
				if (!flag || !flag3 || !flag2)
				{
					if (!this.m_TSonic9.DeviceRegistered || !this.m_TSonic9.PCBRegistered)
					{
						text = "T-Sonic is not registered";
					}
					else
					{
						if (!this.garralia270IsRegistered || !this.tProbeIsRegistered)
						{
							if (!this.garralia270IsRegistered && this.tProbeIsRegistered)
							{
								text = this.qcDeviceName + " is not registered";
							}
							else
							{
								if (!this.tProbeIsRegistered && this.garralia270IsRegistered)
								{
									text = "Probe is not connected or not registered";
								}
								else
								{
									text = this.qcDeviceName + " and Probe are not registered";
								}
							}
						}
						else
						{
							if (!this.garralia270IsCalibrated || !this.tProbeIsCalibrated)
							{
								if (!this.garralia270IsCalibrated && this.tProbeIsCalibrated)
								{
									text = this.qcDeviceName + " is not calibrated";
								}
								else
								{
									if (!this.tProbeIsCalibrated && this.garralia270IsCalibrated)
									{
										text = "Probe is not calibrated";
									}
									else
									{
										text = this.qcDeviceName + " and Probe are not calibrated";
									}
								}
							}
						}
					}
				}
				this.lblActionsNotCalibrated.SetVisibility(!flag || !flag3 || !flag2);
				this.lblActionsNotCalibrated.SetText(text);
			}
		}
		catch (NullReferenceException)
		{
			// do nothing
		}
		catch (ObjectDisposedException)
		{
			// do nothing
		}
		catch (InvalidOperationException)
		{
			// do nothing
		}
	}

	private void EnableButtonsAndCursor(bool value)
	{
		// Does nothing at all while any of onUSBConnect, onConnect, onPortComConnect or
		// calibrationInProgress is set, so callers must clear those flags first.
		if (!this.onUSBConnect && !this.onConnect && !this.onPortComConnect && !this.calibrationInProgress)
		{
			// The test buttons are enabled only when value is true and StartBtn.Tag holds the
			// boxed int 1. The cast requires Tag to be a boxed int.
			this.EnableButtons(value, value && (int)this.StartBtn.Tag == 1);
			this.SetCursor(value ? Cursors.Default : Cursors.WaitCursor);
		}
	}

	private void EnableButtons(bool status, bool testButtonStatus)
	{
		this.disconnectBtn.SetEnability(status);
		this.connectToServerBtn.SetEnability(status);
		this.connectBtn.SetEnability(status);
		this.btnScan.SetEnability(status);
		this.SaveDeviceBtn.SetEnability(status);
		this.SavePCBBtn.SetEnability(status);
		this.buttonEquipmentNoPlus.SetEnability(status);
		this.buttonEquipmentNoMinus.SetEnability(status);
		this.buttonPcbNoMinus.SetEnability(status);
		this.buttonPcbNoPlus.SetEnability(status);
		this.StartBtn.SetEnability(status);
		this.ComPortcomboBox.SetEnability(status);
		this.lnkExtranetCompanies.SetEnability(status);
		this.lnkExtranetDevice.SetEnability(status);
		this.btnRefreshDeviceInfo.SetEnability(status);
		this.btnRefreshAssignementInfo.SetEnability(status);
		this.btnReportPathBrowse.SetEnability(status);
		this.txtReportDir.SetEnability(status);
		this.cbDemo.SetEnability(status);
		this.checkBoxDocOpen.SetEnability(status);
		this.checkBoxDocPrint.SetEnability(status);
		this.comboBoxPrinter.SetEnability(status);
		this.comboBoxPrinterConnection.SetEnability(status);
		this.lnkExtranet.SetEnability(status);
		this.writeEqInfoBtn.SetEnability(status);
		this.writePCBBtn.SetEnability(status);
		this.TestLedBtn.SetEnability(testButtonStatus);
		this.TestBtnBtn.SetEnability(testButtonStatus);
		this.testBuzzerBtn.SetEnability(testButtonStatus);
		this.testSegmentBtn.SetEnability(testButtonStatus);
		this.StartAllLevelBtn.SetEnability(testButtonStatus);
		this.StartVerificationBtn.SetEnability(testButtonStatus);
		this.TestLedcheckBox.SetEnability(testButtonStatus);
		this.testBuzzercheckBox.SetEnability(testButtonStatus);
		this.testSegmentCheckBox.SetEnability(testButtonStatus);
		// The BLE button is touched only when the test buttons are enabled. It is enabled with the
		// Normal colour when MustUpdateBLE(lastBLEVersion) is true; otherwise it is disabled with
		// the Success colour.
		if (testButtonStatus)
		{
			if (this.m_TSonic9.MustUpdateBLE(this.lastBLEVersion))
			{
				this.BleUpdateBtn.SetEnability(true);
				this.SetBackColor(this.BleUpdateBtn, TSonic9CalibrationForm.ColorState.Normal);
			}
			else
			{
				this.BleUpdateBtn.SetEnability(false);
				this.SetBackColor(this.BleUpdateBtn, TSonic9CalibrationForm.ColorState.Success);
			}
		}
	}

	/// <summary>
	/// Keys are 1-based. PiezoState {true, false, true} gives Sensor1 True, Sensor2 False, Sensor3
	/// True.
	/// </summary>
	private FunctionalTest CreateSensorFunctionalTest(int sessionId)
	{
		FunctionalTest functionalTest = new FunctionalTest();
		for (int i = 0; i < this.PiezoState.Length; i++)
		{
			functionalTest.TestResults.Add("Sensor" + Convert.ToString(i + 1), this.PiezoState[i] ? FunctionalTest.TestResult.True : FunctionalTest.TestResult.False);
		}
		functionalTest.SessionId = sessionId;
		return functionalTest;
	}

	private FunctionalTest CreateFunctionalTest(int sessionId)
	{
		FunctionalTest functionalTest = new FunctionalTest();
		if (this.TestLedcheckBox.Checked)
		{
			functionalTest.TestResults.Add("Led", FunctionalTest.TestResult.True);
		}
		else
		{
			functionalTest.TestResults.Add("Led", FunctionalTest.TestResult.False);
		}
		// The keyboard result comes from TestBtnBtn.Tag being 1, not from a checkbox, as in
		// Report's testsValues.
		if ((int)this.TestBtnBtn.Tag == 1)
		{
			functionalTest.TestResults.Add("Keyboard", FunctionalTest.TestResult.True);
		}
		else
		{
			functionalTest.TestResults.Add("Keyboard", FunctionalTest.TestResult.False);
		}
		if (this.testSegmentCheckBox.Checked)
		{
			functionalTest.TestResults.Add("Display", FunctionalTest.TestResult.True);
		}
		else
		{
			functionalTest.TestResults.Add("Display", FunctionalTest.TestResult.False);
		}
		if (this.testBuzzercheckBox.Checked)
		{
			functionalTest.TestResults.Add("Buzzer", FunctionalTest.TestResult.True);
		}
		else
		{
			functionalTest.TestResults.Add("Buzzer", FunctionalTest.TestResult.False);
		}
		functionalTest.SessionId = sessionId;
		return functionalTest;
	}

	/// <summary>
	/// Runs as ReportGenerator's invalid-path delegate. It points ReportDir at the storage folder's
	/// Reports subfolder and logs a warning with the new path.
	/// </summary>
	private void InvalidPath()
	{
		this.ReportDir = General.GetSaveStorageFolder(null) + "Reports\\";
		Logger.TextBoxLogger.AppendText(this.logTextBox, true, "The path of the report has been changed because the given path is inaccessible (no administrator rights)! New path : " + this.ReportDir, Logger.TextBoxLogger.GetLogColor(LogLevel.WARNING), false, true);
	}

	private void Report()
	{
		// This call sits outside the try, yet the finally below still runs it with true. The
		// finally clears calibrationInProgress first, so that re-enable is not blocked.
		this.EnableButtonsAndCursor(false);
		try
		{
			// When the server is not connected nothing is logged; only the finally block runs.
			if (this.server.Connected)
			{
				if (this.FExtranet.Transmitter != null)
				{
					Logger.TextBoxLogger.AppendText(this.logTextBox, true, "Report in progress", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
					bool @checked = this.TestLedcheckBox.GetChecked();
					bool checked2 = this.testSegmentCheckBox.GetChecked();
					bool checked3 = this.testBuzzercheckBox.GetChecked();
					bool checked4 = this.checkBoxDocOpen.GetChecked();
					bool checked5 = this.checkBoxDocPrint.GetChecked();
					string text = this.comboBoxPrinter.GetText();
					int calibrationMonthsValid = this.CalibrationMonthsValid;
					byte[] levelValues = this.m_TSonic9.GetLevelValues();
					float[] beforeValues = this.m_TSonic9.GetBeforeValues();
					float[] afterValues = this.m_TSonic9.GetAfterValues();
					// The order Led, Keyboard, Display, Buzzer matches the keys
					// CreateFunctionalTest adds.
					byte[] testsValues = new byte[]
					{
						(byte)(@checked ? 1 : 0),
						(byte)(((int)this.TestBtnBtn.Tag == 1) ? 1 : 0),
						(byte)(checked2 ? 1 : 0),
						(byte)(checked3 ? 1 : 0)
					};
					ReportGenerator reportGenerator = new ReportGenerator();
					reportGenerator.m_delegateInvalidPath = (DelegateInvalidPath)Delegate.Combine(reportGenerator.m_delegateInvalidPath, new DelegateInvalidPath(this.InvalidPath));
					try
					{
						// The session result is 1 only when all four tests passed and no piezo
						// sensor failed. For example, tests {1,1,0,1} give 0, and so does
						// {1,1,1,1} with any false in PiezoState.
						int num = testsValues.All((byte b) => b == 1) ? 1 : 0;
						if (PiezoState.Any((bool p) => !p))
						{
							num = 0;
						}
						List<VerificationDataTransmitter> list = reportGenerator.CreateVerificationList(levelValues, beforeValues, afterValues);
						// The returned session's p_id links the functional test, the sensor test,
						// the report number and the upload.
						CalibrationSession calSession = this.FExtranet.CreateTransmitterCalibrationExtranet(this.m_TSonic9.Calibrated(), num, list);
						FunctionalTest ft = this.CreateFunctionalTest(calSession.p_id);
						FunctionalTest st = this.CreateSensorFunctionalTest(calSession.p_id);
						// A failed test upload is only logged; report generation and upload still
						// go ahead.
						if (!this.FExtranet.CreateTransmitterCalibrationFunctionaltest(ft))
						{
							Logger.TextBoxLogger.AppendText(this.logTextBox, false, "Failed to CreateTransmitterCalibrationFunctionaltest", Logger.TextBoxLogger.GetLogColor(LogLevel.SEVERE), false, true);
						}
						if (!this.FExtranet.CreateTransmitterCalibrationSensortest(st))
						{
							Logger.TextBoxLogger.AppendText(this.logTextBox, false, "Failed to CreateTransmitterCalibrationSensortest", Logger.TextBoxLogger.GetLogColor(LogLevel.SEVERE), false, true);
						}
						if (this.m_TSonic9.Calibrated())
						{
							// The report's due date is calibrated_date plus CalibrationMonthsValid
							// months, e.g. 12 months after the calibration date. An uncalibrated
							// device gets the current time.
							reportGenerator.DueDate = this.m_TSonic9.calibrated_date.AddMonths(calibrationMonthsValid);
						}
						else
						{
							reportGenerator.DueDate = DateTime.Now;
						}
						reportGenerator.ReportDocDir = this.ReportDir;
						reportGenerator.QCDevice = this.FExtranet.DeviceInfo;
						reportGenerator.Probe = this.FExtranet.Probe;
						reportGenerator.Device = this.FExtranet.Transmitter;
						reportGenerator.Operator = this.FExtranet.Operator;
						reportGenerator.GeneratedOn = DateTime.Now;
						reportGenerator.ReportNo = calSession.p_id;
						reportGenerator.IsConform = this.ActionState.All((CheckState a) => a == CheckState.Checked);
						// The report shows m_tolerance plus one.
						reportGenerator.Tolerance = this.m_tolerance + 1f;
						reportGenerator.Generate((byte)9, levelValues, beforeValues, afterValues, this.m_TSonic9.GetRefValues(), testsValues, this.PiezoState, checked4, checked5, text);
						// Blocks the calling thread for 500 ms between generating the document and
						// uploading it.
						Thread.Sleep(500);
						if (this.FExtranet.UploadReportToExtranet(calSession.p_id, reportGenerator.ReportDocPath))
						{
							Logger.TextBoxLogger.AppendText(this.logTextBox, false, "Report stored on database", Logger.TextBoxLogger.GetLogColor(LogLevel.FORMAL), false, true);
							if (checked5)
							{
								Logger.TextBoxLogger.AppendText(this.logTextBox, false, "Report was sent to the printer : " + text, Logger.TextBoxLogger.GetLogColor(LogLevel.FORMAL), false, true);
							}
							if (checked4)
							{
								Logger.TextBoxLogger.AppendText(this.logTextBox, false, "Report has been saved in the directory  : " + this.ReportDir, Logger.TextBoxLogger.GetLogColor(LogLevel.FORMAL), false, true);
							}
						}
						else
						{
							Logger.TextBoxLogger.AppendText(this.logTextBox, false, "Report could not be stored on database", Logger.TextBoxLogger.GetLogColor(LogLevel.SEVERE), false, true);
						}
						// The calibration key uses a new due date, the current time plus
						// CalibrationMonthsValid, not the calibrated_date-based date written into
						// the report. It is created even if the report upload failed.
						if (this.m_TSonic9.Calibrated())
						{
							DateTime dueDate = DateTime.Now.AddMonths(calibrationMonthsValid);
							reportGenerator.DueDate = dueDate;
							this.FExtranet.CreateCalibrationKey(DateTime.Now, reportGenerator.DueDate, this.textBoxOrderDealerPo.GetText(), this.textBoxOrderComment.GetText());
							Logger.TextBoxLogger.AppendText(this.logTextBox, true, "Calibration has been successfully saved on the extranet", Logger.TextBoxLogger.GetLogColor(LogLevel.RECORD), false, true);
						}
					}
					catch (Exception ex)
					{
						Logger.TextBoxLogger.AppendText(this.logTextBox, true, "An error as occured while generating/saving the report :" + ex.Message, Logger.TextBoxLogger.GetLogColor(LogLevel.SEVERE), false, true);
					}
					return;
				}
				Logger.TextBoxLogger.AppendText(this.logTextBox, true, "You must be connected to the " + this.qcDeviceName + " server before.", Logger.TextBoxLogger.GetLogColor(LogLevel.SEVERE), false, true);
			}
		}
		finally
		{
			// The in-progress flags are cleared before the lookups and the re-enable, because
			// EnableButtonsAndCursor skips its work while calibrationInProgress is set.
			this.calibrationInProgress = false;
			this.onTest = false;
			this.LookupPCBInfo();
			this.LookupDeviceInfo();
			this.EnableButtonsAndCursor(true);
			SharedMethods.RemoveThread(this.testThread, ref this.listThreads);
		}
	}
    }
}
