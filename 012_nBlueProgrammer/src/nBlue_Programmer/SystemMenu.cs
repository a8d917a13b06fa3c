using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace nBlue_Programmer
{
    /// <summary>
    /// The window's system menu (user32). Where there is none, or no user32 (Mono on Linux),
    /// FromForm throws NoSystemMenuException, which MainForm ignores.
    /// </summary>
    public class SystemMenu
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool AppendMenu(IntPtr hMenu, ItemFlags uFlags, int uIDNewItem, string lpNewItem);

        private IntPtr m_SysMenu = IntPtr.Zero;

        public static SystemMenu FromForm(Form Frm)
        {
            SystemMenu cSysMenu = new SystemMenu();
            try
            {
                cSysMenu.m_SysMenu = GetSystemMenu(Frm.Handle, false);
            }
            catch (DllNotFoundException) { throw new NoSystemMenuException(); }
            catch (EntryPointNotFoundException) { throw new NoSystemMenuException(); }
            if (cSysMenu.m_SysMenu == IntPtr.Zero)
            {
                throw new NoSystemMenuException();
            }
            return cSysMenu;
        }

        public bool AppendSeparator()
        {
            return AppendMenu(m_SysMenu, ItemFlags.mfSeparator, 0, "");
        }

        public bool AppendMenu(int ID, string Item)
        {
            return AppendMenu(m_SysMenu, ItemFlags.mfString, ID, Item);
        }
    }
}
