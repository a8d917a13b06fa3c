/*
 * Adapts a TextWriter to a ListBox: each Write(char) or Write(string) call adds one separate list
 * item, so written text is never joined into lines.
 */
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace SensorReadout
{
    public class ControlWriter : TextWriter
    {
        private Control FListBox;
        public ControlWriter(Control listbox)
        {
            FListBox = listbox;
        }

        public override void Write(char value)
        {
            (FListBox as ListBox).Items.Add(value);
        }
        public override void Write(string value)
        {
            (FListBox as ListBox).Items.Add(value);
        }
        public override Encoding Encoding
        {
            get { return System.Text.Encoding.ASCII; }
        }
    }
}
