/*
 * Two WinForms helpers: a TextWriter that adds each write to a ListBox as a new item, and a
 * message filter that discards Escape key-down messages.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;

public class ControlWriter : TextWriter
{
    /// <summary>
    /// The control must be a ListBox; every Write casts it and throws InvalidCastException
    /// otherwise.
    /// </summary>
    public ControlWriter(Control listbox)
    {
        FListBox = listbox;
    }

    /// <summary>
    /// Each character written becomes its own list item.
    /// </summary>
    public override void Write(char value)
    {
        ((ListBox)FListBox).Items.Add(value);
    }

    public override void Write(string value)
    {
        ((ListBox)FListBox).Items.Add(value);
    }

    public override Encoding Encoding
    {
        get { return Encoding.ASCII; }
    }

    private Control FListBox;
}

public class MessageFilter : IMessageFilter
{
    private const int WM_KEYDOWN = 0x0100;
    private const int VK_ESCAPE = 0x1B;
    /// <summary>
    /// Returning true drops the message before any control sees it; all other messages pass
    /// through.
    /// </summary>
    public bool PreFilterMessage(ref Message m)
    {
        if (m.Msg == WM_KEYDOWN)
        {
            if (m.WParam.ToInt32() == VK_ESCAPE)
            {
                return true;
            }
        }
        return false;
    }
}
