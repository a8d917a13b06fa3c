/*
 * Queues jobs for the device at one IP address in a single Transfer, runs them on a background
 * thread and exposes the outcome afterwards. Jobs added through AddStopProcess, AddCopyTask and
 * AddCommand stay queued until ClearFiles. The constructor installs no-op handlers and fresh
 * events, and each delegate or event property setter also writes the value into the Transfer, so
 * the worker sees the current handlers. GetVersion and SetTimeDate talk to the device on the
 * caller's thread through the same Transfer.
 */
using System;
using System.Threading;
using System.Windows.Forms;

using SingletonLogger.Logger;
using CyriRia.SDT270SocketControl.Synchronisation.Base;

namespace CyriRia.SDT270SocketControl.SDT270UpdateCommunication
{
    public class SDT270UpdateController
    {
        #region Declarations

        // Thread container
        private Thread m_SyncThread;

        // IP to sync
        private string m_RemoteIP;
        /// <summary>
        /// When true the Transfer connects to port 3493 instead of 3491, and UploadKey passes it on
        /// so its separate Transfer uses the same port.
        /// </summary>
        private Boolean m_backupChannel; 

        // Event declarations
        private ManualResetEvent m_EventStopThread;
        private ManualResetEvent m_EventThreadStopped;

        // Delegate declarations
        private DelegateUpdateStatus m_DelegateUpdateStatus;
        private DelegateThreadFinished m_DelegateThreadFinished;
        private DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
        private DelegateSetupProgressBar m_DelegateSetupProgressBar;

        // backendclass
        private Transfer m_transfer;

        #endregion

        #region Construction

        /// <summary>
        /// m_transfer must exist before the property setters below run, because each setter writes
        /// through to it; otherwise the Transfer's delegates and events would stay null and its
        /// worker would fail on the first status report.
        /// </summary>
        public SDT270UpdateController(string ipAddress, Boolean backupChannel)
        {
            m_RemoteIP = ipAddress;
            m_backupChannel = backupChannel;
            
            // the actual backend
            m_transfer = new Transfer(m_RemoteIP, m_backupChannel);

            // These handlers keep every Transfer delegate non-null, since Transfer invokes them
            // without a null check; callers replace them through the properties and receive the
            // calls on the worker thread.
            p_DelegateSetupProgressBar = new DelegateSetupProgressBar(SetupProgressBar);
            p_DelegateUpdateProgressBar = new DelegateUpdateProgressBar(UpdateProgressBar);
            p_DelegateThreadFinished = new DelegateThreadFinished(ThreadFinished);
            p_DelegateUpdateStatus = new DelegateUpdateStatus(UpdateStatus);
            p_EventStopThread = new ManualResetEvent(false);
            p_EventThreadStopped = new ManualResetEvent(false);
        }
        #endregion

        public void AddStopProcess(string processName)
        {
             m_transfer.AddStopProcess(processName);
        }

        public void AddCopyTask(string localfile, string remotefile)
        {
            m_transfer.AddCopyTask(localfile, remotefile);
        }

        public void AddCommand(string commandString)
        {
            m_transfer.AddCommand(commandString);
        }

        public void GetVersion(ref int version)
        {
            m_transfer.GetVersion(ref version);
        }

        public void SetTimeDate(DateTime datetime)
        {
            m_transfer.SetTimeDate(datetime);
        }

        public void UploadKey(byte[] key)
        {
            string msg = string.Empty;
            int code=0;
            // The key upload uses a freshly built Transfer of its own, so m_transfer keeps its
            // queued jobs and the delegates and events assigned earlier.
            Transfer keyTransfer = new Transfer(m_RemoteIP, m_backupChannel);

            // Transfer.UploadKey and the connect and close helpers it uses report only through the
            // log, so this instance works without the delegates and events the main Transfer gets.
            keyTransfer.UploadKey(key, ref msg, ref code);

            Log.Instance.LogMsg("Key upgrade reply: " + msg, Log.Level.Trivial);
            Log.Instance.LogMsg("Key upgrade code: " + code.ToString(), Log.Level.Trivial);

            // The device's reply code decides success here; transport failures have already
            // surfaced as exceptions from Transfer.UploadKey.
            if (code != 0)
            {
                throw new Exception("Key upgrade failed.");
            }
        }

