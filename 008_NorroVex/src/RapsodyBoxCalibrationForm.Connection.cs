/*
 * Drives the connection workflow for a box reached over SSH and keeps the form's tabs, status
 * indicators and buttons in step with it. Clicking the connection button runs Connect on a tracked
 * worker thread. Connect either hands the box to the firmware updater, starts the communication
 * thread or tears the session down; the refresh and save buttons start their own worker threads
 * the same way. Shared flags (isConnected, actionRunning, m_deviceRegistered, m_pcbRegistered)
 * decide what is shown and enabled. EnableButtonsAndCursor does nothing while actionRunning is
 * true, so a worker must clear that flag before re-enabling controls. Other helpers fill the
 * assignment panel from the extranet XML reply and write batch, PCB, equipment and type values
 * into the box's memory over the SSH link.
 */
using Infragistics.Win.UltraWinTabControl;
using SDT.SharedClasses.Database;
using static SDT.SharedClasses.Helpers.SharedMethods;
using SDT.SharedClasses.Listener;
using SDT.SharedClasses.NVRAMFramework;
using SDT.SharedClasses.Servers;
using SDT.SharedClasses.Serialization;
using NorroVex.Helpers;
using SDTUpdater;
using SharedFormsClasses.Dialogs;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using WebserviceInterface.Connectors;
using static SDT.SharedClasses.SharedConstants;
using SDT.SharedClasses.Extranet;
using SDT.SharedClasses.Enums;
using static SharedFormsClasses.Controls.SafeThread;
using SDT270Updater.RAPSODY;
using System.Xml;
using SDT.SharedClasses.Helpers;
using SingletonLogger;
using Logger = SingletonLogger.Logger;
using SDT.SharedClasses;
using SingletonLogger.Logger;
using System.Linq;
using SDT.SharedClasses.Validation;
using SharedFormsClasses.Controls;
// The device info this file gets is the GARRALIA one (RapsodyBoxCalibrationForm.cs and .Device.cs),
// so its enums are the GARRALIA ones too.
using DeviceType = GARRALIA.SharedClasses.Enums.DeviceType;
using LifetimeWarrantyStatus = GARRALIA.SharedClasses.Enums.LifetimeWarrantyStatus;

namespace NorroVex
{
    public partial class RapsodyBoxCalibrationForm : Form
    {
        #region Assignement info actions

