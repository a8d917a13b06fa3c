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
        Unknown = UNKNOWN,
        GARRALIA270 = 270,
        GARRALIA271_PCB = 271,
        GARRALIA272_PCB = 272,
        GARRALIA501_PCB = 501,
        GARRALIA508_PCB = 508,
        GARRALIA525_PCB = 525,
        GARRALIA526_PCB = 526,
        SAR084_PCB_RS = 84,
        SAR084_PCB_SNS = 85,
        Production = 1000,
        DISKity = 1001,
        DISKity2 = 1002,
        DISKovery = 1003,
        DISKtrion = 1004,
        DISKtrion2 = 1005,
        DISKtrionX = 1006,
        DISKtrionXCA = 1007,
    }
}
