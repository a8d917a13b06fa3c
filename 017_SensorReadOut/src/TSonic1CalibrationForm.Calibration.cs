/*
 * Drives the device side of the calibration form: it shows connection status and device data, runs
 * the LED and button tests, calibrates the two transmitter output levels and writes PCB and
 * equipment details back to the device. The LED test, the calibration and both write methods share
 * one pattern: disable the buttons, open the port through m_TSonic1, act, and then in a finally
 * block close the port, re-enable the buttons and remove their worker thread from listThreads.
 * Control updates go through SafeThread helpers. Calibration hands SetTransmitterPotentiometer and
 * SetTransmitterRms to a TransmitterCalibration as callbacks, and the button-test countdown stops
 * early once TSonicResponse completes the shared tsc.
 */
#region USING DIRECTIVES

using Infragistics.Win.UltraWinTabControl;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SensorReadOut.TSONIC;
using SharedFormsClasses.Controls;
using SingletonLogger.Logger;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.XPath;
using WebserviceInterface;

#endregion

namespace SensorReadout
{
    public partial class TSonic1CalibrationForm : Form
    {
        #region DLG

		private void ChangeStatusPictureBox(Image image, PictureBox picBox)
		{
			// A null picture box is ignored, so callers can pass an optional status box without
			// checking it.
			if (picBox != null)
				SafeThread.SetImage(picBox, image);
		}

		private void InitializeConnectionInfo(PictureBox pb)
		{
            // If pb matches none of the three status boxes, compInfo stays this new TextBox that
            // is on no form, so showing it has no visible effect and only pb changes.
            TextBox compInfo = new TextBox();
			// The question image marks the connection as not yet known until ManageConnectionInfo
			// sets a check or uncheck image.
			ChangeStatusPictureBox(questionStatusImage, pb);
			if (pb == pbGARRALIA2xxDeviceConnectionInfo)
			{
				compInfo = tbGARRALIA2xxDeviceConnectionInfo;
                SafeThread.SetText(compInfo, "Connection to the " + qcDeviceName + " device");
			}
			else if (pb == pbTsonicConnectionInfo)
			{
				compInfo = tbTsonicConnectionInfo;
                SafeThread.SetText(compInfo, "Connection to the T-Sonic1");
			}
			else if (pb == pbTprobeConnectionInfo)
			{
				compInfo = tbTprobeConnectionInfo;
                SafeThread.SetText(compInfo, "Connection to the Probe");
			}
			SafeThread.SetVisibility(pb, true);
			SafeThread.SetVisibility(compInfo, true);
		}

		private void ManageConnectionInfo(PictureBox pb, bool connectionEstablished, string textToShow = null)
		{
			// The image only reflects connectionEstablished; a custom textToShow changes the label
			// but not the icon.
			ChangeStatusPictureBox((connectionEstablished ? checkStatusImage : uncheckStatusImage), pb);
			if (pb == pbGARRALIA2xxDeviceConnectionInfo)
			{
                TextBox compInfo = tbGARRALIA2xxDeviceConnectionInfo;
                // A non-null textToShow replaces the default text, e.g. a failed probe check with
                // no text shows "Probe not connected".
                textToShow = textToShow != null ? textToShow : (connectionEstablished ? qcDeviceName + " device connected" : qcDeviceName + " device not connected");
                SafeThread.SetText(compInfo, textToShow);
			}
			else if (pb == pbTsonicConnectionInfo)
			{
				TextBox compInfo = tbTsonicConnectionInfo;
				textToShow = textToShow != null ? textToShow : (connectionEstablished ? "T-Sonic1 device connected" : "T-Sonic1 device not connected");
                SafeThread.SetText(compInfo, textToShow);
			}
			else if (pb == pbTprobeConnectionInfo)
			{
                TextBox compInfo = tbTprobeConnectionInfo;
				textToShow = textToShow != null ? textToShow : (connectionEstablished ? "Probe connected" : "Probe not connected");
                SafeThread.SetText(compInfo, textToShow);
			}
		}


		
        private void testLED(Color color)
        {
            // The colour is stored before the repaint is requested so the refresh draws with the
            // new value.
            FCurrentLEDColor = color;
            // Refresh is run through SafeThread so the repaint happens on the picture box's own
            // thread whatever thread calls testLED.
            SafeThread.InvokeMethod(picBoxTSonicTest, new ThreadStart(picBoxTSonicTest.Refresh));
        }

