/*
 * Holds the State and Trigger enums.
 */
namespace MelmeZa.BLE
{
    public enum State : int
    {
        Idle = 0,

        Advertising = 1,

        Discovering = 2,

        Connecting = 3,
        Connected = 4,

        Testing = 5,
        Error = 6,

        /// <summary>
        /// These numbers differ from BrspState and BrspMode, where the same modes are 0, 1, 2 and
        /// 4, so a plain cast between them gives the wrong member.
        /// </summary>
        CommandMode = 7,
        DataMode = 8,
        RemoteCommandMode = 9,
        FirmwareUpdateMode = 10
    }

    public enum Trigger : int
    {
        Idle = 0,
        IdleUARTData = 1,
        CBConnection = 2
    }
}
