// Stands in for FSM.DotNetSSH (SshShell, SshExec, Scp), which is not on NuGet: the same calls,
// handed on to SSH.NET with password sign-in on port 22 (FSM_SSH_PORT in the environment or
// SshBase.DefaultPort set another port, for device stand-ins). Where the program's config names
// them (appSettings "DotNetSSH.Port", "DotNetSSH.KeyFile"; the key file also from FSM_SSH_KEYFILE),
// the port and a private key (tried before the password) point the calls at a local stand-in.
using System;
using System.Configuration;
using System.IO;
using Renci.SshNet;

namespace FSM.DotNetSSH
{
    public abstract partial class SshBase : IDisposable
    {
        protected string m_host;
        /// <summary>
        /// Port of the remote SSH server: 22 unless FSM_SSH_PORT says otherwise.
        /// </summary>
        public static int DefaultPort = int.Parse(Environment.GetEnvironmentVariable("FSM_SSH_PORT") ?? "22");

        private static int ConfiguredPort()
        {
            int port;
            return int.TryParse(ConfigurationManager.AppSettings["DotNetSSH.Port"], out port) ? port : DefaultPort;
        }

        protected int m_port = ConfiguredPort();
        protected string m_user;

        protected SshBase(string host, string user)
        {
            m_host = host;
            m_user = user;
        }

        public string Password { get; set; }

        protected ConnectionInfo Info()
        {
            string keyFile = ConfigurationManager.AppSettings["DotNetSSH.KeyFile"] ?? Environment.GetEnvironmentVariable("FSM_SSH_KEYFILE");
            AuthenticationMethod password = new PasswordAuthenticationMethod(m_user, Password ?? string.Empty);
            AuthenticationMethod[] methods = string.IsNullOrEmpty(keyFile) || !File.Exists(keyFile)
                ? new[] { password }
                : new[] { new PrivateKeyAuthenticationMethod(m_user, new PrivateKeyFile(keyFile)), password };
            return new ConnectionInfo(m_host, m_port, m_user, methods)
            {
                Timeout = TimeSpan.FromSeconds(5)
            };
        }

        public abstract void Connect();
        public abstract void Close();

        public void Dispose()
        {
            Close();
        }
    }

    /// <summary>
    /// Interactive shell: lines written are run by the remote shell.
    /// </summary>
    public partial class SshShell : SshBase
    {
        private SshClient m_client;
        private ShellStream m_stream;

        public SshShell(string host, string user) : base(host, user) { }

        public override void Connect()
        {
            m_client = new SshClient(Info());
            Guard(m_client.Connect);
            m_stream = m_client.CreateShellStream("dumb", 80, 24, 800, 600, 1024);
        }

        public void WriteLine(string line)
        {
            m_stream.WriteLine(line);
            m_stream.Flush();
        }

        public override void Close()
        {
            if (m_stream != null) { m_stream.Dispose(); m_stream = null; }
            if (m_client != null) { if (m_client.IsConnected) m_client.Disconnect(); m_client.Dispose(); m_client = null; }
        }
    }

    /// <summary>
    /// Runs one command and returns its exit code with its output.
    /// </summary>
    public partial class SshExec : SshBase
    {
        private SshClient m_client;

        public SshExec(string host, string user) : base(host, user) { }

        public override void Connect()
        {
            m_client = new SshClient(Info());
            Guard(m_client.Connect);
        }

        public int RunCommand(string command, ref string stdOut, ref string stdErr)
        {
            using (SshCommand cmd = m_client.CreateCommand(command))
            {
                stdOut = cmd.Execute();
                stdErr = cmd.Error;
                return cmd.ExitStatus;
            }
        }

        public override void Close()
        {
            if (m_client != null) { if (m_client.IsConnected) m_client.Disconnect(); m_client.Dispose(); m_client = null; }
        }
    }

    /// <summary>
    /// Copies files to and from the remote host.
    /// </summary>
    public partial class Scp : SshBase
    {
        private ScpClient m_client;

        public Scp(string host, string user) : base(host, user) { }

        public override void Connect()
        {
            m_client = new ScpClient(Info());
            Guard(m_client.Connect);
        }

        public void To(string localFile, string remoteFile)
        {
            int total = (int)new FileInfo(localFile).Length;
            OnTransferStart?.Invoke(localFile, remoteFile, 0, total, "Starting transfer.");
            EventHandler<Renci.SshNet.Common.ScpUploadEventArgs> progress = (o, e) => OnTransferProgress?.Invoke(localFile, remoteFile, (int)e.Uploaded, total, "In progress.");
            m_client.Uploading += progress;
            try
            {
                Guard(() => m_client.Upload(new FileInfo(localFile), remoteFile));
            }
            finally
            {
                m_client.Uploading -= progress;
            }
            OnTransferEnd?.Invoke(localFile, remoteFile, total, total, "Transfer completed.");
        }

        public void From(string remoteFile, string localFile)
        {
            // a new local file each time (downloading onto a FileInfo keeps the tail of a longer old one)
            File.Delete(localFile);
            m_client.Download(remoteFile, new FileInfo(localFile));
        }

        public override void Close()
        {
            if (m_client != null) { if (m_client.IsConnected) m_client.Disconnect(); m_client.Dispose(); m_client = null; }
        }
    }
}
