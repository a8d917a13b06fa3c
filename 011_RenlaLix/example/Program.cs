using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using GARRALIA.SharedClasses;
using ObmeRex.Business;
using RenlaLix.Persistency.DAL;
using RenlaLix.Persistency.DAL.MySQL;
using RenlaLix.Persistency.Model;
using Calibration = ObmeRex.Business.ObmeRex;

namespace ObmeRexExample
{
    /// <summary>
    /// Example: ObmeRexExample.exe [SinuTest port]  (run in its output folder: AppConfig.xml and
    /// deviceConnection.xml are read from the working directory)
    /// Runs the jobs of the calibration workflow one after the other, as 006's ObmeRexForm joins
    /// them, printing what comes back: connect (SinuTest, Extranet lookup, GARRALIA270), Keithley
    /// id, sensor check, virtual ground, the automated run (amplifier calibration, compensation
    /// written to the device and the Extranet), a verification session with its data stored in the
    /// database and read back, firmware stop/start and halt.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "/dev/ttyUSB110";
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "extranet-011.data.xml");
            if (!File.Exists(data))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "extranet-011.xml"), data);

            Calibration c = NewCalibration(port);
            try
            {
                Console.WriteLine("== Connect");
                c.OpenDevices();
                c.SetupSinuTestConnection();
                c.SetupGARRALIA270Connection();
                Console.WriteLine("SinuTest {0} (no. {1}, calibrated {2:d} with multimeter {3}); GARRALIA270 PCB {4}",
                    c.p_SinutestDeviceInfo.DeviceId, c.p_SinutestDeviceInfo.DeviceNo, c.p_SinutestDeviceInfo.CalibratedOn,
                    c.p_SinutestDeviceInfo.CalibratedWith, c.p_GARRALIA270DevInfo.p_PcbId);

                Console.WriteLine("== Keithley id: {0}", c.ReadKeithleyId());

                Console.WriteLine("== Sensor check");
                c.CheckIfSinuTestConnected(2, false);
                float r = 0;
                c.ReadResistor(2, false, ref r);
                Console.WriteLine("channel 2 resistor {0}", r);

                Console.WriteLine("== Virtual ground (automatic)");
                VirtualGroundStatus vgnd = null;
                ManualResetEvent vgndDone = new ManualResetEvent(false);
                c.p_DelegateUpdateStatus = o =>
                {
                    VirtualGroundStatus s = o as VirtualGroundStatus;
                    if (s == null) { Console.WriteLine(o); return; }
                    if (s.msg.StartsWith("Recommended VGND")) { vgnd = s; vgndDone.Set(); }
                    else if (s.msg.StartsWith("Virtual ground too high")) { Console.WriteLine(s.msg); }
                };
                c.StartAutomaticVGNDCalibration(10);
                vgndDone.WaitOne(120000);
                c.StopAutomaticVGNDCalibration();
                Console.WriteLine(vgnd == null ? "no result" : vgnd.msg);
                if (vgnd != null)
                {
                    c.StoreVirtualGroundCompensationInformation(vgnd.pot1, vgnd.pot2);
                    int pot1 = 0, pot2 = 0;
                    c.LoadVirtualGroundCompensationInformation(ref pot1, ref pot2);
                    Console.WriteLine("stored in the device: pot1 {0}, pot2 {1}", pot1, pot2);
                }
                c.CloseDevices();
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
                c.CloseDevices();
                return 1;
            }

            Console.WriteLine("== Automated run (amplifier calibration, Extranet, device)");
            c = NewCalibration(port);
            c.m_calibrateVGND = false;
            c.m_currentPot2 = vgndPot2(c);
            c.m_sensor3active = false;
            c.m_continueOnValidationError = true;
            ManualResetEvent runDone = new ManualResetEvent(false);
            c.p_DelegateUpdateStatus = o => { AmplifierCalibrationStatus s = o as AmplifierCalibrationStatus; Console.WriteLine(s != null ? s.msg : o.ToString()); };
            c.p_DelegateThreadFinished = (msg, code) => { Console.WriteLine("finished: {0} ({1})", msg, code); runDone.Set(); };
            c.RunAutomatedTask(true);
            runDone.WaitOne(300000);
            Console.WriteLine("standard band: stage1 sensor2 0dB {0:0.00}, 30dB {1:0.00}; stage2 30dB {2:0.00}; stage3 30dB {3:0.00}; mixer {4:0.00}",
                c.p_StandardBand.stage1_sensor2_0dB, c.p_StandardBand.stage1_sensor2_30dB, c.p_StandardBand.stage2_30dB,
                c.p_StandardBand.stage3_30dB, c.p_StandardBand_Mixer.stage2_30dB);
            foreach (string m in c.ValidateAmplificationCompensationInformation(string.Empty, -1, -1, -1, -1.0f, false))
                Console.WriteLine("validation: " + m);

            Console.WriteLine("== Database: verification session and data");
            DateTime at = DateTime.Now;
            at = new DateTime(at.Year, at.Month, at.Day, at.Hour, at.Minute, at.Second);
            PersistenceFacade.GetInstance.Set(new VerificationSession { p_sinutestId = c.p_SinutestDeviceInfo.DeviceId, p_pcbId = (int)(c.p_GARRALIA270DevInfo.p_PcbId ?? 0), p_temperature = 23.1f, p_timestamp = at, p_active = true });
            VerificationSession session = (VerificationSession)PersistenceFacade.GetInstance.Get(new VerificationSession { p_timestamp = at }, VerificationSession.ClassName).Single();
            Console.WriteLine("session {0}: SinuTest {1}, PCB {2}, {3}", session.p_id, session.p_sinutestId, session.p_pcbId, session.p_timestamp);
            PersistenceFacade.GetInstance.Set(new VerificationData { m_sessionId = session.p_id, m_inputChannel = 2, m_inputLevel = 70, m_inputFreqDown = 38400, m_inputFreqTop = 39600, m_output0dB = c.p_StandardBand.stage1_sensor2_0dB, m_output30dB = c.p_StandardBand.stage1_sensor2_30dB, m_timestamp = at });
            foreach (DataRow row in new MySQLDAL().GetDataTable("SELECT id, inputChannel, inputLevel, output0dB, output30dB FROM calibrationData WHERE sessionId = " + session.p_id).Rows)
                Console.WriteLine("data {0}: channel {1}, input {2} dB, 0dB {3:0.00}, 30dB {4:0.00}", row["id"], row["inputChannel"], row["inputLevel"], row["output0dB"], row["output30dB"]);

            Console.WriteLine("== Firmware application and halt");
            c.StopFirmwareApplication();
            Console.WriteLine("firmware application stopped");
            c.StartFirmwareApplication();
            Console.WriteLine("firmware application started");
            c.HaltDevice();
            Console.WriteLine("halt sent");
            return 0;
        }

        private static Calibration NewCalibration(string port)
        {
            Calibration c = new Calibration(port, null, new GARRALIADeviceInfo { p_PcbId = 0, p_ExtranetEquipmentId = 5 });
            c.p_ExtranetUsername = "operator";
            c.p_ExtranetPassword = "operator123";
            c.p_AppName = "ObmeRex";
            return c;
        }

        /// <summary>The pot2 stored in the device by the virtual ground step.</summary>
        private static int vgndPot2(Calibration c)
        {
            int pot1 = 0, pot2 = 0;
            c.LoadVirtualGroundCompensationInformation(ref pot1, ref pot2);
            return pot2;
        }
    }
}
