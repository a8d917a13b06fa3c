// Test helper, linked into every test project (Directory.Build.props): points the programs' desktop
// opener at the xdg-open stand-in (stubs/xdg-open) and reads back what it was asked to open.
using System;
using System.IO;
using System.Threading;

namespace XdgOpen.Tests
{
    static class OpenerRecord
    {
        /// <summary>Puts stubs/xdg-open first in PATH with a new, empty record file; returns the file.</summary>
        public static string Start()
        {
            string record = Path.GetTempFileName();
            Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                "../../../../stubs/xdg-open")) + ":" + Environment.GetEnvironmentVariable("PATH"));
            Environment.SetEnvironmentVariable("XDG_OPEN_LOG", record);
            return record;
        }

        /// <summary>The targets opened, one a line, once there are as many as expected (5 s at most).</summary>
        public static string[] Opened(string record, int expected)
        {
            SpinWait.SpinUntil(() => File.ReadAllLines(record).Length >= expected, 5000);
            return File.ReadAllLines(record);
        }
    }
}
