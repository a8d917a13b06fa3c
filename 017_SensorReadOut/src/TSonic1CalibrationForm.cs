/*
 * Wires this form to the T-Sonic transmitter object m_TSonic1, switches the connection and
 * calibration controls on and off, keeps user input in the application settings, and fetches PCB
 * and device records from the extranet into the GUI. Init registers the transmitter callbacks,
 * starts with calibration disabled and the tests cleared, then looks up the contact and admin
 * status and shows whether the extranet is reachable. EnableButtonsAndCursor only passes through
 * to EnableButtons while no connect or calibration flag is set. LookupPCBInfo and LookupDeviceInfo
 * both set registration flags on m_TSonic1, fill or clear the extranet fields, and end by calling
 * IsNewPcb or IsNewDevice.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
using System.Threading;
using System.Xml.XPath;
using Microsoft.Win32;
using System.Timers;
using SensorReadOut.TSONIC;
using SensorReadOut.AirTSonicV2.clClasses;
using VELREFEN.BLL.Entities;
using SingletonLogger;
using SharedFormsClasses.Controls;
using SharedFormsClasses;
using WebserviceInterface;
using Infragistics.Win.UltraWinTabControl;
using Error = GARRALIA.SharedClasses.Error;
using GARRALIA.SharedClasses.Helpers;
using SensorReadout.Responses.TranslatorCloudServices;
using System.Security.Cryptography;
using GARRALIAUpdater;
using GARRALIA.SharedClasses.Enums;

namespace SensorReadout
{
    /// <summary>
    /// The calibration form for T-Sonic transmitters
    /// </summary>
    public partial class TSonic1CalibrationForm : Form
    {
        #region Internal Methods

        /// <summary>
        /// Initializes form components
        /// </summary>
        private void Init()
        {
            InitPrinterList();      // Fill out combobox with the available printers

            // Handlers are attached with +=, so each call of Init adds another copy and every
            // response would then reach TSonicResponse once per copy.
            m_TSonic1.FResponseCallback += new SensorReadOut.TSONIC.OnSDTTResponse(TSonicResponse);    // init the response callback
            m_TSonic1.FSendCallback     += new SensorReadOut.TSONIC.OnSDTTResponse(TSonicSend     );    // init the send callback

            // The test LED and log callbacks follow the same += rule as the response and send
            // callbacks above.
            m_TSonic1.FTestLedCallback  += new SensorReadOut.TSONIC.TSonicTestLed(testLED);
            m_TSonic1.FLogCallback      += new SensorReadOut.TSONIC.DelegateDisplayLog(TSonicLog);

            // Calibration controls start disabled. EnableButtons turns them on again only when it
            // is asked to enable and StartBtn.Tag is 1.
            EnableCalibrationGUI(false);                                            // Disable calibartion buttons
            // Clears the test results, sets every ActionState entry to Indeterminate and resets
            // the calibration values, so no result from a previous device is shown.
            ResetTest();                                                            // Clear the Test Sensors checkboxes

            // Set check mark color delegations
            TestLedcheckBox.CheckedChanged += new EventHandler(checkBox_CheckedChanged);

            // Extranet credentials start as empty strings, so nothing counts as logged in until
            // they are filled elsewhere.
            ExtranetHost = ExtranetUtils.GetExtranetHost();

            ExtranetUsername = string.Empty;
            ExtranetPassword = string.Empty;

            // The dealer PO box is filled from the same setting that SaveUserSettings writes back
            // when the box is not empty.
            textBoxOrderDealerPo.Text = Properties.SensorReadOut.Default.Input_DeviceCalibKeyPO;
            txtGARRALIAOrderNo.ResetText();
            // The contact lookup runs before IsGarraliaAdmin, which comes next.
            m_LoggedOnContact = LookupContactInfo();

            IsGarraliaAdmin();

            // Tag holds an int flag. StartBtn.Tag is read in the same way with an (int) cast,
            // which throws InvalidCastException if a Tag holds anything but a boxed int.
            connectToServerBtn.Tag = 1;
            // Reparenting comes before the status image is set, so imageComPCWWWPictureBox already
            // sits on the connection picture when its image changes.
            InitParentImage();
            // The reachability check runs against the extranet base URL. A reachable URL shows
            // checkImage and an unreachable one shows errorImage.
            ChangeStatusPictureBox(SharedMethods.CheckInternetConnection(m_Extranet.GetBaseUrl())
                                ? checkImage
                                : errorImage, imageComPCWWWPictureBox);
        }

        /// <summary>
        /// Places the connection status controls on top of the connection picture
        /// </summary>
        private void InitParentImage()
        {
            // Making each control a child of the picture box makes its Location relative to the
            // picture, and a transparent background then shows the picture rather than the form.
            lnkExtranet.Parent = pictureBoxSensorGARRALIADeviceConnection;
            lblConnectionNavigate.Parent = pictureBoxSensorGARRALIADeviceConnection;
            imageComPCWWWPictureBox.Parent = pictureBoxSensorGARRALIADeviceConnection;
            imageTSonicPictureBox.Parent = pictureBoxSensorGARRALIADeviceConnection;
            imageTProbeConnectionPictureBox.Parent = pictureBoxSensorGARRALIADeviceConnection;
            imageGarralia270ConnectionPictureBox.Parent = pictureBoxSensorGARRALIADeviceConnection;
            comboBoxPrinterConnection.Parent = pictureBoxSensorGARRALIADeviceConnection;
            picLoadingGARRALIA270.Parent = pictureBoxSensorGARRALIADeviceConnection;
            picLoadingTsonic1.Parent = pictureBoxSensorGARRALIADeviceConnection;
            picLoadingTprob.Parent = pictureBoxSensorGARRALIADeviceConnection;
            pbTsonicConnectionInfo.Parent = pictureBoxSensorGARRALIADeviceConnection;
            pbGARRALIA2xxDeviceConnectionInfo.Parent = pictureBoxSensorGARRALIADeviceConnection;
            pbTprobeConnectionInfo.Parent = pictureBoxSensorGARRALIADeviceConnection;
            tbTsonicConnectionInfo.Parent = pictureBoxSensorGARRALIADeviceConnection;
            tbGARRALIA2xxDeviceConnectionInfo.Parent = pictureBoxSensorGARRALIADeviceConnection;
            tbTprobeConnectionInfo.Parent = pictureBoxSensorGARRALIADeviceConnection;
        }

        /// <summary>
        /// Initializes the extranet link URL
        /// </summary>
        private void InitExtranetLinkUrl()
        {
            var uri = m_Extranet.GetBaseUrl();
            uri = uri.TrimEnd('/');             // remove '/' at the end
            uri = uri.Substring(uri.IndexOf("//") + 2);  // remove "http://"
            lnkExtranet.Text = uri;
        }
        
        /// <summary>
        /// Enable the user interface
        /// </summary>
        /// <param name="value">Value which determines if the UI should be enabled or not</param>
        private void EnableButtonsAndCursor(bool value)
        {
            // While a USB, COM port, connect or calibration operation is running, the call returns
            // at once and leaves the controls and the cursor as they are. Otherwise the
            // calibration buttons follow value only when StartBtn.Tag is 1, and disabling always
            // disables them.
            if (onUSBConnect || onPortComConnect || onConnect || calibrationOnProgress) return;

            // Enable main form text boxes, comb boxes and buttons
            EnableButtons(value, value ? (int)StartBtn.Tag == 1 : false);

            // Enabling restores the default cursor and disabling shows the wait cursor, which
            // keeps the cursor in step with the control state.
            SafeThread.SetCursor(this, value ? Cursors.Default : Cursors.WaitCursor);
        }

        /// <summary>
        /// Enable the user interface
        /// </summary>
        /// <param name="status">Value true to enable, false to disable</param>
        /// <param name="testButtonsStatus">Value true to enable, false to disable</param>
        private void EnableButtons(bool status, bool testButtonsStatus)
        {
            // Enable main form text boxes, comb boxes and buttons
            SafeThread.SetEnability(disconnectBtn, status);
            // Connect and disconnect get the same status, so nothing here chooses between them by
            // connection state. Each listed control is set through SafeThread, so this can be
            // called from a non-UI thread.
            SafeThread.SetEnability(connectBtn, status);
            SafeThread.SetEnability(btnScan, status);
            SafeThread.SetEnability(connectToServerBtn, status);
            SafeThread.SetEnability(SaveDeviceBtn, status);
            SafeThread.SetEnability(SavePCBBtn, status);
            SafeThread.SetEnability(lnkExtranetCompanies, status);
            SafeThread.SetEnability(lnkExtranetDevice, status);
            SafeThread.SetEnability(btnRefreshAssignementInfo, status);
            SafeThread.SetEnability(btnRefreshDeviceInfo, status);
            SafeThread.SetEnability(StartBtn, status);
            SafeThread.SetEnability(btnReportPathBrowse, status);
            SafeThread.SetEnability(ForceCalibrateBtn, status);
            SafeThread.SetEnability(UncalibrateBtn, status);
            SafeThread.SetEnability(TestAnotherThingBtn, status);
            SafeThread.SetEnability(TestAnythingBtn, status);
            SafeThread.SetEnability(buttonEquipmentNoMinus, status);
            SafeThread.SetEnability(buttonEquipmentNoPlus, status);
            SafeThread.SetEnability(buttonPcbNoMinus, status);
            SafeThread.SetEnability(buttonPcbNoPlus, status);
            SafeThread.SetEnability(ComPortcomboBox, status);
            SafeThread.SetEnability(checkBoxDocOpen, status);
            SafeThread.SetEnability(checkBoxDocPrint, status);
            SafeThread.SetEnability(comboBoxPrinter, status);
            SafeThread.SetEnability(comboBoxPrinterConnection, status);
            SafeThread.SetEnability(txtReportDir, status);
            SafeThread.SetEnability(lnkExtranet, status);
            SafeThread.SetEnability(writePCBBtn, status);
            SafeThread.SetEnability(writeEqInfoBtn, status);

            // start calibration buttons
            EnableCalibrationGUI(testButtonsStatus);
        }
        
        /// <summary>
        /// Saves worker's preferences so they are pre-filled next time he starts the program
        /// </summary>
        public void SaveUserSettings()
        {
            // The splitter position and both document checkboxes are always saved. Most text
            // fields below are saved only when they are non-empty, so clearing a field keeps the
            // previously saved value.
            Properties.SensorReadOut.Default.Size_Log_TSonic1 = splitContainer1.SplitterDistance;
            Properties.SensorReadOut.Default.TSONIC1_Input_OpenWordDoc = SafeThread.GetChecked(checkBoxDocOpen);
            Properties.SensorReadOut.Default.TSONIC1_Input_PrintWordDocCalib = SafeThread.GetChecked(checkBoxDocPrint);

            // Without a selected printer, the null check skips the ToString call and keeps the
            // stored printer name.
            if (SafeThread.GetSelectedItem(comboBoxPrinter) != null)
                Properties.SensorReadOut.Default.TSONIC1_Input_Printer = SafeThread.GetSelectedItem(comboBoxPrinter).ToString();
            // An empty report directory box leaves the saved report path unchanged.
            if (SafeThread.GetText(txtReportDir) != null && SafeThread.GetText(txtReportDir) != String.Empty)
                Properties.SensorReadOut.Default.TSONIC1_Input_ReportPath = SafeThread.GetText(txtReportDir);

            if (SafeThread.GetText(txtCalibMonths) != null && SafeThread.GetText(txtCalibMonths) != String.Empty)
            {
                // Non-numeric text keeps the earlier value, so Save at the end is still reached.
                int calibMonths;
                if (int.TryParse(SafeThread.GetText(txtCalibMonths), out calibMonths))
                    Properties.SensorReadOut.Default.Input_AdminCalibMonths = calibMonths;
            }

            // txtPoNo is written to two settings: ExtranetPONumber here and TSONIC1_Input_PONO
            // further down.
            if (SafeThread.GetText(txtPoNo) != null && SafeThread.GetText(txtPoNo) != String.Empty)
                Properties.SensorReadOut.Default.ExtranetPONumber = SafeThread.GetText(txtPoNo);

            if (SafeThread.GetText(textBoxOrderDealerPo) != null && SafeThread.GetText(textBoxOrderDealerPo) != String.Empty)
                Properties.SensorReadOut.Default.Input_DeviceCalibKeyPO = SafeThread.GetText(textBoxOrderDealerPo);

            // tmp is a shared out variable that is reused for every numeric field below.
            int tmp;

            // Unlike the calibration months, non-empty text that is not a number stores 0. For
            // example, "12" saves 12 and "x" saves 0.
            if (SafeThread.GetText(txtPCBno) != null && SafeThread.GetText(txtPCBno) != string.Empty)
            {
                // This empty-string test always passes, because the outer condition already made
                // sure the text is non-empty.
                if (SafeThread.GetText(txtPCBno) != string.Empty && int.TryParse(SafeThread.GetText(txtPCBno), out tmp))
                    Properties.SensorReadOut.Default.TSONIC1_Input_pcbNo = tmp;
                else
                    Properties.SensorReadOut.Default.TSONIC1_Input_pcbNo = 0;
            }

            // Batch number follows the same rule: numeric text is stored, other non-empty text
            // stores 0, and empty text keeps the old value.
            if (SafeThread.GetText(txtBatchNo) != null && SafeThread.GetText(txtBatchNo) != string.Empty)
            {
                if (SafeThread.GetText(txtBatchNo) != string.Empty && int.TryParse(SafeThread.GetText(txtBatchNo), out tmp))
                    Properties.SensorReadOut.Default.TSONIC1_Input_batchNo = tmp;
                else
                    Properties.SensorReadOut.Default.TSONIC1_Input_batchNo = 0;
            }

            // Batch month is not range-checked, so "13" is stored as 13.
            if (SafeThread.GetText(txtBatchMonth) != null && SafeThread.GetText(txtBatchMonth) != string.Empty)
            {
                if (SafeThread.GetText(txtBatchMonth) != string.Empty && int.TryParse(SafeThread.GetText(txtBatchMonth), out tmp))
                    Properties.SensorReadOut.Default.TSONIC1_Input_batchMonth = tmp;
                else
                    Properties.SensorReadOut.Default.TSONIC1_Input_batchMonth = 0;
            }


            // Batch year follows the same parse-or-zero rule as the fields above.
            if (SafeThread.GetText(txtBatchYear) != null && SafeThread.GetText(txtBatchYear) != string.Empty)
            {
                if (SafeThread.GetText(txtBatchYear) != string.Empty && int.TryParse(SafeThread.GetText(txtBatchYear), out tmp))
                    Properties.SensorReadOut.Default.TSONIC1_Input_batchYear = tmp;
                else
                    Properties.SensorReadOut.Default.TSONIC1_Input_batchYear = 0;
            }


            // Equipment number follows the same parse-or-zero rule. LoadUserSettings reads it back
            // into m_tmpEqNo.
            if (SafeThread.GetText(txtEqNbr) != null && SafeThread.GetText(txtEqNbr) != string.Empty)
            {
                if (SafeThread.GetText(txtEqNbr) != string.Empty && int.TryParse(SafeThread.GetText(txtEqNbr), out tmp))
                    Properties.SensorReadOut.Default.TSONIC1_Input_eqNo = tmp;
                else
                    Properties.SensorReadOut.Default.TSONIC1_Input_eqNo = 0;
            }


            // The company ID is stored only as an integer, so text such as "x" is saved as 0.
            if (SafeThread.GetText(txtAssignedCompanyID) != null && SafeThread.GetText(txtAssignedCompanyID) != string.Empty)
            {
                if (SafeThread.GetText(txtAssignedCompanyID) != string.Empty && int.TryParse(SafeThread.GetText(txtAssignedCompanyID), out tmp))
                    Properties.SensorReadOut.Default.TSONIC1_Input_companyID = tmp;
                else
                    Properties.SensorReadOut.Default.TSONIC1_Input_companyID = 0;
            }


            // Same text box as the ExtranetPONumber assignment above, so both settings receive the
            // same value.
            if (SafeThread.GetText(txtPoNo) != null && SafeThread.GetText(txtPoNo) != string.Empty)
                Properties.SensorReadOut.Default.TSONIC1_Input_PONO = SafeThread.GetText(txtPoNo);

            // The order number is parsed as an int. A value that is not a number saves 0 rather
            // than the text.
            if (SafeThread.GetText(txtGARRALIAOrderNo) != null && SafeThread.GetText(txtGARRALIAOrderNo) != string.Empty)
            {
                if (SafeThread.GetText(txtGARRALIAOrderNo) != string.Empty && int.TryParse(SafeThread.GetText(txtGARRALIAOrderNo), out tmp))
                    Properties.SensorReadOut.Default.TSONIC1_Input_GARRALIAOrder = tmp;
                else
                    Properties.SensorReadOut.Default.TSONIC1_Input_GARRALIAOrder = 0;
            }

            // The demo flag is saved on every call, even when unchecked.
            Properties.SensorReadOut.Default.TSONIC1_Input_demo = SafeThread.GetChecked(cbDemo);

            // An empty comment is not saved, so clearing a comment box keeps the previous comment
            // in the settings.
            if (SafeThread.GetText(txtDeviceComment) != null && SafeThread.GetText(txtDeviceComment) != string.Empty)
                Properties.SensorReadOut.Default.TSONIC1_Input_deviceComment = SafeThread.GetText(txtDeviceComment);

            if (SafeThread.GetText(txtPcbComment) != null && SafeThread.GetText(txtPcbComment) != string.Empty)
                Properties.SensorReadOut.Default.TSONIC1_Input_pcbComment = SafeThread.GetText(txtPcbComment);

            // The assignments above only change the in-memory settings object, and this Save call
            // writes them to the settings file.
            Properties.SensorReadOut.Default.Save();
        }

        /// <summary>
        /// Loads the worker's preferences set last time he worked with the program
        /// </summary>
        private void LoadUserSettings()
        {
            // Checkboxes and the dealer PO go straight into their controls. The device values
            // further down go into m_tmp fields instead of text boxes.
            SafeThread.SetCheckedValue(checkBoxDocOpen, Properties.SensorReadOut.Default.TSONIC1_Input_OpenWordDoc);
            SafeThread.SetCheckedValue(checkBoxDocPrint, Properties.SensorReadOut.Default.TSONIC1_Input_PrintWordDocCalib);

            // The calibration months value is shown only to admins, so userIsGARRALIAAdmin must be
            // set before this runs.
            if (userIsGARRALIAAdmin)
                SafeThread.SetText(txtCalibMonths, Properties.SensorReadOut.Default.Input_AdminCalibMonths.ToString());

            SafeThread.SetText(textBoxOrderDealerPo, Properties.SensorReadOut.Default.Input_DeviceCalibKeyPO);

            // These m_tmp fields keep the last saved device and PCB input. Nothing here puts them
            // into the text boxes.
            m_tmpEqNo = Properties.SensorReadOut.Default.TSONIC1_Input_eqNo;
            m_tmpPcbNo = Properties.SensorReadOut.Default.TSONIC1_Input_pcbNo;
            m_tmpBatchNo = Properties.SensorReadOut.Default.TSONIC1_Input_batchNo;
            m_tmpBatchMonth = Properties.SensorReadOut.Default.TSONIC1_Input_batchMonth;
            m_tmpBatchYear = Properties.SensorReadOut.Default.TSONIC1_Input_batchYear;
            m_tmpCompanyId = Properties.SensorReadOut.Default.TSONIC1_Input_companyID;
            m_tmpPoNo = Properties.SensorReadOut.Default.TSONIC1_Input_PONO;
            m_tmpGarraliaOrder = Properties.SensorReadOut.Default.TSONIC1_Input_GARRALIAOrder;
            m_tmpDemo = Properties.SensorReadOut.Default.TSONIC1_Input_demo;
            m_tmpDeviceComment = Properties.SensorReadOut.Default.TSONIC1_Input_deviceComment;
            m_tmpPcbComment = Properties.SensorReadOut.Default.TSONIC1_Input_pcbComment;
        }

        private void LookupPCBInfo()
        {
            try
            {
                // The early return sits inside try, so the finally block still calls IsNewPcb when
                // no device is detected or no one is logged in.
                if (!m_TSonic1.Detected || !ExtranetLoggedIn) return;

                // The serial ID is read once, and the same value is used for the lookup and for
                // both log messages.
                var pcbSerialId = _pcbSerialId;
                // On success the GUI fields are filled from FExtranet.Transmitter, and only after
                // that is PCBRegistered set to true.
                if (FExtranet.LookupTransmitterPCBInfo(pcbSerialId))
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Retrieving PCB Serial ID: " + pcbSerialId + " on the Extranet.",
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Information), false, true);
                    PopulateExtranetPCBInfoInGUI();
                    m_TSonic1.PCBRegistered = true;

                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "PCB info retrieved from GARRALIA Extranet",
                                                                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Information), false, true);
                }
                else
                {
                    // A PCB that is not found clears only the PCB fields, and the warning names
                    // both the PCB number and the serial ID.
                    m_TSonic1.PCBRegistered = false;
                    ClearExtranetPcbInfo();
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "PCB with PcbNumber: " + m_TSonic1.PcbNumber + " and SerialId: " + pcbSerialId + " was not found on Extranet ",
                                                                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                }
            }
            catch (ThreadAbortException)
            {
                // On a thread abort all extranet info is cleared, not just the PCB part. The
                // runtime raises ThreadAbortException again after the catch and finally blocks
                // unless the abort is reset, and other exception types are not caught here.
                m_TSonic1.PCBRegistered = false;
                ClearExtranetInfo();
            }
            finally
            {
                // IsNewPcb runs on every path, including the early return and the abort.
                IsNewPcb();
            }

        }

        private void PopulateExtranetPCBInfoInGUI()
        {
            SafeThread.SetText(txtLblExtraSerialId, _pcbSerialId);
            // A zero value is shown as "-". For example, p_PcbNr 0 shows "-" and 17 shows "17".
            // The batch and issue fields below follow the same rule.
            SafeThread.SetText(txtLblExtraPcbNo, (FExtranet.Transmitter.p_PcbNr == 0) ? "-" : FExtranet.Transmitter.p_PcbNr.ToString());
            SafeThread.SetText(txtLblExtraBatchNo, (FExtranet.Transmitter.p_BatchNr == 0) ? "-" : FExtranet.Transmitter.p_BatchNr.ToString());
            SafeThread.SetText(txtLblExtraBatchMonth, (FExtranet.Transmitter.p_BatchMonth == 0) ? "-" : FExtranet.Transmitter.p_BatchMonth.ToString());
            SafeThread.SetText(txtLblExtraBatchYear, (FExtranet.Transmitter.p_BatchYear == 0) ? "-" : FExtranet.Transmitter.p_BatchYear.ToString());
            SafeThread.SetText(txtLblExtraIssue, (FExtranet.Transmitter.p_PcbIssue == 0) ? "-" : FExtranet.Transmitter.p_PcbIssue.ToString());
            SafeThread.SetText(txtLblExtraPcbComment, FExtranet.Transmitter.p_PcbComment);

            // The extranet PCB comment also replaces the editable PCB comment box, overwriting
            // what the user typed or what was loaded.
            SafeThread.SetText(txtPcbComment, FExtranet.Transmitter.p_PcbComment);
        }

        private void LookupDeviceInfo()
        {
            // Unlike LookupPCBInfo, the check sits outside try, so IsNewDevice runs only when a
            // device is detected and someone is logged in.
            if (m_TSonic1.Detected && ExtranetLoggedIn)
            {
                try
                {
                    // The lookup uses both the PCB serial ID and the equipment number, cast to
                    // int.
                    if (FExtranet.LookupTransmitterInfo(_pcbSerialId, (int)m_TSonic1.EquipmentNumber))
                    {
                        m_TSonic1.DeviceRegistered = true;
                        // m_devInfoExtranet must be set before PopulateExtranetDeviceInfoInGUI,
                        // because that method reads every value from it.
                        m_devInfoExtranet = FExtranet.Transmitter;
                        PopulateExtranetDeviceInfoInGUI();

                        DeviceInfoActions(true);
                        // Assignment info is shown only when a company ID is set. A company ID of
                        // 0 disables the assignment actions.
                        if (m_devInfoExtranet.p_ExtranetAssignedCompanyId != 0)
                        {
                            AssignementsInfoActions(true);
                            ShowAssignementInfo();
                        }
                        else
                        {
                            AssignementsInfoActions(false);
                        }
                    }
                    else
                    {
                        // A device that is not found clears the device fields and turns off every
                        // link action before the warning is logged.
                        m_TSonic1.DeviceRegistered = false;
                        ClearExtranetDeviceInfo();
                        AllLinkActions(false);
                        SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, "Device with EquipmentNumber: " + m_TSonic1.EquipmentNumber + " and SerialId: " + _pcbSerialId +
                                                                                                        " was not found on Extranet ",
                                                                                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                    }
                }
                catch (ThreadAbortException tae)
                {
                    // On a thread abort the device is marked unregistered and the links are
                    // disabled, but the device fields are not cleared here.
                    m_TSonic1.DeviceRegistered = false;
                    AllLinkActions(false);
                    SingletonLogger.Logger.TextBoxLogger.AppendText(logTextBox, false, tae.Message,
                                                                                       SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                }
                finally
                {
                    IsNewDevice();
                }
            }
        }

        private void PopulateExtranetDeviceInfoInGUI()
        {
            // Here a zero value becomes an empty string, while the PCB fields show "-" for zero.
            SafeThread.SetText(txtAssignedCompanyID, m_devInfoExtranet.p_ExtranetAssignedCompanyId == 0 ? string.Empty : m_devInfoExtranet.p_ExtranetAssignedCompanyId.ToString());
            SafeThread.SetText(txtPoNo, m_devInfoExtranet.p_PoNo);
            SafeThread.SetText(txtGARRALIAOrderNo, m_devInfoExtranet.p_GARRALIAPoNo == 0 ? string.Empty : m_devInfoExtranet.p_GARRALIAPoNo.ToString());
            SafeThread.SetText(txtDeviceComment, m_devInfoExtranet.p_EquipmentComment);
            SafeThread.SetCheckedValue(cbDemo, m_devInfoExtranet.p_Demo);

            // The equipment number label is left empty when p_EquipmentNr is 0.
            SafeThread.SetText(txtLblExtraEqNo, m_devInfoExtranet.p_EquipmentNr == 0 ? string.Empty : m_devInfoExtranet.p_EquipmentNr.ToString());
            SafeThread.SetText(txtLblExtraDeviceType, m_devInfoExtranet.p_DeviceType.ToString());
            // The read-only labels copy from the edit boxes filled just above, so those boxes must
            // be set first.
            SafeThread.SetText(txtLblExtraCompanyID, txtAssignedCompanyID.Text);
            // An empty PO number shows "-" in the label. The order number label below uses the
            // same rule.
            SafeThread.SetText(txtLblExtraPoNo, (SafeThread.GetText(txtPoNo) == String.Empty ? "-" : txtPoNo.Text));
            SafeThread.SetText(txtLblExtraGARRALIAOrder, (SafeThread.GetText(txtGARRALIAOrderNo) == String.Empty ? "-" : txtGARRALIAOrderNo.Text));
            SafeThread.SetCheckedValue(cbExtraDemo, m_devInfoExtranet.p_Demo);
            SafeThread.SetText(txtLblExtraDeviceComment, txtDeviceComment.Text);

            // The lifetime warranty status is passed on for display.
            DetermineLifetimeWarrantyStatus(m_devInfoExtranet.p_LifeTimeWarrantyStatus);

            // CheckCalibrationDate gets the due date and the calibrated label. A true result shows
            // the checked image and false shows the unchecked one.
            if (FormsMethods.CheckCalibrationDate(m_devInfoExtranet.p_CalibrationDueDate, new TextBox[] { txtLblExtraCalibrated }))
                ChangeStatusPictureBox(checkStatusImage, picBoxTransmitterCalibratedStatusValue);
            else
                ChangeStatusPictureBox(uncheckStatusImage, picBoxTransmitterCalibratedStatusValue);
        }

        private void ResetTest()
        {
            // The LED and button test controls go back to normal colors and empty texts, and the
            // LED checkbox is unchecked.
            SetBackColor(TestLedBtn, ColorState.Normal);
            SetBackColor(TestBtnBtn, ColorState.Normal);
            SafeThread.SetCheckedValue(TestLedcheckBox, false);
            SafeThread.SetForeColor(TestLedcheckBox, SystemColors.ControlText);
            SafeThread.SetForeColor(TestButtonCounterLbl, SystemColors.ControlText);
            SafeThread.SetText(TestButtonCounterLbl, string.Empty);
            SafeThread.SetForeColor(TestBtnLbl, SystemColors.ControlText);
            SafeThread.SetText(TestBtnLbl, string.Empty);

            // The all-levels button returns to normal, and the low and high level buttons become
            // transparent.
            SetBackColor(StartAllLevelBtn, ColorState.Normal);
            SetBackColor(StartLowLevelBtn, ColorState.Transparent);
            SetBackColor(StartHighLevelBtn, ColorState.Transparent);

            // The loop runs to ActionState.Length, so it resets every entry whatever the array
            // size.
            for (var i = 0; i < ActionState.Length; ++i)
            {
                ActionState[i] = CheckState.Indeterminate;
            }

            // The calibration values are reset last, after all test indicators are cleared.
            ResetCalibrationValue();
        }

        #endregion
    }
}
