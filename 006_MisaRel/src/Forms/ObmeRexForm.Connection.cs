/*
 * Manages the links between the PC, an SDT2xx/SDT270 device and a Sinutest instrument, and shows
 * their state on the form. TryToConnectToSDT270 pings the device's IP address, then asks
 * m_sdt270_calib to set up the connection and fill m_sdt270devInfo.
 * ConnectionBetweenSDT270AndSinutest checks the Sinutest calibration date, stops the SDT270 app,
 * opens the Sinutest connection, probes the red and black channels chosen in advActForm and turns
 * the results into cable-error pictures and log lines. The disconnect methods ignore errors from
 * closing and reset the UI and status flags only when disconnectDevice is true. Every control
 * update goes through SafeThread helpers.
 */
using SDT.SharedClasses;
using SDT.SharedClasses.Enums;
using MisaRel.Communication.SDT270;
using SharedFormsClasses.Controls;
using SDT;
using SDT.SharedClasses.Helpers;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading;
using System.Windows.Forms;
using FileVersionInfo = System.Diagnostics.FileVersionInfo;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;
using LogLevel = GARRALIA.SharedClasses.Enums.LogLevel;

namespace MisaRel.Forms
{
    public partial class ObmeRexForm : Form
    {
        #region Fields

        private string m_sdt270_ipaddress;
        private bool m_formIsClosed;
        /// <summary>
        /// Cleared by DisconnectChannelConnection. ConnectionBetweenSDT270AndSinutest and
        /// SetChannelStatus have parameters with the same names, so inside them redOk and blackOk
        /// mean the parameters, not these fields.
        /// </summary>
        private bool blackOk = false;
        private bool redOk = false;
        /// <summary>
        /// Every shown path only sets this to false: CloseConnections(true) and both disconnect
        /// methods when disconnectDevice is true.
        /// </summary>
        private bool SDT270ConnectedToSinutest = false;
        private AdvancedActionForm advActForm;
        /// <summary>
        /// All device calls go through this object. Both disconnect methods do nothing at all, not
        /// even the UI reset, while it is null.
        /// </summary>
        private MisaRel.Communication.GARRALIA270.ObmeRex m_sdt270_calib;
        private SDTDeviceInfo m_sdt270devInfo;
        /// <summary>
        /// statusSDT270 and statusSinutest are cleared on device disconnect. statusNetwork is set
        /// when ConnectionBetweenSDT270AndSinutest receives wwwOk as true.
        /// </summary>
        private bool statusSDT270;
        private bool statusNetwork;
        private bool statusSinutest;
        /// <summary>
        /// Set from the device's equipment number after a successful connect, and reset by
        /// DisconnectSDT270.
        /// </summary>
        private string sdt2xxDeviceName;

        private Image imageStatusUncheck;
        private Image imageConnectionError;
        private Image imageConnectionCheck;

        private Label lblSinuTestCalibTopPanel;
        private TextBox SinutestCalibEndDtTopPanel;

        private Label lblSinuTestEqNrTopPanel;
        private TextBox SinuTestEqNrTopPanel;

        private Label SDT2xxStatusConnectionLbl;
        private PictureBox pbTopPanelSdt270Status;

        private Label lblSDT270PcbNrTopPanel;
        private TextBox SDT270PcbNrLblTopPanel;

        private Label lblSDT270NrTopPanel;
        private TextBox SDT270EqNrLblTopPanel;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlEquipmentInfo;
        private PictureBox picConnSinuPc;
        private PictureBox picConnSdtPc;
        private PictureBox picConnSinuSdt;
        private PictureBox picConnErrorRedCable;
        private PictureBox picConnErrorBlackCable;
        private PictureBox picConnErrorCablesSwitched;
        private RichTextBox txtLogBox;

