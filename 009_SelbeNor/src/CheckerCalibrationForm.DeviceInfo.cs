/*
 * Locates the calibration checker and the SinuTest on serial ports, reads the checker's stored
 * identity, fills it in from the SDT Extranet and shows the results in the form's fields and top
 * panel. FindChecker probes ports in order (the last selected port, then the saved default, then
 * every detected port) and passes its result to ReadCheckerInfo. ReadCheckerInfo calls
 * LookupPCBInfo and then LookupDeviceInfo, and the display step that follows reads the
 * m_pcbRegistered and m_deviceRegistered flags those lookups set. FindSinuTest probes ports in the
 * same order but skips the checker's port, so FindChecker must run first for that port to be
 * excluded. Both m_deviceInfo and the registration flags are shared state, and each step replaces
 * or overwrites them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using SDT270Updater.FirmwareUpdater;
using SDT270Updater.SDTChecker;
using SDT270Updater.Detection;
using SharedFormsClasses.CheckerCommunication;
using SingletonLogger;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;
using WebserviceInterface;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Forms;
using SinuTestCommunication;

namespace SelbeNor
{
    public partial class CheckerCalibrationForm : Form
    {
        #region Controller

        /// <summary>
        /// Returns where the checker was found, or -1 if it was not. A hit on the selected or
        /// default port returns that port's index in cbChecker; a hit during the scan returns its
        /// position in names. The checker's port name, m_deviceInfo and m_deviceChecker are updated
        /// on the way, and ReadCheckerInfo always runs at the end, even when no checker is found.
        /// </summary>
        private int FindChecker(List<string> names = null)
        {
            // Fills the combo box before any FindString lookup below, so the selected and default
            // ports can be matched against its current items.
            PopulateComPortsComboBox(true);
            if (names == null)
            {
                names = SDT270Updater.Detection.SDTDevicesDetection.portComDetection.GetListPortComOfSDTDevices();
            }

            // Despite its name, this holds the result of DetectChecker, and the code treats true
            // as "checker answered on this port". A true value stops every later probe.
            bool currentDeviceNotFound = false;
            string device = string.Empty;
            int nb = 0;
            TextBoxLogger.AppendText(tboxLog, "SDT Device identification", TextBoxLogger.GetLogColor(LogLevel.INFO));
            InitializeConnectionInfo(pbCheckerDeviceConnectionInfo);
            ChangeStatusPictureBox(loadingStatusImage, pbCheckerDeviceConnectionInfo);

            int comIndex = -1;
            if (portComCheckerSelected != null && portComCheckerSelected != string.Empty)
            {
                comIndex = cbChecker.FindString(portComCheckerSelected);
            }

            if (comIndex > -1)
            {
                nb = comIndex;
                SafeThread.SetSelectedItem(cbChecker, portComCheckerSelected);

                // First pass: retry the port the user last selected, so a checker that stays on
                // the same port is found without scanning.
                currentDeviceNotFound = m_Checker.DetectChecker(portComCheckerSelected, true, true);

                if (currentDeviceNotFound)
                {
                    // Saves the successful port name on the communication object so later
                    // OpenCheckerPort calls, for example in LookupDeviceInfo, reopen the same
                    // port.
                    m_Checker.p_checkerCommunication.PortName = portComCheckerSelected;
                    m_deviceInfo = m_Checker.p_deviceInfo;
                }
                if (m_Checker.p_UnauthorizedAccessPortCom)
                {
                    device = names[comIndex];
                }
            }

            // Second pass: the saved default port, tried only when it is set and differs from the
            // selected port, which was already probed above.
            if (!currentDeviceNotFound)
            {
                if (Properties.SelbeNor.Default.Input_CheckerCOMPort_DefaultValue != string.Empty && Properties.SelbeNor.Default.Input_CheckerCOMPort_DefaultValue != portComCheckerSelected)
                {
                    comIndex = cbChecker.FindString(Properties.SelbeNor.Default.Input_CheckerCOMPort_DefaultValue);

                    if (comIndex > -1)
                    {
                        SafeThread.SetSelectedItem(cbChecker, Properties.SelbeNor.Default.Input_CheckerCOMPort_DefaultValue);
                        nb = comIndex;
                        currentDeviceNotFound = m_Checker.DetectChecker(Properties.SelbeNor.Default.Input_CheckerCOMPort_DefaultValue, true, true);

                        if (currentDeviceNotFound)
                        {
                            m_Checker.p_checkerCommunication.PortName = Properties.SelbeNor.Default.Input_CheckerCOMPort_DefaultValue;
                            m_deviceInfo = m_Checker.p_deviceInfo;
                        }
                        if (m_Checker.p_UnauthorizedAccessPortCom)
                        {
                            device = names[comIndex];
                        }
                    }
                }
            }

            // Third pass: scan every detected port and skip the two already tried. nb only
            // advances on a failed or skipped port, so on success the loop exits with nb pointing
            // at the hit. For example, with names = [COM3, COM5] and COM3 selected, index 0 is
            // skipped, COM5 answers, and the method returns 1.
            if (!currentDeviceNotFound)
            {
                nb = 0;
                int count = names.Count;
                while (nb < count && !currentDeviceNotFound)
                {
                    if (names[nb] != portComCheckerSelected && names[nb] != Properties.SelbeNor.Default.Input_CheckerCOMPort_DefaultValue)
                    {
                        SafeThread.SetSelectedItem(cbChecker, names[nb]);

                        currentDeviceNotFound = m_Checker.DetectChecker(names[nb], true, true);
                        if (!currentDeviceNotFound)
                        {
                            if (m_Checker.p_UnauthorizedAccessPortCom)
                            {
                                // A port held by the SinuTest is not recorded in device.
                                if (m_sinutest.p_PortName != names[nb])
                                {
                                    device = names[nb];
                                }

                            }
                            nb++;
                        }
                        else
                        {
                            m_Checker.p_checkerCommunication.PortName = names[nb];
                            m_deviceInfo = m_Checker.p_deviceInfo;
                        }
                    }
                    else
                    {
                        nb++;
                    }
                }
            }

            if (!currentDeviceNotFound)
            {
                // Nothing answered: clear the port name so later opens have no stale port, and put
                // the combo box back on the user's selection so it does not show the last port
                // scanned.
                nb = -1;
                m_Checker.p_checkerCommunication.PortName = null;
                if (portComCheckerSelected != null && portComCheckerSelected != string.Empty)
                {
                    SafeThread.SetSelectedItem(cbChecker, portComCheckerSelected);
                }
            }
            else
            {
                // Remembers the port that answered as the user's selection, so the next call tries
                // it first.
                portComCheckerSelected = SafeThread.GetText(cbChecker);
            }

            m_deviceChecker = currentDeviceNotFound;
            ReadCheckerInfo(currentDeviceNotFound);

            return nb;
        }

        /// <summary>
        /// Shows the connected checker's stored data and its Extranet records. It runs only while
        /// the form is open, and it sets waitReadCheckerInfo for its whole run so other code can
        /// tell it is busy. Any exception, including a thread abort, clears all device and Extranet
        /// fields unless the form has since closed.
        /// </summary>
        private void ReadCheckerInfo(bool findChecker)
        {
            // The serial field is filled from ID128 first, if set. When a checker is found, the
            // device's own serial replaces it below.
            if (ID128 != null)
            {
                SafeThread.SetText(tbSerialID, ID128);
            }

            waitReadCheckerInfo = true;
            bool threadAbortException = false;
            if (!formIsClosed)
            {

                try
                {

                    // findChecker is false when FindChecker found nothing, so the info panels are
                    // left untouched in that case.
                    if (findChecker && m_Checker.p_deviceInfo != null)
                    {
                        SafeThread.SetText(tbCheckerDeviceConnectionInfo, "Lookup device info");

                        SafeThread.SetVisibility(tableLayoutEquipInfo, true);
                        SafeThread.SetVisibility(ultraTabPageControlEquInfo, true);

                        // Keeps the PCB serial in _pcbSerialId because InitSDTDeviceInfo later
                        // builds a fresh SDTDeviceInfo and copies the serial from this field.
                        _pcbSerialId = m_deviceInfo.p_PcbSerialId;

                        SafeThread.SetText(tbFirmware, m_Checker.p_firmware);

                        SafeThread.SetText(tbSerialID, m_deviceInfo.p_PcbSerialId);
                        // This date is provisional: ShowDeviceAndPcbInfoRegistered later
                        // overwrites the same field with the date read through
                        // GetCalibrationDateChecker.
                        SafeThread.SetText(tbDeviceCalibEndDt, m_deviceInfo.p_CalibrationDueDate.ToString("yyyy-MM-dd"));
                        // A PCB issue of zero or less is shown as an empty field instead of a
                        // number.
                        SafeThread.SetText(tbPcbIssue, m_deviceInfo.p_PcbIssue > 0 ? m_deviceInfo.p_PcbIssue.ToString() : string.Empty);

                        // The PCB lookup must come first: it sets m_pcbRegistered, which
                        // ShowDeviceAndPcbInfoRegistered uses to decide whether to show the PCB
                        // and batch fields.
                        LookupPCBInfo();
                        LookupDeviceInfo();
                        if (m_deviceChecker && m_Checker.IsNoApp)
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "No firmware, please update your device", TextBoxLogger.GetLogColor(LogLevel.WARN));
                        }

                        ShowDeviceAndPcbInfoRegistered();
                    }

                }
                catch (ThreadAbortException)
                {
                    // ResetAbort cancels the pending abort, so this thread continues through
                    // finally instead of ending, and the partial display can be cleared.
                    Thread.ResetAbort();
                    threadAbortException = true;
                }
                catch (ObjectDisposedException)
                {
                    /*that the form is closed */
                    threadAbortException = true;
                }
                catch (Exception)
                {
                    threadAbortException = true;
                }
                finally
                {
                    if (threadAbortException && !formIsClosed)
                    {
                        ClearAllDeviceInfo();
                        ClearAllExtranetDeviceInfo();
                    }
                    waitReadCheckerInfo = false;
                }
            }
        }

        /// <summary>
        /// Reads the raw identity fields directly from the checker and rebuilds m_deviceInfo from
        /// them.
        /// </summary>
        private void ReadDataInChecker()
        {
            // Runs before the reads because ReadAllData and readIssue both receive p_OldFirmware,
            // which this call presumably sets, to choose how they read.
            m_Checker.InitOldfirmware();
            SafeThread.SetText(tbFirmware, m_Checker.p_firmware);

            long equipmentNumber = 0;
            int pcbNumber = 0;
            int batchNumber = 0;
            int batchYear = 0;
            int batchMonth = 0;
            int countActionCalib = 0;
            int minPressureLimit = 0;
            int zeroPressureLimit = 0;
            byte type = 0;
            m_Checker.p_checkerCommunication.ReadAllData(ref equipmentNumber, ref pcbNumber, ref batchNumber, ref batchYear, ref batchMonth, ref type, ref countActionCalib, ref minPressureLimit, ref zeroPressureLimit, m_Checker.p_OldFirmware);

            // The issue number goes into tbPcbIssue first because InitSDTDeviceInfo reads it back
            // from that text box. The two calls must stay in this order.
            SafeThread.SetText(tbPcbIssue, m_Checker.p_checkerCommunication.readIssue(m_Checker.p_OldFirmware).ToString());
            Thread.Sleep(100);

            InitSDTDeviceInfo(equipmentNumber, pcbNumber, batchNumber, batchYear, batchMonth);
        }

        /// <summary>
        /// Replaces m_deviceInfo with a new object, so any Extranet fields copied into the previous
        /// instance are lost until LookupDeviceInfo runs again. The serial comes from _pcbSerialId,
        /// not from the device read.
        /// </summary>
        private void InitSDTDeviceInfo(long eqnbr, int pcbnbr, int batchnbr, int batchyear, int batchmonth)
        {
            m_deviceInfo = new SDTDeviceInfo();
            m_deviceInfo.p_PcbSerialId = _pcbSerialId;
            m_deviceInfo.p_EquipmentNr = eqnbr;
            m_deviceInfo.p_PcbNr = pcbnbr;
            // Convert.ToInt32 throws a FormatException when the text is empty or not a number, and
            // a caller must handle that.
            m_deviceInfo.p_PcbIssue = Convert.ToInt32(tbPcbIssue.Text);
            m_deviceInfo.p_BatchNr = batchnbr;
            m_deviceInfo.p_BatchMonth = batchmonth;
            m_deviceInfo.p_BatchYear = batchyear;
        }

        /// <summary>
        /// Shows the equipment number and calibration date, then the PCB and batch fields if the
        /// PCB lookup succeeded. It finishes with the IsNewPcb and IsNewDevice checks.
        /// </summary>
        private void ShowDeviceAndPcbInfoRegistered()
        {
            List<int> cal = m_Checker.GetCalibrationDateChecker();
            // 255 is the "unset" value that CalibrationDateToString rejects. If the checker
            // returns no date, the field ends up empty.
            int y = 255;
            int m = 255;
            int d = 255;
            // A non-empty list must hold at least three entries: year, month and day, in that
            // order. For example, [24, 3, 15] becomes "2024-03-15".
            if (cal.Count > 0)
            {
                y = cal.ElementAt(0);
                m = cal.ElementAt(1);
                d = cal.ElementAt(2);
            }

            DisplayDeviceInfo(m_deviceInfo.p_EquipmentNr, CalibrationDateToString(y, m, d));

            // PCB and batch fields are written only when the Extranet lookup in LookupPCBInfo
            // succeeded. Otherwise they keep whatever ClearAllExtranetDeviceInfo left.
            if (m_pcbRegistered)
            {
                SafeThread.SetText(tbPCBNo, m_deviceInfo.p_PcbNr.ToString());
                SafeThread.SetText(tbBatchNo, m_deviceInfo.p_BatchNr.ToString());
                SafeThread.SetText(tbBatchYear, m_deviceInfo.p_BatchYear.ToString());
                SafeThread.SetText(tbBatchMonth, m_deviceInfo.p_BatchMonth.ToString());
            }

            IsNewPcb();

            IsNewDevice();
        }

        /// <summary>
        /// Writes the equipment number and the calibration date. In the top panel, a number of zero
        /// or less shows as "-".
        /// </summary>
        private void DisplayDeviceInfo(long eqnbr, string calibrationDate)
        {
            SafeThread.SetText(tbEQ, eqnbr.ToString());
            SafeThread.SetText(txtLblTopPanelEquipmentNo, eqnbr > 0 ? eqnbr.ToString() : "-");

            // The device type is worked out from m_deviceInfo's equipment number. At this call
            // site that number is also the one passed in as eqnbr.
            DetermineDeviceType(m_deviceInfo.p_EquipmentNr.ToString());

            SafeThread.SetText(tbDeviceCalibEndDt, calibrationDate);
        }

        /// <summary>
        /// Turns a two-digit year offset, a month and a day into "yyyy-MM-dd" and returns an empty
        /// string for anything unusable. For example, (24, 3, 15) becomes "2024-03-15", while (24,
        /// 2, 30) throws inside the DateTime constructor and the catch returns "". A value of 255
        /// or a value of zero or less in any part also gives "".
        /// </summary>
        private string CalibrationDateToString(int year, int month, int day)
        {
            string res = string.Empty;
            try
            {
                if (year != 255 && month != 255 && day != 255 && year > 0 && month > 0 && day > 0)
                {
                    year += 2000;
                    DateTime dt = new DateTime(year, month, day);
                    res = dt.ToString("yyyy-MM-dd");
                }
            }
            catch (Exception)
            {

            }
            return res;
        }
        #endregion

        #region SDT Extranet

        /// <summary>
        /// Enables the box before writing its text and then makes it read-only, so the comment
        /// looks active but cannot be edited.
        /// </summary>
        private void ModifyTbPcbComment(EquipmentInfo eqInfo)
        {
            SafeThread.SetEnability(tbPcbComment, true);
            SafeThread.SetText(tbPcbComment, eqInfo.p_PcbComment);
            SafeThread.SetReadOnly(tbPcbComment, true);
        }

        /// <summary>
        /// Asks the Extranet for the record that matches the checker's PCB serial and shows it.
        /// m_pcbRegistered is cleared first and becomes true only after the record has been shown.
        /// Any failure, whether a bad status, an empty result or a wrong object type, is logged and
        /// clears all Extranet fields.
        /// </summary>
        private void LookupPCBInfo()
        {
            m_pcbRegistered = false;
            try
            {
                var res = m_Extranet.LookupPcb(m_deviceInfo.p_PcbSerialId);

                // A non-OK status becomes an exception so that it follows the same logging and
                // clearing path as a malformed reply.
                if (res.status != ExtranetResponse.Status.OK)
                    throw new Exception("Unexpected error at SDT Extranet request: " + res.message + ". Action log: " + string.Join(".. ", res.actions.ToArray()));

                // This inner try catches failures while reading the reply, such as an empty
                // objects list or a failed cast, and rethrows them with the action log attached
                // for the outer handler.
                try
                {
                    EquipmentInfo pcbInfo = new EquipmentInfo();

                    pcbInfo = (EquipmentInfo)(res.objects)[0];
                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, string.Join(".. ", res.actions.ToArray()), TextBoxLogger.GetLogColor(LogLevel.INFO));


                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "Retrieving PCB Serial ID: " + pcbInfo.p_PcbSerialId + " on the Extranet.", TextBoxLogger.GetLogColor(LogLevel.NOTE));
                    ShowPcbInfo(pcbInfo);
                    ModifyTbPcbComment(pcbInfo);

                    m_pcbRegistered = true;
                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "PCB info retrieved from SDT Extranet", TextBoxLogger.GetLogColor(LogLevel.INFO));

                }
                catch (Exception e)
                {
                    throw new Exception("Unexpected error at SDT Extranet response: " + e.Message + ". Action log: " + string.Join(".. ", res.actions.ToArray()));
                }

            }
            catch (Exception e)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "Problem detected while looking up device info on SDT Extranet: " + e.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
                ClearAllExtranetDeviceInfo();
            }
        }

        /// <summary>
        /// Copies the Extranet fields held in m_deviceInfo into the form, refreshes the device type
        /// and connection picture, then shows the device and assignment panels.
        /// </summary>
        private void PopulateInfoDevice()
        {
            SafeThread.SetText(tbAssignedCompanyID, m_deviceInfo.p_ExtranetAssignedCompanyId.ToString());
            SafeThread.SetText(tbDeviceComment, m_deviceInfo.p_EquipmentComment);
            SafeThread.SetText(tbCusPO, m_deviceInfo.p_PoNo);
            // An SDT order number of 0 is shown as an empty field.
            if (m_deviceInfo.p_SDTPoNo != 0)
            {
                SafeThread.SetText(tbSDTOrderNo, m_deviceInfo.p_SDTPoNo.ToString());
            }
            else
            {
                SafeThread.SetText(tbSDTOrderNo, string.Empty);
            }

            DetermineDeviceType(m_deviceInfo.p_EquipmentNr.ToString());

            UpdateConnectionPictureBox();

            ShowDeviceInfo();
            ShowAssignmentInfo();
        }

        /// <summary>
        /// Looks up the device on the Extranet, by equipment number and PCB serial by default, or
        /// by _deviceId when that is zero or more. It copies the returned fields into m_deviceInfo,
        /// writes the device type into the checker, and fills the form. m_deviceRegistered starts
        /// false and is set once the copy succeeds.
        /// </summary>
        private void LookupDeviceInfo(int _deviceId = -1)
        {
            bool deviceOnExtranet = false;
            m_deviceRegistered = false;
            try
            {
                // The connection picture is reset to blank both before the request and on failure,
                // so it never shows a result left over from an earlier lookup.
                RefreshPictureBoxSinutestCheckerConnection(Properties.Resources.SinutestBLANKConnectionTest);

                if (_deviceId < 0)
                {
                    m_deviceInfoExtranetResponse = m_Extranet.LookupDevice(m_deviceInfo.p_EquipmentNr, m_deviceInfo.p_PcbSerialId);
                }
                else
                {
                    m_deviceInfoExtranetResponse = m_Extranet.LookupDevice(_deviceId);
                }

                if (m_deviceInfoExtranetResponse.status != ExtranetResponse.Status.OK)
                    throw new Exception("Unexpected error at SDT Extranet request: " + m_deviceInfoExtranetResponse.message + ". Action log: " + string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()));

                if (m_devInfoExtranet == null)
                {
                    m_devInfoExtranet = new SDTDeviceInfo();
                }
                // The reply object replaces whatever m_devInfoExtranet held. Only the fields
                // copied below reach m_deviceInfo; its equipment number, PCB and batch data stay
                // as read from the checker.
                m_devInfoExtranet = (SDTDeviceInfo)(m_deviceInfoExtranetResponse.objects)[0];

                SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()), TextBoxLogger.GetLogColor(LogLevel.INFO));

                try
                {


                    m_deviceInfo.p_DeviceType = m_devInfoExtranet.p_DeviceType;
                    m_deviceInfo.p_ExtranetAssignedCompanyId = m_devInfoExtranet.p_ExtranetAssignedCompanyId;
                    m_deviceInfo.p_EquipmentComment = m_devInfoExtranet.p_EquipmentComment;
                    m_deviceInfo.p_PoNo = m_devInfoExtranet.p_PoNo;
                    m_deviceInfo.p_SDTPoNo = m_devInfoExtranet.p_SDTPoNo;
                    m_deviceInfo.p_FirmwareVersionNo = m_devInfoExtranet.p_FirmwareVersionNo;

                    m_deviceRegistered = true;

                    // The device type is written back into the checker only if the port can be
                    // opened, and the port is closed right after. If the port will not open, the
                    // write is skipped without an error.
                    if (m_Checker.OpenCheckerPort(m_Checker.p_checkerCommunication.PortName))
                    {
                        m_Checker.p_checkerCommunication.WriteDeviceTypeInDevice((byte)m_deviceInfo.p_DeviceType, m_Checker.p_OldFirmware);
                        CloseCheckerPort();
                    }

                    PopulateInfoDevice();

                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "Device info retrieved from SDT Extranet", TextBoxLogger.GetLogColor(LogLevel.INFO));

                    // This equipment number, like 0, is handled by the check after the try block,
                    // which logs that no actions are allowed yet.
                    if (m_devInfoExtranet.p_EquipmentNr == 549999999)
                    {
                        deviceOnExtranet = true;
                    }
                }
                catch (Exception e)
                {
                    throw new Exception("Unexpected error at SDT Extranet response: " + e.Message + ". Action log: " + string.Join(".. ", m_deviceInfoExtranetResponse.actions.ToArray()));
                }




            }
            catch (Exception e)
            {
                RefreshPictureBoxSinutestCheckerConnection(Properties.Resources.SinutestBLANKConnectionTest);
                SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "Problem detected while looking up device info on SDT Extranet: " + e.Message, TextBoxLogger.GetLogColor(LogLevel.ERROR));
                // When fromWriteDevice is set, a failed lookup leaves the displayed Extranet
                // fields in place instead of clearing them.
                if (!fromWriteDevice)
                {
                    ClearExtranetDeviceInfo();
                    ClearExtranetAssignmentInfo();
                }
            }

            // Runs whether or not the lookup succeeded, so the warning also appears after an
            // Extranet failure when the checker itself reports one of these equipment numbers.
            if (deviceOnExtranet || m_deviceInfo.p_EquipmentNr == 549999999 || m_deviceInfo.p_EquipmentNr == 0)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "No actions allowed before device has been registered!", TextBoxLogger.GetLogColor(LogLevel.ERROR));
            }
        }

        #endregion

        #region SinuTest

        /// <summary>
        /// Finds the SinuTest the same way FindChecker finds the checker, with one extra rule: the
        /// scan also skips the checker's current port. It returns the combo index or list position
        /// of the port that answered, or -1. On success it saves the settings and remembers the
        /// port.
        /// </summary>
        private int FindSinuTest()
        {
            int res = 0;
            List<string> names = SDT270Updater.Detection.SDTDevicesDetection.portComDetection.GetListPortComOfSDTDevices();
            bool found = false;
            TextBoxLogger.AppendText(tboxLog, "SinuTest identification", TextBoxLogger.GetLogColor(LogLevel.INFO));

            int comIndex = -1;
            if (portComSinuTestSelected != null && portComSinuTestSelected != string.Empty)
            {
                comIndex = cbSinuTest.FindString(portComSinuTestSelected);
            }

            if (comIndex > -1)
            {
                res = comIndex;
                SafeThread.SetSelectedItem(cbSinuTest, portComSinuTestSelected);

                found = FindSinuTestPortCom(portComSinuTestSelected, true);

                if (found)
                {
                    m_sinutest.p_PortName = portComSinuTestSelected;
                }
            }

            if (!found)
            {
                if (Properties.SelbeNor.Default.Input_SinutestCOMPort_DefaultValue != string.Empty && Properties.SelbeNor.Default.Input_SinutestCOMPort_DefaultValue != portComSinuTestSelected)
                {
                    comIndex = cbSinuTest.FindString(Properties.SelbeNor.Default.Input_SinutestCOMPort_DefaultValue);

                    if (comIndex > -1)
                    {
                        SafeThread.SetSelectedItem(cbSinuTest, Properties.SelbeNor.Default.Input_SinutestCOMPort_DefaultValue);
                        res = comIndex;
                        found = FindSinuTestPortCom(Properties.SelbeNor.Default.Input_SinutestCOMPort_DefaultValue, true);

                        if (found)
                        {
                            m_sinutest.p_PortName = Properties.SelbeNor.Default.Input_SinutestCOMPort_DefaultValue;
                        }
                    }
                }
            }

            if (!found)
            {
                // Same scan as in FindChecker: res advances only on a miss or a skip, so after a
                // hit it still holds the index of the matching port.
                res = 0;
                int count = names.Count;
                while (res < count && !found)
                {
                    if (names[res] != portComSinuTestSelected && names[res] != Properties.SelbeNor.Default.Input_SinutestCOMPort_DefaultValue && names[res] != m_Checker.p_checkerCommunication.PortName)
                    {
                        SafeThread.SetSelectedItem(cbSinuTest, (names[res]));

                        found = FindSinuTestPortCom(names[res], true);
                        if (!found)
                        {
                            res++;
                        }
                        else
                        {
                            m_sinutest.p_PortName = names[res];
                        }
                    }
                    else
                    {
                        res++;
                    }
                }
            }

            if (!found)
            {
                res = -1;
                TextBoxLogger.AppendText(tboxLog, "SinuTest device not found", TextBoxLogger.GetLogColor(LogLevel.ERROR));
                if (portComSinuTestSelected != null && portComSinuTestSelected != string.Empty)
                {
                    SafeThread.SetSelectedItem(cbSinuTest, portComSinuTestSelected);
                }
            }
            else
            {
                sinutestIsDisconnect = false;
                // Saves the application settings when a SinuTest is found.
                Properties.SelbeNor.Default.Save();
                portComSinuTestSelected = SafeThread.GetText(cbSinuTest);
            }

            return res;
        }

        /// <summary>
        /// Tests one port by opening it, checking the port state and reading the device
        /// information. The information read is discarded, because only a read that completes
        /// counts as a hit. The port is closed in every case, so a later caller must reopen it. Any
        /// exception is treated as "not found".
        /// </summary>
        private bool FindSinuTestPortCom(string portname, bool hasRetry = false)
        {
            bool found = false;
            try
            {
                TextBoxLogger.AppendText(tboxLog, "Trying to open " + portname, TextBoxLogger.GetLogColor(LogLevel.INFO));
                // DoEvents lets the form process pending messages, so the log line appears while
                // the blocking probe runs on the UI thread.
                Application.DoEvents();
                if (OpenSinuTestPort(portname))
                {
                    TextBoxLogger.AppendText(tboxLog, "Port " + portname + " opened", TextBoxLogger.GetLogColor(LogLevel.INFO));
                    Application.DoEvents();
                    if (m_sinutest.PortState)
                    {
                        SinuTestDeviceInfo info = new SinuTestDeviceInfo();
                        m_sinutest.ReadDeviceInformation(ref info, true);
                        found = true;
                        TextBoxLogger.AppendText(tboxLog, "SinuTest found", TextBoxLogger.GetLogColor(LogLevel.NOTE));
                        // The calibration test checkbox is enabled as soon as a SinuTest answers.
                        // A failed probe does not disable it again.
                        SafeThread.SetEnability(cbCalibrationTest, true);
                    }
                }
                CloseSinuTestPort();

            }
            catch (Exception)
            {
                CloseSinuTestPort();
            }

            return found;
        }
        #endregion

        #region TopPanel

        /// <summary>
        /// Updates the SinuTest part of the top panel. The equipment number, calibration date and
        /// related labels appear only when the SinuTest is both connected and recognized, and the
        /// "not recognized" label appears whenever recognized is false.
        /// </summary>
        private void ChangeSinutestTopPanelInfo(bool connected, bool recognized = true)
        {
            // The warning icon is updated only while it is visible, so once hidden it stays hidden
            // here until other code shows it again.
            if (pbTopPanelWarningSinuCalib.Visible)
            {
                SafeThread.SetVisibility(pbTopPanelWarningSinuCalib, connected & recognized);
            }
            SafeThread.SetText(labelSinutestConnected, connected ? "connected" : "not connected");
            ChangeStatusPictureBox(connected ? checkStatusImage : uncheckStatusImage, pbTopPanelSinutestStatus);

            SafeThread.SetVisibility(lblTopPanelSinuNotReco, !recognized);
            SafeThread.SetForeColor(lblTopPanelSinuNotReco, TextBoxLogger.GetLogColor(LogLevel.ERROR));

            SafeThread.SetVisibility(lblCalibTillTopPanel, connected & recognized);
            SafeThread.SetVisibility(lblTopPanelEquipNoSinuTest, connected & recognized);
            SafeThread.SetVisibility(txtLblTopPanelSinutestEquNo, connected & recognized);
            SafeThread.SetVisibility(txtLblTopPanelSinutestCalibEndDt, connected & recognized);
        }

        /// <summary>
        /// Updates the device part of the top panel. When no checker is connected, each ternary
        /// gives false and all labels are hidden. When one is connected, the PCB labels follow
        /// m_pcbRegistered and the equipment labels need both m_pcbRegistered and
        /// m_deviceRegistered.
        /// </summary>
        private void ChangeDeviceTopPanelInfo()
        {
            SafeThread.SetText(labelDeviceConnected, m_deviceChecker ? "connected" : "not connected");
            ChangeStatusPictureBox(m_deviceChecker ? checkStatusImage : uncheckStatusImage, pbTopPanelDeviceStatus);

            SafeThread.SetVisibility(txtLblTopPanelPcbNoDevice, m_deviceChecker ? m_pcbRegistered : m_deviceChecker);
            SafeThread.SetVisibility(lblTopPanelPcbNo, m_deviceChecker ? m_pcbRegistered : m_deviceChecker);
            SafeThread.SetVisibility(txtLblTopPanelEquipmentNo, m_deviceChecker ? m_pcbRegistered && m_deviceRegistered : m_deviceChecker);
            SafeThread.SetVisibility(lblTopPanelEquipNo, m_deviceChecker ? m_pcbRegistered && m_deviceRegistered : m_deviceChecker);
        }


        #endregion
    }
}
