// Stand-in for the BLE updater dongle of 012_nBlueProgrammer: runs Dongle on the device end of a
// serial-kit pair, e.g. `mono BleDongle.exe /tmp/vport121`.
using System;
using System.Threading;

namespace BleDongle
{
    static class Program
    {
        static void Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "/tmp/vport121";
            Dongle d = new Dongle();
            d.Echo = true;
            d.Start(port);
            Console.WriteLine("dongle on " + port + "; remotes: " + string.Join(", ", d.Remotes.ConvertAll(r => r.Addr + " " + r.Name)));
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
