// Stand-in for the Mux board: serves the device end of the serial kit (stubs/serial/vport.sh NN -> /tmp/vportNN).
//   mono stubs/muxboard/bin/Debug/muxboard.exe /tmp/vport30
using System;
using System.IO;

namespace MuxBoardStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : "/tmp/vport30";
            // One stream each way: Mono's FileStream shares one buffer between reads and writes.
            using (FileStream line = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1))
            using (FileStream answers = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1))
            {
                Console.WriteLine("Mux board stand-in on " + path);
                new MuxBoard().Serve(line, answers, Console.Out);
            }
        }
    }
}
