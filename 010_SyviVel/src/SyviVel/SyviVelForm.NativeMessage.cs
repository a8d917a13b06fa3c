using CRYShellSniff;
using MidaTro;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SDT.SharedClasses;
using SingletonLogger;
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using WebserviceInterface;
using WebserviceInterface.Forms;
using SyviVel.Properties;

namespace SyviVel
{
    public partial class SyviVelForm : Form
    {
        /// <summary>
        /// Mirrors the Win32 MSG layout in its field order: window handle, message id, two
        /// parameters, time and cursor point.
        /// </summary>
        public struct NativeMessage
        {
            public IntPtr handle;
            public uint msg;
            public IntPtr wParam;
            public IntPtr lParam;
            public uint time;
            public Point p;
        }
    }
}
