using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using SharedFormsClasses.Controls;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Helpers;
using Enums = GARRALIA.SharedClasses.Enums;
using SharedFormsClasses.Forms;
using GARRALIA.SharedClasses.Device;
using GARRALIAUpdaterLib.Controllers.Checker;
using SelbeNor.Properties;
using SharedFormsClasses.Style;
using GARRALIAUpdaterLib.Controllers;
using GARRALIAUpdaterLib.Infrastructure;

namespace SelbeNor
{
    /// <summary>
    /// Description of SelbeNor.
    /// </summary>
    public partial class CheckerCalibrationForm : Form
    {
        #region Private Methods
        
        private void ShowPcbInfo(EquipmentInfo pcbInfo)
        {
            try
            {
                if (pcbInfo != null)
                {
                    txtLblExtraPcbSerialID.SetText(pcbInfo.p_PcbSerialId);
                    // Numeric fields of 0 or less show "-" instead of the number.
                    txtLblExtraPcbIssue.SetText(pcbInfo.p_PcbIssue > 0 ? pcbInfo.p_PcbIssue.ToString() : "-");
                    txtLblExtraBatchNo.SetText(pcbInfo.p_BatchNr > 0 ? pcbInfo.p_BatchNr.ToString() : "-");
                    txtLblExtraBatchYear.SetText(pcbInfo.p_BatchYear > 0 ? pcbInfo.p_BatchYear.ToString() : "-");
                    txtLblExtraBatchMonth.SetText(pcbInfo.p_BatchMonth > 0 ? pcbInfo.p_BatchMonth.ToString() : "-");
                    txtLblExtraPcbNo.SetText(pcbInfo.p_PcbNr > 0 ? pcbInfo.p_PcbNr.ToString() : "-");
                    tbPcbComment.SetText(pcbInfo.p_PcbComment);
                    txtLblExtraPcbComment.SetText(pcbInfo.p_PcbComment);

                    if (pcbInfo.p_PcbNr > 0)
                    {
                        txtLblTopPanelPcbNoDevice.SetText(Convert.ToString(pcbInfo.p_PcbNr));
                    }
                    else
                    {
                        txtLblTopPanelPcbNoDevice.SetText("-");
                    }
                }
            }
            catch (Exception)
            {
                // hier kommt man rein, wenn nach auslesen des PCBInfo-Dataset das Editfeld geschlossen und
                // dann das Dataset ausgelesen wird -> PCB-Nummer wird nicht mehr angezeigt
            }
        }

        private void ShowDeviceInfo()
        {
            // device calibrated
            bool dueDateOk = FormsMethods.CheckCalibrationDate(m_devInfoExtranet.p_CalibrationDueDate, new TextBox[] { txtLblExtraCalibEndDt });

            // set status image depending if dueDate (un)correct
            ChangeStatusPictureBox(dueDateOk ? checkStatusImage : uncheckStatusImage, picBoxDeviceCalibratedStatusValue);

            // An ID of 0 or less means the device is not in the portal, so the fields are left as
            // they are and only the equipment number is shown as "-".
            if (m_devInfoExtranet.p_ExtranetEquipmentId > 0)
            {
                DeviceInfoActions(true);
                SetTxtLblEquipmentNo(m_devInfoExtranet.p_EquipmentNr.ToString());
                txtLblExtraCompanyID.SetText(m_devInfoExtranet.p_ExtranetAssignedCompanyId > 0 ? m_devInfoExtranet.p_ExtranetAssignedCompanyId.ToString() : "-");
                txtLblExtraFirmware.SetText(m_devInfoExtranet.p_FirmwareVersionNo > 0 ? m_devInfoExtranet.p_FirmwareVersionNo.ToString() : "-");
                // The device type's string form decides the fallback; an empty string shows "-".
                txtLblExtraDeviceType.SetText(m_devInfoExtranet.p_DeviceType.ToString() != string.Empty ? m_devInfoExtranet.p_DeviceType.ToString() : "-");
                txtLblExtraEqNo.SetText(m_devInfoExtranet.p_EquipmentNr > 0 ? m_devInfoExtranet.p_EquipmentNr.ToString() : "-");
                txtLblExtraDeviceComment.SetText(m_devInfoExtranet.p_EquipmentComment);
                txtLblExtraGARRALIAOrder.SetText(m_devInfoExtranet.p_GARRALIAPoNo > 0 ? m_devInfoExtranet.p_GARRALIAPoNo.ToString() : "-");
                // Only an exact empty string shows "-"; this comparison does not treat null as
                // empty.
                txtLblExtraCusPO.SetText(m_devInfoExtranet.p_PoNo != string.Empty ? m_devInfoExtranet.p_PoNo : "-");
                cbDemo.SetCheckedValue(m_devInfoExtranet.p_Demo);
                cbExtraDemo.SetCheckedValue(m_devInfoExtranet.p_Demo);


                // Only registered devices update the warranty image; for unregistered ones it
                // keeps its previous state.
                DetermineLifetimeWarrantyStatus((Enums.LifetimeWarrantyStatus)m_devInfoExtranet.p_LifeTimeWarrantyStatus);
            }
            else
            {
                DeviceInfoActions(false);
                SetTxtLblEquipmentNo("-");
            }

            // The refresh goes through InvokeMethod on the panel rather than being called
            // directly.
            ultraPanelTop.InvokeMethod(ultraPanelTop.Refresh);
        }

