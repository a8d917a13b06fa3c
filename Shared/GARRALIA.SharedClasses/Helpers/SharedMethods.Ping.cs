/*
 * Pings an address once with a timeout in milliseconds and returns true only for IPStatus.Success.
 * Any exception, such as an unresolvable name or a bad argument, gives false instead of
 * propagating, and the Ping is disposed on every path.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses.Helpers
{
    public static partial class SharedMethods
    {
        /// <summary>True when the address answers a ping within the timeout (milliseconds).</summary>
        public static bool PingDevice(string address, int timeout)
        {
            try
            {
                using (Ping ping = new Ping())
                {
                    return ping.Send(address, timeout).Status == IPStatus.Success;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }


    }
}
