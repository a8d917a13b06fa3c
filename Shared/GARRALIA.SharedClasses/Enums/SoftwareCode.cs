namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Code of a software known to the Extranet (update requests).</summary>
    public enum SoftwareCode
    {
        UNKNOWN = 0,
        USB_FIRMWARE = 1,
        SDTSonaVuApp = 2,
        TOOLMANAGEMENT = 101,
        PC_Extranet_One = 102,
        SDT270 = 3,
        SelbeNorApp = 9,
        S09_1920 = 1920,
        Linux = 4,
        SDT270COMM = 270,
        SDT340 = 340,
    }
}
