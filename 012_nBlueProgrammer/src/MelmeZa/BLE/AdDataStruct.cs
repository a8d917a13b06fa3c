/*
 * Holds one advertising data element: type, raw bytes and text.
 */
using System;

namespace MelmeZa.BLE
{
    public struct AdDataStruct
    {
        public BleAdDataType Type;
        public byte[] Data;
        public string DataString;
    }
}