        /// <summary>
        /// when device is new, the added values should be changes oragne automatically, user can change a few of them
        /// when the values have been changed and device is registered, the orange color should be gone automatically and normal write style for available
        /// </summary>
        private void IsNewDevice()
        {
            // load user settings atfirst to avoid creation of dummy file outside of LoggedOnState
            LoadUserSettings();

            // read new information 
            ChangeDeviceTopPanelInfo();

            // check if device is not registered
            if (!m_deviceRegistered && m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == Enums.ExtranetUserGroup.EXTRANET_GROUP_SDTADMIN)
            {
                // set textbox input data from user settings file
                tbEQ.SetText(m_tmpInputEqNo == 0 ? string.Empty : m_tmpInputEqNo.ToString());
                tbDeviceComment.SetText(m_tmpInputDeviceComment);
                tbCusPO.SetText(m_tmpInputPOno);
                tbGARRALIAOrderNo.SetText(m_tmpInputGARRALIAOrderNo == 0 ? string.Empty : m_tmpInputGARRALIAOrderNo.ToString());
                tbAssignedCompanyID.SetText(m_tmpInputAssignCompanyId == 0 ? string.Empty : m_tmpInputAssignCompanyId.ToString());
                cbDemo.SetCheckedValue(m_tmpCbDemo);

                // change label text from extranet data to userinfo
                labelInfoValuesDevice.SetText("Values used during the last registration to Extranet");

                // change font and background color to orange color
                tbEQ.SetBackColor(Colors.ORANGE_GENERAL);
                tbAssignedCompanyID.SetBackColor(Colors.ORANGE_GENERAL);
                tbCusPO.SetBackColor(Colors.ORANGE_GENERAL);
                tbGARRALIAOrderNo.SetBackColor(Colors.ORANGE_GENERAL);
                tbDeviceComment.SetBackColor(Colors.ORANGE_GENERAL);
                cbDemo.SetBackColor(Colors.ORANGE_GENERAL);

                // now install event handler after label changes, so that control change event handler will not midify the label info "Value used during last run"
                tbEQ.TextChanged += control_Changed;
                tbAssignedCompanyID.TextChanged += control_Changed;
                tbCusPO.TextChanged += control_Changed;
                tbGARRALIAOrderNo.TextChanged += control_Changed;
                tbDeviceComment.TextChanged += control_Changed;
                cbDemo.CheckedChanged += control_Changed;
            }
            else if (m_deviceRegistered &&
                     m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == Enums.ExtranetUserGroup.EXTRANET_GROUP_SDTADMIN)
            {
                // make save button visible and enabled
                buttonSaveDevice.SetVisibility(true);
                gbInitDeviceInfo.SetEnability(true);

                // set background color to white, because second call of this method will call the color change the first call
                tbEQ.SetBackColor(Color.White);
                cbDemo.SetBackColor(Color.White);
                tbAssignedCompanyID.SetBackColor(Color.White);
                tbCusPO.SetBackColor(Color.White);
                tbGARRALIAOrderNo.SetBackColor(Color.White);
                tbDeviceComment.SetBackColor(Color.White);

                // reset number label info
                labelInfoValuesDevice.SetText(string.Empty);

                // remove event handler after control data has been changed. the event handler will then be set again in the next call
                tbEQ.TextChanged -= control_Changed;
                tbAssignedCompanyID.TextChanged -= control_Changed;
                tbCusPO.TextChanged -= control_Changed;
                tbGARRALIAOrderNo.TextChanged -= control_Changed;
                tbDeviceComment.TextChanged -= control_Changed;
                cbDemo.CheckedChanged -= control_Changed;

            }
        }


