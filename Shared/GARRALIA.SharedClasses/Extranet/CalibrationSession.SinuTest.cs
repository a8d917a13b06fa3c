namespace GARRALIA.SharedClasses
{
    public partial class CalibrationSession
    {
        /// <summary>Extranet id of the SinuTest the device was calibrated with.</summary>
        public int p_sinutestId { get; set; }
    }
}
