/*
 * A window for driving a mux board over a serial port, with one MuxBoardCommunication object
 * shared by every handler. The constructor fills the mux and keyboard combos from two enums,
 * storing each member's name and byte value, then lists the serial ports and tries to preselect
 * COM20. Each button handler reads its controls, makes one call on the shared object and shows the
 * result or any exception text in a message box. Open and Close swap which of their two buttons is
 * enabled.
 */
namespace MuxBoardControl
{
    using MuxBoardControl.MuxBoard;

using System;
using System.Windows.Forms;

    public partial class MainForm : Form
    {
        /// <summary>
        /// Created once in the constructor and never replaced; Close leaves this same instance in
        /// place, so a later Open uses it again.
        /// </summary>
        private MuxBoardCommunication m_muxBoard = null;

        public MainForm()
        {
            this.InitializeComponent();

            m_muxBoard = new MuxBoardCommunication();

            // Enum.GetValues returns members sorted by value, which sets the combo order; handlers
            // later send m_id, the byte cast of the value, not the shown name.
            foreach (MuxBoardControl.MuxBoard.MuxBoardCommunication.SDT270PinSelection pinSelection in Enum.GetValues(typeof(MuxBoardControl.MuxBoard.MuxBoardCommunication.SDT270PinSelection)))
            {
                ComboBoxItem comboBoxItem = new ComboBoxItem();
                comboBoxItem.m_name = pinSelection.ToString();
                comboBoxItem.m_id = (byte)pinSelection;
                this.combo_MuxSelection.Items.Add(comboBoxItem);
            }
            // Selecting index 0 lets handlers index Items[SelectedIndex] without a check; on a
            // combo with no items this setter throws ArgumentOutOfRangeException.
            this.combo_MuxSelection.SelectedIndex = 0;

            foreach (MuxBoardControl.MuxBoard.MuxBoardCommunication.KeyboardCode keyboardCode in Enum.GetValues(typeof(MuxBoardControl.MuxBoard.MuxBoardCommunication.KeyboardCode)))
            {
                ComboBoxItem comboBoxItem = new ComboBoxItem();
                comboBoxItem.m_name = keyboardCode.ToString();
                comboBoxItem.m_id = (byte)keyboardCode;
                this.combo_KeyboardCode.Items.Add(comboBoxItem);
            }
            this.combo_KeyboardCode.SelectedIndex = 0;

            foreach (string portName in m_muxBoard.AvailableSystemPorts)
            {
                this.combo_SerialPorts.Items.Add(portName);
            }
            // FindString matches a case-insensitive prefix, so a port named "COM200" listed first
            // would be chosen; with no match it returns -1, and btn_Open_Click then throws on
            // Items[-1], which its catch shows as a message.
            this.combo_SerialPorts.SelectedIndex = this.combo_SerialPorts.FindString("COM20");

            // Starting with only Open enabled means the first action expected is opening the port.
            this.btn_Open.Enabled = true;
            this.btn_Close.Enabled = false;
        }

