/*
 * Serves as a secondary options window for the calibration form passed to its constructor. Each
 * action button forwards its click, with the original sender, to the matching handler on that form
 * through p_DelegateEventHandler, then hides this window. The checkboxes, numeric inputs and text
 * boxes are exposed as read-only properties, so the other form reads and sets the chosen options
 * directly on the live controls. Ctrl+D shows or hides the debug group for admin users and locks
 * the window to one of two sizes captured at construction. Three step checkboxes keep a mutual
 * rule, with a shared flag stopping their handlers from re-entering each other.
 */
using System;
using System.Windows.Forms;
using SDT.SharedClasses;
using SDT.SharedClasses.Helpers;


namespace MisaRel.Forms
{
    public partial class AdvancedActionForm : Form
    {
        private DelegateEventHandler m_DelegateEventHandler;
        /// <summary>
        /// Target of every forwarded click, and the source of the admin check used by the Ctrl+D
        /// toggle.
        /// </summary>
        private ObmeRexForm ObmeRexForm;
        private ExtranetContact m_loggedOnContact;

        // Maximum/Minimum used to display GroupBoxDebug
        private System.Drawing.Size windowsMaxSize;
        private System.Drawing.Size windowsMinSize;
        private System.Drawing.Size tableMaxSize;
        private System.Drawing.Size tableMinSize;

        // Specific mgt of the step check boxes
        private bool checkedChangedTriggered;

        #region Constructor
        /// <summary>
        /// InitializeComponent must run before the Tag and size lines, because it creates the
        /// controls and applies the designer sizes that are captured here.
        /// </summary>
        public AdvancedActionForm(ObmeRexForm sdt270CalibForm, ExtranetContact loggedOnContact)
        {
            ObmeRexForm = sdt270CalibForm;
            m_loggedOnContact = loggedOnContact;
            InitializeComponent();
            // Start and Stop share ManageSDTApp_Click, and the two FPGA buttons share
            // UploadFPGADebugBtn_click; the sender is passed on unchanged, so these tags are what
            // tell the receiving handler which button was pressed.
            btnSDT270Start.Tag = true;
            btnSDT270Stop.Tag = false;
            btnUploadFPGA377.Tag = 377;
            btnUploadFPGA378.Tag = 378;
            // Initiaalisation of Windows mgt
            windowsMaxSize = this.MaximumSize;
            windowsMinSize = this.MinimumSize;
            tableMaxSize = this.tableLayoutPanelActions.MaximumSize;
            tableMinSize = this.tableLayoutPanelActions.MinimumSize;
        }
        #endregion

        #region Keystroke action
        /// <summary>
        /// Only the exact Ctrl+D combination matches, so Ctrl+Shift+D falls through to the base
        /// handling. For a matching key the method returns false without calling the base, whether
        /// or not the user is an admin.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Ctrl + D : bring up debug group box
            if (keyData == (Keys.D | Keys.Control))
            {
                // SDT Admin only
                if (ObmeRexForm.UserIsSdtAdmin)
                {
                    gbDebug.Visible = !gbDebug.Visible;

                    // Setting minimum and maximum to the same value fixes the window at that size,
                    // so the user cannot drag it between the two layouts. With debug visible the
                    // window becomes 829x627 and the table 813x588; hidden, they become 829x379
                    // and 813x340.
                    if (gbDebug.Visible)
                    {
                        MinimumSize = windowsMaxSize;
                        MaximumSize = windowsMaxSize;
                        Size = windowsMaxSize;
                        this.tableLayoutPanelActions.MinimumSize = tableMaxSize;
                        this.tableLayoutPanelActions.MaximumSize = tableMaxSize;
                        this.tableLayoutPanelActions.Size = tableMaxSize;
                    }
                    else
                    {
                        MinimumSize = windowsMinSize;
                        MaximumSize = windowsMinSize;
                        Size = windowsMinSize;
                        this.tableLayoutPanelActions.MaximumSize = tableMinSize;
                        this.tableLayoutPanelActions.MinimumSize = tableMinSize;
                        this.tableLayoutPanelActions.Size = tableMinSize;
                    }
                }
                return false;
            }
            else
            {
                return base.ProcessDialogKey(keyData);
            }
        }
       #endregion

        #region Getters/Setters

