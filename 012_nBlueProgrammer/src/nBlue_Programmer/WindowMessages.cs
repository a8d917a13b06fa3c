/*
 * 0x112 is the Win32 WM_SYSCOMMAND message number.
 */
namespace nBlue_Programmer
{
    public enum WindowMessages
    {
        wmSysCommand = 0x112
    }
}
