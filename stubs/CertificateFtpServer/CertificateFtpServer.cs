// Stand-in for the FTP server holding the calibration certificates of the MIDATRO calibrators
// (QualityCalibrationCertificate/<equipment no>/Certificate_<equipment no>_<yyMMdd>.pdf), which is
// not here. A small FTP server (RFC 959, passive mode) serving the files of a local folder: it
// signs in any user, lists a folder (NLST, LIST) and sends a file (RETR), read only.
// 006 (MisaRel) also serves its device update images from it, in place of the update FTP server.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.CertificateFtpServer
{
    public class CertificateFtpServer
    {
        private TcpListener m_listener;
        private volatile bool m_running;

        /// <summary>Folder served as the server's root "/".</summary>
        public string Root { get; private set; }

        public IPEndPoint EndPoint { get { return (IPEndPoint)m_listener.LocalEndpoint; } }

        public CertificateFtpServer(string root)
        {
            Root = Path.GetFullPath(root);
        }

        public void Start(string address, int port)
        {
            m_listener = new TcpListener(IPAddress.Parse(address), port);
            m_listener.Start();
            m_running = true;
            new Thread(AcceptLoop) { IsBackground = true, Name = "ftp-accept" }.Start();
        }

        public void Stop()
        {
            m_running = false;
            try { m_listener.Stop(); } catch (Exception) { }
        }

        private void AcceptLoop()
        {
            while (m_running)
            {
                TcpClient client;
                try { client = m_listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                new Thread(() => new Session(this, client).Run()) { IsBackground = true, Name = "ftp-session" }.Start();
            }
        }

        /// <summary>Local path of an FTP path (absolute, or relative to cwd); null outside the root.</summary>
        internal string Local(string cwd, string path)
        {
            string p = string.IsNullOrEmpty(path) ? cwd : (path.StartsWith("/") ? path : cwd.TrimEnd('/') + "/" + path);
            string full = Path.GetFullPath(Path.Combine(Root, p.TrimStart('/')));
            return full.StartsWith(Root) ? full : null;
        }

        private class Session
        {
            private readonly CertificateFtpServer m_server;
            private readonly TcpClient m_client;
            private StreamWriter m_out;
            private TcpListener m_passive;
            private string m_cwd = "/";

            public Session(CertificateFtpServer server, TcpClient client) { m_server = server; m_client = client; }

            public void Run()
            {
                using (m_client)
                {
                    NetworkStream s = m_client.GetStream();
                    StreamReader input = new StreamReader(s, Encoding.ASCII);
                    m_out = new StreamWriter(s, Encoding.ASCII) { NewLine = "\r\n", AutoFlush = true };
                    Reply("220 Certificate server ready");
                    try
                    {
                        string line;
                        while ((line = input.ReadLine()) != null)
                        {
                            int sp = line.IndexOf(' ');
                            string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToUpperInvariant();
                            string arg = sp < 0 ? string.Empty : line.Substring(sp + 1).Trim();
                            Console.WriteLine("<- " + (cmd == "PASS" ? "PASS ***" : line));
                            if (!Handle(cmd, arg)) break;
                        }
                    }
                    catch (IOException) { }
                    if (m_passive != null) m_passive.Stop();
                }
            }

            private void Reply(string text)
            {
                Console.WriteLine("-> " + text);
                m_out.WriteLine(text);
            }

            private bool Handle(string cmd, string arg)
            {
                string local;
                switch (cmd)
                {
                    case "USER": Reply("331 Password required for " + arg); break;
                    // Any password signs in, even without a USER first; an FTP server following
                    // RFC 959 checks the credentials, answers 530 to a wrong pair and 503 to a
                    // PASS out of sequence.
                    case "PASS": Reply("230 User logged in"); break;
                    case "SYST": Reply("215 UNIX Type: L8"); break;
                    case "FEAT": Reply("211-Features:\r\n PASV\r\n EPSV\r\n SIZE\r\n211 End"); break;
                    case "OPTS": Reply("200 OK"); break;
                    case "NOOP": Reply("200 OK"); break;
                    // The type is echoed but ignored: files always go out as their raw bytes,
                    // whereas in ASCII type (TYPE A) an RFC 959 server converts line endings to
                    // CRLF.
                    case "TYPE": Reply("200 Type set to " + arg); break;
                    case "PWD": case "XPWD": Reply("257 \"" + m_cwd + "\" is the current directory"); break;
                    case "CWD":
                        local = m_server.Local(m_cwd, arg);
                        if (local == null || !Directory.Exists(local)) { Reply("550 " + arg + ": no such directory"); break; }
                        m_cwd = "/" + local.Substring(m_server.Root.Length).Replace('\\', '/').Trim('/');
                        Reply("250 Directory changed to " + m_cwd);
                        break;
                    case "CDUP": return Handle("CWD", "..");
                    case "PASV":
                    case "EPSV":
                        if (m_passive != null) m_passive.Stop();
                        IPAddress ip = ((IPEndPoint)m_client.Client.LocalEndPoint).Address;
                        m_passive = new TcpListener(ip, 0);
                        m_passive.Start();
                        int port = ((IPEndPoint)m_passive.LocalEndpoint).Port;
                        if (cmd == "EPSV") Reply("229 Entering Extended Passive Mode (|||" + port + "|)");
                        else Reply("227 Entering Passive Mode (" + ip.ToString().Replace('.', ',') + "," + (port >> 8) + "," + (port & 255) + ")");
                        break;
                    case "NLST":
                    case "LIST":
                        local = m_server.Local(m_cwd, arg.StartsWith("-") ? string.Empty : arg);
                        if (local == null || !Directory.Exists(local)) { Reply("550 " + arg + ": no such directory"); break; }
                        var names = Directory.GetFileSystemEntries(local).Select(Path.GetFileName).OrderBy(n => n, StringComparer.Ordinal);
                        // Every LIST line has owner ftp and the fixed time Jan 01 00:00 instead of
                        // the entry's real owner and modification time, and folders show size 0.
                        string listing = string.Concat(names.Select(n => (cmd == "LIST" ? (Directory.Exists(Path.Combine(local, n)) ? "drwxr-xr-x 1 ftp ftp 0 Jan 01 00:00 " : "-rw-r--r-- 1 ftp ftp " + new FileInfo(Path.Combine(local, n)).Length + " Jan 01 00:00 ") : string.Empty) + n + "\r\n"));
                        Send(Encoding.UTF8.GetBytes(listing));
                        break;
                    case "SIZE":
                        local = m_server.Local(m_cwd, arg);
                        if (local == null || !File.Exists(local)) Reply("550 " + arg + ": no such file");
                        else Reply("213 " + new FileInfo(local).Length);
                        break;
                    case "RETR":
                        local = m_server.Local(m_cwd, arg);
                        if (local == null || !File.Exists(local)) { Reply("550 " + arg + ": no such file"); break; }
                        Send(File.ReadAllBytes(local));
                        break;
                    case "QUIT": Reply("221 Goodbye"); return false;
                    // All commands not handled above get 502, so STOR, APPE, DELE, RNFR, MKD and
                    // RMD are refused and the tree stays read only; REST is refused too, so a
                    // download cannot resume.
                    default: Reply("502 Command not implemented"); break;
                }
                return true;
            }

            /// <summary>Sends data over the passive connection the client opens.</summary>
            private void Send(byte[] bytes)
            {
                if (m_passive == null) { Reply("425 Use PASV first"); return; }
                Reply("150 Opening data connection");
                using (TcpClient data = m_passive.AcceptTcpClient())
                {
                    data.GetStream().Write(bytes, 0, bytes.Length);
                }
                m_passive.Stop();
                m_passive = null;
                Reply("226 Transfer complete");
            }
        }
    }

    public static class Program
    {
        /// <summary>certificate-ftp [--ip 127.0.10.1] [--port 2121] --root FOLDER</summary>
        public static int Main(string[] args)
        {
            string ip = "127.0.10.1", root = ".";
            int port = 2121;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--ip": ip = args[i + 1]; break;
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--root": root = args[i + 1]; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            CertificateFtpServer server = new CertificateFtpServer(root);
            server.Start(ip, port);
            Console.WriteLine("Certificate FTP server on " + server.EndPoint + ", root " + server.Root);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
