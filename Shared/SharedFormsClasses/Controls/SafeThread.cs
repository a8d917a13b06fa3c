using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
    /// <summary>
    /// Thread-safe access to controls: each call runs on the control's UI thread (Invoke when
    /// called from another thread). Usable as SafeThread.SetText(label, "x") or label.SetText("x").
    /// </summary>
    public static partial class SafeThread
    {
        /// <summary>Runs an action on the control's thread and waits for it.</summary>
        private static void Run(Control c, Action a)
        {
            if (c == null) return;
            Control owner = Owner(c);
            if (owner.IsDisposed) return;
            // with no window anywhere up the chain (a hidden dialog's) the call runs here, as .NET
            // does (Mono still reports the thread that made the window it had)
            if (owner.InvokeRequired && owner.IsHandleCreated)
            {
                try { owner.Invoke(a); } catch (ObjectDisposedException) { } catch (InvalidOperationException) { }
            }
            else a();
        }

        /// <summary>
        /// The control whose thread must run calls on c: c, or while c has no window yet its
        /// nearest parent that has one (as .NET does; Mono would create c's window on the calling
        /// thread, and that thread would own it from then on).
        /// </summary>
        private static Control Owner(Control c)
        {
            Control owner = c;
            while (owner != null && !owner.IsHandleCreated) owner = owner.Parent;
            return owner ?? c;
        }

        /// <summary>Runs a function on the control's thread and returns its value.</summary>
        private static T Get<T>(Control c, Func<T> f)
        {
            if (c == null) return default(T);
            Control owner = Owner(c);
            if (owner.IsDisposed) return default(T);
            if (owner.InvokeRequired && owner.IsHandleCreated)
            {
                try { return (T)owner.Invoke(f); } catch (ObjectDisposedException) { return default(T); } catch (InvalidOperationException) { return default(T); }
            }
            return f();
        }

        public static void SetText(this Control c, string text) { Run(c, () => c.Text = text); }
        public static string GetText(this Control c) { return Get(c, () => c.Text); }
        public static void SetVisibility(this Control c, bool visible) { Run(c, () => c.Visible = visible); }
        public static void SetEnability(this Control c, bool enabled) { Run(c, () => c.Enabled = enabled); }
        public static void SetBackColor(this Control c, Color color) { Run(c, () => c.BackColor = color); }
        public static void SetForeColor(this Control c, Color color) { Run(c, () => c.ForeColor = color); }
        public static void SetFont(this Control c, Font font) { Run(c, () => c.Font = font); }
        public static void SetTag(this Control c, object tag) { Run(c, () => c.Tag = tag); }
        public static void SetFocus(this Control c) { Run(c, () => c.Focus()); }
        public static void SetHeight(this Control c, int height) { Run(c, () => c.Height = height); }
        public static void SetCursor(this Control c, Cursor cursor) { Run(c, () => c.Cursor = cursor); }
        public static void SetImage(this PictureBox c, Image image) { Run(c, () => c.Image = image); }
        public static void SetReadOnly(this TextBoxBase c, bool readOnly) { Run(c, () => c.ReadOnly = readOnly); }
        public static void SetScrollBars(this TextBox c, ScrollBars scrollBars) { Run(c, () => c.ScrollBars = scrollBars); }
        public static void SetBorderStyle(this TextBox c, BorderStyle style) { Run(c, () => c.BorderStyle = style); }
        public static void SetCheckedValue(this CheckBox c, bool value) { Run(c, () => c.Checked = value); }
        public static void SetCheckedValue(this RadioButton c, bool value) { Run(c, () => c.Checked = value); }
        public static bool GetChecked(this CheckBox c) { return Get(c, () => c.Checked); }
        public static bool GetChecked(this RadioButton c) { return Get(c, () => c.Checked); }

        public static void SetSelectedItem(this ComboBox c, object item) { Run(c, () => c.SelectedItem = item); }
        public static object GetSelectedItem(this ComboBox c) { return Get(c, () => c.SelectedItem); }
        public static void SetSelectedIndex(this ComboBox c, int index) { Run(c, () => c.SelectedIndex = index); }
        public static int GetSelectedIndex(this ComboBox c) { return Get(c, () => c.SelectedIndex); }
        public static object GetItemFromIndex(this ComboBox c, int index) { return Get(c, () => c.Items[index]); }
        public static void AddItem(this ComboBox c, object item) { Run(c, () => c.Items.Add(item)); }
        public static System.Collections.Generic.List<object> GetItems(this ComboBox c)
        {
            return Get(c, () => { object[] a = new object[c.Items.Count]; c.Items.CopyTo(a, 0); return new System.Collections.Generic.List<object>(a); });
        }

        public static void SetValue(this ProgressBar c, int value) { Run(c, () => c.Value = value); }
        public static int GetValue(this ProgressBar c) { return Get(c, () => c.Value); }
        public static void SetMinimumValue(this ProgressBar c, int value) { Run(c, () => c.Minimum = value); }
        public static void SetMaximumValue(this ProgressBar c, int value) { Run(c, () => c.Maximum = value); }
        public static void SetValue(this NumericUpDown c, decimal value) { Run(c, () => c.Value = value); }
        public static decimal GetValue(this NumericUpDown c) { return Get(c, () => c.Value); }

        /// <summary>
        /// Runs a method on the control's thread: waits for it when wait is true (e.g. the form is
        /// closing), otherwise posts it and returns.
        /// </summary>
        public static void InvokeMethod(Control c, ThreadStart method, bool wait)
        {
            if (c == null || method == null) return;
            if (!c.InvokeRequired) { method(); return; }
            if (c.IsDisposed || !c.IsHandleCreated) return;
            try
            {
                if (wait) c.Invoke(method);
                else c.BeginInvoke(method);
            }
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { }
        }

        public static void InvokeMethod(Control c, ThreadStart method) { InvokeMethod(c, method, true); }
        public static void InvokeMethod(Control c, Action method, bool wait) { InvokeMethod(c, new ThreadStart(method), wait); }

        /// <summary>Shows a message box owned by the form, on the form's thread, and returns the answer.</summary>
        public static DialogResult ShowModalMessageBox(Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (owner != null && owner.InvokeRequired)
            {
                return (DialogResult)owner.Invoke(new Func<DialogResult>(() => ShowModalMessageBox(owner, text, caption, buttons, icon, defaultButton)));
            }
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }

        public static DialogResult ShowModalMessageBox(Form owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowModalMessageBox(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }
    }
}
