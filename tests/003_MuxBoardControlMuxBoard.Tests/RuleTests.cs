/*
 * Checks the rules the jobs rely on: the open buttons after a port that fails to open, nibble
 * masking of the voltage, the over-current flag, ack detection, the minimum packet size, request
 * framing and a wrong slave id. Tests that change the shared port or current put it back
 * afterwards, so the board collection stays usable.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using MuxBoardControl.MuxBoard;
using MuxBoardControl.MuxBoard.Packet;
using Xunit;

namespace MuxBoardControl.Tests
{
    /// <summary>
    /// The rules and error paths the jobs rest on.
    /// </summary>
    [Collection("board")]
    public class RuleTests
    {
        private readonly BoardFixture f;

        public RuleTests(BoardFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void OpenButton_OnAPortThatCannotOpen_StaysEnabled()
        {
            // Disposed by using, so the form does not outlive the test.
            using (MainForm form = new MainForm())
            {
                ComboBox ports = Field<ComboBox>(form, "combo_SerialPorts");
                // Add returns the new index, which selects a device path that cannot be opened.
                ports.SelectedIndex = ports.Items.Add("/dev/ttyUSB39-none");
                typeof(MainForm).GetMethod("btn_Open_Click", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { null, EventArgs.Empty });
                // The failed open leaves Open enabled and Close disabled.
                Assert.True(Field<Button>(form, "btn_Open").Enabled);
                Assert.False(Field<Button>(form, "btn_Close").Enabled);
            }
        }

        [Fact]
        public void SetupVoltage_SendsOnlyTheLowNibble()
        {
            f.Comm.SetupVoltage(0x1a);
            int v = 0;
            f.Comm.ReadVoltage(ref v);
            // 0x1a & 0x0f = 0x0a: the high nibble is dropped.
            Assert.Equal(0x0a, v);
        }

        [Fact]
        public void ReadStatus_OverCurrentAboveTheLimit()
        {
            f.Comm.SetupCurrent(1234);
            MuxBoardStatusInfo status = null;
            f.Comm.ReadStatus(ref status);
            Assert.True(status.p_OverCurrent);
            // Back to 800 so that later tests see no over-current.
            f.Comm.SetupCurrent(800);
        }

        [Fact]
        public void Reply_WithValueFFFF_IsNoAck()
        {
            // Bytes 3 and 4 carry the value: 0xff 0xff counts as no ack, while 0x00 0x05 is a
            // normal reading.
            Assert.False(new MuxBoardVoltageRegReadReply(new byte[] { 0xbb, 0x81, 2, 0xff, 0xff, 0, 0 }).p_ack);
            Assert.False(new MuxBoardCurrentRegReadPacketReply(new byte[] { 0xbb, 0x82, 2, 0xff, 0xff, 0, 0 }).p_ack);
            Assert.True(new MuxBoardVoltageRegReadReply(new byte[] { 0xbb, 0x81, 2, 0x00, 0x05, 0, 0 }).p_ack);
        }

        [Fact]
        public void Packet_ShorterThanFourBytes_Throws()
        {
            // Three bytes are one short of the four-byte minimum.
            Exception e = Assert.Throws<Exception>(() => new BasePacket(new byte[] { 0xbb, 0x81, 2 }));
            Assert.Contains("too small", e.Message);
            // The length is taken from the third byte.
            Assert.Equal(2, new BasePacket(new byte[] { 0xbb, 0x81, 2, 0 }).p_length);
        }

        [Fact]
        public void Request_CarriesTheCrcOfItsBytes()
        {
            byte[] p = new MuxBoardVoltageRegWritePacket(0xbb, 5).ToByte();
            // Slave id 0xbb, two bytes, value 5, then the two trailing bytes checked here.
            Assert.Equal(new byte[] { 0xbb, 0x01, 0x01, 0x05, 0x3f, 0xaa }, p);
        }

        [Fact]
        public void OtherSlaveId_NoAnswer_Throws()
        {
            try
            {
                // Addresses slave 0x12, which the board does not answer.
                f.Comm.Open(BoardFixture.Port, 0x12);
                MuxBoardStatusInfo status = null;
                Exception e = Assert.Throws<Exception>(() => f.Comm.ReadStatus(ref status));
                Assert.Contains("mode error", e.Message);
            }
            finally
            {
                // Reopened with the default id even if the assert fails, so later tests reach the
                // board.
                f.Comm.Open(BoardFixture.Port);
            }
        }

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }
    }
}
