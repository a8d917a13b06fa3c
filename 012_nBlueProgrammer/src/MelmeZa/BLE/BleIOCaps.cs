/*
 * Pairing input and output capabilities, matching the Bluetooth Security Manager codes 0 to 4.
 */
namespace MelmeZa.BLE
{
    public enum BleIOCaps : int
    {
        DisplayOnly = 0,
        DisplayYesNoButtons = 1,
        NumericKeyboardOnly = 2,
        NoInputOutput = 3,
        DisplayKeyboard = 4
    }
}
