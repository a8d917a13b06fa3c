using System;
using System.Drawing;
using System.Windows.Forms;

namespace SharedFormsClasses
{
    /// <summary>
    /// A small "please wait" window shown (over the owner, or centred on the screen) while a
    /// long task runs; disposing it closes it.
    /// </summary>
    public class Loading : IDisposable
    {
        private Form m_form;

        public Loading(string message, Form owner)
        {
            m_form = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedDialog,
                ControlBox = false,
                ShowInTaskbar = false,
                Text = "Please wait",
                Size = new Size(420, 120),
                StartPosition = owner != null ? FormStartPosition.CenterParent : FormStartPosition.CenterScreen,
            };
            m_form.Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            if (owner != null && !owner.InvokeRequired)
                m_form.Show(owner);
            else
                m_form.Show();
            m_form.Refresh();
        }

        public void Dispose()
        {
            if (m_form != null)
            {
                m_form.Close();
                m_form.Dispose();
                m_form = null;
            }
        }
    }
}
