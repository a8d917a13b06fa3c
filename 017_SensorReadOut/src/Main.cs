/*
 * Hosts four calibration forms as borderless child forms inside the tabs of one window and swaps
 * them as the user changes tab. The constructor creates and embeds all four forms, and then sets
 * showForm so that later tab changes are acted on. Each tab change starts a worker thread that
 * marshals ChangeForm back onto the UI thread. ChangeForm waits for or stops the background
 * threads of the form being left, disposes that form, maps the new tab index to softSelected and
 * embeds the matching form, creating a new one if the old one was disposed. Device-change window
 * messages are forwarded to whichever T-Sonic form is on screen.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using WebserviceInterface;
using WebserviceInterface.InterfaceWS;
using SensorReadout.Commons;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Helpers;
using GARRALIA.SharedClasses.Enums;
using System.Security.Permissions;
using SharedFormsClasses;
using SharedFormsClasses.Controls;
using SensorReadout.CONMONSense;

namespace SensorReadout
{
    /// <summary>
    /// This is the main form
    /// </summary>
    public partial class Main : Form
    {
        #region Fields

        /// <summary>
        /// This variable create instance of the form Sensor
        /// </summary>
        private SensorCalibrationForm FSensorForm;

        /// <summary>
        /// This variable create instance of the form TSonic1
        /// </summary>
        private TSonic1CalibrationForm FTSonic1Form;

        /// <summary>
        /// This variable create instance of the form TSonic9
        /// </summary>
        private TSonic9CalibrationForm FTSonic9Form;

        /// <summary>
        /// This variable create instance of the form COMMONSense
        /// </summary>
        private CONMONSenseForm CONMONSenseForm;

        /// <summary>
        /// This variable serves for name the thread ChangeForm
        /// </summary>
        private const string NAME_THREAD = "CHANGE_FORM_THREAD";

        /// <summary>
        /// Select the software control
        /// </summary>
        private SoftwareSelected softSelected;
        /// <summary>
        /// Thread to change form
        /// </summary>
        private Thread changeFormThread;
        /// <summary>
        /// List of threads in the form
        /// </summary>
        private List<Thread> listThreads;

        /// <summary>
        /// Set to true while a wait loop pumps messages with Application.DoEvents. While it is
        /// true, ChangeForm does nothing, so a tab change raised during the wait does not start a
        /// second swap. Each check method sets it back to false when its waits end.
        /// </summary>
        private bool processFinished;

        /// <summary>
        /// Stays false during construction so that the tab selection made in the constructor, which
        /// raises SelectedIndexChanged, does not swap forms before all four are embedded. It is set
        /// to true as the constructor's last step.
        /// </summary>
        private bool showForm;
        #endregion Fields

        #region Constructors
        /// <summary>
        /// Constructor base of the form
        /// </summary>
        public Main(ExtranetProxy extranet)
        {

            InitializeComponent();

            WindowState = FormWindowState.Maximized;

            // listThreads is passed by reference to SharedMethods.StartThread on every tab change,
            // so it must exist before any tab is selected.
            listThreads = new List<Thread>();

            // All four forms are created up front; the Sensor form takes no proxy. GetSelectedForm
            // builds a replacement for any of them after DeleteControls has disposed it and set
            // its field to null.
            FSensorForm = new SensorCalibrationForm();
            FTSonic1Form = new TSonic1CalibrationForm(extranet);
            FTSonic9Form = new TSonic9CalibrationForm(extranet);
            CONMONSenseForm = new CONMONSenseForm(extranet);
            
            m_extranet = extranet;
            softSelected = SoftwareSelected.NoSoft;

            try
            {
                // A failure here is reported in a modal message box but does not stop
                // construction, and the form still opens.
                General.CreateSaveStorageFolder(null);
            }
            catch (Exception ex)
            {
                SafeThread.ShowModalMessageBox(
                   this
                   , "Error occured while creating the SensorReadOut user directory. Please ensure you have sufficient privileges on this computer." + Environment.NewLine + Environment.NewLine + "Exception details: " + ex.Message
                   , "Error"
                   , MessageBoxButtons.OK
                   , MessageBoxIcon.Error
                   , MessageBoxDefaultButton.Button1
                );
            }

            // Show creates the window handle and displays the form before the tabs are filled, so
            // the InitForm calls below run against a live handle.
            Show();

            
            // Selecting the T-Sonic9 tab raises SelectedIndexChanged, but the ChangeForm it
            // schedules does nothing if it runs while showForm is still false. Here selectedIndex
            // becomes 2, which SetSoftwareSelected maps to SoftwareSelected.TSonic9, so T-Sonic9
            // counts as the outgoing form on the first real tab change.
            tabControl.SelectedTab = tabTSonic9;
            selectedIndex = tabControl.SelectedIndex;

            SetSoftwareSelected();
            
            // Every form is embedded in its own tab page at startup, not only the one on screen.
            InitForm(FSensorForm, tabSensor);
            InitForm(FTSonic1Form, tabTSonic1);
            InitForm(FTSonic9Form, tabTSonic9);
            InitForm(CONMONSenseForm, tabCONMONSense);


            showForm = true;

        }
        #endregion Constructors

        #region Events

        /// <summary>
        /// Names the tab whose form is current. NoSoft holds only until the constructor's first
        /// SetSoftwareSelected call. The other values are matched to tab indices 0 to 3 through
        /// SetSoftwareSelected, not through their numeric values.
        /// </summary>
        private enum SoftwareSelected
        {
            NoSoft = 0, TSonic1 = 1, TSonic9 = 2, SensorReadout = 3,
            CONMONSense = 4
        }

        /// <summary>
        /// Win32 SendMessage delivers the message straight to the target window procedure and
        /// returns only after that window has handled it.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Index of the tab whose form is current, -1 until the constructor sets it. ChangeForm
        /// updates it only after the outgoing form is cleaned up.
        /// </summary>
        private int selectedIndex = -1;

        /// <summary>
        /// Kept so that GetSelectedForm can build new T-Sonic and CONMONSense forms with the same
        /// proxy after earlier instances were disposed.
        /// </summary>
        private ExtranetProxy m_extranet;

        [PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // WM_DEVICECHANGE is the Windows message sent when a device is attached or removed. It
            // is broadcast to top-level windows, and the embedded forms are not top-level, so it
            // is passed on to the T-Sonic form of the selected tab. On the Sensor or CONMONSense
            // tab it is not forwarded.
            uint WM_DEVICECHANGE = 0x0219;
            if (m.Msg == WM_DEVICECHANGE)
            {
                if (tabControl.SelectedTab == tabTSonic1)
                {
                    SendMessage(
                         FTSonic1Form.Handle
                        , (uint)m.Msg, m.WParam
                        , m.LParam);
                }
                else if (tabControl.SelectedTab == tabTSonic9)
                {
                    SendMessage(
                        FTSonic9Form.Handle
                        , (uint)m.Msg
                        , m.WParam
                        , m.LParam
                        );
                }
            }

            // The message still goes through the base handler, whether or not it was forwarded.
            base.WndProc(ref m);
        }

        private void Main_Shown(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Metod to set the software selected and open the correct form
        /// </summary>
        /// <param name="sender">Sender of the control</param>
        /// <param name="e">Event argument</param>
        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The swap is started through SharedMethods.StartThread under the name
            // CHANGE_FORM_THREAD instead of running inside the event handler. ChangeForm then
            // marshals itself back to the UI thread.
            changeFormThread = SharedMethods.StartThread(ChangeForm, true, ref listThreads, NAME_THREAD);
        }

        /// <summary>
        /// Metod to check the thread processes.
        /// </summary>
        private void CheckAllProcessFinish()
        {
            // Only the outgoing tab's form (softSelected still names it) is checked. The Sensor
            // form is never checked.
            if (CONMONSenseForm != null && softSelected == SoftwareSelected.CONMONSense)
            {
                CheckCurrentProcessFinishCOMMONSense();
            }
            else if (FTSonic1Form != null && softSelected == SoftwareSelected.TSonic1)
            {
                CheckCurrentProcessFinishTSonic1();
            }
            else if (FTSonic9Form != null && softSelected == SoftwareSelected.TSonic9)
            {
                CheckCurrentProcessFinishTSonic9();
            }
        }
        /// <summary>
        /// Metod to change the displayed form
        /// </summary>
        private void ChangeForm()
        {
            // Both guards must pass. showForm blocks swaps during construction, and
            // processFinished blocks a swap requested while an earlier one is still waiting in a
            // DoEvents loop.
            if (showForm)
            {

                if (!processFinished)
                {
                    // When called from the worker thread, InvokeRequired is true. The else branch
                    // then re-enters ChangeForm through Invoke and blocks the worker until the UI
                    // thread has done the swap.
                    if (!InvokeRequired)
                    {
                        // The order matters here. softSelected still names the outgoing tab, so
                        // the check and DeleteControls act on the form being left, and only then
                        // is the new index read and mapped. Example: leaving T-Sonic9 for T-Sonic1
                        // waits on and disposes the T-Sonic9 form, then softSelected becomes
                        // TSonic1 and its form is embedded in tabTSonic1.
                        CheckAllProcessFinish();

                        DeleteControls();

                        selectedIndex = tabControl.SelectedIndex;
                        SetSoftwareSelected();

                        InitForm((Form)GetSelectedForm(), GetTabPage());
                    }
                    else
                    {
                        Invoke(
                            (MethodInvoker)delegate ()
                            {
                                ChangeForm();
                            }
                        );
                    }
                }
            }
        }

        #endregion Events

        #region Form Display
        /// <summary>
        /// Method to show the selected form
        /// </summary>
        private void InitForm(Form form, TabPage tabPage)
        {

            if (!InvokeRequired)
            {

                // TopLevel must be false for a Form to be added to another control's Controls
                // collection, because WinForms rejects a top-level control there. With Dock set to
                // Fill and no border, the form fills the tab page.
                form.Dock = DockStyle.Fill;
                form.FormBorderStyle = FormBorderStyle.None;
                form.TopLevel = false;

                tabPage.Controls.Add(form);

                form.Show();
            }
            else
            {
                Invoke(
                    (MethodInvoker)delegate ()
                    {
                        InitForm(form, tabPage);
                    }
                );
            }

        }

        #endregion Form Display

        #region Private Methods

        /// <summary>
        /// Fields set to null by DeleteControls are skipped, and every child form that is still
        /// referenced is closed.
        /// </summary>
        private void Main_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (FSensorForm != null) FSensorForm.Close();

            if (FTSonic1Form != null) FTSonic1Form.Close();

            if (FTSonic9Form != null) FTSonic9Form.Close();

            if (CONMONSenseForm != null) CONMONSenseForm.Close();

        }

        /// <summary>
        /// Method to get the form display
        /// </summary>
        /// <returns></returns>
        private Form GetSelectedForm()
        {
            // Returns null when softSelected is NoSoft. Example: after the user leaves T-Sonic1
            // and comes back, DeleteControls has set FTSonic1Form to null, so a fresh
            // TSonic1CalibrationForm is built with m_extranet. Otherwise the existing instance is
            // reused.
            Form FormGet = null;

            switch (softSelected)
            {
                case SoftwareSelected.TSonic1:                    
                    FTSonic1Form = FTSonic1Form == null ? new TSonic1CalibrationForm(m_extranet) : FTSonic1Form;
                    FormGet = FTSonic1Form;
                    break;
                case SoftwareSelected.TSonic9:
                    FTSonic9Form = FTSonic9Form == null ? new TSonic9CalibrationForm(m_extranet) : FTSonic9Form;
                    FormGet = FTSonic9Form;
                    break;
                case SoftwareSelected.SensorReadout:
                    FSensorForm = FSensorForm == null ? new SensorCalibrationForm() : FSensorForm;
                    FormGet = FSensorForm;
                    break;
                case SoftwareSelected.CONMONSense:
                    CONMONSenseForm = CONMONSenseForm == null ? new CONMONSenseForm(m_extranet) : CONMONSenseForm;
                    FormGet = CONMONSenseForm;
                    break;
            }
            return FormGet;
        }

        /// <summary>
        /// Method to get TabPage
        /// </summary>
        /// <returns></returns>
        private TabPage GetTabPage()
        {
            // Returns null for NoSoft. Each case matches the one in GetSelectedForm, so both calls
            // in ChangeForm refer to the same tab.
            TabPage TabPage = null;

            switch (softSelected)
            {
                case SoftwareSelected.TSonic1:
                    TabPage = tabTSonic1;
                    break;
                case SoftwareSelected.TSonic9:
                    TabPage = tabTSonic9;
                    break;
                case SoftwareSelected.SensorReadout:
                    TabPage = tabSensor;
                    break;
                case SoftwareSelected.CONMONSense:
                    TabPage = tabCONMONSense;
                    break;
            }
            return TabPage;
        }

        /// <summary>
        /// Metod to set the selcted software on the tab control
        /// </summary>
       
        private void SetSoftwareSelected()
        {

            // The index follows the order in which the designer adds the tabs: 0 Sensor, 1
            // T-Sonic1, 2 T-Sonic9, 3 CONMONSense. Any other index, such as -1 when no tab is
            // selected, leaves softSelected unchanged.
            switch (selectedIndex)
            {
                case 0:
                    softSelected = SoftwareSelected.SensorReadout;
                    break;
                case 1:
                    softSelected = SoftwareSelected.TSonic1;
                    break;
                case 2:
                    softSelected = SoftwareSelected.TSonic9;
                    break;
                case 3:
                    softSelected = SoftwareSelected.CONMONSense;
                    break;
            }

        }

        /// <summary>
        /// Metod to delete the selected control
        /// </summary>
        private void DeleteControls()
        {
            // Disposes only the form named by softSelected, which in ChangeForm is the outgoing
            // one, and sets its field to null so that GetSelectedForm builds a new one if the tab
            // is chosen again. The T-Sonic and CONMONSense forms get CloseForm before Dispose,
            // while the Sensor form is only disposed.
            Cursor = Cursors.WaitCursor;
            if (FSensorForm != null && softSelected == SoftwareSelected.SensorReadout)
            {                
                FSensorForm.Dispose();
                FSensorForm = null;
            }
            else if (FTSonic1Form != null && softSelected == SoftwareSelected.TSonic1)
            {
                FTSonic1Form.CloseForm();

                FTSonic1Form.Dispose();
                FTSonic1Form = null;
            }
            else if (FTSonic9Form != null && softSelected == SoftwareSelected.TSonic9)
            {

                FTSonic9Form.CloseForm();

                FTSonic9Form.Dispose();
                FTSonic9Form = null;
            }
            else if (CONMONSenseForm != null && softSelected == SoftwareSelected.CONMONSense)
            {
                CONMONSenseForm.CloseForm();

                CONMONSenseForm.Dispose();
                CONMONSenseForm = null;
            }
            Cursor = Cursors.Default;
        }

        private void CheckCurrentProcessFinishCOMMONSense()
        {
            if (CONMONSenseForm != null)
            {
                // Walks the form's thread list by index. A live thread named connectionThread is
                // aborted through the form. Any other live thread is waited for behind a Loading
                // dialog, with Application.DoEvents keeping the window responsive until that
                // thread ends.
                for (int i = 0; i < CONMONSenseForm.ListThreads.Count; i++)
                {
                    if (CONMONSenseForm.ListThreads != null && CONMONSenseForm.ListThreads.Count > 0 && CONMONSenseForm.ListThreads[i].IsAlive)
                    {
                        if (CONMONSenseForm.ListThreads[i].Name.Equals("connectionThread"))
                        {
                            CONMONSenseForm.AbortThread(CONMONSenseForm.ListThreads[i]);
                        }
                        else
                        {
                            using (Loading loading = new Loading("Please wait for the software to save the COMMONSense data in the device and on Extranet.", null))
                            {
                                while (CONMONSenseForm.ListThreads != null &&
                              CONMONSenseForm.ListThreads.Count > 0 &&
                              CONMONSenseForm.ListThreads[i].IsAlive
                              )
                                {
                                    // processFinished stays true for the rest of the wait, so a
                                    // tab change raised by DoEvents is ignored by ChangeForm.
                                    if (!processFinished)
                                    {

                                        processFinished = true;

                                    }

                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                }

                // Cleared once all waits have ended, so that the next tab change can proceed.
                processFinished = false;
                CONMONSenseForm.CloseForm();
            }
        }

        /// <summary>
        /// Metod to check the current process T-Sonic1
        /// </summary>
        private void CheckCurrentProcessFinishTSonic1()
        {
            var msg = "Please wait for the software to save the \nT-Sonic1 data in the device and on Extranet.";
            if (FTSonic1Form != null)
            {
                FTSonic1Form.FormIsClosed = true;

                // A live connectThread is stopped through RemoveOrAbortThread. For any other live
                // thread a wait message is chosen: a calibration in progress comes first, then
                // serverThread, then dataThread, and otherwise the default save message. msg is
                // not reset between iterations, so a later thread that matches none of these keeps
                // the message picked for an earlier one.
                for (int i = 0; i < FTSonic1Form.ListThreads.Count; i++)
                {
                    if (FTSonic1Form.ListThreads != null && FTSonic1Form.ListThreads.Count > 0 && FTSonic1Form.ListThreads[i].IsAlive)
                    {
                        if (FTSonic1Form.ListThreads[i].Name != null && FTSonic1Form.ListThreads[i].Name.Equals("connectThread"))
                        {
                            FTSonic1Form.RemoveOrAbortThread(FTSonic1Form.ListThreads[i], true);
                        }
                        else
                        {
                            if (FTSonic1Form.CalibrationOnProgress)
                            {
                                msg = "Please wait until the test or report is complete.";
                            }
                            else if (FTSonic1Form.ListThreads[i].Name.Equals("serverThread"))
                            {
                                msg = "Please wait until the server closes properly.";
                            }
                            else if (FTSonic1Form.ListThreads[i].Name.Equals("dataThread"))
                            {
                                msg = "Please wait until the data load correctly.";
                            }
                            // Unlike the other wait dialogs, this Loading dialog is given the main
                            // form as its second argument.
                            using (Loading loading = new Loading(msg, this))
                            {
                                while (FTSonic1Form.ListThreads != null &&
                                   FTSonic1Form.ListThreads.Count > 0 &&
                                   FTSonic1Form.ListThreads[i].IsAlive
                                   )
                                {
                                    if (!processFinished)
                                    {

                                        processFinished = true;

                                    }

                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                }


                // The thread loop above does not wait on CalibrationOnProgress, so a calibration
                // still flagged here is waited out separately.
                if (FTSonic1Form.CalibrationOnProgress)
                {
                    using (Loading loading = new Loading("Please wait until the test or report is complete.", null))
                    {
                        while (FTSonic1Form.CalibrationOnProgress)
                        {
                            if (!processFinished)
                            {

                                processFinished = true;

                            }

                            Application.DoEvents();
                        }
                    }
                }

                // The flag is reset and CloseForm is called even when nothing was waited on.
                processFinished = false;
                FTSonic1Form.CloseForm();
            }

        }

        /// <summary>
        /// Metod to check the current process T-Sonic9
        /// </summary>
        private void CheckCurrentProcessFinishTSonic9()
        {
            // Follows the same steps as the T-Sonic1 check, but reads CalibrationInProgress and
            // passes no owner to any Loading dialog.
            var msg = "Please wait for the software to save the \nT-Sonic9 data in the device and on Extranet.";
            if (FTSonic9Form != null)
            {
                FTSonic9Form.FormIsClosed = true;


                for (int i = 0; i < FTSonic9Form.ListThreads.Count; i++)
                {
                    if (FTSonic9Form.ListThreads != null && FTSonic9Form.ListThreads.Count > 0 && FTSonic9Form.ListThreads[i].IsAlive)
                    {
                        if (FTSonic9Form.ListThreads[i].Name != null && FTSonic9Form.ListThreads[i].Name.Equals("connectThread"))
                        {
                            FTSonic9Form.RemoveOrAbortThread(FTSonic9Form.ListThreads[i], true);
                        }
                        else
                        {
                            if (FTSonic9Form.CalibrationInProgress)
                            {
                                msg = "Please wait until the calibration or report is complete.";
                            }
                            else if (FTSonic9Form.ListThreads[i].Name.Equals("serverThread"))
                            {
                                msg = "Please wait until the server closes properly.";
                            }
                            else if (FTSonic9Form.ListThreads[i].Name.Equals("dataThread"))
                            {
                                msg = "Please wait until the data load correctly.";
                            }
                            using (Loading loading = new Loading(msg, null))
                            {
                                while (FTSonic9Form.ListThreads != null &&
                                   FTSonic9Form.ListThreads.Count > 0 &&
                                   FTSonic9Form.ListThreads[i].IsAlive
                                   )
                                {
                                    if (!processFinished)
                                    {

                                        processFinished = true;

                                    }

                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                }


                if (FTSonic9Form != null && FTSonic9Form.CalibrationInProgress)
                {
                    using (Loading loading = new Loading("Please wait until the test or report is complete.", null))
                    {
                        // The wait message is also written to the form's log at error level before
                        // the wait loop starts.
                        FTSonic9Form.DisplayLog(false, "Please wait until the test or report is complete.", LogLevel.ERROR, false);
                        while (FTSonic9Form.CalibrationInProgress)
                        {
                            if (!processFinished)
                            {

                                processFinished = true;

                            }

                            Application.DoEvents();
                        }
                    }
                }

                processFinished = false;
                FTSonic9Form.CloseForm();
            }
        }

        #endregion Private Methods
    }
}
