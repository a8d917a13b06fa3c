// Stands in for the sensorReadout server program of the GARRALIA270 unit (see SensorReadoutServer).
// Usage: SensorReadoutDevice.exe <listen address> <port> [state file]
using System;
using System.Threading;

namespace SensorReadoutDevice
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: SensorReadoutDevice <listen address> <port> [state file]");
                return 2;
            }
            // SIGINT (kill -2, how the program stops the server) ends the server, also when the
            // shell that started it in the background left SIGINT ignored.
            Console.CancelKeyPress += (sender, e) => Environment.Exit(0);
            SensorReadoutServer server = new SensorReadoutServer(args.Length > 2 ? args[2] : null);
            server.Start(args[0], int.Parse(args[1]));
            Console.WriteLine("sensorReadout listening on {0}:{1}", args[0], server.Port);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