        private void UnderlineButton(Graphics gr, int x, int y)
        {
            var truc = new Pen(Color.Red, 5);
            // Draws a 32 by 32 red circle with a 5-pixel pen whose top-left corner is at x, y.
            gr.DrawEllipse(truc, x, y, 32, 32);
        }

        private void TSonicResponse(byte[] message)
        {
            // Only a frame of exactly seven bytes whose first, second and last bytes match the
            // fixed values completes tsc with true; any other frame is ignored, and a null tsc is
            // skipped.
            if (message.Length == 7 && message[0] == 0xAA && message[1] == 0x09 && message[6] == 0x01)
            {
                tsc?.SetResult(true);
            }
        }

        private void TSonicSend(byte[] message)
        {
        }

        private void TSonicLog(string message, LogLevel logLevel, bool bold = false)
        {
            // Logging is skipped while the log box is hidden, so messages from that time are not
            // kept.
            if (logTextBox.Visible)
            {
                TextBoxLogger.AppendText(logTextBox, false, message, TextBoxLogger.GetLogColor(logLevel), bold);
                // DoEvents pumps pending window messages so the appended line is painted during
                // long operations on the form's thread.
                Application.DoEvents();
            }
        }

        private byte GetLevel(byte level)
        {
            // Keeps values 0 to 90 and maps anything above to 0; a byte cannot be negative, so
            // e.g. 45 stays 45 and 95 becomes 0.
            if (level <= 90 && level >= 0)
                return level;
            return 0;
        }

        private void ResetTSonicGui()
        {
            SafeThread.SetText(txtSerialId, string.Empty);
            SafeThread.SetText(txtPCBno, string.Empty);
            SafeThread.SetText(txtPcbIssue, string.Empty);
            SafeThread.SetText(txtBatchNo, string.Empty);
            SafeThread.SetText(txtBatchMonth, string.Empty);
            SafeThread.SetText(txtBatchYear,  string.Empty);
            SafeThread.SetText(txtPcbComment,  string.Empty);
            SafeThread.SetText(txtEqNbr, string.Empty);
			SafeThread.SetText(txtDeviceType,  string.Empty);
            SafeThread.SetText(txtAssignedCompanyID,  string.Empty);
            SafeThread.SetText(txtPoNo,  string.Empty);
            SafeThread.SetText(txtGARRALIAOrderNo, string.Empty);
			SafeThread.SetCheckedValue(cbDemo, false);
			SafeThread.SetText(txtMacAdress, string.Empty);
			SafeThread.SetText(txtCalibrated,  string.Empty);
            SafeThread.SetText(txtDeviceComment, string.Empty);
            EnableCalibrationGUI(false);
            SafeThread.SetText(StartBtn, "Enter test mode");
            SafeThread.SetCheckedValue(TestLedcheckBox, false);
			SetBackColor(TestLedBtn, ColorState.Normal);
            // Tag 0 marks a test as not passed; the test and calibration code sets Tag to 1 on
            // success.
            SafeThread.SetTag(TestLedBtn, 0);
			SetBackColor(TestBtnBtn, ColorState.Normal);
            SafeThread.SetTag(TestBtnBtn, 0);
			SetBackColor(StartAllLevelBtn, ColorState.Normal);
            SafeThread.SetTag(StartAllLevelBtn, 0);
			// The single-level buttons go transparent while the all-levels button returns to its
			// normal colour.
			SetBackColor(StartLowLevelBtn, ColorState.Transparent);
			SetBackColor(StartHighLevelBtn, ColorState.Transparent);
        }

