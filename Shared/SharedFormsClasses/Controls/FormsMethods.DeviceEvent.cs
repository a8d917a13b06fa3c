using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    public static partial class FormsMethods
    {
        private const int WM_DEVICECHANGE = 0x0219;
        private const int DBT_DEVICEARRIVAL = 0x8000;
        private const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        /// <summary>
        /// True for a Windows device-change message telling that a device arrived or was removed
        /// (such messages are not sent under Mono).
        /// </summary>
        public static bool CheckDeviceEvent(this Message m)
        {
            if (m.Msg != WM_DEVICECHANGE)
                return false;
            int e = m.WParam.ToInt32();
            return e == DBT_DEVICEARRIVAL || e == DBT_DEVICEREMOVECOMPLETE;
        }
    }
}
