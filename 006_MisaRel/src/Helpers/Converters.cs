namespace MisaRel.Helpers
{
    /// <summary>Values as the Extranet's calibration session stores them.</summary>
    public static class Converters
    {
        /// <summary>true is 1, false is 0 (the session's status codes).</summary>
        public static int toInt(bool value)
        {
            return value ? 1 : 0;
        }
    }
}
