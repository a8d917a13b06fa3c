// Stand-in for the vendor's file server of Vigilant calibration reports (018_VigilantManagement).
// Usage: VendorFileServer.exe [prefix] [full_serial:serial:yyyy-MM-dd]...
// (default: http://127.0.18.1:8019/ 20240117:117:2026-03-02)
using System;
using System.Globalization;
using System.Threading;

namespace VendorFileServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            CalibrationFileServer server = new CalibrationFileServer(args.Length > 0 ? args[0] : "http://127.0.18.1:8019/");
            string[] devices = args.Length > 1 ? System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Skip(args, 1)) : new[] { "20240117:117:2026-03-02" };
            foreach (string d in devices)
            {
                string[] p = d.Split(':');
                server.AddCalibration(int.Parse(p[0]), int.Parse(p[1]), DateTime.ParseExact(p[2], "yyyy-MM-dd", CultureInfo.InvariantCulture));
                Console.WriteLine("Calibration of " + p[0] + " (serial " + p[1] + ") on " + p[2]);
            }
            server.Start();
            Console.WriteLine("Vendor file server on " + server.Prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
