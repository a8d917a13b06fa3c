/*
 * Numbers the function codes carried in each packet's function byte. Every reply code is its
 * request code plus 128; for example SinuTestSwitchPacket 2 is answered with 130.
 */
using System;

namespace SinuTestCommunication.Packet
{
    public enum Type
    {
        SinuTestAttenuationPacket = 1,
        SinuTestAttenuationPacketReply = 129,
        SinuTestSwitchPacket = 2,
        SinuTestSwitchPacketReply = 130,
        SinuTestProcessingPacket = 3,
        SinuTestProcessingPacketReply = 131,
        SinuTestPotmeterWritePacket = 4,
        SinuTestPotmeterWritePacketReply = 132,
        SinuTestPotmeterReadPacket = 5,
        SinuTestPotmeterReadPacketReply = 133,
        SinuTestDDSFrequencyWritePacket = 6,
        SinuTestDDSFrequencyWritePacketReply = 134,
        SinuTestDDSFrequencyReadPacket = 7,
        SinuTestDDSFrequencyReadPacketReply = 135,
        SinuTestSerialIDReadPacket = 8,
        SinuTestSerialIDReadPacketReply = 136,
        SinuTestAnalogOutWritePacket = 9,
        SinuTestAnalogOutWritePacketReply = 137,
        SinuTestSensorPowerReadPacket = 10,
        SinuTestSensorPowerReadPacketReply = 138,

        SinuTestFirmwareVersionReadPacket = 11,
        SinuTestFirmwareVersionReadPacketReply = 139,

        /// <summary>
        /// Shares 11 and 139 with the firmware version codes, so a received 11 cannot tell the two
        /// apart, and Enum.ToString may return either name.
        /// </summary>
        SinuTestKeithleyIdReadPacket = 11,
        SinuTestKeithleyIdReadPacketReply = 139,
        Unused = 10,

    };
}
