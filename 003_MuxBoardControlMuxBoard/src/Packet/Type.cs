/*
 * Lists the function codes carried in byte 1 of the packets, with each request paired with its
 * reply code.
 */
namespace MuxBoardControl.MuxBoard.Packet
{
    /* Enum Type */

    public enum Type
    {
        /// <summary>
        /// Each reply code is its request code plus 0x80; for example, status read 0x3 is answered
        /// with 0x83.
        /// </summary>
        MuxBoardVoltageRegWritePacket = 0x1,
        MuxBoardVoltageRegWritePacketReply = 0x81,
        MuxBoardCurrentRegWritePacket = 0x2,
        MuxBoardCurrentRegWritePacketReply = 0x82,
        MuxBoardStatusReadPacket = 0x3,
        MuxBoardStatusReadPacketReply = 0x83,
        MuxBoardPowerSupplyRegWritePacket = 0x4,
        MuxBoardPowerSupplyRegWritePacketReply = 0x84,
        MuxBoardAnalogSwitchWritePacket = 0x5,
        MuxBoardAnalogSwitchWritePacketReply = 0x85,
        MuxBoardKeyboardWritePacket = 0x6,
        MuxBoardKeyboardWritePacketReply = 0x86,
        MuxBoardBuzzerWritePacket = 0x7,
        MuxBoardBuzzerWritePacketReply = 0x87,
        /// <summary>
        /// Serial-ID read is code 0, so its reply is 0x80.
        /// </summary>
        MuxBoardSerialIDReadPacket = 0,
        MuxBoardSerialIDReadPacketReply = 0x80,
        MuxBoardUSBSwitchPacket = 0x8,
        MuxBoardUSBSwitchPacketReply = 0x88,
        MuxBoardVoltageThresholdPacket = 0x9,
        MuxBoardVoltageThresholdPacketReply = 0x89,
        MuxBoardPowerSuppyADCReadPacket = 0xa,
        MuxBoardPowerSuppyADCReadPacketReply = 0x8a,
        MuxBoardPowerSuppyStatusReadPacket = 0xb,
        MuxBoardPowerSuppyStatusReadPacketReply = 0x8b,
        MuxBoardExtendIOWritePacket = 0xc,
        MuxBoardExtendIOWritePacketReply = 0x8c,
        MuxBoardExtendIOReadPacket = 0xd,
        MuxBoardExtendIOReadPacketReply = 0x8d,
        /// <summary>
        /// Unused carries 0xa, the same value as MuxBoardPowerSuppyADCReadPacket, so a byte of 0x0a
        /// compares equal to both names.
        /// </summary>
        Unused = 0xa,
    }

    /* Enum Type */
}
