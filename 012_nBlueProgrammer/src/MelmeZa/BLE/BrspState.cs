namespace MelmeZa.BLE
{
    /// <summary>
    /// Zero to two mirror BrspMode; four and above are update mode or errors.
    /// </summary>
    public enum BrspState : int
    {
        CommandMode = 0,
        DataMode = 1,
        RemoteCommandMode = 2,

        FirmwareUpdateMode = 4,

        ErrorAlreadyInitialized = 5,
        ErrorModeNotSupported = 6,
        ErrorUnauthPairingRequired = 7,
        ErrorAuthPairingRequired = 8,
        ErrorServiceNotFound = 9
    }
}
