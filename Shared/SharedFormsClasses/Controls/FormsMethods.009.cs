using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    public static partial class FormsMethods
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        /// <summary>True for the Windows message telling that a device (a USB serial port...) was plugged in or removed.</summary>
        public static bool CheckDeviceEvent(Message m)
        {
            if (m.Msg != WM_DEVICECHANGE)
                return false;
            int e = m.WParam.ToInt32();
            return e == DBT_DEVICEARRIVAL || e == DBT_DEVICEREMOVECOMPLETE;
        }
    }
}
