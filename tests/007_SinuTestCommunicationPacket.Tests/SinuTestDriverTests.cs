/*
 * Checks the SinuTest serial driver against an in-process board server over a serial kit pair.
 * Each driver command is checked by reading the board's register state afterwards, and each read
 * is checked by presetting that state first. BoardFixture opens one kit, board server and driver
 * for all tests in SinuTestDriverTests. The test constructor resets the slave id and the
 * Function11 mode, because single tests change them. SinuTestRuleTests checks the driver and
 * packet classes without a board: a port that fails to open, short or mismatched replies, and the
 * byte layout of a switch frame with its CRC.
 */
using System;
using SinuTestCommunication;
using SinuTestCommunication.Packet;
using SinuTestStandIn;
using Xunit;
using static SinuTestCommunication.SinuTestCommunicationClass;

namespace SinuTestCommunicationPacket.Tests
{
    /// <summary>
    /// A serial kit pair (/dev/ttyUSB71 &lt;-&gt; /tmp/vport71), the stand-in board on its device end and
    /// the driver on the program's end, shared by the tests of the class.
    /// </summary>
    public class BoardFixture : IDisposable
    {
        public SerialKit Kit;
        public SinuTestServer Server;
        public SinuTestCommunicationClass Driver;
        public SinuTestBoard Board { get { return Server.Board; } }

        public BoardFixture()
        {
            // Kit number 71 selects the pair of ports, one end for the board server and one for
            // the driver.
            Kit = new SerialKit(71);
            Server = new SinuTestServer(Kit.DevicePort).Start();
            Driver = new SinuTestCommunicationClass();
            // The driver answers only to slave 0xAA, the same id the tests give the board; any
            // nonzero OpenPort result stops the fixture.
            if (Driver.OpenPort(Kit.ProgramPort, 0xAA, false) != 0)
                throw new Exception("could not open " + Kit.ProgramPort);
        }

        /// <summary>
        /// Disposes in reverse order of creation: the driver's port first, then the server, then
        /// the kit.
        /// </summary>
        public void Dispose()
        {
            Driver.ClosePort();
            Server.Dispose();
            Kit.Dispose();
        }
    }

    // One collection: each driver makes its WinForms traffic log window, which Mono's WinForms does
    // not take from two threads at once.
    [Collection("SinuTest driver")]
    public class SinuTestDriverTests : IClassFixture<BoardFixture>
    {
        private readonly BoardFixture f;

        public SinuTestDriverTests(BoardFixture fixture)
        {
            f = fixture;
            // Runs before every test, restoring the slave id and mode that NoAnswer_TimeoutThrows
            // and KeithleyIdRead_OnEarlierBoard change on the shared board.
            f.Board.SlaveId = 0xAA;
            f.Board.Function11Mode = SinuTestBoard.Function11.FirmwareVersion;
        }

        [Fact]
        public void Attenuation_SignalZeroSetsAllGainStages()
        {
            // signal 0 < 50: offset 70, attenuation 70 -> 70 - 64 = 6 with gain bits 0xE0
            f.Driver.SetupGARRALIA270Signal(Channel.Channel2, 0);
            Assert.Equal(0xE6, f.Board.Attenuation);
        }

        [Fact]
        public void Switch_SetupSinuTestChannel3SwitchesUS3On()
        {
            f.Driver.SetupSinuTest(3, false);
            Assert.Equal(0x10, f.Board.Switch);        // US3 is bit 4, sinuTestOff cleared
            Assert.Equal(0, f.Board.Attenuation);
        }

        [Fact]
        public void Processing_SignalRoutesRedThroughFilter()
        {
            // signal 80: filter path, attenuation 100 - 80 = 20; Red: Lemo3 bus, US3 output, test signal off
            f.Driver.SetupSDT270Signal(Channel.Red, 80);
            Assert.Equal(0xC8, f.Board.Processing);    // filter | analogB | 1k2
            Assert.Equal(0x11, f.Board.Switch);
            Assert.Equal(20, f.Board.Attenuation);
        }

        [Fact]
        public void PotmeterWrite_StoresValue()
        {
            // With the first argument true, the value lands both in the live potmeter and in the
            // stored copy.
            f.Driver.UpdatePotmeter(true, 2, 700);
            Assert.Equal(700, f.Board.Potmeters[2]);
            Assert.Equal(700, f.Board.StoredPotmeters[2]);
        }

        [Fact]
        public void PotmeterRead_ReturnsBoardValue()
        {
            f.Board.Potmeters[3] = 513;
            int value = 0;
            f.Driver.ReadPotmeter(3, ref value);
            Assert.Equal(513, value);
        }

        [Fact]
        public void DDSFrequencyWrite_SendsTuningWord()
        {
            f.Driver.UpdateFrequency(true, 40000);
            // The expected tuning word is 40000 / (16.384E6 / 2^32) = 40000 × 262.144 = 10485760.
            Assert.Equal((uint)(40000 / (16.384E6 / Math.Pow(2, 32))), f.Board.TuningWord);
            Assert.Equal(f.Board.TuningWord, f.Board.StoredTuningWord);
        }

