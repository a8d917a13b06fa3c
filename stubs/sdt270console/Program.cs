// Stand-in for the SDT270 instrument's serial console: runs Sdt270Device on the device end of the
// serial kit (stubs/serial/vport.sh NN gives /dev/ttyUSBNN <-> /tmp/vportNN).
//   mono sdt270console.exe [/tmp/vportNN] [--tftp-root DIR] [--off] [--flashed] [--no-link]
// Lines on stdin act on the device: reset (power on / power-cycle), off, link on|off, state, quit.
using System;
using System.Collections.Generic;

namespace Sdt270Console
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            List<string> list = new List<string>(args);
            string port = list.Count > 0 && !list[0].StartsWith("--") ? list[0] : "/tmp/vport140";
            int i = list.IndexOf("--tftp-root");
            string root = i >= 0 && i + 1 < list.Count ? list[i + 1] : "tftpboot";
            using (Sdt270Device device = new Sdt270Device(port, root))
            {
                if (list.Contains("--flashed"))
                    device.Flashed("192.168.1.50");
                device.LinkPartner = !list.Contains("--no-link");
                if (!list.Contains("--off"))
                    device.PowerCycle();
                Console.WriteLine("SDT270 console on " + port + ", TFTP root " + root);
                string line;
                while ((line = Console.ReadLine()) != null && line != "quit")
                {
                    if (line == "reset") device.PowerCycle();
                    else if (line == "off") device.PowerOff();
                    else if (line.StartsWith("link ")) device.LinkPartner = line == "link on";
                    Console.WriteLine("state " + device.State + ", eth0 " + device.Eth0Address + (device.Eth0Up ? " up" : " down")
                        + ", bootcmd " + (device.SavedEnv.ContainsKey("bootcmd") ? device.SavedEnv["bootcmd"] : "-"));
                }
            }
            return 0;
        }
    }
}