        /// <summary>
        /// Informations des cibles d'affectation de l'équipement
        /// </summary>
        private void ShowAssignementInfo()
        {
            // Nothing changes, not even the refresh links, until an extranet device reply has been
            // stored.
            if (m_deviceInfoExtranetResponse != null)
            {
                // All four lookups read only the first XML document of the reply; SelectSingleNode
                // gives null for a path with no match.
                XmlNode xmlCompany = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company");
                XmlNode xmlContact = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_contact");
                XmlNode xmlCountry = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_country");
                XmlNode xmlRegion = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_region");

                // The region label and its value are shown only when the region's name attribute
                // is non-empty; otherwise both are hidden so no blank row is left.
                if (xmlRegion.Attributes.GetNamedItem("name").Value != string.Empty)
                {
                    lblCompanyRegion.SetVisibility(true); txtLblCompanyRegion.SetVisibility(true);
                    txtLblCompanyRegion.SetText(xmlRegion.Attributes.GetNamedItem("name").Value);
                }
                else
                {
                    lblCompanyRegion.SetVisibility(false); txtLblCompanyRegion.SetVisibility(false);
                }

                if (xmlCountry != null)
                {
                    txtLblCompanyCountry.SetText(xmlCountry.Attributes.GetNamedItem("name").Value);
                }
                // The title is built as "id. name", e.g. id 12 and name N give "12. N". The
                // contact block below appends to this text, so this block must run first.
                if (xmlCompany != null)
                {
                    txtLblAssignedToTitle.SetText(xmlCompany.Attributes.GetNamedItem("id").Value + ". " +
                                                                                            xmlCompany.Attributes.GetNamedItem("name").Value);
                    txtLblCompanyCity.SetText(xmlCompany.Attributes.GetNamedItem("city").Value);
                    txtLblCompanyZip.SetText(xmlCompany.Attributes.GetNamedItem("zipcode").Value);
                    txtLblCompanyAddressLine1.SetText(xmlCompany.Attributes.GetNamedItem("address_line1").Value);
                    txtLblCompanyAddressLine2.SetText(xmlCompany.Attributes.GetNamedItem("address_line2").Value);
                    string adressMail = xmlCompany.Attributes.GetNamedItem("admin_email").Value;
                    // Spaces are stripped from the address before display, so the length check
                    // below measures the compacted text.
                    txtLblCompanyAdminEmail.SetText(adressMail.Replace(" ", string.Empty));
                    // Addresses longer than 65 characters get a taller 3D box with a horizontal
                    // scroll bar; shorter ones fall back to a flat 20-pixel box, undoing an
                    // earlier long value.
                    if (txtLblCompanyAdminEmail.GetText().Length > 65)
                    {
                        txtLblCompanyAdminEmail.SetHeight(40); txtLblCompanyAdminEmail.SetBorderStyle(BorderStyle.Fixed3D);
                        txtLblCompanyAdminEmail.SetScrollBars(System.Windows.Forms.ScrollBars.Horizontal);
                    }
                    else
                    {
                        txtLblCompanyAdminEmail.SetHeight(20); txtLblCompanyAdminEmail.SetBorderStyle(BorderStyle.None);
                        txtLblCompanyAdminEmail.SetScrollBars(System.Windows.Forms.ScrollBars.None);
                    }
                }

                // A non-empty contact id appends ", full_name" to the current title, e.g. "12. N"
                // becomes "12. N, C". If the company node was missing, the contact is appended to
                // whatever title was shown before.
                if (xmlContact.Attributes.GetNamedItem("id").Value != string.Empty)
                {
                    lblContactEmail.SetVisibility(true); txtLblContactEmail.SetVisibility(true);
                    txtLblAssignedToTitle.SetText(txtLblAssignedToTitle.GetText() +
                                                                        ", " + xmlContact.Attributes.GetNamedItem("full_name").Value);
                    string adressMail = xmlContact.Attributes.GetNamedItem("email").Value;
                    txtLblContactEmail.SetText(adressMail.Replace(" ", string.Empty));
                    // Same 65-character rule as the company address, applied to the contact
                    // address.
                    if (txtLblContactEmail.GetText().Length > 65)
                    {
                        txtLblContactEmail.SetHeight(40); txtLblContactEmail.SetBorderStyle(BorderStyle.Fixed3D); txtLblContactEmail.SetScrollBars(System.Windows.Forms.ScrollBars.Horizontal);
                    }
                    else
                    {
                        txtLblContactEmail.SetHeight(20); txtLblContactEmail.SetBorderStyle(BorderStyle.None); txtLblContactEmail.SetScrollBars(System.Windows.Forms.ScrollBars.None);
                    }
                }
                else
                {
                    lblContactEmail.SetVisibility(false); txtLblContactEmail.SetVisibility(false);
                }

                // Refresh buttons and extranet links appear only once assignment data has been
                // displayed.
                InfoActions(true);
            }
        }

        /// <summary>
        /// Active les liens et boutons d'actualisations vers l'extranet
        /// </summary>
        private void InfoActions(bool visible)
        {
            // One flag shows or hides both refresh buttons and both extranet links with their
            // icons together.
            btnRefreshAssignementInfo.SetVisibility(visible);
            btnRefreshExtranetDeviceInfo.SetVisibility(visible);

            icoLnkExtranetCompanies.SetVisibility(visible);
            icoLnkExtranetDevices.SetVisibility(visible);

            lnkExtranetCompanies.SetVisibility(visible);
            lnkExtranetDevices.SetVisibility(visible);
        }

        #endregion Assignement info actions

