/*
 * Runs the SDT270 amplifier verification against the shared hosts. One test runs a single dynamic
 * amplification sweep on channel 2 and checks the generator frequency, the readings and a stored
 * row. The other runs the whole automated verification and reads its stored rows back. xUnit
 * creates a new instance per test, so the constructor resets the device stub's input RMS values
 * and balances its pot 2 at its current position before each one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using CyriRia.SDT270SocketControl.ObmeRexCommunication;
using ObmeRex.Business;
using Persistency.DAL.MySQL;
using RenlaLix.Persistency.DAL;
using RenlaLix.Persistency.DAL.MySQL;
using RenlaLix.Persistency.Model;
using SinuTestCommunication;
using Xunit;

namespace RenlaLix.Tests
{
    /// <summary>The SDT270 verification (the device under its older name) against the stand-ins.</summary>
    [Collection("hosts")]
    public class VerificationTests
    {
        private readonly Hosts h;

        public VerificationTests(Hosts hosts)
        {
            h = hosts;
            // Four input RMS values: indices 1 and 2 get the same non-zero value, indices 0 and 3
            // get none.
            h.Device.InputRms = new[] { 0f, 0.0031623f, 0.0031623f, 0f };
            // Balancing pot 2 where it already stands leaves no virtual-ground leak in the
            // readings.
            h.Device.BalancedPot2 = h.Device.Pot2;
        }

        [Fact]
        public void DynamicAmplification_SweepOfChannel2_StoredAsCalibrationData()
        {
            SinuTestCommunicationClass sinutest = new SinuTestCommunicationClass();
            // OpenPort returns 0 on success; 170 is the slave id the fixture gave the board.
            Assert.Equal(0, sinutest.OpenPort(h.Kit.ProgramPort, 170, false));
            try
            {
                float[] rms = null;
                // Channel 2, mixer frequency 38400, standard filter and input level 70; rms is
                // filled through the ref argument.
                new AmplifierVerification(sinutest, new SDT270Communication(Hosts.IP)).DynamicAmplificationTest(2, 38400, SDT270Communication.Filter.Standard, 70, ref rms);
                // The generator's frequency (mixer + 1200) and the 70 dBuV input read back at every gain.
                Assert.Equal(39600, h.SinuTest.Board.FrequencyHz, 0);
                // Each reading must lie within 0.1 of the input level of 70.
                Assert.All(rms, v => Assert.InRange(v, 69.9f, 70.1f));

                // rms[0] and rms[9] are stored as the 0 dB and 90 dB outputs of session 9002.
                PersistenceFacade.GetInstance.Set(new VerificationData { m_sessionId = 9002, m_inputChannel = 2, m_inputLevel = 70, m_output0dB = rms[0], m_output90dB = rms[9], m_timestamp = DateTime.Now });
                // Plain SQL on calibrationData checks the column the mapper wrote; the newest id
                // is taken because earlier rows of session 9002 may already exist.
                DataRow row = new MySQLDAL().GetDataTable("SELECT output90dB FROM calibrationData WHERE sessionId = 9002 ORDER BY id DESC").Rows[0];
                // Compared to three decimal places, since the float goes through the database.
                Assert.Equal(rms[9], Convert.ToSingle(row["output90dB"]), 3);
            }
            finally { sinutest.ClosePort(); }
        }

        [Fact]
        public void Verification_MeasuresBothChannels_StoredAsSessionWithItsData()
        {
            SDT270Verification v = new SDT270Verification(h.Kit.ProgramPort, Hosts.IP);
            List<string> finished = new List<string>();
            // Each finish report is recorded as its code followed directly by its message.
            v.p_DelegateThreadFinished = (msg, code) => finished.Add(code + msg);
            try { v.RunAutomatedTask(); }
            finally { v.CloseDevices(); }
            // Exactly one finish report is expected: code 206 with its message.
            Assert.Equal(new[] { "206 Verify Amplifiers done" }, finished);

            // The session's rows: what the sweep measured last (input level 100) on channels 2 and 3.
            List<VerificationData> rows = new VerificationDataMapper().GetVerificationDataOnSessionId(v.p_AmpVeriData_Standard_Band_Channel2.m_sessionId);
            // Channel 2's row must come before channel 3's, both in the session of channel 2's
            // standard band data.
            Assert.Equal(new[] { 2, 3 }, rows.Select(r => r.m_inputChannel));
            Assert.All(rows, r => Assert.Equal(100, r.m_inputLevel));
            float output90dB = v.p_AmpVeriData_Standard_Band_Channel3.m_output90dB;
            // The stored value must lie within ±0.001 of the in-memory result, since it went
            // through the database.
            Assert.InRange(rows[1].m_output90dB, output90dB - 0.001f, output90dB + 0.001f);
        }
    }
}
