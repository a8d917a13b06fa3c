/*
 * Runs bench tests and a six-level calibration on a T-Sonic 9 device over its serial port, and
 * resets or refreshes the on-screen results. The LED, display and buzzer tests share one pattern:
 * lock the UI and set calibrationInProgress, open the port and enter test mode, make one device
 * call, then in a finally block close the port, drop testThread from listThreads and unlock the
 * UI. Progress is kept in the shared ActionState array (index 0 LED, 1 display, 3 buzzer, 4
 * calibration) and in the PiezoState, PiezoTested and PiezoRMS arrays, which the reset methods
 * clear. Device replies reach TSonicResponse, which completes the pending tsc wait, and control
 * updates go through the SafeThread helpers.
 */
using Microsoft.VisualBasic.ApplicationServices;
using SDT.SharedClasses.Controllers;
using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SensorReadout
{
    public partial class TSonic9CalibrationForm : Form
    {
        #region Code

        /// <summary>
        /// Fills the level and RMS boxes from the device, and only when it has been detected;
        /// otherwise nothing on screen changes. A calibrated device shows its stored PWM level for
        /// each of six piezos plus the RMS measured before and after calibration. An uncalibrated
        /// one shows only the default PWM levels and leaves the RMS boxes as they were.
        /// </summary>
        private void setLevelGUI()
        {
            if (m_TSonic9.Detected)
            {
                if (m_TSonic9.Calibrated())
                {

                    // Each level passes through GetLevel, so a stored PWM value above 90 shows as
                    // 0: for example, 120 appears as "0" while 45 appears as "45".
                    SharedFormsClasses.Controls.SafeThread.SetText(Level1TextBox, GetLevel(m_TSonic9.GetLevelPWMValue(1)).ToString());
                    SharedFormsClasses.Controls.SafeThread.SetText(Level2TextBox, GetLevel(m_TSonic9.GetLevelPWMValue(2)).ToString());
                    SharedFormsClasses.Controls.SafeThread.SetText(Level3TextBox, GetLevel(m_TSonic9.GetLevelPWMValue(3)).ToString());
                    SharedFormsClasses.Controls.SafeThread.SetText(Level4TextBox, GetLevel(m_TSonic9.GetLevelPWMValue(4)).ToString());
                    SharedFormsClasses.Controls.SafeThread.SetText(Level5TextBox, GetLevel(m_TSonic9.GetLevelPWMValue(5)).ToString());
                    SharedFormsClasses.Controls.SafeThread.SetText(Level6TextBox, GetLevel(m_TSonic9.GetLevelPWMValue(6)).ToString());

                    // The before and after RMS values are written as plain converted numbers with
                    // no range check, unlike the levels above.
                    SharedFormsClasses.Controls.SafeThread.SetText(Value1BeforeTextBox, Convert.ToString(m_TSonic9.GetRmsBefore(1))); // new calibration
                    SharedFormsClasses.Controls.SafeThread.SetText(Value2BeforeTextBox, Convert.ToString(m_TSonic9.GetRmsBefore(2))); // new calibration
                    SharedFormsClasses.Controls.SafeThread.SetText(Value3BeforeTextBox, Convert.ToString(m_TSonic9.GetRmsBefore(3))); // new calibration
                    SharedFormsClasses.Controls.SafeThread.SetText(Value4BeforeTextBox, Convert.ToString(m_TSonic9.GetRmsBefore(4))); // new calibration
                    SharedFormsClasses.Controls.SafeThread.SetText(Value5BeforeTextBox, Convert.ToString(m_TSonic9.GetRmsBefore(5))); // new calibration
                    SharedFormsClasses.Controls.SafeThread.SetText(Value6BeforeTextBox, Convert.ToString(m_TSonic9.GetRmsBefore(6))); // new calibration

                    SharedFormsClasses.Controls.SafeThread.SetText(Value1AfterTextBox, Convert.ToString(m_TSonic9.GetRmsAfter(1))); // new calibration
                    SharedFormsClasses.Controls.SafeThread.SetText(Value2AfterTextBox, Convert.ToString(m_TSonic9.GetRmsAfter(2))); // new calibration
                    SharedFormsClasses.Controls.SafeThread.SetText(Value3AfterTextBox, Convert.ToString(m_TSonic9.GetRmsAfter(3))); // new calibration
                    SharedFormsClasses.Controls.SafeThread.SetText(Value4AfterTextBox, Convert.ToString(m_TSonic9.GetRmsAfter(4))); // new calibration
                    SharedFormsClasses.Controls.SafeThread.SetText(Value5AfterTextBox, Convert.ToString(m_TSonic9.GetRmsAfter(5))); // new calibration
                    SharedFormsClasses.Controls.SafeThread.SetText(Value6AfterTextBox, Convert.ToString(m_TSonic9.GetRmsAfter(6))); // new calibration
                }
                else
                {
                    // Without calibration, the default PWM level for each of the six piezos is
                    // shown, clamped the same way by GetLevel.
                    SharedFormsClasses.Controls.SafeThread.SetText(Level1TextBox, GetLevel(m_TSonic9.GetDefaultPWMLevel(1)).ToString());
                    SharedFormsClasses.Controls.SafeThread.SetText(Level2TextBox, GetLevel(m_TSonic9.GetDefaultPWMLevel(2)).ToString());
                    SharedFormsClasses.Controls.SafeThread.SetText(Level3TextBox, GetLevel(m_TSonic9.GetDefaultPWMLevel(3)).ToString());
                    SharedFormsClasses.Controls.SafeThread.SetText(Level4TextBox, GetLevel(m_TSonic9.GetDefaultPWMLevel(4)).ToString());
                    SharedFormsClasses.Controls.SafeThread.SetText(Level5TextBox, GetLevel(m_TSonic9.GetDefaultPWMLevel(5)).ToString());
                    SharedFormsClasses.Controls.SafeThread.SetText(Level6TextBox, GetLevel(m_TSonic9.GetDefaultPWMLevel(6)).ToString());
                }
            }
        }

        /// <summary>
        /// Maps a ColorState to a background and text colour pair on the given control. Any state
        /// without its own branch falls to the final else and gets a transparent background with
        /// the default text colour. ColorState.Transparent, which the level labels use, is one such
        /// state.
        /// </summary>
        private void SetBackColor(Control obj, ColorState state)
        {
            // Any exception from the colour calls is swallowed, so a failed repaint never aborts
            // the test or calibration that asked for it.
            try
            {
                if (state == ColorState.Success)
                {
                    // Success and Testing both put white text on a solid custom background, so
                    // they stand apart from the white Normal state.
                    SharedFormsClasses.Controls.SafeThread.SetBackColor(obj, Color.FromArgb(0xFF, 0, 0x80, 0x40));
                    SharedFormsClasses.Controls.SafeThread.SetForeColor(obj, Color.White);
                }
                else if (state == ColorState.Normal)
                {
                    SharedFormsClasses.Controls.SafeThread.SetBackColor(obj, Color.White);
                    SharedFormsClasses.Controls.SafeThread.SetForeColor(obj, Color.Black);
                }
                else if (state == ColorState.Testing)
                {
                    SharedFormsClasses.Controls.SafeThread.SetBackColor(obj, Color.FromArgb(0xFF, 90, 0, 192));
                    SharedFormsClasses.Controls.SafeThread.SetForeColor(obj, Color.White);
                }
                else if (state == ColorState.Control)
                {
                    SharedFormsClasses.Controls.SafeThread.SetBackColor(obj, System.Drawing.SystemColors.Control);
                    SharedFormsClasses.Controls.SafeThread.SetForeColor(obj, SystemColors.ControlText);
                }
                else
                {
                    SharedFormsClasses.Controls.SafeThread.SetBackColor(obj, Color.Transparent);
                    SharedFormsClasses.Controls.SafeThread.SetForeColor(obj, SystemColors.ControlText);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Returns the test panel to its untested state. Buttons go to Normal, level labels to
        /// transparent, check boxes are cleared and the button counter text is emptied. The
        /// per-piezo results and ActionState are wiped, then the level and RMS boxes are zeroed.
        /// Unlike ResetTSonicGui, it leaves the device info boxes and the control Tags alone.
        /// </summary>
        private void ResetTest()
        {
            SetBackColor(TestLedBtn, ColorState.Normal);
            SetBackColor(testSegmentBtn, ColorState.Normal);
            SetBackColor(TestBtnBtn, ColorState.Normal);
            SetBackColor(testBuzzerBtn, ColorState.Normal);
            SetBackColor(Level1Lbl, ColorState.Transparent);
            SetBackColor(Level2Lbl, ColorState.Transparent);
            SetBackColor(Level3Lbl, ColorState.Transparent);
            SetBackColor(Level4Lbl, ColorState.Transparent);
            SetBackColor(Level5Lbl, ColorState.Transparent);
            SetBackColor(Level6Lbl, ColorState.Transparent);
            SetBackColor(StartAllLevelBtn, ColorState.Normal);
            SetBackColor(StartVerificationBtn, ColorState.Normal);

            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(TestLedcheckBox, false);
            SharedFormsClasses.Controls.SafeThread.SetForeColor(TestLedcheckBox, SystemColors.ControlText);
            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(testSegmentCheckBox, false);
            SharedFormsClasses.Controls.SafeThread.SetForeColor(testSegmentCheckBox, SystemColors.ControlText);
            SharedFormsClasses.Controls.SafeThread.SetForeColor(TestButtonCounterLbl, SystemColors.ControlText);
            SharedFormsClasses.Controls.SafeThread.SetText(TestButtonCounterLbl, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(TestBtnLbl, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(testBuzzercheckBox, false);
            SharedFormsClasses.Controls.SafeThread.SetForeColor(testBuzzercheckBox, SystemColors.ControlText);
            SharedFormsClasses.Controls.SafeThread.InvokeMethod(lblVerificationInfo, new ThreadStart(ResetText));
            // Raz des valeurs RMS
            for (int i = 0; i < PiezoState.Length; i++)
            {
                // The loop bound comes from PiezoState, so PiezoTested and PiezoRMS must be at
                // least as long or this throws IndexOutOfRangeException.
                PiezoState[i] = false;
                PiezoTested[i] = false;
                PiezoRMS[i] = 0;
            }

            for (int i = 0; i < ActionState.Length; i++)
            {
                // Indeterminate marks every step as not yet run. Each test sets its own index to
                // Unchecked when it starts, and calibration sets index 4 to Checked only on full
                // success.
                ActionState[i] = CheckState.Indeterminate;

            }
            // Zeroing the boxes last keeps the screen consistent with the arrays that were just
            // cleared.
            ResetCalibrationValue();
        }

        /// <summary>
        /// Writes "0" into the level, before and after boxes of all six piezos.
        /// StartCalibrationLevels calls it so a new run never shows figures from the previous one.
        /// </summary>
        private void ResetCalibrationValue()
        {
            SharedFormsClasses.Controls.SafeThread.SetText(Level1TextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value1AfterTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value1BeforeTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Level2TextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value2AfterTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value2BeforeTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Level3TextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value3AfterTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value3BeforeTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Level4TextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value4AfterTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value4BeforeTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Level5TextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value5AfterTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value5BeforeTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Level6TextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value6AfterTextBox, "0");
            SharedFormsClasses.Controls.SafeThread.SetText(Value6BeforeTextBox, "0");
        }

        /// <summary>
        /// Clears only the verification data: the per-piezo flags and RMS, the level-5 average and
        /// the delta derived from it. StartCalibrationLevels computes its target from
        /// PiezoAverageLevel5 and PiezoRMS[0]. After this reset both are 0, so that target equals
        /// the default reference value (delta = reference - 0, target = 0 + delta).
        /// </summary>
        private void ResetVerificationValue()
        {
            for (int i = 0; i < PiezoState.Length; i++)
            {
                PiezoState[i] = false;
                PiezoTested[i] = false;
                PiezoRMS[i] = 0;
            }
            PiezoAverageLevel5 = 0;
            DeltaAverage = 0;
        }

        /// <summary>
        /// Accepts PWM levels from 0 to 90 inclusive and returns anything larger as 0, so 91 gives
        /// 0 while 90 gives 90.
        /// </summary>
        private byte GetLevel(byte level)
        {
            if (level <= 90 && level >= 0)
            {
                return level;
            }
            return 0;
        }

        /// <summary>
        /// Shows or hides the device picture and both segment pictures together, so the three
        /// always share one visibility.
        /// </summary>
        private void ShowTestDevicePicture(Boolean status)
        {
            SharedFormsClasses.Controls.SafeThread.SetVisibility(TsonicTestPictureBox, status);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(picSegment1, status);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(picSegment2, status);
        }

        /// <summary>
        /// Clears everything shown about the device. This covers the identity and batch boxes, the
        /// BLE version text and colour, the calibration controls (disabled) and the start button
        /// caption. Test buttons and level labels return to their default colours with Tag 0, and
        /// all level and RMS boxes are zeroed. Tags are reset here because StartCalibrationLevels
        /// marks a successful run with StartAllLevelBtn.Tag set to 1.
        /// </summary>
        private void ResetTSonicGui()
        {
            SharedFormsClasses.Controls.SafeThread.SetText(txtSerialId, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(txtMacAdress, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(txtFirmware, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(txtCalibrated, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(txtPCBno, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(txtEqNbr, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(txtPcbIssue, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(txtBatchNo, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(txtBatchMonth, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(txtBatchYear, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetText(txtBleVersion, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetForeColor(this.txtBleVersion, System.Drawing.SystemColors.ControlText);
            SharedFormsClasses.Controls.SafeThread.SetText(txtBleVersionCalib, String.Empty);
            SharedFormsClasses.Controls.SafeThread.SetForeColor(this.txtBleVersionCalib, System.Drawing.SystemColors.ControlText);
            EnableCalibrationGUI(false);
            SharedFormsClasses.Controls.SafeThread.SetText(StartBtn, "Enter test mode");
            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(TestLedcheckBox, false);
            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(testSegmentCheckBox, false);
            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(testBuzzercheckBox, false);
            SetBackColor(TestLedBtn, ColorState.Normal);
            SharedFormsClasses.Controls.SafeThread.SetTag(TestLedBtn, 0);
            SetBackColor(TestBtnBtn, ColorState.Normal);
            SharedFormsClasses.Controls.SafeThread.SetTag(TestBtnBtn, 0);
            SetBackColor(testBuzzerBtn, ColorState.Normal);
            SharedFormsClasses.Controls.SafeThread.SetTag(testBuzzerBtn, 0);
            SetBackColor(testSegmentBtn, ColorState.Normal);
            SetBackColor(Level1Lbl, ColorState.Transparent);
            SharedFormsClasses.Controls.SafeThread.SetTag(Level1Lbl, 0);
            SetBackColor(Level2Lbl, ColorState.Transparent);
            SharedFormsClasses.Controls.SafeThread.SetTag(Level2Lbl, 0);
            SetBackColor(Level3Lbl, ColorState.Transparent);
            SharedFormsClasses.Controls.SafeThread.SetTag(Level3Lbl, 0);
            SetBackColor(Level4Lbl, ColorState.Transparent);
            SharedFormsClasses.Controls.SafeThread.SetTag(Level4Lbl, 0);
            SetBackColor(Level5Lbl, ColorState.Transparent);
            SharedFormsClasses.Controls.SafeThread.SetTag(Level5Lbl, 0);
            SetBackColor(Level6Lbl, ColorState.Transparent);
            SharedFormsClasses.Controls.SafeThread.SetTag(Level6Lbl, 0);
            SetBackColor(StartAllLevelBtn, ColorState.Normal);
            SharedFormsClasses.Controls.SafeThread.SetTag(StartAllLevelBtn, 0);
            SetBackColor(StartVerificationBtn, ColorState.Normal);
            SharedFormsClasses.Controls.SafeThread.SetTag(StartVerificationBtn, 0);
            SharedFormsClasses.Controls.SafeThread.SetText(Level1TextBox, Convert.ToString(0));
            SharedFormsClasses.Controls.SafeThread.SetText(Level2TextBox, Convert.ToString(0));
            SharedFormsClasses.Controls.SafeThread.SetText(Level3TextBox, Convert.ToString(0));
            SharedFormsClasses.Controls.SafeThread.SetText(Level4TextBox, Convert.ToString(0));
            SharedFormsClasses.Controls.SafeThread.SetText(Level5TextBox, Convert.ToString(0));
            SharedFormsClasses.Controls.SafeThread.SetText(Level6TextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value1BeforeTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value2BeforeTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value3BeforeTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value4BeforeTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value5BeforeTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value6BeforeTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value1AfterTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value2AfterTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value3AfterTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value4AfterTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value5AfterTextBox, Convert.ToString(0)); // new calibration
            SharedFormsClasses.Controls.SafeThread.SetText(Value6AfterTextBox, Convert.ToString(0)); // new calibration
        }

        /// <summary>
        /// Method called by the listening thread when a complete frame is received on T-Sonic 9 Port
        /// </summary>
        /// <param name="message"></param>
        private void TSonicResponse(Byte[] message)
        {
            // Receving command response
            if (message.Length == 7 && message[0] == 0xAA && message[1] == 0x09 && message[6] == 0x01)
            {
                // Only a 7-byte frame with the expected first two bytes and last byte counts as a
                // command acknowledgement. It completes the pending wait in tsc; any other frame
                // is ignored here.
                try
                {
                    // The null-conditional skips the call when no command is waiting. SetResult
                    // throws InvalidOperationException if the task was already completed, and the
                    // catch absorbs that.
                    tsc?.SetResult(true);
                }
                catch (InvalidOperationException)
                {
                    // TaskCompletionSource being fulfilled due to timeout, disregard.
                }
            }
        }

        /// <summary>
        /// Method called every time an T-Sonic9 command is sent
        /// </summary>
        /// <param name="message"></param>
        private void TSonicSend(Byte[] message)
        {
        }

        /// <summary>
        /// Appends a message to the on-screen log only while the log box is visible.
        /// Application.DoEvents then pumps pending window messages so the new line is painted even
        /// while the caller keeps the UI thread busy.
        /// </summary>
        private void TSonicLog(String message, GARRALIA.SharedClasses.Enums.LogLevel logLevel, Boolean bold = false)
        {
            if (logTextBox.Visible)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false,
                    message, SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Info), bold, true);
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Runs the LED test. The &amp;&amp; short-circuits, so test mode is only requested once
        /// the port has opened, and a false from either call gives the power-on warning. TestingLed
        /// is raised and the LED button disabled for the duration, so a second run cannot start.
        /// </summary>
        private void TestLedThread()
        {
            EnableButtonsAndCursor(false);
            calibrationInProgress = true;
            try
            {
                if (m_TSonic9.OpenPort() && m_TSonic9.EnterTestMode())
                {
                    // Index 0 of ActionState tracks the LED test. It is set to Unchecked as soon
                    // as the device is ready, before the result is known.
                    ActionState[0] = CheckState.Unchecked;
                    TestingLed = true;
                    SharedFormsClasses.Controls.SafeThread.SetEnability(TestLedBtn, false);
                    if (!m_TSonic9.TestLed())
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Test failed", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Error), false, true);
                        // Returning here still runs the finally block, so a failed test also
                        // closes the port and unlocks the UI.
                        return;
                    }
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Warning), false, true);
                }
            }
            finally
            {
                // Cleanup order: clear the flag and re-enable the button, close the port, repaint
                // the form, then drop this thread from listThreads and unlock the rest of the UI
                // last.
                TestingLed = false;
                SharedFormsClasses.Controls.SafeThread.SetEnability(this.TestLedBtn, true);
                m_TSonic9.ClosePort();
                FlushMouseMessages();
                // The form's Refresh is marshalled through the picture box's SafeThread helper, so
                // the repaint happens after TestingLed is cleared.
                SharedFormsClasses.Controls.SafeThread.InvokeMethod(TsonicTestPictureBox, new ThreadStart(this.Refresh));
                calibrationInProgress = false;
                SDT.SharedClasses.Helpers.SharedMethods.RemoveThread(testThread, ref listThreads);
                EnableButtonsAndCursor(true);
            }
        }

        /// <summary>
        /// Follows the same sequence as the LED test for the buzzer, using ActionState index 3,
        /// with start and finish messages logged around the device call.
        /// </summary>
        private void TestBuzzerThread()
        {
            EnableButtonsAndCursor(false);
            calibrationInProgress = true;
            try
            {
                if (m_TSonic9.OpenPort() && m_TSonic9.EnterTestMode())
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Buzzer test started", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Info), false, true);
                    ActionState[3] = CheckState.Unchecked;
                    if (!m_TSonic9.TestBuzzer())
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Test failed", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Error), false, true);
                        // This early return skips the "finished" message, but the finally block
                        // still closes the port and unlocks the UI.
                        return;
                    }
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Buzzer test finished", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Info), false, true);
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Warning), false, true);
                }
            }
            finally
            {
                m_TSonic9.ClosePort();
                FlushMouseMessages();
                SDT.SharedClasses.Helpers.SharedMethods.RemoveThread(testThread, ref listThreads);
                calibrationInProgress = false;
                EnableButtonsAndCursor(true);
            }
        }

        /// <summary>
        /// Runs the seven-segment display test and records it in ActionState index 1. The segment
        /// button stays disabled while the device call runs, and it is the first thing the finally
        /// block re-enables.
        /// </summary>
        private void TestDisplayThread()
        {
            EnableButtonsAndCursor(false);
            calibrationInProgress = true;
            try
            {
                if (m_TSonic9.OpenPort() && m_TSonic9.EnterTestMode())
                {
                    ActionState[1] = CheckState.Unchecked;
                    SharedFormsClasses.Controls.SafeThread.SetEnability(this.testSegmentBtn, false);
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Display test started", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Info), false, true);
                    if (!m_TSonic9.Test7Segments())
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Test failed", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Error), false, true);
                        return;
                    }
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Warning), false, true);
                }
            }
            finally
            {
                SharedFormsClasses.Controls.SafeThread.SetEnability(this.testSegmentBtn, true);
                m_TSonic9.ClosePort();
                SDT.SharedClasses.Helpers.SharedMethods.RemoveThread(testThread, ref listThreads);
                calibrationInProgress = false;
                EnableButtonsAndCursor(true);
            }
        }

        /// <summary>
        /// Calibrates all six piezo levels in order against one shared RMS target, starting with
        /// the probe on piezo 1. It needs the port open, test mode entered and the server
        /// connected; otherwise it only warns. Each level runs only if the previous one succeeded,
        /// so a failure at level k leaves levels k+1 to 6 at the "0" written by
        /// ResetCalibrationValue. Full success turns the button green, sets its Tag to 1 and sets
        /// ActionState[4] to Checked; any failure sets Tag 0 and Unchecked.
        /// </summary>
        private async void StartCalibrationLevels()
        {
            EnableButtonsAndCursor(false);
            calibrationInProgress = true;
            try
            {
                if (m_TSonic9.OpenPort() && m_TSonic9.EnterTestMode())
                {
                    if (server.Connected)
                    {
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Calibration started", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Info), false, true);
                        // Controls.Add runs through Invoke, so the RMS panel is added on the
                        // form's own thread. It is then placed at the top-left of RMSGb and
                        // removed again in the finally block.
                        this.Invoke(new MethodInvoker(() => this.Controls.Add(rmsControl)));
                        rmsControl.AddTo(RMSGb, 0, 0);
                        rmsControl.SetMessage("Don't forget to put Probe on Piezo# 1");
                        // Calibrating, CalculatingAvg and TestingPiezoNr are shared form state set
                        // before the picture is invalidated. The finally block resets Calibrating
                        // and TestingPiezoNr and invalidates again.
                        Calibrating = true;
                        CalculatingAvg = false;
                        TestingPiezoNr = 1;
                        SharedFormsClasses.Controls.SafeThread.InvokeMethod(TsonicTestPictureBox, new ThreadStart(this.Invalidate));
                        ResetCalibrationValue();
                        // The start button is reset, its Tag cleared and the button disabled, so
                        // an earlier success no longer counts while this run is in progress.
                        SetBackColor(StartAllLevelBtn, ColorState.Normal);
                        SharedFormsClasses.Controls.SafeThread.SetTag(StartAllLevelBtn, 0);
                        SharedFormsClasses.Controls.SafeThread.SetEnability(StartAllLevelBtn, false);
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Start Measure", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Info), false, true);
                        // CurrentLevelTextBox is a shared field, repointed to the matching level
                        // box before each CalibrateLevel call.
                        CurrentLevelTextBox = Level1TextBox;
                        // The target corrects piezo 1's measured RMS by the gap between the
                        // default reference value at index 5 and the measured level-5 average. For
                        // example, reference 100, PiezoAverageLevel5 96 and PiezoRMS[0] 92 give
                        // DeltaAverage 4 and a target of 96. The same target is passed to all six
                        // levels.
                        float reference = m_TSonic9.GetDefaultRefValues(5);
                        DeltaAverage = reference - PiezoAverageLevel5;
                        float level5RMS = PiezoRMS[0] + (float)DeltaAverage;
                        var cal = await CalibrateLevel(1, Level1Lbl, Value1BeforeTextBox, Value1AfterTextBox, level5RMS);
                        if (cal)
                        {
                            // A 100 ms pause separates consecutive level calibrations; because it
                            // is Thread.Sleep, it blocks the current thread rather than yielding.
                            Thread.Sleep(100);
                            CurrentLevelTextBox = Level2TextBox;
                            cal = await CalibrateLevel(2, Level2Lbl, Value2BeforeTextBox, Value2AfterTextBox, level5RMS);
                        }
                        if (cal)
                        {
                            Thread.Sleep(100);
                            CurrentLevelTextBox = Level3TextBox;
                            cal = await CalibrateLevel(3, Level3Lbl, Value3BeforeTextBox, Value3AfterTextBox, level5RMS);
                        }
                        if (cal)
                        {
                            Thread.Sleep(100);
                            CurrentLevelTextBox = Level4TextBox;
                            cal = await CalibrateLevel(4, Level4Lbl, Value4BeforeTextBox, Value4AfterTextBox, level5RMS);
                        }
                        if (cal)
                        {
                            Thread.Sleep(100);
                            CurrentLevelTextBox = Level5TextBox;
                            cal = await CalibrateLevel(5, Level5Lbl, Value5BeforeTextBox, Value5AfterTextBox, level5RMS);
                        }
                        if (cal)
                        {
                            Thread.Sleep(100);
                            CurrentLevelTextBox = Level6TextBox;
                            cal = await CalibrateLevel(6, Level6Lbl, Value6BeforeTextBox, Value6AfterTextBox, level5RMS);
                        }
                        if (cal)
                        {
                            // Tag 1 on StartAllLevelBtn records a successful calibration.
                            // ResetTSonicGui and the start of the next run both set it back to 0.
                            SetBackColor(StartAllLevelBtn, ColorState.Success);
                            StartAllLevelBtn.Tag = 1;
                            ActionState[4] = CheckState.Checked;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Calibration successful", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Info), false, true);
                        }
                        else
                        {
                            SetBackColor(StartAllLevelBtn, ColorState.Normal);
                            StartAllLevelBtn.Tag = 0;
                            ActionState[4] = CheckState.Unchecked;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Calibration not successful", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Error), false, true);
                        }
                    }
                    else
                    {
                        // Calibration is refused without a server connection, and the finally
                        // block still zeroes the PWM output and closes the port.
                        SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(this, "You must be connected to the " + qcDeviceName + " server before calibration.",
                            String.Empty, MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    }
                }
                else
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on", SingletonLogger.Logger.TextBoxLogger.GetLogColor(SDT.SharedClasses.Enums.LogLevel.Warning), false, true);
                }
            }
            finally
            {
                // The PWM duty is set to 0 before the port closes, on every exit path: success,
                // failure, refusal or exception.
                m_TSonic9.SetDutyPWM(0);
                m_TSonic9.ClosePort();
                rmsControl.RemoveFrom(RMSGb);
                Calibrating = false;
                TestingPiezoNr = 0;
                TsonicTestPictureBox.Invalidate();
                // The device info, lookup and calibration status are reloaded after the shared
                // flags are cleared, so the screen is refreshed even when the run was refused or
                // failed.
                ShowTSonicInfo();
                LookupDeviceInfo();
                CheckCalibration();
                SDT.SharedClasses.Helpers.SharedMethods.RemoveThread(testThread, ref listThreads);
            }
        }

        #endregion Code
    }
}
