/*
 * Clears and refills the form's sensor, extranet and report fields, moves user settings between
 * the settings store and the controls, fills the device and printer lists, and scans serial ports
 * for a CONMONSense. Scan asks GARRALIADevicesDetection for candidate ports, lists them in
 * cbPortCom, and calls FindCONMONSense. FindCONMONSense tries the last working port, then the
 * saved default port, then the remaining ports. Each try goes through DetectCONMONSense, which
 * opens the port, reads the device, forces vibration mode, runs the lookup and closes the port
 * again. Scan state is shared through waitScanProcess, find, portComSelected, firstConnection and
 * currentComPort.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DEV540_Sensor_Readout;
using FSM.DotNetSSH;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.Devices;
using OphirHID;
using Service;
using SharedFormsClasses;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Forms.Cameras;
using SharedFormsClasses.Forms.Dialogs;
using SharedFormsClasses.Reports;
using SingletonLogger;
using WebserviceInterface;
using Infragistics.Win.UltraWinTabControl;
using SharedFormsClasses.Forms;
using LiveCam.Forms;
using BaslerSensor.Core.Logic;
using SensorReadout.Utility.Grid;
using SensorReadout.Utility.Webservice;
using System.Collections.Concurrent;
using GARRALIA540.BaslerSensor.Core.Sensor;
using IDSSensor.Core.Logic;
using IDSSensor.Core.Sensor;
using GARRALIA540.IDSSensor.Core.Logic;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Serial;
using SharedFormsClasses.Sensor;
using GARRALIA.GARRALIA540;
using ThorlabsSensor.Core.Logic;
using GARRALIA.SharedClasses.Extranet;
using GARRALIA.SharedClasses.Enums;
using GARRALIA540.Compax3S63V2;
using GARRALIA270Updater;
using GARRALIA270Updater.Detection;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

using static GARRALIA.SharedClasses.Extranet.RegistrationStatus;

namespace SensorReadout.CONMONSense
{
    public partial class CONMONSenseForm : Form
    {
        private void ClearSensorInfo()
        {
            // The two top summary boxes show "-" as a placeholder, while the detail boxes below
            // are emptied completely.
            tbTopPcbNo.SafeSetTextValue("-");
            tbTopEqNo.SafeSetTextValue("-");
            tbPcbSerialId.SafeSetTextValue(string.Empty);
            tbPcbNo.SafeSetTextValue(string.Empty);
            tbIssue.SafeSetTextValue(string.Empty);
            tbBatchNo.SafeSetTextValue(string.Empty);
            tbBatchMonth.SafeSetTextValue(string.Empty);
            tbBatchYear.SafeSetTextValue(string.Empty);
            tbEqNo.SafeSetTextValue(string.Empty);
            tbSensorType.SafeSetTextValue(string.Empty);
            tbSensorCalibDate.SafeSetTextValue(string.Empty);
            tbSensorVerifDate.SafeSetTextValue(string.Empty);
            tbAssignedCompanyID.SafeSetTextValue(string.Empty);
            tbDealerPoNo.SafeSetTextValue(string.Empty);
            tbGARRALIAOrderNo.SafeSetTextValue(string.Empty);
            tbFirmware.SafeSetTextValue(string.Empty);
            labelSensorInfoText.SafeSetTextValue(string.Empty);
            labelAssignInfo.SafeSetTextValue(string.Empty);
            labelDealerPoNoInfo.SafeSetTextValue(string.Empty);
            labelGARRALIAPoInfo.SafeSetTextValue(string.Empty);
            labelDemoInfo.SafeSetTextValue(string.Empty);
            labelSensorCommentInfo.SafeSetTextValue(string.Empty);
            labelPcbCommentInfo.SafeSetTextValue(string.Empty);
        }
        private void ClearExtranetInfo()
        {
            // Resets the sensor fields, the assignment fields and the status icons, which are the
            // three extranet areas.
            ClearExtranetSensorInfo();
            ClearExtranetAssignmentInfo();
            ClearExtranetStatusInfo();
        }
        private void ClearExtranetSensorInfo()
        {
            // Extranet fields use "-" to show that no data is present, unlike the local fields,
            // which are blanked; only the two comment boxes are emptied.
            tbExtranetPcbSerialId.SafeSetTextValue("-");
            tbExtranetPcbNo.SafeSetTextValue("-");
            tbExtranetIssue.SafeSetTextValue("-");
            tbExtranetBatchNo.SafeSetTextValue("-");
            tbExtranetBatchMonth.SafeSetTextValue("-");
            tbExtranetBatchYear.SafeSetTextValue("-");
            tbExtranetEqNo.SafeSetTextValue("-");
            tbExtranetSensorType.SafeSetTextValue("-");
            tbExtranetSensorCalibDate.SafeSetTextValue("-");
            tbExtranetSensorVerifDate.SafeSetTextValue("-");
            // Resets the two date boxes to black so that any color given to an earlier sensor's
            // dates does not carry over.
            tbExtranetSensorCalibDate.SafeSetForeColor(Color.Black);
            tbExtranetSensorVerifDate.SafeSetForeColor(Color.Black);
            tbExtranetAssignedCompanyID.SafeSetTextValue("-");
            tbExtranetDealerPoNo.SafeSetTextValue("-");
            tbExtranetGARRALIAOrderNo.SafeSetTextValue("-");
            tbExtranetFirmware.SafeSetTextValue("-");
            tbExtranetSensorComment.SafeSetTextValue(string.Empty);
            tbExtranetPcbComment.SafeSetTextValue(string.Empty);
            ShowLinkExtranetSensorInfo(false);
        }
        private void ClearExtranetAssignmentInfo()
        {

            // Every assignment field is reset to the "-" placeholder, including the company
            // address and email lines.
            txtLblAssignedToTitle.SafeSetTextValue("-");
            txtLblCompanyAddressLine1.SafeSetTextValue("-");
            txtLblCompanyAddressLine2.SafeSetTextValue("-");
            txtLblCompanyZip.SafeSetTextValue("-");
            txtLblCompanyCity.SafeSetTextValue("-");
            txtLblCompanyRegion.SafeSetTextValue("-");
            txtLblCompanyCountry.SafeSetTextValue("-");
            txtLblCompanyAdminEmail.SafeSetTextValue("-");
            txtLblContactEmail.SafeSetTextValue("-");
            AssignementInfoActions(false);

        }
        private void ClearExtranetStatusInfo()
        {
            // Each status picture returns to the question-mark image, which marks the status as
            // unknown until a lookup sets it again.
            picBoxPcbRegisteredStausValue.SafeSetImage(SensorReadout.Properties.Resources.status_question);
            picBoxSensorRegisteredStatusValue.SafeSetImage(SensorReadout.Properties.Resources.status_question);
            picBoxSensorCalibStatusValue.SafeSetImage(SensorReadout.Properties.Resources.status_question);
            picBoxSensorVerifStatusValue.SafeSetImage(SensorReadout.Properties.Resources.status_question);
            picBoxSensorLTWStatusValue.SafeSetImage(SensorReadout.Properties.Resources.status_question);
        }

        /// <summary>
        /// Change the item selected in the combo box for microphone
        /// </summary>
        private void ChangeSelectedItemInComboBox()
        {
            // The settings key depends on the device type: DAQ35 reads the saved DAQ equipment
            // number and every other type reads the microphone one.
            string tmpCombox = string.Empty;
            if (measuringDeviceType == MeasuringDeviceType.DAQ35)
                tmpCombox = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_Daq_EqNo.ToString();
            else
                tmpCombox = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_Micro_EqNo.ToString();
            // An empty or "0" setting counts as no selection and skips the search. FindString
            // returns the first item whose text starts with the value, ignoring case, or -1. For
            // example, a saved "12" would select an item "123" if that item comes first.
            int index = tmpCombox != string.Empty && tmpCombox != "0" ? cbMicrophoneDAQEqNo.FindString(tmpCombox) : -1;
            if (index >= 0)
            {
                cbMicrophoneDAQEqNo.SafeSetSelectedIndex(index);
                // The due date comes from the selected MeasuringDevice's CalibratedTill and is
                // shown in yyyy-MM-dd form.
                if (cbMicrophoneDAQEqNo.SafeGetSelectedItem() is MeasuringDevice item)
                {
                    tbMicrophoneCalibDueDate.SafeSetTextValue(item.CalibratedTill.ToString("yyyy-MM-dd"));
                }
            }
            else
            {
                // When nothing matches, the selection and the due date are both cleared so an
                // earlier device's date is not left on screen.
                cbMicrophoneDAQEqNo.SafeSetSelectedIndex(-1);
                tbMicrophoneCalibDueDate.SafeSetTextValue(string.Empty);
            }
        }


        private void LoadUserSettings()
        {
            // The combo boxes must already be filled by InitMultimerList and
            // InitMeasuringDeviceList. Otherwise every FindString below returns -1 and both
            // selections are cleared.
            ReportDir = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_ReportPath;
            checkBoxDocOpen.SafeSetCheckedvalue(SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_OpenWordDoc);
            checkBoxDocPrint.SafeSetCheckedvalue(SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_PrintWordDoc);
            // The extra verification line is shown when any verification device is saved: a
            // multimeter number above 0, or a non-empty microphone or DAQ number. The group box
            // then grows from 198 to 239 pixels high, keeping its width of 765.
            bool showExtraVerificationInformation = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_Multimeter_EqNo > 0 ||
                SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_Micro_EqNo != string.Empty ||
                SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_Daq_EqNo != string.Empty;
            separatorLineVerification.SafeSetVisibility(showExtraVerificationInformation);
            lblVerifValuesUsed.SafeSetVisibility(showExtraVerificationInformation);
            gbReportOptions.SafeSetSize(showExtraVerificationInformation ? new System.Drawing.Size(765, 239) : new System.Drawing.Size(765, 198));

            // The saved multimeter number is an int, so it is turned into text and prefix-matched
            // against the list in the same way as the microphone number.
            var tmp = cbMultimeterEqNo.FindString(SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_Multimeter_EqNo.ToString());
            if (tmp >= 0)
            {
                cbMultimeterEqNo.SafeSetSelectedIndex(tmp);
                if (cbMultimeterEqNo.SafeGetSelectedItem() is MeasuringDevice item)
                {
                    tbMultimeterCalibDueDate.SafeSetTextValue(item.CalibratedTill.ToString("yyyy-MM-dd"));
                }
            }
            else
            {
                cbMultimeterEqNo.SafeSetSelectedIndex(-1);
                tbMultimeterCalibDueDate.SafeSetTextValue(string.Empty);
            }


            // Picks the microphone or DAQ entry for the current measuringDeviceType from the saved
            // settings.
            ChangeSelectedItemInComboBox();
            // The remaining saved entries go into the m_tmp fields instead of the text boxes, so
            // this method does not change what those boxes show.
            m_tmpInputEqNo = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_EqNo;
            m_tmpInputAssignCompanyId = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_AssignedCompanyID;
            m_tmpInputGARRALIAOrderNo = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_GARRALIAOrderNo;
            m_tmpInputPOno = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_POno.ToString();
            m_tmpCheckBoxDemo = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_CheckBox_Demo;
            m_tmpInputSensorComment = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_SensorComment;

            m_tmpInputBatchNo = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_PcbBatchNo;
            m_tmpInputBatchMonth = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_PcbBatchMonth;
            m_tmpInputBatchYear = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_PcbBatchYear;
            m_tmpInputPcbComment = SensorReadout.Properties.SensorReadOut.Default.CONMONSense_Input_PcbComment;
        }

        private void SaveUserSettings()
        {
            // splitter settings for data grid
            Properties.SensorReadOut.Default.Size_Log_CONMONSENSE = splitContainer1.SplitterDistance;

            // set default Comport
            if (cbPortCom.SafeGetSelectedIndex() > -1)
                Properties.SensorReadOut.Default.CONMONSense_Input_COMPort_DefaultValue = cbPortCom.SafeGetItemFromIndex(cbPortCom.SafeGetSelectedIndex()).ToString();

            // printer/report settings
            Properties.SensorReadOut.Default.CONMONSense_Input_OpenWordDoc = checkBoxDocOpen.SafeGetChecked();
            // Both report checkboxes are stored as they are; the selected COM port is saved only
            // when one is selected.
            Properties.SensorReadOut.Default.CONMONSense_Input_PrintWordDoc = checkBoxDocPrint.SafeGetChecked();

            // The printer is stored only when one is selected; otherwise the previously saved
            // printer stays.
            if (comboBoxPrinter.SafeGetSelectedItem() != null)
                Properties.SensorReadOut.Default.CONMONSense_Input_Printer = comboBoxPrinter.SafeGetSelectedItem().ToString();

            Properties.SensorReadOut.Default.CONMONSense_Input_ReportPath = tbReportDir.SafeGetText();


            // Numeric fields are parsed, and empty or non-numeric text falls back to a default.
            // For example, "abc" in tbEqNo stores 0.
            if (tbEqNo.SafeGetText() != string.Empty && int.TryParse(tbEqNo.SafeGetText(), out int val))
                Properties.SensorReadOut.Default.CONMONSense_Input_EqNo = val;
            else
                Properties.SensorReadOut.Default.CONMONSense_Input_EqNo = 0;


            // The assigned company falls back to 1, not 0 like the other numeric fields.
            if (tbAssignedCompanyID.SafeGetText() != string.Empty && int.TryParse(tbAssignedCompanyID.SafeGetText(), out val))
                Properties.SensorReadOut.Default.CONMONSense_Input_AssignedCompanyID = val;
            else
                Properties.SensorReadOut.Default.CONMONSense_Input_AssignedCompanyID = 1;


            if (tbGARRALIAOrderNo.SafeGetText() != string.Empty && int.TryParse(tbGARRALIAOrderNo.SafeGetText(), out val))
                Properties.SensorReadOut.Default.CONMONSense_Input_GARRALIAOrderNo = val;
            else
                Properties.SensorReadOut.Default.CONMONSense_Input_GARRALIAOrderNo = 0;

            // The dealer PO number is stored as raw text without parsing, so any input is kept.
            Properties.SensorReadOut.Default.CONMONSense_Input_POno = tbDealerPoNo.SafeGetText();
            Properties.SensorReadOut.Default.CONMONSense_CheckBox_Demo = cbDemo.SafeGetChecked();
            Properties.SensorReadOut.Default.CONMONSense_Input_SensorComment = tbSensorComment.SafeGetText();

            // The PCB batch number, month and year each fall back to 0 when their text does not
            // parse as an int.
            if (tbBatchNo.SafeGetText() != string.Empty && int.TryParse(tbBatchNo.SafeGetText(), out val))
                Properties.SensorReadOut.Default.CONMONSense_Input_PcbBatchNo = val;
            else
                Properties.SensorReadOut.Default.CONMONSense_Input_PcbBatchNo = 0;


            if (tbBatchMonth.SafeGetText() != string.Empty && int.TryParse(tbBatchMonth.SafeGetText(), out val))
                Properties.SensorReadOut.Default.CONMONSense_Input_PcbBatchMonth = val;
            else
                Properties.SensorReadOut.Default.CONMONSense_Input_PcbBatchMonth = 0;


            if (tbBatchYear.SafeGetText() != string.Empty && int.TryParse(tbBatchYear.SafeGetText(), out val))
                Properties.SensorReadOut.Default.CONMONSense_Input_PcbBatchYear = val;
            else
                Properties.SensorReadOut.Default.CONMONSense_Input_PcbBatchYear = 0;


            Properties.SensorReadOut.Default.CONMONSense_Input_PcbComment = tbPcbComment.SafeGetText();


            // The multimeter setting is overwritten only when a selected item's text parses as an
            // int. With no selection, or text that is not a number, the old saved value stays.
            if (cbMultimeterEqNo.SafeGetSelectedItem() != null && cbMultimeterEqNo.SafeGetSelectedItem().ToString() != string.Empty && int.TryParse(cbMultimeterEqNo.SafeGetSelectedItem().ToString(), out val))
            {
                Properties.SensorReadOut.Default.CONMONSense_Input_Multimeter_EqNo = val;
            }

            // The key is chosen by measuringDeviceType, mirroring ChangeSelectedItemInComboBox.
            // With no selection, neither key is changed.
            if (cbMicrophoneDAQEqNo.SafeGetSelectedItem() != null && cbMicrophoneDAQEqNo.SafeGetSelectedItem().ToString() != string.Empty)
            {
                var tmpEqNo = cbMicrophoneDAQEqNo.SafeGetSelectedItem().ToString();
                if (measuringDeviceType == MeasuringDeviceType.DAQ35)
                    Properties.SensorReadOut.Default.CONMONSense_Input_Daq_EqNo = tmpEqNo;
                else
                    Properties.SensorReadOut.Default.CONMONSense_Input_Micro_EqNo = tmpEqNo;
            }

            // The device type is stored so that the next load reads the microphone or DAQ key that
            // matches it.
            Properties.SensorReadOut.Default.CONMONSense_MEASURING_DEVICE_TYPE = measuringDeviceType;

            // Save writes every value above to the settings store; without it the changes would
            // last only for this session.
            Properties.SensorReadOut.Default.Save();
        }

        private void InitMultimerList()
        {
            // Each returned object is cast to MeasuringDevice, so an entry of another type would
            // throw InvalidCastException. The list is not cleared first, so a second call adds
            // duplicates.
            ExtranetResponse response = m_extranet.GetMultimeters();
            for (int i = 0; i < response.objects.Count; i++)
            {
                MeasuringDevice objects = (MeasuringDevice)response.objects[i];
                cbMultimeterEqNo.SafeAddItem(objects);
            }
        }
        private void InitMeasuringDeviceList()
        {
            // The list is cleared first, so reloading for another measuringDeviceType replaces the
            // entries instead of adding to them.
            cbMicrophoneDAQEqNo.SafeClearItems();
            ExtranetResponse response = m_extranet.GetMeasuringDevices(measuringDeviceType);
            for (int i = 0; i < response.objects.Count; i++)
            {
                MeasuringDevice objects = (MeasuringDevice)response.objects[i];
                cbMicrophoneDAQEqNo.SafeAddItem(objects);
            }
        }
        private void InitPrinterList()
        {
            string tmpPrinter = string.Empty;
            // Text is set to every printer in turn, so after the loop the box shows the last
            // installed printer unless the saved printer is found. This method uses the controls
            // directly rather than the Safe calls, so it has to run on the UI thread.
            foreach (string DefaultPrinterText in PrinterSettings.InstalledPrinters)
            {
                comboBoxPrinter.Items.Add(DefaultPrinterText);
                comboBoxPrinter.Text = DefaultPrinterText;
                if (DefaultPrinterText == Properties.SensorReadOut.Default.CONMONSense_Input_Printer)
                {
                    tmpPrinter = DefaultPrinterText;
                }
            }

            // If the saved printer is installed, it replaces the last printer as the shown choice.
            if (tmpPrinter != string.Empty)
            {
                comboBoxPrinter.Text = tmpPrinter;
            }
            // With no printers installed, the print checkbox is disabled and a warning is logged.
            if (comboBoxPrinter.Items.Count <= 0)
            {
                checkBoxDocPrint.Enabled = false;
                TextBoxLogger.AppendText(richTextBoxLog, "No printer found. Printing will not be possible.", TextBoxLogger.GetLogColor(LogLevel.WARNING));
            }

        }

        /// <summary>
        /// Success means the device's OpenPort returned the NO_ERROR code. Only then is
        /// currentComPort set, so it keeps the last port that opened.
        /// </summary>
        private bool OpenPort(string portName)
        {
            var portOpen = false;
            try
            {
                if (m_conmonsense.OpenPort(portName) == (int)ERROR_CODE.NO_ERROR)
                {
                    portOpen = true;
                    currentComPort = portName;
                }
            }
            catch (Exception)
            {
                // Any exception from opening the port is swallowed and reported as a failed open,
                // so a scan can go on to the next port.
                portOpen = false;
            }
            return portOpen;
        }

        private void ClosePort()
        {
            m_conmonsense.ClosePort();
        }
        private void Scan()
        {
            // The waiting flag is set and the panels are disabled for the whole scan. DoEvents
            // lets the form repaint before the blocking serial work starts.
            waitScanProcess = true;
            tableLayoutPanelCONMONSenseInfo.SafeSetVisibility(true);
            EnablePanels(false);

            Application.DoEvents();
            // The registration flags are reset so that results from an earlier device do not carry
            // into this scan.
            m_pcbRegistered = false;
            m_deviceRegistered = false;
            int tmpIndex;

            // Passing false stops PopulatePortCom from selecting the first port, which leaves the
            // choice to FindCONMONSense.
            List<string> portsview = GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices();
            PopulatePortCom(portsview, false);

            if (cbPortCom.SafeGetItems().Count > 0)
            {
                tmpIndex = FindCONMONSense(portsview);
                // On -1, FindCONMONSense has already put the earlier portComSelected back as the
                // selection, so nothing more is changed here.
                if (tmpIndex != -1)
                {
                    cbPortCom.SafeSetSelectedIndex(tmpIndex);
                }
                // waitScanProcess is cleared here only when ports exist. When no port is listed,
                // the flag stays true and buttons and panels are re-enabled instead.
                waitScanProcess = false;

            }
            else
            {
                TextBoxLogger.AppendText(richTextBoxLog, false, "No serial port was found", TextBoxLogger.GetLogColor(LogLevel.WARNING));
                EnableButtons(true);
                EnablePanels(true);
            }


            // Clears a leftover microphone due date when no microphone or DAQ is selected.
            if (tbMicrophoneCalibDueDate.SafeGetText() != null && tbMicrophoneCalibDueDate.SafeGetText() != string.Empty && cbMicrophoneDAQEqNo.SafeGetSelectedIndex() == -1)
                tbMicrophoneCalibDueDate.SafeSetTextValue(string.Empty);
        }


        private void PopulatePortCom(List<string> portNames, bool setSelectedportCom = true)
        {
            // The clear runs through SafeInvoke so it happens on the control's thread, like the
            // other Safe calls.
            cbPortCom.SafeInvoke(cbPortCom.Items.Clear);
            foreach (var s in portNames)
            {
                cbPortCom.SafeAddItem(s);
            }
            // The first port is selected only when the list has items and the caller asked for it;
            // the box is enabled only when it has items.
            if (cbPortCom.SafeGetItems().Count > 0 & setSelectedportCom)
            {
                cbPortCom.SafeSetSelectedIndex(0);
            }
            cbPortCom.SafeSetEnability(cbPortCom.SafeGetItems().Count > 0);
        }

        private int FindCONMONSense(List<string> names)
        {
            // find is a shared field, so it starts false and ends holding the result of this
            // search.
            find = false;

            int counter = 0;
            TextBoxLogger.AppendText(richTextBoxLog, false, "CONMONSense identification", TextBoxLogger.GetLogColor(LogLevel.INFO));
            int index = -1;
            // On the first scan portComSelected is null, so the first stage is skipped. FindString
            // is a prefix match, so "COM1" can hit "COM10" first, although the port is then
            // selected by its exact text.
            if (portComSelected != null)
            {
                index = cbPortCom.FindString(portComSelected);
            }
            if (index > -1)
            {
                cbPortCom.SafeSetSelectedItem(portComSelected);
                // In the first two stages counter is the index in cbPortCom. That index matches
                // names because PopulatePortCom added the ports in the same order.
                counter = index;
                find = DetectCONMONSense(portComSelected);
            }
            if (find == false)
            {
                // The saved default port is tried only when it is set and differs from the port
                // just tried.
                if (Properties.SensorReadOut.Default.CONMONSense_Input_COMPort_DefaultValue != string.Empty && Properties.SensorReadOut.Default.CONMONSense_Input_COMPort_DefaultValue != portComSelected)
                {
                    index = cbPortCom.FindString(Properties.SensorReadOut.Default.CONMONSense_Input_COMPort_DefaultValue);
                    if (index > -1)
                    {
                        cbPortCom.SafeSetSelectedItem(Properties.SensorReadOut.Default.CONMONSense_Input_COMPort_DefaultValue);
                        counter = index;
                        find = DetectCONMONSense(Properties.SensorReadOut.Default.CONMONSense_Input_COMPort_DefaultValue);
                    }
                }
            }

            if (find == false)
            {
                // The last stage walks names in order and skips both ports already tried. Example:
                // names COM3, COM4, COM5 with default COM4 and none selected. COM3 fails and
                // counter becomes 1; COM4 is skipped and counter becomes 2; if COM5 succeeds, the
                // method returns 2.
                counter = 0;
                int max = names.Count;
                while ((counter < max) && (find == false))
                {
                    if (names[counter] != Properties.SensorReadOut.Default.CONMONSense_Input_COMPort_DefaultValue && names[counter] != portComSelected)
                    {
                        cbPortCom.SafeSetSelectedItem(names[counter]);
                        find = DetectCONMONSense(names[counter]);
                        if (find == false)
                        {
                            counter++;
                        }
                    }
                    else
                    {
                        counter++;
                    }
                }
            }

            if (find == false)
            {
                // On failure the result is -1, the top panel is re-enabled, and the earlier
                // selection is put back.
                counter = -1;
                TextBoxLogger.AppendText(richTextBoxLog, false, "CONMONSense not found", TextBoxLogger.GetLogColor(LogLevel.WARNING));
                if (!ultraPanelTop.SafeGetEnability())
                {
                    ultraPanelTop.SafeSetEnability(true);
                }
                cbPortCom.SafeSetSelectedItem(portComSelected);
            }
            else
            {
                // After a success the port text is remembered in portComSelected, so the next scan
                // tries it first.
                firstConnection = false;
                portComSelected = cbPortCom.SafeGetText();

            }
            // The tab control is reset with the search result, whether the device was found or
            // not.
            ResetTabControl(find);
            return counter;
        }

        private bool DetectCONMONSense(string portName)
        {

            // Returns true only once ReadCONMONSense has succeeded on this port.
            bool cansenseFound = false;
            TextBoxLogger.AppendText(richTextBoxLog, false, "Trying to open " + portName, TextBoxLogger.GetLogColor(LogLevel.INFO));

            Application.DoEvents();
            if (OpenPort(portName))
            {

                if (!cansenseFound)
                {
                    TextBoxLogger.AppendText(richTextBoxLog, false, $"Port {portName} opened", TextBoxLogger.GetLogColor(LogLevel.INFO));
                    Application.DoEvents();

                    try
                    {
                        // A true read confirms a CONMONSense on the port and marks the device as
                        // connected again.
                        if (m_conmonsense.ReadCONMONSense())
                        {
                            cansenseFound = true;
                            commonSenseIsDisconnect = false;

                            waitScanProcess = false;
                            TextBoxLogger.AppendText(richTextBoxLog, false, "CONMONSense found", TextBoxLogger.GetLogColor(LogLevel.SUCCESS));

                            // Vibration mode is written and read back up to three times, with 500
                            // ms between write and read. For example, a correct read on the second
                            // try leaves tryCount at 1 and stops the loop. These waits and the 1 s
                            // pause after them block the calling thread.
                            int tryCount = 3;
                            int tmpMode = 0;
                            do
                            {
                                m_conmonsense.WriteMode((int)MODE.VIBRATION);
                                Thread.Sleep(500);
                                tmpMode = m_conmonsense.ReadMode();
                                tryCount--;
                            } while (tmpMode != (int)MODE.VIBRATION && tryCount != 0);
                            Thread.Sleep(1000);

                            // cansenseFound is already true at this point. A failed mode change is
                            // therefore logged as a warning, the lookup is skipped, and the method
                            // still returns true.
                            if (tmpMode != (int)MODE.VIBRATION)
                                throw new Exception("Cannot read the mode");

                            LookupAndUpdateCONMONSense();
                        }
                    }
                    catch (Exception ex) // Error reading CONMONSense
                    {
                        TextBoxLogger.AppendText(richTextBoxLog, false, $"Error occured : {ex.Message}", TextBoxLogger.GetLogColor(LogLevel.WARNING));
                    }
                    finally
                    {
                        // The port is closed after every attempt that opened it, whatever the
                        // outcome, so a detection never leaves it open.
                        ClosePort();
                    }
                }
            }
            return cansenseFound;
        }
    }
}
