// Stand-in for the BLE module on the UART port of 012_nBlueProgrammer: runs BootloaderModule on
// the device end of a serial-kit pair, e.g. `mono BleBootloader.exe /tmp/vport120`.
using System;
using System.Threading;

namespace BleBootloader
{
    static class Program
    {
        static void Main(string[] args)
        {
            BootloaderModule m = new BootloaderModule(args.Length > 1 ? args[1] : "ECFE7E000001");
            m.Echo = true;
            m.Start(args.Length > 0 ? args[0] : "/tmp/vport120");
            Console.WriteLine("module on " + (args.Length > 0 ? args[0] : "/tmp/vport120") + " (application running)");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