        /// <summary>
        /// between the first and second write pcb info
        /// </summary>
        private void IsNewPcb()
        {

            // check if pcb is not registered
            if (!m_pcbRegistered && m_LoggedOnContact != null &&
                m_LoggedOnContact.User.UserGroup == Enums.ExtranetUserGroup.EXTRANET_GROUP_SDTADMIN)
            {  
                // set textbox input data from user settings file
                tbPcbComment.SetReadOnly(false);
                tbPcbComment.SetText(m_tmpPcbComment);
                tbPCBNo.SetText(m_tmpInputPcbNo == 0 ? string.Empty : m_tmpInputPcbNo.ToString());
                tbBatchNo.SetText(m_tmpInputBatchNo == 0 ? string.Empty : m_tmpInputBatchNo.ToString());
                tbBatchYear.SetText(m_tmpInputBatchYear == 0 ? string.Empty : m_tmpInputBatchYear.ToString());
                tbBatchMonth.SetText(m_tmpInputBatchMonth == 0 ? string.Empty : m_tmpInputBatchMonth.ToString());

                // The device group stays disabled while the board is unregistered and is enabled
                // again only once it is registered.
                gbInitDeviceInfo.SetEnability(false);

                // change font and background color, if pcbno is 0 or batch is emptyto orange color
                tbPCBNo.SetBackColor(Colors.ORANGE_GENERAL);
                tbBatchNo.SetBackColor(Colors.ORANGE_GENERAL);
                tbBatchYear.SetBackColor(Colors.ORANGE_GENERAL);
                tbBatchMonth.SetBackColor(Colors.ORANGE_GENERAL);
                tbPcbComment.SetBackColor(Colors.ORANGE_GENERAL);

                // now install event handler after label changes, so that control change event handler will not midify the label info "Value used during last run"
                tbPCBNo.TextChanged += control_Changed;
                tbBatchNo.TextChanged += control_Changed;
                tbBatchYear.TextChanged += control_Changed;
                tbBatchMonth.TextChanged += control_Changed;
                tbPcbComment.TextChanged += control_Changed;

                // change label text from extranet data to userinfo
                labelInfoValuesPCB.SetText("Values used during the last registration to Extranet");
            }
            else if (m_pcbRegistered &&
                     m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == Enums.ExtranetUserGroup.EXTRANET_GROUP_SDTADMIN)
            {
                // A registered board's comment becomes read-only; the unregistered branch makes it
                // editable again.
                tbPcbComment.SetReadOnly(true);
                // make save button visible and enabled
                buttonSavePcb.SetVisibility(true);
                gbInitDeviceInfo.SetEnability(true);
                
                // set background color to white, because second call of this method will call the color change the first call
                tbBatchNo.SetBackColor(Color.White);
                tbBatchYear.SetBackColor(Color.White);
                tbBatchMonth.SetBackColor(Color.White);
                tbPcbComment.SetBackColor(Color.White);
                tbPCBNo.SetBackColor(Color.White);

                // reset number label info
                labelInfoValuesPCB.SetText(string.Empty);

                // remove event handler after control data has been changed. the event handler will then be set again in the next call
                tbPCBNo.TextChanged -= control_Changed;
                tbBatchNo.TextChanged -= control_Changed;
                tbBatchYear.TextChanged -= control_Changed;
                tbBatchMonth.TextChanged -= control_Changed;
                tbPcbComment.TextChanged -= control_Changed;
            }
        }

