/*
 * Handles the serial-port connection side of the calibration form for two pieces of hardware, the
 * checker device and the SinuTest, and saves and restores the form's inputs between sessions.
 * Connect starts Scan on a worker thread. Scan loads settings, finds the checker, connects the
 * SinuTest and picks the start tab, then closes both ports in its finally block. The plug and
 * unplug handlers and Disconnect change the same shared flags (m_deviceChecker, m_deviceSinutest,
 * sinutestGARRALIADeviceConnected, waitScan, waitConnection) and the status pictures. Most control
 * updates go through the SafeThread helpers because much of this runs off the UI thread.
 */
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using GARRALIA.SharedClasses.Common;
using GARRALIA.SharedClasses.Helpers;
using SelbeNor.Checker.Inputs.PCBInfo;
using SelbeNor.Class;
using SelbeNor.Extranet;
using SelbeNor.Report;
using SelbeNor.Services;
using SelbeNor.Services.Connection.OpcServer;
using SelbeNor.Views;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface.Web_References.GARRALIAElectronicWS;
using GARRALIA.SharedClasses.Model.Checker.Persistence;
using SelbeNor.Forms;
using GARRALIA.SharedClasses.Views;

namespace SelbeNor
{
    public partial class CheckerCalibrationForm : Form
    {
        #region Public Methods

        /// <summary>
        /// Clear device and report information
        /// </summary>
        private void ClearAllDeviceInfo()
        {
            // Both catches swallow every exception, including a control disposed while the form
            // closes. Callers such as Disconnect can therefore go on to their next steps even if
            // clearing fails.
            try
            {
                // Once the form is closed its controls are not touched, so nothing is cleared.
                if (!formIsClosed)
                {
                    ClearPcbInfo();
                    ClearDeviceInfo();
                }
            }
            catch (ObjectDisposedException /*exception*/)
            {
            }
            catch (Exception /*exception*/)
            {
            }
        }

        /// <summary>
        /// clear the PCB info
        /// </summary>
        private void ClearPcbInfo()
        {
            // Controls yields only the direct children of the group box, so text boxes inside
            // nested containers are not cleared. MaskedTextBox does not derive from TextBox, so it
            // needs its own branch.
            foreach (Control ctrl in gbInitPcbInfo.Controls)
            {
                if (ctrl is TextBox)
                {
                    SharedFormsClasses.Controls.SafeThread.SetText(ctrl as TextBox, string.Empty);

                }
                else if (ctrl is MaskedTextBox)
                {
                    SharedFormsClasses.Controls.SafeThread.SetText(ctrl as MaskedTextBox, string.Empty);
                }
            }
        }

        /// <summary>
        /// clear the device and report info
        /// </summary>
        private void ClearDeviceInfo()
        {
            // Same sweep as ClearPcbInfo, but this group also unchecks its check boxes.
            foreach (Control ctrl in gbInitDeviceInfo.Controls)
            {
                if (ctrl is TextBox)
                {
                    SharedFormsClasses.Controls.SafeThread.SetText(ctrl as TextBox, string.Empty);

                }
                else if (ctrl is MaskedTextBox)
                {
                    SharedFormsClasses.Controls.SafeThread.SetText(ctrl as MaskedTextBox, string.Empty);

                }
                else if (ctrl is CheckBox)
                {
                    SharedFormsClasses.Controls.SafeThread.SetCheckedValue(ctrl as CheckBox, false);
                }
            }
            // The "-" placeholder contains a dash, so SetTxtLblEquipmentNo would show it in the
            // verbose color.
            SharedFormsClasses.Controls.SafeThread.SetText(txtLblTopPanelEquipmentNo, "-");
            SharedFormsClasses.Controls.SafeThread.SetText(txtLblTopPanelPcbNoDevice, "-");
        }

