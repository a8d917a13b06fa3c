using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace nBlue_Programmer
{
    /// <summary>
    /// The window's system menu (user32). Where there is no user32 (Mono on Linux), the entries go
    /// into the form's right-click menu and choosing one hands WM_SYSCOMMAND with its id to the
    /// form, as the system menu does. A window without a system menu makes FromForm throw
    /// NoSystemMenuException, which MainForm ignores.
    /// </summary>
    public class SystemMenu
    {
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool AppendMenu(IntPtr hMenu, ItemFlags uFlags, int uIDNewItem, string lpNewItem);

        private IntPtr m_SysMenu = IntPtr.Zero;
        private Form m_Form;

        public static SystemMenu FromForm(Form Frm)
        {
            SystemMenu cSysMenu = new SystemMenu();
            try
            {
                cSysMenu.m_SysMenu = GetSystemMenu(Frm.Handle, false);
            }
            catch (DllNotFoundException) { return FormMenu(Frm); }
            catch (EntryPointNotFoundException) { return FormMenu(Frm); }
            if (cSysMenu.m_SysMenu == IntPtr.Zero)
            {
                throw new NoSystemMenuException();
            }
            return cSysMenu;
        }

        private static SystemMenu FormMenu(Form Frm)
        {
            Frm.ContextMenu = Frm.ContextMenu ?? new ContextMenu();
            return new SystemMenu { m_Form = Frm };
        }

        public bool AppendSeparator()
        {
            if (m_Form != null)
                return m_Form.ContextMenu.MenuItems.Add("-") != null;
            return AppendMenu(m_SysMenu, ItemFlags.mfSeparator, 0, "");
        }

        public bool AppendMenu(int ID, string Item)
        {
            if (m_Form != null)
                return m_Form.ContextMenu.MenuItems.Add(Item, (s, e) =>
                {
                    object[] args = { Message.Create(m_Form.Handle, 0x0112 /* WM_SYSCOMMAND */, (IntPtr)ID, IntPtr.Zero) };
                    typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_Form, args);
                }) != null;
            return AppendMenu(m_SysMenu, ItemFlags.mfString, ID, Item);
        }
    }
}
