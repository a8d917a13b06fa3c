/*
 * Reads a connected device's hardware and firmware data into a device-info object, looks the
 * device and its PCB up on the Extranet, and shows the combined result in the form. ReadSonaVuInfo
 * fills m_deviceInfo from the device. LookupPCBInfo and LookupDeviceInfo fill m_deviceInfoExtranet
 * and set the m_pcbRegistered and m_deviceRegistered flags, which InitDeviceInfo,
 * CheckFirmwareUpdate and CreateCalibrationKey then read. When a lookup fails, InitDeviceInfo
 * falls back to the inputs that LoadUserSettings restored and SaveUserSettings persists.
 * Calibration runs as key creation, then a calibration session, then a report upload, and each of
 * these steps logs its own errors to the log box instead of throwing.
 */
using System;
using System.Security;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Linq;
using WebserviceInterface;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Keys;
using SharedFormsClasses.Types;
using SharedFormsClasses.Reports;
using Resources = SharedFormsClasses.Properties.Resources;
using SingletonLogger;
using SharedFormsClasses.Style;
using System.Linq;

namespace SonaVuManagement
{
    public partial class SonaVuManagementForm : Form
    {
        #region Firmware
        /// <summary>
        /// Returns true only when the device is registered and its firmware number is strictly
        /// greater than the Extranet record's. For example, device 105 against Extranet 104 gives
        /// true, while 104 against 104 gives false.
        /// </summary>
        private bool CheckFirmwareUpdate()
        {
            // The registered flag is tested first, and && short-circuits. So the Extranet record
            // is not read at all when no device lookup has succeeded.
            return (m_deviceRegistered && (m_deviceInfo.p_FirmwareVersionNo > m_deviceInfoExtranet.p_FirmwareVersionNo));
        }
        #endregion

        /// <summary>
        /// Passing false shows the wait cursor and disables the device-info fields, buttons and
        /// panels. Passing true restores the default cursor and re-enables them. EnablePanels still
        /// keeps the device-info group disabled for users who cannot save.
        /// </summary>
        private void SetLockComponents(bool enable)
        {
            if (enable)
            {
                SafeThread.SetCursor(this, Cursors.Default);
            }
            else
            {
                SafeThread.SetCursor(this, Cursors.WaitCursor);
            }

            // The group box children are toggled one by one here, and EnablePanels then sets the
            // group box itself. A child marked enabled inside a disabled box still cannot be used.
            EnabledControlsGroupBox(enable);
            EnableButtons(enable);
            EnablePanels(enable);
        }

        /// <summary>
        /// Function to Enabled or Disabled all the controls of group device info.
        /// </summary>
        /// <param name="enable">True to enable or false to disable</param>
        private void EnabledControlsGroupBox(bool enable)
        {
            // The Controls collection enumerates only Control instances, so the cast below matches
            // every item.
            foreach (var item in ultraGroupBoxDeviceInfo.Controls)
            {
                SafeThread.SetEnability((Control)item, enable);
            }
        }

        #region Object Data

        /// <summary>
        /// Function to read SonaVu system and firmware versions
        /// </summary>
        private void ReadSonaVuInfo()
        {
            // Any exception raised while reading the device is logged as critical and swallowed.
            // Callers get no signal that reading failed.
            try
            {
                // With no device object, m_deviceInfo keeps whatever it held before.
                if (m_sonavu != null)
                {

                    // A fresh object replaces the old one before any field is read. A failure
                    // part-way therefore leaves a partly filled m_deviceInfo. Extranet-only fields
                    // from an earlier lookup are also gone until LookupDeviceInfo copies them in
                    // again.
                    m_deviceInfo = new GARRALIADeviceInfo();
                    m_deviceInfo.p_PcbSerialId = m_sonavu.ExtranetSerialNumber.ToString();
                    m_deviceInfo.p_PcbNr = m_sonavu.ExtranetSerialNumber <= int.MaxValue ? (int)m_sonavu.ExtranetSerialNumber : 0;   // an int: no PCB number for a serial past int.MaxValue
                    m_deviceInfo.p_EquipmentNr = m_sonavu.ExtranetSerialNumber;
                    m_deviceInfo.p_DeviceType = GARRALIA.SharedClasses.Enums.DeviceType.SonaVu;
                    // The device's system info text serves as the equipment comment until
                    // LookupDeviceInfo overwrites it with the Extranet comment.
                    m_deviceInfo.p_EquipmentComment = m_sonavu.SonaVuSystemInfo();
                    // This integer form of the firmware version is the value CheckFirmwareUpdate
                    // compares against the Extranet record.
                    m_deviceInfo.p_FirmwareVersionNo = m_sonavu.ParseFirmwareVersionToInt();
                    m_deviceInfo.p_BatchYear = m_sonavu.BatchYear;
                    m_deviceInfo.p_BatchMonth = m_sonavu.BatchMonth;
                    m_deviceInfo.p_BatchNr = m_sonavu.BatchNo;
                    m_deviceInfo.p_PcbIssue = m_sonavu.PcbIssue;
                    
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText
                                (
                                    rtboxLog,
                                    ex.Message,
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Critical),
                                    false,
                                    true
                                );
            }
        }

