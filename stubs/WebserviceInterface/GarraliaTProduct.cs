namespace WebserviceInterface.Struct
{
    /// <summary>Products of the range as the Extranet numbers them (a T-Sonic reports its number to GetId).</summary>
    public enum GarraliaTProduct
    {
        TS_1ST = 1,
        TS_9 = 2,
    }
}