        /// <summary>
        /// These properties return the controls themselves, not snapshots of their values. A caller
        /// sees the current state at the moment it reads, and any value it writes shows up on this
        /// form.
        /// </summary>
        public CheckBox chkBoxVerifAudio
        {
            get { return chkVerificationAudioBand; }
        }
        public CheckBox chkBoxVerifStandard
        {
            get { return chkVerificationStandardBand; }
        }
        public CheckBox chkBoxVerifVGND
        {
            get { return chkVerificationVGND; }
        }
        public CheckBox chkBoxVerifChannel2
        {
            get { return chkVerificationChannel2; }
        }
        public CheckBox chkBoxVerifChannel3
        {
            get { return chkVerificationChannel3; }
        }
        /// <summary>
        /// Both channel step boxes have AutoCheck off and start checked, so a user click does not
        /// toggle them; only code can change them.
        /// </summary>
        public CheckBox chkBoxStepsChannel2
        {
            get { return chkSensor2; }
        }
        public CheckBox chkBoxStepsChannel3
        {
            get { return chkSensor3; }
        }
        public CheckBox chkBoxStepsDynamicUpdate
        {
            get { return chkDynamicUpdate; }
        }
        public CheckBox chkBoxStepsForceUpdate
        {
            get { return chkForceUpdate; }
        }
        public CheckBox chkStepsInitVerification
        {
            get { return chkInitVerification; }
        }
        /// <summary>
        /// Both force-calibration boxes start Indeterminate, and Checked is true for Indeterminate
        /// as well as Checked. Callers that need to tell the two apart must read CheckState.
        /// </summary>
        public CheckBox chkBoxStepsVGND
        {
            get { return chkForceCalibrationVGND; }
        }
        public CheckBox chkBoxStepsAMP
        {
            get { return chkForceCalibrationAMP; }
        }
        public CheckBox chkBoxStepsCreateFactoryKey
        {
            get { return chkCreateFactoryKey; }
        }
        public CheckBox chkBoxStepsCreateCalibKeyChecked
        {
            get { return chkCreateCalibrationKey; }
        }
        public CheckBox chkBoxManualUpdateInclDBChecked
        {
            get { return chkManualUpdateInclDB; }
        }
        public CheckBox chkBoxManualForceUpdate
        {
            get { return chkManualUpdateForceUpdate; }
        }
        public CheckBox chkBoxStopError
        {
            get { return chkDebugStopAtError; }
        }
        /// <summary>
        /// Retries defaults to 3. Retry delay runs from 0 to 10 with two decimals. The range bounds
        /// step by 10, with a floor of 10 and the default NumericUpDown ceiling of 100; min
        /// defaults to 10 and max to 100. Values are decimals, so callers convert them.
        /// </summary>
        public NumericUpDown numVerifRetries
        {
            get { return numVerificationRetries; }
        }
        public NumericUpDown numVerifRetryDelay
        {
            get { return numVerificationRetryDelay; }
        }
        public NumericUpDown numVerifRangeMin
        {
            get { return numVerificationMin; }
        }
        public NumericUpDown numVerifRangeMax
        {
            get { return numVerificationMax; }
        }
        public TextBox textBoxFilePathPrint
        {
            get { return txtDebugDocToPrint; }
        }
        public TextBox textBoxSingleMsInput
        {
            get { return txtDebugInputValue; }
        }
        public ComboBox comboBoxNumChannel
        {
            get { return ddlDebugInputChannel; }
        }
        /// <summary>
        /// The mask "00" limits the flash test count to two digits, default 30; the key loop count
        /// below uses "000", default 010.
        /// </summary>
        public MaskedTextBox numFlashTest
        {
            get { return txtFlashTestNum; }
        }
        public MaskedTextBox numUploadKeyLoopTest
        {
            get { return txtUploadKeyLoopTestNum; }
        }
        public Infragistics.Win.Misc.UltraGroupBox groupBoxAdvanced
        {
            get { return gbAdvanced; }
        }
        public Infragistics.Win.Misc.UltraGroupBox groupBoxDebug
        {
            get { return gbDebug; }
        }
        
        
        /// <summary>
        /// Event handler forwarded to the calibration form
        /// </summary>
        public DelegateEventHandler p_DelegateEventHandler
        {
            // Public, and reassigned on every forwarded click, so it holds only the handler most
            // recently forwarded to.
            get { return m_DelegateEventHandler; }
            set { m_DelegateEventHandler = value; }
        }
        #endregion

