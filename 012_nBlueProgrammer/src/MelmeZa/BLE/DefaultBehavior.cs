/*
 * Behavior choices numbered 0 to 5; each Connecting value names a target mode.
 */
namespace MelmeZa.BLE
{
    public enum DefaultBehavior : int
    {
        Idle = 0,
        Advertising = 1,
        Discovering = 2,
        ConnectingCommandMode = 3,
        ConnectingDataMode = 4,
        ConnectingRemoteCommandMode = 5
    }
}
