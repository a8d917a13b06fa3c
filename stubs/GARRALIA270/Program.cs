// Stands in for a GARRALIA270 device: starts GARRALIA270Device on the address given
// (default 127.0.0.1), SSH on the port given second (default 22), its sensor connectors wired to
// the SinuTest stand-in whose --cable file is given third (optional), and serves until Enter; it
// starts as a board fresh from production (StoreFactoryDeviceInfo).
using System;
using System.Threading;

namespace GARRALIA270Stub
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "127.0.0.1";
            using (GARRALIA270Device device = new GARRALIA270Device(address))
            {
                int sshPort = args.Length > 1 ? int.Parse(args[1]) : 22;
                if (args.Length > 2)
                    device.CableFile = args[2];
                device.StoreFactoryDeviceInfo();
                device.Start();
                device.StartSsh(sshPort);
                Console.WriteLine("GARRALIA270 stand-in on {0}: update 3491, analog 3492, digital 3493, ssh {1}.", address, sshPort);
                if (Console.In.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
