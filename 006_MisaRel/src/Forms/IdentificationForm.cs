using System;
using System.Drawing;
using System.Windows.Forms;
using GARRALIA.SharedClasses;

namespace MisaRel.Forms
{
    /// <summary>
    /// Shows what a device at an address says of itself (equipment, PCB and software numbers),
    /// read when the dialog opens.
    /// </summary>
    public class IdentificationForm : Form
    {
        private readonly string m_ipAddress;
        private readonly TextBox tbInfo;

        public IdentificationForm(string ipAddress)
        {
            m_ipAddress = ipAddress;
            Text = "Device identification (" + ipAddress + ")";
            ClientSize = new Size(420, 260);
            tbInfo = new TextBox { Multiline = true, ReadOnly = true, Dock = DockStyle.Fill, Font = new Font("Century Gothic", 9F) };
            Controls.Add(tbInfo);
            Load += (s, e) => tbInfo.Text = ReadIdentification();
        }

        /// <summary>The device's record as text, or the reason it could not be read.</summary>
        public string ReadIdentification()
        {
            try
            {
                GARRALIADeviceInfo info = new MisaRel.Communication.GARRALIA270.ObmeRex(m_ipAddress).ReadDeviceInfo();
                return "Equipment no: " + info.p_EquipmentNr + Environment.NewLine
                    + "PCB serial id: " + info.p_PcbSerialId + Environment.NewLine
                    + "PCB no: " + info.p_PcbNr + " issue " + info.p_PcbIssue + Environment.NewLine
                    + "Batch: " + info.p_BatchNr + " (" + info.p_BatchMonth + "/" + info.p_BatchYear + ")" + Environment.NewLine
                    + "Firmware: " + info.p_FirmwareVersionNo + Environment.NewLine
                    + "Device type: " + info.p_DeviceType;
            }
            catch (Exception ex)
            {
                return "Device " + m_ipAddress + " could not be read: " + ex.Message;
            }
        }
    }
}
