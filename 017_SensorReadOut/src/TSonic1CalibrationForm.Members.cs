using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SharedFormsClasses.Controls;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using SensorReadOut.TSONIC;
using WebserviceInterface;

namespace SensorReadout
{
    /// <summary>
    /// What the rest of the class calls and no file held: the constructor, the members the main
    /// window uses while switching tabs, and the creation of the controls.
    /// </summary>
    public partial class TSonic1CalibrationForm
    {
        /// <summary>Equipment number a new transmitter leaves the factory with.</summary>
        private const long FACTORY_EQUIPMENT_NO = 999999999;

        /// <summary>Steps of the functional test, as indices of ActionState.</summary>
        private enum Step { LedTest = 0, ButtonTest = 1, AllLevelTest = 2 }

        public TSonic1CalibrationForm(ExtranetProxy extranet)
        {
            InitializeComponent();
            m_Extranet = extranet;
            FExtranet = new ExtranetUtils(extranet);
            // The Extranet's answer to a device save is shown to the user.
            FExtranet.delegateDisplayMsgBox = (text, caption) => this.ShowModalMessageBox(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // The QC unit's USB network link (Dispose unregisters it).
            System.Net.NetworkInformation.NetworkChange.NetworkAddressChanged += AddressChangedCallback;
            m_TSonic1 = new TSonic1();
            // The link to the QC unit's server (the code only ever reads this field).
            server = new ServerConnection();
            server.displayLog = DisplayLog;
            server.onStatus = SetStatus;
            ReportDir = General.GetSaveStorageFolder(null) + @"Reports\";
            checkImage = Properties.Resources.check;
            errorImage = Properties.Resources.error;
            checkStatusImage = Properties.Resources.status_checked;
            uncheckStatusImage = Properties.Resources.status_unchecked;
            questionStatusImage = Properties.Resources.status_question;
            loadingStatusImage = Properties.Resources.icoLoading;
        }

        /// <summary>Threads of the form still running (the main window waits for them).</summary>
        public List<Thread> ListThreads
        {
            get { return listThreads; }
        }

        public bool FormIsClosed { get; set; }

        public bool CalibrationOnProgress
        {
            get { return calibrationOnProgress; }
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

        /// <summary>Disconnects the devices of the family (ADT: the transmitter).</summary>
        private void DisconnectDevices(DeviceFamilyType family)
        {
            if (family == DeviceFamilyType.ADT)
                DisconnectDevice();
        }

        private void TSonic1CalibrationForm_Load(object sender, EventArgs e)
        {
            Init();
            // The Extranet sign-in state (lookups run only when signed in) and the operator's steps.
            LogStartupMessage();
            LoadUserSettings();
        }

        private void TSonic1CalibrationForm_Shown(object sender, EventArgs e)
        {
            splitContainer1.SplitterDistance = SharedFormsClasses.Controls.FormsMethods.GetSplitterDistance(Properties.SensorReadOut.Default.Size_Log_TSonic1, splitContainer1.Size.Height);
        }

        /// <summary>
        /// Status of the QC unit and of its server link (ServerConnection.onStatus): the probe
        /// counts as present when both are up and its number is known.
        /// </summary>
        private void SetStatus(bool garralia270Connected, bool serverConnected)
        {
            garralia270Status = garralia270Connected;
            serverStatus = serverConnected;
            tProbStatus = garralia270Connected && serverConnected && FprobeEquipmentNr > 0;
            ShowQCDeviceConnectedStatus();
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
