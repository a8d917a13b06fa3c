// Stand-in for the SinuTest board's serial line: serves one SinuTestBoard on a serial port (the
// device end of a serial kit pair, e.g. /tmp/vport70) at 19200 baud in a background thread.
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace SinuTestStandIn
{
    /// <summary>
    /// A background thread polls with a 50 ms read timeout, buffers bytes, drops a partial frame
    /// after 300 ms of silence and cuts whole frames by SinuTestBoard.FrameLength. Each frame is
    /// answered under the board's lock, followed by PublishCable, and a null reply sends nothing.
    /// </summary>
    public class SinuTestServer : IDisposable
    {
        private readonly SerialPort m_port;
        private Thread m_thread;
        private volatile bool m_stop;

        public SinuTestBoard Board { get; private set; }

        /// <summary>Each frame in and out, e.g. for a console.</summary>
        public Action<string> Log;

        public SinuTestServer(string portPath) : this(portPath, new SinuTestBoard()) { }

        public SinuTestServer(string portPath, SinuTestBoard board)
        {
            Board = board;
            m_port = new SerialPort(portPath, 19200, Parity.None, 8, StopBits.One);
            m_port.ReadTimeout = 50;
        }

        public SinuTestServer Start()
        {
            m_port.Open();
            m_thread = new Thread(Serve) { IsBackground = true, Name = "SinuTest stand-in" };
            m_thread.Start();
            return this;
        }

        private void Serve()
        {
            var buffer = new List<byte>();
            byte[] chunk = new byte[256];
            DateTime lastByte = DateTime.Now;
            while (!m_stop)
            {
                int n = 0;
                try { n = m_port.Read(chunk, 0, chunk.Length); }
                catch (TimeoutException) { }
                catch (Exception) { if (m_stop) break; Thread.Sleep(20); continue; }

                if (n > 0)
                {
                    for (int i = 0; i < n; i++) buffer.Add(chunk[i]);
                    lastByte = DateTime.Now;
                }
                else if (buffer.Count > 0 && (DateTime.Now - lastByte).TotalMilliseconds > 300)
                {
                    // a frame that stays incomplete is dropped, so the next request starts clean
                    Log?.Invoke("drop " + BitConverter.ToString(buffer.ToArray()));
                    buffer.Clear();
                }

                int len;
                while ((len = SinuTestBoard.FrameLength(buffer)) > 0 && buffer.Count >= len)
                {
                    byte[] frame = buffer.GetRange(0, len).ToArray();
                    buffer.RemoveRange(0, len);
                    byte[] reply;
                    lock (Board) { reply = Board.Answer(frame); Board.PublishCable(); }
                    Log?.Invoke("rx " + BitConverter.ToString(frame) + (reply == null ? "  (no answer)" : "  tx " + BitConverter.ToString(reply)));
                    if (reply != null)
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
