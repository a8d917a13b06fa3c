// Stand-in for the RAPsodyBox's shell: the command sshd's ForceCommand runs for every SSH command
// (SSH_ORIGINAL_COMMAND), answered by RapsodyBox from the state folder given as first argument.
// Usage: rapsodybox.exe STATE_DIR [SERIAL VERSION]   (also: rapsodybox.exe STATE_DIR --init SERIAL VERSION)
using System;

namespace RapsodyBoxStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.Error.WriteLine("usage: rapsodybox.exe STATE_DIR [--init SERIAL VERSION]");
                return 2;
            }
            RapsodyBox box = new RapsodyBox(args[0]);
            if (args.Length == 4 && args[1] == "--init")
            {
                box.Init(args[2], args[3]);
                return 0;
            }
            string command = Environment.GetEnvironmentVariable("SSH_ORIGINAL_COMMAND");
            if (string.IsNullOrEmpty(command))
            {
                Console.Error.WriteLine("This RAPsodyBox stand-in only runs commands (ssh pi@box 'command').");
                return 1;
            }
            int status = box.Run(command, Console.Out, Console.Error);
            Console.Out.Flush();
            Console.Error.Flush();
            return status;
        }
    }
}
