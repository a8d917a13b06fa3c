// Stands in for the GARRALIA270 device's SSH server (root sign-in): commands run over exec
// (pidof, date, acadctest, test -f, killall, scp -f) and lines typed into the shell (start a program,
// kill a pid) are answered from the device's state.
using System;
using System.Linq;
using System.Net;
using System.Security.Claims;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.DevTunnels.Ssh;
using Microsoft.DevTunnels.Ssh.Algorithms;
using Microsoft.DevTunnels.Ssh.Events;
using Microsoft.DevTunnels.Ssh.Messages;
using Microsoft.DevTunnels.Ssh.Tcp;

namespace GARRALIA270Stub
{
    public partial class GARRALIA270Device
    {
        /// <summary>The root password the device accepts.</summary>
        public string RootPassword = "<DEVICE_ROOT_PASSWORD>";
        private SshServer m_ssh;

        /// <summary>
        /// Serves SSH on the device address and the given port (22 on a real device).
        /// </summary>
        public void StartSsh(int port)
        {
            m_ssh = new SshServer(new SshSessionConfiguration(true, false, false), new System.Diagnostics.TraceSource("GARRALIA270 ssh"));
            m_ssh.Credentials = new SshServerCredentials(new IKeyPair[] { SshAlgorithms.PublicKey.RsaWithSha512.GenerateKeyPair() });
            m_ssh.SessionAuthenticating += (s, e) =>
            {
                if (e.AuthenticationType == SshAuthenticationType.ClientPassword && e.Username == "root" && e.Password == RootPassword)
                    e.AuthenticationTask = Task.FromResult(new ClaimsPrincipal(new ClaimsIdentity("password")));
            };
            m_ssh.SessionOpened += (s, session) => session.ChannelOpening += (s2, ce) => Serve(ce.Channel);
            Task accept = m_ssh.AcceptSessionsAsync(port, Address);
            // AcceptSessionsAsync binds first; give it the moment it needs before clients connect.
            for (int i = 0; i < 50 && !accept.IsFaulted && !IsListening(port); i++)
                Thread.Sleep(20);
            if (accept.IsFaulted)
                throw accept.Exception.InnerException;
        }

        private bool IsListening(int port)
        {
            return System.Net.NetworkInformation.IPGlobalProperties.GetIPGlobalProperties()
                .GetActiveTcpListeners().Any(ep => ep.Port == port && (ep.Address.Equals(Address) || ep.Address.Equals(IPAddress.Any)));
        }

        private void StopSsh()
        {
            if (m_ssh != null)
            {
                m_ssh.Dispose();
                m_ssh = null;
            }
        }

        private void Serve(SshChannel channel)
        {
            StringBuilder line = new StringBuilder();
            channel.Request += (s, re) =>
            {
                if (re.RequestType == ChannelRequestTypes.Command && re.Request.ConvertTo<CommandRequestMessage>().Command.StartsWith("scp -pf "))
                {
                    re.IsAuthorized = true;
                    SendFile(channel, re.Request.ConvertTo<CommandRequestMessage>().Command.Substring(8).Trim('"', '\''));
                }
                else if (re.RequestType == ChannelRequestTypes.Command && re.Request.ConvertTo<CommandRequestMessage>().Command.StartsWith("scp -t "))
                {
                    re.IsAuthorized = true;
                    string command = re.Request.ConvertTo<CommandRequestMessage>().Command;
                    re.ResponseContinuation = m => ReceiveFile(channel, command);
                }
                else if (re.RequestType == ChannelRequestTypes.Command)
                {
                    string command = re.Request.ConvertTo<CommandRequestMessage>().Command;
                    re.IsAuthorized = true;
                    re.ResponseContinuation = async m =>
                    {
                        string output;
                        uint rc;
                        // A line typed into the shell and a command run just after it come on two
                        // connections: pidof answers once such a line has been taken.
                        if (command.StartsWith("pidof "))
                            await Task.Delay(300);
                        lock (m_lock)
                            rc = Exec(command, out output);
                        if (output.Length > 0)
                            await channel.SendAsync(Microsoft.DevTunnels.Ssh.Buffer.From(Encoding.ASCII.GetBytes(output)), CancellationToken.None);
                        await channel.CloseAsync(rc, CancellationToken.None);
                    };
                }
                else if (re.RequestType == ChannelRequestTypes.Terminal)
                {
                    re.IsAuthorized = true;
                }
                else if (re.RequestType == ChannelRequestTypes.Shell)
                {
                    re.IsAuthorized = true;
                    channel.DataReceived += (s2, data) =>
                    {
                        foreach (char c in Encoding.ASCII.GetString(data.ToArray()))
                        {
                            if (c == '\n' || c == '\r')
                            {
                                lock (m_lock)
                                    ShellLine(line.ToString().Trim());
                                line.Clear();
                            }
                            else
                                line.Append(c);
                        }
                        channel.AdjustWindow((uint)data.Count);
                    };
                }
            };
        }

