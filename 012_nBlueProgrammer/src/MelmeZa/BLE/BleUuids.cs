/*
 * Holds the Brsp service identifier as 32 hex digits, no dashes.
 */
namespace MelmeZa.BLE
{
    static class BleUuids
    {
        public const string Brsp = "796022A0BEAFC0BDDE487962F1842BDA";
    }
}
