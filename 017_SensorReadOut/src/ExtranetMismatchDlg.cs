using System;
using System.Text;
using System.Windows.Forms;

namespace SensorReadout
{
    /// <summary>
    /// Lists the fields where the transmitter differed from the Extranet (the Extranet values have
    /// been written to the transmitter): field, value on the device, value on the Extranet.
    /// </summary>
    public class ExtranetMismatchDlg : Form
    {
        private readonly StringBuilder FMessage = new StringBuilder();
        private readonly TextBox FText;

        public ExtranetMismatchDlg()
        {
            Text = "Extranet mismatch";
            Width = 480;
            Height = 300;
            StartPosition = FormStartPosition.CenterParent;
            FText = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, ScrollBars = ScrollBars.Vertical };
            Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
            Controls.Add(FText);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public void AddMismatch(string field, object deviceValue, object extranetValue)
        {
            FMessage.AppendFormat("{0}: device {1}, Extranet {2} (Extranet value written to the device)", field, deviceValue, extranetValue);
            FMessage.Append(Environment.NewLine);
            FText.Text = FMessage.ToString();
        }

        public bool HasMessage()
        {
            return FMessage.Length > 0;
        }

        public string Message
        {
            get { return FMessage.ToString(); }
        }
    }
}
