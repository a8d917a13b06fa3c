/*
 * Runs socat to link two raw, echo-free pseudo-terminals at paths built from the number, waits for
 * both links, and kills socat on Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace Tests.Serial
{
    /// <summary>
    /// A serial-kit port pair for a test: /dev/ttyUSBnn for the program, /tmp/vportnn for the stand-in.
    /// </summary>
    public sealed class SerialPair : IDisposable
    {
        private readonly Process m_socat;
        public readonly string ProgramPort;
        public readonly string DevicePort;

        public SerialPair(int number)
        {
            ProgramPort = "/dev/ttyUSB" + number;
            DevicePort = "/tmp/vport" + number;
            // Kills leftover socat owning this link; the trailing NUL keeps number 1 from matching
            // ttyUSB10, and read or kill failures are ignored.
            foreach (Process old in Process.GetProcessesByName("socat"))
                try { if (File.ReadAllText("/proc/" + old.Id + "/cmdline").Contains("link=" + ProgramPort + "\0")) old.Kill(); } catch (Exception) { }
            m_socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + ProgramPort + " pty,raw,echo=0,link=" + DevicePort) { UseShellExecute = false });
            // Polls up to 100 times at 50 ms, about five seconds, and continues even if the links
            // never appear.
            for (int i = 0; i < 100 && !(File.Exists(ProgramPort) && File.Exists(DevicePort)); i++)
                Thread.Sleep(50);
            Thread.Sleep(100);
        }

        public void Dispose()
        {
            try { m_socat.Kill(); } catch (InvalidOperationException) { }
        }
    }
}
