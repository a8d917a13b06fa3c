/*
 * Holds one scan result: address and address type, name, signal strength, capability flags, and
 * separate lists of advertising and scan-response elements.
 */
using System;

namespace MelmeZa.BLE
{
    public struct DiscoveredDevice
    {
        public bool BrspSupported;

        public bool Connectable;
        public bool Scannable;

        public BleAddrType AddrType;

        public Int16 Rssi;

        public string Addr;
        public string Name;

        public AdDataStruct[] AdData;
        public AdDataStruct[] ScanData;
    }
}
