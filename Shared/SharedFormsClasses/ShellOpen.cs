using System;
using System.Diagnostics;

namespace SharedFormsClasses
{
    /// <summary>
    /// Opens a URL or document with the desktop's handler: through the shell (Process.Start) on the
    /// .NET Framework. Mono's shell execute fails to start the handler, so under Mono the desktop's
    /// opener (xdg-open) is started directly with the target.
    /// </summary>
    public static class ShellOpen
    {
        public static void Start(string target)
        {
            if (Type.GetType("Mono.Runtime") == null)
            {
                Process.Start(target);
                return;
            }
            // Mono splits the arguments as a shell does: in single quotes backslashes stay as they are
            Process.Start(new ProcessStartInfo("xdg-open", "'" + target + "'") { UseShellExecute = false });
        }
    }
}
