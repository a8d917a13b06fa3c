/*
 * Drives the calibration form's status and test display: the connection icons and texts for the QC
 * device, the T-Sonic9 and the probe, the LED, segment and button tests, transmitter level
 * calibration, nine-piezo verification, and writing calibration data and the equipment number to
 * the device. Most control updates go through SafeThread helpers, because these methods are also
 * called from worker threads. Verification runs in a fixed order: VerificationLevel(byte) fills
 * PiezoRMS, GetRMSAverage trims it to an average, and VerificationLevel(float) checks each piezo
 * against a tolerance band around that average. TestButton and TestButtonCounter share the tsc
 * completion source and the FWaitTestButtonThread thread.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using SDT.SharedClasses.Helpers;
using System.Threading.Tasks;
using SensorReadOut.TSONIC9CStructures;
using system = System.Threading.Thread;
using System.Data.SqlClient;
using Infragistics.Win.Misc;
using BalloonTip;
using FSM.DotNetSSH;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using SensorReadOut.DataSet;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Constants;
using SensorReadOut.Reports;
using SharedFormsClasses.Calibrations;
using SDT.SharedClasses.ErrorMessages;
using cMsgBox = SDT.SharedClasses.CustomClasses.CustomMessageBox;
using SensorReadout.Properties;
using SharedFormsClasses.Controls;
using SingletonLogger.Logger;
using SensorReadOut.TSONIC;
using SDT.SharedClasses.Entity;
using Resources = SensorReadout.Properties.Resources;

namespace SensorReadout
{
    public partial class TSonic9CalibrationForm : Form
    {
        /// <summary>
        /// Stores the colour first and only then refreshes TsonicTestPictureBox, so the repaint
        /// sees the new FCurrentLEDColor value.
        /// </summary>
        private void testLED(Color color)
        {
            FCurrentLEDColor = color;
            SafeThread.InvokeMethod(TsonicTestPictureBox, Refresh);
        }

        /// <summary>
        /// Both digits are set before either box is refreshed. The refresh is marshalled through
        /// the form and is passed formIsClosed.
        /// </summary>
        private void testSegment(int digit1, int digit2)
        {
            segments1.Digit = digit1;
            segments2.Digit = digit2;
            SafeThread.InvokeMethod(this, new ThreadStart(picSegment1.Refresh), formIsClosed);
            SafeThread.InvokeMethod(this, new ThreadStart(picSegment2.Refresh), formIsClosed);
        }

        /// <summary>
        /// A null picture box is ignored. The image itself may be null and is passed to
        /// SafeThread.SetImage as it is.
        /// </summary>
        private void ChangeStatusPictureBox(Image? image, PictureBox picBox)
        {
            if (picBox != null)
            {
                SafeThread.SetImage(picBox, image);
            }
        }

        /// <summary>
        /// Returns all three indicator pairs to their hidden, unknown state. The device text uses
        /// the fixed word "SDTxx"; InitializeConnectionInfo replaces it with qcDeviceName when the
        /// pair is shown again.
        /// </summary>
        private void ResetConnectionInfo()
        {
            SafeThread.SetVisibility(pbSDT2xxDeviceConnectionInfo, false);
            SafeThread.SetVisibility(pbTsonicConnectionInfo, false);
            SafeThread.SetVisibility(pbTprobeConnectionInfo, false);
            SafeThread.SetVisibility(tb2xxDeviceConnectionInfo, false);
            SafeThread.SetVisibility(tbTsonicConnectionInfo, false);
            SafeThread.SetVisibility(tbTprobeConnectionInfo, false);

            SafeThread.SetImage(pbSDT2xxDeviceConnectionInfo, questionStatusImage);
            SafeThread.SetImage(pbTsonicConnectionInfo, questionStatusImage);
            SafeThread.SetImage(pbTprobeConnectionInfo, questionStatusImage);

            SafeThread.SetText(tb2xxDeviceConnectionInfo, "Connection to the SDTxx device");
            SafeThread.SetText(tbTsonicConnectionInfo, "Connection to the T-Sonic9");
            SafeThread.SetText(tbTprobeConnectionInfo, "Connection to the Probe");
        }

        /// <summary>
        /// Matches the picture box to its text box by reference. The fresh TextBox is only a
        /// placeholder, so the final visibility call always has a target when pb matches none of
        /// the three boxes.
        /// </summary>
        private void InitializeConnectionInfo(PictureBox pb)
        {
            TextBox textBox = new TextBox();

            ChangeStatusPictureBox(questionStatusImage, pb);

            if (pb == pbSDT2xxDeviceConnectionInfo)
            {
                textBox = tb2xxDeviceConnectionInfo;
                SafeThread.SetText(textBox, $"Connection to the {qcDeviceName} device");
            }
            else if (pb == pbTsonicConnectionInfo)
            {
                textBox = tbTsonicConnectionInfo;
                SafeThread.SetText(textBox, $"Connection to the T-Sonic9");
            }
            else if (pb == pbTprobeConnectionInfo)
            {
                textBox = tbTprobeConnectionInfo;
                SafeThread.SetText(textBox, $"Connection to the Probe");
            }

            SafeThread.SetVisibility(pb, true);
            SafeThread.SetVisibility(textBox, true);
        }

        /// <summary>
        /// A non-null textToShow overrides the default text. For example, pbTsonicConnectionInfo
        /// with false and null gives an unchecked icon and "T-Sonic9 device not connected". For a
        /// picture box that is not one of the three, only the icon changes.
        /// </summary>
        private void ManageConnectionInfo(PictureBox pb, bool connectionEstablished, string? textToShow = null)
        {
            ChangeStatusPictureBox(connectionEstablished ? checkStatusImage : uncheckStatusImage, pb);

            if (pb == pbSDT2xxDeviceConnectionInfo)
            {
                TextBox textBox = tb2xxDeviceConnectionInfo;
                textToShow = textToShow != null ? textToShow : connectionEstablished ? $"{qcDeviceName} device connected" : $"{qcDeviceName} device not connected";
                SafeThread.SetText(textBox, textToShow);
            }
            else if (pb == pbTsonicConnectionInfo)
            {
                TextBox textBox = tbTsonicConnectionInfo;
                textToShow = textToShow != null ? textToShow : connectionEstablished ? "T-Sonic9 device connected" : "T-Sonic9 device not connected";
                SafeThread.SetText(textBox, textToShow);
            }
            else if (pb == pbTprobeConnectionInfo)
            {
                TextBox textBox = tbTprobeConnectionInfo;
                textToShow = textToShow != null ? textToShow : connectionEstablished ? "Probe connected" : "Probe not connected";
                SafeThread.SetText(textBox, textToShow);
            }
        }

        /// <summary>
        /// Records the device and server flags, refreshes the internet, device and probe icons, and
        /// decides whether StartBtn is enabled. ThreadAbortException and InvalidOperationException
        /// are swallowed, so an update that fails partway leaves the remaining indicators
        /// unchanged.
        /// </summary>
        private void SetStatus(bool sdt270Connected, bool serverConnected)
        {
            try
            {
                var internetConnection = SharedMethods.CheckInternetConnection(m_Extranet.GetBaseUrl());

                sdt270Status = sdt270Connected;
                // garralia270Status always mirrors sdt270Connected.
                garralia270Status = sdt270Connected;
                serverStatus = serverConnected;

                // sdt270StatusTemp keeps the last state that was logged. Repeated polls with the
                // same state therefore write only one log line, and each real change writes one
                // line.
                if (sdt270Status != sdt270StatusTemp)
                {
                    TextBoxLogger.AppendText(logTextBox, false, sdt270Status ? $"{qcDeviceName} device connected" : $"{qcDeviceName} device disconnected", TextBoxLogger.GetLogColor(sdt270Status ? LogLevel.Success : LogLevel.Warning), false, true);
                    sdt270StatusTemp = sdt270Status;
                }

                Thread.Sleep(500);

                ChangeStatusPictureBox(internetConnection ? checkImage : errorImage, imageComPCWWWPictureBox);

                // The probe counts as present only when both links are up and FprobeEquipmentNr is
                // positive.
                if (serverConnected && sdt270Status)
                {
                    tProbStatus = FprobeEquipmentNr > 0;
                    sdtServerConnected = serverStatus;

                    ChangeStatusPictureBox(tProbStatus ? checkImage : errorImage, imageTProbeConnectionPictureBox);
                    ChangeStatusPictureBox(tProbStatus ? checkStatusImage : uncheckStatusImage, pbTopPanelTProbeStatus);
                    ChangeStatusPictureBox(checkImage, imageSdt270ConnectionPictureBox);
                }
                else
                {
                    // When the device is connected but the server is not, the RMS control is taken
                    // out of RMSGb and the probe is shown as failed.
                    if (sdt270Connected)
                    {
                        rmsControl.RemoveFrom(RMSGb);
                        ChangeStatusPictureBox(checkImage, imageSdt270ConnectionPictureBox);
                        ChangeStatusPictureBox(errorImage, imageTProbeConnectionPictureBox);
                        ChangeStatusPictureBox(uncheckStatusImage, pbTopPanelTProbeStatus);
                    }
                    else
                    {
                        GARRALIA270Disconnected();
                    }
                }

                SafeThread.SetText(SDT270StatusConnectionLbl, sdt270Status ? $"{qcDeviceName} is connected" : $"{qcDeviceName} is not connected");
                ShowQCDeviceConnectedStatus();

                // The button is enabled only when all four flags are true. For example, if the
                // server, T-Sonic9 and device are up but there is no internet connection, StartBtn
                // is disabled.
                if (serverConnected && tSonicStatus && sdt270Connected && internetConnection)
                {
                    // While a calibration or test is running, the button keeps its current state
                    // instead of being enabled.
                    if (!calibrationInProgress && !onTest)
                        SafeThread.SetEnability(StartBtn, true);
                }
                else
                {
                    SafeThread.SetEnability(StartBtn, false);
                }

                ChangeStatusPictureBox(sdt270Status ? checkStatusImage : uncheckStatusImage, pbTopPanelSDT270Status);
            }
            catch (ThreadAbortException) { }
            catch (InvalidOperationException) { } // Cross-thread operation not valid: Control accessed from a thread other than the thread it was created on.
        }

        /// <summary>
        /// Draws a 25×25 ring with a 5-pixel pen at (x, y). A target also gets a black 15×15 inner
        /// circle and a crosshair through the ring's centre at offset 13.
        /// </summary>
        private void UnderlineButton(Graphics gr, int x, int y, Color color, bool isTarget = false)
        {
            Pen p = new Pen(color, 5);
            gr.DrawEllipse(p, x, y, 25, 25);

            if (isTarget)
            {
                p.Width = 2;
                p.Color = Color.Black;
                gr.DrawEllipse(p, x + 5, y + 5, 15, 15);
                gr.DrawLine(p, x, y + 13, x + 25, y + 13);
                gr.DrawLine(p, x + 13, y, x + 13, y + 25);
            }
        }

        private bool TestModeRunning()
        {
            // StartBtn.Tag must hold a boxed int here. The value 1 marks test mode, and it counts
            // only while the T-Sonic9 is connected.
            return m_TSonic9.IsConnected() && (int)StartBtn.Tag == 1;
        }

        /// <summary>
        /// Runs on FWaitTestButtonThread. It shows a countdown from 10 to 0 at one-second steps,
        /// turns the label orange-red at 5, and polls the serial data on each tick. It stops when
        /// tsc's task completes, the form closes or the count drops below 0. If test mode ends, it
        /// cancels tsc and aborts its own thread.
        /// </summary>
        private void TestButtonCounter()
        {
            if (IsHandleCreated && TestModeRunning())
            {
                int count = 10;

                SafeThread.SetForeColor(TestButtonCounterLbl, SystemColors.ControlText);

                while ((!isClose && count >= 0 && Thread.CurrentThread.IsAlive) && (tsc.Task.IsCompleted == false))
                {
                    if (IsHandleCreated && TestModeRunning())
                    {
                        SafeThread.SetText(TestButtonCounterLbl, count.ToString());

                        if (count == 5)
                        {
                            SafeThread.SetForeColor(TestButtonCounterLbl, Color.OrangeRed);
                        }

                        count--;
                        m_TSonic9.ReadSerialData();
                        Thread.Sleep(1000);
                    }

                    else
                    {
                        tsc?.SetCanceled();
                        FWaitTestButtonThread.Abort();
                        return;
                    }
                }
            }
            else
            {
                tsc?.SetCanceled();
                FWaitTestButtonThread.Abort();
            }
        }

        private async Task<bool> TestButton(byte button)
        {
            // A new completion source is created before the counter thread starts, because
            // TestButtonCounter reads tsc.
            tsc = new TaskCompletionSource<bool>();
            
            TestingButtonNr = button;
            TsonicTestPictureBox.Refresh();

            SafeThread.SetText(TestBtnLbl, string.Format("Push {0} button.", m_TSonic9.ButtonName(button)));
            // The prompt is shown before the device is told which button to test.
            m_TSonic9.TestButton(button);
            
            FWaitTestButtonThread = new Thread(TestButtonCounter);
            FWaitTestButtonThread.Start();

            // Waits for whichever comes first, the button result or a 10-second timeout. The
            // counter thread is then stopped and joined either way.
            await Task.WhenAny(tsc.Task, Task.Delay(TimeSpan.FromSeconds(10)));
            FWaitTestButtonThread.Abort();
            FWaitTestButtonThread.Join();
            // A timeout leaves the task incomplete and a cancellation marks it canceled, so both
            // return false. Only a completed, uncanceled task returns true; the Boolean result
            // itself is not read.
            return tsc.Task.IsCompleted && tsc.Task.IsCanceled == false;
        }

#pragma warning disable
        /// <summary>
        /// Used as the calibration's setRMS callback. The update is skipped while rmsControl has no
        /// window handle, and any exception from SetRMS is ignored.
        /// </summary>
        void SetTransmitterRms(float rms)
        {
            try
            {
                if (rmsControl.IsHandleCreated)
                {
                    rmsControl.SetRMS(rms);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Used as the setTransmitterPotentiometer callback. It pushes the value to the device as
        /// the PWM duty and, unless TestingPiezo is set, shows it in CurrentLevelTextBox.
        /// </summary>
        void SetTransmitterPotentiometer(byte level, byte potentiometer)
        { 
            m_TSonic9.SetDutyPWM(potentiometer);

            if (!TestingPiezo)
            {
                SafeThread.SetText(CurrentLevelTextBox, potentiometer.ToString());
            }
        }

        /// <summary>
        /// A failed SetVBoost is logged but does not stop the calibration. The run is hooked to the
        /// device's stop delegate and to the two callbacks before StartCalibration is awaited.
        /// </summary>
        async Task<bool> CalibrateLevel(byte level, Label level_button, TextBox value_before, TextBox value_after, float level5RMS)
        {
            if (!m_TSonic9.SetVBoost(level))
            {
                TextBoxLogger.AppendText(logTextBox, false, "SetVBoost failed", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }

            rmsControl.SetLevel(level);

            SetBackColor(CurrentLevelTextBox, ColorState.Testing);
            bool ret;

            TransmitterCalibration calibration = new(server, m_TSonic9, level, m_tolerance, level5RMS);
            m_TSonic9.delegateStopCalibrationThread += calibration.StopCalibrationThread;
            calibration.setTransmitterPotentiometer = SetTransmitterPotentiometer;
            calibration.setRMS = SetTransmitterRms;

            if (await calibration.StartCalibration())
            {
                level_button.Tag = 1;
                SetBackColor(level_button, ColorState.Success);
                SafeThread.SetText(value_before, Convert.ToString(calibration.RmsBefore));
                SafeThread.SetText(value_after, Convert.ToString(calibration.RmsAfter));
                TextBoxLogger.AppendText(logTextBox, false, $"level {level} calibration successfully. {Convert.ToByte(CurrentLevelTextBox.Text)} {calibration.RmsBefore:N1}dB {calibration.RmsAfter:N1}dB", TextBoxLogger.GetLogColor(LogLevel.Validation), false, true);
                // The stored PWM value is read back from CurrentLevelTextBox, which the
                // potentiometer callback last filled. Convert.ToByte throws if that text is not a
                // number from 0 to 255.
                m_TSonic9.SetLevelPWMValue(level, Convert.ToByte(CurrentLevelTextBox.Text), (float)calibration.RmsBefore, (float)calibration.RmsAfter);
                ret = true;
            }
            else
            {
                TextBoxLogger.AppendText(logTextBox, true, $"level {level} calibration failed", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                ret = false;
            }

            SetBackColor(CurrentLevelTextBox, ColorState.Control);

            // Invoking the delegate stops every calibration thread still registered. This
            // calibration is then unsubscribed, so later runs do not call it again.
            m_TSonic9.delegateStopCalibrationThread?.Invoke();
            m_TSonic9.delegateStopCalibrationThread -= calibration.StopCalibrationThread;

            return ret;
        }

        /// <summary>
        /// The date counts as expired unless it is strictly later than now, so an end date equal to
        /// the current time is expired.
        /// </summary>
        private bool CalibrationEndDateExpired(DateTime _endDt)
        {
            return (_endDt.CompareTo(DateTime.Now) > 0) ? false : true;
        }

        /// <summary>
        /// An expired date gives red text and the unchecked image and returns false. Otherwise the
        /// text is black, the image is checked and the result is true. The image step is skipped
        /// when pb is null.
        /// </summary>
        private bool SetStatusCalibrate(DateTime endDate, TextBox tb, PictureBox pb = null)
        {
            if (CalibrationEndDateExpired(endDate))
            {
                SafeThread.SetForeColor(tb, Color.Red);

                if (pb != null)
                {
                    SafeThread.SetImage(pb, Properties.Resources.status_unchecked);
                }

                return false;
            }
            
            SafeThread.SetForeColor(tb, Color.Black);

            if (pb != null)
            {
                SafeThread.SetImage(pb, Properties.Resources.status_checked);
            }

            return true;
        }

        /// <summary>
        /// Walks piezos 1 to 9. Before each one, the operator confirms through
        /// rmsControl.NextPiezoMessage, and a refusal cancels the whole run and clears PiezoState
        /// and PiezoTested. Each piezo gets up to three measurement attempts.
        /// </summary>
        async Task<bool> VerificationLevel(byte level)
        {
            if (!m_TSonic9.SetVBoost(level))
            {
                TextBoxLogger.AppendText(logTextBox, false, "SetVBoost failed", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }

            ResetVerificationValue();
            bool ret = true;
            rmsControl.SetLevel(level);

            TransmitterCalibration calibration = new(server, m_TSonic9, level, m_tolerance);

            calibration.delegateDisplayCalibrationlog += DisplayLog;
            calibration.setTransmitterPotentiometer = SetTransmitterPotentiometer;
            calibration.setRMS = SetTransmitterRms;

            bool[] verifArray = new bool[9];
            bool canceled = false;

            m_TSonic9.GetDefaultRefValues(level);

            for (byte piezo = 1; piezo <= 9; piezo++)
            {
                TestingPiezoNr = piezo;
                // Piezo numbers 1 to 9 map to array indexes 0 to 8.
                PiezoTested[piezo - 1] = true;
                TsonicTestPictureBox.Invalidate();

                if (!await rmsControl.NextPiezoMessage(piezo))
                {
                    canceled = true;
                    SafeThread.SetText(lblVerificationInfo, "Verification canceled");

                    for (int i = 0; i < PiezoState.Length; i++)
                    {
                        PiezoState.SetValue(false, i);
                        PiezoTested.SetValue(false, i);
                    }
                    ret = false;
                    break;
                }

                // If StartVerification throws, the exception is printed and the next attempt
                // starts. A piezo whose three attempts all fail keeps false in verifArray.
                for (int i = 1; i < 4; i++)
                {
                    try
                    {
                        await calibration.StartVerification();
                        // Setting i to 4 ends the retry loop after the first successful
                        // measurement.
                        i = 4;
                        verifArray[piezo - 1] = true;
                        PiezoRMS[piezo - 1] = calibration.p_CurrentMeasRms;
                        TextBoxLogger.AppendText(logTextBox, true, $"---!!  Verification {piezo}. Measured value : {PiezoRMS[piezo - 1]}", TextBoxLogger.GetLogColor(LogLevel.Sucess), false, true);
                        PiezoState[piezo - 1] = true;
                        SafeThread.InvokeMethod(this, TsonicTestPictureBox.Invalidate);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine(e);
                    }
                }
            }

            if (!canceled)
            {
                // The result is true only if every one of the nine piezos produced a measurement.
                // The tolerance check that follows sets PiezoState but does not change ret.
                ret = verifArray[0] && verifArray[1] && verifArray[2] && verifArray[3] && verifArray[4] && verifArray[5] && verifArray[6] && verifArray[7] && verifArray[8];
                PiezoAverageLevel5 = GetRMSAverage();
                VerificationLevel(PiezoAverageLevel5);
            }

            return ret;
        }

        /// <summary>
        /// Sorts the readings in descending order, then sums indexes 1 to 7, which drops the
        /// highest and the lowest value. The sum is divided by Length − 2, which matches the 7
        /// summed values only when there are nine readings. For example, readings 10 to 90 in steps
        /// of 10 give 80+70+…+20 = 350, and 350/7 = 50.
        /// </summary>
        private float GetRMSAverage()
        {
            float sum = 0;
            float[] arrayForAverage = PiezoRMS.OrderByDescending(r => r).ToArray();

            for (byte i = 2; i <= 8; ++i)
            {
                sum += arrayForAverage[i - 1];
            }

            return sum = sum / (arrayForAverage.Length - 2);
        }

        /// <summary>
        /// The band is widened to whole numbers: floor(avg − tolerance) to ceil(avg + tolerance).
        /// For example, with an average of 50.4 and a tolerance of 2, the band is 48 to 53, so a
        /// reading of 47.9 fails.
        /// </summary>
        private void VerificationLevel(float avgRmsRef)
        {
            bool verificationFailed = false;
            float lowerValue = (float)Math.Floor(avgRmsRef - m_tolerance);
            float upperValue = (float)Math.Ceiling(avgRmsRef + m_tolerance);

            for (byte i = 1; i <= 9; ++i)
            {
                var value = PiezoRMS[i - 1];

                if (value >= lowerValue && value <= upperValue)
                {
                    PiezoState[i - 1] = true;
                }
                else
                {
                    verificationFailed = true;
                    PiezoState[i - 1] = false;

                    // Each failure overwrites the label, so after the loop it names the last
                    // failing piezo.
                    SafeThread.SetText(lblVerificationInfo, $"Verification failed for piezo {i}");
                    SafeThread.SetForeColor(lblVerificationInfo, Color.Red);

                    TextBoxLogger.AppendText(logTextBox, true, $"Verification failed for piezo {i}. Measured value : {value}. Expected value between {lowerValue} and  {upperValue}", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                }
            }
            
            SafeThread.InvokeMethod(TsonicTestPictureBox, Invalidate);

            // The success line, listing all readings and the average, is logged only when no piezo
            // fell outside the band.
            if (!verificationFailed)
            {
                string txt = "Verification OK: " + String.Join(", ", PiezoRMS) + " => Average: " + avgRmsRef;
                TextBoxLogger.AppendText(logTextBox, true, txt, TextBoxLogger.GetLogColor(LogLevel.Sucess), false, true);
            }
        }

        private bool WriteCalibrationInfo()
        {
            bool ret = false;

            // Convert.ToByte throws for empty or out-of-range batch fields. The catch logs the
            // message, and finally closes the port on every path, including when the port could
            // not be opened.
            try
            {
                if (m_TSonic9.OpenPort())
                {
                    m_TSonic9.BatchNr = Convert.ToByte(txtBatchNo.Text);
                    m_TSonic9.BatchMonth = Convert.ToByte(txtBatchMonth.Text);
                    m_TSonic9.BatchYear = Convert.ToByte(txtBatchYear.Text);

                    Thread.Sleep(100);

                    // ret becomes true only when Calibrate succeeds, and only then is the device
                    // info shown again.
                    if (m_TSonic9.Calibrate()) // Write calibration info into transmitter
                    {
                        TextBoxLogger.AppendText(logTextBox, true, "Write calibration value into transmitter successfully.", TextBoxLogger.GetLogColor(LogLevel.Validation), false, true);
                        ShowTSonicInfo();
                        ret = true;
                    }
                    else
                    {
                        TextBoxLogger.AppendText(logTextBox, true, "Failed to write calibration value into transmitter", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }
                }
                else
                {
                    TextBoxLogger.AppendText(logTextBox, true, "Cannot access to T-Sonic9 Portcom, please make sure the device is powered on", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                }
            }
            catch (Exception e)
            {
                TextBoxLogger.AppendText(logTextBox, true, e.Message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
            finally
            {
                m_TSonic9.ClosePort();
            }

            return ret;
        }

        /// <summary>
        /// Writes the equipment number from txtEqNbr to the T-Sonic9. Buttons are disabled while it
        /// runs. TSonicLog is detached from FLogCallback for the duration and attached again in
        /// finally only if the callback is then empty, so it is never attached twice.
        /// </summary>
        private void WriteInfoInDevice()
        {
            string endLine = Environment.NewLine;

            try
            {
                EnableButtonsAndCursor(false);

                if (m_TSonic9.FLogCallback != null)
                {
                    m_TSonic9.FLogCallback -= TSonicLog;
                }

                // The checks are short-circuited, so the port is opened only for a detected
                // device, and DetectTSonic runs only once the port is open.
                if (m_TSonic9.Detected && m_TSonic9.OpenPort() && (m_TSonic9.DetectTSonic(m_TSonic9.portName)))
                {
                    string message = "Please enter a correct:  " + endLine;
                    bool isReady = true;
                    int no;

                    // If parsing fails, no is left at 0, which the check below rejects.
                    int.TryParse(txtEqNbr.Text, out no);

                    // Equipment Nr
                    if (SafeThread.GetText(txtEqNbr) == string.Empty || txtEqNbr.TextLength < 9 || no <= 0 || !txtEqNbr.MaskCompleted)
                    {
                        // The number needs at least 9 characters, a completed mask and a positive
                        // value. For example, "000000000" parses to 0 and is rejected.
                        message += "Equipment number  " + endLine;
                        isReady = false;
                    }

                    // validation

                    if (isReady == false)
                    {
                        TextBoxLogger.AppendText(logTextBox, true, message.Replace(endLine, string.Empty), TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        SafeThread.ShowModalMessageBox(this, message, "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Error);

                        return;
                    }
                    else
                    {
                        var previousTsonic = m_TSonic9;
                        var previousEquipmentNumber = m_TSonic9.EquipmentNumber;

                        m_TSonic9.EquipmentNumber = Convert.ToUInt32(no);

                        // If the update fails, the previous equipment number is restored, and
                        // delegateDisplayMessageInForm is attached again if it was cleared.
                        if (m_TSonic9.UpdateExtranetInfo() == false)
                        {
                            m_TSonic9 = previousTsonic;
                            m_TSonic9.EquipmentNumber = previousEquipmentNumber;

                            if (m_TSonic9.delegateDisplayMessageInForm == null)
                            {
                                m_TSonic9.delegateDisplayMessageInForm += DisplayLog;
                            }

                            return;
                        }

                        message = "The information has been successfully written in the device!";

                        SafeThread.ShowModalMessageBox(this, message, "Writing equipment number", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        
                        ShowTSonicInfo();
                        ShowTsonicDeviceConnectedStatus();
                        SetTabStatus();

                        TextBoxLogger.AppendText(logTextBox, true, message, TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                    }
                }

                else
                {
                    // Failing to detect the device or open its port also disconnects it.
                    TextBoxLogger.AppendText(logTextBox, true, $"Unable to open SDT Device serial port, equipment number not written in the device ", TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    DisconnectDevice();
                }
            }
            catch (Exception e)
            {
                SafeThread.ShowModalMessageBox(this, "An error has occured while writing PCB info on the device :" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            finally
            {
                // The cleanup runs after success, validation failure or an exception: it flushes
                // queued mouse messages, closes the port, re-enables the buttons and removes
                // saveThread from listThreads.
                if (m_TSonic9.FLogCallback == null)
                {
                    m_TSonic9.FLogCallback += TSonicLog;
                }

                FlushMouseMessages();
                m_TSonic9.ClosePort();
                EnableButtonsAndCursor(true);
                SharedMethods.RemoveThread(saveThread, ref listThreads);
            }
        }
    }
}
