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

        /// <summary>Layout of the calibration page (plainest form: the controls keep their defaults).</summary>
        private void InitializeComponentPart5()
        {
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