        private TextBox sinuTestBlackChannelLbl;
        private TextBox sinuTestRedChannelLbl;
        private TextBox tbExtraFirmware;
        private TextBox tbExtraFPGA;
        private TextBox tbExtraKernel;
        private TextBox tbExtraSerialId;
        private TextBox tbExtraPcbComment;
        private TextBox tbExtraBatchMonth;
        private TextBox tbExtraBatchNo;
        private TextBox tbExtraBatchYear;
        private TextBox tbExtraIssue;
        private CheckBox cbExtraDemo;
        private TextBox tbExtraDeviceComment;
        private TextBox tbExtraCalibrated;
        private TextBox tbExtraDeviceType;
        private TextBox tbExtraSDTOrder;
        private TextBox tbExtraPoNo;
        private TextBox tbExtraAssignedCompanyID;
        private TextBox tbExtraEqNo;
        private MaskedTextBox tbPcbNr;
        private TextBox tbBatchNo;
        private TextBox tbSerialId;
        private MaskedTextBox tbBatchMonth;
        private TextBox tbPcbIssue;
        private MaskedTextBox tbBatchYear;
        private TextBox tbPcbComment;
        private TextBox tbFirmware;
        private TextBox tbFPGA;
        private TextBox tbKernel;
        private TextBox tbUboot;
        private CheckBox cbDemo;
        private TextBox tbDeviceComment;
        private TextBox tbDeviceCalibrated;
        private MaskedTextBox tbSDTOrderNo;
        private MaskedTextBox tbAssignedCompanyID;
        private TextBox tbPOno;
        private MaskedTextBox tbEqNr;
        private Label labelSinutestConnected;
        private PictureBox pbTopPanelSinutestStatus;
        private TextBox tbExtraUboot;
        private PictureBox picTopPanelSinutestCalibrationStatus;
        private TextBox tbLemoConnectionInfo;
        private PictureBox pbLemoConnectionInfo;
        private PictureBox pbSdt2xxConnectionInfo;
        private PictureBox pbSinuTestConnectionInfo;
        private ComboBox combo_SerialPorts;
        private TextBox txt_IPAddress;
        /// <summary>
        /// Set to false when the Sinutest calibration has expired, just before that error is
        /// thrown.
        /// </summary>
        private bool m_LoopConnTest;
        /// <summary>
        /// ConnectionBetweenSDT270AndSinutest uses its CalibratedTill, CalibratedOn and DeviceNo
        /// for the calibration check and the error text.
        /// </summary>
        private GARRALIA.SharedClasses.MeasuringDevice m_SinutestDevice = new GARRALIA.SharedClasses.MeasuringDevice();

        #endregion Fields

        #region Helpers

