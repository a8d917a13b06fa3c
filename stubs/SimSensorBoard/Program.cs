// Stand-in for the SimSensor board: runs Board on the device end of the serial kit
// (stubs/serial/vport.sh NN gives /dev/ttyUSBNN <-> /tmp/vportNN).
//   mono SimSensorBoard.exe [/tmp/vportNN] [--id N]
// Lines on stdin act on the board: state, ext <dBuV>, temp <C>, mute, unmute, quit.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SimSensorBoard
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            List<string> list = new List<string>(args);
            string port = list.Count > 0 && !list[0].StartsWith("--") ? list[0] : "/tmp/vport160";
            int i = list.IndexOf("--id");
            using (Board board = new Board(port))
            {
                if (i >= 0 && i + 1 < list.Count)
                    board.Id = int.Parse(list[i + 1]);
                Console.WriteLine("SimSensor board on " + port + ": " + board.State());
                string line;
                while ((line = Console.ReadLine()) != null && line != "quit")
                {
                    string[] words = line.Split(' ');
                    if (words[0] == "ext" && words.Length > 1) board.ExternalLevel = double.Parse(words[1], CultureInfo.InvariantCulture);
                    else if (words[0] == "temp" && words.Length > 1) board.Temperature = double.Parse(words[1], CultureInfo.InvariantCulture);
                    else if (words[0] == "mute") board.Answering = false;
                    else if (words[0] == "unmute") board.Answering = true;
                    Console.WriteLine(board.State());
                }
                // Without a console (started in the background) the board keeps running until killed.
                if (line == null)
                    System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
            }
            return 0;
        }
    }
}
