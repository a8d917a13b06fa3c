// Stands in for a T-Sonic1 and a T-Sonic9 on the serial kit and the QC reference unit hearing them.
// Usage: TSonicDevice.exe <QC address> <QC equipment nr> <probe equipment nr> <T-Sonic1 device port|-> <T-Sonic9 device port|->
//   e.g. TSonicDevice.exe 127.0.17.1 270000017 400000017 /tmp/vport170 /tmp/vport171
using System;
using System.Threading;

namespace TSonicDeviceStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.Error.WriteLine("usage: TSonicDevice <QC address> <QC equipment nr> <probe equipment nr> <T-Sonic1 port|-> <T-Sonic9 port|->");
                return 2;
            }
            QCUnit qc = new QCUnit(args[0], uint.Parse(args[1]), uint.Parse(args[2]));
            if (args[3] != "-")
                qc.Heard.Add(new TSonicTransmitter(args[3], TSonicTransmitter.T_SONIC_1));
            if (args[4] != "-")
                qc.Heard.Add(new TSonicTransmitter(args[4], TSonicTransmitter.T_SONIC_9));
            Console.WriteLine("QC unit {0} on {1}:{2} (records 3493); transmitters on {3} {4}", args[1], args[0], QCUnit.SERVER_PORT, args[3], args[4]);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
