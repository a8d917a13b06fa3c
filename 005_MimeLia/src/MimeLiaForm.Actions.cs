/*
 * Runs the form's device actions (calibration, functional test, verification, firmware update,
 * data reload, writing PCB or equipment data into the SDT340 and registering device or PCB on
 * Extranet) as worker methods that grey out the UI first and, in a finally block, re-enable it and
 * mostly also remove their thread from listThreads and flush queued mouse clicks. SetTabStatus
 * derives which tabs, panels and buttons are visible or enabled from shared connection,
 * registration, calibration and channel flags, and both Extranet save methods call it at the end
 * so the tabs follow the new registration state. Control access goes through SafeThread helpers.
 * The calibrationRunning and fromCalibration flags let CalibrationThread keep the selected tab and
 * tell FunctionnalTest and VerificationThread to leave cleanup to it.
 */
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Helpers;
using SDT280Server;
using SingletonLogger.Logger;
using SharedFormsClasses.Controls;
using System;
using System.Text;
using System.Windows.Forms;
namespace MimeLia
{
    public partial class MimeLiaForm
    {
        /// <summary>
        /// Recomputes visibility and enabled state of every status label, panel, group box and tab
        /// from the connection and registration flags, then refreshes the connect buttons and
        /// status images.
        /// </summary>
        private void SetTabStatus()
        {
            // True only when the SDT340 is connected and both the device and its PCB are
            // registered; it gates the Actions tab, the update and advanced groups, and is part of
            // every calibration condition.
            bool bSDTirgistered = SDT340Status && sdt340IsRegistered && pcbIsRegistered;
            // True only when the SinuTest is connected, registered and calibrated.
            bool bSinutestRegistered = SinuTestStatus && sinutestIsRegistered && sinuTestIsCalibrated;

            try
            {
                SafeThread.SetVisibility(lblSDT340PcbNr, SDT340Status);
                SafeThread.SetVisibility(SDT340PcbNrLbl, SDT340Status);
                SafeThread.SetVisibility(SDT340EqNrLbl, SDT340Status);
                SafeThread.SetVisibility(lblSDT340Nr, SDT340Status);
                SafeThread.SetVisibility(tableLayoutEquipInfo, SDT340Status);

                SafeThread.SetVisibility(lblSinuTestCalib, SinuTestStatus);
                SafeThread.SetVisibility(lblSinuTestCalibDate, SinuTestStatus);
                SafeThread.SetVisibility(SinuTestEqNrLblTop, SinuTestStatus);
                SafeThread.SetVisibility(SinuTestEqNrLbl, SinuTestStatus);

                // Enabling and showing the calibration panel use different conditions: with
                // SinuTest registered and calibrated but its red channel down, the panel is
                // enabled yet hidden, and its tab below is hidden too.
                SafeThread.SetEnability(tableLayoutPanelCalibration, sinutestIsRegistered && sinuTestIsCalibrated && bSDTirgistered);
                SafeThread.SetVisibility(tableLayoutPanelCalibration, bSDTirgistered && bSinutestRegistered && SinuTestRedChannelStatus && SinuTestBlackChannelStatus);

                SafeThread.SetVisibility(tableLayoutPanelActions, bSDTirgistered);

                // Functional test and verification both need both devices registered and both
                // SinuTest channels up; verification repeats the registration and calibration
                // flags in its condition.
                SafeThread.SetEnability(gbFunctionnalTest, bSDTirgistered && bSinutestRegistered && SinuTestRedChannelStatus && SinuTestBlackChannelStatus);
                SafeThread.SetEnability(gbVerification, bSDTirgistered && bSinutestRegistered && sinutestIsRegistered && sinuTestIsCalibrated && SinuTestRedChannelStatus && SinuTestBlackChannelStatus);
                SafeThread.SetEnability(gbUpdate, bSDTirgistered);
                SafeThread.SetEnability(gbAdvanced, bSDTirgistered);

                SafeThread.SetTabVisibility(ultraTabPageEquipmentInfo, SDT340Status);
                SafeThread.SetTabVisibility(ultraTabPageActions, bSDTirgistered);
                SafeThread.SetTabVisibility(ultraTabPageCalibration, bSDTirgistered && bSinutestRegistered && SinuTestRedChannelStatus && SinuTestBlackChannelStatus);

                // The tab is not switched while a calibration runs, so the user stays on the
                // calibration view; otherwise the equipment info tab is selected when the SDT340
                // is connected and the connection tab when it is not.
                if (!calibrationRunning)
                { 
                    SafeThread.SetSelectedTab(ultraTabControlCenter,
                        SDT340Status ? ultraTabControlCenter.Tabs[ultraTabPageEquipmentInfo.Tab.Key] : ultraTabControlCenter.Tabs[ultraTabPageConnection.Tab.Key]);
                }
                // Button and status image refresh run only if all the visibility updates above
                // completed without throwing.
                ShowConnectButton();
                SetConnectedStatus();
            }
            catch (InvalidOperationException)
            {
            }
            catch (NullReferenceException)
            {
            }

        }

