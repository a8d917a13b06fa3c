// Stand-in for the SinuTest signal generator board: console host.
//   mono stubs/sinutest/bin/Debug/sinutest.exe /tmp/vport70 [--slave 0xAA] [--keithley] [--serial N] [--cable FILE]
// serves the board on the device end of a serial kit pair (stubs/serial/vport.sh 70) until killed;
// --keithley answers function 11 with the Keithley ID (earlier boards) instead of the firmware version;
// --serial N sets the board's serial id (decimal);
// --cable FILE publishes the board's routing for a device stand-in wired to it (SinuTestBoard.Cable.cs).
using System;
using System.Threading;

namespace SinuTestStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: sinutest.exe <device port, e.g. /tmp/vport70> [--slave 0xAA] [--keithley] [--serial N] [--cable FILE]");
                return 2;
            }
            var board = new SinuTestBoard();
            for (int i = 1; i < args.Length; i++)
            {
                if (args[i] == "--slave" && i + 1 < args.Length)
                    board.SlaveId = Convert.ToByte(args[++i], 16);
                else if (args[i] == "--serial" && i + 1 < args.Length)
                    board.SerialId = long.Parse(args[++i]);
                else if (args[i] == "--cable" && i + 1 < args.Length)
                {
                    board.CableFile = args[++i];
                    // the wired device feeds its sensor supply to both lemo connectors
                    board.Device2Power = board.Device3Power = true;
                }
                else if (args[i] == "--keithley")
                    board.Function11Mode = SinuTestBoard.Function11.KeithleyId;
            }
            using (var server = new SinuTestServer(args[0], board))
            {
                server.Log = line => { Console.WriteLine(line); Console.WriteLine("   state: " + board); };
                server.Start();
                board.PublishCable();
                Console.WriteLine("SinuTest stand-in on {0}, slave 0x{1:X2}, 19200 baud", args[0], board.SlaveId);
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