        /// <summary>
        /// Set the text label EquipmentInfo and change the font color
        /// </summary>
        /// <param name="_eqNo">eq no</param>
        private void SetTxtLblEquipmentNo(string _eqNo)
        {
            // The dash test runs first, so any value with a dash, such as "-" or "-1", gets the
            // verbose color here before the next test is reached.
            if (_eqNo.Contains("-"))
            {
                SharedFormsClasses.Controls.SafeThread.SetForeColor(txtLblTopPanelEquipmentNo, SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Verbose));
            }
            else if (_eqNo == "549999999" || _eqNo == "0" || _eqNo == "-1")
            {
                // These exact strings are shown in the warning color. Any other value without a
                // dash falls through to the verbose color.
                SharedFormsClasses.Controls.SafeThread.SetForeColor(txtLblTopPanelEquipmentNo, SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Warning));
            }
            else
            {
                SharedFormsClasses.Controls.SafeThread.SetForeColor(txtLblTopPanelEquipmentNo, SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Verbose));
            }
            // The color is set before the text, so the new number appears already in its final
            // color.
            SharedFormsClasses.Controls.SafeThread.SetText(txtLblTopPanelEquipmentNo, _eqNo);
        }

        /// <summary>
        /// Manage if elements of device informations are visible or not
        /// </summary>
        /// <param name="visible">visible</param>
        private void DeviceInfoActions(bool visible)
        {
            // Toggles only the two device links. AssignementInfoActions toggles these same two
            // plus the refresh buttons and the company link.
            SharedFormsClasses.Controls.SafeThread.SetVisibility(lnkExtranetDevice, visible);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(icoLnkExtranetAssignedTo, visible);
        }

        /// <summary>
        /// Manage if elements of assignment informations are visible or not
        /// </summary>
        /// <param name="visible">visible</param>
        private void AssignementInfoActions(bool visible)
        {
            SharedFormsClasses.Controls.SafeThread.SetVisibility(btnRefreshDeviceInfo, visible);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(btnRefreshAssignementInfo, visible);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(lblArrowExtranet, visible);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(lnkExtranetCompanies, visible);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(lnkExtranetDevice, visible);
            SharedFormsClasses.Controls.SafeThread.SetVisibility(icoLnkExtranetAssignedTo, visible);
        }

        /// <summary>
        /// Load user settings
        /// </summary>
        private void LoadUserSettings()
        {
            // Values go straight into visible controls, or into the m_tmp fields for use
            // elsewhere. Scan calls this at the start of every scan, so fields are reset to the
            // last saved values each time.
            ReportDir = SelbeNor.Properties.SelbeNor.Default.Input_ReportPath;
            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(checkBoxDocOpen, SelbeNor.Properties.SelbeNor.Default.Input_OpenWordDoc);
            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(checkBoxDocPrint, SelbeNor.Properties.SelbeNor.Default.Input_PrintWordDocCalib);
            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(cbUpdate, SelbeNor.Properties.SelbeNor.Default.Input_cbUpdate);
            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(cbForceUpdate, SelbeNor.Properties.SelbeNor.Default.Input_cbForceUpdate);
            SharedFormsClasses.Controls.SafeThread.SetCheckedValue(cbCalibrationTest, SelbeNor.Properties.SelbeNor.Default.Input_cbCalibrationTest);

            // tbOrderDealerPo is set again from Input_DeviceCalibKeyPO at the end of this method,
            // so that later value is what stays in the box.
            SharedFormsClasses.Controls.SafeThread.SetText(tbOrderDealerPo, SelbeNor.Properties.SelbeNor.Default.Input_PONoActions);
            SharedFormsClasses.Controls.SafeThread.SetText(tbOrderComment, SelbeNor.Properties.SelbeNor.Default.Input_ActionsComments);


            // These stored inputs are only cached in fields here, not written into their text
            // boxes.
            m_tmpInputEqNo = SelbeNor.Properties.SelbeNor.Default.Input_EquipmentNumber;
            m_tmpInputDeviceComment = SelbeNor.Properties.SelbeNor.Default.Input_DeviceComment;
            m_tmpInputPOno = SelbeNor.Properties.SelbeNor.Default.Input_POno;
            m_tmpInputGARRALIAOrderNo = SelbeNor.Properties.SelbeNor.Default.Input_GARRALIAOrderNo;
            m_tmpInputAssignCompanyId = SelbeNor.Properties.SelbeNor.Default.Input_AssignedCompanyID;
            m_tmpInputBatchNo = SelbeNor.Properties.SelbeNor.Default.Input_PcbBatchNo;
            m_tmpInputBatchYear = SelbeNor.Properties.SelbeNor.Default.Input_PcbBatchYear;
            m_tmpInputBatchMonth = SelbeNor.Properties.SelbeNor.Default.Input_PcbBatchMonth;
            m_tmpInputPcbNo = SelbeNor.Properties.SelbeNor.Default.Input_PcbNo;
            m_tmpCbDemo = SelbeNor.Properties.SelbeNor.Default.Input_cbDemo;
            m_tmpPcbComment = SelbeNor.Properties.SelbeNor.Default.Input_PcbComment;
            // Needs m_LoggedOnContact and its User to be set. Only admin users get the saved
            // calibration month count filled in.
            if (m_LoggedOnContact.User.UserGroup == GARRALIA.SharedClasses.Enums.ExtranetUserGroup.Admin)
            {
                SharedFormsClasses.Controls.SafeThread.SetText(tbCalibMonth, SelbeNor.Properties.SelbeNor.Default.Input_AdminCalibMonths.ToString());
            }
            SharedFormsClasses.Controls.SafeThread.SetText(tbOrderDealerPo, SelbeNor.Properties.SelbeNor.Default.Input_DeviceCalibKeyPO.ToString());

        }

        /// <summary>
        /// Save user settings
        /// </summary>
        private void SaveUserSettings()
        {
            // Reads every input back from the controls and writes it into the settings object.
            // Nothing is persisted until the Save call at the end.
            SelbeNor.Properties.SelbeNor.Default.Size_Log_Checker = splitContainerCenterLog.SplitterDistance;
            // Calibration test ?
            SelbeNor.Properties.SelbeNor.Default.Input_cbCalibrationTest = SharedFormsClasses.Controls.SafeThread.GetChecked(cbCalibrationTest);


            SelbeNor.Properties.SelbeNor.Default.Input_cbUpdate = SharedFormsClasses.Controls.SafeThread.GetChecked(cbUpdate);
            SelbeNor.Properties.SelbeNor.Default.Input_cbForceUpdate = SharedFormsClasses.Controls.SafeThread.GetChecked(cbForceUpdate);
            // A selected index of -1 means nothing is chosen, and the previously saved port name
            // is kept.
            if (SharedFormsClasses.Controls.SafeThread.GetSelectedIndex(cbSinuTest) > -1)
            {
                SelbeNor.Properties.SelbeNor.Default.Input_SinutestCOMPort_DefaultValue = SharedFormsClasses.Controls.SafeThread.GetItemFromIndex(cbSinuTest, SharedFormsClasses.Controls.SafeThread.GetSelectedIndex(cbSinuTest)).ToString();
            }
            if (SharedFormsClasses.Controls.SafeThread.GetSelectedIndex(cbChecker) > -1)
            {
                SelbeNor.Properties.SelbeNor.Default.Input_CheckerCOMPort_DefaultValue = SharedFormsClasses.Controls.SafeThread.GetItemFromIndex(cbChecker, SharedFormsClasses.Controls.SafeThread.GetSelectedIndex(cbChecker)).ToString();
            }

            // Doc / Printer ?
            SelbeNor.Properties.SelbeNor.Default.Input_OpenWordDoc = SharedFormsClasses.Controls.SafeThread.GetChecked(checkBoxDocOpen);
            SelbeNor.Properties.SelbeNor.Default.Input_PrintWordDocCalib = SharedFormsClasses.Controls.SafeThread.GetChecked(checkBoxDocPrint);

            // The printer on the reports tab wins over the one on the connection tab. If neither
            // has a selection, the saved printer stays as it was.
            if (SharedFormsClasses.Controls.SafeThread.GetSelectedItem(comboBoxPrinter) != null)
                SelbeNor.Properties.SelbeNor.Default.Input_Printer = SharedFormsClasses.Controls.SafeThread.GetSelectedItem(comboBoxPrinter).ToString();
            else if (SharedFormsClasses.Controls.SafeThread.GetSelectedItem(comboBoxPrinterConnection) != null)
                SelbeNor.Properties.SelbeNor.Default.Input_Printer = SharedFormsClasses.Controls.SafeThread.GetSelectedItem(comboBoxPrinterConnection).ToString();
            SelbeNor.Properties.SelbeNor.Default.Input_ReportPath = SharedFormsClasses.Controls.SafeThread.GetText(txtReportDir);
            SelbeNor.Properties.SelbeNor.Default.Input_PONoActions = SharedFormsClasses.Controls.SafeThread.GetText(tbOrderDealerPo);
            SelbeNor.Properties.SelbeNor.Default.Input_ActionsComments = SharedFormsClasses.Controls.SafeThread.GetText(tbOrderComment);
            // Non-numeric text is handled like an empty field, so the method always reaches Save.
            // Disconnect and CloseForm call this before closing ports. An
            // empty field falls back to 12 months.
            if (SharedFormsClasses.Controls.SafeThread.GetText(tbCalibMonth) != string.Empty && Int32.TryParse(SharedFormsClasses.Controls.SafeThread.GetText(tbCalibMonth), out int parseCalibMonth))
            {
                SelbeNor.Properties.SelbeNor.Default.Input_AdminCalibMonths = parseCalibMonth;
            }
            else
            {
                SelbeNor.Properties.SelbeNor.Default.Input_AdminCalibMonths = 12;
            }

            // Same TryParse pattern as the month: "abc" or an empty box both store 0 as the
            // company ID.
            if (SharedFormsClasses.Controls.SafeThread.GetText(tbAssignedCompanyID) != string.Empty && Int32.TryParse(SharedFormsClasses.Controls.SafeThread.GetText(tbAssignedCompanyID), out int parseCompanyId))
            {
                SelbeNor.Properties.SelbeNor.Default.Input_AssignedCompanyID = parseCompanyId;
            }
            else
            {
                SelbeNor.Properties.SelbeNor.Default.Input_AssignedCompanyID = 0;
            }
            if (SharedFormsClasses.Controls.SafeThread.GetText(tbGARRALIAOrderNo) != string.Empty && Int32.TryParse(SharedFormsClasses.Controls.SafeThread.GetText(tbGARRALIAOrderNo), out int parseOrderNo))
            {
                SelbeNor.Properties.SelbeNor.Default.Input_GARRALIAOrderNo = parseOrderNo;
            }
            else
            {
                SelbeNor.Properties.SelbeNor.Default.Input_GARRALIAOrderNo = 0;
            }
            SelbeNor.Properties.SelbeNor.Default.Input_POno = SharedFormsClasses.Controls.SafeThread.GetText(tbCusPO);
            SelbeNor.Properties.SelbeNor.Default.Input_DeviceCalibKeyPO = SharedFormsClasses.Controls.SafeThread.GetText(tbOrderDealerPo);

            // The equipment number is parsed as Int64, not Int32 like the other numeric fields, so
            // values above 2147483647 still round-trip.
            if (SharedFormsClasses.Controls.SafeThread.GetText(tbEQ) != string.Empty && Int64.TryParse(SharedFormsClasses.Controls.SafeThread.GetText(tbEQ), out long parseEquipmentNr))
            {
                SelbeNor.Properties.SelbeNor.Default.Input_EquipmentNumber = parseEquipmentNr;
            }
            else
            {
                SelbeNor.Properties.SelbeNor.Default.Input_EquipmentNumber = 0;
            }
            SelbeNor.Properties.SelbeNor.Default.Input_DeviceComment = SharedFormsClasses.Controls.SafeThread.GetText(tbDeviceComment);


            if (SharedFormsClasses.Controls.SafeThread.GetText(tbBatchNo) != string.Empty && Int32.TryParse(SharedFormsClasses.Controls.SafeThread.GetText(tbBatchNo), out int parseBatchNo))
            {
                SelbeNor.Properties.SelbeNor.Default.Input_PcbBatchNo = parseBatchNo;
            }
            else
            {
                SelbeNor.Properties.SelbeNor.Default.Input_PcbBatchNo = 0;
            }
            // An empty year box stores 0.
            if (SharedFormsClasses.Controls.SafeThread.GetText(tbBatchYear) != string.Empty)
            {
                SelbeNor.Properties.SelbeNor.Default.Input_PcbBatchYear = Convert.ToInt32(SharedFormsClasses.Controls.SafeThread.GetText(tbBatchYear));
            }
            else
            {
                SelbeNor.Properties.SelbeNor.Default.Input_PcbBatchYear = 0;
            }
            // An empty month box stores 0.
            if (SharedFormsClasses.Controls.SafeThread.GetText(tbBatchMonth) != string.Empty)
            {
                SelbeNor.Properties.SelbeNor.Default.Input_PcbBatchMonth = Convert.ToInt32(SharedFormsClasses.Controls.SafeThread.GetText(tbBatchMonth));
            }
            else
            {
                SelbeNor.Properties.SelbeNor.Default.Input_PcbBatchMonth = 0;
            }
            if (SharedFormsClasses.Controls.SafeThread.GetText(tbPCBNo) != string.Empty && Int32.TryParse(SharedFormsClasses.Controls.SafeThread.GetText(tbPCBNo), out int parsePcbNo))
            {
                SelbeNor.Properties.SelbeNor.Default.Input_PcbNo = parsePcbNo;
            }
            else
            {
                SelbeNor.Properties.SelbeNor.Default.Input_PcbNo = 0;
            }
            SelbeNor.Properties.SelbeNor.Default.Input_cbDemo = SharedFormsClasses.Controls.SafeThread.GetChecked(cbDemo);
            SelbeNor.Properties.SelbeNor.Default.Input_PcbComment = SharedFormsClasses.Controls.SafeThread.GetText(tbPcbComment);
            // Write datas
            SelbeNor.Properties.SelbeNor.Default.Save();
        }

        /// <summary>
        /// Init the printers liste for print word docs
        /// </summary>
        private void InitPrinterList()
        {
            // Holds a printer name only when one matches the saved printer; the empty string means
            // no match.
            string _printer = string.Empty;
            // Pour tous les imprimantes installées dans le PC, on rempli la liste de choix.
            foreach (string printerName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                // Every installed printer is offered in both combo boxes.
                comboBoxPrinter.Items.Add(printerName);
                comboBoxPrinterConnection.Items.Add(printerName);
                // The text follows each printer in turn. With no saved match, the last printer
                // enumerated stays displayed; for example, with printers A, B and C, both boxes
                // show C.
                comboBoxPrinter.Text = printerName;
                comboBoxPrinterConnection.Text = printerName;
                // Si l'imprimante correspond a l'imprimante enregistrée dans les config le précédent formulaire, on la rentre automatiquement
                if (printerName == SelbeNor.Properties.SelbeNor.Default.Input_Printer)
                {
                    _printer = printerName;
                }
            }
            // Si l'imprimante correspond a l'imprimante enregistrée dans les config le précédent formulaire, on met a jour le champ text de l'onglet connection.
            if (_printer != string.Empty)
            {
                // A saved printer found in the list replaces the last-enumerated one in both
                // boxes.
                comboBoxPrinter.Text = _printer;
                comboBoxPrinterConnection.Text = _printer;
            }
            // An empty list means there are no installed printers. Printing is then switched off
            // and a warning is logged.
            if (comboBoxPrinter.Items.Count <= 0)
            {
                checkBoxDocPrint.Enabled = false;
                SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "No printer found. Printing will not be possible.", SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Warning));
            }
        }


        /// <summary>
        /// close the port comm with the sinutest
        /// </summary>
        public void CloseCheckerPort()
        {
            // Closing is skipped when no checker object exists.
            if (m_Checker != null)
            {
                m_Checker.CloseCheckerPort();
            }
        }

        /// <summary>
        /// open communication with the port passed in parameter
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        private bool OpenSinuTestPort(string portName)
        {
            // Success is reported only when OpenPort returns 0. Any other return code counts as
            // failure.
            int retInt = m_sinutest.OpenPort(portName, 170);
            return retInt == 0;
        }

        /// <summary>
        /// close the port comm with the sinutest
        /// </summary>
        public void CloseSinuTestPort()
        {
            // Unlike CloseCheckerPort, this does not check m_sinutest for null.
            m_sinutest.ClosePort();
        }

        /// <summary>
        /// close the form and its child and save the user settings
        /// </summary>
        public void CloseForm()
        {
            // Both port closes follow the settings save. The checker port closes first, and that
            // step tolerates a missing checker object.
            SaveUserSettings();
            CloseCheckerPort();
            CloseSinuTestPort();
        }

        /// <summary>
        /// Abort the thread and remove it from the listThread
        /// </summary>
        /// <param name="th"> the thread to stop </param>
        public void AbortThread(Thread th)
        {
            // The shared helper stops the thread and removes it from listThreads, which is passed
            // by ref so it can be updated.
            SharedMethods.AbortThread(th, ref listThreads);
        }

        /// <summary>
        /// List all connected com port
        /// </summary>
        /// <param name="disconnectDevice">True if a device is plugged in, false if nothing is plugged in</param>
        /// <returns>List of com ports</returns>
        private List<string> GetListComPort(bool disconnectDevice = false)
        {
            // When the flag is set, the calling thread is blocked for one second before the ports
            // are listed.
            if (disconnectDevice)
            {
                Thread.Sleep(1000);
            }
            // Returns the sorted port names as given by the shared helper.
            List<string> portsFound = SharedMethods.GetPortsName_Sort();
            return portsFound;
        }

        /// <summary>
        /// Set the cursor status
        /// </summary>
        /// <param name="cursor">cursor status</param>
        private void SetCursorStatus(Cursor cursor, bool beginInvoke = false)
        {

            // Applies the cursor to the whole form through SafeThread.
            SharedFormsClasses.Controls.SafeThread.SetCursor(this, cursor);

        }

        /// <summary>
        /// Set the cursor status
        /// </summary>
        /// <param name="enable">The status of the enable</param>
        private void SetCursorAndEnabledButtonsAndPanels(bool enable, bool beginInvoke = false)
        {
            // Shows a wait cursor and disables the UI when enable is false, and reverses both when
            // it is true. waitCursor is cleared before the default cursor returns and set only
            // after the wait cursor is shown.
            try
            {
                //Activate the wait cursor for every action.
                if (enable)
                {
                    waitCursor = false;
                }
                Cursor _tmp = enable ? Cursors.Default : Cursors.WaitCursor;
                SetCursorStatus(_tmp);
                if (!enable)
                {
                    waitCursor = true;
                }
                // Activate/Desactivate all buttons and panels
                EnableButtons(enable, beginInvoke);
                // Buttons and panels follow the same enable flag as the cursor.
                EnablePanels(enable, beginInvoke);

                // Because && binds tighter than ||, this reads as "no SinuTest, or a checker whose
                // communication exists and reports IsNoApp". When m_deviceSinutest is false,
                // short-circuiting means m_Checker is never dereferenced. Calibration actions stay
                // disabled even when enable is true.
                if (!m_deviceSinutest || m_Checker.p_checkerCommunication != null && m_Checker.IsNoApp)
                {
                    // Disabled the SinuTest buttons if no device checker are connected
                    SetCalibActionStatus(false);
                }
            }
            catch (ObjectDisposedException)
            {
            }
            catch (Exception ex)
            {
                // Other errors are only written to the console, and the method returns normally.
                Console.WriteLine("ERROR : " + ex.Message);
            }

        }

        /// <summary>
        /// Declare a new thread for scanning the hardware
        /// </summary>
        /// 
        private void Connect()
        {
            // waitConnection stops a second scan thread from starting while one is running. Scan's
            // finally block and ConnectSinutest reset it.
            if (!waitConnection)
            {
                waitConnection = true;
                // The thread is registered in listThreads so that AbortThread and RemoveThread can
                // find it later.
                connectionThread = SharedMethods.StartThread(Scan, true, ref listThreads, "connectThread");
            }
        }

        /// <summary>
        /// Disconnect Sinutest and Device
        /// </summary>
        /// <param name="disconnectSinutest"></param>
        private void Disconnect(bool disconnectSinutest = true)
        {
            // Settings are saved and the scan thread is aborted before any port is closed. The
            // port panel stays disabled until the SinuTest branch below re-enables it, so with
            // disconnectSinutest false it remains disabled here.
            sinutestGARRALIADeviceConnected = false;
            SaveUserSettings();
            AbortThread(connectionThread);
            SharedFormsClasses.Controls.SafeThread.SetEnability(panelPortCom, false);
            SetCursorStatus(Cursors.WaitCursor);
            // Close the command Port
            CloseCheckerPort();
            // Change the label and color of the disconnect info
            if (m_deviceChecker)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "GARRALIADevice disconnected", SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.SevereWarning));

                ManageConnectionInfo(pbCheckerDeviceConnectionInfo, false);
                ManageConnectionInfo(pbLemoConnectionInfo, false);
                // Clearing the port name makes ManagePortComRemoved treat the checker's port as
                // gone on a later check.
                m_Checker.p_checkerCommunication.PortName = null;
            }
            m_deviceChecker = false;
            sinutestGARRALIADeviceConnected = false;
            ChangeDeviceTopPanelInfo();

            // Pass false to drop only the checker when the SinuTest is still plugged in, as
            // ManagePortComRemoved does.
            if (disconnectSinutest)
            {
                // DisconnectSinuTest already closes the SinuTest port. The close that follows
                // repeats it.
                DisconnectSinuTest();
                CloseSinuTestPort();

                m_deviceSinutest = false;
                ChangeSinutestTopPanelInfo(m_deviceSinutest, true);
                SharedFormsClasses.Controls.SafeThread.SetEnability(panelPortCom, true);

                ManageConnectionInfo(pbSinutestConnectionInfo, false);
                ManageConnectionInfo(pbLemoConnectionInfo, false);
            }
            ShowConnectButton();
            // Both registration flags are reset, so SetTabStatus works from an unregistered device
            // and PCB.
            m_deviceRegistered = false;
            m_pcbRegistered = false;
            SetTabStatus();
            // The user is sent back to the Connection tab, then the connection status, device
            // fields and extranet fields are cleared.
            SharedFormsClasses.Controls.SafeThread.SetSelectedTab(ultraTabControlCenter, ultraTabPageControlConnection.Tab);
            ResetConnectionStatus();
            ClearAllDeviceInfo();
            ClearAllExtranetDeviceInfo();
            SetCursorStatus(Cursors.Default);
        }

        /// <summary>
        /// Disconnect the SinuTest and change status accordingly
        /// </summary>
        private void DisconnectSinuTest()
        {
            // Only the SinuTest side is reset here; the checker state and its port are left alone.
            // Its two link pictures switch to the error image and its calibration status to the
            // question mark.
            CloseSinuTestPort();
            m_deviceSinutest = false;

            sinutestGARRALIADeviceConnected = false;
            ManageConnectionInfo(pbSinutestConnectionInfo, m_deviceSinutest);
            SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "SinuTest disconnected", SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.SevereWarning));
            SharedFormsClasses.Controls.SafeThread.SetImage(picComSinutestPC, SelbeNor.Properties.Resources.error);
            SharedFormsClasses.Controls.SafeThread.SetImage(picComSinutestDevice, SelbeNor.Properties.Resources.error);
            SharedFormsClasses.Controls.SafeThread.SetImage(pictureBoxSinutestCalibrationStatus, SelbeNor.Properties.Resources.status_question);
            ChangeSinutestTopPanelInfo(m_deviceSinutest, true);
            SharedFormsClasses.Controls.SafeThread.SetEnability(panelPortCom, true);
        }

        /// <summary>
        /// Connect the SinuTest to the first available port
        /// </summary>
        private void ConnectSinutest(object parameters = null)
        {
            // Takes an object so it can serve as a thread start parameter. A non-null value must
            // be a boxed bool, or the cast throws InvalidCastException.
            bool checkSinutestAndDeviceInformations = true;

            if (parameters != null)
            {
                checkSinutestAndDeviceInformations = (bool)parameters;
            }

            // FindSinuTest returns -1 when no SinuTest answers, and the presence flag is derived
            // from that.
            selectedIndexSinutest = FindSinuTest();

            // Update global boolean
            m_deviceSinutest = selectedIndexSinutest != -1;

            // Populate the combobox with the com ports
            PopulateComPortsComboBox(false);
            // The combo boxes are refilled before the found index is selected, so the index points
            // into the fresh list.
            SelectedIndexAndItemCombobox();

            // Passing false skips checking the SinuTest-to-device link and refreshing the device
            // and SinuTest info.
            if (checkSinutestAndDeviceInformations)
            {
                CheckConnectionSinutestAndShowDeviceAndSinutestInfo();
            }

            // Reset the loading status message
            if (waitScan)
            {
                waitScan = false;
                waitConnection = false;

                SharedFormsClasses.Controls.SafeThread.SetVisibility(picLoadingSinutest, false);
                SetCursorAndEnabledButtonsAndPanels(true, false);
            }
            // The three link pictures are redrawn from the flags as they stand now.
            ModifyImagesConnections();
        }

        /// <summary>
        /// Modify the status of the connections between the programs and the devices
        /// </summary>
        /// <see cref="InitializeConnectionInfo"/>
        private void ModifyImagesConnections()
        {
            // Modify the picture between the Checker and the PC
            ManageConnectionInfo(pbCheckerDeviceConnectionInfo, m_deviceChecker);
            // Modify the picture between the Sinutest and the PC
            ManageConnectionInfo(pbSinutestConnectionInfo, m_deviceSinutest);
            // Modify the picture between the Checker and the Sinutest
            ManageConnectionInfo(pbLemoConnectionInfo, sinutestGARRALIADeviceConnected);
        }

        /// <summary>
        /// Manage if a com port is plugged
        /// </summary>
        private void ManagePortComPlugged()
        {
            // Disables the UI first. formIsClosed is passed as the beginInvoke flag.
            SetCursorAndEnabledButtonsAndPanels(false, formIsClosed);
            // No Checker found but Sinutest found and connected
            if (!m_deviceChecker && m_deviceSinutest)
            {
                // Only the missing device is searched for. When the SinuTest is already connected,
                // the checker is found and both links to it are checked.
                FindChecker();

                CheckConnectionBetweenPcAndDevice();
                CheckConnectionBetweenSinutestAndDevice();
            }
            // No Sinutest found but Checker found and connected
            else if (!m_deviceSinutest && m_deviceChecker)
            {
                // With the checker already present, only the SinuTest is searched for.
                ConnectSinutest();
            }
            // Nothing is connected
            else if (!m_deviceSinutest && !m_deviceChecker)
            {
                // With nothing connected, a full scan runs. Scan does nothing if a scan is already
                // flagged in progress.
                Scan();
            }
        }

        /// <summary>
        /// Manage if a com port is removed
        /// </summary>
        private void ManagePortComRemoved()
        {
            //Problem: when a usb device is unplugged, it can take some time for the port to disappear in computer's memory
            List<string> ports = GARRALIA270Updater.Detection.GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices();

            // True when the checker was connected and its port is now cleared or missing from the
            // current device port list. For example, a checker on COM5 with a current list of
            // [COM3] gives true.
            bool doitDisconnectDevice = m_deviceChecker && (m_Checker.p_checkerCommunication.PortName == null ||
                ports.FirstOrDefault(x => x == m_Checker.p_checkerCommunication.PortName) == null);
            // The SinuTest port is compared against the same device port list as the checker.
            bool doitDisconnectSinu = m_deviceSinutest && (m_sinutest.p_PortName == null ||
                ports.FirstOrDefault(x => x == m_sinutest.p_PortName) == null);

            // The non-short-circuit & still gives the ordinary boolean result here, since both
            // sides are plain bools. When neither device is gone, no disconnect runs but the scan
            // state is still reset below.
            if (doitDisconnectDevice && !doitDisconnectSinu)
            {
                // Case : SinuTest Connected but Checker Removed
                Disconnect(false);
            }
            else if (!doitDisconnectDevice & doitDisconnectSinu)
            {
                // Case : SinuTest removed but Checker connected
                DisconnectSinuTest();
            }
            else if (doitDisconnectDevice & doitDisconnectSinu)
            {
                // Case : SinuTest removed and Checker removed
                Disconnect();
            }

            // Clears the scan flag, re-enables the UI and drops the connection thread from
            // listThreads, whichever branch ran.
            waitScan = false;
            SetCursorAndEnabledButtonsAndPanels(true, formIsClosed);
            SharedMethods.RemoveThread(connectionThread, ref listThreads);
        }

        /// <summary>
        /// Thread for search and find a implémentation SinuTest and the checker
        /// </summary>
        private void Scan()
        {
            // Runs on the thread started by Connect, and also directly from ManagePortComPlugged.
            // Each catch returns quietly, and the finally block always restores flags, ports and
            // UI.
            try
            {
                // A scan already in progress makes this call a no-op.
                if (!waitScan)
                {
                    sinutestGARRALIADeviceConnected = false;
                    waitScan = true;
                    // Settings are reloaded before detection, so inputs are reset to their saved
                    // values on every scan.
                    LoadUserSettings();

                    // test the internet connection
                    NetworkConnectionStatus();

                    //Activate the wait cursor for every action.
                    SetCursorAndEnabledButtonsAndPanels(false);

                    // Set the dvStatus image and text values
                    InitDeviceStatusPanel();

                    // Run all the serial port and grab there name and fill the combobox with them
                    PopulateComPortsComboBox(false);

                    // FindChecker returns -1 when no checker is found, which sets m_deviceChecker
                    // to false.
                    selectedIndexChecker = FindChecker();
                    m_deviceChecker = selectedIndexChecker != -1;
                    ManageConnectionInfo(pbCheckerDeviceConnectionInfo, m_deviceChecker);

                    // The SinuTest picture shows the loading image while ConnectSinutest searches.
                    InitializeConnectionInfo(pbSinutestConnectionInfo);
                    ChangeStatusPictureBox(loadingStatusImage, pbSinutestConnectionInfo);

                    ConnectSinutest();
                    // Tab choice: no checker gives the Connection tab, a checker reporting IsNoApp
                    // gives the Actions tab, and any other checker gives the Equipment info tab.
                    SharedFormsClasses.Controls.SafeThread.SetSelectedTab(ultraTabControlCenter, m_deviceChecker ? m_Checker.p_checkerCommunication.IsNoApp ? ultraTabPageActions.Tab : ultraTabPageControlEquInfo.Tab : ultraTabPageControlConnection.Tab);
                }
            }
            catch (ObjectDisposedException)
            { return; }
            catch (InvalidOperationException) // catch the wrong thread error.
            { return; }
            catch (NullReferenceException)    //catch the unconsistent value error.
            { return; }
            catch (Exception)
            {
                // Any other failure also ends the scan quietly. The finally block still runs.
                return;
            }
            finally
            {
                // Cleanup has its own catch so that a failure here, for example on a disposed
                // form, cannot escape the finally block.
                try
                {
                    waitScan = false;
                    waitConnection = false;
                    SharedMethods.RemoveThread(connectionThread, ref listThreads);
                    // Both ports are closed at the end of every scan, whether it succeeded or
                    // failed, releasing any port opened during detection.
                    CloseCheckerPort();
                    CloseSinuTestPort();
                    SetCursorAndEnabledButtonsAndPanels(true);
                    // clear all mouse button info to flush all button pressed
                    FlushMouseMessages();
                    // The same tab choice as after ConnectSinutest is repeated here, so a tab is
                    // selected even when the scan ended through an exception.
                    SharedFormsClasses.Controls.SafeThread.SetSelectedTab(ultraTabControlCenter, m_deviceChecker ? m_Checker.p_checkerCommunication.IsNoApp ? ultraTabPageActions.Tab : ultraTabPageControlEquInfo.Tab : ultraTabPageControlConnection.Tab);
                    SharedFormsClasses.Controls.SafeThread.SetVisibility(progressBar1, false);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Find the plugged checker
        /// </summary>
        private void FindPluggedChecker()
        {
            // Tries each device port in turn. A port that throws UnauthorizedAccessException is
            // appended once for a retry, and the loop condition re-reads Count, so the appended
            // entries are visited.
            List<string> listPortComWhereCheckerConnected = GARRALIA270Updater.Detection.GARRALIADevicesDetection.portComDetection.GetListPortComOfGARRALIADevices();
            bool findChecker = false;
            for (int i = 0; i < listPortComWhereCheckerConnected.Count; i++)
            {
                // Each port is shown in the checker combo box as it is tried.
                SharedFormsClasses.Controls.SafeThread.SetSelectedItem(cbChecker, listPortComWhereCheckerConnected[i]);
                try
                {
                    // This is the only assignment to findChecker besides the catch, so every
                    // iteration starts from a fresh result.
                    findChecker = m_Checker.DetectChecker(listPortComWhereCheckerConnected[i], detectChecker: true);
                }
                catch (UnauthorizedAccessException)
                {
                    findChecker = false;
                    CloseCheckerPort();
                    string portnametest = listPortComWhereCheckerConnected[i];
                    // Counts how often this port already appears in the list.
                    int countSamePort = 0;
                    foreach (string p in listPortComWhereCheckerConnected)
                    {
                        if (portnametest == p)
                        {
                            countSamePort++;
                        }
                    }
                    // The retry happens only for lists with more than one entry, and only while
                    // the port appears once. For example, [COM3, COM4] with COM3 failing becomes
                    // [COM3, COM4, COM3]. If COM3 fails again, its count is 2, so it is not
                    // re-added and the loop ends.
                    if (listPortComWhereCheckerConnected.Count > 1 && countSamePort < 2)
                    {
                        listPortComWhereCheckerConnected.Add(listPortComWhereCheckerConnected[i]);
                    }
                }
                // The loop does not stop on success. If several ports answer, the last one found
                // sets PortName and m_deviceInfo.
                if (findChecker)
                {
                    m_Checker.p_checkerCommunication.PortName = listPortComWhereCheckerConnected[i];
                    m_deviceInfo = m_Checker.p_deviceInfo;
                }
            }
        }
        #endregion

    }
}
