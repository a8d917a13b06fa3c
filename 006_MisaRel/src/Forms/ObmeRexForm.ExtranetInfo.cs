/*
 * Fills the form's device and PCB fields from the connected device object and from the extranet,
 * and keeps the extranet in step with local work. It looks up contact, Sinutest and multimeter
 * records, opens and updates a calibration session, posts the functional test report, and checks
 * for a software update that may launch an installer and end the process. The methods share form
 * state: m_garralia270devInfo, m_pcbInfoExtranet, m_SinutestDevice, m_MultimeterDevice and
 * m_CalibrationSession, all reached through m_Extranet. LookupSinutest has to fill
 * m_SinutestDevice before CreateDeviceCalibrationExtranet reads its DeviceId. The session that
 * method creates is the one later status updates send. Timer, button and close handlers drive
 * reconnection and teardown.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Threading;
using System.Diagnostics;

using Infragistics.Win.Misc;

using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA.SharedClasses.Enums;

using WebserviceInterface.Helpers;
using WebserviceInterface;

using SinuTestCommunication;

using MisaRel.Communication.GARRALIA270;
using MisaRel.Entity;
using System.Drawing;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Style;
using System.Net.NetworkInformation;

using System.Security.Permissions;
using System.IO;
using System.Windows.Forms;
using Path = System.IO.Path;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

#endregion Using directives

namespace MisaRel.Forms
{
    public partial class ObmeRexForm
    {
        #region Enum

        /// <summary>
        /// Columns of the calibration table, passed to AddMesureInTable: channel 2 and channel 3,
        /// each with standard and audio variants in MS and COMP form. Members take the implicit
        /// values 0 through 7 in declaration order, so inserting or reordering members changes any
        /// number derived from them.
        /// </summary>
        private enum TableCalibColumn
        {
            STANDARD_MS_CH2,
            STANDARD_COMP_CH2,

            AUDIO_MS_CH2,
            AUDIO_COMP_CH2,

            STANDARD_MS_CH3,
            STANDARD_COMP_CH3,

            AUDIO_MS_CH3,
            AUDIO_COMP_CH3,
        }

        #endregion Enum

        #region Update Functions

        #region RefreshDeviceInfo

        /// <summary>
        /// Refreshes general device info on "Info" tab North group box with new object values
        /// </summary>
        private void ShowDeviceInfo()
        {
            // Each version number is turned into text with ToString, so m_garralia270devInfo must
            // already be filled before this runs.
            SafeThread.SetText(tbKernel, this.m_garralia270devInfo.p_KernelVersionNo.ToString());
            SafeThread.SetText(tbFPGA, this.m_garralia270devInfo.p_FpgaVersionNo.ToString());
            SafeThread.SetText(tbFirmware, this.m_garralia270devInfo.p_FirmwareVersionNo.ToString());
            SafeThread.SetText(tbUboot, this.m_garralia270devInfo.p_UbootVersionNo.ToString());
        }

        #endregion RefreshDeviceInfo

        #region RefreshGARRALIA270DeviceInfo

        /// <summary>
        /// Copies the board identity into the top panel and the Info tab, then fetches the PCB id
        /// from the extranet by serial id. It re-derives the device type only when that id differs
        /// from the one seen on the previous call, and always reloads the version info at the end.
        /// </summary>
        private void ShowGARRALIA270DeviceInfo()
        {
            // The equipment and PCB numbers appear twice: in the top panel labels and again in the
            // editable text boxes below.
            SafeThread.SetText(GARRALIA270EqNrLblTopPanel, this.m_garralia270devInfo.p_EquipmentNr.ToString());
            SafeThread.SetText(GARRALIA270PcbNrLblTopPanel, this.m_garralia270devInfo.p_PcbNr.ToString());

            SafeThread.SetText(tbEqNr, this.m_garralia270devInfo.p_EquipmentNr.ToString());

            SafeThread.SetText(tbPcbNr, this.m_garralia270devInfo.p_PcbNr.ToString());
            SafeThread.SetText(tbPcbIssue, this.m_garralia270devInfo.p_PcbIssue.ToString());
            SafeThread.SetText(tbBatchNo, this.m_garralia270devInfo.p_BatchNr.ToString());
            SafeThread.SetText(tbBatchMonth, this.m_garralia270devInfo.p_BatchMonth.ToString());
            SafeThread.SetText(tbBatchYear, this.m_garralia270devInfo.p_BatchYear.ToString());

            // The serial id is already a string, and it is also the key used for the extranet
            // lookup on the next lines.
            SafeThread.SetText(tbSerialId, this.m_garralia270devInfo.p_PcbSerialId);


            //get the pcb_id
            this.m_garralia270devInfo.p_PcbId = this.m_Extranet.getPCBIDFromExtranet(this.m_garralia270devInfo.p_PcbSerialId);

            // Comparing with the id stored by the last call means repeated refreshes of the same
            // board skip SetDeviceTypeViaPcbNo. What the first call does depends on the starting
            // value of m_prevPcbId.
            if (this.m_prevPcbId != this.m_garralia270devInfo.p_PcbId)
                SetDeviceTypeViaPcbNo(this.m_garralia270devInfo.p_PcbNr);
            
            // Stored only after the comparison, so the next call compares against this board's id.
            this.m_prevPcbId = this.m_garralia270devInfo.p_PcbId;

            // Runs on every call, whether or not the PCB id changed.
            ReloadAndShowDeviceVersionInfo();
        }

        #region Show Extranet Pcb Info
        /// <summary>
        /// Shows the extranet's copy of the PCB record next to the device's own values. An empty
        /// serial id or a zero number is shown as "-", so a missing record reads as dashes and not
        /// as zeros.
        /// </summary>
        private void ShowExtranetPcbInfo()
        {
            SafeThread.SetText(tbExtraSerialId, this.m_pcbInfoExtranet.p_PcbSerialId != string.Empty ? this.m_pcbInfoExtranet.p_PcbSerialId : "-");
            SafeThread.SetText(tbExtraPcbNo, this.m_pcbInfoExtranet.p_PcbNr != 0 ? this.m_pcbInfoExtranet.p_PcbNr.ToString() : "-");
            SafeThread.SetText(tbExtraIssue, this.m_pcbInfoExtranet.p_PcbIssue != 0 ? this.m_pcbInfoExtranet.p_PcbIssue.ToString() : "-");
            SafeThread.SetText(tbExtraBatchNo, this.m_pcbInfoExtranet.p_BatchNr != 0 ? this.m_pcbInfoExtranet.p_BatchNr.ToString() : "-");
            SafeThread.SetText(tbExtraBatchMonth, this.m_pcbInfoExtranet.p_BatchMonth != 0 ? this.m_pcbInfoExtranet.p_BatchMonth.ToString() : "-");
            // A zero year gives "-". A year above 1000 keeps only the digits after the first two,
            // so 1234 becomes "34", while values from 1 to 1000 are shown whole. Any number over
            // 1000 has at least four digits, so Substring(2) cannot run past the end.
            SafeThread.SetText(tbExtraBatchYear, this.m_pcbInfoExtranet.p_BatchYear != 0 ? this.m_pcbInfoExtranet.p_BatchYear > 1000 ? this.m_pcbInfoExtranet.p_BatchYear.ToString().Substring(2) : this.m_pcbInfoExtranet.p_BatchYear.ToString() : "-");

            // The extranet comment fills both the device-side and the extranet-side comment boxes,
            // with no "-" placeholder when it is empty.
            SafeThread.SetText(tbPcbComment, this.m_pcbInfoExtranet.p_PcbComment);
            SafeThread.SetText(tbExtraPcbComment, this.m_pcbInfoExtranet.p_PcbComment);
        }
        #endregion Show Extranet Pcb Info

        #region IsNewPcb

        /// <summary>
        /// Switches the PCB registration fields between edit mode and normal mode for admin users,
        /// based on pcbRegistered. For non-admins neither branch runs, and only the warning label
        /// below is updated, which hides it.
        /// </summary>
        private void IsNewPcb()
        {
            // An unregistered board seen by an admin disables gbInitDevice, pre-fills the fields
            // from the tmp_ values, marks them orange and starts watching their edits.
            if (this.userIsGARRALIAAdmin && !this.pcbRegistered)
            {
                SafeThread.SetEnability(gbInitDevice, false);

                // A zero value shows as an empty box, so the user types a fresh number instead of
                // editing "0".
                SafeThread.SetText(tbPcbNr, tmp_pcbNo == 0 ? string.Empty : tmp_pcbNo.ToString());
                SafeThread.SetText(tbBatchNo, this.tmp_batchNo == 0 ? string.Empty : this.tmp_batchNo.ToString());
                SafeThread.SetText(tbBatchMonth, this.tmp_batchMonth == 0 ? string.Empty : this.tmp_batchMonth.ToString());
                SafeThread.SetText(tbBatchYear, this.tmp_batchYear == 0 ? string.Empty : this.tmp_batchYear.ToString());
                SafeThread.SetText(tbPcbComment, this.tmp_pcbComment);

                SafeThread.SetBackColor(tbPcbNr, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(tbBatchNo, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(tbBatchMonth, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(tbBatchYear, Colors.ORANGE_GENERAL);
                SafeThread.SetBackColor(tbPcbComment, Colors.ORANGE_GENERAL);

                // Each pass through this branch attaches control_Changed again, because event
                // subscriptions stack. Each pass through the registered branch detaches one
                // instance.
                tbPcbNr.TextChanged += new EventHandler(control_Changed);
                tbBatchNo.TextChanged += new EventHandler(control_Changed);
                tbBatchMonth.TextChanged += new EventHandler(control_Changed);
                tbBatchYear.TextChanged += new EventHandler(control_Changed);
                tbPcbComment.TextChanged += new EventHandler(control_Changed);
            }
            else if (this.userIsGARRALIAAdmin && this.pcbRegistered)
            {
                SafeThread.SetEnability(gbInitDevice, true);

                // For a registered board the fields go back to the normal window colour and
                // gbInitDevice is enabled again.
                SafeThread.SetBackColor(tbPcbNr, System.Drawing.SystemColors.Window);
                SafeThread.SetBackColor(tbBatchNo, System.Drawing.SystemColors.Window);
                SafeThread.SetBackColor(tbBatchMonth, System.Drawing.SystemColors.Window);
                SafeThread.SetBackColor(tbBatchYear, System.Drawing.SystemColors.Window);
                SafeThread.SetBackColor(tbPcbComment, System.Drawing.SystemColors.Window);

                // Removing with a new delegate still works, because delegates compare equal by
                // target and method. Removing a handler that is not attached does nothing.
                tbPcbNr.TextChanged -= new EventHandler(control_Changed);
                tbBatchNo.TextChanged -= new EventHandler(control_Changed);
                tbBatchMonth.TextChanged -= new EventHandler(control_Changed);
                tbBatchYear.TextChanged -= new EventHandler(control_Changed);
                tbPcbComment.TextChanged -= new EventHandler(control_Changed);
            }

            // The label shows only when an admin is looking at an unregistered board, and is
            // hidden in every other case.
            SafeThread.SetVisibility(labelInfoValuesPCB, !this.pcbRegistered && this.userIsGARRALIAAdmin );
        }
        #endregion IsNewPcb

        #endregion RefreshGARRALIA270DeviceInfo

        #region Extranet

        /// <summary>
        /// Looks up the contact info on the extranet
        /// </summary>
        private ExtranetContact LookupContactInfo()
        {
            // The parameterless overload always reconnects before the lookup.
            return LookupContactInfo(true);
        }

        /// <summary>
        /// Looks up the contact info on the extranet
        /// </summary>
        private ExtranetContact LookupContactInfo(bool _reconnectToExtranet)
        {
            // On failure a blank ExtranetContact is returned, never null from that path. On
            // success FirstOrDefault can still return null when the object list is empty.
            ExtranetContact contact = new ExtranetContact();
            ExtranetResponse response = new ExtranetResponse();

            // With false no request is sent, and the freshly built response is checked as it is,
            // so the result rests on ExtranetResponse's default status.
            if (_reconnectToExtranet)
                response = m_Extranet.LookupContact(true);

            // On failure, the message and the joined action log go to the log box and the method
            // returns normally, without throwing.
            if (response.status != ExtranetResponse.Status.OK)
                txtLogBox.AppendText("Could not find contact info on GARRALIA Extranet. Message: " + response.message + ". Action log: " + string.Join(".. ", response.actions.ToArray()));
            else
                contact = (ExtranetContact)((List<object>)response.objects).FirstOrDefault();

            return contact;
        }

        /// <summary>
        /// Looks up the connected Sinutest and its multimeter on the extranet
        /// </summary>
        private void LookupSinutest()
        {
            // Holds the outcome of the Sinutest lookup; it stays a fresh Result when the cached
            // device already matches.
            WebserviceInterface.Helpers.Result result = new WebserviceInterface.Helpers.Result();

            try
            {
                // The extranet is queried only when no device is cached or the cached PcbId
                // differs from the connected Sinutest's id. A matching cache skips the whole block
                // and leaves sinutestIsRegistered as it was.
                if (m_SinutestDevice is null || m_SinutestDevice.PcbId != m_sinuTestInfo.p_id)
                {
                    result = m_Extranet.LookupSinutestById(m_sinuTestInfo.p_id);

                    // A failed request stops the connection loop and marks the Sinutest
                    // unregistered. The thrown message ends up in the catch below, which only logs
                    // it.
                    if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.OK)
                    {
                        m_LoopConnTest = false;
                        sinutestIsRegistered = false;
                        throw new Exception("Message: " + result.message + ". Action log: " + string.Join(".. ", result.actions.ToArray()));
                    }

                    // Exactly one response is required; zero or several are both handled as an
                    // unregistered device.
                    if (result.responses.Count != 1)
                    {
                        m_LoopConnTest = false;
                        sinutestIsRegistered = false;
                        throw new Exception("Sinutest lookup did not return any result! The Sinutest device seems not to be not registered. ");
                    }

                    // The path is absolute, so it is searched from the root of the response
                    // document.
                    XmlNode sinutestNode = result.responses[0].SelectSingleNode("/response/output/data/sinutest");

                    if (sinutestNode == null)
                    {
                        m_LoopConnTest = false;
                        throw new Exception("Sinutest lookup did not return any result! The Sinutest device seems not to be not registered. ");
                    }

                    // The firmware version comes from the local device info, not from the extranet
                    // response.
                    m_SinutestDevice.FirmwareVersion = m_sinuTestInfo.p_firmwareVersion.ToString();
                    // Convert.ToInt32 throws on a missing or non-numeric attribute. Fields
                    // assigned before that point keep their new values, so a failure can leave the
                    // device record partly updated.
                    m_SinutestDevice.DeviceId = Convert.ToInt32(sinutestNode.Attributes.GetNamedItem("id").Value);
                    m_SinutestDevice.PcbId = Convert.ToInt32(sinutestNode.Attributes.GetNamedItem("pcb_id").Value);
                    m_SinutestDevice.DeviceTypeDescription = sinutestNode.Attributes.GetNamedItem("description").Value;
                    m_SinutestDevice.DeviceNo = Convert.ToInt32(sinutestNode.Attributes.GetNamedItem("equipment_no").Value);

                    // The leading slash makes this search start at the document root, even though
                    // it is called on sinutestNode.
                    XmlNode calibrationNode = sinutestNode.SelectSingleNode("/response/output/data/sinutest/last_calibration");

                    if (calibrationNode != null)
                    {
                        // Empty date attributes are skipped, so the earlier CalibratedOn,
                        // CalibratedTill and CalibratedWith values stay as they were.
                        if (calibrationNode.Attributes.GetNamedItem("start_date").Value != string.Empty)
                            m_SinutestDevice.CalibratedOn = Convert.ToDateTime(calibrationNode.Attributes.GetNamedItem("start_date").Value);

                        if (calibrationNode.Attributes.GetNamedItem("end_date").Value != string.Empty)
                            m_SinutestDevice.CalibratedTill = Convert.ToDateTime(calibrationNode.Attributes.GetNamedItem("end_date").Value);

                        if (calibrationNode.Attributes.GetNamedItem("multimeter_id").Value != string.Empty)
                            m_SinutestDevice.CalibratedWith = Convert.ToInt32(calibrationNode.Attributes.GetNamedItem("multimeter_id").Value);

                        // A relative path, so it matches only a multimeter element that is a
                        // direct child of the sinutest node.
                        XmlNode multimeterNode = sinutestNode.SelectSingleNode("multimeter");

                        if (multimeterNode != null)
                        {
                            if (multimeterNode.Attributes.GetNamedItem("id").Value != string.Empty)
                            {
                                // The multimeter is filled only when its id is non-empty. Its
                                // number is read as Int64, unlike the Int32 Sinutest equipment
                                // number.
                                m_MultimeterDevice.DeviceId = Convert.ToInt32(multimeterNode.Attributes.GetNamedItem("id").Value);
                                m_MultimeterDevice.DeviceTypeDescription = multimeterNode.Attributes.GetNamedItem("description").Value;
                                m_MultimeterDevice.DeviceNo = Convert.ToInt64(multimeterNode.Attributes.GetNamedItem("no").Value);

                                // Like the calibration node, this path is absolute and is resolved
                                // from the document root.
                                XmlNode multimeterCalibrationNode = sinutestNode.SelectSingleNode("/response/output/data/sinutest/last_multimeter_calibration");

                                if (multimeterCalibrationNode.Attributes.GetNamedItem("start_date").Value != string.Empty)
                                    m_MultimeterDevice.CalibratedOn = Convert.ToDateTime(multimeterCalibrationNode.Attributes.GetNamedItem("start_date").Value);

                                if (multimeterCalibrationNode.Attributes.GetNamedItem("end_date").Value != string.Empty)
                                    m_MultimeterDevice.CalibratedTill = Convert.ToDateTime(multimeterCalibrationNode.Attributes.GetNamedItem("end_date").Value);
                            }

                            // The Sinutest counts as registered only when both a last_calibration
                            // node and a multimeter child exist, even if the multimeter id is
                            // empty.
                            sinutestIsRegistered = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every error in the lookup is logged in the error colour and swallowed, so
                // callers go on with whatever state was reached.
                TextBoxLogger.AppendText(txtLogBox, ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
            }
        }

        /// <summary>
        /// Creates a new calibration session on the extranet
        /// </summary>
        private void CreateDeviceCalibrationExtranet(bool _calib, bool _funcTest)
        {
            // Builds a new session, sends it to the extranet and keeps the returned id. Errors
            // propagate to the caller.
            try
            {
                // The previous session object is replaced at once. If creation then fails,
                // m_CalibrationSession holds the new object with its id unset.
                m_CalibrationSession = new CalibrationSession();

                // The PCB id is fetched again by serial id right before use, instead of relying on
                // the value from the last display refresh.
                this.m_garralia270devInfo.p_PcbId = this.m_Extranet.getPCBIDFromExtranet(this.m_garralia270devInfo.p_PcbSerialId);

                // Explicit cast to int, as the session stores the PCB id as an int.
                m_CalibrationSession.p_pcbId = (int)this.m_garralia270devInfo.p_PcbId;
                m_CalibrationSession.p_deviceId = this.m_garralia270devInfoExtranet.p_ExtranetEquipmentId;
                // Reads the Sinutest id cached by LookupSinutest.
                m_CalibrationSession.p_sinutestId = m_SinutestDevice.DeviceId;

                // The flags choose 0 or -1 for each status. For example _calib true and _funcTest
                // false gives 0 for the pre-verification, calibration and post-verification
                // statuses and -1 for the functional test.
                if (_calib)
                {
                    m_CalibrationSession.p_verificationPreStatus = 0;
                    m_CalibrationSession.p_calibrationStatus = 0;
                    m_CalibrationSession.p_verificationPostStatus = 0;
                }
                else
                {
                    m_CalibrationSession.p_verificationPreStatus = -1;
                    m_CalibrationSession.p_calibrationStatus = -1;
                    m_CalibrationSession.p_verificationPostStatus = -1;
                }

                if (_funcTest)
                    m_CalibrationSession.p_functionaltestStatus = 0;
                else
                    m_CalibrationSession.p_functionaltestStatus = -1;

                m_CalibrationSession.p_active = true;
                // Stamped with local time.
                m_CalibrationSession.p_timestamp = DateTime.Now;

                WebserviceInterface.Helpers.Result result = m_Extranet.CreateDeviceCalibration(m_CalibrationSession);
                if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.OK)
                    throw new Exception(result.message);

                // The id issued by the extranet is what later status updates identify the session
                // by.
                m_CalibrationSession.p_id = result.newId;
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace intact.
                throw;
            }
        }

        /// <summary>
        /// Updates the status of the current calibration session on the extranet
        /// </summary>
        private void UpdateDeviceCalibrationStatusExtranet()
        {
            try
            {
                // With no session created yet this does nothing, so it can be called before
                // CreateDeviceCalibrationExtranet without error.
                if (!(m_CalibrationSession is null))
                {
                    WebserviceInterface.Helpers.Result result = m_Extranet.UpdateDeviceCalibrationStatusCalib(m_CalibrationSession);
                    if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.OK)
                        throw new Exception(result.message);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends the functional test report to the extranet
        /// </summary>
        private void CreateDeviceCalibrationFunctionaltest()
        {
            try
            {
                // Sends m_funcTestReport as it currently stands; a non-OK status becomes an
                // exception for the caller.
                WebserviceInterface.Helpers.Result result = m_Extranet.CreateDeviceCalibrationFunctionaltest(m_funcTestReport);
                if (result.status != WebserviceInterface.Helpers.Result.ResultStatus.OK)
                    throw new Exception(result.message);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Checks the extranet for a software update and installs it if wanted or required
        /// </summary>
        private void CheckForSoftwareUpdate()
        {
            // Asks the extranet for updates to this software version. It handles only the first
            // image offered, prompting when that image is optional, then downloads, writes and
            // installs it and ends the process. Any error is logged, and the method never throws.
            try
            {
                ExtranetResponse response;
                UpdateRequestResponse updateResponse;
                SoftwareUpdateRequest request = new SoftwareUpdateRequest();

                request.environment = m_environment;
                request.requestingSoftwareInfo.softwareCode = MisaRel.Properties.MisaRel.Default.App_SoftwareCode;
                request.requestingSoftwareInfo.versionNo = APPVERSION;
                // Serial and license numbers are sent as zero.
                request.requestingSoftwareInfo.serialNo = 0L;
                request.requestingSoftwareInfo.licenseNo = 0L;

                txtLogBox.AppendText("Current software version: " + request.requestingSoftwareInfo.versionNo.ToString());

                response = m_Extranet.CreateUpdateRequest(request);
                if (response.status != ExtranetResponse.Status.OK)
                    throw new Exception(response.message);

                // Takes the first returned object. An empty list or an object of a different type
                // throws, which ends up in the catch below.
                updateResponse = (UpdateRequestResponse)((List<object>)response.objects)[0];
                txtLogBox.AppendText(updateResponse.friendlyMessage);

                if (updateResponse.updateImages.Count > 0)
                {
                    // Only the first image is considered, even when several are offered.
                    UpdateImage updateImage = updateResponse.updateImages[0];
                    DialogResult answer = DialogResult.None;
                    // "Update" is joined by plain string concatenation, so the folder is a
                    // sub-folder only if GetSaveStorageFolder returns a path ending in a
                    // separator.
                    string updateFolder = General.GetSaveStorageFolder() + "Update";
                    string setupFile = Path.Combine(updateFolder, updateImage.fileName);

                    // A required update skips the question; answer stays None and the update goes
                    // ahead regardless.
                    m_softwareUpdateRequired = updateImage.updateRequired;

                    if (m_softwareUpdateRequired)
                    {
                        TextBoxLogger.AppendText(txtLogBox, "A REQUIRED software update (version " + updateImage.version.ToString() + ") is available.", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);
                    }
                    else
                    {
                        TextBoxLogger.AppendText(txtLogBox, "An OPTIONAL software update (version " + updateImage.version.ToString() + ") is available.", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);

                        answer = SafeThread.ShowModalMessageBox(this, "A recommended, but optional software update (version " + updateImage.version.ToString() + ") is available." + System.Environment.NewLine + System.Environment.NewLine + "Do you want to upgrade your version?", "Software update available", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
                    }

                    // Repaints the form after the log output and the dialog.
                    this.Refresh();

                    if (m_softwareUpdateRequired || answer == DialogResult.Yes)
                    {
                        // The folder root is normalised and given exactly one trailing separator,
                        // and the full setup path must start with it. For example, fileName
                        // "..\a.msi" resolves outside "...\Update\" and is rejected before any
                        // download. The trailing separator also stops a sibling such as "UpdateX"
                        // from matching.
                        string updateFolderRoot = Path.GetFullPath(updateFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
                        if (!Path.GetFullPath(setupFile).StartsWith(updateFolderRoot, StringComparison.OrdinalIgnoreCase))
                            throw new Exception("Update image file name '" + updateImage.fileName + "' is not valid!");

                        TextBoxLogger.AppendText(txtLogBox, "Downloading sofware update " + updateImage.fileName + " to " + updateFolder + ". Please wait, this can take several minutes.", TextBoxLogger.GetLogColor(LogLevel.Info), false, true);

                        // FTP host, user name and password all come from the update response.
                        WebserviceInterface.Helpers.Result downloadResult = new UpdateFtpServerProxy(updateImage.ftpHost, updateImage.ftpUserName, updateImage.ftpPassword, false).DownloadFile(updateImage.filePath, updateImage.fileName);

                        // Zero files raises an error; otherwise only the first file's bytes are
                        // written.
                        if (downloadResult.files.Count > 0)
                        {
                            if (!Directory.Exists(updateFolder))
                                Directory.CreateDirectory(updateFolder);

                            // File.WriteAllBytes overwrites an existing file of the same name.
                            File.WriteAllBytes(setupFile, downloadResult.files.First().Value);

                            TextBoxLogger.AppendText(txtLogBox, "Update image downloaded.", TextBoxLogger.GetLogColor(LogLevel.Info), false, true);
                            TextBoxLogger.AppendText(txtLogBox, "The application will now exit and the new setup will be launched.", TextBoxLogger.GetLogColor(LogLevel.Warning), false, true);

                            if (File.Exists(setupFile))
                            {
                                // The path is quoted so that folders with spaces reach msiexec as
                                // a single argument.
                                new Process { StartInfo = { FileName = "msiexec.exe", Arguments = "/i \"" + setupFile + "\"" } }.Start();

                                // With a running message loop the form closes through
                                // Application.Exit, and DoEvents lets the exit be processed.
                                // Without one, unmanaged-code permission is demanded and the
                                // process ends with exit code 1.
                                if (Application.MessageLoop)
                                {
                                    Application.Exit();
                                    Application.DoEvents();
                                }
                                else
                                {
                                    SecurityPermission permission = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                    permission.Demand();
                                    System.Environment.Exit(1);
                                }

                                // Returns at once, so nothing after the installer launch runs.
                                return;
                            }
                        }
                        else
                        {
                            throw new Exception("Update image could not be downloaded!");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TextBoxLogger.AppendText(txtLogBox, "Error occured during software upgrade check: " + ex.Message, TextBoxLogger.GetLogColor(LogLevel.Error), false, true);
                // Blocks the calling thread for two seconds after the error is logged.
                Thread.Sleep(2000);
            }
        }

        #endregion Extranet

        #region Calibration Status

        /// <summary>
        /// Resets the all the measured figures in the calibration table
        /// </summary>
        private void ResetCalibrationTable()
        {
            // i takes the values 10, 20 … 100, giving ten rows with eight columns each, so 80
            // calls in all. MS columns reset to "0.00" and COMP columns to "0.000", and the last
            // argument is the channel that matches the column's suffix.
            for (int i = 10; i <= 100; i += 10)
            {
                AddMesureInTable(i, "0.00", TableCalibColumn.STANDARD_MS_CH2, 2);
                AddMesureInTable(i, "0.000", TableCalibColumn.STANDARD_COMP_CH2, 2);

                AddMesureInTable(i, "0.00", TableCalibColumn.AUDIO_MS_CH2, 2);
                AddMesureInTable(i, "0.000", TableCalibColumn.AUDIO_COMP_CH2, 2);

                AddMesureInTable(i, "0.00", TableCalibColumn.STANDARD_MS_CH3, 3);
                AddMesureInTable(i, "0.000", TableCalibColumn.STANDARD_COMP_CH3, 3);

                AddMesureInTable(i, "0.00", TableCalibColumn.AUDIO_MS_CH3, 3);
                AddMesureInTable(i, "0.000", TableCalibColumn.AUDIO_COMP_CH3, 3);
            }
        }

        #endregion Calibration Status

        #endregion Update Functions

        #region Controls events handler

        #region Panel Control Events

        #region Clicked event handlers

        #region IncreaseEquipmentNo
        
        /// <summary>
        /// Increases the value of the equipment number
        /// </summary>
        private void btnEquipmentNoPlus_Click(object sender, EventArgs e)
        {
            // TryParse sets eqno to 0 on failure, so the -1 never survives. Empty or non-numeric
            // text fails the > 0 test and the box stays unchanged. "12" becomes "13".
            int eqno = -1;
            int.TryParse(this.tbEqNr.Text.Trim(), out eqno);
            if (eqno > 0)
                this.tbEqNr.Text = (eqno + 1).ToString();
        }

        #endregion IncreaseEquipmentNo

        #region DecreaseEquipmentNo

        /// <summary>
        /// Decreases the value of the equipment number
        /// </summary>
        private void btnEquipmentNoMinus_Click(object sender, EventArgs e)
        {
            // "1" becomes "0". After that, further clicks do nothing because 0 fails the > 0 test,
            // so the number never goes below zero through this button.
            int eqno = -1;
            int.TryParse(this.tbEqNr.Text.Trim(), out eqno);
            if (eqno > 0)
                this.tbEqNr.Text = (eqno - 1).ToString();
        }

        #endregion DecreaseEquipmentNo


        #endregion clicked event handlers

        #region other event handlers

        /// <summary>
        /// Disables scrolling through the ComboBox items with the mouse wheel
        /// </summary>
        private void ComboBoxPrinter_MouseWheel(object sender, MouseEventArgs e)
        {
            ((HandledMouseEventArgs)e).Handled = true;
        }

        #endregion other event handlers

        #endregion Panel Control Events

        /// <summary>
        /// Only ticks from m_Clock are handled. A reconnect is attempted when the connection is
        /// down, no connection test is running, looping is enabled and fewer than two attempts have
        /// failed. Success resets the counter to 0; after two failures the timer stops trying until
        /// the counter is reset elsewhere.
        /// </summary>
        public void Timer_Tick(object sender, EventArgs eArgs)
        {
            if (sender == m_Clock)
            {
                // try re-connect
                if (m_autoConnectTries < 2 && !m_isConnOk && !IsConnTestRunning && m_LoopConnTest)
                {
                    this.DetectDevice(true, true);
                    // After the first attempt the timer runs every five seconds, whatever interval
                    // it started with.
                    m_Clock.Interval = 5000; // try again in 5 seconds
                    if (m_isConnOk)
                        m_autoConnectTries = 0;
                    else
                        m_autoConnectTries++;
                }

                // Repaints on every m_Clock tick, even when no reconnect was attempted.
                this.Refresh();
            }
        }

        /// <summary>
        /// Closes the form and save user settings
        /// </summary>
        public void CloseForm()
        {
            // User settings are saved first, so they are kept even if disconnecting fails.
            SaveUserSettings();
            // disconnect devices
            if (statusGARRALIA270)
            {
                // The device is disconnected only when it is marked connected, an IP address is
                // entered and a ping succeeds. An unreachable device is skipped without a
                // disconnect call.
                if (txt_IPAddress.Text != string.Empty)
                {
                    PingReply reply = General.Ping(txt_IPAddress.Text);
                    if (reply.Status == IPStatus.Success)
                        DisconnectGARRALIA270(true);
                }
            }

            // The Sinutest is disconnected whenever it is marked connected, with no reachability
            // check.
            if (statusSinutest)
                DisconnectSinutest(true);
        }

        /// <summary>
        /// Returns all the devices to the original state
        /// </summary>
        public void ObmeRexForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Every step sits in its own empty catch, so closing the form never throws. If the
            // ping itself throws, the outer catch skips both connection closes.
            try
            {
                PingReply reply = General.Ping(txt_IPAddress.Text);

                if (reply.Status == IPStatus.Success)
                {
                    // Only a device that answers the ping gets StartGARRALIA270App and the
                    // SinuTest connection close.
                    StartGARRALIA270App();
                    try
                    {
                        if (m_garralia270_calib != null)
                            m_garralia270_calib.CloseSinuTestConnection();
                    }
                    catch (Exception) { }
                }

                try
                {
                    // Closing the device connection runs whether or not the ping succeeded, as
                    // long as m_garralia270_calib exists.
                    if (m_garralia270_calib != null)
                        m_garralia270_calib.CloseGARRALIA270Connection();
                }
                catch (Exception) { }

            }
            catch (Exception) { }

        }

        #endregion Controls Events Handler
    }
}