        /// <summary>
        /// Function to Init device info labels
        /// </summary>
        private void InitDeviceInfo()
        {
            // m_deviceInfo must be non-null here. The firmware box below reads the device object
            // itself, so m_sonavu must be set as well.
            tbEqNo.Text = m_deviceInfo.p_EquipmentNr.ToString();
            tbPcbSerialId.Text = m_deviceInfo.p_PcbSerialId;
            tbPcbNo.Text = m_deviceInfo.p_PcbNr.ToString();
            tbIssue.Text = m_deviceInfo.p_PcbIssue.ToString();
            tbBatchNo.Text = m_deviceInfo.p_BatchNr.ToString();
            tbBatchMonth.Text = m_deviceInfo.p_BatchMonth.ToString();
            tbBatchYear.Text = m_deviceInfo.p_BatchYear.ToString();
            tbDeviceType.Text = DeviceTypeInfo.GetDeviceTypeName(m_deviceInfo.p_DeviceType);
            tbFirmware.Text = m_sonavu.FirmwareVersion;
            tbDeviceComment.Text = m_deviceInfo.p_EquipmentComment;

            // Colours and the notice label are reset first, so the orange highlight from an
            // earlier pass does not linger after a later successful lookup.
            tbPcbComment.BackColor = System.Drawing.SystemColors.Control;
            tbAssignedCompanyID.BackColor = System.Drawing.Color.White;
            tbDealerPoNo.BackColor = System.Drawing.Color.White;
            tbGARRALIAOrderNo.BackColor = System.Drawing.Color.White;
            cbDemo.BackColor = System.Drawing.SystemColors.Control;
            tbDeviceComment.BackColor = System.Drawing.Color.White;

            labelDeviceInfoText.Text = string.Empty;
            labelDeviceInfoText.ForeColor = System.Drawing.Color.Black;

            // A registered device shows the Extranet values, each marked with the Extranet source
            // label. Otherwise the boxes are refilled from the last inputs that LoadUserSettings
            // restored.
            if (m_deviceRegistered)
            {
                tbAssignedCompanyID.Text = m_deviceInfo.p_ExtranetAssignedCompanyId.ToString();
                tbDealerPoNo.Text = m_deviceInfo.p_PoNo;
                // A GARRALIA order number of zero or below is shown as an empty box.
                tbGARRALIAOrderNo.Text = m_deviceInfo.p_GARRALIAPoNo <= 0 ? tbGARRALIAOrderNo.Text = string.Empty : m_deviceInfo.p_GARRALIAPoNo.ToString();
                cbDemo.Checked = m_deviceInfo.p_Demo;

                // Set the date format: yyyy-MM-dd
                if (m_deviceInfoExtranet.p_CalibratedOn.Year == 1 && m_deviceInfoExtranet.p_CalibratedOn.Month == 1 && m_deviceInfoExtranet.p_CalibratedOn.Day == 1)
                {
                    dtbDeviceCalibDate.Text = string.Empty;
                }
                else
                {
                    dtbDeviceCalibDate.Text = m_deviceInfoExtranet.p_CalibratedOn.ToString("yyyy-MM-dd");
                }

                labelAssignInfo.Text = DEVICE_INFO_FROM_EXTRANET;
                labelDealerPoNoInfo.Text = DEVICE_INFO_FROM_EXTRANET;
                labelGARRALIAPoInfo.Text = DEVICE_INFO_FROM_EXTRANET;
                labelDemoInfo.Text = DEVICE_INFO_FROM_EXTRANET;
                labelDeviceCommentInfo.Text = DEVICE_INFO_FROM_EXTRANET;
            }
            else
            {
                // A stored number of zero or below does not clear the box; it keeps whatever text
                // it already had.
                if (m_tmpInputAssignCompanyId > 0)
                {
                    tbAssignedCompanyID.Text = m_tmpInputAssignCompanyId.ToString();
                }
                if (m_tmpInputGARRALIAOrderNo > 0)
                {
                    tbGARRALIAOrderNo.Text = m_tmpInputGARRALIAOrderNo.ToString();
                }

                // Text and checkbox values are copied exactly as stored, including an empty
                // string.
                tbDealerPoNo.Text = m_tmpInputPOno;
                cbDemo.Checked = m_tmpCbDemo;

                labelAssignInfo.Text = string.Empty;
                labelDealerPoNoInfo.Text = string.Empty;
                labelGARRALIAPoInfo.Text = string.Empty;
                labelDemoInfo.Text = string.Empty;
                labelDeviceCommentInfo.Text = string.Empty;
                labelDeviceInfoText.Text = string.Empty;

                // Only users for whom UserCanSave is true get the previous-value notice and the
                // orange highlight. Other users see the restored values without any marking.
                if (UserCanSave())
                {
                    // Device info not from Extranet, use last inputs
                    labelDeviceInfoText.Text = DEVICE_INFO_FROM_PREVIOUS_VALUE;
                    tbAssignedCompanyID.BackColor = Colors.ORANGE_GENERAL;
                    tbDealerPoNo.BackColor = Colors.ORANGE_GENERAL;
                    tbGARRALIAOrderNo.BackColor = Colors.ORANGE_GENERAL;
                    cbDemo.BackColor = Colors.ORANGE_GENERAL;
                    labelDeviceInfoText.ForeColor = Colors.ORANGE_GENERAL;
                }
            }

            // The PCB comment is decided apart from the device branch. It is read-only when the
            // PCB lookup succeeded, and editable and prefilled from the stored input otherwise.
            if (m_pcbRegistered)
            {
                tbPcbComment.Text = m_deviceInfo.p_PcbComment;
                tbPcbComment.ReadOnly = true;
                labelPcbCommentInfo.Text = DEVICE_INFO_FROM_EXTRANET;
            }
            else
            {
                tbPcbComment.Text = m_tmpInputPcbComment;
                tbPcbComment.ReadOnly = false;

                labelPcbCommentInfo.Text = string.Empty;
                // The notice that the device branch may have set is cleared here. It is then set
                // again just below, but only for users who can save.
                labelDeviceInfoText.Text = string.Empty;

                if (UserCanSave())
                {
                    // Device info not from Extranet, use last inputs
                    labelDeviceInfoText.Text = DEVICE_INFO_FROM_PREVIOUS_VALUE;
                    tbPcbComment.BackColor = Colors.ORANGE_GENERAL;
                    labelDeviceInfoText.ForeColor = Colors.ORANGE_GENERAL;
                }
            }
        }
        #endregion