        private void IsGARRALIAAdmin()
        {
            // define boolean if user loggon is GARRALIA-Admin
            userIsGarraliaAdmin = m_LoggedOnContact != null && m_LoggedOnContact.User.UserGroup == Enums.ExtranetUserGroup.EXTRANET_GROUP_SDTADMIN;

            // if user is not GARRALIA Admin the board info box has its size down
            // and the calibration month is set to 12 as default 
            if (!userIsGarraliaAdmin)
            {
                // Non-admins get a fixed 12-month interval: the choices are removed and the text
                // is set directly.
                tbCalibMonth.Items.Clear();
                tbCalibMonth.Text = 12.ToString();
                // Shrinks the info group box for non-admins.
                gbInitInfo.Height = 210;
            }

            // make save buttons visible if user is GARRALIA-Admin
            lblSavePcbInformation.Visible = userIsGarraliaAdmin;
            lineSavePcb.Visible = userIsGarraliaAdmin;
            lineSaveDevice.Visible = userIsGarraliaAdmin;

            // set gropuboxes accessible
            gbInitDeviceInfo.Controls.SetGroupBoxControlEnability(userIsGarraliaAdmin, formIsClosed);
            gbInitPcbInfo.Controls.SetGroupBoxControlEnability(userIsGarraliaAdmin, formIsClosed);
        }
        /// <summary>
        /// set picture of lifetimewarranty depending on lifetimwarrstat
        /// </summary>
        /// <param name="lifetimewarrstat"></param>
        private void DetermineLifetimeWarrantyStatus(Enums.LifetimeWarrantyStatus lifetimewarrstat)
        {
            // Any status not listed, including values added to the enum later, shows the generic
            // question image.
            switch (lifetimewarrstat)
            {
                case Enums.LifetimeWarrantyStatus.LIFETIMEWARRSTAT_DOESNTEXIST:
                    picBoxLifetimeWarrantyStatusValue.SetImage(Resources.circle_question);
                    break;
                case Enums.LifetimeWarrantyStatus.LIFETIMEWARRSTAT_ACTIVE:
                    picBoxLifetimeWarrantyStatusValue.SetImage(checkStatusImage);
                    break;
                case Enums.LifetimeWarrantyStatus.LIFETIMEWARRSTAT_LOSTCALIBINTERVAL:
                    picBoxLifetimeWarrantyStatusValue.SetImage(Resources.circle_warning_yellow);
                    break;
                case Enums.LifetimeWarrantyStatus.LIFETIMEWARRSTAT_REGULARWARRINVOLVED:
                    picBoxLifetimeWarrantyStatusValue.SetImage(Resources.circle_warning_orange);
                    break;
                case Enums.LifetimeWarrantyStatus.LIFETIMEWARRSTAT_CANCELLED:
                    picBoxLifetimeWarrantyStatusValue.SetImage(uncheckStatusImage);
                    break;
                default:
                    picBoxLifetimeWarrantyStatusValue.SetImage(questionStatusImage);
                    break;
            }
        }

        /// <summary>
        /// bei eqno richtig eingabe wird device type im txtField angezeigt
        /// </summary>
        /// <param name="eqNo"></param>
        private void DetermineDeviceType(string eqNo)
        {
            long numberEqNo;
            // Non-numeric or out-of-range input clears the device type rather than keeping the
            // previous one.
            if (long.TryParse(eqNo, out numberEqNo))
            {
                Enums.DeviceTypeInfo _deviceTypeinfo = new Enums.DeviceTypeInfo(numberEqNo);
                tbDeviceTypeValue.SetText(_deviceTypeinfo.p_DeviceTypeName);
            }
            else
            {
                tbDeviceTypeValue.SetText(string.Empty);
            }
        }

