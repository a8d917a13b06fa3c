namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Role of a company on the Extranet (an OEM's devices get a longer calibration validity).</summary>
    public enum ExtranetCompanyRole
    {
        Unknown = 0,
        Customer = 1,
        Dealer = 2,
        OEM = 3,
        Admin = 10,
        SDT = 11,
        CDT = 12,
        InstrumentationGroup = 13,
        DIRECT = 14,
        SUPPLIER = 15,
        RESELL = 16,
    }
}
