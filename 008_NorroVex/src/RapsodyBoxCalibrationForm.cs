/*
 * Reads operator input from the form's text boxes for a RapsodyBox PCB and device, checks it,
 * writes it into the connected device and registers it on the extranet, then refreshes what the
 * form shows. The four write and save methods follow one path: parse the boxes, gather every
 * invalid field into one error text, stop when _pcbSerialId is empty, call m_Extranet when
 * registering, call WritePCBInfo or WriteDeviceInfo, then log to richTextBoxLog and, unless
 * formIsClosed is set, show a box and read the device again. SaveUserSettings and LoadUserSettings
 * keep the inputs between sessions.
 */
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Monitoring;
using GARRALIA.SharedClasses.Helpers;
using NorroVex.Properties;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Drawing;
using System.Linq;
using System.Printing;
using System.Windows.Forms;
using System.Xml;
using WebserviceInterface.Helpers;
using GARRALIA.SharedClasses.Calibration;
using System.Runtime.CompilerServices;
using SingletonLogger;
using Logger = SingletonLogger.Logger;
using System.Printing.Interop;
using System.ComponentModel.Design;
using SharedFormsClasses.Controls;
using Settings = NorroVex.Properties.NorroVex;

namespace NorroVex
{
    public partial class RapsodyBoxCalibrationForm : Form
    {

        #region Methods

        #region Writing