        /// <summary>
        /// Sets each status picture and label from the flags; the SinuTest-to-device link image
        /// shows the check image only when both devices and both SinuTest channels are up.
        /// </summary>
        private void SetConnectedStatus()
        {
            ChangeStatusPictureBox(SDT340Status ? checkImage : errorImage,imageComDevicePC);
            ChangeStatusPictureBox(SDT340Status ? checkStatusImage : uncheckStatusImage, pbTopPanelSdt340Status);
            ChangeStatusPictureBox(SDT340Status && SinuTestStatus && SinuTestRedChannelStatus && SinuTestBlackChannelStatus? checkImage : errorImage,imageComSinutestDevice);
            ChangeStatusPictureBox(SinuTestStatus ? checkImage : errorImage, imageComSinutestPC);
            ChangeStatusPictureBox(SinuTestStatus ? checkStatusImage : uncheckStatusImage, pbTopPanelSinuTestStatus);

            // Only SDT340Status drives the SDT340 text, and only SinuTestStatus drives the
            // SinuTest text.
            SafeThread.SetText(SDT340StatusConnectionLbl, SDT340Status? "SDT340 connected" : "SDT340 not connected");
            SafeThread.SetText(SinuTestStatusConnectionLbl, SinuTestStatus ? "connected" : "not connected");
        }

