/*
 * Operator panel for a SinuTest unit: it reads the radio buttons, checkboxes and numeric fields
 * built by InitializeComponent and turns them into calls on the SinuTestCommunication object
 * passed to the constructor. UpdatePortStatus enables or disables the calibration and advanced
 * groups based on the port state. When the port is open, it reads the PCB id and the four pots,
 * then pushes the full configuration. Pot edits go through UpdatePotMeter, which sends only the
 * two pots of the selected DDS level, and only when a value differs from m_LastPotValues. Device
 * reads and writes run inside try blocks that show the exception message in a message box instead
 * of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SDT.SharedClasses;
using AldeRen.Packet;
using XdgOpen;

namespace AldeRen
{
    public partial class CustomControl : UserControl
    {
        /// <summary>
        /// Background colours for the pot fields, applied by ToggleEnableChanged whenever a field's
        /// Enabled state is evaluated.
        /// </summary>
        private static System.Drawing.Color BACKCOLORENABLED = System.Drawing.Color.LemonChiffon;
        private static System.Drawing.Color BACKCOLORDISABLED = System.Drawing.Color.LightGray;

        /// <summary>
        /// Text colours: L1 marks the selected DDS level radio button, L2 marks the labels of the
        /// pots that level controls, and DISABLED greys out the inactive ones.
        /// </summary>
        private static System.Drawing.Color FORECOLORL1ENABLED = System.Drawing.Color.DarkOrange;
        private static System.Drawing.Color FORECOLORL2ENABLED = System.Drawing.Color.DodgerBlue;
        private static System.Drawing.Color FORECOLORDISABLED = System.Drawing.Color.DarkGray;
        /// <summary>
        /// The constructor stores this before setting any Checked property, because the DDS-level
        /// handler reads its PortState.
        /// </summary>
        private SinuTestCommunication m_sinutest;
        /// <summary>
        /// Last value sent per pot, index 0 to 3 for pots 1 to 4. UpdatePotMeter compares against
        /// it, so repeated events for the same value send nothing. It starts at zero, so a pot
        /// whose field also reads zero is not sent until it changes.
        /// </summary>
        private List<int> m_LastPotValues;

        public CustomControl(SinuTestCommunication sinutest)
        {
            InitializeComponent();

            m_sinutest = sinutest;

            // All four slots must exist before anything can call UpdatePotMeter, which indexes up
            // to [3].
            this.m_LastPotValues = new List<int>();
            this.m_LastPotValues.Add(0);
            this.m_LastPotValues.Add(0);
            this.m_LastPotValues.Add(0);
            this.m_LastPotValues.Add(0);

            // Each admin link is shown only when its settings flag is true.
            this.lnkExtranetSinutests.Visible = Properties.Settings.Default.lnkSinutestsAdmin_show;
            this.lnkSinutestLogXls.Visible = Properties.Settings.Default.lnkSinutestCalibrationLog_show;
            this.lnkProcedure.Visible = Properties.Settings.Default.lnkSinutestsProcedure_show;

            this.grpAdvanced.Expanded = false;
            this.grpHowToCalibrate.Expanded = false;

            // Setting Checked raises CheckedChanged. chk_CustomAtt enables the custom-bit group
            // and disables the preset group. btn_DDSLevel100dB enables pots 1 and 2, disables 3
            // and 4, and already pushes pots and config if the port is open.
            this.btn_100dB.Checked = true;
            this.btn_50Ohm.Checked = true;
            this.btn_IntGenerator.Checked = true;
            this.btn_Signal2US.Checked = true;
            this.btn_ResistorUS.Checked = true;
            this.btn_LemoDual7.Checked = true;
            this.btn_BusSwitchLemo2.Checked = true;
            this.chk_CustomAtt.Checked = true;
            this.btn_DDSLevel100dB.Checked = true;

            // Paints each pot field from its current Enabled state, covering fields whose Enabled
            // value never changed and so raised no EnabledChanged.
            ToggleEnableChanged(this.numeric_Pot1);
            ToggleEnableChanged(this.numeric_Pot2);
            ToggleEnableChanged(this.numeric_Pot3);
            ToggleEnableChanged(this.numeric_Pot4);
            // Final sync; with the port closed it only disables the two groups.
            this.UpdatePortStatus();
        }

        /// <summary>
        /// With an open port, enables both groups, then reads the id, reads the pots (which also
        /// pushes the active pair) and sends the whole configuration, in that order. Each of those
        /// three steps catches its own exceptions, so a failure in one does not skip the next.
        /// </summary>
        public void UpdatePortStatus()
        {
            if (m_sinutest.PortState)
            {
                grpCalibration.Enabled = true;
                this.grpAdvanced.Enabled = true;
                this.ReadPcbId();
                this.ReadPots();
                this.UpdateConfig();
            }
            else
            {
                grpCalibration.Enabled = false;
                this.grpAdvanced.Enabled = false;
            }
        }

        private void btn_Update_Click(object sender, EventArgs e)
        {
            this.UpdateConfig();
        }

        /// <summary>
        /// Builds the processing and switch records from the controls and sends them with an
        /// attenuation byte. The order is frequency, SDT270 signal, status. An exception from
        /// UpdateFrequency skips the rest. updateSDTDevice catches its own errors, so UpdateStatus
        /// still runs after it fails.
        /// </summary>
        private void UpdateConfig()
        {
            SinuTestProcessingInfo ProcessingInfo = new SinuTestProcessingInfo();
            ProcessingInfo.p_10Ohm = btn_10Ohm.Checked;
            ProcessingInfo.p_50Ohm = btn_50Ohm.Checked;
            // The signal B, filter and 1k2 resistor flags are fixed to true, not taken from any
            // control.
            ProcessingInfo.p_analogSignalB = true;
            ProcessingInfo.p_busLemo2 = btn_BusSwitchLemo2.Checked;
            ProcessingInfo.p_externalGenerator = btn_ExtGenerator.Checked;
            ProcessingInfo.p_filter = true;
            // Bypass follows the 70dB DDS level selection.
            ProcessingInfo.p_bypass = btn_DDSLevel70dB.Checked;
            ProcessingInfo.p_resistor1k2 = true;

            // Create SwitchInfo
            SinuTestSwitchInfo SwitchInfo = new SinuTestSwitchInfo();
            SwitchInfo.p_batteryLed = false;
            SwitchInfo.p_onewireUS1 = false;
            SwitchInfo.p_outputLemo17 = btn_Lemo17.Checked;
            SwitchInfo.p_outputUS1 = btn_Signal1US.Checked;
            SwitchInfo.p_outputUS2 = btn_Signal2US.Checked;
            SwitchInfo.p_outputUS3 = btn_Signal3US.Checked;
            SwitchInfo.p_sinuTestOff = false;
            // Stays 0 when preset mode has 0 dB selected, since no branch assigns that case.
            byte Attenuation = 0;
            if (chk_CustomAtt.Checked)
            {
                // Custom mode ORs one bit per checkbox. For example, 1 dB and 16 dB checked gives
                // 0x01 | 0x10 = 0x11 = 17, and all eight checked gives 0xFF.
                if (chk_1dB.Checked) Attenuation = (byte)(Attenuation | 0x01);
                if (chk_2dB.Checked) Attenuation = (byte)(Attenuation | 0x02);
                if (chk_4dB.Checked) Attenuation = (byte)(Attenuation | 0x04);
                if (chk_8dB.Checked) Attenuation = (byte)(Attenuation | 0x08);
                if (chk_16dB.Checked) Attenuation = (byte)(Attenuation | 0x10);
                if (chk_32adB.Checked) Attenuation = (byte)(Attenuation | 0x20);
                if (chk_32bdB.Checked) Attenuation = (byte)(Attenuation | 0x40);
                if (chk_32cdB.Checked) Attenuation = (byte)(Attenuation | 0x80);
            }
            else
            {
                // The radio buttons share one group, so at most one of these assignments applies.
                if (btn_10dB.Checked) Attenuation = 10;
                if (btn_20dB.Checked) Attenuation = 20;
                if (btn_30dB.Checked) Attenuation = 30;
                if (btn_40dB.Checked) Attenuation = 40;
                if (btn_50dB.Checked) Attenuation = 50;
                if (btn_60dB.Checked) Attenuation = 60;
                if (btn_70dB.Checked) Attenuation = 70;
                if (btn_80dB.Checked) Attenuation = 80;
                if (btn_90dB.Checked) Attenuation = 90;
                if (btn_100dB.Checked) Attenuation = 100;
                // Values of 32 and above also get bit 0x80: 30 stays 30, 40 becomes 168 and 100
                // becomes 228, which still fits in a byte.
                if (Attenuation >= 32) Attenuation = (byte)(Attenuation + 128);
            }

            try
            {
                m_sinutest.UpdateFrequency(false, (int)(numeric_Frequency.Value));
                updateSDTDevice();
                m_sinutest.UpdateStatus(Attenuation, ProcessingInfo, SwitchInfo);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_UpdateDDS_Click(object sender, EventArgs e)
        {
            try
            {
                m_sinutest.UpdateFrequency(false, (int)(numeric_Frequency.Value));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_UpdatePot_Click(object sender, EventArgs e)
        {
            this.UpdatePotMeter();
        }

        /// <summary>
        /// Sends only the pair selected by the DDS level: pots 3 and 4 for 70dB, pots 1 and 2
        /// otherwise. Each pot is sent only when it differs from its cached value, and the cache is
        /// updated after each send returns. Values come from fields limited to 0 to 1024 by the
        /// designer. Called from ValueChanged, KeyUp, ReadPots and the DDS-level handler.
        /// </summary>
        private void UpdatePotMeter()
        {
            try
            {
                int pot1, pot2, pot3, pot4;
                pot1 = (int)numeric_Pot1.Value;
                pot2 = (int)numeric_Pot2.Value;
                pot3 = (int)numeric_Pot3.Value;
                pot4 = (int)numeric_Pot4.Value;

                if (btn_DDSLevel70dB.Checked)
                {
                    // change pot 3
                    // change pot 4
                    if (pot3 != this.m_LastPotValues[2])
                    {
                        // If this call throws, the cache keeps its old value, so the next event
                        // sends the same pot again.
                        m_sinutest.UpdatePotmeter(false, 3, pot3);
                        this.m_LastPotValues[2] = pot3;
                    }
                    if (pot4 != this.m_LastPotValues[3])
                    {
                        m_sinutest.UpdatePotmeter(false, 4, pot4);
                        this.m_LastPotValues[3] = pot4;
                    }
                }
                else
                {
                    if (pot1 != this.m_LastPotValues[0])
                    {
                        m_sinutest.UpdatePotmeter(false, 1, pot1);
                        this.m_LastPotValues[0] = pot1;
                    }
                    if (pot2 != this.m_LastPotValues[1])
                    {
                        m_sinutest.UpdatePotmeter(false, 2, pot2);
                        this.m_LastPotValues[1] = pot2;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Passes true as the first argument, unlike the update paths, and sends all four pots
        /// regardless of mode. The active pair is sent last: 1, 2 then 3, 4 for 70dB, and 3, 4 then
        /// 1, 2 otherwise. An exception stops the remaining calls.
        /// </summary>
        private void btn_StorePot_Click(object sender, EventArgs e)
        {
            try
            {
                if (btn_DDSLevel70dB.Checked)
                {
                    m_sinutest.UpdatePotmeter(true, 1, (int)(numeric_Pot1.Value));
                    m_sinutest.UpdatePotmeter(true, 2, (int)(numeric_Pot2.Value));
                    m_sinutest.UpdatePotmeter(true, 3, (int)(numeric_Pot3.Value));
                    m_sinutest.UpdatePotmeter(true, 4, (int)(numeric_Pot4.Value));
                }
                else
                {
                    m_sinutest.UpdatePotmeter(true, 3, (int)(numeric_Pot3.Value));
                    m_sinutest.UpdatePotmeter(true, 4, (int)(numeric_Pot4.Value));
                    m_sinutest.UpdatePotmeter(true, 1, (int)(numeric_Pot1.Value));
                    m_sinutest.UpdatePotmeter(true, 2, (int)(numeric_Pot2.Value));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// Same call as Update DDS, but with the first argument true.
        /// </summary>
        private void btn_StoreDDS_Click(object sender, EventArgs e)
        {
            try
            {
                m_sinutest.UpdateFrequency(true, (int)(numeric_Frequency.Value));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_ReadDDS_Click(object sender, EventArgs e)
        {
            try
            {
                int frequency = 0;
                m_sinutest.ReadFrequency(ref frequency);
                // Assigning a value above the field's maximum of 1000000 throws
                // ArgumentOutOfRangeException, which the catch reports.
                numeric_Frequency.Value = frequency;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_ReadID_Click(object sender, EventArgs e)
        {
            this.ReadPcbId();
        }

        private void ReadPcbId()
        {
            try
            {
                // Passed by ref; the id shown is whatever the call leaves in DeviceId.
                MeasuringDevice device = new MeasuringDevice(MeasuringDeviceType.Controller);
                m_sinutest.ReadDeviceInformation(ref device);
                txt_SerialID.Text = device.DeviceId.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_ReadPot_Click(object sender, EventArgs e)
        {
            this.ReadPots();
        }

        /// <summary>
        /// Each Value assignment that changes a field raises ValueChanged, which already runs
        /// UpdatePotMeter for the active pair. The final call also sends when no field changed but
        /// the cache differs. A pot outside 0 to 1024 makes the assignment throw, and the remaining
        /// pots are then not read.
        /// </summary>
        private void ReadPots()
        {
            try
            {
                int pot = 0;
                m_sinutest.ReadPotmeter(1, ref pot);
                numeric_Pot1.Value = pot;
                m_sinutest.ReadPotmeter(2, ref pot);
                numeric_Pot2.Value = pot;
                m_sinutest.ReadPotmeter(3, ref pot);
                numeric_Pot3.Value = pot;
                m_sinutest.ReadPotmeter(4, ref pot);
                numeric_Pot4.Value = pot;
                this.UpdatePotMeter();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Exactly one attenuation group is enabled, matching the branch UpdateConfig takes on the
        /// same checkbox.
        /// </summary>
        private void chk_CustomAtt_CheckedChanged(object sender, EventArgs e)
        {
            if (chk_CustomAtt.Checked)
            {
                grp_CustomAttenuation.Enabled = true;
                grp_Attenuation.Enabled = false;
            }
            else
            {
                grp_CustomAttenuation.Enabled = false;
                grp_Attenuation.Enabled = true;
            }
        }

        /// <summary>
        /// Both level buttons sit in grpCalibration, so they uncheck each other. This handler
        /// therefore also runs when 70dB is chosen, and then takes the else branch. Changing a pot
        /// field's Enabled raises its EnabledChanged, which recolours the background.
        /// </summary>
        private void btn_DDSLevel100dB_CheckedChanged(object sender, EventArgs e)
        {
            if (btn_DDSLevel100dB.Checked)
            {
                numeric_Pot1.Enabled = true;
                numeric_Pot2.Enabled = true;
                numeric_Pot3.Enabled = false;
                numeric_Pot4.Enabled = false;
                btn_DDSLevel100dB.ForeColor = FORECOLORL1ENABLED;
                btn_DDSLevel70dB.ForeColor = FORECOLORDISABLED;

                lblPot1.ForeColor = FORECOLORL2ENABLED;
                lblPot2.ForeColor = FORECOLORL2ENABLED;
                lblPot3.ForeColor = FORECOLORDISABLED;
                lblPot4.ForeColor = FORECOLORDISABLED;
            }
            else
            {
                numeric_Pot1.Enabled = false;
                numeric_Pot2.Enabled = false;
                numeric_Pot3.Enabled = true;
                numeric_Pot4.Enabled = true;
                btn_DDSLevel100dB.ForeColor = FORECOLORDISABLED;
                btn_DDSLevel70dB.ForeColor = FORECOLORL1ENABLED;

                lblPot1.ForeColor = FORECOLORDISABLED;
                lblPot2.ForeColor = FORECOLORDISABLED;
                lblPot3.ForeColor = FORECOLORL2ENABLED;
                lblPot4.ForeColor = FORECOLORL2ENABLED;
            }
            // Pushes only with an open port, so the constructor's Checked assignment does not
            // reach the device when the port is closed.
            if (m_sinutest.PortState)
            {
                this.UpdatePotMeter();
                this.UpdateConfig();
            }
        }

        private void btn_UpdateSDTDevice_Click(object sender, EventArgs e)
        {
            this.updateSDTDevice();
        }
        /// <summary>
        /// Red is used whenever Lemo Black is not checked, which includes startup, where neither is
        /// set. The level comes from numeric_SDTDevice, which steps by 10.
        /// </summary>
        private void updateSDTDevice()
        {
            try
            {
                if (btn_LemoBlack.Checked)
                {
                    m_sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, (int)numeric_SDTDevice.Value);
                }
                else
                {
                    m_sinutest.SetupSDT270Signal(SinuTestCommunication.Channel.Red, (int)numeric_SDTDevice.Value);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// If no DC channel is checked, no call is made; the constructor checks none of them.
        /// </summary>
        private void btn_UpdateVOut_Click(object sender, EventArgs e)
        {
            try
            {
                if (btn_DCLemo2A.Checked)
                {
                    m_sinutest.UpdateDCOutSignal((int)numeric_Vout.Value, SinuTestCommunication.DCOutChannel.Lemo2A);
                }
                else if (btn_DCLemo2B.Checked)
                {
                    m_sinutest.UpdateDCOutSignal((int)numeric_Vout.Value, SinuTestCommunication.DCOutChannel.Lemo2B);
                }
                else if (btn_DCLemo3A.Checked)
                {
                    m_sinutest.UpdateDCOutSignal((int)numeric_Vout.Value, SinuTestCommunication.DCOutChannel.Lemo3A);
                }
                else if (btn_DCLemo3B.Checked)
                {
                    m_sinutest.UpdateDCOutSignal((int)numeric_Vout.Value, SinuTestCommunication.DCOutChannel.Lemo3B);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btn_ReadPowerStatus_Click(object sender, EventArgs e)
        {
            try
            {
                bool lemo2Power = false;
                bool lemo3Power = false;
                // Both flags start false and are shown as whatever the call leaves in them.
                m_sinutest.ReadSensorPowerSupply(ref lemo2Power, ref lemo3Power);
                MessageBox.Show(String.Format("+5V power status Lemo2 {0}, Lemo3 {1}", lemo2Power, lemo3Power));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// ValueChanged and KeyUp both call UpdatePotMeter; the cache in m_LastPotValues keeps a
        /// single edit from being sent twice.
        /// </summary>
        private void numeric_Pot1_ValueChanged(object sender, EventArgs e)
        {
            this.UpdatePotMeter();
        }

        private void numeric_Pot2_ValueChanged(object sender, EventArgs e)
        {
            this.UpdatePotMeter();
        }

        private void numeric_Pot3_ValueChanged(object sender, EventArgs e)
        {
            this.UpdatePotMeter();
        }

        private void numeric_Pot4_ValueChanged(object sender, EventArgs e)
        {
            this.UpdatePotMeter();
        }

        private void numeric_Pot1_KeyUp(object sender, KeyEventArgs e)
        {
            this.UpdatePotMeter();
        }

        private void numeric_Pot2_KeyUp(object sender, KeyEventArgs e)
        {
            this.UpdatePotMeter();
        }

        private void numeric_Pot3_KeyUp(object sender, KeyEventArgs e)
        {
            this.UpdatePotMeter();
        }

        private void numeric_Pot4_KeyUp(object sender, KeyEventArgs e)
        {
            this.UpdatePotMeter();
        }

        private void numeric_Pot1_EnabledChanged(object sender, EventArgs e)
        {
            ToggleEnableChanged(sender);
        }

        private void numeric_Pot2_EnabledChanged(object sender, EventArgs e)
        {
            ToggleEnableChanged(sender);
        }

        private void numeric_Pot3_EnabledChanged(object sender, EventArgs e)
        {
            ToggleEnableChanged(sender);
        }

        private void numeric_Pot4_EnabledChanged(object sender, EventArgs e)
        {
            ToggleEnableChanged(sender);
        }

        /// <summary>
        /// Static helper shared by the four EnabledChanged handlers and the constructor. sender
        /// must be a Control, or the cast throws InvalidCastException.
        /// </summary>
        static private void ToggleEnableChanged(object sender)
        {
            Control ctrl = (Control)sender;
            if (ctrl.Enabled)
            {
                ctrl.BackColor = BACKCOLORENABLED;
            }
            else
            {
                ctrl.BackColor = BACKCOLORDISABLED;
            }

        }

        private void btn_DDSLevel70dB_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the target stored in settings through ShellOpen.Start. The link's visibility was
        /// set earlier from a separate settings flag.
        /// </summary>
        private void lnkExtranetSinutests_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShellOpen.Start(Properties.Settings.Default.lnkSinutestsAdmin);
        }

        private void lnkSinutestLogXls_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShellOpen.Start(Properties.Settings.Default.lnkSinutestCalibrationLog);
        }

        private void lnkProcedure_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShellOpen.Start(Properties.Settings.Default.lnkSinutestsProcedure);
        }
    }
}
