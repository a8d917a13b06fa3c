/*
 * Main window that lets a user pick a serial port, open it, and run single meter queries whose
 * results appear in message boxes. The Open and Close buttons switch which controls are enabled,
 * so the Actions group is usable only between a click on Open and a click on Close.
 */
using System;
using System.Windows.Forms;
using KeithleyControl.Keithley;


namespace KeithleyControl
{
    public partial class MainForm : Form
    {
        KeithleyCommunication m_keithley;
        
        public MainForm()
        {
            InitializeComponent();

            m_keithley = new KeithleyCommunication();

            // Lists the port names reported through KeithleyCommunication when the form is built;
            // ports added later do not appear.
            foreach (string port in m_keithley.AvailableSystemPorts)
            {
                combo_SerialPorts.Items.Add(port);
            }

            // FindString returns -1 when no item starts with "COM2". Setting SelectedIndex to -1
            // leaves the combo box with no selection, and Open then reports the missing port.
            combo_SerialPorts.SelectedIndex = combo_SerialPorts.FindString("COM2");
            btn_Open.Enabled = true;
            btn_Close.Enabled = false;
            grpActions.Enabled = false;

        }

        private void btn_Open_Click(object sender, EventArgs e)
        {
            // SelectedItem is cast to string, so the combo box must hold only the port strings
            // added in the constructor.
            m_keithley.OpenPort((string)this.combo_SerialPorts.SelectedItem);
            btn_Open.Enabled = false;
            btn_Close.Enabled = true;
            grpActions.Enabled = true;
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            m_keithley.ClosePort();
            btn_Open.Enabled = true;
            btn_Close.Enabled = false;
            grpActions.Enabled = false;
        }

   

        private void btn_ReadID_Click(object sender, EventArgs e)
        {
            string id = string.Empty;
            // An exception from ReadID propagates out of the click handler, and no message box is
            // shown.
            m_keithley.ReadID(ref id);
            MessageBox.Show("Keithley ID " + id);
        }

        private void btnReadACVoltage_Click(object sender, EventArgs e)
        {
            float value = 0;
            m_keithley.ReadACVoltageAutoRange(ref value);
            // dBµV is 20·log10(V / 1 µV): a reading of 0.001 V is 1000 µV and gives 60, while a
            // reading of 0 gives negative infinity.
            double dbm = 20 * Math.Log(value / 1e-6, 10);
            MessageBox.Show("AC Voltage "+value.ToString()+" (= "+dbm.ToString()+" DBµV)");
        }

        private void btnReadCalibDateFrom_Click(object sender, EventArgs e)
        {
            string cal = string.Empty;
            m_keithley.ReadCalibrationDate(ref cal);
            MessageBox.Show("Calib. date: " + cal);
        }

        private void btnReadCalibDateTill_Click(object sender, EventArgs e)
        {
            string cal = string.Empty;
            m_keithley.ReadCalibrationDueDate(ref cal);
            MessageBox.Show("Calib. due date: " + cal);
        }
    }
}