        /// <summary>
        /// Connect is offered only when neither device is connected; disconnect, scan and server
        /// buttons appear as soon as either one is.
        /// </summary>
        private void ShowConnectButton()
        {
            try
            {
                SafeThread.SetVisibility(connectBtn, !SinuTestStatus && !SDT340Status);
                SafeThread.SetVisibility(disconnectBtn, SinuTestStatus || SDT340Status);
                SafeThread.SetVisibility(scanBtn, SinuTestStatus || SDT340Status);
                SafeThread.SetVisibility(connectServerBtn, SinuTestStatus || SDT340Status);
                // The server button caption follows SDT340Status alone, even when only the
                // SinuTest is connected.
                SafeThread.SetText(connectServerBtn, SDT340Status ? BUTTON_SERVER_CONNECTED : BUTTON_SERVER_DISCONNECTED);
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Takes an object so it can be passed where an untyped message is expected; anything that
        /// is not a string is ignored, and strings are logged at debug colour.
        /// </summary>
        private void ShowUpdateLog(object msg)
        {
            if (msg is string)
            {
                TextBoxLogger.AppendText(logTextBox, true, msg as string, TextBoxLogger.GetLogColor(LogLevel.Debug));
            }
        }

        /// <summary>
        /// Resets the first seven entries of both the initial and final calibration value arrays.
        /// </summary>
        private void ResetCalibrationValues()
        {
            for (int i = 0; i < 7; i++)
            {
                m_initial_values[i].resetValue();
                m_final_values[i].resetValue();
            }
        }

        /// <summary>
        /// Runs a full calibration: saves settings, disables the UI, updates the device without
        /// forcing, asks the non-test user to confirm invoicing, waits for SDT340 detection, then
        /// starts calibration; the finally block always clears the flags, reloads device info and
        /// releases the UI.
        /// </summary>
        private void CalibrationThread()
        {
            try
            {
                // fromCalibration tells FunctionnalTest and VerificationThread not to re-enable
                // the UI or remove the thread themselves, since this method's finally does both.
                calibrationRunning = true;
                fromCalibration = true;
                SaveUserSettings();
                EnableButtonsAndCursor(false);
                // With either device disconnected nothing is calibrated, but the finally block
                // still runs the full cleanup.
                if (SDT340Status && SinuTestStatus)
                {
                    #region Exec calibration
                    try
                    {
                        // UpdateDevice(false) updates the device without forcing, before any
                        // calibration starts.
                        UpdateDevice(false);

                        #region Calibrate
                        // Set again after UpdateDevice, which runs between the first assignment
                        // and this point.
                        calibrationRunning = true;
                        bool bStartCalibration = false;

                        // Users in the test group skip the invoicing confirmation; every other
                        // user must answer Yes to proceed.
                        if (FExtranet.Operator.User.UserGroup == ExtranetUserGroup.test)
                            bStartCalibration = true;
                        else
                        {
                            StringBuilder sbMessage = new StringBuilder();
                            sbMessage.Append("The device will be calibrated. On success, you will be invoiced automatically." + Environment.NewLine + Environment.NewLine);
                            sbMessage.Append("Please verify the displayed assignment information. If incorrect, please click no and first update SDT Extranet" + Environment.NewLine + Environment.NewLine);
                            sbMessage.Append("Do you want to continue?" + Environment.NewLine);
                            bStartCalibration = SafeThread.ShowModalMessageBox(this, sbMessage.ToString(), "Verify assignment", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes ? true : false;
                        }

                        if (bStartCalibration)
                        {
                            // Pumps UI messages until SDT340 detection finishes, so the connection
                            // status checked next is current.
                            while (detectionSDT340)
                                Application.DoEvents();
                            SaveUserSettings();
                            // The device may have dropped during the confirmation or detection
                            // wait, so the status is read again here.
                            if (SDT340Status)
                            {
                                // Holding Shift when this line runs passes true to
                                // StartCalibration.
                                StartCalibration(ModifierKeys == Keys.Shift);
                            }
                            else
                            {
                                TextBoxLogger.AppendText(logTextBox, true, "Calibration not started, SDT340 device not connected.", TextBoxLogger.GetLogColor(LogLevel.Warning));
                                // Disconnect340 is called with a null argument to tear down the
                                // SDT340 side after the failed start.
                                Disconnect340(null);
                            }
                        }
                        else
                        {
                            // Declining the confirmation logs at error level and calls
                            // StopCalibration.
                            TextBoxLogger.AppendText(logTextBox, true, "Calibration not started", TextBoxLogger.GetLogColor(LogLevel.Error));
                            StopCalibration();

                        }
                        #endregion
                    }
                    catch (Exception exc)
                    {
                        // Errors from update or calibration are both logged and shown modally; the
                        // outer finally still resets the UI.
                        TextBoxLogger.AppendText(logTextBox, true, exc.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
                        SafeThread.ShowModalMessageBox(this, exc.Message, "Calibration", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    #endregion
                }
            }
            finally
            {
                calibrationRunning = false;
                LookupDeviceInfo();
                // enable controls
                EnableButtonsAndCursor(true);
                // remove thread from the global list
                SharedMethods.RemoveThread(actionsThread, ref listThreads);
                fromCalibration = false;
                FlushMouseMessages();
            }
        }
            #region Functional Test

            /// <summary>
            /// Runs the external power supply test only with both devices connected, then the
            /// temperature read and RPM test with the SDT340 alone; if the power test throws, the
            /// later tests are skipped.
            /// </summary>
            private void FunctionnalTest()
        {
            EnableButtonsAndCursor(false);
            // Focus moves to the functional test group so its results are in view while the
            // buttons are disabled.
            SafeThread.SetFocus(gbFunctionnalTest);
            try
            {

                if (SDT340Status && SinuTestStatus)
                {
                    ExternalPowerSupplyTest();
                }

                if (SDT340Status)
                {
                    ReadTemperature();
                    RPMTest();
                }

            }
            catch (Exception exc)
            {
                TextBoxLogger.AppendText(logTextBox, true, exc.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
                SafeThread.ShowModalMessageBox(this, exc.Message, "Calibration", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // When fromCalibration is set, CalibrationThread's finally re-enables the UI and
                // removes the thread, so doing it here too is skipped; mouse messages are flushed
                // in both cases.
                if (!fromCalibration)
                {
                    //enable buttons
                    EnableButtonsAndCursor(true);
                    // remove thread from the global list
                    SharedMethods.RemoveThread(actionsThread, ref listThreads);
                }
                FlushMouseMessages();
            }

        }
        #endregion

        /// <summary>
        /// Reloads PCB then device info with the UI disabled; exceptions are not caught here, but
        /// the finally still re-enables the UI and removes dataThread from the list.
        /// </summary>
        private void ReloadDataThread()
        {
            try
            {
                EnableButtonsAndCursor(false);
                LookupPCBInfo();
                LookupDeviceInfo();
            }
            finally
            {
                EnableButtonsAndCursor(true);
                SharedMethods.RemoveThread(dataThread, ref listThreads);
                FlushMouseMessages();
            }
        }

        #region device setup and write information into the device memory

        /// <summary>
        /// Writes a 16-flag mode array whose first flag is the TankTest checkbox;
        /// m_deviceInfo.p_SDT340Mode is updated only after the device accepts it.
        /// </summary>
        private void SetSDT340DeviceMode(bool saveToExtranet = true)
        {
            bool bTankTestMode = SafeThread.GetChecked(cbTankTestMode);

            bool[] flag = new bool[16];
            flag[0] = bTankTestMode;
            if (!m_SDT340Comm.SetDeviceMode(flag))
            {
                // saveToExtranet only changes the error text, telling the user Extranet
                // registration can still go ahead; both failure branches return without updating
                // m_deviceInfo.
                if (saveToExtranet)
                {
                    SafeThread.ShowModalMessageBox(this, "Unable to set TankTest mode on SDT340 device.\nDevice will still be able to registered on Extranet.", "SDT340 device mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                SafeThread.ShowModalMessageBox(this, "Unable to set TankTest mode on SDT340 device.", "SDT340 device mode", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            m_deviceInfo.p_SDT340Mode = flag;
        }

        /// <summary>
        /// Validates PCB number and batch number, month and year from the form, writes them into
        /// the device through UpdateExtranetInfo, and on success re-reads the device info and shows
        /// it.
        /// </summary>
        private void WritePCBThread()
        {
            try
            {
                EnableButtonsAndCursor(false);
                // verify this information
                bool bInputOk = true;
                string newLine = Environment.NewLine;
                string strError = "Please enter a correct:  " + newLine;

                int bachNr, month, year;
                // TryParse leaves 0 when the text is empty or not a number, so the range checks
                // below reject such input.
                int.TryParse(SafeThread.GetText(tbBatchNo), out bachNr);
                int.TryParse(SafeThread.GetText(tbBatchMonth), out month);
                int.TryParse(SafeThread.GetText(tbBatchYear), out year);

                TextBoxLogger.AppendText(logTextBox, false, "Start writing information into the device", TextBoxLogger.GetLogColor(LogLevel.Debug));
                int pcbNr;

                int.TryParse(SafeThread.GetText(tbPcbNo).Trim(), out pcbNr);
                // The PCB number fails when ValidatePCBNr rejects it, or when the field is filled
                // but the mask is incomplete or the value is not positive.
                if ((!ValidatePCBNr(SafeThread.GetText(tbPcbNo)) || (SafeThread.GetText(tbPcbNo) != string.Empty && (!tbPcbNo.MaskCompleted || pcbNr <= 0))))
                {
                    strError += "PCB no  " + newLine;
                    bInputOk = false;
                }
                if (SafeThread.GetText(tbBatchNo).Trim() == string.Empty || bachNr <= 0)
                {
                    strError += "Batch no  " + newLine;
                    bInputOk = false;
                }
                // Month must be 1 to 12; for example "13" parses to 13, fails the upper bound and
                // adds "Batch month" to the message.
                if (SafeThread.GetText(tbBatchMonth).Trim() == string.Empty || month <= 0 || month > 12)
                {
                    strError += "Batch month  " + newLine;
                    bInputOk = false;
                }
                // Year only has to be positive; there is no upper bound.
                if (SafeThread.GetText(tbBatchYear).Trim() == string.Empty || year <= 0)
                {
                    strError += "Batch year  " + newLine;
                    bInputOk = false;
                }
                if (bInputOk)
                {
                    // write information into the device
                    SDT340DeviceInfo previousDeviceInfo = m_deviceInfo;
                    m_deviceInfo.p_BatchNr = bachNr;
                    m_deviceInfo.p_BatchMonth = month;
                    m_deviceInfo.p_BatchYear = year;
                    m_deviceInfo.p_PcbNr = pcbNr;

                    // A null m_SDT340Comm goes to the error branch rather than throwing.
                    if (m_SDT340Comm != null && m_SDT340Comm.UpdateExtranetInfo(m_deviceInfo))
                    {
                        // Re-reads the device info so the displayed values are the ones the device
                        // holds after the write.
                        m_SDT340Comm.GetDeviceInfo(ref m_deviceInfo);
                        SafeThread.ShowModalMessageBox(this, "The information has been successfully written in the device!", "Write PCB in device", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        TextBoxLogger.AppendText(logTextBox, false, "The information has been successfully written in the device!", TextBoxLogger.GetLogColor(LogLevel.Information));
                        ShowDeviceInfo();
                    }
                    else
                    {
                        SafeThread.ShowModalMessageBox(this, "An error has occured while writing PCB info on the device", "Write PCB in device", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        TextBoxLogger.AppendText(logTextBox, true, "An error has occured while writing PCB info on the device", TextBoxLogger.GetLogColor(LogLevel.Error));
                        //get device info to revert in solution the information write in device
                        m_deviceInfo = previousDeviceInfo;
                    }
                }
                else
                {
                    // The dialog lists one invalid field per line; the log gets the same text with
                    // line breaks removed.
                    SafeThread.ShowModalMessageBox(this, strError, "Writing PCB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TextBoxLogger.AppendText(logTextBox, false, strError.Replace(newLine, string.Empty), TextBoxLogger.GetLogColor(LogLevel.Error));
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
                SafeThread.ShowModalMessageBox(this, ex.Message, "Write PCB in device", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // enable buttons and cursor
                EnableButtonsAndCursor(true);
                // remove thread from the global list
                SharedMethods.RemoveThread(saveThread, ref listThreads);
                FlushMouseMessages();
            }
        }

        /// <summary>
        /// Validates the equipment number, sets the device mode without the Extranet hint, writes
        /// the number into the device and on success re-reads and shows the device info.
        /// </summary>
        private void WriteDeviceThread()
        {
            try
            {
                EnableButtonsAndCursor(false);
                int eqNr;
                //write information into the device
                int.TryParse(SafeThread.GetText(tbEqNo), out eqNr);

                // The equipment number needs at least nine characters, a completed mask and a
                // positive parsed value; text that overflows int fails TryParse, gives 0, and is
                // rejected.
                if ((SafeThread.GetText(tbEqNo) == string.Empty || SafeThread.GetText(tbEqNo).Length < 9 || eqNr <= 0 || !tbEqNo.MaskCompleted))
                {
                    SafeThread.ShowModalMessageBox(this, "Please enter a correct:  " + Environment.NewLine + "Equipment number", "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TextBoxLogger.AppendText(logTextBox, true, "Please enter a correct:  Equipment number", TextBoxLogger.GetLogColor(LogLevel.Error));
                }
                else
                {
                    // A mode write failure shows its own dialog but does not stop the equipment
                    // number write below.
                    SetSDT340DeviceMode(false);

                    SDT340DeviceInfo previousDeviceInfo = m_deviceInfo;
                    // The field holds a long, so the parsed int is widened.
                    m_deviceInfo.p_EquipmentNr = (long)eqNr;

                    if (m_SDT340Comm != null && m_SDT340Comm.UpdateExtranetInfo(m_deviceInfo))
                    {
                        //get equipment number
                        m_SDT340Comm.GetDeviceInfo(ref m_deviceInfo);
                        SafeThread.ShowModalMessageBox(this, "The information has been successfully written in the device!", "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        TextBoxLogger.AppendText(logTextBox, false, "The information has been successfully written in the device!", TextBoxLogger.GetLogColor(LogLevel.Information));
                        ShowDeviceInfo();
                    }
                    else
                    {
                        SafeThread.ShowModalMessageBox(this, "An error has occured while writing equipment number in the device", "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        //reset to the default value
                        m_deviceInfo = previousDeviceInfo;
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
                SafeThread.ShowModalMessageBox(this, ex.Message, "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // enable buttons and cursor
                EnableButtonsAndCursor(true);
                // remove thread from the global list
                SharedMethods.RemoveThread(saveThread, ref listThreads);
                FlushMouseMessages();
            }
        }

        #endregion
        #region save device and PCB on extranet
        /// <summary>
        /// Calls the Save Device from Extranet. This method saves or updates the device on Extranet.
        /// </summary>
        private void SaveDeviceOnExtranetThread()
        {
            // Collects equipment number, optional SDT order number and company ID from the form,
            // validates them, builds an SDTDeviceInfo from the form and current device data, and
            // asks FExtranet to save it; on registration it refreshes all device and PCB
            // information.
            int intExtranetAssignedCompanyId, intEquipmentNr;
            // poNo stays 0 when the order field is empty, and that 0 is sent as p_SDTPoNo.
            int poNo = 0;
            string newLine = Environment.NewLine;
            string strError = "Please enter a correct:  " + newLine;

            /* Input is ok at 
             * 1. Beginning of save device
             * 2. When input has occured
             */
            bool bInputOk = true;

            EnableButtonsAndCursor(false);
            try
            {
                /* Retrieve inputs from the UI */
                int.TryParse(SafeThread.GetText(tbSDTOrderNo), out poNo);
                int.TryParse(SafeThread.GetText(tbAssignedCompany), out intExtranetAssignedCompanyId);
                int.TryParse(SafeThread.GetText(tbEqNo), out intEquipmentNr);

                // The equipment number must have at least nine characters, a completed mask, a
                // value of at least 9 and an SDT340 device prefix according to
                // SharedMethods.IsDevicePrefixCorrect.
                if ((SafeThread.GetText(tbEqNo) == string.Empty || SafeThread.GetText(tbEqNo).Length < 9 || intEquipmentNr < 9 || !tbEqNo.MaskCompleted || !SharedMethods.IsDevicePrefixCorrect(intEquipmentNr, DeviceFamilyType.SDT340)))
                {
                    strError += "Equipment number  " + newLine;
                    bInputOk = false;
                }
                // The SDT order number is optional; when filled it must complete the mask and be
                // positive.
                if (SafeThread.GetText(tbSDTOrderNo) != string.Empty)
                {
                    if (!tbSDTOrderNo.MaskCompleted || poNo <= 0)
                    {
                        strError += "SDT order number  " + newLine;
                        bInputOk = false;
                    }
                }

                // The company ID is required and must parse to a positive value.
                if (SafeThread.GetText(tbAssignedCompany) == string.Empty || intExtranetAssignedCompanyId <= 0)
                {
                    strError += "Company ID  " + newLine;
                    bInputOk = false;
                }

                if (bInputOk)
                {
                    /*Configures the SDT340Mode attribut*/
                    SetSDT340DeviceMode(true);

                    /* Configures the device info to pass to SaveDeviceOnExtranet*/
                    SDTDeviceInfo m_tempNewDeviceInfo;
                    m_tempNewDeviceInfo = new SDTDeviceInfo();
                    m_tempNewDeviceInfo.p_PcbSerialId = m_deviceInfo.p_PcbSerialId;
                    m_tempNewDeviceInfo.p_SDT340Mode = m_deviceInfo.p_SDT340Mode;
                    // The device type is always sent as SDT340_SAL.
                    m_tempNewDeviceInfo.p_DeviceType = DeviceType.SDT340_SAL;
                    m_tempNewDeviceInfo.p_EquipmentNr = intEquipmentNr;
                    m_tempNewDeviceInfo.p_ExtranetAssignedCompanyId = intExtranetAssignedCompanyId;
                    m_tempNewDeviceInfo.p_SDTPoNo = poNo;
                    m_tempNewDeviceInfo.p_PoNo = SafeThread.GetText(tbPoNo);
                    m_tempNewDeviceInfo.p_EquipmentComment = SafeThread.GetText(tbDeviceComment);
                    m_tempNewDeviceInfo.p_Demo = SafeThread.GetChecked(cbDemo);

                    /* Call of the save device*/
                    FExtranet.SaveDeviceOnExtranet(m_tempNewDeviceInfo, FormIsClosed);
                    /* If the device has been registered*/
                    if (FExtranet.DeviceRegistered)
                    {
                        // The refresh order matters: Extranet info first, then PCB and device
                        // lookups, then the new-device check, and the display last so it shows the
                        // looked-up values.
                        UpdateExtranetInfo();
                        LookupPCBInfo();
                        LookupDeviceInfo();
                        IsNewDevice();
                        ShowDeviceInfo();
                        TextBoxLogger.AppendText(logTextBox, true, string.Format("Device {0} saved in Extranet", m_deviceInfo.p_EquipmentNr), TextBoxLogger.GetLogColor(LogLevel.Information));
                    }
                }
                else
                {
                    SafeThread.ShowModalMessageBox(this, strError, "Saving Device", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TextBoxLogger.AppendText(logTextBox, true, strError.Replace(newLine, string.Empty), TextBoxLogger.GetLogColor(LogLevel.Error));
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
                SafeThread.ShowModalMessageBox(this, ex.Message, "Saving Device", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // SetTabStatus runs even after an error, so the tabs match whatever registration
                // state resulted.
                SetTabStatus();
                // enable buttons and cursor
                EnableButtonsAndCursor(true);
                // remove thread from the global list
                SharedMethods.RemoveThread(saveThread, ref listThreads);
                FlushMouseMessages();
            }
        }

        /// <summary>
        /// Calls the Save PCB from Extranet. This method saves or updates the PCB on Extranet
        /// </summary>
        private void SavePcbOnExtranetThread()
        {
            // Validates PCB and batch fields and registers the PCB on Extranet using the serial ID
            // and issue already read from the device; on success refreshes all info like the
            // device save does.
            string newLine = Environment.NewLine;
            string strError = "Please enter a correct:  " + newLine;
            bool bInputOk = true;

            // TryParse below overwrites the -1; an empty or non-numeric field gives 0.
            int intPcbNr = -1;

            try
            {
                EnableButtonsAndCursor(false);
                int.TryParse(SafeThread.GetText(tbPcbNo), out intPcbNr);

                byte intbBatchNr, intbBatchMonth, intbBatchYear;
                // Batch values are parsed as bytes, so anything over 255 fails and becomes 0; for
                // example "300" yields 0 and is reported as an invalid batch number.
                byte.TryParse(SafeThread.GetText(tbBatchNo), out intbBatchNr);
                byte.TryParse(SafeThread.GetText(tbBatchMonth), out intbBatchMonth);
                byte.TryParse(SafeThread.GetText(tbBatchYear), out intbBatchYear);

                // The PCB number is optional here; when filled it needs a completed mask and a
                // non-negative value, so 0 passes this check.
                if (SafeThread.GetText(tbPcbNo) != string.Empty)
                {
                    if (!tbPcbNo.MaskCompleted || intPcbNr < 0)
                    {
                        strError += "PCB number  " + newLine;
                        bInputOk = false;
                    }
                }

                if (SafeThread.GetText(tbBatchNo) == string.Empty || intbBatchNr <= 0)
                {
                    strError += "Batch number  " + newLine;
                    bInputOk = false;
                }
                if (SafeThread.GetText(tbBatchMonth) == string.Empty || intbBatchMonth <= 0 || intbBatchMonth > 12)
                {
                    strError += "Batch month  " + newLine;
                    bInputOk = false;
                }
                if (SafeThread.GetText(tbBatchYear) == string.Empty || intbBatchYear <= 0)
                {
                    strError += "Batch year  " + newLine;
                    bInputOk = false;
                }


                if (bInputOk)
                {
                    strError = string.Empty;

                    // An empty PCB number field sends 0, the value TryParse left.
                    FExtranet.SavePcbOnExtranet(m_deviceInfo.p_PcbSerialId, m_deviceInfo.p_PcbIssue, intPcbNr, intbBatchNr, intbBatchMonth, intbBatchYear, SafeThread.GetText(tbPcbComment));

                    // Only when FExtranet reports the PCB as registered are the lookups refreshed
                    // and the success logged.
                    if (FExtranet.PCBRegistered)
                    {
                        UpdateExtranetInfo();
                        LookupPCBInfo();
                        LookupDeviceInfo();
                        IsNewPcb();
                        ShowDeviceInfo();
                        TextBoxLogger.AppendText(logTextBox, true, string.Format("PCB {0} saved in Extranet", m_deviceInfo.p_PcbNr), TextBoxLogger.GetLogColor(LogLevel.Information));
                    }
                }
                else
                {
                    SafeThread.ShowModalMessageBox(this, strError, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    TextBoxLogger.AppendText(logTextBox, true, strError.Replace(newLine, string.Empty), TextBoxLogger.GetLogColor(LogLevel.Error));
                }

            }
            catch (NullReferenceException)
            {
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
                SafeThread.ShowModalMessageBox(this, ex.Message, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // As with the device save, tabs are recomputed from the flags even when saving
                // failed.
                SetTabStatus();
                // enable buttons and cursor
                EnableButtonsAndCursor(true);
                // remove thread from the global list
                SharedMethods.RemoveThread(saveThread, ref listThreads);
                FlushMouseMessages();
            }
        }
        #endregion

        #region Verification of calibration
        /// <summary>
        /// Runs verification with the UI disabled except the verification button; holding Shift
        /// when this line runs passes true to StartVerification.
        /// </summary>
        private void VerificationThread()
        {
            EnableButtonsAndCursor(false);
            // Disabling everything first and then enabling this one button leaves only it
            // clickable during verification.
            SafeThread.SetEnability(verificationBtn, true);
            try
            {
                StartVerification(ModifierKeys == Keys.Shift);
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(logTextBox, true, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error));
                SafeThread.ShowModalMessageBox(this, ex.Message, "Verification", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                //enable buttons
                EnableButtonsAndCursor(true);
                // remove thread from the global list
                if (!fromCalibration)
                    SharedMethods.RemoveThread(actionsThread, ref listThreads);
            }

        }
        #endregion

        /// <summary>
        /// Updates the device, forcing it when the force checkbox is ticked; exceptions are not
        /// caught here, but the finally always clears updateRunning and releases the UI.
        /// </summary>
        private void UpdateThread()
        {
            EnableButtonsAndCursor(false);
            try
            {
                UpdateDevice(SafeThread.GetChecked(ForceUpdateCb));
            }
            finally
            {
                updateRunning = false;
                // enable buttons and cursor
                EnableButtonsAndCursor(true);
                // remove thread from the global list
                SharedMethods.RemoveThread(actionsThread, ref listThreads);
                FlushMouseMessages();
            }
        }
    }

}