        /// <summary>
        /// remove 0001-01-01 with ????-??-??
        /// </summary>
        /// <param name="_endDt"></param>
        private void SetTxtLblCalibEndDt(DateTime _endDt)
        {
            // DateTime.MinValue formats as 0001-01-01, which is shown as an unknown date instead.
            txtLblExtraCalibEndDt.Text = _endDt.ToString("yyyy-MM-dd");
            if (txtLblExtraCalibEndDt.Text == "0001-01-01")
            {
                txtLblExtraCalibEndDt.Text = "????-??-??";
            }
        }

        private void ProcessThread()
        {
            bool threadStarted = false;
            try
            {
                #region Thread Block

                // disable everything inside panel
                SetCursorAndEnabledButtonsAndPanels(false, true);

                // save user setting before process
                SaveUserSettings();

                // check if update is needed
                if (cbUpdate.Checked && !cbForceUpdate.Checked)
                {
                    updateFirmware = SharedMethods.StartThread(StartUpdateFirmwareOrCalibrationThread, true, ref listThreads, "actionsThread");
                    threadStarted = true;
                }

                // check if force is selected
                if (cbForceUpdate.Checked)
                {
                    // The force flag is set before the thread starts so that the thread sees it.
                    m_forceUpdate = true;
                    // If both update boxes are checked, only this forced update thread is started.
                    updateFirmware = SharedMethods.StartThread(StartUpdateFirmwareOrCalibrationThread, true, ref listThreads, "actionsThread");
                    threadStarted = true;
                }


                // The calibration test runs only when no firmware update was requested and the
                // tester is connected, ready and holding a device; an update run starts the update
                // thread instead.
                if (cbCalibrationTest.Checked && !cbForceUpdate.Checked && !cbUpdate.Checked && !sinutestIsDisconnect && sinutestGARRALIADeviceConnected && m_deviceSinutest && m_sinutestReady)
                {
                    calibrationThread = SharedMethods.StartThread(StartCalibrationTestThread, true, ref listThreads, "calibrationThread");
                    threadStarted = true;
                }
                #endregion
            }
            catch (ThreadAbortException)
            {
                // check if sinutest & checker or sinutest comports are closed to be safe that everything works fine in the next run
                CloseCheckerPort();
                CloseSinuTestPort();
                // inform user to click on start button
                bStart.Enabled = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                // When any action thread was started, controls stay disabled here; re-enabling is
                // left to the end of that thread.
                if (!threadStarted)
                {
                    // after calibtest the start button should be enabled again
                    SetCursorAndEnabledButtonsAndPanels(true, false);
                }
            }
        }

        #region calibrate table

        /// <summary>
        /// get controlelement row from layout table
        /// </summary>
        /// <param name="tableCol"></param>
        /// <param name="gain"></param>
        /// <param name="lbl"></param>
        /// <returns></returns>
        private bool GetLabelRow(TableCalibColumn tableCol, int gain, ref Label lbl)
        {
            // The control name is the column header label's Name with the gain appended, e.g. the
            // GENERATOR column at gain 18 looks up lblGain.Name + "18". An unknown column yields
            // just the gain digits as name.
            string name = string.Format(GetColumnName(tableCol) + gain.ToString());
            // Searches only the direct children of the table panel, not nested controls, so the
            // cell labels must sit directly in the layout panel.
            Control[] foundControl = this.tableLayoutPnlCalibration.Controls.Find(name, false);

            // Returns false when no label matches; the caller's label reference is then left
            // unchanged.
            if (foundControl != null && foundControl.Length > 0 && foundControl[0] is Label)
            {
                lbl = foundControl[0] as Label;
                return true;
            }

            return false;
        }

