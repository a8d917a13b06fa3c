using System.Runtime.InteropServices;

namespace SelbeNor
{
    public partial class CheckerCalibrationForm
    {
        /// <summary>Columns of the calibration table (one label per amplification step and column).</summary>
        private enum TableCalibColumn
        {
            GENERATOR,
            COMP,
            BEFOREINT,
            AFTERINT,
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NativeMessage
        {
            public System.IntPtr handle;
            public uint msg;
            public System.IntPtr wParam;
            public System.IntPtr lParam;
            public uint time;
            public System.Drawing.Point p;
        }

        /// <summary>
        /// user32's PeekMessage is Windows-only: on other systems there is no such queue to drain
        /// (Mono's own message loop holds the input), so nothing is peeked.
        /// </summary>
        private static bool PeekMessage(out NativeMessage message, System.IntPtr handle, uint filterMin, uint filterMax, uint flags)
        {
            message = new NativeMessage();
            if (System.Environment.OSVersion.Platform != System.PlatformID.Win32NT)
                return false;
            return PeekMessageWin32(out message, handle, filterMin, filterMax, flags);
        }

        [DllImport("user32.dll", EntryPoint = "PeekMessage")]
        private static extern bool PeekMessageWin32(out NativeMessage message, System.IntPtr handle, uint filterMin, uint filterMax, uint flags);
    }
}
