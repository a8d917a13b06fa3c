namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// Calibration compensation stored in a GARRALIA270: offset and gain correction per
    /// amplification step, and the virtual ground potentiometers.
    /// </summary>
    public partial class CompensationInfo
    {
        public float[] p_Offset { get; set; }
        public float[] p_Gain { get; set; }
        public int p_Pot1 { get; set; }
        public int p_Pot2 { get; set; }
    }
}