        /// <summary>
        /// write PCB into device
        /// </summary>
        void WritePcbOnDevice()
        {
            // Ends each error line, and is stripped from messages before they go into a single log
            // entry.
            string line = Environment.NewLine;
            try
            {
                // The record is filled before any check; a box that does not parse leaves its
                // field at 0, since int.TryParse sets the out value to 0 on failure, and the
                // checks below then reject that 0.
                Pcb newPcb = new Pcb();
                newPcb.m_pcbSerialId = _pcbSerialId;
                newPcb.m_pcbType = PcbType.GARRALIA_RapsodyBox; // not settable in UI but needed for the extranet
                int.TryParse(tbBatchYear.Text.Trim(), out newPcb.m_batchYear);
                int.TryParse(tbBatchMonth.Text.Trim(), out newPcb.m_batchMonth);
                int.TryParse(tbBatchNo.Text.Trim(), out newPcb.m_batchNr);
                // The issue comes from the lIssue label, not an editable box, and no check below
                // covers it.
                int.TryParse(lIssue.Text.Trim(), out newPcb.m_issue);

                newPcb.m_comment = textBoxPcbComment.Text;
                // The PCB number is optional: an empty box skips its check below, and m_pcbNr then
                // stays 0.
                int.TryParse(SafeThread.GetText(tbPCB).Trim(), out newPcb.m_pcbNr);

                // Every field check runs before any throw, so one message lists all bad fields;
                // for example an empty batch number and a month of 13 give 'Please enter a
                // correct:' followed by a 'Batch number' line and a 'Batch month' line.
                bool valueCorrect = true;
                string ErrorText = "Please enter a correct:  " + line;

                Logger.TextBoxLogger.AppendText(richTextBoxLog, "Start saving the PCB information in the device...", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);

                // The serial id is checked first and throws on its own, so no field errors are
                // reported while it is missing.
                if (string.IsNullOrEmpty(newPcb.m_pcbSerialId))
                {
                    throw new Exception("Invalid PCB Serial id");
                }
                if (tbPCB.Text != string.Empty)
                {
                    // A filled PCB box fails when the mask is incomplete, the number is not
                    // positive, or the text equals FACTORY_PCB_NO, which also adds a sentence
                    // about the factory number.
                    if (!tbPCB.MaskCompleted || newPcb.m_pcbNr <= 0 || tbPCB.Text == FACTORY_PCB_NO.ToString())
                    {
                        ErrorText += "PCB number  " + line;
                        if (tbPCB.Text == FACTORY_PCB_NO.ToString()) { ErrorText += "The PCB can not be registered with a factory number."; }
                        valueCorrect = false;
                    }
                }
                if (tbBatchNo.Text == string.Empty || newPcb.m_batchNr <= 0)
                {
                    ErrorText += "Batch number  " + line;
                    valueCorrect = false;
                }
                // Month must be 1 to 12, so '0' and '13' both fail; the year only needs to be
                // positive.
                if (tbBatchMonth.Text == string.Empty || newPcb.m_batchMonth <= 0 || newPcb.m_batchMonth > 12)
                {
                    ErrorText += "Batch month  " + line;
                    valueCorrect = false;
                }
                if (tbBatchYear.Text == string.Empty || newPcb.m_batchYear <= 0)
                {
                    ErrorText += "Batch year  " + line;
                    valueCorrect = false;
                }

                if (!valueCorrect)
                { throw new Exception(ErrorText); }

                // Any exception from the device write, the log call, the box or the reread is
                // caught here and reported with the same COM port text, so it never reaches the
                // outer handlers.
                try
                {
                    // Only the PCB number is passed to WritePCBInfo.
                    this.WritePCBInfo(newPcb.m_pcbNr);
                    String info = "PCB information with serial ID " + newPcb.m_pcbSerialId + " has been write on device ; PCB No: " + newPcb.m_pcbNr + ".";
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, info, Logger.TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);
                    // formIsClosed guards the modal box and the reread, so a closing form only
                    // gets the log line.
                    if (!formIsClosed)
                    {
                        SafeThread.ShowModalMessageBox(this, info, "Writing PCB", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        this.ReadDataInDevice();
                    }
                }
                catch (Exception)
                {
                    string text = "Unable to open GARRALIA Device COM port, test aborted";
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, text, Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                    SafeThread.ShowModalMessageBox(this, text, "Writing PCB", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                }

            }
            catch (InvalidOperationException) { }
            catch (Exception ex_)
            {
                // An InvalidOperationException is dropped with no log or box; any other exception
                // is logged with its line breaks removed and shown in full in an error box.
                Logger.TextBoxLogger.AppendText(richTextBoxLog, ex_.Message.Replace(line, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                SafeThread.ShowModalMessageBox(this, ex_.Message, "Writing PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// create a new PCB on extranet
        /// </summary>
        void SavePcbOnExtranet()
        {
            // Parsing happens before the try block; int.TryParse does not throw, so only the
            // checks inside can reach the handlers below.
            Pcb newPcb = new Pcb();
            newPcb.m_pcbSerialId = _pcbSerialId; //not settable in UI
            newPcb.m_pcbType = PcbType.GARRALIA_RapsodyBox; // not settable in UI but needed for the extranet
            int.TryParse(tbBatchYear.Text.Trim(), out newPcb.m_batchYear);
            int.TryParse(tbBatchMonth.Text.Trim(), out newPcb.m_batchMonth);
            int.TryParse(tbBatchNo.Text.Trim(), out newPcb.m_batchNr);
            int.TryParse(lIssue.Text, out newPcb.m_issue);
            newPcb.m_comment = textBoxPcbComment.Text;
            // The typed PCB number is only validated; after a successful create it is replaced by
            // the number the extranet returns.
            int.TryParse(tbPCB.Text.Trim(), out newPcb.m_pcbNr);
            bool valueCorrect = true; string line = Environment.NewLine;
            string ErrorText = "Please enter a correct:  " + line;
            try
            {
                Logger.TextBoxLogger.AppendText(richTextBoxLog, "Start of PCB registration in extranet...", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                if (string.IsNullOrEmpty(newPcb.m_pcbSerialId))
                {
                    throw new Exception("Invalid PCB Serial id");
                }
                if (tbPCB.Text != string.Empty)
                {
                    // Same PCB, batch and serial id rules as WritePcbOnDevice, with the factory
                    // sentence also ending in a line break.
                    if (!tbPCB.MaskCompleted || newPcb.m_pcbNr <= 0 || tbPCB.Text == FACTORY_PCB_NO.ToString())
                    {
                        ErrorText += "PCB number  " + line;
                        if (tbPCB.Text == FACTORY_PCB_NO.ToString()) { ErrorText += "The PCB can not be registered with a factory number." + line; }
                        valueCorrect = false;
                    }
                }
                if (tbBatchNo.Text == string.Empty || newPcb.m_batchNr <= 0)
                {
                    ErrorText += "Batch number  " + line;
                    valueCorrect = false;
                }
                if (tbBatchMonth.Text == string.Empty || newPcb.m_batchMonth <= 0 || newPcb.m_batchMonth > 12)
                {
                    ErrorText += "Batch month  " + line;
                    valueCorrect = false;
                }
                if (tbBatchYear.Text == string.Empty || newPcb.m_batchYear <= 0)
                {
                    ErrorText += "Batch year  " + line;
                    valueCorrect = false;
                }

                if (!valueCorrect)
                { throw new Exception(ErrorText); }

                // The extranet create runs only after every check has passed.
                Result res = m_Extranet.CreatePcb(newPcb);

                //Log
                if (res.status != Result.ResultStatus.SUCCESS)
                {
                    // On failure the message and the joined action log are logged once here with a
                    // timestamp in INFO colour, then thrown so the outer handler logs them again
                    // in error colour and shows them.
                    string error = string.Empty;
                    error = "PCB could not be created on GARRALIA Extranet. Message: ";
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, DateTime.Now.ToString("HH:mm:ss tt") + "- " + error
                            + res.message + ".Action log: " + string.Join(" ", res.actions) + "\n", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                    throw new Exception(error + res.message + ". Action log: " + string.Join(" ", res.actions));
                }
                else
                {
                    //Report the new PCB number created in extranet
                    XmlNode nodePcb = res.responses[0].SelectSingleNode("/response/output/data/pcb");
                    // The number assigned by the extranet is read from the pcb_no attribute at
                    // /response/output/data/pcb in the first response; if that node is missing,
                    // the NullReferenceException is raised outside the inner try and reaches the
                    // outer error box.
                    newPcb.m_pcbNr = Convert.ToInt32(nodePcb.Attributes.GetNamedItem("pcb_no").Value);
                    try
                    {
                        // The extranet number, not the typed one, is written into the device.
                        this.WritePCBInfo(newPcb.m_pcbNr);
                        String info = "PCB with serial ID " + newPcb.m_pcbSerialId + " has been saved on GARRALIA Extranet; PCB No: " + newPcb.m_pcbNr + ".";
                        Logger.TextBoxLogger.AppendText(richTextBoxLog, info, Logger.TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);
                        if (!formIsClosed)
                        {
                            // After the box the device is read back and the extranet data
                            // reloaded, so both views show the new PCB.
                            SafeThread.ShowModalMessageBox(this, info, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            //Update UI to see what has been write in device
                            ReadDataInDevice();
                            //Update UI to see what has been updated from extranet
                            ReloadDataFromExtranet();
                        }
                    }
                    catch
                    {
                        // Any failure in the write, the box or the refresh is reported as a COM
                        // port error and ends the method here.
                        string text = "Unable to open GARRALIA Device COM port, test aborted";
                        Logger.TextBoxLogger.AppendText(richTextBoxLog, text, Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                        SafeThread.ShowModalMessageBox(this, text, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            catch (InvalidOperationException) { }
            catch (Exception ex_)
            {
                Logger.TextBoxLogger.AppendText(richTextBoxLog, ex_.Message.Replace(line, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                SafeThread.ShowModalMessageBox(this, ex_.Message, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// get the device type enum corresponding to an identifier string
        /// </summary>
        /// <param name="deviceType">identifier of the device</param>
        /// <returns>device type enum corresponding to the identifier</returns>
        DeviceType DeviceTypeInfo_(string deviceType)
        {
            // Returns the first DeviceType whose value, cast to byte and written in decimal,
            // equals the given string; for example a member with value 5 matches '5'. No match, or
            // a null argument (which throws inside the try and is swallowed), gives Dummy_0xFF.
            try
            {
                foreach (DeviceType item in Enum.GetValues(typeof(DeviceType)))
                {
                    byte dt = (byte)item;
                    if (deviceType.ToString() == dt.ToString())
                    {
                        return item;
                    }
                }
            }
            catch (Exception)
            {
            }
            return DeviceType.Dummy_0xFF;
        }

        /// <summary>
        /// The cleanup runs after WriteInfoInDevice returns: settings are saved, saveThread is
        /// removed from listThreads, and only then are actionRunning cleared and the buttons and
        /// cursor enabled again.
        /// </summary>
        void WriteInfoInDeviceThread()
        {
            WriteInfoInDevice();
            SaveUserSettings();
            FlushMouseMessages();
            SharedMethods.RemoveThread(saveThread, ref listThreads);
            actionRunning = false;
            EnableButtonsAndCursor(true);
        }

        /// <summary>
        /// write the operational GARRALIA device information into the connected device
        /// </summary>
        void WriteInfoInDevice()
        {
            // Only the equipment number and a placeholder device type are set on this record; its
            // other fields are not filled here.
            GARRALIADeviceInfo garraliaInfo = new GARRALIADeviceInfo();
            long equipmentNumber;
            bool bValueCorrect = true;
            long.TryParse(tbEQ.Text.Trim(), out equipmentNumber);
            string line = Environment.NewLine;
            string ErrorText = "Enter a correct:  " + line;

            try
            {
                // The equipment box must hold at least 9 characters, parse to a positive long and
                // differ from FACTORY_EQUIPMENT_NO; for example '12345678' has 8 characters and
                // fails. The mask and the family prefix are not checked here, unlike in
                // SaveDeviceOnExtranet.
                if (tbEQ.Text == string.Empty || tbEQ.TextLength < 9 || equipmentNumber <= 0 || tbEQ.Text == FACTORY_EQUIPMENT_NO.ToString())
                {
                    ErrorText += "Equipment number  " + line;
                    if (tbEQ.Text == FACTORY_EQUIPMENT_NO.ToString()) { ErrorText += "The device number can not be saved in device with a factory equipment number."; }
                    bValueCorrect = false;
                }
           
                if (!bValueCorrect)
                { throw new Exception(ErrorText); }

                // Here the serial id is checked after the field checks, so field errors are
                // reported first.
                if (string.IsNullOrEmpty(_pcbSerialId))
                {
                    throw new Exception("Invalid PCB Serial id");
                }
                Logger.TextBoxLogger.AppendText(richTextBoxLog, "Start of registration of the equipment number in the device...", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                // ErrorText is cleared and reused as the success message below.
                ErrorText = string.Empty;
                string poNo = tbDealerPoNo.Text.Trim();

                garraliaInfo.p_EquipmentNr = equipmentNumber;
                garraliaInfo.p_DeviceType = DeviceType.Dummy_0xFF;

                try
                {
                    // A failure in the write, the box or the reread is only logged, with no
                    // message box.
                    this.WriteDeviceInfo(garraliaInfo);
                    ErrorText = "Equipment number has been write on device.";
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, ErrorText, Logger.TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);
                    if (!formIsClosed)
                    {
                        SafeThread.ShowModalMessageBox(this, ErrorText, "Writing in device", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        ReadDataInDevice();
                    }
                }
                catch
                {
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, "Unable to open GARRALIA Device COM port, test aborted", Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                }
            }
            catch (ObjectDisposedException) { }
            catch (Exception exception)
            {
                // ObjectDisposedException is dropped silently; any other exception is logged on
                // one line and shown in an error box.
                Logger.TextBoxLogger.AppendText(richTextBoxLog, exception.Message.Replace(line, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                SafeThread.ShowModalMessageBox(this, exception.Message, "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// create a new GARRALIA device on extranet
        /// </summary>
        void SaveDeviceOnExtranet()
        {
            string line = Environment.NewLine;
            try
            {
                GARRALIADeviceInfo garraliaInfo = new GARRALIADeviceInfo();
                long equipmentNumber;
                int garraliaOrder;
                int companyID = 0;
                bool bValueCorrect = true;
                long.TryParse(tbEQ.Text.Trim(), out equipmentNumber);
                string ErrorText = "Please enter a correct:  " + line;
                // An empty or unparseable order box leaves garraliaOrder at 0, and that 0 is what
                // gets sent when the box is empty.
                int.TryParse(tbGARRALIAOrderNo.Text.Trim(), out garraliaOrder);
                int.TryParse(tbAssignedCompanyID.Text.Trim(), out companyID);
                
                // Besides the checks in WriteInfoInDevice, the mask must be complete and
                // SharedMethods.IsDevicePrefixCorrect must accept the number for the Rapsodybox
                // family.
                if (tbEQ.Text == string.Empty || tbEQ.TextLength < 9 || equipmentNumber <= 0 || tbEQ.Text == FACTORY_EQUIPMENT_NO.ToString() || !tbEQ.MaskCompleted
                    || !SharedMethods.IsDevicePrefixCorrect(equipmentNumber, DeviceFamilyType.Rapsodybox))
                {
                    ErrorText += "Equipment number  " + line;
                    if (tbEQ.Text == FACTORY_EQUIPMENT_NO.ToString()) { ErrorText += "The device can not be registered with a factory equipment number." + line; }
                    bValueCorrect = false;
                }
                // The order number is optional; only a filled box is checked for a complete mask
                // and a positive value.
                if (tbGARRALIAOrderNo.Text != string.Empty)
                {
                    if (!tbGARRALIAOrderNo.MaskCompleted || garraliaOrder <= 0)
                    {
                        ErrorText += "GARRALIA order number  " + line;
                        bValueCorrect = false;
                    }
                }
                // An empty company ID box, or one that does not parse above zero, is rejected here.
                if (tbAssignedCompanyID.Text == string.Empty || companyID <= 0)
                {
                    ErrorText += "company ID  " + line;
                    bValueCorrect = false;
                }

                if (!bValueCorrect)
                { throw new Exception(ErrorText); }
                // As in WriteInfoInDevice, the serial id is checked only after the field checks
                // pass.
                if (string.IsNullOrEmpty(_pcbSerialId))
                {
                    throw new Exception("Invalid PCB Serial id");
                }
                Logger.TextBoxLogger.AppendText(richTextBoxLog, "Start of device registration in extranet...", Logger.TextBoxLogger.GetLogColor(LogLevel.INFO), false, true);
                ErrorText = string.Empty;
                string poNo = tbDealerPoNo.Text.Trim();

                // The record carries the equipment number, serial id, company, both order numbers,
                // comment and demo flag; the comment and demo flag are read through SafeThread.
                garraliaInfo.p_EquipmentNr = equipmentNumber;
                garraliaInfo.p_PcbSerialId = _pcbSerialId; //Not in UI but must existe in database before adding a device
                garraliaInfo.p_ExtranetAssignedCompanyId = companyID;
                // p_DeviceType stays Dummy_0xFF on the record, while GARRALIA_GR8RA is passed to
                // CreateDevice as a separate argument.
                garraliaInfo.p_DeviceType = DeviceType.Dummy_0xFF;
                garraliaInfo.p_GARRALIAPoNo = garraliaOrder;
                garraliaInfo.p_PoNo = poNo;
                garraliaInfo.p_EquipmentComment = SafeThread.GetText(textBoxDeviceComment);
                garraliaInfo.p_Demo = SafeThread.GetChecked(cbDemo);

                ExtranetResponse res = m_Extranet.CreateDevice(garraliaInfo, DeviceType.GARRALIA_GR8RA);

                //Log
                if (res.status != ExtranetResponse.Status.SUCCESS)
                {
                    // A failed create is logged in error colour but not thrown, so no message box
                    // appears and nothing is written to the device.
                    ErrorText = "Device could not be created on GARRALIA Extranet. Message: " + Environment.NewLine;
                    ErrorText += res.message + ". Action log: " + string.Join(" ", res.actions);
                    Logger.TextBoxLogger.AppendText(richTextBoxLog, ErrorText, Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                }
                else
                {
                    //Report the new Equipment ID create in extranet
                    XmlNode nodeDevice = res.xmlDocs.Last().SelectSingleNode("/response/output/data/device");
                    // The new extranet id comes from the id attribute at
                    // /response/output/data/device in the last response document; a missing node
                    // throws outside the inner try and reaches the outer error box.
                    garraliaInfo.p_ExtranetEquipmentId = Convert.ToInt32(nodeDevice.Attributes.GetNamedItem("id").Value);
                    // On success ErrorText holds the extranet message and action log, which
                    // becomes both the log line and the box text.
                    ErrorText = res.message + " Action log: " + string.Join(" ", res.actions) + "\n";
                    try
                    {
                        // The record written to the device now also carries the extranet equipment
                        // id.
                        this.WriteDeviceInfo(garraliaInfo);
                        Logger.TextBoxLogger.AppendText(richTextBoxLog, ErrorText, Logger.TextBoxLogger.GetLogColor(LogLevel.SUCCESS), false, true);
                        if (!formIsClosed)
                        {
                            SafeThread.ShowModalMessageBox(this, ErrorText, "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            ReadDataInDevice();
                            ReloadDataFromExtranet();
                        }

                    }
                    catch
                    {
                        // Failures in the write, the box or the refresh are only logged.
                        Logger.TextBoxLogger.AppendText(richTextBoxLog, "Unable to open GARRALIA Device COM port, test aborted", Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                    }
                }
            }
            catch (ObjectDisposedException) { }
            catch (Exception exception)
            {
                Logger.TextBoxLogger.AppendText(richTextBoxLog, exception.Message.Replace(line, string.Empty), Logger.TextBoxLogger.GetLogColor(LogLevel.ERROR), false, true);
                SafeThread.ShowModalMessageBox(this, exception.Message, "Saving Device", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        }

        #endregion

        #region MISC

        /// <summary>
        /// save input informations inside user settings
        /// </summary>
        public void SaveUserSettings()
        {

            // Each assignment only changes the in-memory settings; nothing is persisted until Save
            // at the end.
            Settings.Default.Size_Log_RAPsodyBox = splitContainer1.SplitterDistance;
            Settings.Default.Input_OpenWordDoc = checkBoxDocOpen.GetChecked();
            Settings.Default.Input_PrintWordDocCalib = checkBoxDocPrint.GetChecked();
            if (comboBoxPrinter.GetSelectedItem() != null)
            {
                Settings.Default.Input_Printer = comboBoxPrinter.GetSelectedItem().ToString();
            }
            if (comboBoxPrinterConnection.GetSelectedItem() != null)
            {
                Settings.Default.Input_Printer = comboBoxPrinterConnection.GetSelectedItem().ToString();
            }

            Settings.Default.Input_ReportPath = txtReportDir.Text;
            int temp;
            // Numeric boxes store their parsed value, or 0 when empty or not an integer; for
            // example a company ID box reading 'abc' stores 0.
            if (tbAssignedCompanyID.GetText() != string.Empty && int.TryParse(tbAssignedCompanyID.GetText(), out temp))
            {
                Settings.Default.Input_AssignedCompanyID = Convert.ToInt32(tbAssignedCompanyID.GetText());
            }
            else
            {
                Settings.Default.Input_AssignedCompanyID = 0;
            }
            // The order number must also be above 0 to be kept, so '0' stores 0.
            if (tbGARRALIAOrderNo.GetText() != string.Empty && int.TryParse(tbGARRALIAOrderNo.GetText(), out temp) && Convert.ToInt32(tbGARRALIAOrderNo.GetText()) > 0)
            {
                Settings.Default.Input_GARRALIAOrderNo = temp;
            }
            else
            {
                Settings.Default.Input_GARRALIAOrderNo = 0;
            }

            Settings.Default.Input_POno = tbDealerPoNo.GetText();
            Settings.Default.Input_DeviceCalibKeyPO = textBoxOrderDealerPo.GetText();

            if (tbPCB.GetText() != string.Empty && int.TryParse(tbPCB.GetText(), out temp))
            {
                Settings.Default.Input_PcbNo = temp;
            }
            else
            {
                Settings.Default.Input_PcbNo = 0;
            }

            if (tbBatchNo.GetText() != string.Empty && int.TryParse(tbBatchNo.GetText(), out temp))
            {
                Settings.Default.Input_BatchNo = temp;
            }
            else
            {
                Settings.Default.Input_BatchNo = 0;
            }

            // Batch month and year use Convert.ToInt16 without a parse check, so non-numeric text
            // throws FormatException out of this method before Save runs.
            if (tbBatchMonth.GetText() != string.Empty)
            {
                Settings.Default.Input_BatchMonth = Convert.ToInt16(tbBatchMonth.GetText());
            }
            else
            {
                Settings.Default.Input_BatchMonth = 0;
            }

            if (tbBatchYear.GetText() != string.Empty)
            {
                Settings.Default.Input_BatchYear = Convert.ToInt16(tbBatchYear.GetText());
            }
            else
            {
                Settings.Default.Input_BatchYear = 0;
            }

            // int.TryParse fails for values above 2147483647, so an equipment number larger than
            // that is stored as 0.
            if (tbEQ.GetText() != string.Empty && int.TryParse(tbEQ.GetText(), out temp))
            {
                Settings.Default.Input_EqNo = temp;
            }
            else
            {
                Settings.Default.Input_EqNo = 0;
            }
            Settings.Default.Input_PcbComment = textBoxPcbComment.GetText();
            Settings.Default.Input_DeviceComment = textBoxDeviceComment.GetText();
            Settings.Default.Input_DemoCb = cbDemo.GetChecked();

            // Writes every value set above to the user settings store.
            Settings.Default.Save();
        }

        /// <summary>
        /// load informations saved inside user settings
        /// </summary>
        private void LoadUserSettings()
        {
            // Stored values are copied into the m_tmp fields only; no control is changed here.
            m_tmpInputPcbNo = Settings.Default.Input_PcbNo;
            m_tmpInputBatchNo = Settings.Default.Input_BatchNo;
            m_tmpInputBatchMonth = Settings.Default.Input_BatchMonth;
            m_tmpInputBatchYear = Settings.Default.Input_BatchYear;
            m_tmpInputPcbComment = Settings.Default.Input_PcbComment;
            m_tmpInputEqNo = Settings.Default.Input_EqNo;
            m_tmpInputDeviceComment = Settings.Default.Input_DeviceComment;
            m_tmpInputDemo = Settings.Default.Input_DemoCb;
            m_tmpInputAssignedCompanyId = Settings.Default.Input_AssignedCompanyID;
            m_tmpInputPoNo = Settings.Default.Input_POno;
            m_tmpInputGARRALIAOrder = Settings.Default.Input_GARRALIAOrderNo;
        }

        /// <summary>
        /// look for the index corresponding to the info given
        /// </summary>
        /// <param name="info">info to find</param>
        /// <returns>index with found</returns>
        int FindIndexInfo(Info info)
        {
            // Scans listInfo in enumeration order and stops at the first key equal to info; when
            // no key matches, or the scan throws, 0 is returned, the same value as a match at the
            // first position.
            int index = 0;
            bool found = false;
            try
            {
                for (int i = 0; (i < listInfo.Count) && (!found); i++)
                {
                    if (listInfo.ElementAt(i).Key == info)
                    {
                        index = i;
                        found = true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return index;
        }

        /// <summary>
        /// change text of a label with dimension (widthxheight) of a control
        /// </summary>
        /// <param name="label"></param>
        /// <param name="ctrl"></param>
        void ChangeValueLabel(Label label, Control ctrl, bool location = false)
        {
            try
            {
                // The label shows 'width - height', for example '200 - 100'; with location set it
                // shows 'X - Y' instead. Any exception is ignored.
                if (!location) { label.SetText(ctrl.Size.Width.ToString() + " - " + ctrl.Size.Height.ToString()); }
                else { label.SetText(ctrl.Location.X.ToString() + " - " + ctrl.Location.Y.ToString()); }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// change status of a device
        /// </summary>
        /// <param name="pic"></param>
        /// <param name="status"></param>
        void ChangeDeviceStatus(PictureBox pic, bool status)
        {
            try
            {
                // true shows checkStatusImage and false shows uncheckStatusImage; any exception is
                // ignored.
                pic.SetImage(status ? checkStatusImage : uncheckStatusImage);
            }
            catch (Exception) { }
        }        

        #endregion


        /// <summary>
        /// closing events used when closing the form
        /// </summary>
        public void ClosingForm()
        {
            try
            {
                // Threads are killed before the box is disconnected; both calls share one try, so
                // if KillThread throws, DisconnectRAPsodyBox is skipped and the exception is
                // ignored.
                KillThread();
                DisconnectRAPsodyBox();                
            }
            catch (Exception) { }
        }

        /// <summary>
        /// reset devices status
        /// </summary>
        void ResetDeviceStatus()
        {
            try
            {
                // All three status icons go back to the question image; an exception stops the
                // remaining ones and is ignored.
                picBoxPcbRegisteredStatusValue.SetImage(Resources.status_question);
                picBoxDeviceRegisteredStatusValue.SetImage(Resources.status_question);
                picBoxDeviceCalibratedStatusValue.SetImage(Resources.status_question);
            }
            catch (Exception) { }         
        }
        #endregion
    }
}