        #region Event delegates
        /// <summary>
        /// Verification of the SDT270
        /// </summary>
        private void btnVerification_Click(object sender, EventArgs e)
        {
            // Clearing the delegate before += leaves exactly one target. Without it, the handlers
            // would pile up and each click would also run every handler forwarded earlier.
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnVerification_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            // The window is hidden only after the forwarded call, so it stays on screen while that
            // call runs.
            Hide();
        }
        private void btnDebugReadCalibParam_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnDebugReadCalibParam_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        private void btnDebugReadAllParam_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnDebugReadAllParam_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        private void btnUpdateDevice_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnUpdateDevice_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        private void btnPing_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnPing_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        private void btnLookupDevice_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnLookupDevice_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        private void btnUSBOff_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnUSBOff_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        private void btnUSBOn_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnUSBOn_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        /// <summary>
        /// Shared by Start (Tag true) and Stop (Tag false); the receiving handler gets the clicked
        /// button as sender.
        /// </summary>
        private void ManageSDTApp_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.ManageSDT270App_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        private void btnStopAfterKeyUpload_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnStopAfterKeyUpload_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        /// <summary>
        /// Method called when uploading the FPGA using btnUploadFPGA377 & btnUploadFPGA378
        /// </summary>
        private void UploadFPGADebugBtn_click(object sender, EventArgs e)
        {
            // Shared by both FPGA buttons, whose tags are 377 and 378.
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.UploadFPGADebugBtn_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        /// <summary>
        /// Test of the FLASH memory
        /// </summary>
        private void btnFlashTest_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnFlashTest_Click);
            // Unlike the other forwards, the window is hidden before the call, so it is already
            // off screen while the flash test runs.
            Hide();
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
        }
        private void btnUploadKeyLoopTest_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnUploadKeyLoopTest_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        private void btnDebugSingleMeasurement_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnDebugSingleMeasurement_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        private void btnDebugPrint_Click(object sender, EventArgs e)
        {
            p_DelegateEventHandler = null;
            p_DelegateEventHandler += new DelegateEventHandler(ObmeRexForm.btnDebugPrint_Click);
            SharedMethods.InvokeDelegate(p_DelegateEventHandler, sender, e);
            Hide();
        }
        
        
        
        
        /// <summary>
        /// Validate/Close
        /// </summary>
        private void btnValidate_Click(object sender, EventArgs e)
        {
            // Only hides the window; the chosen options stay on the controls for the calibration
            // form to read.
            Hide();
        }
        /// <summary>
        /// Close form -> Just hide it
        /// </summary>
        private void AdvancedActionForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
        }
        
        /// <summary>
        /// Ticking init verification clears both force boxes, and unticking it puts them back to
        /// Indeterminate. Each CheckState change here can raise the force box's own handler, which
        /// sees the flag set, skips its body, and then clears the flag. That is why the flag is set
        /// again before the second box changes. Trace: the flag is set, AMP changes and its handler
        /// clears the flag, the flag is set again, VGND changes and its handler clears it, and the
        /// last line clears it once more.
        /// </summary>
        private void chkInitVerification_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkedChangedTriggered)
            {
                checkedChangedTriggered = true;

                if (chkInitVerification.Checked)
                {
                    chkForceCalibrationAMP.CheckState = CheckState.Unchecked;
                    checkedChangedTriggered = true;
                    chkForceCalibrationVGND.CheckState = CheckState.Unchecked;
                }
                else
                {
                    chkForceCalibrationAMP.CheckState = CheckState.Indeterminate;
                    checkedChangedTriggered = true;
                    chkForceCalibrationVGND.CheckState = CheckState.Indeterminate;
                }
            }
            // Reset on every path, so the next user click is handled normally.
            checkedChangedTriggered = false;
        }
        /// <summary>
        /// A change to the VGND box's Checked value ticks init verification. The flag is still set
        /// when the init handler runs, so that handler skips its body and the force boxes are not
        /// cleared right after being chosen.
        /// </summary>
        private void chkForceCalibrationVGND_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkedChangedTriggered)
            {
                checkedChangedTriggered = true;

                // If init verification is already ticked, nothing changes. Unticking a force box
                // therefore leaves init verification on.
                if (!chkInitVerification.Checked)
                {
                    chkInitVerification.Checked = true;
                }
            }
            checkedChangedTriggered = false;
        }
        /// <summary>
        /// Same rule as the VGND box: choosing AMP turns on init verification, and the flag stops
        /// the init handler from resetting the force boxes.
        /// </summary>
        private void chkForceCalibrationAMP_CheckedChanged(object sender, EventArgs e)
        {
            if (!checkedChangedTriggered)
            {
                checkedChangedTriggered = true;

                if (!chkInitVerification.Checked)
                {
                    chkInitVerification.Checked = true;
                }
            }
            checkedChangedTriggered = false;
        }
        #endregion



        /// <summary>
        /// Enables the buttons
        /// </summary>
        public void EnableButton(bool sdt270Status, bool sinutestStatus, bool sdt270ConnectedToSinutest)
        {
            // Every device button follows sdt270Status alone. Verify and the single-measurement
            // read need all three flags, combined with & on bools, which gives the same result as
            // &&. For example, (true, true, false) leaves those two buttons disabled and all the
            // others enabled.
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnDebugReadAllParam, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnDebugReadCalibParam, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnUpdateDevice, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnPing, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnLookupDevice, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnUSBOff, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnUSBOn, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnUploadFPGA377, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnUploadFPGA378, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnFlashTest, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnTestFRAM, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnUploadKeyLoopTest, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnSDT270Start, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnSDT270Stop, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnStopAfterKeyUpload, sdt270Status);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnVerification, sdt270Status & sinutestStatus & sdt270ConnectedToSinutest);
            SharedFormsClasses.Controls.SafeThread.SetEnability(btnDebugSingleMeasurement, sdt270Status & sinutestStatus & sdt270ConnectedToSinutest);
        }

    }
}
