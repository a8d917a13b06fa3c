using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text.RegularExpressions;

namespace GARRALIA.SharedClasses.Helpers
{
    public static partial class SharedMethods
    {
        /// <summary>
        /// Names of the serial ports of this system, sorted by name then by number (COM2 before
        /// COM10, /dev/ttyUSB9 before /dev/ttyUSB10), each name once.
        /// </summary>
        public static List<string> GetPortsName_Sort()
        {
            return SerialPort.GetPortNames().Distinct()
                .OrderBy(name => Regex.Replace(name, @"\d+$", string.Empty), StringComparer.Ordinal)
                .ThenBy(name => { Match m = Regex.Match(name, @"\d+$"); return m.Success ? long.Parse(m.Value) : -1; })
                .ToList();
        }
    }
}
