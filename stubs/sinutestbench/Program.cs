// Stand-in for the SinuTest calibration bench: console host.
//   mono stubs/sinutestbench/bin/Debug/sinutestbench.exe /tmp/vport10 /tmp/vport11
// serves the SinuTest board on the first device port and a Keithley meter reading the board's
// output on each further one (serial kit pairs: stubs/serial/vport.sh 10 and 11) until killed.
using System;
using System.Threading;

namespace SinuTestBenchStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("usage: sinutestbench.exe <sinutest device port, e.g. /tmp/vport10> <keithley device port, e.g. /tmp/vport11> [more keithley ports]");
                return 2;
            }
            string[] keithleyPorts = new string[args.Length - 1];
            Array.Copy(args, 1, keithleyPorts, 0, keithleyPorts.Length);
            using (var bench = new SinuTestBench(args[0], keithleyPorts))
            {
                bench.Log = line => Console.WriteLine("{0}\n   state: {1}, meter {2:E4} V", line, bench.Board, bench.Meter.InputVolts);
                Console.WriteLine("SinuTest bench stand-in: board on {0} (slave 0x{1:X2}, 19200 baud), Keithley on {2} (9600 baud)", args[0], bench.Board.SlaveId, string.Join(", ", keithleyPorts));
                Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}
