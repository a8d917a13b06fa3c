// Stand-in for the SonaVu camera (002_SonaVuManagement): starts the camera's HTTP interface and
// the vendor's file server holding the camera's calibration report.
// Usage: SonaVuCamera.exe [camera prefix] [file server prefix] [serial number SVyy-nnnnnnnn] [firmware] [calibration yyyy-MM-dd]
// (default: http://127.0.2.1:8008/ http://127.0.2.1:8009/ SV20-21150042 1.4.2 2026-03-02)
using System;
using System.Globalization;
using System.Threading;
using VendorFileServer;

namespace SonaVuCamera
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            SonaVuCameraServer camera = new SonaVuCameraServer(args.Length > 0 ? args[0] : "http://127.0.2.1:8008/");
            if (args.Length > 2) camera.SerialNumber = args[2];
            if (args.Length > 3) camera.MainControllerVersion = args[3];
            DateTime calibrated = DateTime.ParseExact(args.Length > 4 ? args[4] : "2026-03-02", "yyyy-MM-dd", CultureInfo.InvariantCulture);

            CalibrationFileServer files = new CalibrationFileServer(args.Length > 1 ? args[1] : "http://127.0.2.1:8009/");
            files.AddSonaVuCalibration(camera.SerialNumber, calibrated);

            camera.Start();
            files.Start();
            Console.WriteLine("SonaVu camera " + camera.SerialNumber + " on " + camera.Prefix + ", calibration report ("
                + calibrated.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture) + ") on " + files.Prefix);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