        public void ClearFiles()
        {
            m_transfer.ClearFiles();
        }

        #region thread managemend functions

        // This function is executed in the separate thread
        private void WorkerThreadFunction()
        {
            m_transfer.Run();
        }

        private void StopThread()
        {
            if (m_SyncThread != null && m_SyncThread.IsAlive)
            {
                // Signal the thread to stop.
                m_EventStopThread.Set();

                // Wait for thread to stop
                while (m_SyncThread.IsAlive)
                {
                    ManualResetEvent[] events = 
                    {
                    m_EventThreadStopped,
                    };
                    if (ManualResetEvent.WaitAll(events, 100, true))
                        break;

                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Each call starts a new thread that processes the whole current queue from the start, and
        /// the queue is not emptied afterwards, so calling Run again without ClearFiles repeats the
        /// same jobs. Resetting both events first keeps a stop request left from an earlier run
        /// from cancelling this one after its first job.
        /// </summary>
        public void Run()
        {
            // Reset event stop thread
            m_EventStopThread.Reset();
            m_EventThreadStopped.Reset();

            m_SyncThread = new Thread(new ThreadStart(WorkerThreadFunction));
            m_SyncThread.Name = "Synchronisation Thread";

            // Start the thread and return
            m_SyncThread.Start();
        }

        /// <summary>
        /// 0 when no job threw, -100 when a job or connect failed, -1 when the final close failed;
        /// the worker resets it to 0 at the start of each run, so read it after the thread-stopped
        /// event is set.
        /// </summary>
        public int p_ResultCode
        {
            get { return m_transfer.p_ResultCode; }
        }
        #endregion

        #region event handlers
        public void ThreadFinished(
            String msg,
            int code)
        { }
        public void UpdateStatus(String msg)
        { }
        public void UpdateProgressBar(int value)
        { }
        public void SetupProgressBar(int min, int max, int value)
        { }
        #endregion

        #region delegates properties
        public DelegateSetupProgressBar p_DelegateSetupProgressBar
        {
            get { return m_DelegateSetupProgressBar; }
            set
            {
                m_DelegateSetupProgressBar = value;
                m_transfer.p_DelegateSetupProgressBar = m_DelegateSetupProgressBar;
            }
        }

        public DelegateUpdateProgressBar p_DelegateUpdateProgressBar
        {
            get { return m_DelegateUpdateProgressBar; }
            set 
            {
                m_DelegateUpdateProgressBar = value;
                m_transfer.p_DelegateUpdateProgressBar = m_DelegateUpdateProgressBar;
            }
        }

        public DelegateUpdateStatus p_DelegateUpdateStatus
        {
            get { return m_DelegateUpdateStatus; }
            set 
            { 
                m_DelegateUpdateStatus = value;
                m_transfer.p_DelegateUpdateStatus = m_DelegateUpdateStatus;
            }
        }

        public DelegateThreadFinished p_DelegateThreadFinished
        {
            get { return m_DelegateThreadFinished; }
            set
            {
                m_DelegateThreadFinished = value;
                m_transfer.p_DelegateThreadFinished = m_DelegateThreadFinished;
            }
        }

        /// <summary>
        /// A stop request set on this event is noticed only between jobs, after the current job has
        /// finished.
        /// </summary>
        public ManualResetEvent p_EventStopThread
        {
            get { return m_EventStopThread; }
            set
            {
                m_EventStopThread = value;
                m_transfer.p_EventStopThread = m_EventStopThread;
            }
        }

        public ManualResetEvent p_EventThreadStopped
        {
            get { return m_EventThreadStopped; }
            set
            {
                m_EventThreadStopped = value;
                m_transfer.p_EventThreadStopped = m_EventThreadStopped;
            }
        }
        #endregion

        public string p_ResultString
        {
            get { return m_transfer.p_ResultString; }
        }

        /// <summary>
        /// m_SyncThread is assigned only in Run, so reading this before the first Run throws a
        /// NullReferenceException.
        /// </summary>
        public bool p_ThreadAlive
        {
            get { return m_SyncThread.IsAlive; }
        }
    }
}