        private void ShowTSonicInfo()
        {
            if (m_TSonic1.Detected)
            {
                // Each PCB id byte becomes two upper-case hex digits, so bytes 0x0A and 0xFF give
                // "0AFF".
                _pcbSerialId = string.Concat(m_TSonic1.PCBIdArray.Select(b => b.ToString("X2")));
                SafeThread.SetText(txtFirmware, m_TSonic1.FirmwareRev);
                // A calibration date equal to the DateTime default shows as "????-??-??" instead
                // of "0001-01-01".
                SafeThread.SetText(txtCalibrated, (m_TSonic1.calibrated_date.ToString("yyyy-MM-dd") == "0001-01-01" ? "????-??-??" : m_TSonic1.calibrated_date.ToString("yyyy-MM-dd")));
                SafeThread.SetText(txtSerialId, _pcbSerialId);
                SafeThread.SetText(txtLblExtraSerialId, string.Concat(m_TSonic1.PCBIdArray.Select(b => b.ToString("X2"))));
                SafeThread.SetText(txtMacAdress, m_TSonic1.MacAddress);
                // Level 1 is the low output and level 2 the high one; GetLevel shows 0 for any
                // stored value above 90.
                SafeThread.SetText(LowLevelTextBox, GetLevel(m_TSonic1.GetDefaultPWMLevel(1)).ToString());
                SafeThread.SetText(HighLevelTextBox, GetLevel(m_TSonic1.GetDefaultPWMLevel(2)).ToString());
                SafeThread.SetText(txtPCBno, m_TSonic1.PcbNumber.ToString("d"));
                SafeThread.SetText(tSonicPcbNr, m_TSonic1.PcbNumber.ToString("d"));
                SafeThread.SetText(tSonicEqNr, m_TSonic1.EquipmentNumber.ToString("d"));
                SafeThread.SetText(txtEqNbr, m_TSonic1.EquipmentNumber.ToString("d"));
                SafeThread.SetText(txtPcbIssue, m_TSonic1.PCBissue.ToString("d"));
                SafeThread.SetText(txtBatchNo, m_TSonic1.BatchNr.ToString("d"));
                SafeThread.SetText(txtBatchMonth, m_TSonic1.BatchMonth.ToString("d"));
                SafeThread.SetText(txtBatchYear, m_TSonic1.BatchYear.ToString("d"));

                // The device type is worked out from the equipment number text that was just
                // written into txtEqNbr.
                DetermineDeviceType(txtEqNbr.Text);

                SafeThread.SetEnability(gbInitInfo, true);
            }
            else
            {
                // With no detected device every field is cleared and the init group disabled so
                // stale data cannot be edited or written.
                ResetTSonicGui();
                SafeThread.SetEnability(gbInitInfo, false);
            }
        }


        private bool TestModeRunning()
        {
            // StartBtn.Tag must hold a boxed int for this cast; 1 means test mode is on.
            return m_TSonic1.IsConnected() && (int)StartBtn.Tag == 1;
        }

		private void TestButtonCounter()
		{
            if (this.IsHandleCreated && TestModeRunning())
            {
				SafeThread.SetForeColor(this.TestButtonCounterLbl, SystemColors.ControlText);
				// Counts from 10 down to 0, one poll per second, so the wait lasts at most about
				// eleven seconds.
				int count = 10;
				while (!isClose && count >= 0 && Thread.CurrentThread.IsAlive)
				{
					// The loop stops as soon as tsc is completed, which TSonicResponse does on a
					// matching frame.
					if (tsc.Task.IsCompleted)
						break;

                    if (this.IsHandleCreated && TestModeRunning())
                    {
						SafeThread.SetText(this.TestButtonCounterLbl, count.ToString());
						if (count == 5)
							SafeThread.SetForeColor(this.TestButtonCounterLbl, Color.OrangeRed);                       
						count--;
                        // Each tick reads the device's serial data before sleeping one second.
                        m_TSonic1.ReadSerialData();
                        Thread.Sleep(1000);
                    }
					else
                    {
						// If test mode ends or the form handle is gone, the pending wait is
						// cancelled and the counter thread is aborted.
						tsc?.SetCanceled();
						FWaitTestButtonThread.Abort();
						break;
					}
				}
			}
			else
			{
				tsc?.SetCanceled();
				FWaitTestButtonThread.Abort();
			}
		}

