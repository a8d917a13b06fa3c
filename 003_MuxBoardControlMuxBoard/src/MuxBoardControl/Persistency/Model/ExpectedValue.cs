namespace MuxBoardControl.Persistency.Model
{
    /// <summary>
    /// One stored expected value: its code (e.g. "PowSup.3V3"), the value and a description.
    /// </summary>
    public class ExpectedValue
    {
        public string p_valueCode { get; set; }
        public double p_expectedValue { get; set; }
        public string p_description { get; set; }
    }
}
