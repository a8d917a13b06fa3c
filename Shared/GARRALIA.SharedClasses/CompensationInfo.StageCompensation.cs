using System;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// The compensation record of one band (upper frequency 38400: standard band, 0: base band) as
    /// 011's calibration workflow writes it: per-stage amplifier compensation in dB, the mixer,
    /// the virtual ground and the calibration dates.
    /// </summary>
    public partial class CompensationInfo
    {
        public int p_upperFrequency { get; set; }
        public float p_stage1Ch1Amp0dB { get; set; }
        public float p_stage1Ch1Amp30dB { get; set; }
        public float p_stage1Ch2Amp0dB { get; set; }
        public float p_stage1Ch2Amp30dB { get; set; }
        public float p_stage1Ch3Amp0dB { get; set; }
        public float p_stage1Ch3Amp30dB { get; set; }
        public float p_stage2Amp0dB { get; set; }
        public float p_stage2Amp10dB { get; set; }
        public float p_stage2Amp20dB { get; set; }
        public float p_stage2Amp30dB { get; set; }
        public float p_stage3Amp0dB { get; set; }
        public float p_stage3Amp10dB { get; set; }
        public float p_stage3Amp20dB { get; set; }
        public float p_stage3Amp30dB { get; set; }
        public float p_mixer { get; set; }
        public float p_vgnd_0dB { get; set; }
        /// <summary>The virtual ground potentiometers, the same values as p_Pot1/p_Pot2.</summary>
        public int p_pot1 { get { return p_Pot1; } set { p_Pot1 = value; } }
        public int p_pot2 { get { return p_Pot2; } set { p_Pot2 = value; } }
        public DateTime p_current_calibration { get; set; }
        public DateTime p_next_calibration { get; set; }
    }
}