        #region GUI
        private void EnableButtons(bool enable)
        {
            // On the UI thread the controls are set directly. From any other thread the method
            // posts itself to the UI thread, where the nested call takes this first branch.
            if (!this.InvokeRequired)
            {
                // GUI components
                btnDisconnect.Enabled = enable;
                btnRefreshDeviceInfo.Enabled = enable;
                btnRefreshAssignmentInfo.Enabled = enable;
                btnViewReport.Enabled = enable;

                // Extranet connections
                lnkExtranetDevice.Enabled = enable;
                lnkExtranetCompanies.Enabled = enable;
            }
            else
            {
                // Once the form is marked closed, Invoke blocks until the UI thread has run the
                // call. Otherwise BeginInvoke queues it and returns at once.
                if (m_formIsClosed)
                {
                    this.Invoke(new MethodInvoker(delegate
                    {
                        EnableButtons(enable);
                    }));
                }
                else
                {
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        EnableButtons(enable);
                    }));
                }
            }
        }

        /// <summary>
        /// Uses the same marshalling as EnableButtons. The device-info group box is enabled only
        /// when status is true and UserCanSave is true. For other users it is always disabled, so
        /// their device fields stay read-only even after unlocking.
        /// </summary>
        private void EnablePanels(bool status)
        {
            if (!InvokeRequired)
            {
                ultraPanelTop.Enabled = status;
                if (UserCanSave())
                {
                    ultraGroupBoxDeviceInfo.Enabled = status;
                }
                else
                {
                    ultraGroupBoxDeviceInfo.Enabled = false;
                }
                ultraGroupBoxExtranetDeviceInfo.Enabled = status;
                ultraGroupBoxAssignedTo.Enabled = status;
                ultraGroupBoxStatus.Enabled = status;
            }
            else
            {
                if (m_formIsClosed)
                {
                    Invoke(new MethodInvoker(delegate
                    {
                        EnablePanels(status);
                    }));
                }
                else
                {
                    BeginInvoke(new MethodInvoker(delegate
                    {
                        EnablePanels(status);
                    }));
                }
            }
        }
        #endregion

        #region Stored User Inputs
        /// <summary>
        /// Restores the last inputs into the temporary fields that InitDeviceInfo uses when the
        /// Extranet has no record. Each direct cast unboxes the stored value and throws
        /// InvalidCastException if the setting's stored type differs from the cast type.
        /// </summary>
        private void LoadUserSettings()
        {
            m_tmpInputEqNo = (long)Properties.SonaVuManagement.Default["Input_EqNo"];

            // Convert.ToInt32 accepts whichever numeric type the company ID setting holds. The
            // unboxing casts on the other lines do not.
            m_tmpInputAssignCompanyId = System.Convert.ToInt32(Properties.SonaVuManagement.Default["Input_AssignedCompanyID"]);

            m_tmpInputPOno = (string)Properties.SonaVuManagement.Default["Input_PONo"];

            m_tmpInputGARRALIAOrderNo = (int)Properties.SonaVuManagement.Default["Input_GARRALIAOrderNo"];

            m_tmpCbDemo = (bool)Properties.SonaVuManagement.Default["CheckBox_Demo"];

            m_tmpInputDeviceComment = (string)Properties.SonaVuManagement.Default["Input_DeviceComment"];

            m_tmpInputPcbComment = (string)Properties.SonaVuManagement.Default["Input_PCBComment"];
        }

        /// <summary>
        /// Writes the splitter position and the current form inputs to the same settings keys that
        /// LoadUserSettings reads on the next start.
        /// </summary>
        private void SaveUserSettings()
        {
            Properties.SonaVuManagement.Default.Size_Log_SonaVu = splitContainer1.SplitterDistance;

            // Empty boxes map to defaults: the equipment and order numbers to 0, the company ID to
            // 1. Non-numeric text makes Convert throw FormatException. Nothing here catches it, so
            // the method exits before Save runs and nothing is written to storage.
            if (tbEqNo.Text != string.Empty)
            {
                Properties.SonaVuManagement.Default.Input_EqNo = System.Convert.ToInt64(tbEqNo.Text);
            }
            else
            {
                Properties.SonaVuManagement.Default.Input_EqNo = 0;
            }

            if (tbAssignedCompanyID.Text != string.Empty)
            {
                // Convert.ToInt16 accepts only -32768 to 32767. A company ID of 40000 therefore
                // throws OverflowException, and the settings are not saved.
                Properties.SonaVuManagement.Default.Input_AssignedCompanyID = System.Convert.ToInt16(tbAssignedCompanyID.Text);
            }
            else
            {
                Properties.SonaVuManagement.Default.Input_AssignedCompanyID = 1;
            }
            if (tbGARRALIAOrderNo.Text != string.Empty)
            {
                Properties.SonaVuManagement.Default.Input_GARRALIAOrderNo = System.Convert.ToInt32(tbGARRALIAOrderNo.Text);
            }
            else
            {
                Properties.SonaVuManagement.Default.Input_GARRALIAOrderNo = 0;
            }
            Properties.SonaVuManagement.Default.Input_PONo = tbDealerPoNo.Text;
            Properties.SonaVuManagement.Default.CheckBox_Demo = cbDemo.Checked;
            Properties.SonaVuManagement.Default.Input_DeviceComment = tbDeviceComment.Text;
            Properties.SonaVuManagement.Default.Input_PCBComment = tbPcbComment.Text;

            // Settings reach storage only at this point, after every value above has been assigned
            // in memory.
            Properties.SonaVuManagement.Default.Save();
        }
        #endregion

        #region Extranet
        /// <summary>
        ///  Function to initialize proxy instance according to extranet tags
        /// </summary>
        /// <returns></returns>
        private ExtranetProxy InitExtranetProxyInstance()
        {
            // Defaults to the shared m_extranet proxy. Dealer users instead get a new proxy built
            // from fixed dealer login constants, and a new one is built on every call, i.e. for
            // every lookup or key request.
            ExtranetProxy extranetProxy = m_extranet;

            /* If user if GARRALIA NA (Asian office) user, switch to SonaVu dealer user logins */
            if (isSDTNADealerUser())
            {
                extranetProxy = new ExtranetProxy(LOGIN_EXTRANET_SONAVU, PWD_EXTRANET_SONAVU, m_appName, true);
            }

            return extranetProxy;
        }

        /// <summary>
        /// Load PCB info from GARRALIA extranet (this info can only read, no edit allowed here)
        /// </summary>
        private void LookupPCBInfo()
        {
            // The flag is cleared first, so any failure below leaves the PCB unregistered,
            // including a failure while populating the labels. InitDeviceInfo then falls back to
            // the stored PCB comment.
            m_pcbRegistered = false;

            SingletonLogger.Logger.TextBoxLogger.AppendText
                                (
                                    rtboxLog,
                                    "Lookup PCB info in Extranet...",
                                    SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning),
                                    false,
                                    true
                                );

            try
            {
                /**
                 * Lookup the PCB on the Extranet
                 */
                ExtranetResponse response = InitExtranetProxyInstance().LookupPcb(m_deviceInfo.p_PcbSerialId);

                // A non-ok status is turned into an exception. The outer catch then logs it and
                // clears the Extranet info, exactly as for a parsing error.
                if (response.status != ExtranetResponse.Status.ok)
                {
                    throw new Exception(
                        "Unexpected error at GARRALIA Extranet request: " +
                            response.message + ". Action log: " +
                            string.Join(".. ", response.actions)
                    );
                }

                /**
                 * Get the PCB info sent from the Extranet
                 */
                try
                {
                    EquipmentInfo pcbInfo = new EquipmentInfo();
                    // The first returned object is expected to be an EquipmentInfo. An empty list
                    // or a different type throws, and the inner catch wraps that error with the
                    // action log.
                    pcbInfo = (EquipmentInfo)response.objects[0]; // Cast the returned objects

                    // Only the PCB fields are copied onto the existing record, so device fields
                    // from an earlier LookupDeviceInfo stay in place.
                    if (m_deviceInfoExtranet == null)
                    {
                        m_deviceInfoExtranet = new GARRALIADeviceInfo();
                    }
                    m_deviceInfoExtranet.p_PcbSerialId = pcbInfo.p_PcbSerialId;
                    m_deviceInfoExtranet.p_PcbNr = pcbInfo.p_PcbNr;
                    m_deviceInfoExtranet.p_PcbIssue = pcbInfo.p_PcbIssue;
                    m_deviceInfoExtranet.p_BatchNr = pcbInfo.p_BatchNr;
                    m_deviceInfoExtranet.p_BatchMonth = pcbInfo.p_BatchMonth;
                    m_deviceInfoExtranet.p_BatchYear = pcbInfo.p_BatchYear;
                    m_deviceInfoExtranet.p_PcbComment = pcbInfo.p_PcbComment;

                    SingletonLogger.Logger.TextBoxLogger.AppendText
                                        (
                                            rtboxLog,
                                            string.Join(".. ", response.actions),
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning),
                                            false,
                                            true
                                        );
                    // The PCB counts as registered only after PopulateExtranetPcbInfo has returned
                    // without error. The flag is set after that call.
                    SingletonLogger.Logger.TextBoxLogger.AppendText
                                        (
                                            rtboxLog,
                                            "Retrieving PCB Serial ID: " + m_deviceInfoExtranet.p_PcbSerialId + " on the Extranet.",
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning),
                                            false,
                                            true
                                        );

                    /**
                     * populate the fields in PCB info labels
                     */
                    SafeThread.InvokeMethod(this, PopulateExtranetPcbInfo, m_formIsClosed);
                    // Finalize
                    m_pcbRegistered = true;
                    SingletonLogger.Logger.TextBoxLogger.AppendText
                                        (
                                            rtboxLog,
                                            "PCB info retrieved from GARRALIA Extranet",
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Information),
                                            false,
                                            true
                                        );

                }
                catch (Exception ex)
                {
                    // Errors are rethrown with the action log appended. The outer catch then
                    // reports a single message and runs the same cleanup as for a bad status.
                    throw new Exception("Unexpected error at GARRALIA Extranet response: " + ex.Message + ". Action log: " + string.Join(".. ", response.actions));
                }
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText
                                    (
                                        rtboxLog,
                                        "Problem detected while looking up PCB info on GARRALIA Extranet: " + ex.Message,
                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error),
                                        false,
                                        true
                                    );

                // ClearExtranetInfo runs on every failure path of this lookup: bad status, bad
                // response data or a failed label update.
                ClearExtranetInfo();
            }
        }

        /// <summary>
        /// Load device info from GARRALIA extranet
        /// </summary>
        private void LookupDeviceInfo(int _deviceId = -1)
        {
            // The flag is reset before anything else, so any failure, or a missing m_deviceInfo,
            // leaves the device unregistered.
            m_deviceRegistered = false;

            if (m_deviceInfo != null)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText
                                    (
                                        rtboxLog,
                                        "Lookup device info in Extranet...",
                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning),
                                        false,
                                        true
                                    );
                try
                {
                    /**
                     * Lookup a device on the Extranet
                     */
                    var extranetProxyInstance = InitExtranetProxyInstance();

                    // By device Id or by Part Id
                    if (_deviceId < 0)
                    {
                        // The default _deviceId of -1 looks the device up by the equipment number
                        // and PCB serial ID read from the hardware. Any value of zero or more
                        // looks it up by Extranet device ID instead.
                        m_deviceInfoExtranetResponse = extranetProxyInstance.LookupDevice(m_deviceInfo.p_EquipmentNr, m_deviceInfo.p_PcbSerialId);
                    }
                    else
                    {
                        m_deviceInfoExtranetResponse = extranetProxyInstance.LookupDevice(_deviceId);
                    }

                    // A non-ok status is thrown and then handled by the outer catch, which logs it
                    // and clears the Extranet info.
                    if (m_deviceInfoExtranetResponse.status != ExtranetResponse.Status.ok)
                    {
                        throw new Exception(
                            "Unexpected error at GARRALIA Extranet request: " +
                            m_deviceInfoExtranetResponse.message + ". Action log: " +
                            string.Join(".. ", m_deviceInfoExtranetResponse.actions)
                        );
                    }

                    /**
                     * Get the device info sent from the Extranet
                     */
                    if (m_deviceInfoExtranet == null)
                    {
                        m_deviceInfoExtranet = new GARRALIADeviceInfo();
                    }
                    // The returned object replaces m_deviceInfoExtranet entirely. PCB fields that
                    // LookupPCBInfo had copied into the previous instance are not carried over.
                    m_deviceInfoExtranet = (GARRALIADeviceInfo)m_deviceInfoExtranetResponse.objects[0];  // Cast the returned objects

                    SingletonLogger.Logger.TextBoxLogger.AppendText
                                        (
                                            rtboxLog,
                                            string.Join(".. ", m_deviceInfoExtranetResponse.actions),
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning),
                                            false,
                                            true
                                        );
                    SingletonLogger.Logger.TextBoxLogger.AppendText
                                        (
                                            rtboxLog,
                                            "Retrieving Device info with Serial ID : " + m_deviceInfoExtranet.p_PcbSerialId + ", Equipment No : " + m_deviceInfoExtranet.p_EquipmentNr.ToString() + " on the Extranet",
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning),
                                            false,
                                            true
                                        );
                    // Transfer retrieved device info to m_deviceInfo
                    try
                    {
                        // Only fields owned by the Extranet are copied into m_deviceInfo. The
                        // serial ID, PCB number, equipment number, batch data and firmware read
                        // from the hardware stay as ReadSonaVuInfo set them, while the device type
                        // and comment are overwritten.
                        m_deviceInfo.p_PcbId = m_deviceInfoExtranet.p_PcbId;
                        m_deviceInfo.p_ExtranetEquipmentId = m_deviceInfoExtranet.p_ExtranetEquipmentId;
                        m_deviceInfo.p_DeviceType = m_deviceInfoExtranet.p_DeviceType;
                        m_deviceInfo.p_ExtranetAssignedCompanyId = m_deviceInfoExtranet.p_ExtranetAssignedCompanyId;
                        m_deviceInfo.p_EquipmentComment = m_deviceInfoExtranet.p_EquipmentComment;
                        m_deviceInfo.p_PoNo = m_deviceInfoExtranet.p_PoNo;
                        m_deviceInfo.p_GARRALIAPoNo = m_deviceInfoExtranet.p_GARRALIAPoNo;
                        m_deviceInfo.p_CalibratedOn = m_deviceInfoExtranet.p_CalibratedOn;
                        m_deviceInfo.p_Demo = m_deviceInfoExtranet.p_Demo;


                        // The flag is set before the labels are populated, so PopulateExtranetInfo
                        // already sees the device as registered.
                        m_deviceRegistered = true;

                        SingletonLogger.Logger.TextBoxLogger.AppendText
                                            (
                                                rtboxLog,
                                                "Device info retrieved from GARRALIA Extranet",
                                                SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Information),
                                                false,
                                                true
                                            );


                        /**
                        * populate the fields in Device info labels
                        */
                        SafeThread.InvokeMethod(this, PopulateExtranetInfo, m_formIsClosed);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("Unexpected error at GARRALIA Extranet response: " + ex.Message + ". Action log: " + string.Join(".. ", m_deviceInfoExtranetResponse.actions));
                    }
                } catch (Exception ex)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText
                                        (
                                            rtboxLog,
                                            "Problem detected while looking up device info on GARRALIA Extranet: " + ex.Message,
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error),
                                            false,
                                            true
                                        );

                    ClearExtranetInfo();
                }

                // This check runs after both success and failure. An equipment number of zero read
                // from the device adds two error lines telling the user to register the device or
                // scan again.
                if (m_deviceInfo.p_EquipmentNr == 0)
                {
                    SingletonLogger.Logger.TextBoxLogger.AppendText
                                        (
                                            rtboxLog,
                                            "No actions allowed before device has been registered!",
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error),
                                            false,
                                            true
                                        );
                    SingletonLogger.Logger.TextBoxLogger.AppendText
                                        (
                                            rtboxLog,
                                            "If you are sure that your device is already registered, please run a scan again",
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error),
                                            false,
                                            true
                                        );
                    return;
                }
            }
            else
            {
                // Without device data no lookup is made, and m_deviceRegistered stays false.
                SingletonLogger.Logger.TextBoxLogger.AppendText
                                    (
                                        rtboxLog,
                                        "Lookup device info in Extranet is skipped. No device info available.",
                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error),
                                        false,
                                        true
                                    );
            }
        }

        /// <summary>
        /// A key is requested only for a registered device whose save date falls on a later day
        /// than the Extranet calibration date. Comparing .Date ignores the time of day, so a later
        /// time on the same day does not count. The method returns true only when the key step
        /// succeeded.
        /// </summary>
        private bool CreateCalibrationKey()
        {
            bool isCreated = false;

            if (m_deviceRegistered && m_deviceInfoExtranet != null)
            {
                if (DateTime.Compare(m_calibDateToSave.Date, m_deviceInfoExtranet.p_CalibratedOn.Date) > 0)
                {
                    // CreateKeyNew logs its own errors and does not rethrow; it only updates the
                    // stored calibration date on success, so the session below is created only then.
                    CreateKeyNew(WebserviceInterface.ExtranetProxy.KeyType.Calibration, m_deviceInfo.p_EquipmentNr, m_deviceInfo.p_PcbNr, m_calibDateToSave);

                    // Equality here is the success signal. If key creation failed, the stored date
                    // is still the earlier one, this comparison is not zero, no session is created
                    // and false is returned.
                    if (DateTime.Compare(m_calibDateToSave.Date, m_deviceInfoExtranet.p_CalibratedOn.Date) == 0)
                    {
                        // create a new calibration session on Extranet
                        CreateDeviceCalibrationExtranet();

                        // True reports only that the key was created.
                        // CreateDeviceCalibrationExtranet logs its own failures and returns
                        // nothing, so a failed session or upload still yields true.
                        isCreated = true;
                    }
                }
            }

            return isCreated;
        }

        /// <summary>
        /// Requests a key of the given type from the Extranet. On success it stores the start date
        /// as the new calibration date in both m_deviceInfoExtranet and m_calibDateToSave. Every
        /// failure is logged with the key type name and not rethrown. m_deviceInfoExtranet must be
        /// non-null, which CreateCalibrationKey checks before calling.
        /// </summary>
        private void CreateKeyNew(WebserviceInterface.ExtranetProxy.KeyType _keyType, long _eqNo, int _pcbNo, DateTime _startDate, DateTime? _endDate = null)
        {
            string reportCopyright = string.Empty;
            string reportAddress = string.Empty;
            try
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText
                                    (
                                        rtboxLog,
                                        "Creation of the calibration key...",
                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Warning),
                                        false,
                                        true
                                    );

                /**
                 * Create a new key on the Extranet
                 */
                WebserviceInterface.Helpers.Result result = InitExtranetProxyInstance().CreateKey(_eqNo,
                                                                                                  _pcbNo,
                                                                                                  _keyType,
                                                                                                  _startDate,
                                                                                                  _endDate,
                                                                                                  reportCopyright,
                                                                                                  reportAddress);

                

                /**
                 * Check if a calibration key file was returned
                 */
                if (result.files.Count != 1)
                {
                    // Exactly one returned file counts as success. Zero files and two or more
                    // files both end up in the catch below, and no calibration date is stored.
                    throw new Exception(
                        "No (or more than one) file returned by GARRALIA Extranet. Message: " +
                            result.message + ". Action log: " +
                            string.Join(".. ", result.actions)
                    );
                }
                /**
                 * Update log displays and send a feedback to user
                 */

                SingletonLogger.Logger.TextBoxLogger.AppendText
                                    (
                                        rtboxLog,
                                        "The calibration key has been created successfully.",
                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Information),
                                        false,
                                        true
                                    );

                /**
                 * Finalize
                 */
                string yearText = _startDate.ToString("yy");
                // The year and month parse results only add text to the error message. Whether the
                // date is stored depends solely on the day parse.
                string monthText = _startDate.ToString("MM");
                string dayText = _startDate.ToString("dd");
                int year, month, day;
                string parseMessages = string.Empty;
                if (!Int32.TryParse(yearText, out year))
                {
                    parseMessages += "Int32.TryParse could not parse " + yearText + " to an int.\n";
                }
                if (!Int32.TryParse(monthText, out month))
                {
                    parseMessages += "Int32.TryParse could not parse " + monthText + " to an int.\n";
                }
                bool dayParsed = Int32.TryParse(dayText, out day);
                if (!dayParsed)
                {
                    parseMessages += "Int32.TryParse could not parse " + dayText + " to an int.\n";
                }
                if (dayParsed)
                {
                    // Rebuilding the date from year, month and day drops the time of day; a start
                    // at 14:30 is stored at midnight of the same day. m_calibDateToSave then
                    // matches it exactly, which is the equality CreateCalibrationKey tests.
                    m_deviceInfoExtranet.p_CalibratedOn = new DateTime(_startDate.Year, _startDate.Month, _startDate.Day);
              

                    m_calibDateToSave = m_deviceInfoExtranet.p_CalibratedOn;
                }
                else
                {
                    throw new Exception(parseMessages);
                }
                
            }
            catch (Exception excep)
            {
                SingletonLogger.Logger.TextBoxLogger.AppendText
                                       (
                                           rtboxLog,
                                           _keyType.ToString() + " key was not generated (" + excep.Message + ")",
                                           SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error),
                                           false,
                                           true
                                       );
            }
        }

        /// <summary>
        /// At the end of successful calibration create an entry for the calibration session
        /// on the extranet
        /// </summary>
        private void CreateDeviceCalibrationExtranet()
        {
            try
            {
                if (m_deviceInfo != null)
                {
                    // create a Calibration Session object
                    WebserviceInterface.Helpers.Result result;
                    // The session is linked to the PCB ID and Extranet equipment ID that
                    // LookupDeviceInfo copied into m_deviceInfo, so a successful device lookup
                    // must come first. The status numbers below are sent exactly as given.
                    CalibrationSession calibSession = new CalibrationSession();
                    calibSession.p_pcbId = (int)m_deviceInfo.p_PcbId;
                    calibSession.p_deviceId = m_deviceInfo.p_ExtranetEquipmentId;
                    calibSession.p_verificationPreStatus = -1;
                    calibSession.p_calibrationStatus = 1;
                    calibSession.p_verificationPostStatus = -1;
                    calibSession.p_functionaltestStatus = -1;
                    calibSession.p_active = true;
                    // The timestamp is the local machine time when the session is built.
                    calibSession.p_timestamp = DateTime.Now;

                    // create a new calibration session on the Extranet
                    result = m_extranet.CreateDeviceCalibration(calibSession);

                    // The session is sent through m_extranet directly, not through
                    // InitExtranetProxyInstance, so dealer users also go through the shared proxy
                    // here. A non-ok result is thrown and then logged.
                    if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.ok)
                    {
                        throw new Exception(result.message);
                    }
                    // Only a positive new session ID leads to the report upload. Zero or a
                    // negative ID is logged as an error, and no upload is attempted.
                    calibSession.p_id = result.newId;   // get the Id of the newly created calibration session

                    // Upload the calibration report if one is indeed saved
                    if (calibSession.p_id > 0)
                    {
                        UploadReportToExtranet(calibSession.p_id);
                    }
                    else
                    {
                        throw new Exception("The calibration ID is not correct.");
                    }
                }
                else
                {
                    throw new Exception("Device info is null. Device calibration can not be crated on Extranet.");
                }
            }
            catch (Exception excep)
            {
                // Only the bare exception message is logged, with no prefix naming the step that
                // failed.
                SingletonLogger.Logger.TextBoxLogger.AppendText
                                        (
                                            rtboxLog,
                                            excep.Message,
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error),
                                            false,
                                            true
                                        );
            }
        }

        /// <summary>
        /// This function uploads the calibration report to the extranet
        /// </summary>
        private void UploadReportToExtranet(int calibrationSessionId)
        {
            try
            {
                // An ID of -1 skips the upload without any log entry. Every other ID, including 0,
                // goes on to the report check.
                if (calibrationSessionId != -1)
                {
                    // Upload the report to the server
                    if (m_ReportExists)
                    {
                        // m_ReportExists decides whether an upload is attempted. When it is set,
                        // the file at m_calibReportPath is sent as a Report document linked to the
                        // given calibration session ID.
                        WebserviceInterface.Helpers.Result result = m_extranet.CreateDocument(m_calibReportPath, ExtranetProxy.DocumentType.Report, calibrationSessionId, false);
                        if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.ok)
                        {
                            throw new Exception(result.message);
                        }
                        else
                        {
                            SingletonLogger.Logger.TextBoxLogger.AppendText
                                        (
                                            rtboxLog,
                                            "Report stored on database",
                                            SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Information),
                                            false,
                                            true
                                        );
                        }
                    }
                    else
                    {
                        throw new Exception("No report found.");
                    }
                }
            }
            catch (Exception excep)
            {
                // All upload failures, including a missing report, are logged with this prefix and
                // not rethrown. The calibration session created before this call stays on the
                // Extranet without a report.
                SingletonLogger.Logger.TextBoxLogger.AppendText
                                    (
                                        rtboxLog,
                                        "Report could not be stored on database (error=" + excep.Message + ")",
                                        SingletonLogger.Logger.TextBoxLogger.GetLogColor(LogLevel.Error),
                                        false,
                                        true
                                    );
            }
        }
        #endregion
    }
}