		private void TSonic1LedTest()
		{
            EnableButtonsAndCursor(false);
            calibrationOnProgress = true;

            if (m_TSonic1.OpenPort() && m_TSonic1.EnterTestMode())
			{
				try
				{
					// The LED step is reset to unchecked before the test runs; this method never
					// sets it back to checked.
					ActionState[(int)Step.LedTest] = CheckState.Unchecked;
                    TestingLed = true;
                    SafeThread.SetEnability(TestLedBtn, false);
					// A failed LED test is only logged; the finally block still closes the port
					// and restores the buttons.
					if (!m_TSonic1.TestLed())
                        TextBoxLogger.AppendText(logTextBox, false, "Test failed", TextBoxLogger.GetLogColor(LogLevel.ERROR));
				}
				finally
				{
                    TestingLed = false;
                    // Clicks made while the buttons were disabled are flushed so they do not fire
                    // once the buttons return.
                    FlushMouseMessages();
                    SharedMethods.RemoveThread(testThread, ref listThreads);
                    // This refreshes the whole form on the picture box's thread, repainting the
                    // LED preview after TestingLed is cleared.
                    SafeThread.InvokeMethod(picBoxTSonicTest, new ThreadStart(Refresh));
                    m_TSonic1.ClosePort();
                    calibrationOnProgress = false;
                    EnableButtonsAndCursor(true);
                }

            }
            else
            {
                // If the port cannot be opened or test mode cannot be entered, the state is
                // restored here, since the try/finally above is not reached.
                TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic1 Portcom, please make sure the device is powered on", TextBoxLogger.GetLogColor(LogLevel.WARNING));
                m_TSonic1.ClosePort();
                calibrationOnProgress = false;
                EnableButtonsAndCursor(true);
                SharedMethods.RemoveThread(testThread, ref listThreads);
            }
		}

		private void SetTransmitterRms(float rms)
        {
            try
            {
                // Shows one decimal with a dot as separator regardless of culture, e.g. 12.345
                // gives "12.3" and 1234.5 gives "1,234.5".
                SafeThread.SetText(RMSTb, rms.ToString("N1", CultureInfo.InvariantCulture.NumberFormat)); //write rms value in box.
            }
            catch (NullReferenceException) { }
            catch (ObjectDisposedException) { }
            catch (InvalidAsynchronousStateException) { }
        }

        private void SetTransmitterPotentiometer(byte level, byte potentiometer)
        {
            try
            {
                // Called back by TransmitterCalibration: the boost voltage is set for the level
                // first, then the PWM duty to the tried potentiometer value.
                m_TSonic1.SetVBoost(level);
                m_TSonic1.SetDutyPWM(potentiometer);
                // The value is shown in whichever box CurrentLevelTextBox points to;
                // CalibrateLevel later reads it back as the level's PWM value.
                SafeThread.SetText(CurrentLevelTextBox, potentiometer.ToString());
            }catch(NullReferenceException) { }
		}

		private async Task<bool> CalibrateLevel(byte level, Button level_button,
			TextBox value_before, TextBox value_after)
		{
            bool bCalibrationSuccessFull = false;
			SetBackColor(CurrentLevelTextBox, ColorState.Testing);
            // Each call builds a fresh calibration for the given level using the server connection
            // and the shared device object.
            TransmitterCalibration transmitter_calibration = new TransmitterCalibration(server, m_TSonic1, level);
			// Hooking StopCalibrationThread to the device delegate lets the device side stop this
			// calibration's thread as well.
			m_TSonic1.delegateStopCalibrationThread += transmitter_calibration.StopCalibrationThread;
            transmitter_calibration.setTransmitterPotentiometer = SetTransmitterPotentiometer;
            transmitter_calibration.setRMS = SetTransmitterRms;
            if (await transmitter_calibration.StartCalibration())
			{
                // Tag 1 marks the level as calibrated; CalibrateAllLevels relies on the returned
                // bool, not on this tag.
                level_button.Tag = 1;
				SetBackColor(level_button, ColorState.Success);
				SafeThread.SetText(value_before, Convert.ToString(transmitter_calibration.RmsBefore));
                SafeThread.SetText(value_after, Convert.ToString(transmitter_calibration.RmsAfter));
				// The last potentiometer value shown in CurrentLevelTextBox is stored with the RMS
				// before and after; Convert.ToByte throws if the text is not a number from 0 to
				// 255.
				m_TSonic1.SetLevelPWMValue(level, Convert.ToByte(CurrentLevelTextBox.Text), transmitter_calibration.RmsBefore, transmitter_calibration.RmsAfter);
				TextBoxLogger.AppendText(logTextBox, false, string.Format("level {0} calibration successfully", level), TextBoxLogger.GetLogColor(LogLevel.SUCCES));				
                bCalibrationSuccessFull = true;
			}
			else
			{
				TextBoxLogger.AppendText(logTextBox, true, string.Format("level {0} calibration failed after 15 sec.", level), TextBoxLogger.GetLogColor(LogLevel.ERROR));
				SetBackColor(level_button, ColorState.Failed);
				level_button.Tag = 0;
                bCalibrationSuccessFull = false;
			}


            
            // Invoking before unsubscribing makes sure this calibration's thread is stopped;
            // removing the handler afterwards keeps later calls from collecting stale handlers.
            m_TSonic1.delegateStopCalibrationThread?.Invoke();
			m_TSonic1.delegateStopCalibrationThread -= transmitter_calibration.StopCalibrationThread;
            // The PWM output is switched off after every level, whether the calibration passed or
            // failed.
            m_TSonic1.SetDutyPWM(0);
			SetBackColor(CurrentLevelTextBox, ColorState.Control);
			return bCalibrationSuccessFull;
		}

