/*
 * Registers a checker's PCB and the device itself, either on the extranet web service or straight
 * into the device over its serial connection, and fills the assignment panel from a stored
 * extranet reply. Each save or write method first confirms that a checker answers on the port. It
 * then locks the controls and parses the form's text boxes into a Pcb, an SDTDeviceInfo or an
 * equipment number. Validation failures are collected into one exception message, which the outer
 * catch logs and shows. Valid data goes to the extranet, the device or both, after which the port
 * is closed, m_deviceInfo is updated and the lookups are refreshed. The finally blocks remove
 * saveProcessThread from listThreads and unlock the controls only while the form is open, and the
 * two device-only paths raise fromWriteDevice for their duration.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using SDT.SharedClasses;
using SDT.SharedClasses.CustomExceptions;
using SDT.SharedClasses.Enums;
using SDT.SharedClasses.Helpers;
using SDT.Updater;
using SelbeNor.Properties;
using SharedFormsClasses.Controls;
using SinuTestCommunication;
using SingletonLogger;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using WebserviceInterface;
using WebserviceInterface.Helpers;

namespace SelbeNor
{
    public partial class CheckerCalibrationForm
    {
        #region SavePcb Process
        /// <summary>
        /// Creates the PCB on the extranet first and then writes the number the extranet returns,
        /// together with the batch data, into the checker. When the port check fails,
        /// DisconnectDevice runs instead and no field is read or validated.
        /// </summary>
        private void SavePcbOnExtranet()
        {
            //Device is a Checker, not null or empty, and connected
            if (m_Checker.IsDeviceChecker(m_Checker.p_checkerCommunication.PortName, false))
            {
                // Locks the cursor, buttons and panels before any work; the finally block below
                // unlocks them again, but only while the form is still open.
                SetCursorAndEnabledButtonsAndPanels(false, false);
                string newLine = Environment.NewLine;
                try
                {
                    // The serial ID comes from the _pcbSerialId field, not from a text box, and is
                    // rejected further down when it is null or empty.
                    Pcb pcb = new Pcb()
                    {
                        m_pcbSerialId = _pcbSerialId,
                        m_pcbType = PcbType.SDTCheckerPCB
                    };
                    // TryParse writes 0 into the field when the text does not parse, for example
                    // "12a" gives 0. The range checks below therefore catch bad input through the
                    // value 0, not through the parse result.
                    int.TryParse(tbBatchYear.Text.Trim(), out pcb.m_batchYear);
                    int.TryParse(tbBatchMonth.Text.Trim(), out pcb.m_batchMonth);
                    int.TryParse(tbBatchNo.Text.Trim(), out pcb.m_batchNr);
                    // The issue is parsed, but no check below looks at it, so text that does not
                    // parse is sent as 0.
                    int.TryParse(tbPcbIssue.Text.Trim(), out pcb.m_issue);
                    // An empty PCB number stays 0 here. The check below only tests the number when
                    // the box has text, so an empty box is sent as 0 and the extranet reply
                    // supplies the number.
                    int.TryParse(tbPCBNo.Text.Trim(), out pcb.m_pcbNr);
                    pcb.m_comment = tbPcbComment.Text;
                    bool isComplete = true;
                    // Each failed check appends one line to this text and clears isComplete, so a
                    // single exception lists every bad field at once.
                    string messageText = "Please enter a correct:   " + newLine;
                    //Init msgs details
                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog,
                        "Start of PCB registration in extranet...",
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                    // The serial ID is checked on its own, before the field checks, so its message
                    // is never mixed into the field list.
                    if (string.IsNullOrEmpty(pcb.m_pcbSerialId))
                    {
                        throw new Exception("Invalid PCB Serial id");
                    }
                    // A typed PCB number must fill the mask, parse to a positive value and differ
                    // from the one value compared here. For example, "0" fails through m_pcbNr <=
                    // 0.
                    if (tbPCBNo.Text != string.Empty && (!tbPCBNo.MaskCompleted || pcb.m_pcbNr <= 0 || tbPCBNo.Text == 548999999.ToString()))
                    {
                        messageText += "PCB number  " + newLine;
                        if (tbPCBNo.Text == 548999999.ToString())
                        {
                            messageText += "The PCB can not be registered with a factory number." + newLine;
                        }
                        isComplete = false;
                    }
                    // The batch number is required: empty text, or text that parses to 0 or less,
                    // adds the batch number line.
                    if (tbBatchNo.Text == string.Empty || (pcb.m_batchNr <= 0))
                    {
                        messageText += "Batch number  " + newLine;
                        isComplete = false;
                    }
                    // The month must lie in 1..12. "13" parses to 13 and fails the upper bound,
                    // while "ab" parses to 0 and fails the lower one.
                    if (tbBatchMonth.Text == string.Empty || pcb.m_batchMonth <= 0
                        || pcb.m_batchMonth > 12)
                    {
                        messageText += "Batch month  " + newLine;
                        isComplete = false;
                    }
                    // The year only has to be positive; there is no upper bound and no digit
                    // count.
                    if (tbBatchYear.Text == string.Empty || pcb.m_batchYear <= 0)
                    {
                        messageText += "Batch year  " + newLine;
                        isComplete = false;
                    }

                    // Throwing here skips both the extranet call and the device write. The outer
                    // catch logs the text with its line breaks removed and shows it unchanged in a
                    // message box.
                    if (!isComplete)
                    {
                        throw new Exception(messageText);
                    }

                    //Sending Auto-Save request to extranet
                    Result oResult = m_Extranet.CreatePcb(pcb);
                    // A status other than RS_OK becomes an exception that carries the service
                    // message and the action log joined by spaces, so the device is not written.
                    if (oResult.status != Result.ResultStatus.RS_OK)
                    {
                        throw new Exception("PCB could not be created on SDT Extranet. Message: "
                            + oResult.message + ". Action log: " + string.Join(" ", oResult.actions.ToArray()));
                    }
                    else
                    {
                        // The first response document holds the created pcb element; its pcb_no
                        // attribute replaces whatever number was typed.
                        var responseDataNode = oResult.responses[0].
                            SelectSingleNode("/response/output/data/pcb");

                        // If pcb_no is not numeric, Convert.ToInt32 throws and the outer catch
                        // reports the error, even though the PCB already exists on the extranet at
                        // that point.
                        pcb.m_pcbNr = Convert.ToInt32(responseDataNode.Attributes.GetNamedItem("pcb_no").Value);
                        // Any exception from here on, including one from the lookups after the
                        // message box, is handled by the inner catch and shown with the serial
                        // port message.
                        try
                        {
                            // The old-firmware flag the checker reports is passed through with the
                            // numbers. The port is then closed before the display copy is updated.
                            m_Checker.p_checkerCommunication.WritePcbInfo(pcb.m_pcbNr,
                                                                          pcb.m_batchNr,
                                                                          pcb.m_batchYear,
                                                                          pcb.m_batchMonth,
                                                                          m_Checker.p_OldFirmware);
                            //close port before disconnecting testjet
                            CloseCheckerPort();
                            //Refresh display
                            m_deviceInfo.p_PcbNr = pcb.m_pcbNr;
                            // m_deviceInfo is set to the values just written, so the display
                            // matches the device without reading it back.
                            m_deviceInfo.p_BatchNr = pcb.m_batchNr;
                            m_deviceInfo.p_BatchMonth = pcb.m_batchMonth;
                            m_deviceInfo.p_BatchYear = pcb.m_batchYear;
                            if (!tbPCBNo.Text.Equals(pcb.m_pcbNr))
                            {
                                // Puts the extranet-assigned number into the box, which matters
                                // when the box was left empty and sent as 0.
                                SafeThread.SetText(tbPCBNo, pcb.m_pcbNr.ToString());
                            }
                            //Show result
                            string messageResult = "PCB with serial ID " + pcb.m_pcbSerialId + " has been saved on SDT Extranet; PCB No: " + pcb.m_pcbNr + ".";
                            SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, messageResult,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                            // Once the form is closed, the message box and the refreshes are
                            // skipped; the device write and the log entry have already happened by
                            // then.
                            if (!formIsClosed)
                            {
                                SafeThread.ShowModalMessageBox(this, messageResult, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                //update lookup table
                                LookupPCBInfo();
                                // The message box is modal, so the PCB lookup, the new-PCB check
                                // and the registration check run in that order only after the user
                                // dismisses it.
                                IsNewPcb();
                                CheckDeviceAndPcbRegisterOnExtranet(false, true);//true only if not disconnected
                            }
                        }
                        catch (Exception)
                        {
                            //trum002 cannot open port
                            string errMsg = "Unable to open SDT Device serial port, test aborted";
                            SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, errMsg,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                            SafeThread.ShowModalMessageBox(this, errMsg, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Line breaks are removed for the one-line log entry, while the message box
                    // keeps each field on its own line.
                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, ex.Message.Replace(newLine, string.Empty),
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    SafeThread.ShowModalMessageBox(this, ex.Message, "Saving PCB", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                finally
                {
                    if (!formIsClosed)
                    {
                        // Removing the thread from the list and unlocking the controls are both
                        // skipped when the form has been closed.
                        SharedMethods.RemoveThread(saveProcessThread, ref listThreads);
                        SetCursorAndEnabledButtonsAndPanels(true, false);
                    }
                }
            }
            else
            {
                // With no checker answering on the port, the connection is dropped and the
                // controls are unlocked; nothing is saved.
                DisconnectDevice();
            }
        }
        #endregion
        /// <summary>
        /// Writes the typed PCB number and batch data straight into the checker without contacting
        /// the extranet, then updates the display copy. Validation matches SavePcbOnExtranet,
        /// except that the PCB number is required; the comment box is not read, and no lookup
        /// follows the write.
        /// </summary>
        private void ForceWritePcb()
        {
            //Device is a Checker, not null or empty, and connected
            if (m_Checker.IsDeviceChecker(m_Checker.p_checkerCommunication.PortName, false))
            {
                SetCursorAndEnabledButtonsAndPanels(false, false);
                string newLine = Environment.NewLine;
                try
                {
                    Pcb pcb = new Pcb()
                    {
                        m_pcbSerialId = _pcbSerialId,
                        m_pcbType = PcbType.SDTCheckerPCB
                    };
                    int.TryParse(tbBatchYear.Text.Trim(), out pcb.m_batchYear);
                    int.TryParse(tbBatchMonth.Text.Trim(), out pcb.m_batchMonth);
                    int.TryParse(tbBatchNo.Text.Trim(), out pcb.m_batchNr);
                    // As on the extranet path, the issue is parsed but neither checked nor written
                    // to the device.
                    int.TryParse(tbPcbIssue.Text.Trim(), out pcb.m_issue);
                    // No extranet number comes back on this path, so the typed PCB number is what
                    // gets written. An empty box is therefore rejected below.
                    int.TryParse(tbPCBNo.Text.Trim(), out pcb.m_pcbNr);
                    bool isComplete = true;
                    string messageText = "Please enter a correct:  " + newLine;
                    //Init msgs details
                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog,
                        "Start of PCB registration in Device...",
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                    if (string.IsNullOrEmpty(pcb.m_pcbSerialId))
                    {
                        throw new Exception("Invalid PCB Serial id");
                    }
                    // Unlike the extranet path, an empty box fails here as well. Empty text, a
                    // partly filled mask, 0 or the one special value all add the PCB number line.
                    if (tbPCBNo.Text == string.Empty || !tbPCBNo.MaskCompleted || pcb.m_pcbNr <= 0 || tbPCBNo.Text == 548999999.ToString())
                    {
                        messageText += "PCB number  " + newLine;
                        if (tbPCBNo.Text == 548999999.ToString())
                        {
                            messageText += "The PCB can not be registered with a factory number.";
                        }
                        isComplete = false;
                    }
                    if (tbBatchNo.Text == string.Empty || (pcb.m_batchNr <= 0))
                    {
                        messageText += "Batch number  " + newLine;
                        isComplete = false;
                    }
                    if (tbBatchMonth.Text == string.Empty || pcb.m_batchMonth <= 0
                        || pcb.m_batchMonth > 12)
                    {
                        messageText += "Batch month  " + newLine;
                        isComplete = false;
                    }
                    if (tbBatchYear.Text == string.Empty || pcb.m_batchYear <= 0)
                    {
                        messageText += "Batch year  " + newLine;
                        isComplete = false;
                    }

                    if (!isComplete)
                    {
                        throw new Exception(messageText);
                    }

                    // The flag is raised only after validation has passed, and the finally block
                    // clears it whatever the outcome.
                    fromWriteDevice = true;
                    try
                    {
                        // The typed number goes to the device unchanged, because no extranet reply
                        // exists on this path to replace it.
                        m_Checker.p_checkerCommunication.WritePcbInfo(pcb.m_pcbNr,
                                                                          pcb.m_batchNr,
                                                                          pcb.m_batchYear,
                                                                          pcb.m_batchMonth,
                                                                          m_Checker.p_OldFirmware);
                        //close port before disconnecting testjet
                        CloseCheckerPort();
                        //Refresh display
                        m_deviceInfo.p_PcbNr = pcb.m_pcbNr;
                        m_deviceInfo.p_BatchNr = pcb.m_batchNr;
                        m_deviceInfo.p_BatchMonth = pcb.m_batchMonth;
                        m_deviceInfo.p_BatchYear = pcb.m_batchYear;
                        //Show result
                        string messageResult = "PCB with serial ID " + pcb.m_pcbSerialId + " has been saved on Device; PCB No: " + pcb.m_pcbNr + ".";
                        SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, messageResult,
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                        if (!formIsClosed)
                        {
                            SafeThread.ShowModalMessageBox(this, messageResult, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                        }
                    }
                    catch (Exception)
                    {
                        //trum002 cannot open port
                        string errMsg = "Unable to open SDT Device serial port, test aborted";
                        // A failure in the write or the port close ends up here with the port
                        // message; this box uses the information icon and no caption, unlike the
                        // outer catch.
                        SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, errMsg,
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        SafeThread.ShowModalMessageBox(this, errMsg, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    }
                }
                catch (Exception ex)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, ex.Message.Replace(newLine, string.Empty),
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    SafeThread.ShowModalMessageBox(this, ex.Message, "Writing PCB",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                finally
                {
                    // Cleanup of the thread list and the controls depends on the form being open.
                    if (!formIsClosed)
                    {
                        SharedMethods.RemoveThread(saveProcessThread, ref listThreads);
                        SetCursorAndEnabledButtonsAndPanels(true, false);
                    }
                    // fromWriteDevice is cleared outside the formIsClosed test, so it is reset
                    // even after the form has closed.
                    fromWriteDevice = false;
                }
            }
            else
            {
                DisconnectDevice();
            }
        }
        /// <summary>
        /// This is the shared fallback for every save and write path when the port check fails. It
        /// logs an orange notice, calls Disconnect(false) and unlocks the controls.
        /// </summary>
        private void DisconnectDevice()
        {
            SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "Cannot access to Checker Portcom, please make sure the device is powered on.",
            Color.Orange, true, true);
            Disconnect(false);
            SetCursorAndEnabledButtonsAndPanels(true, false);
        }
        //---------------------------------------
        private void ForceWriteInDevice()
        {
            //Device is a Checker, not null or empty, and connected
            if (m_Checker.IsDeviceChecker(m_Checker.p_checkerCommunication.PortName, false))
            {
                // Writes only the equipment number into the checker and does not contact the
                // extranet. Validation covers emptiness, digit count, sign and the special value;
                // the checker prefix test that SaveDeviceOnExtranet applies is not made here.
                SetCursorAndEnabledButtonsAndPanels(false, false);

                try
                {
                    long equipmentNr;
                    bool isComplete = true;

                    // A failed parse leaves 0, whose text "0" has length 1 and so fails the length
                    // check below.
                    long.TryParse(tbEQ.Text.Trim(), out equipmentNr);
                    string messageText = "Please enter a correct: " + Environment.NewLine;

                    // At least nine digits are required: 123456789 passes and 12345678 fails. The
                    // parse drops leading zeros, so "012345678" counts as eight digits and fails.
                    if (tbEQ.Text == string.Empty || equipmentNr.ToString().Length < 9 || equipmentNr <= 0 || tbEQ.Text == 549999999.ToString())
                    {
                        messageText += "Equipment number ";
                        if (tbEQ.Text == 549999999.ToString())
                        {
                            messageText += "The device can not be registered with a factory equipment number.";
                        }
                        isComplete = false;
                    }

                    if (!isComplete)
                    {
                        throw new Exception(messageText);
                    }
                    // The serial ID is tested after the field checks, so a bad equipment number is
                    // reported first even when the ID is also missing.
                    if (string.IsNullOrEmpty(_pcbSerialId))
                    {
                        throw new Exception("Invalid PCB Serial id");
                    }
                    // The flag is raised only once all input is accepted, just before the device
                    // write, and the finally block clears it.
                    fromWriteDevice = true;

                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "Start of device registration in Device...",
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                    // messageText is reused for the success text once validation is over.
                    messageText = "Device with equipment number "
                     + equipmentNr.ToString() + " has been saved on Device. ";

                    // Errors from the write, the port close or the follow-up lookups are only
                    // logged in the catch below; unlike in ForceWritePcb, no message box appears
                    // for them.
                    try
                    {
                        // The equipment number is written using the checker's old-firmware flag,
                        // then the port is closed before the display copy changes.
                        m_Checker.p_checkerCommunication.WriteEquipmentNrInDevice(equipmentNr, m_Checker.p_OldFirmware);
                        //close port before disconnecting testjet
                        CloseCheckerPort();
                        //Refresh display
                        m_deviceInfo.p_EquipmentNr = equipmentNr;
                        SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, messageText,
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                        if (!formIsClosed)
                        {
                            SafeThread.ShowModalMessageBox(this, messageText, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            //update lookup table
                            LookupDeviceInfo(-1);
                            // These refreshes run after the modal success box is dismissed, and
                            // only while the form is open.
                            CheckDeviceAndPcbRegisterOnExtranet(true, true);//true only if not disconnected
                        }

                    }
                    catch (Exception)
                    {
                        //trum002 cannot open port
                        SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "Unable to open SDT Device serial port, test aborted",
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }
                }
                catch (Exception ex)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, ex.Message.Replace(Environment.NewLine, string.Empty),
                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    SafeThread.ShowModalMessageBox(this, ex.Message, "Writing device", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                finally
                {
                    if (!formIsClosed)
                    {
                        // Cleanup matches the other paths and is skipped once the form is closed.
                        SharedMethods.RemoveThread(saveProcessThread, ref listThreads);
                        SetCursorAndEnabledButtonsAndPanels(true, false);
                    }
                    // Cleared outside the formIsClosed test so that the flag never stays raised.
                    fromWriteDevice = false;
                }
            }
            else
            {
                DisconnectDevice();
            }
        }
        //---------------------------------------
        private void SaveDeviceOnExtranet()
        {
            //Device is a Checker, not null or empty, and connected
            if (m_Checker.IsDeviceChecker(m_Checker.p_checkerCommunication.PortName, false))
            {
                // Creates the checker's device record on the extranet, then writes the same
                // equipment number into the checker. Unlike the PCB path, an extranet failure is
                // only logged, not thrown, so no message box appears for it.
                SetCursorAndEnabledButtonsAndPanels(false, false);
                string newLine = Environment.NewLine;
                try
                {
                    // Filled only after validation passes; the extranet id is added to it once the
                    // reply arrives.
                    SDTDeviceInfo deviceInfo = new SDTDeviceInfo();
                    long equipmentNr;
                    int sdtOrderNumber = 0, companyId;
                    bool isComplete = true;

                    long.TryParse(tbEQ.Text.Trim(), out equipmentNr);
                    string messageText = "Please enter a correct :  " + newLine;
                    // An empty order number stays 0 and is allowed; only text that is actually
                    // typed is validated below.
                    int.TryParse(tbSDTOrderNo.Text.Trim(), out sdtOrderNumber);
                    int.TryParse(tbAssignedCompanyID.Text.Trim(), out companyId);

                    // Besides the nine-digit, positive and special-value rules, the number must
                    // carry a prefix that SharedMethods.IsDevicePrefixCorrect accepts for the
                    // Checkers family.
                    if (tbEQ.Text == string.Empty || equipmentNr.ToString().Length < 9 || equipmentNr <= 0 ||
                        tbEQ.Text == 549999999.ToString() || !SharedMethods.IsDevicePrefixCorrect(equipmentNr, DeviceFamilyType.Checkers))
                    {
                        messageText += "Equipment number  " + newLine;
                        if (tbEQ.Text == 549999999.ToString())
                        {
                            messageText += "The device can not be registered with a factory equipment number." + newLine;
                        }
                        isComplete = false;
                    }
                    // A typed order number must fill its mask and parse to a positive value; for
                    // example, "0" fails.
                    if (tbSDTOrderNo.Text != string.Empty)
                    {
                        if (!tbSDTOrderNo.MaskCompleted || sdtOrderNumber <= 0)
                        {
                            messageText += "SDT order number  " + newLine;
                            isComplete = false;
                        }
                    }
                    // The company entry is rejected when the box is empty or the parsed id is not
                    // positive.
                    if (tbAssignedCompanyID.Text == string.Empty || companyId <= 0)
                    {
                        messageText += "Company ID  " + newLine;
                        isComplete = false;
                    }
                    if (!isComplete)
                    {
                        throw new Exception(messageText);
                    }
                    if (string.IsNullOrEmpty(_pcbSerialId))
                    {
                        throw new Exception("Invalid PCB Serial id");
                    }

                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "Start of device registration in extranet...",
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                    // Cleared so that it can carry either the error text or the success text from
                    // the call below.
                    messageText = string.Empty;
                    // The customer order number is trimmed and sent as free text without any
                    // check.
                    string customerPONo = tbCusPO.Text.Trim();

                    deviceInfo.p_EquipmentNr = equipmentNr;
                    deviceInfo.p_PcbSerialId = _pcbSerialId;
                    deviceInfo.p_ExtranetAssignedCompanyId = companyId;
                    deviceInfo.p_SDTPoNo = sdtOrderNumber;
                    deviceInfo.p_PoNo = customerPONo;
                    // The comment and the demo flag are read through the SafeThread helpers and
                    // sent without validation.
                    deviceInfo.p_EquipmentComment = SafeThread.GetText(tbDeviceComment);
                    deviceInfo.p_Demo = SafeThread.GetChecked(cbDemo);
                    // Sending Auto-Save request to extranet
                    ExtranetResponse oResult = m_Extranet.CreateDevice(deviceInfo, DeviceType.Checker);
                    // On failure, the message and the joined action log go to the log box only,
                    // and the device is not written.
                    if (oResult.status != ExtranetResponse.Status.RS_OK)
                    {
                        messageText = "Device could not be created on SDT Extranet. Message: " + Environment.NewLine;
                        messageText += oResult.message + ". Action log: " + string.Join(" ", oResult.actions.ToArray());
                        SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, messageText,
                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    }
                    else
                    {
                        // The last reply document holds the created device; its id attribute is
                        // stored in p_ExtranetEquipmentId on this local object only.
                        var responseDataNode = oResult.xmlDocs.Last().
                            SelectSingleNode("/response/output/data/device");

                        deviceInfo.p_ExtranetEquipmentId = Convert.ToInt32(responseDataNode.Attributes.GetNamedItem("id").Value);
                        // The success text is the service message followed by its action log
                        // joined with spaces.
                        messageText = oResult.message + " Action log: " + string.Join(" ", oResult.actions.ToArray());
                        try
                        {
                            // The equipment number written to the checker is the validated one
                            // stored in deviceInfo, so the device and the extranet record match.
                            m_Checker.p_checkerCommunication.WriteEquipmentNrInDevice(deviceInfo.p_EquipmentNr, m_Checker.p_OldFirmware);
                            //close port before disconnecting testjet
                            CloseCheckerPort();
                            //Refresh display
                            m_deviceInfo.p_EquipmentNr = deviceInfo.p_EquipmentNr;
                            SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, messageText,
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Success), false, true);
                            if (!formIsClosed)
                            {
                                SafeThread.ShowModalMessageBox(this, messageText, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                                //update lookup table
                                LookupDeviceInfo(-1);
                                // After the modal box is dismissed, the device lookup, the
                                // new-device check and the registration check run in that order.
                                IsNewDevice();
                                CheckDeviceAndPcbRegisterOnExtranet(true, false);//true only if not disconnected
                            }
                        }
                        catch (Exception)
                        {
                            //trum002 cannot open port
                            SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, "Unable to open SDT Device serial port, test aborted",
                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Validation errors and thrown extranet or parsing errors are logged on one
                    // line and shown with the "Saving Device" caption.
                    SingletonLogger.Logger.TextBoxLogger.AppendText(tboxLog, ex.Message.Replace(newLine, string.Empty),
                       SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                    SafeThread.ShowModalMessageBox(this, ex.Message, "Saving Device", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                }
                finally
                {
                    if (!formIsClosed)
                    {
                        // Unlike the two device-only paths, this method never raises
                        // fromWriteDevice, so there is nothing to reset here.
                        SharedMethods.RemoveThread(saveProcessThread, ref listThreads);
                        SetCursorAndEnabledButtonsAndPanels(true, false);
                    }
                }
            }
            else
            {
                DisconnectDevice();
            }
        }
        /// <summary>
        /// Locks the controls, repaints the form through SafeThread.InvokeMethod, reloads the PCB
        /// and device data, then unlocks. It neither checks the port nor catches errors.
        /// </summary>
        private void ReloadDataFromExtranet()
        {
            SetCursorAndEnabledButtonsAndPanels(false, false);
            // formIsClosed is passed by value together with the Refresh delegate, so it is read at
            // the moment of this call.
            SafeThread.InvokeMethod(this, new ThreadStart(Refresh), formIsClosed);
            LookupPCBInfo();
            LookupDeviceInfo(-1);
            SetCursorAndEnabledButtonsAndPanels(true, false);
        }
        #region Methods
        /// <summary>
        /// Chooses the connection picture from m_deviceInfo.p_DeviceType. CheckerLEAK and
        /// CheckerTLM share one image, and any type not listed falls back to the blank picture.
        /// </summary>
        private void UpdateConnectionPictureBox()
        {
            if (m_deviceInfo.p_DeviceType == DeviceType.CheckerLUBE)
            {
                RefreshPictureBoxSinutestCheckerConnection(Resources.SinutestLUBECheckerConnectionTest);
            }
            else if (m_deviceInfo.p_DeviceType == DeviceType.CheckerLEAK || m_deviceInfo.p_DeviceType == DeviceType.CheckerTLM)
            {
                RefreshPictureBoxSinutestCheckerConnection(Resources.SinutestLEAKCheckerConnectionTest);
            }
            else if (m_deviceInfo.p_DeviceType == DeviceType.CheckerTIGHT)
            {
                RefreshPictureBoxSinutestCheckerConnection(Resources.SinutestTIGHTCheckerConnectionTest);
            }
            else if (m_deviceInfo.p_DeviceType == DeviceType.CheckerTRAP)
            {
                RefreshPictureBoxSinutestCheckerConnection(Resources.SinutestTRAPCheckerConnectionTest);
            }
            else if (m_deviceInfo.p_DeviceType == DeviceType.CheckerTKSU)
            {
                RefreshPictureBoxSinutestCheckerConnection(Resources.SinutestTKSU10ConnectionTest);
            }
            else if (m_deviceInfo.p_DeviceType == DeviceType.Hatch)
            {
                RefreshPictureBoxSinutestCheckerConnection(Resources.SinutestHATCHeckerConnectionTest);
            }
            else if (m_deviceInfo.p_DeviceType == DeviceType.SinutestULTRA)
            {
                RefreshPictureBoxSinutestCheckerConnection(Resources.SinutestULTRACheckerConnection);
            }
            else if (m_deviceInfo.p_DeviceType == DeviceType.CheckerTLGU)
            {
                RefreshPictureBoxSinutestCheckerConnection(Resources.SinutestTLGU10ConnectionTest);
            }
            else
            {
                RefreshPictureBoxSinutestCheckerConnection(Resources.SinutestBLANKConnectionTest);
            }
        }

        /// <summary>
        /// Fills the assignment panel from the first document of m_deviceInfoExtranetResponse and
        /// does nothing when no response is stored. Company, contact, country and region are read
        /// as separate nodes under the device element. Optional rows are shown or hidden, email
        /// boxes are resized by length, and AssignementInfoActions(true) runs at the end.
        /// </summary>
        private void ShowAssignmentInfo()
        {
            if (m_deviceInfoExtranetResponse != null)
            {
                // All four nodes are queried from the same first document, under
                // /response/output/data/device.
                XmlNode companyNode = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company");

                XmlNode contactNode = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_contact");
                XmlNode countryNode = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_country");
                XmlNode regionNode = m_deviceInfoExtranetResponse.xmlDocs[0].SelectSingleNode("/response/output/data/device/assigned_company_region");

                SafeThread.SetText(txtLblCompanyAddressLine1, companyNode.Attributes.GetNamedItem("address_line1").Value);
                SafeThread.SetText(txtLblCompanyAddressLine2, companyNode.Attributes.GetNamedItem("address_line2").Value);

                string adminEmail = companyNode.Attributes.GetNamedItem("admin_email").Value;
                // Spaces are removed from the email before it is displayed, so the length check
                // below measures the text without them.
                SafeThread.SetText(txtLblCompanyAdminEmail, adminEmail.Replace(" ", string.Empty));

                // Emails longer than 65 characters get a taller, bordered box with a horizontal
                // scrollbar. For example, a 70-character address gets height 40, while a
                // 30-character one gets height 20 and no border.
                const int EMAIL_MAX_LENGTH = 65;
                if (SafeThread.GetText(txtLblCompanyAdminEmail).Length > EMAIL_MAX_LENGTH)
                {
                    SafeThread.SetHeight(txtLblCompanyAdminEmail, 40);
                    SafeThread.SetBorderStyle(txtLblCompanyAdminEmail, BorderStyle.Fixed3D);
                    SafeThread.SetScrollBars(txtLblCompanyAdminEmail, ScrollBars.Horizontal);
                }
                else
                {
                    SafeThread.SetHeight(txtLblCompanyAdminEmail, 20);
                    SafeThread.SetBorderStyle(txtLblCompanyAdminEmail, BorderStyle.None);
                    SafeThread.SetScrollBars(txtLblCompanyAdminEmail, ScrollBars.None);
                }

                SafeThread.SetText(txtLblCompanyCity, companyNode.Attributes.GetNamedItem("city").Value);
                SafeThread.SetText(txtLblCompanyZip, companyNode.Attributes.GetNamedItem("zipcode").Value);

                // The region label and its value are shown only when the region's name attribute
                // is non-empty; otherwise both are hidden.
                if (regionNode.Attributes.GetNamedItem("name").Value != string.Empty)
                {
                    SafeThread.SetVisibility(lblCompanyRegion, true);
                    SafeThread.SetVisibility(txtLblCompanyRegion, true);
                    SafeThread.SetText(txtLblCompanyRegion, regionNode.Attributes.GetNamedItem("name").Value);
                }
                else
                {
                    SafeThread.SetVisibility(lblCompanyRegion, false);
                    SafeThread.SetVisibility(txtLblCompanyRegion, false);
                }

                if (countryNode != null)
                {
                    SafeThread.SetText(txtLblCompanyCountry, countryNode.Attributes.GetNamedItem("name").Value);
                }

                // The title is built as id, a dot and the name, for example "42. Acme". The
                // contact's full name may be appended after a comma below.
                if (companyNode != null)
                {
                    SafeThread.SetText(txtLblAssignedToTitle,
                                       companyNode.Attributes.GetNamedItem("id").Value + ". " + companyNode.Attributes.GetNamedItem("name").Value);
                }

                // An empty contact id hides the contact email row. Otherwise the contact's full
                // name is appended to the title and the email follows the same 65-character sizing
                // rule.
                if (contactNode.Attributes.GetNamedItem("id").Value != string.Empty)
                {
                    SafeThread.SetVisibility(lblContactEmail, true);
                    SafeThread.SetVisibility(txtLblContactEmail, true);
                    SafeThread.SetText(txtLblAssignedToTitle, SafeThread.GetText(txtLblAssignedToTitle) + ", " + contactNode.Attributes.GetNamedItem("full_name").Value);

                    string email = contactNode.Attributes.GetNamedItem("email").Value;
                    SafeThread.SetText(txtLblContactEmail, email.Replace(" ", string.Empty));

                    if (SafeThread.GetText(txtLblContactEmail).Length > EMAIL_MAX_LENGTH)
                    {
                        SafeThread.SetHeight(txtLblContactEmail, 40);
                        SafeThread.SetBorderStyle(txtLblContactEmail, BorderStyle.Fixed3D);
                        SafeThread.SetScrollBars(txtLblContactEmail, ScrollBars.Horizontal);
                    }
                    else
                    {
                        SafeThread.SetHeight(txtLblContactEmail, 20);
                        SafeThread.SetBorderStyle(txtLblContactEmail, BorderStyle.None);
                        SafeThread.SetScrollBars(txtLblContactEmail, ScrollBars.None);
                    }
                }
                else
                {
                    SafeThread.SetVisibility(lblContactEmail, false);
                    SafeThread.SetVisibility(txtLblContactEmail, false);
                }
                // AssignementInfoActions(true) runs only when a stored response was present, after
                // every field has been set.
                AssignementInfoActions(true);
            }
        }
        #endregion
    }
}