        /// <summary>
        /// Maps each warranty status to its indicator image; NotRegistered and Expired reuse the
        /// shared check and uncheck images.
        /// </summary>
        private void DetermineLifetimeWarrantyStatus(LifetimeWarrantyStatus lifetimewarr)
        {
            switch (lifetimewarr)
            {
                case (LifetimeWarrantyStatus.Unknown):
                    picBoxLifetimeWarrantyStatusValue.SetImage(Properties.Resources.circle_question);
                    break;

                case (LifetimeWarrantyStatus.NotRegistered):
                    picBoxLifetimeWarrantyStatusValue.SetImage(checkStatusImage);
                    break;

                case (LifetimeWarrantyStatus.InProgress):
                    picBoxLifetimeWarrantyStatusValue.SetImage(Properties.Resources.circle_warning_yellow);
                    break;

                case (LifetimeWarrantyStatus.InTime):
                    picBoxLifetimeWarrantyStatusValue.SetImage(Properties.Resources.circle_warning_orange);
                    break;

                case (LifetimeWarrantyStatus.Expired):
                    picBoxLifetimeWarrantyStatusValue.SetImage(uncheckStatusImage);
                    break;

                // Any value outside the five listed cases shows the generic question image.
                default:
                    picBoxLifetimeWarrantyStatusValue.SetImage(questionStatusImage);
                    break;
            }
        }

        #region Displays

        /// <summary>
        /// The PCB and equipment number labels follow found, whatever the connection state.
        /// </summary>
        private void ChangeDisplay(bool connected, bool found = false)
        {
            lblPcbNoTopPanel.SetVisibility(found);
            txtLblPcbNo.SetVisibility(found);
            lblTopPanelEquipNo.SetVisibility(found);
            txtLblEquipmentNo.SetVisibility(found);

            if (connected)
            {
                labelRapsodyConnected.SetText("RAPsodyBox is connected");
                pbTopPanelRapsodyStatus.SetImage(checkStatusImage);

                // The actions tab and panel appear only when the box is connected and both the
                // device and the PCB are registered. When connected but not found, the button text
                // is left as it was.
                if (found)
                {
                    ultraTabControlCenter.SetSelectedTab(ultraTabPageEquipmentInfo.Tab);
                    ultraTabPageControlActions.SetTabVisibility(isConnected && m_deviceRegistered && m_pcbRegistered);
                    tableLayoutPanelActions.SetVisibility(isConnected && m_deviceRegistered && m_pcbRegistered);
                    btnConnection.SetText("Disconnect");
                }
            }
            else
            {
                btnConnection.SetText("Connect");
                labelRapsodyConnected.SetText("RAPsodyBox is not connected");
                pbTopPanelRapsodyStatus.SetImage(uncheckStatusImage);
                ultraTabControlCenter.SetSelectedTab(ultraTabPageConnection.Tab);
            }
        }

        /// <summary>
        /// A null picture box is ignored, so callers may pass an indicator that is not set.
        /// </summary>
        private void ChangeStatusPictureBox(Image image, PictureBox picBox)
        {
            if (picBox != null)
            {
                picBox.SetImage(image);
            }
        }

        /// <summary>
        /// Resets one indicator to the question image. Only the two known indicators also get their
        /// neutral description text.
        /// </summary>
        private void InitializeConnectionInfo(PictureBox pb)
        {
            TextBox txtBox = new TextBox();
            ChangeStatusPictureBox(questionStatusImage, pb);

            if (pb == pbRAPConnectedToPCConnectionInfo)
            {
                tbRAPConnectedToPCConnectionInfo.SetText("Connection to the RAPsodyBox");
            }
            else if (pb == pbRapsodyConnectionInfo)
            {
                tbRapsodyConnectionInfo.SetText("Communication with the RAPsodyBox");
            }
        }

        /// <summary>
        /// Sets an indicator to check or uncross and picks the matching sentence for whichever of
        /// the two indicators was passed.
        /// </summary>
        private void ManageConnectionInfo(PictureBox pb, bool connectionEstablished)
        {
            ChangeStatusPictureBox(connectionEstablished ? checkStatusImage : uncheckStatusImage, pb);

            if (pb == pbRAPConnectedToPCConnectionInfo)
            {
                tbRAPConnectedToPCConnectionInfo.SetText(connectionEstablished ? "RAPsodyBox connected to the PC" : "RAPsodyBox not connected to the PC");
            }
            else if (pb == pbRapsodyConnectionInfo)
            {
                tbRapsodyConnectionInfo.SetText(connectionEstablished ? "Communication established with the RAPsodyBox" : "No communication established with the RAPsodyBox");
            }
        }

