/*
 * Uses WMI to check whether a Remote NDIS network adapter is connected, and uses the devcon tool
 * to disable and re-enable USB devices matching a fixed ID prefix. ReconnectUSB runs the retrying
 * check first and power-cycles the device only when that check reports false. The check reads
 * NetConnectionStatus from adapters matching the name filter, and an unclear status can trigger
 * re-enabling and a recursive recheck. Every path blocks the calling thread with Thread.Sleep.
 */
using Microsoft.Win32;
using SDT.SharedClasses;
using System.Diagnostics;
using System.Collections.Generic;
using baileysoft.Wmi;
using System.Threading;

namespace CyriRia
{
    public static class Connection
    {
        public static void ReconnectUSB()
        {
            if (!USBNetworkConnExists(true))
            {
                // The 5 s pauses give the device time to drop and re-enumerate before the caller
                // continues.
                ToggleUSB(false);
                Thread.Sleep(5000);
                ToggleUSB(true);
                Thread.Sleep(5000);
            }
        }

        public static void ToggleUSB(bool _enable)
        {
            // Only Win32Exception, such as devcon.exe not being found at Start, is caught, so
            // toggling then silently does nothing.
            try
            {
                Process p = new Process();
                string reference = @"Vid_0525";

                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.CreateNoWindow = true;
                // resources\devcon.exe with the platform's separator (Mono maps no backslashes)
                p.StartInfo.FileName = System.IO.Path.Combine("resources", "devcon.exe");
                if (_enable)
                {
                    // The trailing * makes devcon act on every USB hardware ID beginning with the
                    // reference.
                    p.StartInfo.Arguments = @"enable @USB\" + reference + "*";
                }
                else
                {
                    p.StartInfo.Arguments = @"disable @USB\" + reference + "*";
                }
                p.Start();
                // Reading the output to the end before WaitForExit keeps a full redirected pipe
                // from stalling the child, though the text is discarded.
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();


            }
            catch (System.ComponentModel.Win32Exception)
            {
            }

        }

        public static bool USBNetworkConnExists()
        {
            return USBNetworkConnExists(false);
        }

        public static bool USBNetworkConnExists(bool doRetry)
        {
            return USBNetworkConnExists(doRetry, 0);
        }

        public static bool USBNetworkConnExists(bool doRetry, int retryCount)
        {
            bool result = false;

            baileysoft.Wmi.Connection conn = new baileysoft.Wmi.Connection();
            Win32_NetworkAdapter networkAdapters = new Win32_NetworkAdapter(conn);

            IDictionary<string, string> dict;
            List<string> filters = new List<string> { "(Name LIKE \"%Remote NDIS%\" OR Name LIKE \"%RNDIS%\")" };
            dict = networkAdapters.GetPropertyValues(filters);
            // With no matching adapter or no status property, the result stays false and nothing
            // is retried.
            if (dict.Count > 0 && dict.ContainsKey("NetConnectionStatus"))
            {
                if (dict["NetConnectionStatus"] == "2")
                {
                    result = true;
                }
                else if (dict["NetConnectionStatus"] == "0" || dict["NetConnectionStatus"] == "5")
                {
                    result = false;
                }
                else
                {
                    // Calls with retryCount 0 to 3 each wait 3 s, re-enable and recheck, so there
                    // are at most four retries, and the call with count 4 returns false.
                    if (doRetry && retryCount <= 3)
                    {
                        System.Threading.Thread.Sleep(3000);
                        ToggleUSB(true);
                        result = USBNetworkConnExists(true, retryCount + 1);
                    }
                }
            }
            return result;
        }
    }
}
