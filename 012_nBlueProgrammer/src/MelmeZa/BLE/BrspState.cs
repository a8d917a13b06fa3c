namespace MelmeZa.BLE
{
    /// <summary>
    /// Zero to two mirror BrspMode; four and above are update mode or errors.
    /// </summary>
    public enum BrspState : int
    {
        /// <summary>
        /// No answer yet to a mode request; set by the host, never sent by the module.
        /// </summary>
        None = -1,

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
