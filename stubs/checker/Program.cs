// Stand-in for the Checker calibration bench: the GARRALIA Checker device on a serial port and,
// with --sinutest, the SinuTest board (stubs/sinutest) on another one, its output wired to the
// Checker's input (the black lemo cable).
//   mono stubs/checker/bin/Debug/checker.exe /tmp/vport90 [--sinutest /tmp/vport91] [--state file] [--noapp] [--oldfw]
// serves until killed; --state keeps the device's memory in a file across runs; --noapp starts the Checker in its boot loader (no application),
// --oldfw with an application of the old generation (revision 120).
using System;
using System.Threading;
using SinuTestStandIn;

namespace CheckerStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: checker.exe <device port, e.g. /tmp/vport90> [--sinutest <port>] [--noapp] [--oldfw]");
                return 2;
            }
            var checker = new CheckerDeviceState();
            SinuTestServer sinutest = null;
            string statePath = null;
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--sinutest" && i + 1 < args.Length)
                    sinutest = new SinuTestServer(args[++i]);
                else if (args[i] == "--state" && i + 1 < args.Length)
                {
                    statePath = args[++i];
                    checker.Load(statePath);
                }
                else if (args[i] == "--noapp")
                    checker.App = false;
                else if (args[i] == "--oldfw")
                {
                    checker.Firmware = "1.20";
                    checker.Revision = 120;
                }
            }
            if (sinutest != null)
            {
                SinuTestBoard board = sinutest.Board;
                checker.Input = () => BenchWiring.BoardOutput(board);
                sinutest.Log = line => Console.WriteLine("sinutest " + line + "\n   state: " + board);
                sinutest.Start();
                Console.WriteLine("SinuTest stand-in on {0}", args[Array.IndexOf(args, "--sinutest") + 1]);
            }
            using (var server = new CheckerServer(args[0], checker))
            {
                server.Log = line =>
                {
                    Console.WriteLine("checker " + line + "\n   state: " + checker);
                    if (statePath != null) lock (checker) checker.Save(statePath);
                };
                server.Start();
                Console.WriteLine("Checker stand-in on {0}, {1}", args[0], checker);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }

    /// <summary>The SinuTest board's output as the Checker's input sees it.</summary>
    public static class BenchWiring
    {
        /// <summary>
        /// Attenuation in dB of the board's attenuator byte: the low five bits in dB steps, bit 7
        /// alone a 32 dB pad, bits 5 to 7 together 64 dB.
        /// </summary>
        public static int Attenuation(byte b)
        {
            if ((b & 0xE0) == 0xE0) return 64 + (b & 0x1F);
            if ((b & 0x80) != 0) return 32 + (b & 0x1F);
            return b & 0x1F;
        }

        /// <summary>
        /// Level (dBµV) and frequency (Hz) the board puts out: the filtered path gives 100 dBµV
        /// less the attenuation, the bypass 70 dBµV less it.
        /// </summary>
        public static Tuple<double, double> BoardOutput(SinuTestBoard board)
        {
            lock (board)
            {
                bool bypass = (board.Processing & 0x04) != 0;
                return Tuple.Create((bypass ? 70.0 : 100.0) - Attenuation(board.Attenuation), board.FrequencyHz);
            }
        }
    }
}
