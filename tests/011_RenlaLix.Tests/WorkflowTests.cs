using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using GARRALIA.SharedClasses;
using ObmeRex.Business;
using RenlaLix.Persistency.DAL;
using RenlaLix.Persistency.DAL.MySQL;
using RenlaLix.Persistency.Model;
using SinuTestStandIn;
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
            Calibration c = new Calibration(h.Kit.ProgramPort, "192.168.200.1", new GARRALIADeviceInfo());
            c.p_ExtranetUsername = "operator";
            c.p_ExtranetPassword = "operator123";
            c.p_AppName = "ObmeRex";
            c.OpenDevices();
            c.SetupSinuTestConnection();
            c.SetupGARRALIA270Connection();
            return c;
        }

        private static int Wait(Calibration c, Action start)
        {
            int result = 0;
            ManualResetEvent done = new ManualResetEvent(false);
            c.p_DelegateThreadFinished = (msg, code) => { result = code; done.Set(); };
            start();
            Assert.True(done.WaitOne(120000), "no finish report");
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
                PersistenceFacade.GetInstance.Set(new VerificationSession { p_sinutestId = c.p_SinutestDeviceInfo.DeviceId, p_pcbId = (int)(c.p_GARRALIA270DevInfo.p_PcbId ?? 0), p_timestamp = at, p_active = true });
                VerificationSession back = (VerificationSession)PersistenceFacade.GetInstance.Get(new VerificationSession { p_timestamp = at }, VerificationSession.ClassName).Single();
                Assert.Equal(12, back.p_sinutestId);
            }
            finally { c.CloseDevices(); }
        }

        [Fact]
        public void ReadKeithleyId_ReturnsTheBoardsMultimeterId()
        {
            h.SinuTest.Board.Function11Mode = SinuTestBoard.Function11.KeithleyId;
            Calibration c = new Calibration(h.Kit.ProgramPort, null, new GARRALIADeviceInfo { p_PcbId = 1 });
            c.OpenDevices();
            try { Assert.Equal(4045678, c.ReadKeithleyId()); }
            finally { c.CloseSinuTestConnection(); }
        }

        [Fact]
        public void AutomaticVirtualGround_FindsBalancedPot2_StoredInDevice()
        {
            h.Device.BalancedPot2 = 437;
            Calibration c = Connect();
            try
            {
                Assert.Equal(VirtualGroundCalibration.ThreadResult.Successful, (VirtualGroundCalibration.ThreadResult)Wait(c, () => c.StartAutomaticVGNDCalibration(1)));
                Assert.InRange(c.p_VGndCompensation.pot2, 435, 439);
                Assert.True(c.p_VGndCompensation.valuedB < VirtualGroundCalibration.MAXVGND);

                c.StoreVirtualGroundCompensationInformation(c.p_VGndCompensation.pot1, c.p_VGndCompensation.pot2);
                int pot1 = -1, pot2 = -1;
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
            c.p_DelegateUpdateStatus = o => { VirtualGroundStatus s = o as VirtualGroundStatus; if (s != null) lock (readouts) readouts.Add(s.valuedB); };
            try
            {
                c.PotmeterSetup(0, 700);
                c.StartManualVGNDCalibration();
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
            Calibration c = new Calibration(h.Kit.ProgramPort, null, new GARRALIADeviceInfo { p_ExtranetEquipmentId = 5 });
            c.p_ExtranetUsername = "operator";
            c.p_ExtranetPassword = "operator123";
            c.p_AppName = "ObmeRex";
            c.m_calibrateVGND = false;
            c.m_currentPot2 = 600;
            c.m_sensor3active = false;
            int code = Wait(c, () => c.RunAutomatedTask(true));
            Assert.Equal(Calibration.ThreadResult.Successful, (Calibration.ThreadResult)code);

            // The stand-in amplifies as set, so every compensation is close to 0 dB.
            Assert.InRange(c.p_StandardBand.stage1_sensor2_0dB, -0.1f, 0.1f);
            Assert.InRange(c.p_StandardBand.stage2_30dB, -0.1f, 0.1f);
            Assert.Contains("<Compensation", h.Device.Records["Compensation"]);
            Assert.Empty(c.ValidateAmplificationCompensationInformation(string.Empty, -1, -1, -1, -1.0f, false));

            // The results of the run as calibration data of a session.
            DateTime at = new DateTime(2026, 4, 6, 13, 14, 15);
            PersistenceFacade.GetInstance.Set(new VerificationSession { p_sinutestId = c.p_SinutestDeviceInfo.DeviceId, p_timestamp = at, p_active = true });
            int session = ((VerificationSession)PersistenceFacade.GetInstance.Get(new VerificationSession { p_timestamp = at }, VerificationSession.ClassName).Single()).p_id;
            PersistenceFacade.GetInstance.Set(new VerificationData { m_sessionId = session, m_inputChannel = 2, m_inputLevel = 70, m_inputFreqDown = 38400, m_inputFreqTop = 39600, m_output0dB = c.p_StandardBand.stage1_sensor2_0dB, m_output30dB = c.p_StandardBand.stage2_30dB, m_timestamp = at });
            DataTable rows = new MySQLDAL().GetDataTable("SELECT inputChannel, output0dB FROM calibrationData WHERE sessionId = " + session);
            Assert.Equal(2, Convert.ToInt32(rows.Rows.Cast<DataRow>().Single()["inputChannel"]));
        }
    }
}
