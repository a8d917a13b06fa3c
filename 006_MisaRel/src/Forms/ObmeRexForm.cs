/*
 * Event handlers and UI helpers for a WinForms form that drives a GARRALIA270-family device, a
 * SinuTest tester and PCB/device registration. Most buttons start a worker method through
 * SharedMethods.StartThread, keep the returned thread in a field (actionThread, calibThread,
 * connectThread or saveThread) and also pass listThread by reference to that helper. The PCB
 * number text box and the PCB type combo box feed each other: typing a number selects a type from
 * its first three digits, and choosing a type rewrites those three digits. Connection and warranty
 * status are shown as images and texts set through SafeThread helpers. Save and write actions
 * first ask for confirmation with a Yes/No box.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using GARRALIA.SharedClasses.Constants;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Exceptions;
using GARRALIA.SharedClasses.Helpers;
using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;
using SinuTestCommunication.AldeRen;
using SingletonLogger.Logger;
using SCV = MisaRel;
using CyriRia.GARRALIA270SocketControl.Exceptions;
using CyriRia.GARRALIA270SocketControl.SoftwareUpdateCommunication;
using SharedFormsClasses.Controls;
using System;
using System.Drawing;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Security.Principal;
using System.Windows.Forms;
using CyriRia;
using ObmeRex.Core;
using System.Xml.XPath;
using MisaRel.Forms;
using System.Xml.Serialization;
using GARRALIA270KeyUpload.Model;
using GARRALIA270KeyUpload.Service;
using SharedFormsClasses.Controls.Forms;

namespace MisaRel.Forms
{
    public partial class ObmeRexForm : Form
    {
        #region BTN EVENT
        /// <summary>
        /// Adds one to the PCB number, but only when the trimmed text parses to a positive int. For
        /// example, "1234" becomes "1235", while "0", "-5", empty or non-numeric text is left
        /// unchanged.
        /// </summary>
        private void btnPcbNoPlus_Click(object sender, EventArgs e)
        {
            int pcbNumber = -1;
            // TryParse overwrites the -1 with 0 on failure, so the > 0 test below also rejects
            // text that is not a number.
            Int32.TryParse(tbPcbNr.Text.Trim(), out pcbNumber);
            if (pcbNumber > 0)
                tbPcbNr.Text = (pcbNumber + 1).ToString();
        }

        public void btnDebugReadCalibParam_Click(object sender, EventArgs e)
        {
            // Reads the calibration parameters on a worker thread, so the UI stays responsive
            // during device I/O.
            actionThread = SharedMethods.StartThread(ReadCalibParamThread, true, ref listThread, "actionsThread");
        }

        public void btnDebugReadAllParam_Click(object sender, EventArgs e)
        {
            // Same pattern as the calibration read, but runs ReadAllParamThread and reuses the
            // actionThread field.
            actionThread = SharedMethods.StartThread(ReadAllParamThread, true, ref listThread, "actionsThread");
        }

        private void tbEqNr_TextChanged(object sender, EventArgs e)
        {
            // Refreshes the device type name each time the equipment number text changes.
            DetermineDeviceType(tbEqNr.Text);
        }

        private void DetermineDeviceType(string eqNo)
        {
            // A non-numeric equipment number clears the device type. A numeric one is resolved by
            // DeviceTypeInfo, and its p_DeviceTypeName is shown.
            if (Int32.TryParse(eqNo, out int out_value))
            {
                DeviceTypeInfo deviceTypeInfo = new(out_value);
                tbDeviceType.Text = deviceTypeInfo.p_DeviceTypeName;
            }
            else
            {
                tbDeviceType.Text = String.Empty;
            }
        }

        /// <summary>
        /// Selects the PCB type from the first three digits of the number. The length guard reads
        /// tbPcbNr directly, which matches pcbNo when called from tbPcbNr_TextChanged.
        /// </summary>
        private void DeterminePcbType(string pcbNo)
        {
            if (tbPcbNr.Text.Length >= 3)
            {
                // Spaces are stripped before parsing, so "271 0012" parses to 2710012. Numbers
                // that overflow int fail here and leave the selection unchanged.
                if (Int32.TryParse(pcbNo.Replace(" ", ""), out int out_value))
                {
                    if (out_value.ToString().Length >= 3)
                    {
                        // The three-digit prefix is cast straight to PcbPrefix.
                        // comboBoxPcbType_SelectedIndexChanged turns the same enum values back
                        // into digits, so the enum values are the numeric prefixes, such as 271
                        // for Pcb271.
                        if (Int32.TryParse(out_value.ToString().Substring(0, 3), out int out_value_prefix))
                        {
                            switch ((PcbPrefix)out_value_prefix)
                            {
                                case PcbPrefix.Pcb271: SafeThread.SetSelectedItem(comboBoxPcbType, PcbType.GARRALIA271_PCB); break;
                                case PcbPrefix.Pcb272: SafeThread.SetSelectedItem(comboBoxPcbType, PcbType.GARRALIA272_PCB); break;
                                case PcbPrefix.Pcb501: SafeThread.SetSelectedItem(comboBoxPcbType, PcbType.GARRALIA501_PCB); break;
                                case PcbPrefix.Pcb276: SafeThread.SetSelectedItem(comboBoxPcbType, PcbType.SAR084_PCB_RS); break;
                                case PcbPrefix.Pcb277: SafeThread.SetSelectedItem(comboBoxPcbType, PcbType.SAR084_PCB_SNS); break;
                                case PcbPrefix.Pcb508: SafeThread.SetSelectedItem(comboBoxPcbType, PcbType.GARRALIA508_PCB); break;
                                case PcbPrefix.Pcb525: SafeThread.SetSelectedItem(comboBoxPcbType, PcbType.GARRALIA525_PCB); break;
                                case PcbPrefix.Pcb526: SafeThread.SetSelectedItem(comboBoxPcbType, PcbType.GARRALIA526_PCB); break;
                                // An unknown prefix selects an empty string, which
                                // comboBoxPcbType_SelectedIndexChanged ignores, so the number text
                                // is not rewritten.
                                default: SafeThread.SetSelectedItem(comboBoxPcbType, String.Empty); break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps each lifetime warranty state to a status image. The unknown state uses the question
        /// resource directly, while any unlisted value falls back to imageStatusQuestion.
        /// </summary>
        private void DetermineLifetimeWarrantyStatus(LifetimeWarrantyStatus lifetimewarr)
        {
            switch (lifetimewarr)
            {
                case LifetimeWarrantyStatus.LifetimeWarrantyUnknown:
                    ChangeStatusImage(SCV.Properties.Resources.circle_question, picBoxLifetimeWarrantyStatusValue);
                    break;
                case LifetimeWarrantyStatus.NotYetLifeTimeWarranty:
                    ChangeStatusImage(imageStatusCheck, picBoxLifetimeWarrantyStatusValue);
                    break;
                case LifetimeWarrantyStatus.NotYetLifeTimeWarrantyWasWarranty:
                    ChangeStatusImage(SCV.Properties.Resources.circle_warning_yellow, picBoxLifetimeWarrantyStatusValue);
                    break;
                case LifetimeWarrantyStatus.NotYetLifeTimeWarrantyWasLifeTimeWarranty:
                    ChangeStatusImage(SCV.Properties.Resources.circle_warning_orange, picBoxLifetimeWarrantyStatusValue);
                    break;
                case LifetimeWarrantyStatus.HasLifeTimeWarranty:
                    ChangeStatusImage(imageStatusUncheck, picBoxLifetimeWarrantyStatusValue);
                    break;
                default:
                    ChangeStatusImage(imageStatusQuestion, picBoxLifetimeWarrantyStatusValue);
                    break;
            }
        }

        public void btnStopAfterKeyUpload_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new();
            openFileDialog.Filter = "GARRALIA270 key files (*.garralia270key)|*.garralia270key|All files (*.*)|*.*";

            // The && short-circuits, so the device is only detected after the user has picked a
            // file. A cancelled dialog touches no connection.
            if (openFileDialog.ShowDialog() == DialogResult.OK && DetectDevice(false, false))
            {
                // Order matters here: the key is uploaded while connected, then the device app is
                // stopped, and only then are connections closed.
                UploadKey(openFileDialog.FileName);
                StopGARRALIA270App();
                CloseConnections(false);
            }
        }

        public void btnUSBOff_Click(object sender, EventArgs e)
        {
            // Switches the USB connection off through the Connection helper; btnUSBOn_Click is the
            // counterpart with true.
            Connection.ToggleUSB(false);
        }

        public void btnUSBOn_Click(object sender, EventArgs e)
        {
            Connection.ToggleUSB(true);
        }

        private void btnVerifFuncTest_Click(object sender, EventArgs e)
        {
            // Runs the functional-test verification on a worker thread stored in calibThread, not
            // in actionThread.
            calibThread = SharedMethods.StartThread(VerifyFuncTestThread, true, ref listThread, "calibrationThread");
        }

        private void initConfigMeasurement(int filter)
        {
            // A fresh communication object is created for each call, addressed by
            // m_garralia270_ipaddress.
            var GARRALIA270Reader = new GARRALIA270Communication(m_garralia270_ipaddress);

            GARRALIA270Reader.ReadAnalogModeDevice();
            // Analog mode is read and started, and the device is stopped before SetupDevice
            // applies the new configuration.
            GARRALIA270Reader.StartAnalogModeDevice();

            GARRALIA270Reader.GARRALIA270Stop();

            // The filter arrives as an int and is cast to GARRALIA270Communication.Filter. An int
            // with no matching enum member still casts without error.
            GARRALIA270Reader.SetupDevice(2, 38400, 0, 65535, (GARRALIA270Communication.Filter)filter);
        }
        #endregion

        #region WINDOW OPENING METHOD
        private void btnConnect_Click(object sender, EventArgs e)
        {
            // Connecting runs on its own thread, tracked in connectThread.
            connectThread = SharedMethods.StartThread(ConnectThread, true, ref listThread, "connectThread");
        }
        /// <summary>
        /// Test network availability
        /// </summary>
        private bool TestNetworkConnection()
        {
            // Reports whether any network interface is considered up. It does not prove that the
            // device address is reachable.
            return NetworkInterface.GetIsNetworkAvailable();
        }

        private void btnShowAdvancedForm_Click(object sender, EventArgs e)
        {
            // Blocks until the advanced actions dialog is dismissed; the lines after it run only
            // then.
            advActForm.ShowDialog();
            // the dialog ends by Hide(): Mono then leaves its owner disabled
            Enabled = true;
            FlushMouseMessages();
        }
        #endregion

        #region CHANGE ACTION ON UI
        /// <summary>
        /// Shows the given image in the given picture box
        /// </summary>
        void ChangeStatusImage(Image image, PictureBox pictureBox)
        {
            // A null picture box is ignored, so callers may pass boxes that are not created.
            if (pictureBox != null)
            {
                SafeThread.SetImage(pictureBox, image);
            }
        }

        private void ObmeRexForm_Shown(object sender, EventArgs e)
        {
            // Restores the log panel split from the saved Size_Log_GARRALIA270 setting, scaled
            // against the container's current height once the form is shown.
            splitContainer1.SplitterDistance = FormsMethods.GetSplitterDistance(SCV.Properties.MisaRel.Default.Size_Log_GARRALIA270, splitContainer1.Size.Height);
        }

        /// <summary>
        /// Initialize the information of the certain connection
        /// </summary>
        private void InitializeConnectionInfo(PictureBox pb)
        {
            // Placeholder so tb is never null when pb matches none of the three known boxes; the
            // visibility calls below then act on this unattached box.
            TextBox tb = new();
            // Each connection starts in the "unknown" state before any test result arrives.
            ChangeStatusImage(imageStatusQuestion, pb);

            if (pb == pbSinuTestConnectionInfo)
            {
                tb = tbSinuTestConnectionInfo;
                SafeThread.SetText(tb, "Connection to the SinuTest device");
            }
            else if (pb == pbGarralia2xxConnectionInfo)
            {
                tb = tbGarralia2xxConnectionInfo;
                SafeThread.SetText(tb, "Connection to the " + garralia2xxDeviceName);
            }
            else if (pb == pbLemoConnectionInfo)
            {
                tb = tbLemoConnectionInfo;
                SafeThread.SetText(tb, "Connection to the red and black lemos");
            }

            SafeThread.SetVisibility(pb, true);
            SafeThread.SetVisibility(tb, true);
        }

        /// <summary>
        /// Manage information of the certain connection
        /// </summary>
        private void ManageConnectionInfo(PictureBox pb, bool connectionEstablished)
        {
            // The image is set for every box first; the text is then chosen per box.
            ChangeStatusImage(connectionEstablished ? imageStatusCheck : imageStatusUncheck, pb);

            if (pb == pbSinuTestConnectionInfo)
            {
                SafeThread.SetText(tbSinuTestConnectionInfo, connectionEstablished ? "SinuTest device connected" : "SinuTest device not connected");

                // A missing SinuTest connection also marks the lemos as not connected. The lemo
                // branch ignores the flag and re-reads redOk and blackOk.
                if (!connectionEstablished)
                    ManageConnectionInfo(pbLemoConnectionInfo, connectionEstablished);
            }
            else if (pb == pbGarralia2xxConnectionInfo)
            {
                SafeThread.SetText(tbGarralia2xxConnectionInfo, connectionEstablished ? (garralia2xxDeviceName + " device connected") : (garralia2xxDeviceName + " device not connected"));
            }
            else if (pb == pbLemoConnectionInfo)
            {
                string txtInfo = String.Empty;
                TextBox tb = tbLemoConnectionInfo;

                // Channel 3 corresponds to the red lemo and channel 2 to the black one. Only the
                // checked channels count toward the result, and with neither checked the lemos are
                // always reported as not connected.
                if (advActForm.chkBoxStepsChannel3.Checked && advActForm.chkBoxStepsChannel2.Checked)
                {
                    if (!redOk && !blackOk)
                    {
                        txtInfo = "Red and black lemo not connected";
                    }
                    else if (!redOk || !blackOk)
                    {
                        // Exactly one of the two is missing here. For example, redOk = false and
                        // blackOk = true gives "Red lemo not connected".
                        txtInfo = (!redOk) ? "Red lemo not connected" : "Black lemo not connected";
                    }
                    else
                    {
                        txtInfo = "Red and black lemos connected";
                    }

                    ChangeStatusImage((redOk && blackOk ? imageStatusCheck : imageStatusUncheck), pbLemoConnectionInfo);
                }
                else if (advActForm.chkBoxStepsChannel3.Checked && !advActForm.chkBoxStepsChannel2.Checked)
                {
                    ChangeStatusImage(redOk ? imageStatusCheck : imageStatusUncheck, pbLemoConnectionInfo);
                    txtInfo = (redOk ? "Red lemo connected" : "Red lemo not connected");
                }
                else if (!advActForm.chkBoxStepsChannel3.Checked && advActForm.chkBoxStepsChannel2.Checked)
                {
                    ChangeStatusImage(blackOk ? imageStatusCheck : imageStatusUncheck, pbLemoConnectionInfo);
                    txtInfo = (blackOk ? "Black lemo connected" : "Black lemo not connected");
                }
                else
                {
                    ChangeStatusImage(imageStatusUncheck, pbLemoConnectionInfo);
                    txtInfo = "Red and black lemos not connected";
                }

                SafeThread.SetText(tb, txtInfo);
            }
        }

        private void control_Changed(object sender, EventArgs e)
        {
            // Resets a highlighted input to its normal background: system control colour for check
            // boxes, white for every other control.
            if (sender is CheckBox) (sender as CheckBox).BackColor = SystemColors.Control;
            else (sender as Control).BackColor = Color.White;
        }

        private void comboBoxPrinter_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ComboBox currentComboBox = sender as ComboBox;

            // Keeps the printer combo and the printer-connection combo on the same index, matching
            // the sender by control name.
            if (currentComboBox.Name == comboBoxPrinterConnection.Name)
            {
                comboBoxPrinter.SelectedIndex = comboBoxPrinterConnection.SelectedIndex;
            }
            else if (currentComboBox.Name == comboBoxPrinter.Name)
            {
                comboBoxPrinterConnection.SelectedIndex = comboBoxPrinter.SelectedIndex;
            }
        }
        #endregion

        #region BUTTONS METHODS
        private void btnInitSaveDevice_Click(object sender, EventArgs e)
        {
            string text = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string caption = "Saving Device";

            if (SafeThread.ShowModalMessageBox(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                try
                {
                    // Unlike the other save and write actions, this starts a parameterized thread
                    // and does not set IsSavingWritingRunning first.
                    saveThread = SharedMethods.StartParameterizedThread(InitSaveDeviceThread, false, ref listThread, "saveThread");
                }
                catch (Exception ex)
                {
                    // If starting the thread throws, the flag is cleared and the error is logged
                    // as critical in the log box.
                    IsSavingWritingRunning = false;
                    TextBoxLogger.AppendText(txtLogBox, "Registration failed: " + ex.Message, TextBoxLogger.GetLogColor(LogLevel.CriticalErrorMessage), false, true);
                }
            }
        }

        private void comboBoxPcbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            string text = String.Empty;
            string pcbNo = tbPcbNr.Text;
            int pcbNoLength = pcbNo.Length;

            // Keeps everything after the three-digit prefix, but only when the number has more
            // than four characters. For example, "2710012" keeps "0012", so choosing
            // GARRALIA508_PCB yields "5080012", while "2715" keeps nothing and becomes "508".
            if ((pcbNoLength - 1) > 3) text = pcbNo.Substring(3, pcbNoLength - 3);

            // The empty-string item set by DeterminePcbType is skipped here, so the cast to
            // PcbType never sees it.
            if (comboBoxPcbType.SelectedItem != null && comboBoxPcbType.SelectedItem.ToString() != string.Empty)
            {
                switch ((PcbType)comboBoxPcbType.SelectedItem)
                {
                    case PcbType.GARRALIA271_PCB: tbPcbNr.Text = ((int)PcbPrefix.Pcb271).ToString() + text; break;
                    case PcbType.GARRALIA272_PCB: tbPcbNr.Text = ((int)PcbPrefix.Pcb272).ToString() + text; break;
                    case PcbType.GARRALIA501_PCB: tbPcbNr.Text = ((int)PcbPrefix.Pcb501).ToString() + text; break;
                    case PcbType.SAR084_PCB_RS: tbPcbNr.Text = ((int)PcbPrefix.Pcb276).ToString() + text; break;
                    case PcbType.SAR084_PCB_SNS: tbPcbNr.Text = ((int)PcbPrefix.Pcb277).ToString() + text; break;
                    case PcbType.GARRALIA508_PCB: tbPcbNr.Text = ((int)PcbPrefix.Pcb508).ToString() + text; break;
                    case PcbType.GARRALIA525_PCB: tbPcbNr.Text = ((int)PcbPrefix.Pcb525).ToString() + text; break;
                    case PcbType.GARRALIA526_PCB: tbPcbNr.Text = ((int)PcbPrefix.Pcb526).ToString() + text; break;
                }
            }
        }

        private void tbPcbNr_TextChanged(object sender, EventArgs e)
        {
            DeterminePcbType(tbPcbNr.Text);
        }

        private void combo_SerialPorts_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Stores the chosen serial port name for the later SinuTest connection.
            portComSinutestSelected = combo_SerialPorts.SelectedItem.ToString();
        }

        private void SavePCBBtn_Click(object sender, EventArgs e)
        {
            string text = "Are you sure to save the information?" + Environment.NewLine + Environment.NewLine;
            string caption = "Saving PCB";

            if (SafeThread.ShowModalMessageBox(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                // The flag is raised before the thread starts, so it is already set when the
                // worker begins.
                IsSavingWritingRunning = true;
                saveThread = SharedMethods.StartThread(SavePcbOnExtranetThread, true, ref listThread, "saveThread");
            }
        }

        private void writeDeviceBtn_Click(object sender, EventArgs e)
        {
            string text = "Are you sure to write the information?";
            string caption = "Writing device information";

            if (SafeThread.ShowModalMessageBox(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                IsSavingWritingRunning = true;
                // Writes the equipment information to the device on saveThread, the same field
                // used by the PCB save and write actions.
                saveThread = SharedMethods.StartThread(WriteEqInfoOnDeviceThread, true, ref listThread, "saveThread");
            }
        }

        private void writePCBBtn_Click(object sender, EventArgs e)
        {
            string text = "Are you sure to write the information?" + Environment.NewLine + Environment.NewLine;
            string caption = "Writing PCB";

            if (SafeThread.ShowModalMessageBox(this, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes)
            {
                IsSavingWritingRunning = true;
                // Writes the PCB information to the device, again on saveThread with the flag
                // raised first.
                saveThread = SharedMethods.StartThread(WritePcbInfoOnDeviceThread, true, ref listThread, "saveThread");
            }
        }

        void ShowModalMessageBoxUpdater(string text, string caption, MessageBoxButtons mBoxBtn = MessageBoxButtons.OK, MessageBoxIcon mBoxIcon = MessageBoxIcon.Asterisk, MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button1)
        {
            // Shows a modal box owned by this form through SafeThread, with OK, the asterisk icon
            // and the first button as defaults.
            SafeThread.ShowModalMessageBox(this, text, caption, mBoxBtn, mBoxIcon, defaultBtn);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Designer pattern: the components container is released only on an explicit dispose,
            // not during finalization.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