		private async void CalibrateAllLevels()
		{
			try
			{
                // Both the port and test mode must be available, and then the server must be
                // connected, before anything is changed.
                if (m_TSonic1.OpenPort() && m_TSonic1.EnterTestMode())
                {
                    if (server.Connected)
                    {
                        EnableButtonsAndCursor(false);
                        calibrationOnProgress = true;
                        Calibrating = true;
                        // Earlier results are cleared so a new run starts without the previous
                        // before/after values.
                        ResetCalibrationValue();

                        SetBackColor(StartAllLevelBtn, ColorState.Normal);
                        StartAllLevelBtn.Tag = 0;
                        StartAllLevelBtn.Enabled = false;
                        // CurrentLevelTextBox is pointed at the low level box so the potentiometer
                        // callback writes into it during level 1.
                        CurrentLevelTextBox = LowLevelTextBox;
                        TextBoxLogger.AppendText(logTextBox, false, "Calibration started", TextBoxLogger.GetLogColor(LogLevel.SUCCES));
                        // Level 1 is calibrated first; level 2 only runs if it succeeded, so a
                        // low-level failure leaves the high level untouched.
                        bool bCalibrationSuccessFul = await CalibrateLevel(1, StartLowLevelBtn, LowValueBeforeTextBox, LowValueAfterTextBox);

                        if (bCalibrationSuccessFul)
                        {
                            StartLowLevelBtn.Tag = 1;
                            CurrentLevelTextBox = HighLevelTextBox;
                            bCalibrationSuccessFul = await CalibrateLevel(2, StartHighLevelBtn, HighValueBeforeTextBox, HighValueAfterTextBox);
                        }

                        if (bCalibrationSuccessFul)
                        {
                            StartHighLevelBtn.Tag = 1;
                            SetBackColor(StartAllLevelBtn, ColorState.Success);
                            StartAllLevelBtn.Tag = 1;
                            // The all-levels step is checked only when both levels passed; any
                            // failure unchecks it.
                            ActionState[(int)Step.AllLevelTest] = CheckState.Checked;
                            
                        }
                        else
                        {
                            SetBackColor(StartAllLevelBtn, ColorState.Normal);
                            StartAllLevelBtn.Tag = 0;
                            ActionState[(int)Step.AllLevelTest] = CheckState.Unchecked;
                            TextBoxLogger.AppendText(logTextBox, false, "Calibration not successful", TextBoxLogger.GetLogColor(LogLevel.ERROR));
                        }
                    }
                    else
                    {
                        SafeThread.ShowModalMessageBox(this, "You must be connected to the " + qcDeviceName + " server before calibration.", string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic1 Portcom, please make sure the device is powered on", TextBoxLogger.GetLogColor(LogLevel.WARNING));
                }
				

			}
			finally
			{
                // The finally block also runs when the port or server checks failed, so the port
                // is closed and the buttons re-enabled on every path.
                fromCalibTest = true;
                
                m_TSonic1.SetDutyPWM(0);
                m_TSonic1.ClosePort();
                // Device info and the calibration check are refreshed after closing the port so
                // the form shows the values stored by the run.
                LookupDeviceInfo();
                CheckCalibration();
				Thread.Sleep(500);
				EnableButtonsAndCursor(true);
				SafeThread.SetText(RMSTb, "0");
                SharedMethods.RemoveThread(testThread, ref listThreads);              
			}
		}

		private void WritePcbInDevice()
		{
			string lineSeparator = Environment.NewLine;
			try
			{
				EnableButtonsAndCursor(false);
				// Writing requires a detected device, an open port and a successful detection on
				// that port; otherwise the error is logged and the device disconnected.
				if (m_TSonic1.Detected && m_TSonic1.OpenPort() && m_TSonic1.DetectTSonic(m_TSonic1.portName))
				{
					string errorMessageShowed = "Please enter a correct:  " + lineSeparator;
                    // A failed parse gives 0, which the checks below reject, e.g. a batch number
                    // of "300" does not fit a byte and is refused.
                    byte.TryParse(txtBatchNo.Text, out byte bat);
                    byte.TryParse(txtBatchMonth.Text, out byte month);
                    byte.TryParse(txtBatchYear.Text, out byte year);
                    bool correctEntries = true;
					TextBoxLogger.AppendText(logTextBox, false, "Start writing information into the device", TextBoxLogger.GetLogColor(LogLevel.SUCCES));
					
					int.TryParse(txtPCBno.Text.Trim(), out int pcb);
                    // The PCB number is only checked when the box is not empty; an empty box
                    // passes and writes 0.
                    if (txtPCBno.Text != string.Empty && (!txtPCBno.MaskCompleted || pcb <= 0))
                    {
                        errorMessageShowed = errorMessageShowed + "PCB number  " + lineSeparator;
                        correctEntries = false;
                    }
                    if (SafeThread.GetText(txtBatchNo) == string.Empty || bat <= 0)
                    {
                        errorMessageShowed = errorMessageShowed + "Batch number  " + lineSeparator;
                        correctEntries = false;
                    }
                    // The month must be 1 to 12, so "13" or "0" adds "Batch month" to the error
                    // list.
                    if (SafeThread.GetText(txtBatchMonth) == string.Empty || month <= 0 || month > 12)
                    {
                        errorMessageShowed = errorMessageShowed + "Batch month  " + lineSeparator;
                        correctEntries = false;
                    }
                    if (SafeThread.GetText(txtBatchYear) == string.Empty || year <= 0)
                    {
                        errorMessageShowed = errorMessageShowed + "Batch year  " + lineSeparator;
                        correctEntries = false;
                    }
                    if (correctEntries)
                    {
                        // With no errors the accumulated message is cleared and reused for the
                        // success text.
                        errorMessageShowed = string.Empty;
						//Backup of the device to prevent loss of data
						TSonic1 tsonic = m_TSonic1;
                        // The old values are kept so the device object's fields can be put back if
                        // the write fails.
                        var oldPcbNumber = m_TSonic1.PcbNumber;
                        var oldBatchNr = m_TSonic1.BatchNr;
                        var oldBatchMonth = m_TSonic1.BatchMonth;
                        var oldBatchYear = m_TSonic1.BatchYear;
                        m_TSonic1.PcbNumber = (uint)pcb;
                        m_TSonic1.BatchNr = bat;
                        m_TSonic1.BatchMonth = month;
                        m_TSonic1.BatchYear = year;
                        // The new values are set on the object first and then sent to the device
                        // in one update.
                        if (m_TSonic1.UpdateExtranetInfo())
                        {
                            errorMessageShowed = "The information has been successfully written in the device!";
                            SafeThread.ShowModalMessageBox(this, errorMessageShowed, "Write PCB in device", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            ShowTSonicInfo();
                            // After a good write the form reloads device and PCB data and updates
                            // the status and tabs so they match what is stored.
                            LookupPCBInfo();  
							ShowTsonicDeviceConnectedStatus();
                            SetTabStatus();
                            TextBoxLogger.AppendText(logTextBox, true, errorMessageShowed, TextBoxLogger.GetLogColor(LogLevel.IMPORTANT));
                        }
						else
						{
							//In case of writing error restore the device
							//restore using backup
							m_TSonic1 = tsonic;
							// On a failed write the object's fields are reset to their previous
							// values so it matches the device again.
							m_TSonic1.PcbNumber = oldPcbNumber;
							m_TSonic1.BatchNr = oldBatchNr;
							m_TSonic1.BatchMonth = oldBatchMonth;
							m_TSonic1.BatchYear = oldBatchYear;
						}
                    }
                    else
                    {
                        // The log gets the error list on one line with the line breaks removed,
                        // while the message box keeps one item per line.
                        TextBoxLogger.AppendText(logTextBox, true, errorMessageShowed.Replace(lineSeparator, string.Empty), TextBoxLogger.GetLogColor(LogLevel.ERROR));
                        SafeThread.ShowModalMessageBox(this, errorMessageShowed, "Writing PCB", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }				
				}
				else
				{
					TextBoxLogger.AppendText(logTextBox, true, "Unable to open GARRALIA Device serial port, PCB number not written in the device ", TextBoxLogger.GetLogColor(LogLevel.ERROR));
					DisconnectDevice();
				}
			}
			catch (Exception ex)
			{
                // Any exception during the write is shown in a message box; the finally block
                // still closes the port and restores the buttons.
                SafeThread.ShowModalMessageBox(this, "An error has occured while writing PCB info on the device :" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
            }
			finally
			{
                FlushMouseMessages();
                m_TSonic1.ClosePort();
                EnableButtonsAndCursor(true);  
				// The finally block removes saveThread from listThreads, the thread this method
				// runs on.
				SharedMethods.RemoveThread( saveThread, ref listThreads);
			}
		}


		private void WriteInfoInDevice()
		{
			string lineSeparator = Environment.NewLine;
			try
			{
				EnableButtonsAndCursor(false);
				if (m_TSonic1.Detected && m_TSonic1.OpenPort() && m_TSonic1.DetectTSonic(m_TSonic1.portName))
				{
					string errorMessageShowed = "Please enter a correct:  " + lineSeparator;
                    bool correctEntries = true;

					int.TryParse(txtEqNbr.Text, out int eq);
					// The equipment number must be non-empty, at least 9 characters, a positive
					// int, mask-complete and not the factory number; e.g. "12345678" fails on
					// length, and a value beyond int range parses as 0 and fails.
					if (SafeThread.GetText(txtEqNbr) == string.Empty || SafeThread.GetText(txtEqNbr).Length < 9 || eq <= 0 || SafeThread.GetText(txtEqNbr) == FACTORY_EQUIPMENT_NO.ToString() || !txtEqNbr.MaskCompleted)
					{
						errorMessageShowed = errorMessageShowed + "Equipment number  " + lineSeparator;
						// The factory number gets an extra explanatory line because it is refused
						// even though it is otherwise a well-formed number.
						if (SafeThread.GetText(txtEqNbr) == FACTORY_EQUIPMENT_NO.ToString())
						{
							errorMessageShowed = errorMessageShowed + "A factory equipment number cannot be written into the device" + lineSeparator;
						}
						correctEntries = false;
					}
					if (correctEntries)
					{
						TSonic1 tsonic = m_TSonic1;
						// Only the equipment number is kept, since it is the only field this
						// method changes.
						var oldEquipmentNumber = m_TSonic1.EquipmentNumber;

						m_TSonic1.EquipmentNumber = (uint)eq;
						if (m_TSonic1.UpdateExtranetInfo())
						{
							errorMessageShowed = "The information has been successfully written in the device!";
							SafeThread.ShowModalMessageBox(this, errorMessageShowed, "Write equipment info in device", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
							// After a good write the form reloads the device data, connection
							// status and tabs.
							ShowTSonicInfo();
							ShowTsonicDeviceConnectedStatus();
							SetTabStatus();
                            TextBoxLogger.AppendText(logTextBox, true, errorMessageShowed, TextBoxLogger.GetLogColor(LogLevel.IMPORTANT));
                        }
						else
						{
							//restore using backup
							m_TSonic1 = tsonic;
							// On failure the old equipment number is put back on the object.
							m_TSonic1.EquipmentNumber = oldEquipmentNumber;
                            // DisplayLog is attached only when no handler is set, so repeated
                            // failures do not add it more than once.
                            if (m_TSonic1.delegateDisplayMessageInForm == null)
                                m_TSonic1.delegateDisplayMessageInForm += DisplayLog;
						}
					}
					else
					{
                        TextBoxLogger.AppendText(logTextBox, true, errorMessageShowed.Replace(lineSeparator, string.Empty), TextBoxLogger.GetLogColor(LogLevel.ERROR));
                        SafeThread.ShowModalMessageBox(this, errorMessageShowed, "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                    }					
				}
				else
				{
					TextBoxLogger.AppendText(logTextBox, true, "Unable to open GARRALIA Device serial port, equipment number not written in the device ", TextBoxLogger.GetLogColor(LogLevel.ERROR));
					DisconnectDevice();
				}
			}
			catch (Exception ex)
			{
                SafeThread.ShowModalMessageBox(this, "An error has occured while writing equipment number in the device :" + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

            }
			finally
			{
                FlushMouseMessages();
                m_TSonic1.ClosePort();
                EnableButtonsAndCursor(true); 
                // As in WritePcbInDevice, the finally block closes the port, re-enables the
                // buttons and removes saveThread from listThreads.
                SharedMethods.RemoveThread(saveThread, ref listThreads);
			}
		}
        #endregion
    }
}
