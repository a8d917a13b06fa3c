/*
 * Declares a value type nested in the form that holds one Windows message: a handle, a message id,
 * two pointer-sized parameters, a time and a point.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using System.Drawing;
using System.Resources;
using System.Timers;
using System.Reflection.Emit;
using System.Net.NetworkInformation;
using SDT.SharedClasses.Helpers;
using SDT.SharedClasses;
using SensorReadOut;
using WebserviceInterface;
using SDT.SharedClasses.RepairProtocol;
using SensorReadout.TransceiverTester;
using SDT.SharedClasses.TransducerChecker;

namespace SensorReadout.CONMONSense
{ 
    public partial class CONMONSenseForm : Form
    {
        /// <summary>
        /// Field order matches the Win32 MSG structure. C# structs default to sequential layout, so
        /// reordering these fields changes the memory layout.
        /// </summary>
        public struct NativeMessage
        {
            public IntPtr handle;
            public uint msg;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public System.Drawing.Point p;
        }
    }
}
