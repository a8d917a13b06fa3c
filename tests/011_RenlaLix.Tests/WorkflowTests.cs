/*
 * Exercises the calibration workflow of the ObmeRex class, aliased Calibration, against the shared
 * hosts. The tests cover board and device connection, automatic and manual virtual ground, a full
 * automated amplifier run, firmware control over SSH, sensor checks and validation. Connect opens
 * the devices first, then sets up the SinuTest and GARRALIA270 connections in that order. Wait and
 * WaitStatus turn the class's finish and status delegates into blocking calls with a two-minute
 * limit. The constructor resets the board's function 11 mode and the device inputs and balance
 * before every test, and tests close their connections in finally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GARRALIA.SharedClasses;
using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;
using GARRALIA.SharedClasses.Enums;
using ObmeRex.Business;
using Persistency.DAL.MySQL;
using RenlaLix.Persistency.DAL;
using RenlaLix.Persistency.Model;
using SinuTestStandIn;
using WebserviceInterface;
using Xunit;
using Calibration = ObmeRex.Business.ObmeRex;

namespace RenlaLix.Tests
{
    /// <summary>
    /// The calibration workflow's jobs through ObmeRex.Business.ObmeRex as 006's form joins them,
    /// against the stand-ins; results stored in and read back from the MariaDB.
    /// </summary>
    [Collection("hosts")]
    public class WorkflowTests
    {
        private readonly Hosts h;

        public WorkflowTests(Hosts hosts)
        {
            h = hosts;
            h.SinuTest.Board.Function11Mode = SinuTestBoard.Function11.FirmwareVersion;
            // 70 dBuV (the generator's level) on the internal, black and red inputs.
            h.Device.InputRms = new[] { 0f, 0.0031623f, 0.0031623f, 0f };
            h.Device.BalancedPot2 = 600;
        }

        private Calibration Connect()
        {
            // PCB id 0 and Extranet credentials; the SinuTest side uses the kit's program port.
            Calibration c = new Calibration(h.Kit.ProgramPort, "192.168.200.1", new GARRALIADeviceInfo { p_PcbId = 0 });
            c.p_ExtranetUsername = "operator";
            c.p_ExtranetPassword = "operator123";
            c.p_AppName = "ObmeRex";
            // The devices are opened first because both setup calls work on them.
            c.OpenDevices();
            c.SetupSinuTestConnection();
            c.SetupGARRALIA270Connection();
            return c;
        }

        private static string Wait(Calibration c, Action start)
        {
            string result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Replaces any earlier finish delegate; the result is stored before done is set, so it
            // is ready when WaitOne returns.
            c.p_DelegateThreadFinished = (msg, code) => { result = code + " " + msg; done.Set(); };
            start();
            // 120000 ms is two minutes; after that the test fails with "no finish report".
            Assert.True(done.WaitOne(120000), "no finish report");
            return result;
        }

        /// <summary>Waits for the status report that starts with the text.</summary>
        private static VirtualGroundStatus WaitStatus(Calibration c, string text, Action start)
        {
            VirtualGroundStatus result = null;
            ManualResetEvent done = new ManualResetEvent(false);
            // Status objects of other types, and reports whose message starts differently, are
            // ignored.
            c.p_DelegateUpdateStatus = o => { VirtualGroundStatus s = o as VirtualGroundStatus; if (s != null && s.msg.StartsWith(text)) { result = s; done.Set(); } };
            start();
            Assert.True(done.WaitOne(120000), "no report " + text);
            return result;
        }

        [Fact]
        public void ConnectDevices_SessionOfSinuTestAndDeviceStoredInDatabase()
        {
            Calibration c = Connect();
            try
            {
                // The board's serial id, looked up on the Extranet: its id, number and calibration.
                Assert.Equal(12, c.p_SinutestDeviceInfo.DeviceId);
                Assert.Equal(1200, c.p_SinutestDeviceInfo.DeviceNo);
                Assert.Equal(7, c.p_SinutestDeviceInfo.CalibratedWith);

                DateTime at = new DateTime(2026, 4, 5, 16, 17, 18);
                // p_PcbId is nullable; a missing id is stored as 0.
                PersistenceFacade.GetInstance.Set(new VerificationSession { p_sinutestId = c.p_SinutestDeviceInfo.DeviceId, p_pcbId = (int)(c.p_GARRALIA270DevInfo.p_PcbId ?? 0), p_timestamp = at, p_active = true });
                VerificationSession back = (VerificationSession)PersistenceFacade.GetInstance.Get(new VerificationSession { p_timestamp = at }, VerificationSession.ClassName).Single();
                Assert.Equal(12, back.p_sinutestId);
            }
            finally { c.CloseDevices(); }
        }

        [Fact]
        public void ReadKeithleyId_ReturnsTheBoardsMultimeterId()
        {
            // The board must answer function 11 with the multimeter id instead of the firmware
            // version; the constructor restores the mode for the next test.
            h.SinuTest.Board.Function11Mode = SinuTestBoard.Function11.KeithleyId;
            Calibration c = new Calibration(h.Kit.ProgramPort, null, new GARRALIADeviceInfo { p_PcbId = 1 });
            c.OpenDevices();
            // Only the SinuTest connection was opened, so only it is closed.
            try { Assert.Equal(4045678, c.ReadKeithleyId()); }
            finally { c.CloseSinuTestConnection(); }
        }

        [Fact]
        public void AutomaticVirtualGround_FindsBalancedPot2_StoredInDevice()
        {
            // The device now balances at 737; the search result is accepted within two steps of
            // it, 735 to 739.
            h.Device.BalancedPot2 = 737;
            Calibration c = Connect();
            try
            {
                VirtualGroundStatus result = WaitStatus(c, "Recommended VGND", () => c.StartAutomaticVGNDCalibration(1));
                Assert.InRange(result.pot2, 735, 739);
                // The search is stopped before comparing, so the compensation holds the final
                // recommended pot 2.
                c.StopAutomaticVGNDCalibration();
                Assert.Equal(result.pot2, c.p_VGndCompensation.pot2);
                Assert.True(c.p_VGndCompensation.valuedB < VirtualGroundCalibration.MAXVGND);

                c.StoreVirtualGroundCompensationInformation(c.p_VGndCompensation.pot1, c.p_VGndCompensation.pot2);
                int pot1 = -1, pot2 = -1;
                // Both values start at -1, so a load that left them unchanged would fail the
                // comparison.
                c.LoadVirtualGroundCompensationInformation(ref pot1, ref pot2);
                Assert.Equal(c.p_VGndCompensation.pot2, pot2);
            }
            finally { c.CloseDevices(); }
        }

        [Fact]
        public void ManualVirtualGround_PotSetupAndRmsReadout()
        {
            Calibration c = Connect();
            List<float> readouts = new List<float>();
            // Status reports arrive from a worker thread, so each add is locked.
            c.p_DelegateUpdateStatus = o => { VirtualGroundStatus s = o as VirtualGroundStatus; if (s != null) lock (readouts) readouts.Add(s.valuedB); };
            try
            {
                c.PotmeterSetup(0, 700);
                c.StartManualVGNDCalibration();
                // 1.5 s of manual calibration lets several readings arrive before the stop.
                Thread.Sleep(1500);
                c.StopManualVGNDCalibration();
                Assert.Equal(700, h.Device.Pot2);
                // |700 - 600| uV leak at 0 dB: 40 dBuV.
                Assert.Contains(readouts, v => Math.Abs(v - 40f) < 0.5f);
            }
            finally { c.CloseDevices(); }
        }

        [Fact]
        public void AutomatedRun_CalibratesAmplifiers_StoresOnExtranetDeviceAndDatabase()
        {
            // The device as the stand-in starts, fresh from production (no PCB id). As 006's bench
            // before it calibrates: the PCB saved on the Extranet, then written into the device; the
            // run is handed the PCB id looked up on the Extranet.
            h.Device.StoreFactoryDeviceInfo();
            // A separate device client on the stub address reads and writes the device info
            // outside the calibration object.
            GARRALIA270Communication device = new GARRALIA270Communication(Hosts.IP);
            GARRALIADeviceInfo pcb = null;
            device.ReadDeviceInfo(ref pcb);
            ExtranetProxy extranet = new ExtranetProxy("operator", "operator123", "ObmeRex");
            // The PCB is registered on the Extranet as number 271002, with the serial id and issue
            // read from the device.
            extranet.CreatePcb(new Pcb { m_pcbSerialId = pcb.p_PcbSerialId, m_pcbNr = 271002, m_issue = pcb.p_PcbIssue, m_pcbType = PcbType.GARRALIA271_PCB });
            pcb.p_PcbId = extranet.getPCBIDFromExtranet(pcb.p_PcbSerialId);
            // The looked-up id is written back into the device, so the run below finds the same
            // PCB id there.
            device.WriteDeviceInfo(pcb);

            Calibration c = new Calibration(h.Kit.ProgramPort, null, new GARRALIADeviceInfo { p_PcbId = pcb.p_PcbId, p_ExtranetEquipmentId = 5 });
            c.p_ExtranetUsername = "operator";
            c.p_ExtranetPassword = "operator123";
            c.p_AppName = "ObmeRex";
            // No virtual ground search is run; pot 2 is taken as 600 and sensor 3 is skipped.
            c.m_calibrateVGND = false;
            c.m_currentPot2 = 600;
            c.m_sensor3active = false;
            // The run keeps the stored virtual ground: 100 steps off the device's balance, 100 µV leak in.
            h.Device.BalancedPot2 = h.Device.Pot2 + 100;
            // Wait returns the numeric ThreadResult code, a space and the message; any other code
            // or message fails the test.
            Assert.Equal((int)Calibration.ThreadResult.Successful + " Amplifier Calibration done", Wait(c, () => c.RunAutomatedTask(true)));

            // The stand-in amplifies as set: the leak alone moves the compensations off 0 dB
            // (70.27 dBµV read at 0 dB, 70.01 at 30 dB), the mixer alone changes nothing.
            Assert.InRange(c.p_StandardBand.stage1_sensor2_0dB, -0.3f, -0.2f);
            Assert.InRange(c.p_StandardBand.stage2_30dB, 0.2f, 0.3f);
            Assert.InRange(c.p_StandardBand_Mixer.stage2_30dB, -0.05f, 0.05f);
            // Each band reads back what was written for it: the standard band's mixer step, the
            // base band's stage 2 at 30 dB as its mixer.
            CompensationInfo standard = new CompensationInfo { p_upperFrequency = 38400 }, baseBand = new CompensationInfo { p_upperFrequency = 0 };
            device.ReadCompensationInfo(ref standard);
            device.ReadCompensationInfo(ref baseBand);
            Assert.Equal(c.p_StandardBand_Mixer.stage2_30dB, standard.p_mixer);
            Assert.Equal(c.p_BaseBand.stage2_30dB, baseBand.p_mixer);
            // With these arguments, validating the run's compensations must produce no messages.
            Assert.Empty(c.ValidateAmplificationCompensationInformation(string.Empty, -1, -1, -1, -1.0f, false));

            // The results of the run as calibration data of a session.
            DateTime at = new DateTime(2026, 4, 6, 13, 14, 15);
            PersistenceFacade.GetInstance.Set(new VerificationSession { p_sinutestId = c.p_SinutestDeviceInfo.DeviceId, p_timestamp = at, p_active = true });
            // The session id is found again through its unique timestamp and then used for the
            // data row.
            int session = ((VerificationSession)PersistenceFacade.GetInstance.Get(new VerificationSession { p_timestamp = at }, VerificationSession.ClassName).Single()).p_id;
            PersistenceFacade.GetInstance.Set(new VerificationData { m_sessionId = session, m_inputChannel = 2, m_inputLevel = 70, m_inputFreqDown = 38400, m_inputFreqTop = 39600, m_output0dB = c.p_StandardBand.stage1_sensor2_0dB, m_output30dB = c.p_StandardBand.stage2_30dB, m_timestamp = at });
            VerificationData row = new VerificationDataMapper().GetVerificationDataOnSessionId(session).Single();
            Assert.Equal(2, row.m_inputChannel);
            // Compared to three decimal places, for the float stored in the database.
            Assert.Equal(c.p_StandardBand.stage2_30dB, row.m_output30dB, 3);
        }
    
        [Fact]
        public void OpenSinuTestConnection_AmplifierCalibrationSetsTheGeneratorThroughIt()
        {
            Calibration c = new Calibration(h.Kit.ProgramPort, "192.168.200.1", new GARRALIADeviceInfo { p_PcbId = 0 });
            c.p_ExtranetUsername = "operator";
            c.p_ExtranetPassword = "operator123";
            c.p_AppName = "ObmeRex";
            c.m_sensor3active = false;
            // Only the SinuTest connection is opened here, without OpenDevices.
            c.OpenSinuTestConnection(false);
            try
            {
                c.SetupSinuTestConnection();
                c.SetupGARRALIA270Connection();
                // A zero tuning word resets the generator, so the frequency checked below can only
                // have been set by the calibration.
                h.SinuTest.Board.TuningWord = 0;
                // Stopped after its first stage.
                c.p_EventStopThread.Set();
                // The stop event is already set, so the run throws its cancel exception at its
                // stop check instead of finishing; the NoThread variant throws on the test thread.
                Exception e = Assert.Throws<Exception>(() => c.StartAmplifierCalibrationNoThread());
                Assert.Equal("User request to cancel amplifier calibration.", e.Message);
                Assert.Equal(39600, h.SinuTest.Board.FrequencyHz, 0);
            }
            finally { c.CloseDevices(); }
        }

        [Fact]
        public void FirmwareApplication_StoppedAndStartedOverSsh()
        {
            Calibration c = new Calibration(h.Kit.ProgramPort, null, new GARRALIADeviceInfo { p_PcbId = 1 });
            // Stopping removes the garralia270app entry from the device stub's process table over
            // SSH, and starting adds it back.
            c.StopFirmwareApplication();
            Assert.False(h.Device.Processes.ContainsKey("garralia270app"));
            c.StartFirmwareApplication();
            Assert.True(h.Device.Processes.ContainsKey("garralia270app"));
        }

        [Fact]
        public void HaltDevice_SendsHaltCommand()
        {
            Calibration c = new Calibration(h.Kit.ProgramPort, null, new GARRALIADeviceInfo { p_PcbId = 1 });
            // The halt command must appear in the device stub's command list.
            c.HaltDevice();
            Assert.Contains("halt", h.Device.Commands);
        }

        [Fact]
        public void SensorCheck_ResistorOfSinuTestOnChannel()
        {
            Calibration c = new Calibration(h.Kit.ProgramPort, null, new GARRALIADeviceInfo { p_PcbId = 1 });
            c.OpenDevices();
            try
            {
                // The board is checked on channel 2 before the resistor of sensor 3 is read.
                c.CheckIfSinuTestConnected(2, false);
                float r = 0;
                c.ReadResistor(3, true, ref r);
                // The stand-in reads channel * 0.05: Sensor3R is (3 << 4) | 5 = 53.
                Assert.Equal(53 * 0.05f, r, 3);
                // The setup call switches analog mode on, and closing the GARRALIA270 connection
                // switches it off again.
                c.SetupAnalogMode(true);
                Assert.True(h.Device.AnalogMode);
                c.CloseGARRALIA270Connection();
                Assert.False(h.Device.AnalogMode);
            }
            finally { c.CloseSinuTestConnection(); }
        }

        [Fact]
        public void ReadResistor_UnknownSensorRefused()
        {
            float r = 0;
            // 4 is outside the known sensors, and the exception message names it.
            Exception e = Assert.Throws<Exception>(() => new Calibration(h.Kit.ProgramPort, null, null).ReadResistor(4, false, ref r));
            Assert.Equal("Unknown sensor 4 during ReadResistor.", e.Message);
        }

        [Fact]
        public void OpenDevices_NoSinuTestPort()
        {
            // The driver reports the missing port by its return code; the connection setup fails.
            Calibration c = new Calibration("/dev/ttyUSB119", null, null);
            // OpenDevices does not throw for the missing port; only the setup call after it does.
            c.OpenDevices();
            Exception e = Assert.Throws<Exception>(() => c.SetupSinuTestConnection());
            Assert.StartsWith("Exception while setting up sinutest connection", e.Message);
        }

        [Fact]
        public void Validation_ValueOverLimitAndNotANumber()
        {
            // Validation works without any connection, so a default-constructed object is enough.
            Calibration c = new Calibration();
            // -3.0 is reported as 3.0 > 2.5: its magnitude is compared with the limit of 2.5 for
            // these arguments, so 2.4 passes and NaN gets its own message.
            Assert.Equal(new[] { "stage1 sensor2 0dB compensation 3.0 > 2.5" }, c.ValidateAmplificationCompensationInformation("US", 1, 2, 0, -3.0f, false));
            Assert.Empty(c.ValidateAmplificationCompensationInformation("US", 1, 2, 0, 2.4f, false));
            Assert.Equal(new[] { "Calibration value is not a number!!" }, c.ValidateAmplificationCompensationInformation("US", 1, 2, 0, float.NaN, false));
        }
    }
}
