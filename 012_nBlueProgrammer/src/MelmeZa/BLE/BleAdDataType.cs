/*
 * Bluetooth advertising data type codes, matching the Bluetooth assigned numbers, so a type byte
 * read from a packet can be cast straight to this enum.
 */
using System;

namespace MelmeZa.BLE
{
    public enum BleAdDataType : int
    {
        Flags = 0x01,
        ServiceUuids16Incomplete = 0x02,
        ServiceUuids16Complete = 0x03,
        ServiceUuids32Incomplete = 0x04,
        ServiceUuids32Complete = 0x05,
        ServiceUuids128Incomplete = 0x06,
        ServiceUuids128Complete = 0x07,
        NameShort = 0x08,
        NameComplete = 0x09,
        TxPowerLevel = 0x0A,
        ClassOfDevice = 0x0D,
        SimplePairingHashC = 0x0E,
        SimplePairingRandomizerR = 0x0F,
        SecurityManagerTKValue = 0x10,
        SercurityManagerOutOfBandFlags = 0x11,
        SlaveConnectIntervalRange = 0x12,
        ServiceSolicitationUuids16 = 0x14,
        ServiceSolicitationUuids128 = 0x15,
        ServiceData = 0x16,
        PublicTargetAddress = 0x17,
        RandomTargetAddress = 0x18,
        Appearance = 0x19,
        /// <summary>
        /// Codes with no member here, such as 0x0B, still cast to this enum but have no name.
        /// </summary>
        ManufactureSpecificData = 0xff
    }
}