        /// <summary>
        /// The equipment tab and the connection tab are always shown in opposite states. The
        /// actions tab also needs both registration flags, as in ChangeDisplay.
        /// </summary>
        private void SetVisibleTab(bool connected)
        {
            tableLayoutEquipInfo.SetVisibility(connected);
            tableLayoutPanelActions.SetVisibility(connected && m_deviceRegistered && m_pcbRegistered);

            ultraTabPageEquipmentInfo.SetTabVisibility(connected);
            ultraTabPageControlActions.SetTabVisibility(connected && m_deviceRegistered && m_pcbRegistered);
            ultraTabPageConnection.SetTabVisibility(!connected);
        }

        private void EnablePanels(bool status)
        {
            gbInitPcbInfo.SetEnability(status);
            gbDealerActions.SetEnability(status);
            // Device info can be edited only after the PCB is registered, even when panels are
            // otherwise enabled.
            gbInitDeviceInfo.SetEnability(status && m_pcbRegistered);
        }

        #endregion Displays

        #region Button Action

        /// <summary>
        /// Blocks the calling thread until the updater clears p_waitUpdateDevice, pumping messages
        /// with DoEvents so the UI keeps repainting. It then runs the disconnection handling,
        /// because the box is gone after a forced update.
        /// </summary>
        private void ForceUpdateFirmware()
        {
            try
            {
                EnableButtonsAndCursor(false);
                // The updater is told whether the extranet base URL is reachable, so it can choose
                // how to update.
                updater.Online.ForceUpdateFirmwareRAPsodyBox(SharedMethods.CheckInternetConnection(m_Extranet.GetBaseUrl()));
                while (updater.Online.p_waitUpdateDevice)
                {
                    Application.DoEvents();
                }
                RAPsodyBoxDisconnected();
            }
            finally
            {
                EnableButtonsAndCursor(true);
            }
        }