        /// <summary>
        /// Source side of "scp -f": after each zero byte from the client, the next step goes out
        /// (file header, then contents and a zero byte, then the end).
        /// </summary>
        private void SendFile(SshChannel channel, string path)
        {
            byte[] content;
            lock (m_lock)
                Files.TryGetValue(path, out content);
            int step = 0;
            channel.DataReceived += async (s, data) =>
            {
                channel.AdjustWindow((uint)data.Count);
                foreach (byte b in data.ToArray())
                {
                    if (b != 0)
                        continue;
                    step++;
                    if (content == null)
                    {
                        await channel.SendAsync(Microsoft.DevTunnels.Ssh.Buffer.From(Encoding.ASCII.GetBytes("\x01scp: " + path + ": No such file or directory\n")), CancellationToken.None);
                        await channel.CloseAsync(1u, CancellationToken.None);
                    }
                    else if (step == 1)
                        await channel.SendAsync(Microsoft.DevTunnels.Ssh.Buffer.From(Encoding.ASCII.GetBytes(
                            "C0644 " + content.Length + " " + System.IO.Path.GetFileName(path) + "\n")), CancellationToken.None);
                    else if (step == 2)
                        await channel.SendAsync(Microsoft.DevTunnels.Ssh.Buffer.From(content.Concat(new byte[] { 0 }).ToArray()), CancellationToken.None);
                    else
                        await channel.CloseAsync(0u, CancellationToken.None);
                }
            };
        }

        /// <summary>
        /// One command run over exec: its exit code and output.
        /// </summary>
        public uint Exec(string command, out string output)
        {
            output = string.Empty;
            string[] words = command.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            Commands.Add(command);
            if (words.Length == 2 && words[0] == "pidof")
            {
                int pid;
                if (!Processes.TryGetValue(words[1], out pid))
                    return 1;
                output = pid + "\n";
                return 0;
            }
            if (words.Length > 0 && words[0] == "date")
            {
                output = Clock.ToUniversalTime().ToString("yyyy-MM-dd H:mm:ss") + "\n";
                return 0;
            }
            if (command == "/sbin/acadctest --properties")
            {
                output = "acadc core present\nsram 8 MB ok\n";
                return 0;
            }
            if (words.Length == 3 && words[0] == "test" && words[1] == "-f")
                return Files.ContainsKey(words[2].Trim('\'')) ? 0u : 1u;
            // the files an upload replaces: removed, copied under their new name
            if (words.Length == 2 && words[0] == "rm")
                return Files.Remove(words[1].Trim('\'')) ? 0u : 1u;
            if (words.Length == 3 && words[0] == "cp" && Files.ContainsKey(words[1].Trim('\'')))
            {
                Files[words[2].Trim('\'')] = Files[words[1].Trim('\'')];
                return 0;
            }
            if (words.Length == 2 && words[0] == "killall")
                return Processes.Remove(words[1]) ? 0u : 1u;
            // the device's stop script of its application, and a signal sent over exec
            if (command == "/sbin/garralia270stop")
                return Processes.Remove("garralia270app") ? 0u : 1u;
            // a reboot: the device installs its update images and comes up with its application running
            if (command == "/sbin/reboot")
            {
                InstallUpdates();
                Processes["garralia270app"] = m_nextPid++;
                return 0;
            }
            if (words.Length > 1 && words[0] == "kill")
            {
                ShellLine(command);
                return 0;
            }
            return 0;
        }

        /// <summary>
        /// One line typed into the root shell: "kill [-signal] pid" or a program to start.
        /// </summary>
        public void ShellLine(string text)
        {
            string[] words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            Commands.Add(text);
            if (words[0] == "kill")
            {
                int pid;
                if (int.TryParse(words[words.Length - 1], out pid))
                    foreach (string name in Processes.Where(p => p.Value == pid).Select(p => p.Key).ToList())
                        Processes.Remove(name);
            }
            else if (!Processes.ContainsKey(words[0]))
            {
                Processes[words[0]] = ++m_nextPid;
            }
        }
    }
}
