/*
 * Device address kinds; Public is zero and so the default.
 */
namespace MelmeZa.BLE
{
    public enum BleAddrType : int
    {
        Public,

        StaticRandom,
        NonResolvablePrivate,
        ResolvablePrivate

    }
}