        /// <summary>
        /// Runs on connectThread. The same method connects when isConnected is false and
        /// disconnects otherwise.
        /// </summary>
        private void Connect()
        {
            // Controls are disabled before actionRunning is set; after that flag is raised,
            // EnableButtonsAndCursor is a no-op until it is cleared.
            EnableButtonsAndCursor(false);
            actionRunning = true;
            try
            {
                if (!isConnected)
                {
                    rapsodyCom = new SDTRapsodyCommunicationSSH(true, false);
                    bool updated = false;
                    if (rapsodyCom.p_IsConnected)
                    {
                        // A version reply of "0" sends the box through a firmware update instead
                        // of the normal connection path. If the SSH link did not open, updated
                        // stays false and the status check below runs.
                        updated = rapsodyCom.GetVersion().Equals("0");
                        if (updated)
                        {
                            pcbID = m_Extranet.getPCBIDFromExtranet(rapsodyCom.p_deviceInfo.p_PcbSerialId);
                            // A PCB id of -1 from the extranet leads to a forced update; any other
                            // id uses the regular update with the current device info, waiting
                            // until the update thread ends.
                            if (pcbID == -1)
                            {
                                ForceUpdateFirmware();
                            }
                            else
                            {
                                updater.UpdateFirmwareRAPsodyBox(true, m_deviceInfo);
                                while (updater.UpdateThread.IsAlive)
                                {
                                    Application.DoEvents();
                                }
                            }
                            // Cleared here so the finally block can re-enable the controls once
                            // the update path is done.
                            actionRunning = false;
                        }
                    }
                    // The status check and communication thread run only when no update took
                    // place.
                    if (!updated)
                    {
                        CheckStatus();
                        // This flag is read after CheckStatus and decides whether communication
                        // can start.
                        if (connectionDeviceWithPc)
                        {
                            LoadUserSettings();
                            ChangeStatusPictureBox(loadingStatusImage, pbRapsodyConnectionInfo);
                            // The communication thread is tracked in listThreads. actionRunning
                            // stays true on this path, so the finally block leaves controls
                            // disabled for that thread to handle.
                            dataThread = SharedMethods.StartThread(new ThreadStart(GetCommRapsodyThread), true, ref listThreads, nameof(dataThread));
                            InitializeConnectionInfo(pbRapsodyConnectionInfo);
                            // InitializeConnectionInfo just reset the image to the question mark,
                            // so the loading image is set again after it.
                            ChangeStatusPictureBox(loadingStatusImage, pbRapsodyConnectionInfo);
                        }
                        else
                        {
                            Logger.TextBoxLogger.AppendText(richTextBoxLog, "RAPsodyBox not connected to the PC.", Logger.TextBoxLogger.GetLogColor(LogLevel.Severe));
                            // With no PC link, the display is redrawn from the current isConnected
                            // value and both busy flags are cleared so controls can be re-enabled.
                            ChangeDisplay(isConnected, isConnected);
                            actionRunning = false;
                            onConnection = false;
                            ManageConnectionInfo(pbRapsodyConnectionInfo, false);
                            // Pings the box's link address (setting) for up to 120 so the PC-link
                            // indicator shows whether the box is still reachable even though
                            // communication failed.
                            ManageConnectionInfo(pbRAPConnectedToPCConnectionInfo, SharedMethods.PingDevice(Properties.NorroVex.Default.RAPsodyBox_IP, 120));
                            // Connect's own thread is taken out of the tracked list once the
                            // failure is reported.
                            RemoveOrAbortThread(connectThread, false);
                        }
                    }
                }
                else
                {
                    // Disconnection path: settings are saved before ResetVar clears the session
                    // state, then both indicators and the tabs are updated.
                    SaveUserSettings();
                    actionRunning = false;
                    ResetVar();
                    ManageConnectionInfo(pbRapsodyConnectionInfo, false);
                    ManageConnectionInfo(pbRAPConnectedToPCConnectionInfo, SharedMethods.PingDevice(Properties.NorroVex.Default.RAPsodyBox_IP, 120));
                    SetVisibleTab(false);
                    onConnection = false;
                    RemoveOrAbortThread(connectThread, false);
                }
            }
            catch (Exception e)
            {
                // Any exception clears both flags so the finally block can re-enable controls; the
                // message is shown in a modal box.
                actionRunning = false;
                onConnection = false;
                this.ShowModalMessageBox(e.Message, "Connection", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                EnableButtonsAndCursor(true);
            }
        }

        /// <summary>
        /// Reads the compensation file over SSH and loads it into the numeric control. It returns
        /// the raw text with line breaks removed, or an empty string when the command fails.
        /// </summary>
        private string GetCompensation()
        {
            string compensation = string.Empty;
            try
            {
                string ret = "cat /home/pi/SDT/compensation";
                compensation = rapsodyCom.RunCommandSimple(ret);
                // Both \n and \r are removed, so a reply such as "1,25\r\n" becomes "1,25".
                compensation = compensation.Replace("\n", string.Empty).Replace("\r", string.Empty);
                if (compensation != string.Empty)
                {
                    // A comma is turned into a dot and parsed with en-US rules, so "1,25" and
                    // "1.25" both give 1.25 regardless of the PC's locale.
                    Double value = Convert.ToDouble(compensation.Replace(",", "."), new CultureInfo("en-US"));
                    numericUpDown1.SetValue(((decimal)value));
                }
            }
            catch (Exception e) { }
            // When parsing fails, the control keeps its old value but the stripped text is still
            // returned.
            return compensation;
        }

        /// <summary>
        /// Only a fully numeric equipment number yields a type name; any other text clears the
        /// label.
        /// </summary>
        private void DetermineDeviceType(string eqNo)
        {
            if (int.TryParse(eqNo, out int eqInt))
            {
                DeviceTypeInfo device = new DeviceTypeInfo(eqInt);
                lDeviceTypeValue.SetText(device.p_DeviceTypeName);
            }
            else
            {
                lDeviceTypeValue.SetText(string.Empty);
            }
        }

        /// <summary>
        /// Runs on dataThread: repaints, then reloads PCB and device data from the extranet and
        /// removes its own thread from the tracked list.
        /// </summary>
        private void ReloadDataFromExtranet()
        {
            this.InvokeMethod(Refresh);
            LookupPCBInfo();
            LookupDeviceInfo(-1);
            FlushMouseMessages();
            SharedMethods.RemoveThread(dataThread, ref listThreads);
            // actionRunning must be cleared before EnableButtonsAndCursor, which would otherwise
            // skip re-enabling.
            actionRunning = false;
            EnableButtonsAndCursor(true);
            SetVisibleTab(isConnected);
        }

        private void EnableButtons(bool status)
        {
            btnConnection.SetEnability(status);
            btnRefreshAssignementInfo.SetEnability(status);
            btnRefreshExtranetDeviceInfo.SetEnability(status);
            buttonPcbNoPlus.SetEnability(status);
            buttonPcbNoMinus.SetEnability(status);
            buttonSaveDevice.SetEnability(status);
            buttonSavePcb.SetEnability(status);
            lnkExtranetCompanies.SetEnability(status);
            lnkExtranetDevices.SetEnability(status);
            lnkExtranet.SetEnability(status);
            buttonEquipmentNoPlus.SetEnability(status);
            buttonEquipmentNoMinus.SetEnability(status);
            numericUpDown1.SetEnability(status);
            bStart.SetEnability(status);
            cbForceCompensation.SetEnability(status);
            cbUpdate.SetEnability(status);
            cbForceUpdate.SetEnability(status);
        }

        /// <summary>
        /// While actionRunning is true, calls change neither the cursor, buttons nor panels.
        /// </summary>
        private void EnableButtonsAndCursor(bool status)
        {
            if (!actionRunning)
            {
                this.SetCursor(status ? Cursors.Default : Cursors.WaitCursor);
                EnableButtons(status);
                EnablePanels(status);
            }
        }

        /// <summary>
        /// Safe to call when no session was ever opened; rapsodyCom is null until Connect creates
        /// it.
        /// </summary>
        public void DisconnectRAPsodyBox()
        {
            if (rapsodyCom != null)
            {
                rapsodyCom.DisconnectionSSH();
            }
        }

        private string SetCompensation(string value)
        {
            // The value is wrapped in single quotes, and each embedded quote becomes '\'' so the
            // shell treats it as literal text. For example, a'b becomes 'a'\''b', and null becomes
            // ''.
            string quotedValue = "'" + (value ?? string.Empty).Replace("'", "'\\''") + "'";
            string ret = "echo " + quotedValue + " > /home/pi/SDT/compensation";
            string writeret = rapsodyCom.RunCommandSimple(ret);
            return writeret;
        }

        /// <summary>
        /// Writes the batch first, then the PCB number. Any failure in either step is swallowed.
        /// </summary>
        private void WritePCBInfo(int pcbNo)
        {
            try
            {
                SetBatch();
                SetPcbNbr(pcbNo);
            }
            catch (Exception e) { }
        }

        private void WriteDeviceInfo(GARRALIA.SharedClasses.GARRALIADeviceInfo device)
        {
            // Calls from worker threads are sent to the UI thread. BeginInvoke queues the call and
            // returns at once, while Invoke blocks the worker until the UI thread has run it.
            if (InvokeRequired)
            {
                if (formIsClosed)
                {
                    this.BeginInvoke((MethodInvoker)(() => WriteDeviceInfo(device)));
                }
                else
                {
                    this.Invoke((MethodInvoker)(() => WriteDeviceInfo(device)));
                }
            }
            else
            {
                try
                {
                    // Equipment number is written before device type; an exception in the first
                    // skips the second.
                    SetEqNbr(device.p_EquipmentNr);
                    SetDeviceType(device.p_DeviceType);
                }
                catch (Exception e) { }
            }
        }

        private void SetBatch()
        {
            try
            {
                // Written only when year, month and batch number are all filled in.
                if (tbBatchYear.Text != string.Empty && tbBatchMonth.Text != string.Empty && tbBatchNo.Text != string.Empty)
                {
                    // int.Parse drops leading zeros and sets the order as number, month, year; for
                    // example "003", "07", "21" become "3 7 21". Non-numeric text throws and
                    // nothing is written.
                    rapsodyCom.WriteMemory("0x50 ", int.Parse(tbBatchNo.Text).ToString() + " " + int.Parse(tbBatchMonth.Text).ToString() + " " + int.Parse(tbBatchYear.Text).ToString(), false);
                }
            }
            catch (Exception e) { }
        }

        private void SetPcbNbr(int pcbNo)
        {
            try
            {
                // The PCB number is converted with ConvertIntToHex before writing, unlike the
                // batch and type values, which are written as plain decimal text.
                string value = SDTRapsodyCommunicationSSH.ConvertIntToHex(pcbNo);
                rapsodyCom.WriteMemory("0x10 ", value, true);
            }
            catch (Exception e) { }
        }

        private void SetEqNbr(long eqNo)
        {
            try
            {
                // The long is parsed back to int, so equipment numbers outside the int range throw
                // and are not written.
                string value = SDTRapsodyCommunicationSSH.ConvertIntToHex(int.Parse(eqNo.ToString()));
                rapsodyCom.WriteMemory("0x01 ", value, true);
            }
            catch (Exception e) { }
        }

        private void SetDeviceType(DeviceType devicetype)
        {
            try
            {
                // The enum's numeric value is cast to a byte and written as decimal text.
                byte lala = (byte)(int)devicetype;
                string value = lala.ToString();
                rapsodyCom.WriteMemory("0x30 ", value, false);
            }
            catch (Exception e) { }
        }

        private void SetIssue()
        {
            try
            {
                // Writes a fixed value; failures are ignored.
                rapsodyCom.WriteMemory("0x20 ", "2", false);
            }
            catch (Exception e) { }
        }

        private void SetCalib()
        {
            try
            {
                // Writes a fixed value; failures are ignored.
                string value = "21 02 20";
                rapsodyCom.WriteMemory("0x40 ", value, false);
            }
            catch (Exception e) { }
        }

        private void InitPrinterListAndReportPath()
        {
            try
            {
                // The report folder comes from the saved application settings.
                txtReportDir.Text = NorroVex.Properties.NorroVex.Default.Input_ReportPath;
                String value = String.Empty;
                // Each printer is added to both lists and made their current text, so the last
                // enumerated printer ends up selected in both.
                foreach (String printerName in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    comboBoxPrinter.Items.Add(printerName);
                    comboBoxPrinterConnection.Items.Add(printerName);
                    comboBoxPrinter.Text = printerName;
                    comboBoxPrinterConnection.Text = printerName;
                }
                if (value != string.Empty)
                {
                    comboBoxPrinter.Text = value;
                    comboBoxPrinterConnection.Text = value;
                }
                // With no installed printer, printing documents cannot be turned on.
                if (comboBoxPrinter.Items.Count <= 0)
                {
                    checkBoxDocPrint.Enabled = false;
                }
            }
            catch (Exception e) { }
        }

        #endregion Button Action

        /// <summary>
        /// Marking the wheel event handled stops the combo box from changing its selection while
        /// the user scrolls over it.
        /// </summary>
        private void ComboBoxPrinter_MouseWheel(object sender, MouseEventArgs e)
        {
            (e as HandledMouseEventArgs).Handled = true;
        }

        #region Extranet url actions

        /// <summary>
        /// Opens the extranet base URL with the system shell and logs the attempt. Any failure is
        /// logged with its message, not thrown.
        /// </summary>
        private void lnkExtranet_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string linkUrl = string.Empty;
            try
            {
                linkUrl = m_Extranet.GetBaseUrl();
                Logger.TextBoxLogger.AppendText(richTextBoxLog, "Navigating to " + linkUrl, Logger.TextBoxLogger.GetLogColor(LogLevel.Info));
                XdgOpen.ShellOpen.Start(linkUrl);
            }
            catch (Exception ex)
            {
                Logger.TextBoxLogger.AppendText(richTextBoxLog, "Oops...could not navigate to " + linkUrl
                    + "! Maybe your firewall is blocking this ? (error: " + ex.Message + ").", Logger.TextBoxLogger.GetLogColor(LogLevel.Info));
            }
        }

