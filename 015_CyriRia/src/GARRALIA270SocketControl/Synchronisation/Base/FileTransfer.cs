using System;
using System.Collections;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using SingletonLogger.Logger;
using CyriRia.SDT270SocketControl.Synchronisation.Base;
using CyriRia.SDT270SocketControl.SDT270UpdateCommunication;

namespace CyriRia.GARRALIA270SocketControl.Synchronisation.Base
{
    /// <summary>
    /// Worker behind TransferForm: runs its queued jobs on the form's worker thread. Jobs over the
    /// update service (stop process, copy, command) go through the SDT270 Transfer; the Scp jobs
    /// run over SSH as root. At the end it sets the form's result, calls its ThreadFinished on the
    /// UI thread and signals the stopped event.
    /// </summary>
    public class FileTransfer
    {
        private const string ROOT_PASSWORD = "<DEVICE_ROOT_PASSWORD>";

        private ManualResetEvent m_EventStopThread;
        private ManualResetEvent m_EventThreadStopped;
        private FileTransferEvent m_remoteHostActionStart;
        private FileTransferEvent m_remoteHostActionProgress;
        private FileTransferEvent m_remoteHostActionEnd;
        private TransferForm m_form;
        private string m_ipAddress;
        private ArrayList m_filelist = new ArrayList();

        public FileTransfer(ManualResetEvent eventStop, ManualResetEvent eventStopped,
                            FileTransferEvent remoteHostActionStart, FileTransferEvent remoteHostActionProgress,
                            FileTransferEvent remoteHostActionEnd, TransferForm form, string ipAddress)
        {
            m_EventStopThread = eventStop;
            m_EventThreadStopped = eventStopped;
            m_remoteHostActionStart = remoteHostActionStart;
            m_remoteHostActionProgress = remoteHostActionProgress;
            m_remoteHostActionEnd = remoteHostActionEnd;
            m_form = form;
            m_ipAddress = ipAddress;
        }

        #region job list
        public void AddDownloadScpFile(string localFile, string remoteFile)
        {
            m_filelist.Add(new TransferInfo(localFile, remoteFile, 0, TransferInfo.Direction.DownloadScp));
        }

        public void AddUploadScpFile(string localFile, string remoteFile)
        {
            m_filelist.Add(new TransferInfo(localFile, remoteFile, 0, TransferInfo.Direction.UploadScp));
        }

        public void AddStopProcess(string processName)
        {
            m_filelist.Add(new TransferInfo(processName, null, 0, TransferInfo.Direction.StopProcess));
        }

        public void AddStopProcessScp(string processName)
        {
            m_filelist.Add(new TransferInfo(processName, null, 0, TransferInfo.Direction.StopProcessScp));
        }

        public void AddCopyTask(string localFile, string remoteFile)
        {
            m_filelist.Add(new TransferInfo(localFile, remoteFile, 0, TransferInfo.Direction.Copy));
        }

        public void AddCopyScpTask(string localFile, string remoteFile)
        {
            m_filelist.Add(new TransferInfo(localFile, remoteFile, 0, TransferInfo.Direction.CopyScp));
        }

        public void AddCommand(string commandName)
        {
            m_filelist.Add(new TransferInfo(commandName, null, 0, TransferInfo.Direction.Command));
        }

        public void AddCommandScp(string commandName, bool runInBackground)
        {
            m_filelist.Add(new TransferInfo(commandName, null, 0, TransferInfo.Direction.CommandScp) { p_background = runInBackground });
        }

        public void AddSystemCommandScp(string commandName, bool runInBackground)
        {
            m_filelist.Add(new TransferInfo(commandName, null, 0, TransferInfo.Direction.SystemCommandScp) { p_background = runInBackground });
        }

        public void ClearFiles()
        {
            m_filelist.Clear();
        }
        #endregion

        #region direct calls
        public bool FileExistsOnLinux(string fileName)
        {
            string reply = string.Empty;
            return RunSsh("test -f '" + fileName + "'", false, ref reply) == 0;
        }

        public bool RunSystemCommandScp(string commandName, bool runInBackground, ref string reply)
        {
            return RunSsh(commandName, runInBackground, ref reply) == 0;
        }

        public void SetTimeDate(DateTime dateTime)
        {
            new SDT270UpdateController(m_ipAddress, false).SetTimeDate(dateTime);
        }

        public void UploadKey(byte[] key, ref string replyMsg, ref int replyCode)
        {
            new Transfer(m_ipAddress, false).UploadKey(key, ref replyMsg, ref replyCode);
        }

