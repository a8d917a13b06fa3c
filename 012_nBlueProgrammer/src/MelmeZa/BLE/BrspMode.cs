/*
 * Each value equals the BrspState member of the same name, so casts between them keep meaning.
 */
namespace MelmeZa.BLE
{
    public enum BrspMode : int
    {
        CommandMode = 0,
        DataMode = 1,
        RemoteCommandMode = 2
    }
}
