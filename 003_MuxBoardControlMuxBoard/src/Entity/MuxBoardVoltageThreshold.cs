/*
 * Holds nine threshold bytes, one per input plus a device byte, and exposes each input as a whole
 * number derived from its byte by a factor of 0.02. The byte fields are what is stored. The
 * p_inputN properties convert on every read and write, and derived classes give the inputs names
 * of their own.
 */
namespace MuxBoardControl.MuxBoard.Entity
{
    /* Class MuxBoardVoltageThreshold */

    public class MuxBoardVoltageThreshold
    {
        /// <summary>
        /// Raw threshold byte for input 1; a stored 150 reads back through p_input1 as 3.
        /// </summary>
        public byte m_input1_lsbs;
        public byte m_input2_lsbs;
        public byte m_input3_lsbs;
        public byte m_input4_lsbs;
        public byte m_input5_lsbs;
        public byte m_input6_lsbs;
        public byte m_input7_lsbs;
        public byte m_input8_lsbs;
        public byte m_device_lsbs;


        /// <summary>
        /// The getter truncates toward zero. A byte of 149 gives 2.98 and reads as 2, and the
        /// largest byte, 255, gives 5.1 and reads as 5.
        /// </summary>
        public int p_input1
        {
            get { return (int)(m_input1_lsbs * 0.02); }
            set { m_input1_lsbs = (byte)(value / 0.02); }
        }

        public int p_input2
        {
            get { return (int)(m_input2_lsbs * 0.02); }
            set { m_input2_lsbs = (byte)(value / 0.02); }
        }

        public int p_input3
        {
            get { return (int)(m_input3_lsbs * 0.02); }
            set { m_input3_lsbs = (byte)(value / 0.02); }
        }
        public int p_input4
        {
            get { return (int)(m_input4_lsbs * 0.02); }
            set { m_input4_lsbs = (byte)(value / 0.02); }
        }
        public int p_input5
        {
            get { return (int)(m_input5_lsbs * 0.02); }
            set { m_input5_lsbs = (byte)(value / 0.02); }
        }

        public int p_input6
        {
            get { return (int)(m_input6_lsbs * 0.02); }
            set { m_input6_lsbs = (byte)(value / 0.02); }
        }

        public int p_input7
        {
            get { return (int)(m_input7_lsbs * 0.02); }
            set { m_input7_lsbs = (byte)(value / 0.02); }
        }

        public int p_input8
        {
            get { return (int)(m_input8_lsbs * 0.02); }
            set { m_input8_lsbs = (byte)(value / 0.02); }
        }
        /// <summary>
        /// Unlike the inputs, the device byte is passed through with no 0.02 scaling.
        /// </summary>
        public int p_device
        {
            get { return m_device_lsbs; }
            set { m_device_lsbs = (byte)(value); }
        }
    }

    /* Class MuxBoardVoltageThreshold */
}