        private void btn_Open_Click(object sender, EventArgs e)
        {
            try
            {
                // The buttons switch only when Open returns 0, so a failed open (-1, shown in the
                // log window) leaves Open enabled.
                if (m_muxBoard.Open((string)combo_SerialPorts.Items[combo_SerialPorts.SelectedIndex]) == 0)
                {
                    this.btn_Open.Enabled = false;
                    this.btn_Close.Enabled = true;
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            // The buttons are reset after Close whatever it did, so the form always returns to the
            // not-open state.
            m_muxBoard.Close();
            this.btn_Open.Enabled = true;
            this.btn_Close.Enabled = false;
        }

        private void btn_ReadID_Click(object sender, EventArgs e)
        {
            try
            {
                // The object is created first and passed by ref, so ReadDeviceInformation can fill
                // it or swap in another before p_id is read.
                MuxBoardDeviceInfo info = new MuxBoardDeviceInfo();
                m_muxBoard.ReadDeviceInformation(ref info);
                MessageBox.Show("MuxBoard has ID " + info.p_id.ToString());
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_WriteVoltage_Click(object sender, EventArgs e)
        {
            int iVoltageVal = 0;
            try
            {
                // Convert.ToInt32 throws FormatException on text such as "8.5" or an empty box;
                // the catch shows it and SetupVoltage is never called.
                iVoltageVal = Convert.ToInt32(this.txt_WriteVoltage.Text);
                m_muxBoard.SetupVoltage(iVoltageVal);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_ReadVoltage_Click(object sender, EventArgs e)
        {
            int iVoltageValue = 0;
            try
            {
                m_muxBoard.ReadVoltage(ref iVoltageValue);
                MessageBox.Show(string.Format("Voltage read {0}", iVoltageValue));

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_WriteCurrent_Click(object sender, EventArgs e)
        {
            int iCurrentVal = 0;
            try
            {
                // Same parsing as the voltage box: text like "800" becomes 800, and anything
                // non-integer stops the call before SetupCurrent.
                iCurrentVal = Convert.ToInt32(this.txt_Current.Text);
                m_muxBoard.SetupCurrent(iCurrentVal);

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_ReadCurrent_Click(object sender, EventArgs e)
        {
            int iCurrentValue = 0;
            try
            {
                m_muxBoard.ReadCurrent(ref iCurrentValue);
                MessageBox.Show(string.Format("Current read {0}", iCurrentValue));

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_ReadStatus_Click(object sender, EventArgs e)
        {
            // info stays null unless ReadStatus assigns it; if it does not, info.ToString() throws
            // NullReferenceException, which the catch shows.
            MuxBoardStatusInfo info = null;
            try
            {
                m_muxBoard.ReadStatus(ref info);
                MessageBox.Show(string.Format("Current status {0}", info.ToString()));

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_PowerSupply_Click(object sender, EventArgs e)
        {
            try
            {
                // Both checkbox states travel in one call; ticking either box alone sends nothing
                // until this button is pressed.
                m_muxBoard.SetupPowerSupply(this.chk_PowerOn.Checked, this.chk_PowerConnect.Checked);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_SetupMux_Click(object sender, EventArgs e)
        {
            // This handler has no try/catch, so an exception from SetupMux is not turned into a
            // message box here.
            ComboBoxItem item = (ComboBoxItem)combo_MuxSelection.Items[combo_MuxSelection.SelectedIndex];
            m_muxBoard.SetupMux(item.m_id);
        }

        private void btn_KeyboardCode_Click(object sender, EventArgs e)
        {
            ComboBoxItem item = (ComboBoxItem)combo_KeyboardCode.Items[combo_KeyboardCode.SelectedIndex];
            m_muxBoard.WriteKeyboardCode(item.m_id);
        }

        private void chk_Buzzer_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every change of Checked, including one made from code, and sends the new
            // state at once.
            m_muxBoard.SetupBuzzer(this.chk_Buzzer.Checked);
        }

        private void btn_WriteIO_Click(object sender, EventArgs e)
        {
            try
            {
                // All nine flags go out in one WriteIO call, so an unticked box is written as
                // false rather than left unchanged.
                MuxBoard.Entity.SDT270IOExtendWrite IOwrite = new MuxBoard.Entity.SDT270IOExtendWrite();
                IOwrite.m_ActivateCPUReset = this.chk_CPUReset.Checked;
                IOwrite.m_ActivateCrowbar1 = this.chk_CrowBar1.Checked;
                IOwrite.m_ActivateCrowbar2 = this.chk_CrowBar2.Checked;
                IOwrite.m_ActivateCrowbar3 = this.chk_CrowBar3.Checked;
                IOwrite.m_ActivateExternalPowerOff = this.chk_ExtSwitchOff.Checked;
                IOwrite.m_ActivateExternalPowerOn = this.chk_ExtSwitchOn.Checked;
                IOwrite.m_ConnectChargerToVBat = this.chk_VCharger.Checked;
                IOwrite.m_ConnectIdealDiode1ToVBat = this.chk_IdealDiode1.Checked;
                IOwrite.m_ConnectIdealDiode2ToVBat = this.chk_IdealDiode2.Checked;
                m_muxBoard.WriteIO(IOwrite);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_ReadIO_Click(object sender, EventArgs e)
        {
            try
            {
                MuxBoard.Entity.SDT270IOExtendRead IOread  = new MuxBoard.Entity.SDT270IOExtendRead();
                m_muxBoard.ReadIO(ref IOread);
                // The Read IO checkboxes only mirror the board: ticking one by hand sends nothing
                // and is overwritten by the next read.
                this.ch_OnSignal.Checked = IOread.m_OnSignal;
                this.chk_LedBlue.Checked = IOread.m_LedBlue;
                this.chk_LedRed.Checked = IOread.m_LedRed;
                this.chk_LedGreen.Checked = IOread.m_LedGreen;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_ReadPowerSupplyADC_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing is shown here on success; only an exception produces a message box.
                m_muxBoard.ReadPowerSupplyDevice1();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
