/*
 * Advertising packet kinds numbered 0x02 to 0x05, plus ScanResponse at 0x06.
 */
namespace MelmeZa.BLE
{
    public enum BleAdType : int
    {
        ConnectableIndirect = 0x02,
        ConnectableDirect = 0x03,
        UnconnectableScannable = 0x04,
        Unconnectable = 0x05,

        ScanResponse = 0x06
    }
}
