// Stand-in for the SDT340 calibration bench: the SDT340's command server on the given address
// (port 3492) and, with --sinutest, the SinuTest board (stubs/sinutest) on a serial port, its
// output wired to the SDT340's input and both lemo lines powered by the SDT340.
//   mono stubs/sdt340/bin/Debug/sdt340.exe 127.0.5.1 [--sinutest /tmp/vport50]
// serves until killed.
using System;
using System.Threading;
using SinuTestStandIn;

namespace SDT340StandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: sdt340.exe <address, e.g. 127.0.5.1> [--sinutest <port>]");
                return 2;
            }
            var device = new SDT340Device();
            SinuTestServer sinutest = null;
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--sinutest" && i + 1 < args.Length)
                    sinutest = new SinuTestServer(args[++i]);
            }
            if (sinutest != null)
            {
                SinuTestBoard board = sinutest.Board;
                BenchWiring.Wire(device, board);
                sinutest.Log = line => Console.WriteLine("sinutest " + line + "\n   state: " + board);
                sinutest.Start();
                Console.WriteLine("SinuTest stand-in on {0}", args[Array.IndexOf(args, "--sinutest") + 1]);
            }
            using (var server = new SDT340Server(args[0], device))
            {
                server.Log = line => Console.WriteLine("sdt340 " + line + "\n   state: " + device);
                server.Start();
                Console.WriteLine("SDT340 stand-in on {0}:{1}, {2}", args[0], SDT340Server.Port, device);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }

    /// <summary>The SinuTest board's output as the SDT340's input sees it (the lemo cables).</summary>
    public static class BenchWiring
    {
        /// <summary>
        /// Attenuation in dB of the board's attenuator byte (as stubs/checker decodes it): the low
        /// five bits in dB steps, bit 7 alone a 32 dB pad, bits 5 to 7 together 64 dB.
        /// </summary>
        public static int Attenuation(byte b)
        {
            if ((b & 0xE0) == 0xE0) return 64 + (b & 0x1F);
            if ((b & 0x80) != 0) return 32 + (b & 0x1F);
            return b & 0x1F;
        }

        /// <summary>
        /// The SDT340 powers both lemo lines of the board; its input takes the board's output:
        /// the filtered path gives 100 dBµV less the attenuation, the bypass 70 dBµV less it.
        /// </summary>
        public static void Wire(SDT340Device device, SinuTestBoard board)
        {
            lock (board)
            {
                board.Device2Power = true;
                board.Device3Power = true;
            }
            device.Input = () =>
            {
                lock (board)
                {
                    bool bypass = (board.Processing & 0x04) != 0;
                    return Tuple.Create((bypass ? 70.0 : 100.0) - Attenuation(board.Attenuation), board.FrequencyHz);
                }
            };
        }
    }
}
