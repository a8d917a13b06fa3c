/*
 * Drives the instrument's driver and its WinForms panels against the board model and bench held by
 * the shared fixture, then checks what reached the board: attenuation, processing and switch
 * bytes, tuning words and potmeter registers. Panels are built on the fixture's open driver. They
 * are worked through named controls found by the fixture's Find and Click helpers, so each setter
 * or click runs the control's event handler straight through to the port. Threaded jobs such as
 * the stress loop and the calibrations are awaited with WaitFor polling. Board state lives on
 * between tests, so each test sets what it asserts on, and the constructor restores the slave id.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AldeRen.Packet;
using SinuTestBenchStandIn;
using SinuTestStandIn;
using Xunit;
using static AldeRen.Tests.BenchFixture;

namespace AldeRen.Tests
{
    // One collection: the driver's WinForms traffic log window and the panels are used from one
    // thread at a time (Mono's WinForms).
    [Collection("AldeRen")]
    public class AldeRenTests : IClassFixture<BenchFixture>
    {
        /// <summary>
        /// Shared by the whole class: the board model keeps whatever earlier tests wrote to it.
        /// </summary>
        private readonly BenchFixture f;

        public AldeRenTests(BenchFixture fixture)
        {
            f = fixture;
            // xUnit builds a new instance for every test, so this undoes the 0x55 that
            // Driver_BoardThatDoesNotAnswerIsAnError sets; 0xAA is 170, the device number in that
            // test's error text.
            f.Board.SlaveId = 0xAA;
        }

        private static double Hz(uint tuningWord)
        {
            // DDS relation: frequency = word × clock / 2^32, so a word of 2^31 gives half of
            // DdsClock; whole-number words step by clock / 2^32, hence the ±1 Hz ranges below.
            return tuningWord * SinuTestBoard.DdsClock / Math.Pow(2, 32);
        }

        // --- jobs ---

        [Fact]
        public void StandardPanel_SetsLevelFrequencyAndChannel()
        {
            StandardControl panel = new StandardControl(f.SinuTest);
            Find<RadioButton>(panel, "btn_70dB").Checked = true;
            Find<RadioButton>(panel, "btn_LemoRed").Checked = true;
            Find<RadioButton>(panel, "btn_1k2Hz").Checked = true;

            // The tuning word is a whole number, so the 1.2 kHz choice lands within a hertz of
            // 1200 rather than exactly on it.
            Assert.InRange(f.Board.FrequencyHz, 1199, 1201);
            // 70 dB on the filtered path: offset 100 -> attenuation 30, sent as is
            Assert.Equal(30, f.Board.Attenuation);
            Assert.Equal(0x08 | 0x40 | 0x80, f.Board.Processing);   // filter, analog B, 1k2
            Assert.Equal(0x10 | 0x01, f.Board.Switch);               // US3 (red), sinutest off
        }

        [Fact]
        public void CustomPanel_WritesAndReadsTheDdsFrequency()
        {
            CustomControl panel = new CustomControl(f.SinuTest);
            Find<NumericUpDown>(panel, "numeric_Frequency").Value = 12345;
            Click(panel, "btn_StoreDDS");
            // Checked on the stored word, which only the store button writes.
            Assert.InRange(Hz(f.Board.StoredTuningWord), 12344, 12346);

            // Inverse of Hz; the uint cast truncates, so the read-back can come out just under
            // 4000, which the range below allows.
            f.Board.TuningWord = (uint)(4000 * Math.Pow(2, 32) / SinuTestBoard.DdsClock);
            Click(panel, "btn_ReadDDS");
            Assert.InRange(Find<NumericUpDown>(panel, "numeric_Frequency").Value, 3999, 4001);
        }

        [Fact]
        public void CustomPanel_WritesAndReadsThePotmeters()
        {
            CustomControl panel = new CustomControl(f.SinuTest);
            // 100 dB level: pots 1 and 2 are live, a new value is sent as it changes
            Find<NumericUpDown>(panel, "numeric_Pot1").Value = 321;
            // Setting Value fires the box's change handler, which writes the live register at
            // once; storing is the separate step that follows.
            Assert.Equal(321, f.Board.Potmeters[1]);
            Click(panel, "btn_StorePot");
            Assert.Equal(321, f.Board.StoredPotmeters[1]);

            // Changed on the board behind the panel, so a displayed 654 can only come from the
            // read.
            f.Board.Potmeters[3] = 654;
            Click(panel, "btn_ReadPot");
            Assert.Equal(654, Find<NumericUpDown>(panel, "numeric_Pot3").Value);
        }

        [Fact]
        public void CustomPanel_ReadsTheSerialId()
        {
            f.Board.SerialId = 0x00000BADCAFEL;
            CustomControl panel = new CustomControl(f.SinuTest);
            // Emptied first so that the text checked below can only come from the read.
            Find<TextBox>(panel, "txt_SerialID").Text = "";
            Click(panel, "btn_ReadID");
            Assert.Equal(0x0BADCAFE.ToString(), Find<TextBox>(panel, "txt_SerialID").Text);
        }

        [Fact]
        public void CustomPanel_SetsTheDcAnalogOutput()
        {
            CustomControl panel = new CustomControl(f.SinuTest);
            Find<RadioButton>(panel, "btn_DCLemo3B").Checked = true;
            Find<NumericUpDown>(panel, "numeric_Vout").Value = 1234;
            Click(panel, "btn_UpdateVOut");
            Assert.Equal(1234, f.Board.AnalogOut);
            // 50 Ohm, bypass, filter, analog B, bus Lemo3, 1k2
            Assert.Equal(0x02 | 0x04 | 0x08 | 0x40 | 0x80, f.Board.Processing);
        }

        [Fact]
        public void Driver_ReadsTheSensorPower()
        {
            // the panel's button shows this in a message box
            f.Board.Device2Power = false;
            f.Board.Device3Power = true;
            // Both start opposite to the board, so the test passes only if the call overwrites
            // both ref values.
            bool lemo2 = true, lemo3 = false;
            f.SinuTest.ReadSensorPowerSupply(ref lemo2, ref lemo3);
            Assert.False(lemo2);
            Assert.True(lemo3);
        }

        [Fact]
        public void StressPanel_RunsTheStressLoop()
        {
            StressTestControl panel = new StressTestControl(f.SinuTest);
            ListBox log = Find<ListBox>(panel, "listBox_Log");
            Click(panel, "btn_Start");
            // The loop runs on its own thread; WaitFor polls for up to 10 s until six lines are
            // logged, enough to reach the line checked at index 3.
            Assert.True(WaitFor(() => log.Items.Count >= 6, 10000));
            Click(panel, "btn_Stop");

            string[] lines = log.Items.Cast<object>().Select(o => o.ToString()).ToArray();
            // The first step logs the board serial cast to int.
            Assert.Equal("0 - Read device info: " + (int)f.Board.SerialId, lines[0]);
            Assert.Equal("3 - Set signal to channel black, signal level 10", lines[3]);
            // Stop ends the worker, and this is the last line it logs.
            Assert.Equal("User stopped thread.", lines.Last());
        }

        [Fact]
        public void StressPanel_CalibratesThePotmetersAgainstTheKeithley()
        {
            StressTestControl panel = new StressTestControl(f.SinuTest);
            ComboBox keithley = Find<ComboBox>(panel, "combo_Keithley");
            // Picks the port of the fixture's meter kit; IndexOf gives -1 if that port is not
            // listed, which leaves nothing selected.
            keithley.SelectedIndex = keithley.Items.IndexOf(f.StressKeithleyKit.ProgramPort);
            ListBox log = Find<ListBox>(panel, "listBox_Log");

            Click(panel, "btn_StartCalibration");
            // The worker thread is private, so it is read by reflection to wait for its end; two
            // minutes leave room for the reading-driven search.
            Thread worker = (Thread)typeof(StressTestControl).GetField("m_SyncThread", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(panel);
            Assert.True(WaitFor(() => !worker.IsAlive, 120000));
            // A fault inside the worker only shows up as a log line, so the log is where it would
            // appear.
            Assert.DoesNotContain(log.Items.Cast<object>(), o => o.ToString().StartsWith("Thread exception"));
            // Copies the tuned pots into the board's stored registers, which are read back below.
            Click(panel, "btn_StorePots");

            // 100 dBµV path with pots 1/2 and 70 dBµV (bypass) path with pots 3/4 each just above the target
            int[] pots = f.Board.StoredPotmeters;
            // A fresh board model with only the stored pots applied, so OutputVolts gives what the
            // bench would measure from them alone.
            SinuTestBoard check = new SinuTestBoard();
            Array.Copy(pots, check.Potmeters, pots.Length);
            // 100 dBµV is 10^5 µV = 0.1 V; the search stops just above the target, so the range is
            // one-sided.
            Assert.InRange(SinuTestBench.OutputVolts(check), 0.1, 0.1005);
            // 0x04 is the bypass bit, which selects the 70 dBµV path set by pots 3 and 4.
            check.Processing = 0x04;
            // 70 dBµV is 10^3.5 µV, about 0.0031623 V.
            Assert.InRange(SinuTestBench.OutputVolts(check), 0.0031622, 0.00318);
        }

        [Fact]
        public void CalibrationPanel_Calibrates100dBuVPotmetersAgainstTheKeithley()
        {
            CalibrationControl panel = new CalibrationControl(f.SinuTest);
            ComboBox keithley = Find<ComboBox>(panel, "cmbKeithley");
            keithley.SelectedIndex = keithley.Items.IndexOf(f.KeithleyKit.ProgramPort);
            ListBox log = Find<ListBox>(panel, "LogBox");
            // -1 marks the stored pots as untouched, so the wait below can see when calibration
            // has stored pot 1.
            f.Board.StoredPotmeters[1] = f.Board.StoredPotmeters[2] = -1;

            Click(panel, "btnCalibrate100");
            // Asserted right after the click, before any waiting: the click itself shows the id of
            // the bench's first meter.
            Assert.Equal(f.Bench.Meters[0].Serial, Find<Label>(panel, "lblKeithleyId").Text);
            // the meter's readings drive the search: tune pot 2, then fine-tune pot 1, both stored
            Assert.True(WaitFor(() => f.Board.StoredPotmeters[1] != -1, 150000));
            Assert.Contains("Pot1: Calibrated", log.Items.Cast<object>().Select(o => o.ToString()));

            SinuTestBoard check = new SinuTestBoard();
            check.Potmeters[1] = f.Board.StoredPotmeters[1];
            check.Potmeters[2] = f.Board.StoredPotmeters[2];
            // Within 1 % of 0.1 V, the 100 dBµV target.
            Assert.InRange(SinuTestBench.OutputVolts(check), 0.099, 0.101);
            // The panel shows the stored value, not a separate copy.
            Assert.Equal(f.Board.StoredPotmeters[1].ToString(), Find<Label>(panel, "lblPot1ValueAfter").Text);
        }

        [Fact]
        public void CustomPanel_OpensTheThreeLinks()
        {
            // Opened below reads back the targets recorded since this start.
            string record = XdgOpen.Tests.OpenerRecord.Start();

            CustomControl panel = new CustomControl(f.SinuTest);
            Click(panel, "lnkExtranetSinutests");
            Click(panel, "lnkSinutestLogXls");
            Click(panel, "lnkProcedure");

            string[] opened = XdgOpen.Tests.OpenerRecord.Opened(record, 3);
            Assert.Contains("http://extranet.example/sinutests", opened);
            Assert.Contains(@"\\fileserver.example\Company\Technique\LOG\Sinutest\Sinutest Calibrations.xlsx", opened);
            // Only the file name is pinned; the folder in front of it is not checked.
            Assert.Contains(opened, line => line.EndsWith(@"\Sinutest Calibration Procedure (for last version cf Jane Doe).docx"));
        }

        // --- rules and error paths ---

        [Fact]
        public void Signal_LevelMapsToAttenuationAndGainBits()
        {
            // below 50: unfiltered (bypass) path, offset 70; 30 -> 40, 32..63 get bit 0x80
            f.SinuTest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 30);
            // Level 30 is below 50: 70 - 30 = 40, which lies in 32..63, so 0x80 is added, giving
            // 168.
            Assert.Equal(40 + 128, f.Board.Attenuation);
            // The 0x0C mask keeps the bypass (0x04) and filter (0x08) bits; only bypass is set.
            Assert.Equal(0x04, f.Board.Processing & 0x0C);
            // 0 -> 70: 64 and up drop 64 and set the three gain bits
            f.SinuTest.SetupSDT270Signal(SinuTestCommunication.Channel.Black, 0);
            // 70 - 64 = 6, plus 0xE0 for the three gain bits, gives 0xE6.
            Assert.Equal(0xE6, f.Board.Attenuation);
        }

        [Fact]
        public void CustomPanel_CustomAttenuationIsABitmask()
        {
            CustomControl panel = new CustomControl(f.SinuTest);
            // Each box is one bit: 1 dB = 0x01, 4 dB = 0x04 and 32a dB = 0x20, so together they
            // make 0x25.
            foreach (string box in new[] { "chk_1dB", "chk_4dB", "chk_32adB" })
                Find<CheckBox>(panel, box).Checked = true;
            Click(panel, "btn_Update");
            Assert.Equal(0x25, f.Board.Attenuation);
        }

        [Fact]
        public void CalibrationRange_NarrowsTowardsTheReference()
        {
            // the voltage falls as the position rises; the reference lies between the two readings
            // at Check (511), nearer the one with the fine pot at its top, so the low bound moves up
            SinuTestCalibrator.CalibrationRange range = new SinuTestCalibrator.CalibrationRange(0, 1023, 0.1);
            range.LowValue = 0.3;
            range.HighValue = 0.02;
            Assert.Equal(511, range.Check);
            // 0.1 lies between 0.2 and 0.09 and nearer 0.09, so Low moves up to 511 and Check
            // becomes (511 + 1023) / 2 = 767.
            range.CheckLowValue = 0.2;
            range.CheckHighValue = 0.09;
            Assert.Equal(511, range.Low);
            Assert.Equal(1023, range.High);
            Assert.Equal(767, range.Check);
            Assert.Equal(SinuTestCalibrator.CalibrationRange.CalibrationState.CheckLow, range.State);
        }

        [Fact]
        public void Keithley_IdWithoutFourFieldsIsAnError()
        {
            // Meter 2 now answers its id with only two comma-separated fields.
            f.Bench.Meters[2].Serial = "1234567,8";
            Keithley.KeithleyControl keithley = new Keithley.KeithleyControl();
            keithley.Connect(f.SpareKeithleyKit.ProgramPort, 9600);
            try
            {
                int id = 0;
                Exception ex = Assert.Throws<Exception>(() => keithley.ReadId(ref id));
                Assert.Equal("Error reading Keithley ID", ex.Message);
                // the failed read leaves the readings coming
                bool delivered = false;
                // The handler is attached before the request, so the reply cannot arrive
                // unobserved.
                keithley.ReadCompleted += (sender, e) => delivered = true;
                keithley.ReadValue();
                Assert.True(WaitFor(() => delivered, 5000));
            }
            finally
            {
                // Frees the spare kit's port for the other tests.
                keithley.Disconnect();
            }
        }

        [Fact]
        public void CalibrationPanel_AsksForTheKeithleyPortBeforeReadingIds()
        {
            CalibrationControl panel = new CalibrationControl(f.SinuTest);
            Click(panel, "btnReadIDs");
            // Nothing is selected, so the click stops at this message.
            Assert.Equal("Select the Keithley port first", Find<ListBox>(panel, "LogBox").Items[0].ToString());
            Assert.Equal(-1, Find<ComboBox>(panel, "cmbKeithley").SelectedIndex);
        }

        [Fact]
        public void CalibrationPanel_VerificationWithoutTheSdt270OnlySaysSo()
        {
            CalibrationControl panel = new CalibrationControl(f.SinuTest);
            Click(panel, "btnVerify");
            Assert.Equal("SDT270 not used, verification not available", Find<ListBox>(panel, "LogBox").Items[0].ToString());
            // The level labels keep their placeholder.
            Assert.Equal("-", Find<Label>(panel, "lbl0dB").Text);
        }

        [Fact]
        public void StressPanel_CalibrationDoesNotStartWhileTheStressLoopRuns()
        {
            StressTestControl panel = new StressTestControl(f.SinuTest);
            ListBox log = Find<ListBox>(panel, "listBox_Log");
            Click(panel, "btn_Start");
            // Waits until the loop is under way before asking for calibration.
            Assert.True(WaitFor(() => log.Items.Count >= 2, 10000));
            Click(panel, "btn_StartCalibration");
            Assert.True(WaitFor(() => log.Items.Count >= 8, 10000));
            Click(panel, "btn_Stop");

            // No device-info line from the calibration start appears, so calibration did not begin
            // while the loop ran.
            Assert.DoesNotContain(log.Items.Cast<object>(), o => o.ToString().StartsWith("Device info"));
        }

        [Fact]
        public void Driver_BoardThatDoesNotAnswerIsAnError()
        {
            // The board now answers only 0x55, while the driver still addresses 0xAA (170).
            f.Board.SlaveId = 0x55;
            int value = 0;
            Exception ex = Assert.Throws<Exception>(() => f.SinuTest.ReadPotmeter(1, ref value));
            Assert.StartsWith("Error: mode error, trying to read potmeter on device 170", ex.Message);
        }

        [Fact]
        public void StandardPanel_WithoutPortSendsNothing()
        {
            SinuTestCommunication closed = new SinuTestCommunication();
            // -1: the port cannot be opened, so this driver stays closed.
            Assert.Equal(-1, closed.OpenPort("/dev/ttyUSB19", 0xAA, false));
            // The board's request counter; an unchanged count afterwards means nothing was sent.
            int requests = f.Board.Requests;
            StandardControl panel = new StandardControl(closed);
            Find<RadioButton>(panel, "btn_50dB").Checked = true;
            Assert.False(Find<GroupBox>(panel, "groupBox1").Enabled);
            Assert.Equal(requests, f.Board.Requests);
        }

        [Fact]
        public void StandardPanel_CustomFrequencyThatIsNoNumberIsNotSent()
        {
            StandardControl panel = new StandardControl(f.SinuTest);
            uint before = f.Board.TuningWord;
            // Not a number, so no tuning word is derived from it and the board keeps the previous
            // one.
            Find<TextBox>(panel, "txtCustomFrequency").Text = "12k";
            Find<RadioButton>(panel, "btn_customFrequency").Checked = true;
            Assert.Equal(before, f.Board.TuningWord);
        }
    }
}