        [Fact]
        public void DDSFrequencyRead_ConvertsTuningWordToHertz()
        {
            f.Board.TuningWord = 262144;
            int frequency = 0;
            f.Driver.ReadFrequency(ref frequency);
            // The reverse of the write conversion: 262144 / 262.144 = 1000 Hz.
            Assert.Equal(1000, frequency);
        }

        [Fact]
        public void SerialIDRead_FillsDeviceInfo()
        {
            f.Board.SerialId = 0x0000A1B2C3D4E5;
            SinuTestDeviceInfo info = new SinuTestDeviceInfo();
            // The value preset on the board arrives in p_id unchanged.
            f.Driver.ReadDeviceInformation(ref info, true);
            Assert.Equal(0x0000A1B2C3D4E5, info.p_id);
        }

        [Fact]
        public void AnalogOutWrite_SetsLevelOnLemo2B()
        {
            f.Driver.UpdateDCOutSignal(1500f, DCOutChannel.Lemo2B);
            Assert.Equal(1500, f.Board.AnalogOut);
            Assert.Equal(0xEC, f.Board.Processing);    // bypass | filter | Lemo2 | analogB | 1k2
        }

        [Fact]
        public void SensorPowerRead_ReportsLemo3Only()
        {
            f.Board.Device2Power = false;
            f.Board.Device3Power = true;
            // Both refs start opposite to the board's values, so the asserts show that the driver
            // wrote each one.
            bool lemo2 = true, lemo3 = false;
            f.Driver.ReadSensorPowerSupply(ref lemo2, ref lemo3);
            Assert.False(lemo2);
            Assert.True(lemo3);
        }

        [Fact]
        public void FirmwareVersionRead_ReturnsVersion()
        {
            f.Board.FirmwareVersion = 0x0310;
            // The board answers function 11 with the firmware version, the mode restored by the
            // constructor.
            Assert.Equal(0x0310, f.Driver.ReadFirmwareVersion());
        }

        [Fact]
        public void KeithleyIdRead_OnEarlierBoard()
        {
            // Switches the shared board to answer function 11 with the other identifier; the next
            // test's constructor switches it back.
            f.Board.Function11Mode = SinuTestBoard.Function11.KeithleyId;
            f.Board.KeithleyId = 1234567;
            Assert.Equal(1234567, f.Driver.ReadKeithleyId());
        }

        [Fact]
        public void NoAnswer_TimeoutThrows()
        {
            f.Board.SlaveId = 0x55;     // another slave: the board keeps silent
            int value = 0;
            // The timeout exception's message names the command that failed.
            Exception ex = Assert.Throws<Exception>(() => f.Driver.ReadPotmeter(1, ref value));
            Assert.Contains("read potmeter", ex.Message);
        }

        [Fact]
        public void DCOutOff_SelectsNoLemoBus()
        {
            f.Driver.UpdateDCOutSignal(DCOutChannel.DC_OUT_CHANNEL_OFF);
            Assert.Equal(0x84, f.Board.Processing);    // bypass | 1k2 only
        }
    }

    [Collection("SinuTest driver")]
    public class SinuTestRuleTests
    {
        [Fact]
        public void NoPort_OpenFailsAndCommandThrows()
        {
            SinuTestCommunicationClass driver = new SinuTestCommunicationClass();
            // No kit provides this port, so OpenPort returns -1 and the port stays closed.
            Assert.Equal(-1, driver.OpenPort("/dev/ttyUSB79", 0xAA, false));
            Assert.False(driver.PortState);
            // With the port closed, any command throws.
            Assert.ThrowsAny<Exception>(() => driver.ReadFirmwareVersion());
        }

        [Fact]
        public void ReplyTooShort_Throws()
        {
            // Six bytes are fewer than a serial ID reply needs, so the constructor throws rather
            // than parse it.
            Exception ex = Assert.Throws<Exception>(() => new SinuTestSerialIDReadReply(new byte[6]));
            Assert.Contains("too small", ex.Message);
        }

        [Fact]
        public void ReplyOfOtherFunction_IsNoAck()
        {
            // a potmeter read reply (0x85, length 2) offered to the DDS read parser
            byte[] data = { 0xAA, 0x85, 0x02, 0x01, 0x02, 0x00, 0x00, 0x00, 0x00 };
            // The reply's function byte is 0x85, not the one the DDS read parser expects, so it
            // yields no acknowledge even though the frame is well formed.
            Assert.False(new SinuTestDDSFrequencyReadReply(data).p_ack);
        }

        [Fact]
        public void SwitchPacket_FrameWithCrc()
        {
            SinuTestSwitchInfo info = new SinuTestSwitchInfo { p_outputUS3 = true, p_outputLemo17 = true };
            byte[] frame = new SinuTestSwitchPacket(0xAA, info).ToByte();
            // The CRC covers the first four bytes: slave id, function, length and the one data
            // byte.
            ushort crc = GARRALIA.Crc16.Crc16CITT(frame, 4);
            // The CRC follows the data, high byte first.
            Assert.Equal(new byte[] { 0xAA, 0x02, 0x01, 0x10, (byte)(crc >> 8), (byte)crc }, frame);
        }
    }
}
