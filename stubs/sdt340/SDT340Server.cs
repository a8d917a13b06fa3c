// Stand-in for the SDT340's command server: TCP on the device's address, port 3492, one
// connection a command (a JSON object), the reply a JSON object, then the connection closes.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace SDT340StandIn
{
    /// <summary>
    /// An accept thread gives each connection its own thread, which reads until the bytes parse as
    /// one JSON object, writes the device's reply and waits 200 ms before closing. While
    /// Device.Rebooting is set, connections close unanswered; after a reply that leaves it set, the
    /// listener stops until Device.RebootUntil and then, unless disposed, restarts with a new
    /// accept thread.
    /// </summary>
    public class SDT340Server : IDisposable
    {
        public const int Port = 3492;
        private readonly TcpListener m_listener;
        private volatile bool m_running;
        public SDT340Device Device { get; private set; }
        public Action<string> Log;

        public SDT340Server(string address, SDT340Device device)
        {
            Device = device;
            m_listener = new TcpListener(IPAddress.Parse(address), Port);
        }

        public SDT340Server Start()
        {
            m_listener.Start();
            m_running = true;
            new Thread(Accept) { IsBackground = true, Name = "SDT340Server" }.Start();
            return this;
        }

        private void Accept()
        {
            while (m_running)
            {
                TcpClient client;
                try { client = m_listener.AcceptTcpClient(); }
                catch (SocketException) { return; }
                catch (ObjectDisposedException) { return; }
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                if (Device.Rebooting)
                    return;
                NetworkStream stream = client.GetStream();
                stream.ReadTimeout = 3000;
                List<byte> data = new List<byte>();
                byte[] buf = new byte[4096];
                JObject cmd = null;
                try
                {
                    // A command is complete once the bytes read parse as one JSON object.
                    while (cmd == null)
                    {
                        int n = stream.Read(buf, 0, buf.Length);
                        if (n <= 0)
                            return;
                        for (int i = 0; i < n; i++) data.Add(buf[i]);
                        try { cmd = JObject.Parse(Encoding.ASCII.GetString(data.ToArray())); }
                        catch (Newtonsoft.Json.JsonReaderException) { }
                    }
                    JObject reply = Device.Answer(cmd);
                    byte[] answer = Encoding.ASCII.GetBytes(reply.ToString(Newtonsoft.Json.Formatting.None));
                    stream.Write(answer, 0, answer.Length);
                    Log?.Invoke(cmd.ToString(Newtonsoft.Json.Formatting.None) + " -> " + reply.ToString(Newtonsoft.Json.Formatting.None));
                    // Gives the client time to read before the connection closes.
                    Thread.Sleep(200);
                    if (Device.Rebooting)
                        Reboot();
                }
                catch (System.IO.IOException) { }
            }
        }

        /// <summary>While the device restarts its server takes no connection.</summary>
        private void Reboot()
        {
            m_listener.Stop();
            TimeSpan left = Device.RebootUntil - DateTime.Now;
            if (left > TimeSpan.Zero)
                Thread.Sleep(left);
            if (!m_running)
                return;
            m_listener.Start();
            new Thread(Accept) { IsBackground = true, Name = "SDT340Server" }.Start();
        }

        public void Dispose()
        {
            m_running = false;
            m_listener.Stop();
        }
    }
}
