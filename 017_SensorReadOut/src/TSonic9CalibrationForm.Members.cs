/*
 * Builds the calibration form and the state it shares with the main window. The constructor runs
 * the designer setup, then wires the Extranet helper, a network-change callback, the device object
 * and the server's log and status callbacks. It then sets the report folder and ends with Init,
 * the startup log and the saved settings. The public properties let the owner see the running
 * threads, the closed flag and whether a calibration runs. Parts 2, 3 and 5 add the controls,
 * captions and handlers the designer code lacks, and Part5 ends the initialization it suspended.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SharedFormsClasses.Controls;
using GARRALIA.SharedClasses.Helpers;
using SensorReadOut.TSONIC;
using WebserviceInterface;

namespace SensorReadout
{
    /// <summary>
    /// What the rest of the class calls and no file held: the constructor, the members the main
    /// window uses while switching tabs, the Extranet link and the layout parts 2, 3 and 5.
    /// </summary>
    public partial class TSonic9CalibrationForm
    {
        public TSonic9CalibrationForm(ExtranetProxy extranet)
        {
            // Runs first, so every control exists before the steps below and Init touch it.
            InitializeComponent();
            m_Extranet = extranet;
            // Wraps the same proxy kept in m_Extranet, so both talk to one Extranet.
            FExtranet = new ExtranetUtils(extranet);
            // The Extranet's answer to a device save is shown to the user.
            FExtranet.delegateDisplayMsgBox = (text, caption) => this.ShowModalMessageBox(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The QC unit's USB network link (Dispose unregisters it).
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged += AddressChangedCallback;
            m_TSonic9 = new TSonic9();
            // The link to the QC unit's server (the code only ever reads this field).
            server = new ServerConnection();
            // Log lines and status changes from the server connection come back to this form.
            server.displayLog = DisplayLog;
            server.onStatus = SetStatus;
            // Reports go to the Reports subfolder of the save storage folder, kept with a trailing
            // backslash.
            ReportDir = General.GetSaveStorageFolder(null) + @"Reports\";
            Init();
            // The operator's steps (nothing else shows them).
            LogStartupMessage();
            LoadUserSettings();
        }

        /// <summary>Threads of the form still running (the main window waits for them).</summary>
        public List<Thread> ListThreads
        {
            // Hands out the field itself, not a copy, so the caller sees threads added or removed
            // later.
            get { return listThreads; }
        }

        public bool FormIsClosed
        {
            get { return formIsClosed; }
            set { formIsClosed = value; }
        }

        public bool CalibrationInProgress
        {
            get { return calibrationInProgress; }
        }

        /// <summary>Number of months a calibration stays valid (the admin's input).</summary>
        private int CalibrationMonthsValid
        {
            get
            {
                int months;
                // The admin's text wins when it parses: "24" gives 24, while "" or "abc" falls
                // back to the saved Input_AdminCalibMonths setting.
                return int.TryParse(SharedFormsClasses.Controls.SafeThread.GetText(txtCalibMonths), out months) ? months : Properties.SensorReadOut.Default.Input_AdminCalibMonths;
            }
        }

        /// <summary>Aborts the thread (or only takes it off the list) and forgets it.</summary>
        public void RemoveOrAbortThread(Thread th, bool abort)
        {
            // Both helpers take the list by ref, so the thread is always dropped from listThreads;
            // only abort = true also stops it.
            if (abort)
                SharedMethods.AbortThread(th, ref listThreads, true);
            else
                SharedMethods.RemoveThread(th, ref listThreads);
        }

        /// <summary>Disconnects the device when its port is gone (the family's devices are the transmitter's).</summary>
        private void DisconnectDevice(GARRALIA.SharedClasses.Enums.DeviceFamilyType family)
        {
            // The family argument is not used; every family leads to the same single disconnect.
            DisconnectDevice();
        }

        /// <summary>Shows the Extranet's host (the base URL without scheme) on its link.</summary>
        private void InitExtranetLinkUrl()
        {
            var uri = m_Extranet.GetBaseUrl().TrimEnd('/');
            lnkExtranet.Text = uri.Substring(uri.IndexOf("//") + 2);
        }

        /// <summary>
        /// Creates the controls InitializeComponent doesn't (the older SDT270 status controls);
        /// the rest of the layout of the connection page is left in its plainest form.
        /// </summary>
        private void InitializeComponentPart2()
        {
            FToolTip = new ToolTip();
            SDT270StatusConnectionLbl = new Label();
            imageSdt270ConnectionPictureBox = new PictureBox();
            pbSDT2xxDeviceConnectionInfo = new PictureBox();
            pbTopPanelSDT270Status = new PictureBox();
            txtLblExtraSDTOrder = new TextBox();
            txtSDTOrderNo = new MaskedTextBox();
            // The report's button (its handler ReportBtn_Click is the only way to the report).
            ReportBtn = new Button();
        }

        /// <summary>
        /// The captions of the controls whose setup is missing (plainest form: from their names)
        /// and the events of the form's handlers that nothing wired.
        /// </summary>
        private void InitializeComponentPart3()
        {
            lblContactEmail.Text = "Contact email";
            lblCompanyCountry.Text = "Company country";
            lblCompanyRegion.Text = "Company region";
            lblCompanyCity.Text = "Company city";
            lblCompanyEmail.Text = "Company email";
            lblCompanyAdress.Text = "Company adress";
            lblExtraInfoIssue.Text = "Extra info issue";
            lblExtraInfoSerialID.Text = "Extra info serial id";
            lblExtraInfoBatchNo.Text = "Extra info batch no";
            lblExtraInfoBatchMonth.Text = "Extra info batch month";
            lblExtraInfoBatchYear.Text = "Extra info batch year";
            lblExtraDeviceComment.Text = "Extra device comment";
            cbExtraDemo.Text = "Extra demo";
            lblExtraCompanyID.Text = "Extra company id";
            lblExtraGARRALIAOrder.Text = "Extra GARRALIA order";
            lblExtraDemo.Text = "Extra demo";
            lblExtraCusPO.Text = "Extra customer PO";
            lblExtraEqNo.Text = "Extra equipment n°";
            lblExtraDevType.Text = "Extra dev type";
            lblExtraCalidEndDt.Text = "Extra calid end dt";
            lblExtraInfoPcbNo.Text = "Extra info PCB n°";
            btnRefreshDeviceInfo.Text = "Refresh device info";
            icoLnkExtranetDevice.Text = "Extranet device";
            lblExtraInfoPcbComment.Text = "Extra info PCB comment";
            lnkExtranetDevice.Text = "extranet";
            lblAutogeneratedIfEmpty.Text = "Autogenerated if empty";
            writePCBBtn.Text = "Write PCB";
            lblPcbInfoIssue.Text = "PCB info issue";
            lblPcbInfoSerialID.Text = "PCB info serial id";
            lblPcbInfoBatchNo.Text = "PCB info batch no";
            lblPcbInfoBatchMonth.Text = "PCB info batch month";
            lblPcbInfoBatchYear.Text = "PCB info batch year";
            lblPcbInfoNo.Text = "PCB info no";
            lblPcbInfoComment.Text = "PCB info comment";
            buttonPcbNoMinus.Text = "-";
            buttonPcbNoPlus.Text = "+";
            SavePCBBtn.Text = "Save PCB";
            lblSavePcbInformation.Text = "Save PCB information";
            lblFromExtranetPcbComment.Text = "From extranet PCB comment";
            writeEqInfoBtn.Text = "Write eq info";
            lblMonths.Text = "Months";
            lblDevInfoCalibMonth.Text = "Calib month";
            cbDemo.Text = "Demo";
            lblDevInfoDemo.Text = "Demo";
            buttonEquipmentNoMinus.Text = "-";
            buttonEquipmentNoPlus.Text = "+";
            lblFromExtranetDeviceComment.Text = "From extranet device comment";
            lblFromExtranetCbDemo.Text = "From extranet cb demo";
            lblDevInfoFirmware.Text = "Firmware";
            labelInfoValuesDevice.Text = "Info values device";
            SaveDeviceBtn.Text = "Save device";
            lblDevInfoCompanyID.Text = "Company id";
            lblDevInfoGarraliaOrder.Text = "GARRALIA order";
            lblFromExtranetGARRALIAOrder.Text = "From extranet GARRALIA order";
            lblDevInfoCusPO.Text = "Customer PO";
            lblFromExtranetPoNo.Text = "From extranet PO n°";
            lblDevInfoEqNo.Text = "Equipment n°";
            lblFromExtranetCompanyId.Text = "From extranet company id";
            lblDevInfoCalibEndDt.Text = "Calib end dt";
            lblDevInfoDevType.Text = "Dev type";
            labelLifetimeWarantyStaus.Text = "Lifetime waranty staus";
            labelDeviceRegisteredStau.Text = "Device registered stau";
            labelPcbRegisteredStaus.Text = "PCB registered staus";
            labelDeviceCalibratedStaus.Text = "Device calibrated staus";
            lblActionsNotCalibrated.Text = "Actions not calibrated";
            lblReport.Text = "Report";
            lblActionsPrinter.Text = "Actions printer";
            checkBoxDocPrint.Text = "Doc print";
            checkBoxDocOpen.Text = "Doc open";
            lblActionsAfterReport.Text = "Actions after report";
            lblActionsSaveReport.Text = "Actions save report";
            btnReportPathBrowse.Text = "Report path browse";
            lblActionsComments.Text = "Actions comments";
            lblActionsPoNo.Text = "Actions PO n°";
            Level1Lbl.Text = "Level 1";
            disconnectBtn.Text = "Disconnect";
            connectToServerBtn.Text = "Connect to server";
            btnScan.Text = "Scan";
            connectBtn.Text = "Connect";
            TSonic9Lbl.Text = "T-Sonic 9";
            TSonicStatusConnectionLbl.Text = "T-Sonic status connection";
            lblTSonicPcbNr.Text = "T-Sonic PCB nr";
            lblTSonicEqNr.Text = "T-Sonic eq nr";
            ComPortcomboBox.Click += ComPortcomboBox_Click;
            ComPortcomboBox.SelectionChangeCommitted += ComPortcomboBox_SelectionChangeCommitted;
            comboBoxPrinter.MouseWheel += ComboBoxPrinter_MouseWheel;
            segments1.PropertyChanged += OnChange1;
            segments2.PropertyChanged += OnChange2;
            connectBtn.Click += connectBtn_Click;
            disconnectBtn.Click += disconnectBtn_Click;
            connectToServerBtn.Click += connectToServerBtn_Click;
            SaveDeviceBtn.Click += SaveDeviceBtn_Click;
            SavePCBBtn.Click += SavePCBBtn_Click;
            writeEqInfoBtn.Click += writeEqInfoBtn_Click;
            writePCBBtn.Click += writePCBBtn_Click;
            btnReportPathBrowse.Click += SelectReportFolderBtn_Click;
            // The connection bar's empty sub-panel, set up as its neighbour flowLayoutPanel2 (not
            // the 100-pixel-high default, which pushed the bar's second row out of sight).
            flowLayoutPanel1.AutoSize = true;
            flowLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            ReportBtn.Text = "Report";
            ReportBtn.Click += ReportBtn_Click;
            TestAnythingBtn.Click += TestAnythingBtn_Click;
            UncalibrateBtn.Click += UnCalibrateBtn_Click;
            buttonEquipmentNoMinus.Click += buttonEquipmentNoMinus_Click;
            buttonEquipmentNoPlus.Click += buttonEquipmentNoPlus_Click;
            buttonPcbNoMinus.Click += buttonPcbNoMinus_Click;
            buttonPcbNoPlus.Click += buttonPcbNoPlus_Click;
            checkBoxDocOpen.Click += checkBoxDocOpen_Click;
            checkBoxDocPrint.Click += checkBoxDocPrint_Click;
            lnkExtranetDevice.LinkClicked += lnkExtranetDevices_LinkClicked;
            txtCalibMonths.TextChanged += txtCalibMonths_TextChanged;
            txtEqNbr.TextChanged += txtEqNbr_TextChanged;
            FormClosing += TSonic9CalibrationForm_FormClosing;
        }

        /// <summary>
        /// Places the top panel and the split container on the form, then the controls no part
        /// places, on their pages (plainest form, see TSonicLeftoverLayout), and ends the layout.
        /// </summary>
        private void InitializeComponentPart5()
        {
            Controls.Add(splitContainer1);
            Controls.Add(ultraPanelTop);
            TSonicLeftoverLayout.Place(this, flowLayoutPanelTop, ultraTabPageConnection, ultraTabPageEquipmentInfo, ultraTabPageCalibration, ultraTabPageActions);
            // The end of the layout: what InitializeComponent began and suspended.
            ((System.ComponentModel.ISupportInitialize)pbTprobeConnectionInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbTsonicConnectionInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbGARRALIA2xxDeviceConnectionInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)picLoadingTsonic9).EndInit();
            ((System.ComponentModel.ISupportInitialize)picLoadingTprob).EndInit();
            ((System.ComponentModel.ISupportInitialize)picLoadingGARRALIA270).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageComPCWWWPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageGarralia270ConnectionPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageTProbeConnectionPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)imageTSonicPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)pictureBoxSensorGARRALIADeviceConnection).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbQCDevices).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbInitCompanyInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbInitExtranetInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbInitInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbInitPCB).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbInitTransmitter).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbInitStatusInfo).EndInit();
            ((System.ComponentModel.ISupportInitialize)picBoxTProbeCalibratedStatusValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)picBoxGARRALIA270CalibratedStatusValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)picBoxLifetimeWarrantyStatusValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)picBoxTransmitterCalibratedStatusValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)picBoxTransmitterRegisteredStausValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)picBoxPcbRegisteredStausValue).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbDealerActions).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbCalibration).EndInit();
            ((System.ComponentModel.ISupportInitialize)RMSGb).EndInit();
            ((System.ComponentModel.ISupportInitialize)picSegment2).EndInit();
            ((System.ComponentModel.ISupportInitialize)picSegment1).EndInit();
            ((System.ComponentModel.ISupportInitialize)TsonicTestPictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbTestExtra).EndInit();
            ((System.ComponentModel.ISupportInitialize)gbBleUpdate).EndInit();
            ((System.ComponentModel.ISupportInitialize)splitContainer1).EndInit();
            ((System.ComponentModel.ISupportInitialize)ultraTabControlCenter).EndInit();
            ((System.ComponentModel.ISupportInitialize)tabControlLog).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbTopPanelGARRALIA270Status).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbTopPanelTProbeStatus).EndInit();
            ((System.ComponentModel.ISupportInitialize)pbTopPanelTSonicStatus).EndInit();
            ultraTabPageConnection.ResumeLayout(false);
            ultraTabPageEquipmentInfo.ResumeLayout(false);
            tableLayoutEquipInfo.ResumeLayout(false);
            gbQCDevices.ResumeLayout(false);
            gbInitCompanyInfo.ResumeLayout(false);
            gbInitExtranetInfo.ResumeLayout(false);
            gbInitInfo.ResumeLayout(false);
            gbInitPCB.ResumeLayout(false);
            gbInitTransmitter.ResumeLayout(false);
            gbInitStatusInfo.ResumeLayout(false);
            ultraTabPageCalibration.ResumeLayout(false);
            tableLayoutPanelCalibration.ResumeLayout(false);
            gbDealerActions.ResumeLayout(false);
            gbCalibration.ResumeLayout(false);
            ultraTabPageActions.ResumeLayout(false);
            tableLayoutPanelActions.ResumeLayout(false);
            gbTestExtra.ResumeLayout(false);
            gbBleUpdate.ResumeLayout(false);
            ultraTabPageControl4.ResumeLayout(false);
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            splitContainer1.ResumeLayout(false);
            ultraTabControlCenter.ResumeLayout(false);
            tabControlLog.ResumeLayout(false);
            ultraPanelTop.ClientArea.ResumeLayout(false);
            ultraPanelTop.ResumeLayout(false);
            flowLayoutPanelTop.ResumeLayout(false);
            flowLayoutPanel4.ResumeLayout(false);
            flowLayoutPanel2.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// With PM_REMOVE, PeekMessage takes a matching message off the calling thread's queue and
        /// returns false once none is left.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool PeekMessage(out NativeMessage message, IntPtr handle, uint filterMin, uint filterMax, uint flags);

        /// <summary>
        /// Drops the mouse clicks queued while the form was busy (Windows message queue; there is
        /// no such queue under Mono, where nothing is dropped).
        /// </summary>
        private void FlushMouseMessages()
        {
            // The range runs from the first to the last Win32 mouse message, so moves, clicks and
            // wheel turns all match.
            const uint WM_MOUSEFIRST = 0x0200, WM_MOUSELAST = 0x020D, PM_REMOVE = 0x0001;
            try
            {
                NativeMessage msg;
                // IntPtr.Zero matches every window of this thread; each mouse message taken is
                // discarded.
                while (PeekMessage(out msg, IntPtr.Zero, WM_MOUSEFIRST, WM_MOUSELAST, PM_REMOVE)) { }
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }
    }
}
