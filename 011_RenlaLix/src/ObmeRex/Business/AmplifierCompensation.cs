/*
 * Plain data holder with public fields only: three integer settings and float values for stage 1
 * per sensor at 0 and 30 dB and for stages 2 and 3 from 0 to 30 dB in steps of 10.
 */
namespace ObmeRex.Business
{
    public class AmplifierCompensation
    {
        public int mixer;
        public int signal;
        public int amplification;

        public float stage1_sensor1_0dB;
        public float stage1_sensor1_30dB;
        public float stage1_sensor2_0dB;
        public float stage1_sensor2_30dB;
        public float stage1_sensor3_0dB;
        public float stage1_sensor3_30dB;
        public float stage2_0dB;
        public float stage2_10dB;
        public float stage2_20dB;
        public float stage2_30dB;
        public float stage3_0dB;
        public float stage3_10dB;
        public float stage3_20dB;
        public float stage3_30dB;
    }
}