        /// <summary>
        /// Results flow back through the ref parameters. hasErrors becomes true on any failure,
        /// redOk and blackOk report each channel, and tmpExMsg gathers the channel error texts. If
        /// hasErrors is already true on entry, the method only marks the Sinutest–SDT link as
        /// failed and returns, with no probe and no app restart.
        /// </summary>
        private void ConnectionBetweenSDT270AndSinutest(ref bool hasErrors, ref bool wwwOk, ref string tmpExMsg, ref bool redOk, ref bool blackOk, ref bool _restartSDT270App)
        {
            if (hasErrors)
            {
                ChangeStatusImage(imageConnectionError, picConnSinuSdt);
                return;
            }

            bool sdt270AppStarted = false;
            try
            {
                // The calibration check runs only when wwwOk is true. An expired Sinutest throws
                // before StopSDT270App, so no channel is probed. The restart after the catch block
                // still runs when _restartSDT270App is true.
                if (wwwOk)
                {
                    statusNetwork = true;

                    if (DateTime.Now > m_SinutestDevice.CalibratedTill)
                    {
                        m_LoopConnTest = false;
                        throw new Exception(string.Format("Sinutest (eq. no. {0}) was calibrated too long ago (calibration was valid from {1} to {2}).", m_SinutestDevice.DeviceNo, m_SinutestDevice.CalibratedOn.ToString("yyyy-MM-dd"), m_SinutestDevice.CalibratedTill.ToString("yyyy-MM-dd")));
                    }
                }


                // The app is stopped before the Sinutest connection is opened and the channels
                // probed. Only _restartSDT270App decides whether it is started again.
                StopSDT270App();
                m_sdt270_calib.OpenSinuTestConnection();


                // Channel 3 is red. An unchecked channel counts as OK, so it never blocks the
                // overall result.
                if (advActForm.chkBoxStepsChannel3.Checked)
                {
                    try
                    {
                        SafeThread.SetText(tbLemoConnectionInfo, "Connection to the red lemo");
                        // A failed probe shows up as an exception. It is caught per channel, so a
                        // red failure still lets the black channel be probed.
                        m_sdt270_calib.CheckIfSinuTestConnected(3, false);
                        redOk = true;
                        SafeThread.SetForeColor(advActForm.chkBoxStepsChannel3, TextBoxLogger.GetLogColor(LogLevel.NoEvent));
                        SafeThread.SetFont(advActForm.chkBoxStepsChannel3, GetLabelFont(LogLevel.NoEvent));
                    }
                    catch (Exception ex)
                    {
                        // The reason is appended, not assigned, so when both channels fail
                        // tmpExMsg holds both texts in red-then-black order, after whatever it
                        // held on entry.
                        tmpExMsg += "Red channel connection error! (" + ex.Message + ") ";
                        TextBoxLogger.AppendText(txtLogBox, "No sensor detected at channel 3 (red). The device does not support this channel OR there is a connection problem (please check the cable connections) The application will continue, but this channel will not be tested/calibrated!", TextBoxLogger.GetLogColor(LogLevel.Warn), false, true);
                        SafeThread.SetForeColor(advActForm.chkBoxStepsChannel3, TextBoxLogger.GetLogColor(LogLevel.Fatal));
                        SafeThread.SetFont(advActForm.chkBoxStepsChannel3, GetLabelFont(LogLevel.Fatal));
                    }
                }
                else
                {
                    redOk = true;
                }
                // Channel 2 is black. It is handled like channel 3, except that the status text is
                // set before the try block.
                if (advActForm.chkBoxStepsChannel2.Checked)
                {
                    SafeThread.SetText(tbLemoConnectionInfo, "Connection to the black lemo");
                    try
                    {
                        m_sdt270_calib.CheckIfSinuTestConnected(2, false);
                        blackOk = true;
                        SafeThread.SetForeColor(advActForm.chkBoxStepsChannel2, TextBoxLogger.GetLogColor(LogLevel.NoEvent));
                        SafeThread.SetFont(advActForm.chkBoxStepsChannel2, GetLabelFont(LogLevel.NoEvent));
                    }
                    catch (Exception ex)
                    {
                        tmpExMsg += "Black channel connection error! (" + ex.Message + ") ";
                        TextBoxLogger.AppendText(txtLogBox, "No sensor detected at channel 2 (black). The device does not support this channel OR there is a connection problem (please check the cable connections) The application will continue, but this channel will not be tested/calibrated!", TextBoxLogger.GetLogColor(LogLevel.Warn), false, true);
                        SafeThread.SetForeColor(advActForm.chkBoxStepsChannel2, TextBoxLogger.GetLogColor(LogLevel.Fatal));
                        SafeThread.SetFont(advActForm.chkBoxStepsChannel2, GetLabelFont(LogLevel.Fatal));
                    }
                }
                else
                {
                    blackOk = true;
                }

                // If this start runs, the start after the catch block is skipped, so
                // StartSDT270App is called only once.
                if (_restartSDT270App)
                {
                    StartSDT270App();
                    sdt270AppStarted = true;
                }

                // Both OK gives the check image, and all three error pictures are hidden. If
                // exactly one failed, the "switched" picture is hidden and the failing cable's
                // picture is shown; the other cable picture is left as it was. If both failed, no
                // picture changes here.
                if (redOk && blackOk)
                {
                    ChangeStatusImage(imageConnectionCheck, picConnSinuSdt);
                    SafeThread.SetVisibility(picConnErrorRedCable, false);
                    SafeThread.SetVisibility(picConnErrorBlackCable, false);
                    SafeThread.SetVisibility(picConnErrorCablesSwitched, false);
                }
                else
                {
                    if (redOk ^ blackOk)
                    {
                        SafeThread.SetVisibility(picConnErrorCablesSwitched, false);
                        if (!redOk)
                        {
                            SafeThread.SetVisibility(picConnErrorRedCable, true);
                        }
                        else
                        {
                            SafeThread.SetVisibility(picConnErrorBlackCable, true);
                        }
                    }
                    // Thrown whenever either channel failed. For example, red OK and black failing
                    // shows the black-cable picture, and the catch block then logs "Black channel
                    // connection error! (...)" and sets hasErrors.
                    throw new Exception(tmpExMsg);
                }
            }
            catch (Exception ex)
            {
                hasErrors = true;

                ChangeStatusImage(imageConnectionError, picConnSinuSdt);

                // When the message contains this phrase, for example inside a probe's exception
                // text gathered in tmpExMsg, the single-cable pictures are hidden in favour of the
                // switched one. A short fixed line is then logged instead of the full message.
                if (ex.Message.IndexOf("Cables seem to be switched!") > -1)
                {                  
                    SafeThread.SetVisibility(picConnErrorCablesSwitched, true);
                    SafeThread.SetVisibility(picConnErrorRedCable, false);
                    SafeThread.SetVisibility(picConnErrorBlackCable, false);
                    TextBoxLogger.AppendText(txtLogBox, "Cables seem to be switched!", TextBoxLogger.GetLogColor(LogLevel.Fatal), false, true);
                }
                else
                {
                     TextBoxLogger.AppendText(txtLogBox, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Fatal), false, true);
                }
            }
            // This runs after the catch block, so the SDT270 application is restarted even when
            // the check failed, unless it was already started inside the try block.
            if (_restartSDT270App && !sdt270AppStarted)
            {
                StartSDT270App();
            }
        }

