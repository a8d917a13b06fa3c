// Stand-in for the Vigilant device (018_VigilantManagement): starts the device's HTTP interface.
// Usage: VigilantDevice.exe [prefix] [password] [full_serial] [serial] [firmware version]
// (default: http://127.0.18.1:8018/ vigilant 20240117 117 2.4.1-release)
using System;
using System.Threading;

namespace VigilantDevice
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            VigilantDeviceServer server = new VigilantDeviceServer(args.Length > 0 ? args[0] : "http://127.0.18.1:8018/");
            if (args.Length > 1) server.Password = args[1];
            if (args.Length > 2) server.FullSerial = int.Parse(args[2]);
            if (args.Length > 3) server.Serial = int.Parse(args[3]);
            if (args.Length > 4) server.Version = args[4];
            server.Start();
            Console.WriteLine("Vigilant device " + server.Id + " (serial " + server.FullSerial + ") on " + server.Prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
