namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Kind of PCB registered on the Extranet.</summary>
    public enum PcbType
    {
        UNKNOWN = 0,
        SONAVU_CARD = 1,
        VIGILANT = 2,
        GARRALIA_RapsodyBox = 180,
        SDTCheckerPCB = 9,
        SDT340 = 340,
    }
}
