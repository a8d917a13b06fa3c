/*
 * Runs each main-window job through the board's communication class, in the call order the form
 * uses, and checks the board model's registers or the parsed reply. The fixture's port and board
 * persist across the tests in the collection, so each test sets the supply, current or buzzer
 * state it depends on before asserting.
 */
using MuxBoardControl.MuxBoard;
using MuxBoardControl.MuxBoard.Entity;
using Xunit;

namespace MuxBoardControl.Tests
{
    /// <summary>
    /// One test per job of the main window, through MuxBoardCommunication as the form calls it, against
    /// the Mux board stand-in.
    /// </summary>
    [Collection("board")]
    public class JobTests
    {
        /// <summary>
        /// Shared by the board collection: state left by one test reaches the next.
        /// </summary>
        private readonly BoardFixture f;

        public JobTests(BoardFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void OpenAndClose_SwitchThePortState()
        {
            f.Comm.Close();
            Assert.False(f.Comm.p_PortState);
            // Open returns 0 when the port opened.
            Assert.Equal(0, f.Comm.Open(BoardFixture.Port));
            Assert.True(f.Comm.p_PortState);
        }

        [Fact]
        public void ReadDeviceInformation_GivesTheBoardId()
        {
            f.Board.SerialId = 0x0102030405;
            MuxBoardDeviceInfo info = new MuxBoardDeviceInfo();
            f.Comm.ReadDeviceInformation(ref info);
            Assert.Equal(0x0102030405L, info.p_id);
        }

        [Fact]
        public void SetupVoltage_ThenReadVoltage_GivesTheRegister()
        {
            f.Comm.SetupVoltage(5);
            int v = 0;
            f.Comm.ReadVoltage(ref v);
            Assert.Equal(5, v);
        }

        [Fact]
        public void SetupCurrent_ThenReadCurrent_GivesTheRegister()
        {
            f.Comm.SetupCurrent(800);
            int c = 0;
            f.Comm.ReadCurrent(ref c);
            Assert.Equal(800, c);
        }

        [Fact]
        public void SetupPowerSupply_ThenReadStatus_ShowsTheRails()
        {
            // 800 stays under the over-current limit, which 1234 exceeds in RuleTests, so the
            // rails come up and no over-current flag is set.
            f.Comm.SetupCurrent(800);
            f.Comm.SetupPowerSupply(true, true);
            MuxBoardStatusInfo status = null;
            f.Comm.ReadStatus(ref status);
            Assert.True(status.p_Pos5V && status.p_Pos12V && status.p_Neg12V && status.p_Pos1V5);
            Assert.False(status.p_OverCurrent);

            // A false first argument drops the +5 V rail.
            f.Comm.SetupPowerSupply(false, true);
            f.Comm.ReadStatus(ref status);
            Assert.False(status.p_Pos5V);
        }

        [Fact]
        public void SetupMux_SelectsThePin()
        {
            f.Comm.SetupMux((int)MuxBoardCommunication.SDT270PinSelection.Vbat);
            // Vbat selects pin 5 on the board.
            Assert.Equal(5, f.Board.MuxPin);
        }

        [Fact]
        public void WriteKeyboardCode_SendsTheCode()
        {
            // OnOff reaches the board as code 0x40.
            f.Comm.WriteKeyboardCode((byte)MuxBoardCommunication.KeyboardCode.OnOff);
            Assert.Equal(0x40, f.Board.KeyboardCode);
        }

        [Fact]
        public void SetupBuzzer_SwitchesTheBuzzer()
        {
            f.Comm.SetupBuzzer(true);
            Assert.True(f.Board.Buzzer);
            f.Comm.SetupBuzzer(false);
            Assert.False(f.Board.Buzzer);
        }

        [Fact]
        public void WriteIO_ThenReadIO_GivesTheLedsAndOnSignal()
        {
            // Supply and buzzer off, so the IO byte shows only the two flags set here.
            f.Comm.SetupPowerSupply(false, false);
            f.Comm.SetupBuzzer(false);
            SDT270IOExtendWrite write = new SDT270IOExtendWrite();
            write.m_ActivateCrowbar1 = true;
            write.m_ActivateExternalPowerOn = true;
            f.Comm.WriteIO(write);
            // Crowbar 1 and external power-on together give 0x48.
            Assert.Equal(0x48, f.Board.IoData1);

            SDT270IOExtendRead read = new SDT270IOExtendRead();
            f.Comm.ReadIO(ref read);
            Assert.True(read.m_LedRed);
            Assert.False(read.m_LedGreen);
            Assert.False(read.m_LedBlue);
            Assert.True(read.m_OnSignal);
        }

        [Fact]
        public void ReadPowerSupplyDevice1_GivesTheRailVoltages()
        {
            f.Comm.SetupPowerSupply(true, true);
            f.Comm.SetupVoltage(4);
            SDT270PowerSupplyDevice1 ps = f.Comm.ReadPowerSupplyDevice1();
            // Rail values follow from the supply being on and voltage 4; they are compared to two
            // decimals.
            Assert.Equal(5.3, ps.p_pos5V3A, 2);
            Assert.Equal(1.65, ps.p_VGND1, 2);
            Assert.Equal(2.0, ps.p_AuxIn, 2);
        }
    }
}