        #endregion Extranet url actions

        #region Controls Events

        /// <summary>
        /// Same busy pattern as the save buttons: disable controls, raise actionRunning, then run
        /// ReloadDataFromExtranet on a tracked thread that clears the flag itself.
        /// </summary>
        private void btnRefreshInfo_Click(object sender, EventArgs e)
        {
            EnableButtonsAndCursor(false);
            actionRunning = true;
            dataThread = SharedMethods.StartThread(new ThreadStart(ReloadDataFromExtranet), true, ref listThreads, nameof(dataThread));
            FlushMouseMessages();
        }

        private void buttonSavePcb_Click(object sender, EventArgs e)
        {
            string message = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string caption = "Saving PCB";
            var result = this.ShowModalMessageBox(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            // Only a Yes answer starts the save; No leaves everything as it was.
            if (result == DialogResult.Yes)
            {
                EnableButtonsAndCursor(false);
                actionRunning = true;
                // The PCB save runs on saveThread; until it clears actionRunning, controls stay
                // disabled.
                saveThread = SharedMethods.StartThread(new ThreadStart(SavePcbThread), true, ref listThreads, nameof(saveThread));
                FlushMouseMessages();
            }
        }

        private void buttonSaveDevice_Click(object sender, EventArgs e)
        {
            string message = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string caption = "Saving Device";
            var result = this.ShowModalMessageBox(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.Yes)
            {
                EnableButtonsAndCursor(false);
                actionRunning = true;
                // Shares saveThread with the PCB save and follows the same disable-then-flag
                // order.
                saveThread = SharedMethods.StartThread(new ThreadStart(SaveDeviceThread), true, ref listThreads, nameof(saveThread));
                FlushMouseMessages();
            }
        }

        private void buttonPcbNoPlus_Click(object sender, EventArgs e)
        {
            int val = -1;
            // TryParse sets val to 0 on invalid text, so empty or non-numeric input leaves the box
            // unchanged.
            Int32.TryParse(tbPCB.Text.Trim(), out val);
            // Only positive numbers are changed, e.g. "5" becomes "6".
            if (val > 0)
            {
                tbPCB.Text = (val + 1).ToString();
            }
        }

        private void buttonPcbNoMinus_Click(object sender, EventArgs e)
        {
            int val = -1;
            Int32.TryParse(tbPCB.Text.Trim(), out val);
            if (val > 0)
            {
                // Going down from 1 gives 0, after which neither the plus nor the minus button
                // changes the value.
                tbPCB.Text = (val - 1).ToString();
            }
        }

        private void buttonPcbNoFactory_Click(object sender, EventArgs e)
        {
            // Resets the PCB field to the factory constant, whatever it held before.
            tbPCB.Text = FACTORY_PCB_NO.ToString();
        }

        private void buttonEquipmentNoPlus_Click(object sender, EventArgs e)
        {
            int val = -1;
            Int32.TryParse(tbEQ.Text.Trim(), out val);
            if (val > 0)
            {
                // Same rule as the PCB buttons: only a positive equipment number moves, e.g. "8"
                // becomes "9".
                tbEQ.Text = (val + 1).ToString();
            }
        }

        private void buttonEquipmentNoMinus_Click(object sender, EventArgs e)
        {
            int val = -1;
            Int32.TryParse(tbEQ.Text.Trim(), out val);
            if (val > 0)
            {
                // Going down from 1 gives 0, after which both equipment buttons stop changing it.
                tbEQ.Text = (val - 1).ToString();
            }
        }

        private void buttonEqNoFactory_Click(object sender, EventArgs e)
        {
            // Resets the equipment field to the factory constant.
            tbEQ.Text = FACTORY_EQUIPMENT_NO.ToString();
        }

        private void buttonCalib_Click(object sender, EventArgs e)
        {

        }

        private void btnReportPathBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog opens at the folder currently shown; cancelling keeps ReportDir
                // unchanged.
                folderBrowserDialog.SelectedPath = txtReportDir.Text;
                if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                {
                    ReportDir = folderBrowserDialog.SelectedPath;
                }
            }
            catch (Exception ex) { }
        }

        private void btnConnection_Click(object sender, EventArgs e)
        {
            // Connect runs on a tracked thread so the SSH handshake and any firmware wait do not
            // freeze the form; the same button both connects and disconnects.
            connectThread = SharedMethods.StartThread(new ThreadStart(Connect), true, ref listThreads, nameof(connectThread));
            FlushMouseMessages();
        }
        private void RapsodyBoxCalibrationForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is handed to ClosingForm.
            ClosingForm();
        }

        #endregion Controls Events
    }
}
