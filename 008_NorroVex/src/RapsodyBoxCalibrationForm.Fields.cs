using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using SDT270Updater.RAPSODY;
using SDTUpdater;
using WebserviceInterface;
using Settings = NorroVex.Properties.NorroVex;

namespace NorroVex
{
    /// <summary>
    /// The RAPsodyBox calibration tool: its state and its constructor (the controls are in the
    /// Designer file, the jobs in the other parts of the class).
    /// </summary>
    public partial class RapsodyBoxCalibrationForm
    {
        /// <summary>Numbers a blank board is delivered with; no PCB or device is registered under them.</summary>
        const int FACTORY_PCB_NO = 99999;
        const long FACTORY_EQUIPMENT_NO = 999999999;

        /// <summary>Kinds of info shown in the info list.</summary>
        enum Info { }

        /// <summary>Report of a calibration (path of the document uploaded to the Extranet).</summary>
        class ReportGenerator
        {
            public string ReportDocPath = string.Empty;
        }

        // Links: the box (SSH), the Extranet, the firmware updater.
        SDTRapsodyCommunicationSSH rapsodyCom;
        ExtranetProxy m_Extranet;
        RAPsodyBoxUpdater updater;

        // Device info read from the box, and as the Extranet has it.
        GARRALIADeviceInfo m_deviceInfo;
        GARRALIADeviceInfo m_devInfoExtranet;
        ExtranetResponse m_deviceInfoExtranetResponse;
        ExtranetContact m_LoggedOnContact;
        CalibrationSession m_CalibrationSession;
        ReportGenerator m_reportGenerator;
        Dictionary<Info, string> listInfo = new Dictionary<Info, string>();
        int pcbID;
        string _pcbSerialId = string.Empty;

        // Worker threads.
        Thread dataThread;
        Thread connectThread;
        Thread saveThread;
        Thread refresh;
        List<Thread> listThreads = new List<Thread>();
        List<Thread> ListThreads { get { return listThreads; } }

        // State flags.
        bool isConnected;
        bool actionRunning;
        bool onConnection;
        bool formIsClosed;
        bool connectionDeviceWithPc;
        bool isConnectedToWWW;
        bool userIsGARRALIAAdmin;
        bool m_pcbRegistered;
        bool m_deviceRegistered;
        bool m_forceUpdate;

        // Status images.
        Image checkStatusImage;
        Image uncheckStatusImage;
        Image questionStatusImage;
        Image loadingStatusImage;
        Image checkImage;
        Image errorImage;

        // Last inputs, from the user settings.
        int m_tmpInputPcbNo;
        int m_tmpInputBatchNo;
        short m_tmpInputBatchMonth;
        short m_tmpInputBatchYear;
        string m_tmpInputPcbComment = string.Empty;
        int m_tmpInputEqNo;
        string m_tmpInputDeviceComment = string.Empty;
        bool m_tmpInputDemo;
        int m_tmpInputAssignedCompanyId;
        string m_tmpInputPoNo = string.Empty;
        int m_tmpInputGARRALIAOrder;

        /// <summary>Folder the reports are saved in.</summary>
        string ReportDir
        {
            get { return txtReportDir.Text; }
            set { txtReportDir.Text = value; }
        }

        /// <summary>
        /// Opens the tool for the signed-in Extranet user; calibrationSessionId is the Extranet
        /// calibration session the reports go to (-1: none).
        /// </summary>
        public RapsodyBoxCalibrationForm(ExtranetProxy extranet, int calibrationSessionId)
        {
            InitializeComponent();
            m_Extranet = extranet;
            m_CalibrationSession = new CalibrationSession { p_id = calibrationSessionId };
            SDTRapsodyCommunicationSSH.p_Host = Settings.Default.RAPsodyBox_IP;
            SDTRapsodyCommunicationSSH.p_Port = Settings.Default.RAPsodyBox_SSHPort;

            checkStatusImage = Properties.Resources.status_checked;
            uncheckStatusImage = Properties.Resources.status_unchecked;
            questionStatusImage = Properties.Resources.status_question;
            loadingStatusImage = Properties.Resources.status_loading;
            checkImage = Properties.Resources.check;
            errorImage = Properties.Resources.error;
            icoLnkExtranetDevices.Image = Properties.Resources.link;
            icoLnkExtranetCompanies.Image = Properties.Resources.link;

            updater = new RAPsodyBoxUpdater(m_Extranet, DisplayMessageBox, DisplayLog, UpdateFinished, UpdateStatus);
            refresh = new Thread(new ThreadStart(CheckStatus)) { IsBackground = true, Name = "refresh" };

            splitContainer1.SplitterDistance = Math.Max(100, Math.Min(Settings.Default.Size_Log_RAPsodyBox, splitContainer1.Height - 80));
            InitPrinterListAndReportPath();
            checkBoxDocOpen.Checked = Settings.Default.Input_OpenWordDoc;
            checkBoxDocPrint.Checked = Settings.Default.Input_PrintWordDocCalib;
            textBoxOrderDealerPo.Text = Settings.Default.Input_DeviceCalibKeyPO;
            LoadUserSettings();

            m_LoggedOnContact = LookupContactInfo();
            IsGARRALIAAdmin();
            ResetDeviceStatus();
            ClearExtranetDeviceInfo();
            InitializeConnectionInfo(pbRAPConnectedToPCConnectionInfo);
            InitializeConnectionInfo(pbRapsodyConnectionInfo);
            ChangeStatusPictureBox(questionStatusImage, picComPCRapsody);
            ChangeStatusPictureBox(questionStatusImage, picComPCWWW);
            ChangeDisplay(false);
            SetVisibleTab(false);
        }

        /// <summary>The box went away (it restarts after a forced update): the form shows it disconnected.</summary>
        void RAPsodyBoxDisconnected()
        {
            isConnected = false;
            DisconnectRAPsodyBox();
            ManageConnectionInfo(pbRapsodyConnectionInfo, false);
            ChangeDisplay(false, false);
            SetVisibleTab(false);
        }

        [StructLayout(LayoutKind.Sequential)]
        struct NativeMessage
        {
            public IntPtr hwnd;
            public uint message;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public Point pt;
        }

        [DllImport("user32.dll")]
        static extern bool PeekMessage(out NativeMessage msg, IntPtr hWnd, uint filterMin, uint filterMax, uint remove);

        const uint WM_MOUSEFIRST = 0x0200;
        const uint WM_MOUSELAST = 0x020D;
        const uint PM_REMOVE = 0x0001;

        /// <summary>
        /// Drops the mouse clicks queued on this thread while the form was busy, so they don't
        /// start another action. Windows only: elsewhere there is no such queue to empty.
        /// </summary>
        void FlushMouseMessages()
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT) return;
            NativeMessage msg;
            while (PeekMessage(out msg, IntPtr.Zero, WM_MOUSEFIRST, WM_MOUSELAST, PM_REMOVE)) { }
        }
    }
}

namespace NorroVex.Helpers
{
    // Named by a using line of RapsodyBoxCalibrationForm.Connection.cs; the program's helpers take nothing
    // from it.
    internal static class NamespaceMarker { }
}
