/*
 * Shows a small progress window while a worker thread runs FileTransfer.Run. The Add methods hand
 * downloads, uploads, copies, processes and commands to a FileTransfer built in the constructor,
 * and the Load event then starts the worker. The form and both reset events are passed to that
 * FileTransfer, so it and the form share the stop and stopped signals. Requests such as setting
 * the date, restarting or uploading a key go straight to FileTransfer from the calling thread
 * rather than through the worker.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

//messages for the garralia270
using MisaRel.Communication.GARRALIA270.Messages;
using MisaRel.Communication.GARRALIA270.Base;
using GARRALIA.SharedClasses;
using MisaRel.Logging;

namespace MisaRel.Communication.GARRALIA270
{
    /// <summary>
    /// Runs the queued transfer tasks on a worker thread and shows their progress.
    /// </summary>
    public class TransferForm : System.Windows.Forms.Form
    {
        private System.Threading.Thread m_SyncThread;
        private string m_RemoteIP;
        /// <summary>
        /// Exposed as p_result; it starts false, so ThreadFinished shows the last status text
        /// unless something sets it true first.
        /// </summary>
        private bool m_result;
        private bool m_silentMode;

        /// <summary>
        /// The stop request raised by StopThread and the worker's stopped signal; StartThread
        /// resets both before each run so an old signal cannot end a new run.
        /// </summary>
        private System.Threading.ManualResetEvent m_EventStopThread;
        private System.Threading.ManualResetEvent m_EventThreadStopped;
        public DelegateStatusBarText m_DelegateStatusBarText;
        /// <summary>
        /// These delegates are public so code holding the form can call back into it; their targets
        /// change WinForms controls, so they must run on the UI thread.
        /// </summary>
        public DelegateThreadFinished m_DelegateThreadFinished;
        public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        public DelegateSetupProgressBar m_DelegateSetupProgressBar;
        public DelegateProcessInfo m_DelegateProcessInfo;

        private System.Windows.Forms.Form m_OwnerForm;
        private FileTransfer m_fileTransfer;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Status;
        private System.Windows.Forms.ProgressBar progressBarSync;

        /// <summary>
        /// The owner is stored after the chained constructor has already built FileTransfer; it is
        /// used only to parent message boxes.
        /// </summary>
        public TransferForm(Form ownerForm, string ipAddress, bool HideMode, bool backupChannel) : this(ipAddress, HideMode, backupChannel) {
            m_OwnerForm = ownerForm;
        }

        public TransferForm(string ipAddress, bool HideMode, bool backupChannel) {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            m_silentMode = HideMode;

            m_DelegateSetupProgressBar = new DelegateSetupProgressBar(this.SetupProgressBar);
            m_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(this.UpdateProgressBar);
            m_DelegateThreadFinished = new DelegateThreadFinished(this.ThreadFinished);
            m_DelegateProcessInfo = new DelegateProcessInfo(this.ProcessInfo);

            m_EventStopThread = new System.Threading.ManualResetEvent(false);
            m_EventThreadStopped = new System.Threading.ManualResetEvent(false);

            m_RemoteIP = ipAddress;

            m_fileTransfer = new FileTransfer(m_EventStopThread, m_EventThreadStopped, this, m_RemoteIP, backupChannel);

            // The form opens minimized, so the label and progress bar are only seen if the user
            // restores it.
            this.WindowState = FormWindowState.Minimized;
        }

        //###################################################################

        public void AddDownloadFile(string localfile, string remotefile) {
            m_fileTransfer.AddDownloadFile(localfile, remotefile);
        }

        public void AddUploadFile(string localfile, string remotefile) {
            m_fileTransfer.AddUploadFile(localfile, remotefile);
        }

        public void AddProcess(string processName) {
            m_fileTransfer.AddProcess(processName);
        }

        public void AddCopyTask(string localfile, string remotefile) {
            m_fileTransfer.AddCopyTask(localfile, remotefile);
        }

        public void AddCommand(string commandString) {
            m_fileTransfer.AddCommand(commandString);
        }

        //###################################################################

        public void SetTimeDate(DateTime datetime) {
            m_fileTransfer.SetTimeDate(datetime);
        }

        public void CopyScpFile(string sourcePath, string targetPath) {
            m_fileTransfer.CopyScpFile(sourcePath, targetPath);
        }

        public void RestartDevice() {
            m_fileTransfer.RestartDevice();
        }

        /// <summary>
        /// Runs synchronously on the caller's thread and logs the reply text and code before
        /// showing a result.
        /// </summary>
        public void UploadKey(byte[] key) {
            string replyMsg = string.Empty;
            int replyCode = 0;

            m_fileTransfer.UploadKey(key, ref replyMsg, ref replyCode);

            Log.Instance.LogMsg("Key upgrade reply: " + replyMsg, Log.Level.Verbose);
            Log.Instance.LogMsg("Key upgrade code: " + replyCode.ToString(), Log.Level.Verbose);

            // Only code 0 counts as success and shows the device's reply; any other code is logged
            // as an error and shows a fixed failure message.
            if( replyCode == 0 ) {
                if( m_OwnerForm != null ) {
                    SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(m_OwnerForm, replyMsg, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show(replyMsg);
                }
            } else {
                Log.Instance.LogMsg("Key upgrade code unknown!", Log.Level.Error);
                if( m_OwnerForm != null ) {
                    SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(m_OwnerForm, "Key upgrade failed.", "",
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show("Key upgrade failed.");
                }
            }
        }

        public void ClearFiles() {
            m_fileTransfer.ClearFiles();
        }

        private void WorkerThreadFunction() {
            m_fileTransfer.Run();
        }

        /// <summary>
        /// Signals the worker, then waits in 100 ms slices for its stopped event, pumping messages
        /// with Application.DoEvents between slices so the window keeps repainting.
        /// </summary>
        private void StopThread() {
            if( m_SyncThread != null ) {
                if( m_SyncThread.IsAlive ) {
                    m_EventStopThread.Set();
                    // The loop also ends when the thread is no longer alive, even if the stopped
                    // event was never set.
                    while( m_SyncThread.IsAlive ) {
                        WaitHandle[] waitHandles = new WaitHandle[] { m_EventThreadStopped };
                        if( WaitHandle.WaitAll(waitHandles, 100, true) ) {
                            break;
                        } else {
                            Application.DoEvents();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every status line is also written to the log at verbose level.
        /// </summary>
        public void ProcessInfo(string s) {
            lbl_Status.Text = s;
            Log.Instance.LogMsg(s, Log.Level.Verbose);
        }

        /// <summary>
        /// ProgressBar throws if value lies outside min..max, so callers must pass a value within
        /// the new range.
        /// </summary>
        private void SetupProgressBar(int min, int max, int value) {
            this.progressBarSync.Minimum = min;
            this.progressBarSync.Maximum = max;
            this.progressBarSync.Value = value;
        }

        private void UpdateProgressBar(int value) {
            this.progressBarSync.Value = value;
        }

        private void StatusBarText(string s) {
            lbl_Status.Text = s;
        }


        /// <summary>
        /// On a false result the last status text is shown as the explanation; the form closes in
        /// both cases.
        /// </summary>
        private void ThreadFinished() {
            if( !p_result ) {
                if( m_OwnerForm != null ) {
                    SharedFormsClasses.Controls.SafeThread.ShowModalMessageBox(m_OwnerForm, lbl_Status.Text, "",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                } else {
                    MessageBox.Show(lbl_Status.Text, "");
                }
            }
            this.Close();
        }

        /// <summary>
        /// A new Thread is created each time because a finished Thread object cannot be started
        /// again.
        /// </summary>
        private void StartThread() {
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset();
            m_SyncThread = new System.Threading.Thread(WorkerThreadFunction);
            m_SyncThread.Name = "Synchronisation Thread";
            m_SyncThread.Start();
        }

        private void btnStopThread_Click(object sender, EventArgs e) {
            StopThread();
        }


        /// <summary>
        /// Ctrl+C only changes the status label here; the key then goes on to the base handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData) {
            if( keyData == (Keys.Control | Keys.C) ) {
                lbl_Status.Text = "Stopping synchronisation thread";
            }
            return base.ProcessDialogKey(keyData);
        }

        public bool p_result {
            get {
                return m_result;
            }
            set {
                m_result = value;
            }
        }

        /// <summary>
        /// Wired in InitializeComponent, so the worker starts as soon as the form is first shown.
        /// </summary>
        private void OnLoad_TransferForm(object sender, System.EventArgs e) {
            StartThread();
        }

        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if( components != null ) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Control text, size and position come from the form's resources, keyed by each control's
        /// name.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TransferForm));
            this.label1 = new System.Windows.Forms.Label();
            this.lbl_Status = new System.Windows.Forms.Label();
            this.progressBarSync = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbl_Status
            // 
            resources.ApplyResources(this.lbl_Status, "lbl_Status");
            this.lbl_Status.Name = "lbl_Status";
            // 
            // progressBarSync
            // 
            resources.ApplyResources(this.progressBarSync, "progressBarSync");
            this.progressBarSync.Name = "progressBarSync";
            // 
            // TransferForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressBarSync);
            this.Controls.Add(this.lbl_Status);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TransferForm";
            this.Load += new System.EventHandler(this.OnLoad_TransferForm);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
