using System;
using System.Collections.Generic;
using System.Net;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses.Helpers
{
    public static partial class SharedMethods
    {
        /// <summary>
        /// Equipment numbers are nine digits whose first three name the kind of device. This table
        /// holds the prefixes of the kinds 017_SensorReadOut, 008_NorroVex, 009_SelbeNor and 005_MimeLia check (the RAPsodyBox's, the Checker's and the SDT340's are two digits).
        /// </summary>
        private static readonly Dictionary<string, string> s_devicePrefixes = new Dictionary<string, string>
        {
            { DeviceFamilyType.T_SONIC_1.ToString(), "301" },
            { DeviceFamilyType.TSONIC9.ToString(), "309" },
            { DeviceFamilyType.GARRALIA270.ToString(), "270" },
            { DeviceFamilyType.ADT.ToString(), "100" },
            { GARRALIA2xxDeviceType.GARRALIA70.ToString(), "270" },
            { GARRALIA2xxDeviceType.QC200.ToString(), "200" },
            { DeviceFamilyType.Rapsodybox.ToString(), "43" },
            { DeviceFamilyType.Checkers.ToString(), "54" },
            { DeviceFamilyType.SDT340.ToString(), "34" },
        };

        private static bool HasPrefix(string equipmentNr, string kind)
        {
            string prefix;
            return s_devicePrefixes.TryGetValue(kind, out prefix) && equipmentNr != null && equipmentNr.PadLeft(9, '0').StartsWith(prefix);
        }

        /// <summary>True when the equipment number carries the prefix of the device family.</summary>
        public static bool IsDevicePrefixCorrect(long equipmentNr, DeviceFamilyType family)
        {
            return HasPrefix(equipmentNr.ToString(), family.ToString());
        }

        /// <summary>True when the equipment number is one of a GARRALIA2xx unit of the given type.</summary>
        public static bool CheckGARRALIA2xxDeviceTypeWithPrefix(string equipmentNr, GARRALIA2xxDeviceType type)
        {
            return HasPrefix(equipmentNr, type.ToString());
        }

        /// <summary>Name of the GARRALIA2xx unit of this equipment number (with the number when asked).</summary>
        public static string GetGARRALIA2xxDeviceName(string equipmentNr, bool withNumber)
        {
            string name = "GARRALIA2xx";
            foreach (GARRALIA2xxDeviceType type in Enum.GetValues(typeof(GARRALIA2xxDeviceType)))
                if (CheckGARRALIA2xxDeviceTypeWithPrefix(equipmentNr, type))
                    name = type == GARRALIA2xxDeviceType.QC200 ? "QC200" : "GARRALIA270";
            return withNumber ? name + " " + equipmentNr : name;
        }

        /// <summary>Index of the serial port in the sorted list of this computer's ports, -1 when it is not there.</summary>
        public static int GetIndexPortComExistInList(string portName)
        {
            return GetPortsName_Sort().IndexOf(portName);
        }

        /// <summary>True when the URL answers (any HTTP status) within 3 s.</summary>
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
    }

    public static partial class General
    {
        /// <summary>Latest T-Sonic9 Bluetooth firmware version (appSetting "TSonic9.LastBLEVersion"; empty when unknown).</summary>
        public static string GetLastTSonic9BLEVersion()
        {
            return GetAppSetting("TSonic9.LastBLEVersion") ?? string.Empty;
        }
    }
}

namespace GARRALIA.SharedClasses.Helpers
{
    public static partial class General
    {
        /// <summary>
        /// Runs the Bluetooth firmware updater of the device family and waits for it to end: the
        /// program named by appSetting "&lt;family&gt;.BluetoothUpdater" (nothing runs when it is not set).
        /// </summary>
        public static void StartBluetoothUpdate(DeviceFamilyType family)
        {
            string updater = GetAppSetting(family + ".BluetoothUpdater");
            if (string.IsNullOrEmpty(updater))
                return;
            using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(updater))
            {
                p.WaitForExit();
            }
        }
    }
}
