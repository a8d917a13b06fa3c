// Stand-in for a MIDATRO calibrator (CRY26xx) and its CRYShell service on TCP port 6000, which
// are not here. It answers from its own state: device type, equipment (serial) number, hardware
// id, firmware version, calibration date, the user it accepts and whether that user is signed in.
//
// Protocol (as the part's CRYShellClient speaks it): the client sends "shellconnect [info] --nt";
// the device greets with lines product id, version, hardware id, then key=value lines
// (DeviceType=..., SerialNumber=...). Each command is "<cmd> [args] <base64 PROTOCOL=CRY_SHELL>[&]";
// its answer is packets "CRY_SHELL_PACKET_START <program>\r\nState: ...\r\nAccept: ...\r\n\r\n
// <body>CRY_SHELL_PACKET_END", where <program> is the last path part of the command's first word.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Stubs.CRYShellDevice
{
    public class CRYShellDevice
    {
        private static readonly string ProtocolTag = Convert.ToBase64String(Encoding.UTF8.GetBytes("PROTOCOL=CRY_SHELL"));

        private TcpListener m_listener;
        private Thread m_acceptThread;
        private volatile bool m_running;

        public string DeviceType { get; set; } = "CRY2620";
        public string SerialNumber { get; set; } = "23A000123";
        public string HardId { get; set; } = "5f1c2a7e-0b3d-4c19-9e7a-3d2f1a6b8c01";
        public string Version { get; set; } = "6.0.0.7";
        public DateTime CalibrationDate { get; set; } = new DateTime(2024, 3, 15);
        public string User { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;

        /// <summary>The user of the open session has signed in (and not out).</summary>
        public bool LoggedIn { get; private set; }

        /// <summary>Commands received, one per line as sent (for the console).</summary>
        public List<string> Received { get; } = new List<string>();

        public IPEndPoint EndPoint { get { return (IPEndPoint)m_listener.LocalEndpoint; } }

        public void Start(string address, int port)
        {
            m_listener = new TcpListener(IPAddress.Parse(address), port);
            m_listener.Start();
            m_running = true;
            m_acceptThread = new Thread(AcceptLoop) { IsBackground = true, Name = "cryshell-accept" };
            m_acceptThread.Start();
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
                Thread t = new Thread(() => Serve(client)) { IsBackground = true, Name = "cryshell-session" };
                t.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream, Encoding.UTF8);
                LoggedIn = false;
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.TrimEnd('\r');
                        if (line.Trim() == string.Empty) continue;
                        lock (Received) Received.Add(line);
                        Console.WriteLine("<- " + line);
                        string answer = Answer(line);
                        if (answer.Length > 0)
                        {
                            byte[] bytes = Encoding.UTF8.GetBytes(answer);
                            stream.Write(bytes, 0, bytes.Length);
                            stream.Flush();
                        }
                    }
                }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
                LoggedIn = false;
            }
        }

        /// <summary>The device's answer to one line the client sent.</summary>
        public string Answer(string line)
        {
            string text = line.Trim();
            if (text.EndsWith("&")) text = text.Substring(0, text.Length - 1).TrimEnd();
            List<string> words = text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            if (words.Count > 1 && words[words.Count - 1] == ProtocolTag) words.RemoveAt(words.Count - 1);
            if (words.Count == 0) return string.Empty;

            if (words[0] == "shellconnect")
            {
                return "CRYShell-" + DeviceType + "\r\n" + Version + "\r\n" + HardId + "\r\n"
                    + "DeviceType=" + DeviceType + "\r\n" + "SerialNumber=" + SerialNumber + "\r\n";
            }

            string program = words[0].Split(new[] { '/', '\\' }, StringSplitOptions.RemoveEmptyEntries).Last();
            string command = words[0].TrimStart('/');
            List<string> args = words.Skip(1).ToList();

            switch (command)
            {
                case "sys":
                    return Sys(program, args);
                case "User/login":
                    string user = Option(args, "--user"), password = Option(args, "--password");
                    LoggedIn = user == User && password == Password;
                    return LoggedIn ? Output(program, "login " + user + " ok") + Done(program) : State(program, "EXECUTE_PERMISSION_ERROR");
                case "User/islogin":
                    return Output(program, LoggedIn ? "yes" : "no") + Done(program);
                case "User/logout":
                    LoggedIn = false;
                    return Done(program);
                case "Calibration/Date":
                    if (!LoggedIn) return State(program, "EXECUTE_PERMISSION_ERROR");
                    return Output(program, CalibrationDate.ToString("yyyy-MM-dd")) + Done(program);
                case "Cref/getQualityCref":
                case "Cref/getCalibrationCref":
                    if (!LoggedIn) return State(program, "EXECUTE_PERMISSION_ERROR");
                    string kind = command.EndsWith("QualityCref") ? "Quality" : "Calibration";
                    string name = "/opt/midatro/cref/" + kind + "Certificate_" + SerialNumber + ".pdf";
                    return Packet(program, "EXECUTE_PROCESS", "STREAM", name + " " + Convert.ToBase64String(Certificate(kind))) + Done(program);
                default:
                    return State(program, "EXECUTE_NOTFOUND");
            }
        }

        private string Sys(string program, List<string> args)
        {
            string tool = args.FirstOrDefault() ?? string.Empty;
            string hostname = "midatro-" + SerialNumber.ToLowerInvariant();
            switch (tool)
            {
                case "hostnamectl":
                    return Output(program, "   Static hostname: " + hostname + "\n  Operating System: MIDATRO Linux " + Version
                        + "\n            Kernel: Linux 5.10.72-cry\n      Architecture: arm64\n") + Done(program);
                case "lsb_release":
                    return Output(program, "Distributor ID:\tMIDATRO\nDescription:\tMIDATRO Linux " + Version + "\nRelease:\t" + Version + "\n") + Done(program);
                case "uname":
                    return Output(program, "Linux " + hostname + " 5.10.72-cry #1 SMP aarch64 GNU/Linux\n") + Done(program);
                default:
                    return State(program, "EXECUTE_NOTFOUND");
            }
        }

        /// <summary>A small PDF naming the device and its calibration date.</summary>
        private byte[] Certificate(string kind)
        {
            return Encoding.ASCII.GetBytes("%PDF-1.4\n% " + kind + " certificate of MIDATRO " + DeviceType + " " + SerialNumber
                + ", calibrated on " + CalibrationDate.ToString("yyyy-MM-dd") + "\n%%EOF\n");
        }

        private static string Option(List<string> args, string name)
        {
            int i = args.IndexOf(name);
            if (i < 0 || i + 1 >= args.Count || args[i + 1].StartsWith("--")) return string.Empty;
            return args[i + 1];
        }

        private static string Output(string program, string body) { return Packet(program, "EXECUTE_PROCESS", "STDOUT", body); }
        private static string Done(string program) { return Packet(program, "EXECUTE_COMPLETE", "STDOUT", string.Empty); }
        private static string State(string program, string state) { return Packet(program, state, "STDERROR", string.Empty); }

        private static string Packet(string program, string state, string accept, string body)
        {
            return "CRY_SHELL_PACKET_START " + program + "\r\nState: " + state + "\r\nAccept: " + accept + "\r\n\r\n" + body + "CRY_SHELL_PACKET_END";
        }
    }

    public static class Program
    {
        /// <summary>
        /// cryshell-device [--ip 127.0.10.1] [--port 6000] [--type CRY2620] [--serial 23A000123]
        /// [--caldate 2024-03-15] [--version 6.0.0.7] [--user U] [--password P]
        /// </summary>
        public static int Main(string[] args)
        {
            CRYShellDevice device = new CRYShellDevice();
            string ip = "127.0.10.1";
            int port = 6000;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                string v = args[i + 1];
                switch (args[i])
                {
                    case "--ip": ip = v; break;
                    case "--port": port = int.Parse(v); break;
                    case "--type": device.DeviceType = v; break;
                    case "--serial": device.SerialNumber = v; break;
                    case "--caldate": device.CalibrationDate = DateTime.Parse(v, System.Globalization.CultureInfo.InvariantCulture); break;
                    case "--version": device.Version = v; break;
                    case "--user": device.User = v; break;
                    case "--password": device.Password = v; break;
                    default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
                }
            }
            device.Start(ip, port);
            Console.WriteLine("CRYShell " + device.DeviceType + " " + device.SerialNumber + " listening on " + device.EndPoint);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
