using System.Windows.Forms;

namespace SDT270SerialCommunication.Logger
{
    /// <summary>
    /// The log window WinFormLogger shows: one list box, one line per message.
    /// </summary>
    class FormLogger : Form
    {
        public ListBox listBox_Log;

        public FormLogger()
        {
            listBox_Log = new ListBox();
            listBox_Log.Dock = DockStyle.Fill;
            listBox_Log.HorizontalScrollbar = true;
            Controls.Add(listBox_Log);
            Text = "Log";
            ClientSize = new System.Drawing.Size(600, 400);
        }

        /// <summary>
        /// Adds the text as the last line and scrolls to it.
        /// </summary>
        public void DisplayText(string text)
        {
            listBox_Log.Items.Add(text);
            listBox_Log.TopIndex = listBox_Log.Items.Count - 1;
        }
    }
}