        /// <summary>
        /// The parameters shadow the fields of the same names. Each channel label shows OK in green
        /// or NOK in red, and the Sinutest–SDT link image is a check only when both channels are
        /// OK.
        /// </summary>
        private void SetChannelStatus(bool redOk, bool blackOk)
        {
            SafeThread.SetText(sinuTestBlackChannelLbl, blackOk ? "OK" : "NOK");
            SafeThread.SetForeColor(sinuTestBlackChannelLbl, blackOk ? Color.Green : Color.Red);

            SafeThread.SetText(sinuTestRedChannelLbl, redOk ? "OK" : "NOK");
            SafeThread.SetForeColor(sinuTestRedChannelLbl, redOk ? Color.Green : Color.Red);

            ChangeStatusImage(redOk && blackOk ? imageConnectionCheck : imageConnectionError, picConnSinuSdt);
        }

        #endregion Helpers

        #region TryToConnect_Methods

        /// <summary>
        /// Returns true only when the ping succeeds and SetupSDT270Connection leaves
        /// m_sdt270devInfo non-null. If the ping fails, no setup is tried.
        /// </summary>
        private bool TryToConnectToSDT270()
        {
            bool res = false;
            PingReply tmpSdtPing = General.Ping(m_sdt270_ipaddress);
            if (tmpSdtPing.Status != IPStatus.Success)
            {
                TextBoxLogger.AppendText(txtLogBox, "SDT device could not be contacted. Is it powered on and connected to the computer?", TextBoxLogger.GetLogColor(LogLevel.Fatal), false, true);
            }
            else
            {
                try
                {
                    // m_sdt270devInfo is filled by reference. A null result without an exception
                    // means the device answered the connection but gave no information.
                    m_sdt270_calib.SetupSDT270Connection(ref m_sdt270devInfo);
                    if (m_sdt270devInfo != null)
                    {
                        res = true;
                        // The display name is derived from the equipment number that the device
                        // itself reported.
                        sdt2xxDeviceName = SharedMethods.GetSDT2xxDeviceName(m_sdt270devInfo.p_EquipmentNr.ToString(), false);
                    }
                    else
                    {
                        TextBoxLogger.AppendText(txtLogBox, "USB connection to the SDT2xx device looks OK, but it is not responding! You could try to restart the SDT2xx device.", TextBoxLogger.GetLogColor(LogLevel.Fatal), false, true);
                    }
                }
                catch (IOException)
                {
                    // DisconnectSDT270 is called here without disconnectDevice, so it only closes
                    // the connection and leaves the flags and the disconnect UI untouched. The
                    // IOException case logs the message without the exception text.
                    DisconnectSDT270();
                    ChangeTopPanelConnectedStatus();
                    SafeThread.SetTabVisibility(ultraTabPageControlEquipmentInfo, false);
                    TextBoxLogger.AppendText(txtLogBox, "USB connection to the SDT2xx device looks OK, but it is not responding! You could try to restart the SDT2xx device.", TextBoxLogger.GetLogColor(LogLevel.Fatal), false, true);
                }
                catch (Exception e)
                {
                    TextBoxLogger.AppendText(txtLogBox, "USB connection to the SDT2xx device looks OK, but it is not responding! You could try to restart the SDT2xx device. (error=" + e.Message + ")", TextBoxLogger.GetLogColor(LogLevel.Fatal), false, true);
                    DisconnectSDT270();
                    ChangeTopPanelConnectedStatus();
                    SafeThread.SetTabVisibility(ultraTabPageControlEquipmentInfo, false);
                }
            }
            // Runs for every failure, including exceptions already handled above. On those paths
            // the tab is hidden and the top panel updated a second time. ActivateTxtEquipmentNo is
            // run through SafeThread.InvokeMethod, which also receives m_formIsClosed.
            if (!res)
            {
                SafeThread.SetTabVisibility(ultraTabPageControlEquipmentInfo, false);
                SafeThread.InvokeMethod(this, new ThreadStart(ActivateTxtEquipmentNo), m_formIsClosed);
                ChangeTopPanelConnectedStatus();
            }
            
            return res;
        }
        #endregion TryToConnect_Methods

