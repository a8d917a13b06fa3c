namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// One compensation record of a calibration session, stored on the Extranet: the band
    /// (lower/upper frequency), the signal, the per-stage amplifier compensation, the mixer and
    /// the virtual ground.
    /// </summary>
    public partial class CalibrationData
    {
        public int p_id { get; set; }
        public int p_sessionId { get; set; }
        public byte p_signature { get; set; }
        public int p_upperFrequency { get; set; }
        public int p_lowerFrequency { get; set; }
        public int p_signalType { get; set; }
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
        public int p_pot1 { get; set; }
        public int p_pot2 { get; set; }
        public float p_vgnd_0dB { get; set; }
    }
}
