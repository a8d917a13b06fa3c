// Stand-in for the Checker's serial line: serves one CheckerDeviceState on a serial port (the
// device end of a serial kit pair, e.g. /tmp/vport90) in a background thread, one framed line
// in, one framed line out (GARRALIAChecker's CheckerProtocol).
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;
using GARRALIA270Updater.GARRALIAChecker;

namespace CheckerStandIn
{
    /// <summary>
    /// A background thread reads with a 50 ms timeout so it can notice Dispose, gathers bytes up to
    /// each newline and writes back the framed answer of the locked Device, or "ERR CRC" when
    /// unframing gives null.
    /// </summary>
    public class CheckerServer : IDisposable
    {
        private readonly SerialPort m_port;
        private Thread m_thread;
        private volatile bool m_stop;

        public CheckerDeviceState Device { get; private set; }
        public Action<string> Log;

        public CheckerServer(string portPath, CheckerDeviceState device)
        {
            Device = device;
            m_port = new SerialPort(portPath, CheckerProtocol.BaudRate, Parity.None, 8, StopBits.One);
            m_port.ReadTimeout = 50;
        }

        public CheckerServer Start()
        {
            m_port.Open();
            m_thread = new Thread(Serve) { IsBackground = true, Name = "Checker stand-in" };
            m_thread.Start();
            return this;
        }

        private void Serve()
        {
            StringBuilder line = new StringBuilder();
            byte[] chunk = new byte[512];
            while (!m_stop)
            {
                int n = 0;
                try { n = m_port.Read(chunk, 0, chunk.Length); }
                catch (TimeoutException) { }
                catch (Exception) { if (m_stop) break; Thread.Sleep(20); continue; }
                for (int i = 0; i < n; i++)
                {
                    char ch = (char)chunk[i];
                    if (ch != '\n') { line.Append(ch); continue; }
                    string received = line.ToString();
                    line.Clear();
                    string text = CheckerProtocol.Unframe(received);
                    string answer;
                    lock (Device) answer = text == null ? "ERR CRC" : Device.Answer(text);
                    Log?.Invoke("rx " + received.TrimEnd('\r') + "  tx " + answer);
                    byte[] reply = Encoding.ASCII.GetBytes(CheckerProtocol.Frame(answer));
                    m_port.Write(reply, 0, reply.Length);
                }
            }
        }

        public void Dispose()
        {
            m_stop = true;
            if (m_thread != null) m_thread.Join(1000);
            try { m_port.Close(); } catch (Exception) { }
        }
    }
}
