/*
 * Reads identity, calibration, batch, type and firmware data from the connected device into a new
 * SensorInfo, then shows it in the form through SafeThread calls. How fields are shown depends on
 * two flags, m_deviceRegistered and m_pcbRegistered. Registered sections show the values held in
 * m_sensorInfo and detach the change-highlight handler. Unregistered sections prefer values the
 * user typed earlier, and for admins are tinted orange and get the handler attached. The sensor
 * type sets the verification limits and whether the heterodyne input applies. Date helpers turn
 * raw two-digit-year dates into a DateTime or text, and ResetControls rebuilds the tab layout from
 * a connected flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using SharedFormsClasses;
using SharedFormsClasses.Controls;
using Style = SharedFormsClasses.Style;

namespace SensorReadout.CONMONSense
{
    public partial class CONMONSenseForm : Form
    {
        #region private methods

        /// <summary>
        /// Each device read writes straight into m_sensorInfo, so a failure partway leaves the
        /// fields read so far filled and the rest at their defaults. The exception is logged and
        /// swallowed, so callers carry on with a partly filled object.
        /// </summary>
        private void ReadSensorInfo()
        {
            // These locals are passed by ref and must be definitely assigned first; they stay 0 if
            // the reads never write them.
            int batchNo = 0;
            int batchMonth = 0;
            int batchYear = 0;

            // A zero left here makes CreateCalibrationDate return the default DateTime.
            int calDay = 0;
            int calMonth = 0;
            int calYear = 0;

            try
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Reading information from CONMONSense", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                // A fresh object is created on every read, so no values carry over from a
                // previously connected sensor.
                m_sensorInfo = new SensorInfo();

                m_sensorInfo.p_PcbSerialId = m_conmonsense.ReadSerialID();
                m_sensorInfo.p_EquipmentNr = m_conmonsense.ReadEqNo();
                m_sensorInfo.p_PcbIssue = Convert.ToInt32(m_conmonsense.ReadIssue());
                m_sensorInfo.p_PcbNr = m_conmonsense.ReadPcbNo();
                // The calibration date comes back in year, month, day order, while the batch read
                // below uses number, month, year order.
                m_conmonsense.ReadCalibrationDate(ref calYear, ref calMonth, ref calDay);
                m_sensorInfo.p_CalibratedOn = CreateCalibrationDate(calYear, calMonth, calDay);
                m_conmonsense.ReadBatch(ref batchNo, ref batchMonth, ref batchYear);
                m_sensorInfo.p_BatchNr = batchNo;
                m_sensorInfo.p_BatchMonth = batchMonth;
                m_sensorInfo.p_BatchYear = batchYear;
                // The raw type number is cast without checking, so a value outside the enum
                // reaches InitVerificationTable's default branch and hides the verification tab.
                m_sensorInfo.p_SensorType = (SensorType)m_conmonsense.ReadSensorType();
                m_sensorInfo.p_FirmwareVersionNo = m_conmonsense.ReadVersion();
            }
            catch (Exception)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(richTextBoxLog, false, "Error during reading of CONMONSense information.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }

        /// <summary>
        /// Fills the sensor and PCB sections of the info tab from m_sensorInfo and the m_tmpInput*
        /// fields. The device section runs first and the PCB section second, so the second one
        /// decides the final text and handler subscription of the shared labelSensorInfoText.
        /// </summary>
        private void InitSensorInfo()
        {
            SafeThread.SetText(tbPcbSerialId, m_sensorInfo.p_PcbSerialId);
            SafeThread.SetText(tbIssue, m_sensorInfo.p_PcbIssue.ToString());
            // Admins get white backgrounds on the editable fields and other users get the grey
            // control colour. The PCB comment box and the demo checkbox are always grey at this
            // point.
            SafeThread.SetBackColor(tbPcbComment, SystemColors.Control);
            SafeThread.SetBackColor(tbBatchNo, userIsGARRALIAAdmin ? Color.White : SystemColors.Control);
            SafeThread.SetBackColor(tbBatchMonth, userIsGARRALIAAdmin ? Color.White : SystemColors.Control);
            SafeThread.SetBackColor(tbBatchYear, userIsGARRALIAAdmin ? Color.White : SystemColors.Control);
            SafeThread.SetBackColor(tbEqNo, userIsGARRALIAAdmin ? Color.White : SystemColors.Control);
            SafeThread.SetBackColor(tbAssignedCompanyID, userIsGARRALIAAdmin ? Color.White : SystemColors.Control);
            SafeThread.SetBackColor(tbDealerPoNo, userIsGARRALIAAdmin ? Color.White : SystemColors.Control);
            SafeThread.SetBackColor(tbGARRALIAOrderNo, userIsGARRALIAAdmin ? Color.White : SystemColors.Control);
            SafeThread.SetBackColor(cbDemo, SystemColors.Control);
            SafeThread.SetBackColor(tbSensorComment, userIsGARRALIAAdmin ? Color.White : SystemColors.Control);

            // The status label is cleared first, so no message from a previous sensor survives.
            SafeThread.SetText(labelSensorInfoText, string.Empty);
            SafeThread.SetForeColor(labelSensorInfoText, Color.Black);

            // For a registered device, every field shows the values held in m_sensorInfo, and the
            // info labels carry the sensorInfoFromExtranet text.
            if (m_deviceRegistered)
            {
                SafeThread.SetText(tbTopEqNo, m_sensorInfo.p_EquipmentNr.ToString());
                SafeThread.SetText(tbEqNo, m_sensorInfo.p_EquipmentNr.ToString());
                SafeThread.SetText(tbSensorType, DetermineSensorType(m_sensorInfo.p_SensorType));
                // A default DateTime prints as 0001-01-01, and that is shown as ????-??-??. This
                // covers a calibration date that CreateCalibrationDate could not build.
                SafeThread.SetText(tbSensorCalibDate, m_sensorInfo.p_CalibratedOn.ToString("yyyy-MM-dd") != "0001-01-01" ? m_sensorInfo.p_CalibratedOn.ToString("yyyy-MM-dd") : "????-??-??");
                SafeThread.SetText(tbSensorVerifDate, m_sensorInfo.p_VerifiedOnDate.ToString("yyyy-MM-dd") != "0001-01-01" ? m_sensorInfo.p_VerifiedOnDate.ToString("yyyy-MM-dd") : "????-??-??");
                SafeThread.SetText(tbAssignedCompanyID, m_sensorInfo.p_ExtranetAssignedCompanyId.ToString());
                SafeThread.SetText(tbDealerPoNo, m_sensorInfo.p_PoNo);
                // An order number of zero or less shows an empty box rather than "0".
                SafeThread.SetText(tbGARRALIAOrderNo, m_sensorInfo.p_GARRALIAPoNo > 0 ? m_sensorInfo.p_GARRALIAPoNo.ToString() : string.Empty);
                SafeThread.SetCheckedValue(cbDemo, m_sensorInfo.p_Demo);
                SafeThread.SetText(tbFirmware, m_sensorInfo.p_FirmwareVersionNo.ToString());
                SafeThread.SetText(tbSensorComment, m_sensorInfo.p_EquipmentComment);

                SafeThread.SetText(labelAssignInfo, sensorInfoFromExtranet);
                SafeThread.SetText(labelDealerPoNoInfo, sensorInfoFromExtranet);
                SafeThread.SetText(labelGARRALIAPoInfo, sensorInfoFromExtranet);
                SafeThread.SetText(labelDemoInfo, sensorInfoFromExtranet);
                SafeThread.SetText(labelSensorCommentInfo, sensorInfoFromExtranet);

                // Detaching stops edits to registered fields from triggering the highlight
                // handler. Removing a handler that is not attached does nothing, so this is
                // harmless on repeated calls.
                tbEqNo.TextChanged           -= control_ChangedBackColor;
                tbAssignedCompanyID.TextChanged -= control_ChangedBackColor;
                tbDealerPoNo.TextChanged       -= control_ChangedBackColor;
                tbGARRALIAOrderNo.TextChanged       -= control_ChangedBackColor;
                cbDemo.CheckedChanged          -= control_ChangedBackColor;
                tbSensorComment.TextChanged    -= control_ChangedBackColor;

                labelSensorInfoText.TextChanged -= control_ChangedBackColor;
            }
            else
            {
                // An earlier user entry wins over the device value. For example, m_tmpInputEqNo 0
                // and p_EquipmentNr 1234 shows 1234. If both are 0, the box keeps whatever text it
                // already had.
                if (m_tmpInputEqNo > 0)
                    SafeThread.SetText(tbEqNo, m_tmpInputEqNo.ToString());                
                else if (m_sensorInfo.p_EquipmentNr > 0)                
                    SafeThread.SetText(tbEqNo, m_sensorInfo.p_EquipmentNr.ToString());                

                if (m_tmpInputAssignCompanyId > 0)
                    SafeThread.SetText(tbAssignedCompanyID, m_tmpInputAssignCompanyId.ToString());                

                if (m_tmpInputGARRALIAOrderNo > 0)
                    SafeThread.SetText(tbGARRALIAOrderNo, m_tmpInputGARRALIAOrderNo.ToString());                 

                // The PO number, demo flag and comment come only from earlier user input, because
                // the device supplies none of them.
                SafeThread.SetText(tbDealerPoNo, m_tmpInputPOno);
                SafeThread.SetCheckedValue(cbDemo, m_tmpCheckBoxDemo);
                SafeThread.SetText(tbSensorComment, m_tmpInputSensorComment);

                SafeThread.SetText(labelAssignInfo, string.Empty);
                SafeThread.SetText(labelDealerPoNoInfo, string.Empty);
                SafeThread.SetText(labelGARRALIAPoInfo, string.Empty);
                SafeThread.SetText(labelDemoInfo, string.Empty);
                SafeThread.SetText(labelSensorCommentInfo, string.Empty);
                SafeThread.SetText(labelSensorInfoText, string.Empty);

                // For admins, the unregistered fields are tinted orange and the status label shows
                // sensorInfoFromPreviousValue. The handlers are attached only after the fields are
                // filled above.
                if (userIsGARRALIAAdmin)
                {
                    SafeThread.SetText(labelSensorInfoText, sensorInfoFromPreviousValue);
                    SafeThread.SetBackColor(tbEqNo, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetBackColor(tbAssignedCompanyID, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetBackColor(tbDealerPoNo, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetBackColor(tbGARRALIAOrderNo, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetBackColor(cbDemo, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetBackColor(tbSensorComment, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetForeColor(labelSensorInfoText, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetBackColor(labelSensorInfoText, Color.Transparent);

                    tbEqNo.TextChanged             += control_ChangedBackColor;
                    tbAssignedCompanyID.TextChanged   += control_ChangedBackColor;
                    tbDealerPoNo.TextChanged         += control_ChangedBackColor;
                    tbGARRALIAOrderNo.TextChanged         += control_ChangedBackColor;
                    cbDemo.CheckedChanged            += control_ChangedBackColor;
                    tbSensorComment.TextChanged      += control_ChangedBackColor;

                    labelSensorInfoText.TextChanged   += control_ChangedBackColor;
                }
            }

            // The PCB section mirrors the device section, but for the PCB number, batch and PCB
            // comment. The comment box is also made read-only when the PCB is registered and
            // writable when it is not.
            if (m_pcbRegistered)
            {
                SafeThread.SetText(tbTopPcbNo, m_sensorInfo.p_PcbNr.ToString());
                SafeThread.SetText(tbPcbNo, m_sensorInfo.p_PcbNr.ToString());
                SafeThread.SetText(tbBatchNo, m_sensorInfo.p_BatchNr.ToString());
                SafeThread.SetText(tbBatchMonth, m_sensorInfo.p_BatchMonth.ToString());
                SafeThread.SetText(tbBatchYear, m_sensorInfo.p_BatchYear.ToString());
                SafeThread.SetText(tbPcbComment, m_sensorInfo.p_PcbComment);
                SafeThread.SetReadOnly(tbPcbComment, true);
                SafeThread.SetText(labelPcbCommentInfo, sensorInfoFromExtranet);

                tbPcbComment.TextChanged -= control_ChangedBackColor;
                tbBatchNo.TextChanged     -= control_ChangedBackColor;
                tbBatchMonth.TextChanged -= control_ChangedBackColor;
                tbBatchYear.TextChanged   -= control_ChangedBackColor;

                labelSensorInfoText.TextChanged -= control_ChangedBackColor;
            }
            else
            {                
                // The batch number, month and year each prefer a positive earlier user entry, then
                // a positive device value; otherwise the box is left as it was.
                if (m_tmpInputBatchNo > 0)
                    SafeThread.SetText(tbBatchNo, m_tmpInputBatchNo.ToString());                
                else if (m_sensorInfo.p_BatchNr > 0)
                    SafeThread.SetText(tbBatchNo, m_sensorInfo.p_BatchNr.ToString());

                if (m_tmpInputBatchMonth > 0)
                    SafeThread.SetText(tbBatchMonth, m_tmpInputBatchMonth.ToString());                
                else if (m_sensorInfo.p_BatchMonth > 0)
                    SafeThread.SetText(tbBatchMonth, m_sensorInfo.p_BatchMonth.ToString());

                if (m_tmpInputBatchYear > 0)
                    SafeThread.SetText(tbBatchYear, m_tmpInputBatchYear.ToString());                
                else if (m_sensorInfo.p_BatchYear > 0)
                    SafeThread.SetText(tbBatchYear, m_sensorInfo.p_BatchYear.ToString());

                SafeThread.SetText(tbPcbComment, m_tmpInputPcbComment);
                SafeThread.SetReadOnly(tbPcbComment, false);
                SafeThread.SetText(labelPcbCommentInfo, string.Empty);

                // This clears any label text the device section wrote. For non-admins the label
                // ends up empty, and for admins it is set again just below.
                SafeThread.SetText(labelSensorInfoText, string.Empty);

                if (userIsGARRALIAAdmin)
                {
                    SafeThread.SetText(labelSensorInfoText, sensorInfoFromPreviousValue);
                    SafeThread.SetBackColor(tbPcbComment, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetBackColor(tbBatchNo, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetBackColor(tbBatchMonth, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetBackColor(tbBatchYear, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetForeColor(labelSensorInfoText, Style.Colors.ORANGE_GENERAL);
                    SafeThread.SetBackColor(labelSensorInfoText, Color.Transparent);

                    tbPcbComment.TextChanged += control_ChangedBackColor;
                    tbBatchNo.TextChanged     += control_ChangedBackColor;
                    tbBatchMonth.TextChanged  += control_ChangedBackColor;
                    tbBatchYear.TextChanged   += control_ChangedBackColor;

                    labelSensorInfoText.TextChanged += control_ChangedBackColor;
                }
            }
        }

        /// <summary>
        /// Picks the measuring device and signal limits for the sensor type, then resets the
        /// verification inputs to match. For example, RS002 gives Stalker, 35 to 100, noise limit
        /// 10, and the heterodyne input enabled. RS141 gives IR2DB, 1140 to 1260, noise limit 404,
        /// and the heterodyne input disabled.
        /// </summary>
        private void InitVerificationTable(SensorType sensorType)
        {
            // Both flags start true, and only the cases below turn them off.
            isRS00X = true;
            showVerifTab = true;

            switch (sensorType)
            {
                // Unknown zeroes the signal limits but keeps the previous measuring device and
                // noise limit. The default branch keeps all previous values and only hides the
                // tab.
                case SensorType.Unknown:
                    measSignalMinValue = 0.0f;
                    measSignalMaxValue = 0.0f;
                    showVerifTab = false;
                    break;
                case SensorType.RSS123:
                    measuringDeviceType = MeasuringDeviceType.IR2DB;
                    measSignalMinValue = 70.0f;
                    measSignalMaxValue = 140.0f;
                    backgroundNoiseMaxValue = 10.0f;
                    break;
                case SensorType.RS002:
                    measuringDeviceType = MeasuringDeviceType.Stalker;
                    measSignalMinValue = 35.0f;
                    measSignalMaxValue = 100.0f;
                    backgroundNoiseMaxValue = 10.0f;
                    break;
                case SensorType.RS121:
                    measuringDeviceType = MeasuringDeviceType.Stalker;
                    measSignalMinValue = 140.0f;
                    measSignalMaxValue = 280.0f;
                    backgroundNoiseMaxValue = 10.0f;
                    break;
                case SensorType.RS004:
                    measuringDeviceType = MeasuringDeviceType.IR2DB;
                    measSignalMinValue = 60.0f;
                    measSignalMaxValue = 120.0f;
                    backgroundNoiseMaxValue = 10.0f;
                    break;
                case SensorType.RS112:
                    measuringDeviceType = MeasuringDeviceType.Stalker;
                    measSignalMinValue = 35.0f;
                    measSignalMaxValue = 70.0f;
                    backgroundNoiseMaxValue = 10.0f;
                    break;
                case SensorType.RS142:
                    measuringDeviceType = MeasuringDeviceType.Stalker;
                    measSignalMinValue = 100.0f;
                    measSignalMaxValue = 200.0f;
                    backgroundNoiseMaxValue = 10.0f;
                    break;
                // This type and the cases below it set isRS00X to false, which disables the
                // heterodyne resonance input further down.
                case SensorType.RS003:
                    measuringDeviceType = MeasuringDeviceType.IR2DB;
                    measSignalMinValue = 70.0f;
                    measSignalMaxValue = 140.0f;
                    backgroundNoiseMaxValue = 10.0f;
                    isRS00X = false;
                    break;
                case SensorType.RS005:
                    measuringDeviceType = MeasuringDeviceType.IR2DB;
                    measSignalMinValue = 70.0f;
                    measSignalMaxValue = 140.0f;
                    backgroundNoiseMaxValue = 10.0f;
                    isRS00X = false;
                    break;
                case SensorType.RS006:
                    measuringDeviceType = MeasuringDeviceType.IR2DB;
                    measSignalMinValue = 70.0f;
                    measSignalMaxValue = 140.0f;
                    backgroundNoiseMaxValue = 10.0f;
                    isRS00X = false;
                    break;
                case SensorType.RS141:
                    measuringDeviceType = MeasuringDeviceType.IR2DB;
                    measSignalMinValue = 1140.0f;
                    measSignalMaxValue = 1260.0f;
                    backgroundNoiseMaxValue = 404f;
                    isRS00X = false;
                    break;
                case SensorType.RS121_802p5GHz:
                    measuringDeviceType = MeasuringDeviceType.Stalker;
                    measSignalMinValue = 1100.0f;
                    measSignalMaxValue = 1300.0f;
                    backgroundNoiseMaxValue = 410f;
                    isRS00X = false;
                    break;
                case SensorType.RS142_911p5GHz:
                    measuringDeviceType = MeasuringDeviceType.Stalker;
                    measSignalMinValue = 1300.0f;
                    measSignalMaxValue = 1500.0f;
                    backgroundNoiseMaxValue = 410f;
                    isRS00X = false;
                    break;
                default:
                    showVerifTab = false;
                    break;
            }

            // The device list is rebuilt before the combo box selection changes, and the selection
            // is skipped for Unknown.
            InitMeasuringDeviceList();

            if (sensorType != SensorType.Unknown)
            {
                ChangeSelectedItemInComboBox();
            }

            // The labels show the limits just chosen, or the values kept from before in the
            // Unknown and default cases.
            SafeThread.SetText(lblMeasSignalMinValues, measSignalMinValue.ToString());
            SafeThread.SetText(lblMeasSignalMaxValues, measSignalMaxValue.ToString());
            SafeThread.SetText(lblBackNoiseMaxValues, backgroundNoiseMaxValue.ToString());

            // The entry fields are reset to 0 and to black text for each new sensor type.
            SafeThread.SetValue(numUpDownHeterodResFrequ, 0);
            SafeThread.SetValue(numUpDownMeasSignal, 0);
            SafeThread.SetValue(numUpDownBackgroundNoise, 0);

            // When isRS00X is false, the heterodyne input and its labels are disabled and the "not
            // necessary" label is shown instead.
            SafeThread.SetEnability(numUpDownHeterodResFrequ, isRS00X);
            SafeThread.SetVisibility(lblHetResFeqNotNecess, !isRS00X);
            SafeThread.SetEnability(lblHeterodynedRes, isRS00X);
            SafeThread.SetEnability(lblHeterResMaxValues, isRS00X);
            SafeThread.SetEnability(lblHeterResMinValues, isRS00X);

            SafeThread.SetForeColor(numUpDownMeasSignal, Color.Black);
            SafeThread.SetForeColor(numUpDownHeterodResFrequ, Color.Black);
            SafeThread.SetForeColor(numUpDownBackgroundNoise, Color.Black);

            // The verification tab needs a known sensor type with limits, a registered device and
            // a registered PCB.
            SafeThread.SetVisibility(tableVerification, showVerifTab && m_deviceRegistered && m_pcbRegistered);
            SafeThread.SetTabVisibility(ultraTabPageVerification, showVerifTab && m_deviceRegistered && m_pcbRegistered);
        }
        
        private void ComparaSensorInfoAndExtranetInfo()
        {
        }

        /// <summary>
        /// Rebuilds the tabs and panels, keeps the top panel enabled in both states, and then
        /// clears both info sets.
        /// </summary>
        private void ResetControls(bool sensorConnected)
        {
            ResetTabControl(sensorConnected);

            EnablePanels(sensorConnected);

            SafeThread.SetEnability(ultraPanelTop, true);

            ClearSensorInfo();
            ClearExtranetInfo();           
        }

        /// <summary>
        /// Shows either the welcome tab or the sensor info tab, never both, and selects the one
        /// that is shown.
        /// </summary>
        private void ResetTabControl(bool sensorConnected)
        {
            SafeThread.SetTabVisibility(ultraTabPageWelcome, !sensorConnected);
            SafeThread.SetTabEnability(ultraTabPageWelcome, !sensorConnected);

            SafeThread.SetTabVisibility(ultraTabPageCONMONSenseInfo, sensorConnected);
            SafeThread.SetTabEnability(ultraTabPageCONMONSenseInfo, sensorConnected);

            // The verification tab also needs a sensor to be connected, on top of the conditions
            // used in InitVerificationTable.
            SafeThread.SetVisibility(tableVerification, showVerifTab && m_deviceRegistered && m_pcbRegistered && sensorConnected);
            SafeThread.SetTabVisibility(ultraTabPageVerification, showVerifTab && m_deviceRegistered && m_pcbRegistered && sensorConnected);
            SafeThread.SetTabEnability(ultraTabPageVerification, showVerifTab && m_deviceRegistered && m_pcbRegistered && sensorConnected);

            // The calibration tab is hidden and disabled in both states.
            SafeThread.SetTabVisibility(ultraTabPageCalibration, false);
            SafeThread.SetTabEnability(ultraTabPageCalibration, false);

            if (sensorConnected)
            {   
                SafeThread.SetSelectedTab(ultraTabControlCenter, ultraTabPageCONMONSenseInfo.Tab);
            }
            else
            {                
                SafeThread.SetSelectedTab(ultraTabControlCenter, ultraTabPageWelcome.Tab);
            }
        
            // Update ConnectionStatus accordingly
            ResetConnectionStatus(sensorConnected);
        }

        /// <summary>
        /// The device stores the year as an offset from 2000, so year 23, month 5, day 14 gives
        /// 2023-05-14. A zero, negative or FACTORY_VALUE1 part gives the default DateTime, which is
        /// shown as ????-??-??.
        /// </summary>
        private DateTime CreateCalibrationDate(int year, int month, int day)
        {
            DateTime calibrationDate = new DateTime();

            try
            {
                if (year != FACTORY_VALUE1 &&
                    month != FACTORY_VALUE1 &&
                    day != FACTORY_VALUE1 &&
                    year > 0 &&
                    month > 0 &&
                    day > 0)
                {
                    // The offset is added only after all the checks, so the checks run on the raw
                    // stored value.
                    year = 2000 + year;
                    calibrationDate = new DateTime(year, month, day);
                }
            }
            catch (Exception)
            {
                // The DateTime constructor throws on an impossible date, such as month 13 or day
                // 31 in April. That case falls back to the default date, like a missing value
                // does.
                calibrationDate = new DateTime();
            }

            return calibrationDate;
        }

        /// <summary>
        /// Uses the same checks and year offset as CreateCalibrationDate, but returns text, and "-"
        /// for a missing or impossible date.
        /// </summary>
        private string CalibrationDateToString(int year, int month, int day)
        {
            string calibrationDate = "-";

            try
            {
                if (year != FACTORY_VALUE1 &&
                    month != FACTORY_VALUE1 &&
                    day != FACTORY_VALUE1 &&
                    year > 0 &&
                    month > 0 &&
                    day > 0)
                {
                    year = 2000 + year;
                    DateTime dt = new DateTime(year, month, day);
                    calibrationDate = dt.ToString("yyy-MM-dd");
                }
            }
            catch (Exception)
            {
                // For example, month 2 with day 30 throws in the constructor and ends up here.
                calibrationDate = "-";
            }

            return calibrationDate;
        }

        /// <summary>
        /// The colour and text are chosen separately. A default date shows as ????-??-?? and counts
        /// as expired, so it is shown in red.
        /// </summary>
        private void SetTxtLblExtranetCalibEndDt(DateTime _endDt)
        {            
            if (CalibrationEndDateExpired(_endDt))
            {
                SafeThread.SetForeColor(tbExtranetSensorCalibDate, Color.Red);
            }
            else
            {
                SafeThread.SetForeColor(tbExtranetSensorCalibDate, Color.Green);
            }

            SafeThread.SetText(tbExtranetSensorCalibDate, _endDt.ToString("yyyy-MM-dd") == "0001-01-01" ? "????-??-??" : _endDt.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// Only a date strictly after the current local time counts as not expired. A date equal to
        /// now, or the default DateTime, returns true.
        /// </summary>
        private bool CalibrationEndDateExpired(DateTime _endDt)
        {
            // CompareTo is positive only when _endDt is later than DateTime.Now, and that includes
            // the time of day.
            if (_endDt.CompareTo(DateTime.Now) > 0)
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
