namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Kind of PCB registered on the Extranet.</summary>
    public enum PcbType
    {
        UNKNOWN = 0,
        SONAVU_CARD = 1,
        VIGILANT = 2,
        NULL = UNKNOWN,
        ACSIGMA = 200,
        ACSIGMA2 = 201,
        ADAPTER3SENSE = 202,
        BridgeAdapter = 203,
        CONMON = 204,
        CONMON2 = 205,
        CONMON2C = 206,
        CONMON2CExtended = 207,
        CONMON2CExtendedOldFirmware = 208,
        CONMON2HV = 209,
        CONMON2IV84Adaptor = 210,
        CONMON2L = 211,
        CONMON2LHT = 212,
        CONMON3 = 213,
        CONMON4 = 214,
        CONMONSENSE4EXTENDED = 215,
        CONMONSENSE4ExtendedOpt = 216,
        CONMONfMAX = 217,
        ContactRelay = 218,
        Microphone = 219,
        SContact = 220,
        SignalReadout = 221,
        SignalionAdaptor = 222,
        TSONIC9 = 223,
        TSonic1st = 224,
        WindsensorAdaptor = 225,
        GARRALIA_RapsodyBox = 180,
        SDTCheckerPCB = 9,
    }
}
