// Stands in for the GARRALIA270 device's SSH server: the sink side of scp ("scp -t", a file copied
// onto the device), keeping the file received in the device's files.
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.DevTunnels.Ssh;

namespace GARRALIA270Stub
{
    public partial class GARRALIA270Device
    {
        /// <summary>
        /// Sink side of "scp -t [-d] target": a zero byte to start, then for each "T..." line a
        /// zero byte, for a "C mode size name" line a zero byte, and once the size's bytes and
        /// their closing zero byte are in, the file is stored, a zero byte answers and the channel
        /// closes.
        /// </summary>
        private Task ReceiveFile(SshChannel channel, string command)
        {
            string[] words = command.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
            string target = words[words.Length - 1].Trim('"', '\'');
            bool toDirectory = System.Array.IndexOf(words, "-d") > 0;
            List<byte> pending = new List<byte>();
            string name = null;
            int size = -1;
            object gate = new object();
            channel.DataReceived += async (s, data) =>
            {
                channel.AdjustWindow((uint)data.Count);
                int acks = 0;
                bool stored = false;
                lock (gate)
                {
                    pending.AddRange(data.ToArray());
                    while (true)
                    {
                        if (size < 0)
                        {
                            int nl = pending.IndexOf((byte)'\n');
                            if (nl < 0)
                                break;
                            string header = Encoding.ASCII.GetString(pending.GetRange(0, nl).ToArray());
                            pending.RemoveRange(0, nl + 1);
                            if (header.StartsWith("C"))
                            {
                                string[] parts = header.Split(new[] { ' ' }, 3);
                                size = int.Parse(parts[1]);
                                name = parts[2];
                            }
                            acks++;
                        }
                        else if (pending.Count >= size + 1)
                        {
                            byte[] content = pending.GetRange(0, size).ToArray();
                            pending.RemoveRange(0, size + 1);
                            lock (m_lock)
                                Files[toDirectory ? target.TrimEnd('/') + "/" + name : target] = content;
                            size = -1;
                            acks++;
                            stored = true;
                        }
                        else
                            break;
                    }
                }
                for (; acks > 0; acks--)
                    await Ack(channel);
                // one file a copy: the channel ends once it is stored
                if (stored)
                    await channel.CloseAsync(0u, CancellationToken.None);
            };
            return Ack(channel);
        }

        private static Task Ack(SshChannel channel)
        {
            return channel.SendAsync(Microsoft.DevTunnels.Ssh.Buffer.From(new byte[] { 0 }), CancellationToken.None);
        }
    }
}
