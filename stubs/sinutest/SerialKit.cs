// Stand-in for a serial cable: the serial kit's virtual null-modem (stubs/serial/vport.sh), a socat
// pty pair /dev/ttyUSB<n> (the program's end) <-> /tmp/vport<n> (the device stand-in's end).
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace SinuTestStandIn
{
    public class SerialKit : IDisposable
    {
        private Process m_socat;

        public string ProgramPort { get; private set; }
        public string DevicePort { get; private set; }

        public SerialKit(int n)
        {
            ProgramPort = "/dev/ttyUSB" + n;
            DevicePort = "/tmp/vport" + n;
            var psi = new ProcessStartInfo("socat", String.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", ProgramPort, DevicePort))
            {
                UseShellExecute = false,
                RedirectStandardError = true
            };
            psi.EnvironmentVariables.Remove("LD_PRELOAD");
            m_socat = Process.Start(psi);
            for (int i = 0; i < 50 && !(File.Exists(ProgramPort) && File.Exists(DevicePort)); i++)
                Thread.Sleep(100);
            if (!File.Exists(ProgramPort) || !File.Exists(DevicePort))
                throw new IOException("socat did not make " + ProgramPort + " <-> " + DevicePort);
        }

        public void Dispose()
        {
            // SIGTERM lets socat remove its two links; a kill would leave them behind
            try { Process.Start("kill", m_socat.Id.ToString()).WaitForExit(1000); } catch (Exception) { }
            try { if (!m_socat.WaitForExit(1000)) m_socat.Kill(); } catch (Exception) { }
            foreach (string link in new[] { ProgramPort, DevicePort })
                try { if (File.Exists(link)) File.Delete(link); } catch (Exception) { }
        }
    }
}
