/*
 * Keeps the generator's output channel, level and frequency in three fields that mirror three
 * radio-button groups. Each CheckedChanged handler overwrites one field and calls UpdateState,
 * which sends the frequency and then the channel and level, but only while the port reports open.
 * UpdatePortStatus does the same sending and also enables or disables the groups, so it must be
 * called whenever the port state changes.
 */
using System;
using System.Windows.Forms;

namespace AldeRen
{
    public partial class StandardControl : UserControl
    {
        /// <summary>
        /// Shared with the caller; its PortState decides whether any setting is sent.
        /// </summary>
        private SinuTestCommunication m_sinutest;

        /// <summary>
        /// Current selection, kept even while the port is closed so it can be sent once the port
        /// opens.
        /// </summary>
        private SinuTestCommunication.Channel m_channel;
        private int m_level;
        private int m_freq;

        /**
           <summary>
           Constructor
           </summary>

           <param name="sinutest">
           Communication with the signal generator
           </param>
        */
        public StandardControl(SinuTestCommunication sinutest)
        {
            InitializeComponent();

            // calling classes
            m_sinutest = sinutest;

            // load class data
            m_level = 100;
            // Setting Checked raises CheckedChanged, so these lines already call UpdateState
            // before UpdatePortStatus runs.
            btn_100dB.Checked = true;
            m_channel = SinuTestCommunication.Channel.Black;
            btn_LemoBlack.Checked = true;
            m_freq = 39600;
            btn_39k6Hz.Checked = true;

            // Without this call the groups would stay enabled with a closed port, since the
            // designer leaves them enabled.
            UpdatePortStatus();


        }

        /**
           <summary>
           Enables the settings and sends them to the generator when the port is open, otherwise disables them
           </summary>
        */
        public void UpdatePortStatus()
        {
            if (m_sinutest.PortState == true)
            {
                groupBox1.Enabled = true;
                groupBox2.Enabled = true;
                groupBox3.Enabled = true;

                // Frequency is sent before the channel and level, the same order UpdateState uses.
                m_sinutest.UpdateFrequency(false, m_freq);
                m_sinutest.SetupSDT270Signal(m_channel, m_level);
            }
            else
            {
                groupBox1.Enabled = false;
                groupBox2.Enabled = false;
                groupBox3.Enabled = false;
            }
        }

        /// <summary>
        /// Resends all three settings after any single change, because the generator gets the full
        /// state each time.
        /// </summary>
        private void UpdateState()
        {
            if (m_sinutest.PortState == true)
            {
                m_sinutest.UpdateFrequency(false, m_freq);
                m_sinutest.SetupSDT270Signal(m_channel, m_level);
            }
        }

        private void btn_LemoBlack_CheckedChanged(object sender, EventArgs e)
        {
            m_channel = SinuTestCommunication.Channel.Black;
            UpdateState();
        }

        private void btn_LemoRed_CheckedChanged(object sender, EventArgs e)
        {
            m_channel = SinuTestCommunication.Channel.Red;
            UpdateState();
        }

        /// <summary>
        /// Levels run from 0 to 100 in steps of 10 and reach the generator unchanged as integers.
        /// </summary>
        private void btn_0dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 0;
            UpdateState();
        }

        private void btn_10dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 10;
            UpdateState();
        }

        private void btn_20dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 20;
            UpdateState();
        }

        private void btn_30dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 30;
            UpdateState();
        }

        private void btn_40dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 40;
            UpdateState();
        }

        private void btn_50dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 50;
            UpdateState();
        }

        private void btn_60dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 60;
            UpdateState();
        }

        private void btn_70dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 70;
            UpdateState();
        }

        private void btn_80dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 80;
            UpdateState();
        }

        private void btn_90dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 90;
            UpdateState();
        }

        private void btn_100dB_CheckedChanged(object sender, EventArgs e)
        {
            m_level = 100;
            UpdateState();
        }

        private void btn_1k2Hz_CheckedChanged(object sender, EventArgs e)
        {
            m_freq = 1200;
            UpdateState();
        }

        private void btn_39k6Hz_CheckedChanged(object sender, EventArgs e)
        {
            m_freq = 39600;
            UpdateState();
        }

        private void btn_customFrequency_CheckedChanged(object sender, EventArgs e)
        {
            // If the text is not an integer, for example "1.5k", m_freq keeps its previous value
            // and nothing is sent.
            int freq;
            if (!int.TryParse(txtCustomFrequency.Text, out freq))
                return;
            m_freq = freq;
            UpdateState();
        }

        private void txtCustomFrequency_TextChanged(object sender, EventArgs e)
        {
            int freq;
            // Text is ignored unless the custom button is checked. Typing "1500" sends 1, 15, 150
            // and 1500 in turn, one per keystroke.
            if (!btn_customFrequency.Checked || !int.TryParse(txtCustomFrequency.Text, out freq))
                return;
            m_freq = freq;
            UpdateState();
        }
    }
}
