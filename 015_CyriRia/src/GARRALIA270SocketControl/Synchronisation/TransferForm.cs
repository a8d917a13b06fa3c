/*
 * Runs a set of remote-host jobs in a minimized progress window. Callers add jobs through the Add
 * methods, which forward to a FileTransfer object built in the constructor. Showing the form
 * raises Load, which starts a worker thread that runs FileTransfer.Run. FileTransfer is given this
 * form, so it can reach the public delegate fields, p_result and ThreadFinished. ThreadFinished
 * reports a failure when p_result is false and then closes the form. StopThread sets the stop
 * event and waits, pumping messages, until the stopped event is set or the worker ends.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using FSM.DotNetSSH;
using SingletonLogger.Logger;
using CyriRia.GARRALIA270SocketControl.Synchronisation.Base;

namespace CyriRia.GARRALIA270SocketControl.Synchronisation
{
    public partial class TransferForm : Form
    {
        /// <summary>
        /// Worker thread that runs m_fileTransfer.Run; it stays null until Load calls StartThread.
        /// </summary>
        private Thread         m_SyncThread;
        private string         m_RemoteIP;
        /// <summary>
        /// Outcome flag read by ThreadFinished through p_result; false, which is also its default,
        /// makes ThreadFinished report the status text as an error.
        /// </summary>
        private bool           m_result;
        private string         m_reply;

        /// <summary>
        /// When true, no message boxes are shown, but errors are still logged.
        /// </summary>
        private bool           m_silentMode;
        /// <summary>
        /// StopThread sets this to ask the worker to end; both events are handed to m_fileTransfer
        /// and reset by StartThread.
        /// </summary>
        private ManualResetEvent m_EventStopThread;
        /// <summary>
        /// StopThread takes this event being set as the sign that the worker has ended.
        /// </summary>
        private ManualResetEvent m_EventThreadStopped;

        /// <summary>
        /// Not assigned anywhere in this class.
        /// </summary>
        public DelegateStatusBarText
            m_DelegateStatusBarText;

        public DelegateThreadFinished
            m_DelegateThreadFinished;

        public DelegateUpdateProgressBar
            m_DelegateUpdateProgressBar;

        public DelegateSetupProgressBar
            m_DelegateSetupProgressBar;

        public DelegateProcessInfo
             m_DelegateProcessInfo;

        /// <summary>
        /// Not set by the constructor; the caller assigns it through p_DelegateUpdateStatus.
        /// </summary>
        public DelegateUpdateStatus
            m_DelegateUpdateStatus;

        /// <summary>
        /// Does the actual work; every Add and query method of the form forwards to it.
        /// </summary>
        private FileTransfer m_fileTransfer;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbl_Status;
        private System.Windows.Forms.ProgressBar progressBarSync;

        /// <summary>
        /// Builds the form with no start, progress or end callbacks for remote-host actions.
        /// </summary>
        public TransferForm( string ipAddress, bool HideMode )
            : this( ipAddress, HideMode, null, null, null )
        {

        }

        public TransferForm( string ipAddress, bool HideMode,
                             FileTransferEvent remoteHostActionStart,
                             FileTransferEvent remoteHostActionProgress,
                             FileTransferEvent remoteHostActionEnd )
        {
            // Creates the status label and progress bar that the update methods below change.
            InitializeComponent();

            m_silentMode = HideMode;

            // Wraps the UI update methods as delegates so they can be handed on as callbacks.
            m_DelegateSetupProgressBar    = new DelegateSetupProgressBar( SetupProgressBar );
            m_DelegateUpdateProgressBar   = new DelegateUpdateProgressBar( UpdateProgressBar );
            m_DelegateThreadFinished      = new DelegateThreadFinished( ThreadFinished );
            m_DelegateProcessInfo         = new DelegateProcessInfo( ProcessInfo );
            // Both events start unsignalled.
            m_EventStopThread             = new ManualResetEvent(false);
            m_EventThreadStopped          = new ManualResetEvent(false);
            m_RemoteIP                    = ipAddress;
            // FileTransfer receives the two events, the three callbacks (null from the short
            // constructor), this form and the address.
            m_fileTransfer = new FileTransfer( m_EventStopThread, m_EventThreadStopped, 
                                               remoteHostActionStart, remoteHostActionProgress, remoteHostActionEnd, 
                                               this, m_RemoteIP );

            // The form opens minimized, so the transfer runs without taking over the screen.
            this.WindowState = FormWindowState.Minimized;
        }
        
        public void AddDownloadScpFile( string localfile, string remotefile )
        {
            m_fileTransfer.AddDownloadScpFile( localfile, remotefile );
        }
        public void AddUploadScpFile( string localfile, string remotefile )
        {
            m_fileTransfer.AddUploadScpFile( localfile, remotefile );
        }
        public void AddStopProcess( string processName )
        {
            m_fileTransfer.AddStopProcess( processName );
        }

        public void AddStopProcessScp( string processName )
        {
            m_fileTransfer.AddStopProcessScp( processName );
        }

        public void AddCopyTask( string localfile, string remotefile )
        {
            m_fileTransfer.AddCopyTask( localfile, remotefile );
        }

        public void AddCopyScpTask( string localfile, string remotefile )
        {
            m_fileTransfer.AddCopyScpTask( localfile, remotefile );
        }

        public void AddCommand(string commandString)
        {
            m_fileTransfer.AddCommand(commandString);
        }

        /// <summary>
        /// Unlike the Add methods, this returns its answer at once, on the calling thread.
        /// </summary>
        public bool FileExistsOnLinux(string fileName)
        {
            return m_fileTransfer.FileExistsOnLinux(fileName);
        }

        public void AddCommandScp( string commandString, bool runInBackground )
        {
            m_fileTransfer.AddCommandScp( commandString, runInBackground );
        }

        public void AddSystemCommandScp( string commandString, bool runInBackground )
        {
            m_fileTransfer.AddSystemCommandScp( commandString, runInBackground );
        }

        /// <summary>
        /// Returns the flag from m_fileTransfer and passes _reply by reference for it to fill.
        /// </summary>
        public bool RunSystemCommandScp( string commandName, bool runInBackground, ref string _reply )
        {
            return m_fileTransfer.RunSystemCommandScp( commandName, runInBackground, ref _reply );
        }

        public void SetTimeDate( DateTime datetime )
        {
            m_fileTransfer.SetTimeDate( datetime );
        }

        /// <summary>
        /// Only reply_code 0 counts as success, and then the reply text is shown; for example, code
        /// 0 in silent mode shows nothing but still logs both reply and code at DEBUG level. Any
        /// other code logs an error and shows a fixed failure message instead of the reply.
        /// </summary>
        public void UploadKey( byte[] key )
        {
            string reply = string.Empty;
            int reply_code = 0;
            m_fileTransfer.UploadKey( key, ref reply, ref reply_code );
            Log.Instance.LogMsg( "Key upgrade reply: " + reply, SingletonLogger.Logger.Log.Level.DEBUG );
            Log.Instance.LogMsg( "Key upgrade code: " + reply_code.ToString(), SingletonLogger.Logger.Log.Level.DEBUG );
            
            if ( reply_code == 0 )
            {
                if ( m_silentMode == false )
                {
                    MessageBox.Show( reply );
                }
            }
            else
            {
                SingletonLogger.Logger.Log.Instance.LogMsg( "Key upgrade failed. Key upgrade code unknown!", SingletonLogger.Logger.Log.Level.ERROR );
                if ( m_silentMode == false )
                {
                    MessageBox.Show( "Key upgrade failed. Key upgrade code unknown!" );
                }
            }
            
        }
                                     
        public void ClearFiles()
        {
            m_fileTransfer.ClearFiles();
        }
        #region Thread handling...
        /// <summary>
        /// Body of m_SyncThread; the whole run takes place inside m_fileTransfer.Run.
        /// </summary>
        private void WorkerThreadFunction()
        {
            m_fileTransfer.Run();
        }

        /// <summary>
        /// Does nothing unless a worker exists and is still alive.
        /// </summary>
        private void StopThread()
        {
            if (m_SyncThread != null &&
                m_SyncThread.IsAlive)
            {
                m_EventStopThread.Set();

                // Waits up to 100 ms at a time for m_EventThreadStopped and leaves once it is set
                // or the thread is no longer alive; between waits, Application.DoEvents lets the
                // form keep handling its messages.
                while (m_SyncThread.IsAlive)
                {
                    WaitHandle[] events = { m_EventThreadStopped };

                    // Wait for worker thread to end.
                    if (WaitHandle.WaitAll(events, 100, true) == true)
                    {
                        break;
                    }
                    Application.DoEvents();
                }
            }
        }
        #endregion
        #region Update user interface

        /// <summary>
        /// Shows the text in the status label and logs it at DEBUG level; m_DelegateProcessInfo
        /// wraps this method.
        /// </summary>
        public void ProcessInfo(string s)
        {
            this.lbl_Status.Text = s;
            Log.Instance.LogMsg( s, SingletonLogger.Logger.Log.Level.DEBUG );
        }

        /// <summary>
        /// The value must lie within min..max, or the ProgressBar setter throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private void SetupProgressBar(int min, int max, int value)
        {
            this.progressBarSync.Minimum = min;
            this.progressBarSync.Maximum = max;
            this.progressBarSync.Value   = value;
        }

        /// <summary>
        /// The value must stay within the range last set by SetupProgressBar.
        /// </summary>
        private void UpdateProgressBar( int value )
        {
            this.progressBarSync.Value = value;
        }

        private void StatusBarText( string s )
        {
            this.lbl_Status.Text = s;
        }

        /// <summary>
        /// On failure, the current status text is treated as the error. It is shown unless silent,
        /// logged, and passed to p_DelegateUpdateStatus, which the caller must have set because it
        /// is called directly. The form closes in both cases.
        /// </summary>
        public void ThreadFinished()
        {
            if ( this.p_result == false )
            {
                if ( m_silentMode == false )
                {
                    MessageBox.Show( this.lbl_Status.Text );
                }
                Log.Instance.LogMsg( this.lbl_Status.Text, SingletonLogger.Logger.Log.Level.ERROR );
                this.p_DelegateUpdateStatus( this.lbl_Status.Text );
            }
            this.Close();
        }

        #endregion


        /// <summary>
        /// Resets both events first, so a stop signal left over from an earlier run does not reach
        /// the new worker.
        /// </summary>
        private void StartThread()
        {
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset();
            m_SyncThread = new Thread( new ThreadStart( WorkerThreadFunction ) );
            m_SyncThread.Name = "Synchronisation Thread";
            m_SyncThread.Start();
        }

        private void btnStopThread_Click(object sender, System.EventArgs e)
        {
            this.StopThread();
        }

        /// <summary>
        /// Ctrl+C only changes the status text; it neither sets the stop event nor calls
        /// StopThread, and the key still goes to the base handler.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == (Keys.C | Keys.Control))
            {
                this.lbl_Status.Text = "Stopping synchronisation thread";
            }
            return base.ProcessDialogKey(keyData);
        }

        #region Class properties...
        /// <summary>
        /// Stays false unless something sets it, and ThreadFinished treats false as failure.
        /// </summary>
        public bool p_result
        {
            get { return m_result; }
            set { m_result = value; }
        }

        /// <summary>
        /// Only stored here; nothing in this class reads it.
        /// </summary>
        public string p_reply
        {
            get { return m_reply; }
            set { m_reply = value; }
        }

        /// <summary>
        /// Called by ThreadFinished when a run fails.
        /// </summary>
        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            get { return m_DelegateUpdateStatus; }
            set { m_DelegateUpdateStatus = value; }
        }

        #endregion

        /// <summary>
        /// Load handler wired in InitializeComponent. The worker starts when the form is first
        /// shown, so jobs are added before Show.
        /// </summary>
        private void OnLoad_TransferForm( object sender, EventArgs e )
        {
            StartThread();
        }
        #region Component designer code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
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
        #endregion
    }
}
