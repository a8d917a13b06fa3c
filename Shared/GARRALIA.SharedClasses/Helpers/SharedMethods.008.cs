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

        /// <summary>True when the web server of the URL answers (whatever its HTTP status).</summary>
        public static bool CheckInternetConnection(string url)
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "HEAD";
                request.Timeout = 3000;
                using (request.GetResponse()) { }
                return true;
            }
            catch (WebException ex)
            {
                return ex.Response != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>True when the equipment number has nine digits and its family's prefix.</summary>
        public static bool IsDevicePrefixCorrect(long equipmentNr, DeviceFamilyType family)
        {
            string prefix = DeviceTypeInfo.GetEquipmentPrefix(family);
            string number = equipmentNr.ToString();
            return prefix != null && number.Length == 9 && number.StartsWith(prefix);
        }
    }
}
