// Stands in for FSM.DotNetSSH (not on NuGet), the calls 017_SensorReadOut makes: the
// (host, user, password) constructors, connection state, SCP transfer events, and the jsch layer
// (JSch sessions, JSchException, java.util.Hashtable), all handed on to SSH.NET.
using System;
using Renci.SshNet;
using FSM.DotNetSSH.jsch;

namespace FSM.DotNetSSH
{
    /// <summary>Progress of a file transfer: source, destination, bytes done, bytes in all, message.</summary>
    public delegate void FileTransferEvent(string src, string dst, int transferredBytes, int totalBytes, string message);

    public abstract partial class SshBase
    {
        /// <summary>Runs an SSH.NET call; what goes wrong is thrown as a JSchException, as the jsch layer does.</summary>
        protected static void Guard(Action call)
        {
            try
            {
                call();
            }
            catch (JSchException)
            {
                throw;
            }
            catch (Exception ex)
            {
                throw new JSchException(ex.Message, ex);
            }
        }
    }

    public partial class SshShell
    {
        public SshShell(string host, string user, string password) : this(host, user)
        {
            Password = password;
        }

        public bool Connected
        {
            get { return m_client != null && m_client.IsConnected; }
        }

        public bool ShellConnected
        {
            get { return Connected && m_stream != null; }
        }
    }

    public partial class SshExec
    {
        public SshExec(string host, string user, string password) : this(host, user)
        {
            Password = password;
        }

        public bool Connected
        {
            get { return m_client != null && m_client.IsConnected; }
        }
    }

    public partial class Scp
    {
        public event FileTransferEvent OnTransferStart;
        public event FileTransferEvent OnTransferProgress;
        public event FileTransferEvent OnTransferEnd;

        public Scp(string host, string user, string password) : this(host, user)
        {
            Password = password;
        }

        public bool Connected
        {
            get { return m_client != null && m_client.IsConnected; }
        }
    }
}

namespace FSM.DotNetSSH.jsch
{
    /// <summary>An SSH failure (connection refused, sign-in denied, timeout).</summary>
    public class JSchException : Renci.SshNet.Common.SshException
    {
        public JSchException(string message) : base(message) { }
        public JSchException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>Makes SSH sessions.</summary>
    public class JSch
    {
        public Session getSession(string user, string host)
        {
            return new Session(user, host);
        }
    }

    /// <summary>One SSH session: configured, signed in with a password, connected and closed.</summary>
    public class Session : SshBase
    {
        private SshClient m_client;

        public Session(string user, string host) : base(host, user) { }

        public void setConfig(java.util.Hashtable config)
        {
        }

        public void setPassword(string password)
        {
            Password = password;
        }

        /// <summary>Connects within the timeout (ms).</summary>
        public void connect(int timeout)
        {
            ConnectionInfo info = Info();
            info.Timeout = TimeSpan.FromMilliseconds(Math.Max(timeout, 1));
            m_client = new SshClient(info);
            Guard(m_client.Connect);
        }

        public override void Connect()
        {
            connect(5000);
        }

        public void disconnect()
        {
            Close();
        }

        public override void Close()
        {
            if (m_client != null) { if (m_client.IsConnected) m_client.Disconnect(); m_client.Dispose(); m_client = null; }
        }
    }
}

namespace FSM.DotNetSSH.java.util
{
    /// <summary>The jsch configuration table (key/value).</summary>
    public class Hashtable : System.Collections.Hashtable
    {
        public void put(object key, object value)
        {
            this[key] = value;
        }
    }
}

namespace FSM.DotNetSSH
{
    public partial class SshShell
    {
        /// <summary>The shell's stream: what the remote shell prints can be read from it.</summary>
        public System.IO.Stream GetStream()
        {
            return m_stream;
        }
    }
}
