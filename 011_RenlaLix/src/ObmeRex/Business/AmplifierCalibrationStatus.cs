/*
 * Carries one status report for the update-status delegate: a message, mixer, signal and
 * amplification settings, and float readings per sensor and per stage at fixed gain steps.
 */
namespace ObmeRex.Business
{
    public class AmplifierCalibrationStatus
    {
        public string msg;
        public int mixer;
        public int signal;
        public int amplification;

        public float sensor1_stage1_0dB;
        public float sensor1_stage1_30dB;
        public float sensor2_stage1_0dB;
        public float sensor2_stage1_30dB;
        public float sensor3_stage1_0dB;
        public float sensor3_stage1_30dB;
        public float stage2_0dB;
        public float stage2_10dB;
        public float stage2_20dB;
        public float stage2_30dB;
        public float stage3_0dB;
        public float stage3_10dB;
        public float stage3_20dB;
        public float stage3_30dB;

        /// <summary>
        /// Returns only msg, so a handler that prints the object shows just the message.
        /// </summary>
        public override string ToString()
        {
            return msg;
        }
    }
}
