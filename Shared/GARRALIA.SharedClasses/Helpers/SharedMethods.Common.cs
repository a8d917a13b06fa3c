using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Threading;

namespace GARRALIA.SharedClasses.Helpers
{
    public static partial class SharedMethods
    {
        /// <summary>Calls a delegate (event handler, callback) when one is set.</summary>
        public static object InvokeDelegate(Delegate d, params object[] args)
        {
            return d == null ? null : d.DynamicInvoke(args);
        }

        /// <summary>Names of the serial ports of this machine, sorted.</summary>
        public static List<string> GetPortsName_Sort()
        {
            List<string> ports = new List<string>(SerialPort.GetPortNames());
            ports.Sort(StringComparer.OrdinalIgnoreCase);
            return ports;
        }

        /// <summary>Creates the folder when missing.</summary>
        public static void CreateDirectory(string path)
        {
            if (!string.IsNullOrEmpty(path) && !Directory.Exists(path)) Directory.CreateDirectory(path);
        }

        /// <summary>True for an IPv4 address written as four numbers.</summary>
        public static bool ValidateIPAddress(string address)
        {
            IPAddress ip;
            return !string.IsNullOrEmpty(address) && address.Split('.').Length == 4 && IPAddress.TryParse(address, out ip);
        }

        /// <summary>
        /// Starts a named background thread of a parameterized method with its (bool) argument
        /// (006's device save takes whether it runs from the init) and keeps it in the list.
        /// </summary>
        public static Thread StartParameterizedThread(ParameterizedThreadStart start, bool parameter, ref List<Thread> listThreads, string name)
        {
            Thread th = new Thread(start) { IsBackground = true, Name = name };
            if (listThreads == null) listThreads = new List<Thread>();
            lock (listThreads) listThreads.Add(th);
            th.Start(parameter);
            return th;
        }
    }
}
