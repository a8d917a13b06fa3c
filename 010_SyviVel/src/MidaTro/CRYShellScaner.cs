using MidaTro;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Threading;

namespace MidaTro
{
    public class CRYShellScaner
    {
        public bool ArpMode { get; set; }
        public bool EnableTcping { get; set; }
        public string GateWay { get; set; } = "192.168.11.1";
        public short Port { get; set; } = 8000;
        public string OutPutFile { get; set; } = "";
        public List<CRYShellClient> ShellList { get; } = new List<CRYShellClient>();
        public bool FastMode { get; set; } = true;

        public string TcpingFileName { get; set; } = "tcping.exe";

        public CRYShellScaner()
        {
        }

        public void ScanExec()
        {
            Stopwatch sw = Stopwatch.StartNew();
            DEBUG("SCAN Start");

            if (!ArpMode)
            {
                // Only hosts .2 to .254 are probed. .1 and .255 are never scanned. With ArpMode
                // set, no probing happens at all.
                for (int i = 2; i <= 254; i++)
                {
                    string ip = GateWay.Substring(0, GateWay.LastIndexOf(".")) + "." + i;
                    // i * 100 / 253 runs from 0 at i = 2 to 100 at i = 254.
                    Console.Write(String.Format("\rSACN Progress : {0,2}%", i * 100 / 253));
                    // A host already in ShellList is reconnected directly, without a ping.
                    bool known;
                    lock (this)
                    {
                        known = isContainIp(ip);
                    }
                    if (known)
                    {
                        ConnectTo(ip);
                    }
                    else
                    {
                        Ping ping = new Ping();
                        // In fast mode the loop does not wait for replies. Results arrive later
                        // through Ping_PingCompleted, which disposes the ping.
                        if (FastMode)
                        {
                            ping.PingCompleted += Ping_PingCompleted;
                            ping.SendAsync(ip, 500, new byte[0]);
                        }
                        else
                        {
                            using (ping)
                            {
                                ProcessRelay(ping.Send(ip, 500, new byte[0]));
                            }
                        }
                        Thread.Yield();
                    }
                }
            }
            // Waits as long as the 500 ms ping timeout, so pending fast-mode replies can still
            // arrive before the summary and the file write.
            Thread.Sleep(500);
            lock (this)
            {
                // Padding to 128 characters overwrites what is left of the progress line that the
                // leading "\r" returns over.
                DEBUG(String.Format("SCAN Complete, using time : {0} ms", sw.ElapsedMilliseconds).PadRight(128));
            }
            if (!string.IsNullOrWhiteSpace(OutPutFile))
            {
                writeResultToFile();
            }

        }

        private void Ping_PingCompleted(object sender, PingCompletedEventArgs e)
        {
            ((Ping)sender).Dispose();
            ProcessRelay(e.Reply);
        }

        private void ProcessRelay(PingReply relay)
        {
            try
            {
                if (relay == null)
                    return;
                if (relay.Status != IPStatus.Success)
                {
                    return;
                }
                bool acceptable = true;
                if (EnableTcping)
                {
                    ProcessStartInfo ps = new ProcessStartInfo
                    {
                        FileName = TcpingFileName,
                        Arguments = " -i 0.001 -n 1 -w 0.5 -s " + relay.Address + " " + Port
                    };
                    ps.WindowStyle = ProcessWindowStyle.Hidden;
                    // If no process is returned, the host stays acceptable.
                    Process process = Process.Start(ps);
                    if (process != null)
                    {
                        process.WaitForExit();
                        // A nonzero tcping exit code means the port check failed, and the host is
                        // skipped.
                        if (process.ExitCode != 0)
                        {
                            acceptable = false;
                        }
                    }
                }

                if (acceptable)
                    ConnectTo(relay.Address.ToString());
            }
            catch (Exception ex)
            {
                // Any failure only logs its message. The host is then not connected.
                DEBUG(ex.Message);
            }
        }
                

        private void ConnectTo(string ipAddress)
        {
            CRYShellClient shell = new CRYShellClient()
            {
                IPAddress = ipAddress,
                Port = Port,
            };
            shell.Connected += Shell_Connected;
            shell.DisConnected += Shell_DisConnected;
            shell.Connect("00000000-0000-0000-0000-000000000000");
        }


        private void Shell_Connected(object sender, EventArgs e)
        {
            lock (this)
            {
                CRYShellClient shell = sender as CRYShellClient;
                if (shell == null)
                {
                    return;
                }
                // Checked under the lock so an address is never added twice.
                if (!isContainIp(shell.IPAddress))
                {
                    ShellList.Add(shell);
                    // Unknown device types log SubDeviceType instead of DeviceType.
                    if (shell.DeviceType != CRYDeviceType.CRYUNKNOW)
                    {
                        DEBUG(string.Format("[{0,3}] [URL = {1,15}:{2}; ID = {3,13}; TYPE = {4,9}; VERSION = {5,10}]", ShellList.Count, shell.IPAddress, shell.Port, shell.ProductId, shell.DeviceType, shell.Version));
                    }
                    else
                    {
                        DEBUG(string.Format("[{0,3}] [URL = {1,15}:{2}; ID = {3,13}; TYPE = {4,9}; VERSION = {5,10}]", ShellList.Count, shell.IPAddress, shell.Port, shell.ProductId, shell.SubDeviceType, shell.Version));
                    }
                    Thread.Sleep(25);
                }
            }
        }

        private void Shell_DisConnected(object sender, EventArgs e)
        {
            lock (this)
            {
                CRYShellClient shell = sender as CRYShellClient;
                if (shell != null)
                {
                    // Disconnected clients leave the list, so the saved file holds only connected
                    // devices.
                    ShellList.Remove(shell);
                }
            }
        }

        /// <summary>
        /// Exact string comparison.
        /// </summary>
        private bool isContainIp(string ipAddress)
        {
            foreach (var shell in ShellList)
            {
                if (shell.IPAddress == ipAddress)
                {
                    return true;
                }
            }
            return false;
        }

        private void DEBUG(string text)
        {
            Console.WriteLine("\r" + text);
        }

        private void writeResultToFile()
        {
            // The JSON root is one object with a single "DeviceList" key.
            var dic = new Dictionary<string, Object>
            {
                { "DeviceList", ShellList}
            };

            string json;
            lock (this)
            {
                json = JsonConvert.SerializeObject(dic, Newtonsoft.Json.Formatting.Indented);
            }
            
            // File.Create replaces any existing file.
            using (FileStream file = File.Create(OutPutFile))
            using (StreamWriter writer = new StreamWriter(file))
            {
                writer.Write(json);
            }
        }
    }
}