        /// <summary>
        /// Stops the firmware application through the update service of the device at the
        /// configured device address.
        /// </summary>
        public static bool GARRALIA270Stop()
        {
            SDT270UpdateController controller = new SDT270UpdateController(Properties.Settings.Default.DeviceAddress, false);
            controller.AddStopProcess("garralia270app");
            controller.Run();
            controller.p_EventThreadStopped.WaitOne();
            Log.Instance.LogMsg("GARRALIA270Stop: " + controller.p_ResultCode.ToString(), Log.Level.Trivial);
            return controller.p_ResultCode == 0;
        }
        #endregion

        /// <summary>
        /// Runs every queued job in order; the first failure ends the run.
        /// </summary>
        public void Run()
        {
            bool result = true;
            try
            {
                foreach (TransferInfo t in m_filelist)
                {
                    Report(t.p_direction.ToString() + " " + t.p_localPath);
                    Fire(m_remoteHostActionStart, t.p_localPath, 0);
                    RunJob(t);
                    Fire(m_remoteHostActionEnd, t.p_localPath, 100);
                    if (m_EventStopThread.WaitOne(0, true))
                    {
                        Report("User request to cancel transfer.");
                        result = false;
                        break;
                    }
                }
            }
            catch (Exception x)
            {
                result = false;
                Report(x.Message);
                Log.Instance.LogMsg("Transfer error: " + x.Message, Log.Level.Errors);
            }
            finally
            {
                m_form.p_result = result;
                if (m_form.IsHandleCreated)
                    m_form.Invoke(new MethodInvoker(m_form.ThreadFinished));
                m_EventThreadStopped.Set();
            }
        }

        private void RunJob(TransferInfo t)
        {
            string reply = string.Empty;
            switch (t.p_direction)
            {
                case TransferInfo.Direction.StopProcess:
                case TransferInfo.Direction.Copy:
                case TransferInfo.Direction.Command:
                    SDT270UpdateController controller = new SDT270UpdateController(m_ipAddress, false);
                    controller.p_DelegateUpdateStatus = Report;
                    if (t.p_direction == TransferInfo.Direction.StopProcess)
                        controller.AddStopProcess(t.p_localPath);
                    else if (t.p_direction == TransferInfo.Direction.Copy)
                        controller.AddCopyTask(t.p_localPath, t.p_remotePath);
                    else
                        controller.AddCommand(t.p_localPath);
                    controller.Run();
                    controller.p_EventThreadStopped.WaitOne();
                    if (controller.p_ResultCode != 0)
                        throw new Exception(controller.p_ResultString);
                    break;
                case TransferInfo.Direction.StopProcessScp:
                    if (RunSsh("killall " + t.p_localPath, false, ref reply) != 0)
                        throw new Exception("Could not stop " + t.p_localPath + ": " + reply);
                    break;
                case TransferInfo.Direction.CopyScp:
                    if (RunSsh("cp '" + t.p_localPath + "' '" + t.p_remotePath + "'", false, ref reply) != 0)
                        throw new Exception("Could not copy " + t.p_localPath + ": " + reply);
                    break;
                case TransferInfo.Direction.CommandScp:
                case TransferInfo.Direction.SystemCommandScp:
                    if (RunSsh(t.p_localPath, t.p_background, ref reply) != 0)
                        throw new Exception("Command failed: " + t.p_localPath + ": " + reply);
                    break;
                case TransferInfo.Direction.UploadScp:
                    using (FSM.DotNetSSH.Scp scp = NewScp())
                        scp.To(t.p_localPath, t.p_remotePath);
                    break;
                case TransferInfo.Direction.DownloadScp:
                    using (FSM.DotNetSSH.Scp scp = NewScp())
                        scp.From(t.p_remotePath, t.p_localPath);
                    break;
            }
        }

        private FSM.DotNetSSH.Scp NewScp()
        {
            FSM.DotNetSSH.Scp scp = new FSM.DotNetSSH.Scp(m_ipAddress, "root");
            scp.Password = ROOT_PASSWORD;
            scp.Connect();
            return scp;
        }

        private int RunSsh(string command, bool runInBackground, ref string reply)
        {
            FSM.DotNetSSH.SshExec ssh = new FSM.DotNetSSH.SshExec(m_ipAddress, "root");
            ssh.Password = ROOT_PASSWORD;
            try
            {
                ssh.Connect();
                string stdErr = string.Empty;
                reply = string.Empty;
                int rc = ssh.RunCommand(runInBackground ? command + " &" : command, ref reply, ref stdErr);
                if (rc != 0 && stdErr.Length > 0)
                    reply += stdErr;
                return rc;
            }
            finally
            {
                ssh.Close();
            }
        }

        private void Report(string s)
        {
            Log.Instance.LogMsg(s, Log.Level.DEBUG);
            if (m_form != null && m_form.IsHandleCreated)
                m_form.BeginInvoke(m_form.m_DelegateProcessInfo, new object[] { s });
        }

        private static void Fire(FileTransferEvent e, string action, int value)
        {
            if (e != null)
                e(action, value);
        }
    }
}
