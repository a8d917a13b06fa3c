// Stand-in for the CONMONSense sensor: runs Sensor on the device end of the serial kit
// (stubs/serial/vport.sh NN gives /dev/ttyUSBNN <-> /tmp/vportNN).
//   mono CONMONSenseSensor.exe [/tmp/vportNN] [--serial <32 hex digits>] [--type N]
// Lines on stdin act on the sensor: state, set <hex address> <value>, quit.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CONMONSenseSensor
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            List<string> list = new List<string>(args);
            string port = list.Count > 0 && !list[0].StartsWith("--") ? list[0] : "/tmp/vport176";
            int i = list.IndexOf("--serial");
            using (Sensor sensor = i >= 0 && i + 1 < list.Count ? new Sensor(port, list[i + 1]) : new Sensor(port))
            {
                i = list.IndexOf("--type");
                if (i >= 0 && i + 1 < list.Count)
                    sensor[0x30] = byte.Parse(list[i + 1]);
                Console.WriteLine("CONMONSense sensor on " + port + ": " + sensor.State());
                string line;
                while ((line = Console.ReadLine()) != null && line != "quit")
                {
                    string[] words = line.Split(' ');
                    if (words[0] == "set" && words.Length > 2)
                        sensor[int.Parse(words[1], NumberStyles.HexNumber)] = byte.Parse(words[2]);
                    Console.WriteLine(sensor.State());
                }
                // Without a console (started in the background) the sensor keeps running until killed.
                if (line == null)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            return 0;
        }
    }
}