        #region Connection_Methods
        /// <summary>
        /// Resets only the display: the info fields are cleared, the status images reset, and the
        /// cable-error pictures and top-panel labels hidden. No connection is closed and no status
        /// flag changes.
        /// </summary>
        public void ResetConnectionStatus()
        {
            ClearDeviceInfo();
            ClearPcbInfo();
            ClearExtranetDeviceInfo();
            // This runs after ClearPcbInfo, so tbPcbNr ends up showing "-" rather than empty,
            // because ClearExtranetPcbInfo also writes to it.
            ClearExtranetPcbInfo();
            ClearAssignmentInfo();
            ChangeStatusImage(imageStatusUncheck, pbTopPanelSinutestStatus);
            ChangeStatusImage(imageStatusUncheck, pbTopPanelSdt270Status);
            ChangeStatusImage(imageConnectionError, picConnSdtPc);
            ChangeStatusImage(imageConnectionError, picConnSinuPc);
            ChangeStatusImage(imageConnectionError, picConnSinuSdt);

            SafeThread.SetVisibility(picConnErrorCablesSwitched, false);
            SafeThread.SetVisibility(picConnErrorBlackCable, false);
            SafeThread.SetVisibility(picConnErrorRedCable, false);
            SafeThread.SetVisibility(lblSDT270NrTopPanel, false);
            SafeThread.SetVisibility(SDT270EqNrLblTopPanel, false);
            SafeThread.SetVisibility(lblSDT270PcbNrTopPanel, false);
            SafeThread.SetVisibility(SDT270PcbNrLblTopPanel, false);
            SafeThread.SetVisibility(lblSinuTestCalibTopPanel, false);
            SafeThread.SetVisibility(SinutestCalibEndDtTopPanel, false);
            SafeThread.SetVisibility(lblSinuTestEqNrTopPanel, false);
            SafeThread.SetVisibility(SinuTestEqNrTopPanel, false);
            SafeThread.SetVisibility(picTopPanelSinutestCalibrationStatus, false);
            SafeThread.InvokeMethod(this, new ThreadStart(Refresh), false);
        }
         /// <summary>
         /// The top-panel labels get "-" as a placeholder, while the device detail fields are
         /// emptied and the demo box is unchecked.
         /// </summary>
         public void ClearDeviceInfo()
        {
            SafeThread.SetText(SDT270EqNrLblTopPanel, "-");
            SafeThread.SetText(SDT270PcbNrLblTopPanel, "-");

            SafeThread.SetText(tbEqNr, string.Empty);
            SafeThread.SetText(tbAssignedCompanyID, string.Empty);
            SafeThread.SetText(tbPOno, string.Empty);
            SafeThread.SetText(tbSDTOrderNo, string.Empty);
            SafeThread.SetText(tbDeviceCalibrated, string.Empty);
            SafeThread.SetText(tbDeviceComment, string.Empty);
            SafeThread.SetText(tbFirmware, string.Empty);
            SafeThread.SetText(tbKernel, string.Empty);
            SafeThread.SetText(tbFPGA, string.Empty);
            SafeThread.SetText(tbUboot, string.Empty);
            SafeThread.SetCheckedValue(cbDemo, false);
        }

