using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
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
            InitializeComponent();
            m_Extranet = extranet;
            FExtranet = new ExtranetUtils(extranet);
            m_TSonic9 = new TSonic9();
            // The link to the QC unit's server (the code only ever reads this field).
            server = new ServerConnection();
            server.displayLog = DisplayLog;
            server.onStatus = SetStatus;
            ReportDir = General.GetSaveStorageFolder(null) + @"Reports\";
            Init();
            LoadUserSettings();
        }

        /// <summary>Threads of the form still running (the main window waits for them).</summary>
        public List<Thread> ListThreads
        {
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
                return int.TryParse(SharedFormsClasses.Controls.SafeThread.GetText(txtCalibMonths), out months) ? months : Properties.SensorReadOut.Default.Input_AdminCalibMonths;
            }
        }

        /// <summary>Aborts the thread (or only takes it off the list) and forgets it.</summary>
        public void RemoveOrAbortThread(Thread th, bool abort)
        {
            if (abort)
                SharedMethods.AbortThread(th, ref listThreads, true);
            else
                SharedMethods.RemoveThread(th, ref listThreads);
        }

        /// <summary>Disconnects the device when its port is gone (the family's devices are the transmitter's).</summary>
        private void DisconnectDevice(GARRALIA.SharedClasses.Enums.DeviceFamilyType family)
        {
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
        }

        /// <summary>Layout of the equipment page (plainest form: the controls keep their defaults).</summary>
        private void InitializeComponentPart3()
        {
        }

        /// <summary>
        /// Places the top panel and the split container on the form, then the controls no part
        /// places, on their pages (plainest form, see TSonicLeftoverLayout), and ends the layout.
        /// </summary>
        private void InitializeComponentPart5()
        {
            Controls.Add(splitContainer1);
            Controls.Add(ultraPanelTop);
            TSonicLeftoverLayout.Place(this, ultraTabPageConnection, ultraTabPageEquipmentInfo, ultraTabPageCalibration, ultraTabPageActions);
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

        [DllImport("user32.dll")]
        private static extern bool PeekMessage(out NativeMessage message, IntPtr handle, uint filterMin, uint filterMax, uint flags);

        /// <summary>
        /// Drops the mouse clicks queued while the form was busy (Windows message queue; there is
        /// no such queue under Mono, where nothing is dropped).
        /// </summary>
        private void FlushMouseMessages()
        {
            const uint WM_MOUSEFIRST = 0x0200, WM_MOUSELAST = 0x020D, PM_REMOVE = 0x0001;
            try
            {
                NativeMessage msg;
                while (PeekMessage(out msg, IntPtr.Zero, WM_MOUSEFIRST, WM_MOUSELAST, PM_REMOVE)) { }
            }
            catch (DllNotFoundException) { }
            catch (EntryPointNotFoundException) { }
        }
    }
}
