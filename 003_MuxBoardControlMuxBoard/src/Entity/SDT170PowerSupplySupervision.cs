/*
 * Gives the first seven threshold inputs of the base class names of their own. Each property reads
 * and writes the matching p_inputN, so the 0.02 scaling and truncation still apply. The eighth
 * input is reached only through the base p_input8.
 */
namespace MuxBoardControl.MuxBoard.Entity
{
    /* Class SDT170PowerSupplySupervision */
    
    class SDT170PowerSupplySupervision : MuxBoardVoltageThreshold
    {
        /// <summary>
        /// A new instance starts with its device byte set to 0 rather than any other device number.
        /// </summary>
        public SDT170PowerSupplySupervision()
        {
            p_device = 0;
        }

        public int  p_VCCA_FT
        {
            get { return p_input1; }
            set { p_input1 =value; }
        }
        public int  p_VCC
        {
            get { return p_input2; }
            set { p_input2 =value; }
        }
        public int  p_PSU2
        {
            get { return p_input3; }
            set { p_input3 =value; }
        }
        public int  p_VCCD
        {
            get { return p_input4; }
            set { p_input4 =value; }
        }
        public int  p_VCCA
        {
            get { return p_input5; }
            set { p_input5 =value; }
        }
        public int  p_VCCA1
        {
            get { return p_input6; }
            set { p_input6 =value; }
        }
        public int  p_CASECLOSED
        {
            get { return p_input7; }
            set { p_input7 =value; }
        }
    }

    /* Class SDT170PowerSupplySupervision */
}