        private void ClearPcbInfo()
        {
            SafeThread.SetText(tbSerialId, string.Empty);
            SafeThread.SetText(tbPcbNr, string.Empty);
            SafeThread.SetText(tbPcbIssue, string.Empty);
            SafeThread.SetText(tbBatchNo, string.Empty);
            SafeThread.SetText(tbBatchMonth, string.Empty);
            SafeThread.SetText(tbBatchYear, string.Empty);
            SafeThread.SetText(tbPcbComment, string.Empty);

        }

        /// <summary>
        /// Uses "-" placeholders, except that the comment box is emptied. tbPcbNr is written here
        /// as well as in ClearPcbInfo.
        /// </summary>
        private void ClearExtranetPcbInfo()
        {
            SafeThread.SetText(tbExtraSerialId, "-");
            SafeThread.SetText(tbPcbNr, "-");
            SafeThread.SetText(tbExtraIssue, "-");
            SafeThread.SetText(tbExtraBatchNo, "-");
            SafeThread.SetText(tbExtraBatchMonth, "-");
            SafeThread.SetText(tbExtraBatchYear, "-");
            SafeThread.SetText(tbExtraPcbComment, string.Empty);
        }

        /// <summary>
        /// Same convention as the PCB fields: "-" for values, empty for the comment, demo
        /// unchecked.
        /// </summary>
        private void ClearExtranetDeviceInfo()
        {
            SafeThread.SetText(tbExtraEqNo, "-");
            SafeThread.SetText(tbExtraDeviceType, "-");
            SafeThread.SetText(tbExtraAssignedCompanyID, "-");
            SafeThread.SetText(tbExtraPoNo, "-");
            SafeThread.SetText(tbExtraSDTOrder, "-");
            SafeThread.SetCheckedValue(cbExtraDemo, false);
            SafeThread.SetText(tbExtraCalibrated, "-");
            SafeThread.SetText(tbExtraDeviceComment, string.Empty);
            SafeThread.SetText(tbExtraFirmware, "-");
            SafeThread.SetText(tbExtraKernel, "-");
            SafeThread.SetText(tbExtraFPGA, "-");
            SafeThread.SetText(tbExtraUboot, "-");
        }