        /// <summary>
        /// return name with collumn names
        /// </summary>
        /// <param name="tableCol"></param>
        /// <returns></returns>
        private string GetColumnName(TableCalibColumn tableCol)
        {
            // Unknown columns return an empty prefix.
            switch (tableCol)
            {
                case TableCalibColumn.GENERATOR:
                    return lblGain.Name;
                case TableCalibColumn.COMP:
                    return lblComp.Name;
                case TableCalibColumn.BEFOREINT:
                    return lblBeforeInt.Name;
                case TableCalibColumn.AFTERINT:
                    return lblAfterInt.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// method is running when calibration is aborted and "Wait..." is still displayed - reset this to default "-"
        /// </summary>
        /// <param name="gain"></param>
        private void ResetLabelCalibration(int gain)
        {

            // The new Label is only a placeholder for the ref parameter; it is never added to the
            // form and is replaced when the lookup succeeds.
            Label lbl = new Label();
            foreach (TableCalibColumn c in (TableCalibColumn[])Enum.GetValues(typeof(TableCalibColumn)))
            {
                if (GetLabelRow(c, gain, ref lbl))
                {
                    // Only cells still showing the text written by OnCalibrationBeforeAction are
                    // reset, so cells that already hold a measured value keep it. This depends on
                    // the exact string "Wait...".
                    if (lbl.Text == "Wait...")
                    {
                        lbl.SetText("-");
                        lbl.SetForeColor(Color.Black);
                        lbl.SetBackColor(Color.Transparent);
                    }
                }
            }
        }

        /// <summary>
        /// set the measured value of comport inside the calib table control
        /// </summary>
        /// <param name="mesure"></param>
        /// <param name="gain"></param>
        /// <param name="tableCol"></param>
        /// <param name="generator"></param>
        private void AddMesureInTable(string mesure, int gain, TableCalibColumn tableCol, int generator = -1)
        {
            float outValue = -1;
            // default_font color, will be transparent text red, if not within range
            Color color = Color.Black;
            Label lbl = new Label();

            // convert mesure value to float and check if it is within range, color red or green
            if (float.TryParse(mesure, out outValue) && generator > -1)
            {
                // should not be changed to switch statement -> error wenn m_col = COMP
                if (tableCol == TableCalibColumn.BEFOREINT || tableCol == TableCalibColumn.AFTERINT)
                {
                    // A reading is green when generator minus measured lies in [-0.45, 0.54], so
                    // the band is asymmetric: e.g. generator 12 passes measured values from 11.46
                    // up to 12.45. Only BEFOREINT and AFTERINT cells get this colouring; GENERATOR
                    // and COMP keep black text.
                    color =  ((generator - outValue) >= -0.45 && (generator - outValue) <= 0.54 ) ? Color.Green : Color.Red;
                }
            }
            if (GetLabelRow(tableCol, gain, ref lbl))
            {
                lbl.SetBackColor(Color.Transparent);
                lbl.SetForeColor(color);
                lbl.SetText(mesure);
            }
        }

        /// <summary>
        /// when calibation mesure befor and after int have been started,
        /// the table should write "Wait" on the corresponding cell
        /// </summary>
        /// <param name="gain"></param>
        /// <param name="tableCol"></param>
        private void OnCalibrationBeforeAction(int gain, TableCalibColumn tableCol)
        {
            Label lbl = new Label();

            if (GetLabelRow(tableCol, gain, ref lbl))
            {
                lbl.SetBackColor(Color.Indigo);
                lbl.SetForeColor(Color.AliceBlue);
                lbl.SetText("Wait...");
            }
        }

        private void ResetValuesCalibrationTable()
        {
            // Steps gain from 0 to 72 in sixes, giving 13 rows; each gain must have matching
            // labels named column prefix plus gain, otherwise GetLabelRow finds nothing and that
            // row is silently skipped.
            for (int i = 0; i < 78; i = i + 6)
            {
                AddMesureInTable("00", i, TableCalibColumn.GENERATOR);
                AddMesureInTable("0.000", i, TableCalibColumn.COMP);
                AddMesureInTable("0.00", i, TableCalibColumn.BEFOREINT);
                AddMesureInTable("0.00", i, TableCalibColumn.AFTERINT);
            }
        }


        #endregion 
        #endregion
    }
}