        /// <summary>
        /// The SDT2xx link is closed before the Sinutest link. With disconnectDevice false only the
        /// links are closed; with true, both disconnect methods also reset their UI, and the tab
        /// status is updated.
        /// </summary>
        public void CloseConnections(bool disconnectDevice = false)
        {
            DisconnectSDT270(disconnectDevice);
            DisconnectSinutest(disconnectDevice);
            if (disconnectDevice)
            {
                SetTabStatus();
                SDT270ConnectedToSinutest = false;
            }
        }

        /// <summary>
        /// Close errors are swallowed, and the UI reset sits in finally, so a failed close still
        /// leaves the form showing the device as disconnected.
        /// </summary>
        public void DisconnectSDT270(bool disconnectDevice = false)
        {
            if (m_sdt270_calib != null)
            {
                try
                {
                    m_sdt270_calib.CloseSDT270Connection();
                }
                catch (Exception)
                { }
                finally
                {
                    if (disconnectDevice)
                    {                        
                        // The IP address becomes editable again so that a new address can be
                        // entered for the next connect.
                        SafeThread.SetReadOnly(txt_IPAddress, false);
                        ManageConnectionInfo(pbSdt2xxConnectionInfo, false);
                        ManageConnectionInfo(pbLemoConnectionInfo, false);
                        DisconnectChannelConnection();
                        // The generic name is used only for the log line. It is then replaced by
                        // the name GetSDT2xxDeviceName gives for an empty equipment number, which
                        // the status label shows.
                        sdt2xxDeviceName = "SDT2xx";
                        TextBoxLogger.AppendText(txtLogBox, sdt2xxDeviceName + " disconnected", TextBoxLogger.GetLogColor(LogLevel.Warn), false, true);
                        statusSDT270 = false;
                        SDT270ConnectedToSinutest = false;
                        ChangeTopPanelConnectedStatus();
                        sdt2xxDeviceName = SharedMethods.GetSDT2xxDeviceName(string.Empty, false);
                        SafeThread.SetText(SDT2xxStatusConnectionLbl,sdt2xxDeviceName + " not connected");
                        ChangeStatusImage(imageStatusUncheck, pbTopPanelSdt270Status);
                        ChangeStatusImage(imageConnectionError, picConnSinuSdt);
                        ChangeStatusImage(imageConnectionError, picConnSdtPc);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors DisconnectSDT270: close errors are ignored, and the UI and flags are reset only
        /// when disconnectDevice is true. It re-enables the serial-port selection.
        /// </summary>
        public void DisconnectSinutest(bool disconnectDevice = false)
        {
            if (m_sdt270_calib != null)
            {
                try
                {
                    m_sdt270_calib.CloseSinuTestConnection();
                }
                catch (Exception)
                { }
                finally
                {
                    if (disconnectDevice)
                    {
                        ManageConnectionInfo(pbSinuTestConnectionInfo, false);
                        DisconnectChannelConnection();

                        statusSinutest = false;
                        TextBoxLogger.AppendText(txtLogBox, "Sinutest disconnected", TextBoxLogger.GetLogColor(LogLevel.Warn), false, true);

                        SafeThread.SetEnability(combo_SerialPorts, true);
                        SafeThread.SetText(labelSinutestConnected, "not connected");

                        ChangeTopPanelConnectedStatus();
                        ChangeStatusImage(imageConnectionError, picConnSinuSdt);
                        ChangeStatusImage(imageConnectionError, picConnSinuPc);
                        SDT270ConnectedToSinutest = false;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the channel fields, not any caller's ref arguments, and passes false for the lemo
        /// indicator. CloseConnections(true) runs it twice, once from each disconnect method.
        /// </summary>
        private void DisconnectChannelConnection()
        {
            redOk = false;
            blackOk = false;
            ManageConnectionInfo(pbLemoConnectionInfo, false);
        }

        #endregion Connection_Methods
    }
}
