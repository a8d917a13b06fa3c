/*
 * Drives the calibration workflow from the command line with two separate calibration objects: one
 * for the set-up phase and a new one for the automated run. The only things carried from the first
 * to the second are the PCB's Extranet id, held in pcb, and the pot2 value stored in the device.
 * Long jobs report through delegates, so Main waits on a ManualResetEvent with a time limit rather
 * than on a return value. Main returns 1 only when the first phase throws and 0 otherwise; later
 * steps print whatever came back, even after a timeout.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using ObmeRex.Business;
using Persistency.DAL.MySQL;
using RenlaLix.Persistency.DAL;
using RenlaLix.Persistency.Model;
using WebserviceInterface;
using Calibration = ObmeRex.Business.ObmeRex;

namespace ObmeRexExample
{
    /// <summary>
    /// Example: ObmeRexExample.exe [SinuTest port]  (run in its output folder: AppConfig.xml and
    /// deviceConnection.xml are read from the working directory)
    /// Runs the jobs of the calibration workflow one after the other, as 006's ObmeRexForm joins
    /// them, printing what comes back: connect (SinuTest, Extranet lookup, GARRALIA270), the PCB
    /// saved and written into the device, Keithley id, sensor check, virtual ground, the automated
    /// run (amplifier calibration, compensation written to the device and the Extranet), a
    /// verification session with its data stored in the database and read back, the SDT270
    /// verification stored and read back, firmware stop/start and halt.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            // The first argument selects the serial port; without one, a fixed device path is
            // used.
            string port = args.Length > 0 ? args[0] : "/dev/ttyUSB110";
            // The data file is copied from extranet-011.xml only when it is absent, so an existing
            // copy is never overwritten.
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "extranet-011.data.xml");
            if (!File.Exists(data))
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "extranet-011.xml"), data);

            Calibration c = NewCalibration(port);
            // Declared outside the try so the second phase can read its p_PcbId; if the first
            // phase throws, Main returns before pcb is used.
            GARRALIADeviceInfo pcb = null;
            try
            {
                Console.WriteLine("== Connect");
                // The devices are opened before either connection is set up.
                c.OpenDevices();
                c.SetupSinuTestConnection();
                c.SetupGARRALIA270Connection();
                Console.WriteLine("SinuTest {0} (no. {1}, calibrated {2:d} with multimeter {3}); GARRALIA270 PCB {4}",
                    c.p_SinutestDeviceInfo.DeviceId, c.p_SinutestDeviceInfo.DeviceNo, c.p_SinutestDeviceInfo.CalibratedOn,
                    c.p_SinutestDeviceInfo.CalibratedWith, c.p_GARRALIA270DevInfo.p_PcbId);

                Console.WriteLine("== PCB saved on the Extranet, then written into the device (as 006's bench, before it calibrates)");
                pcb = c.p_GARRALIA270DevInfo;
                ExtranetProxy extranet = new ExtranetProxy(c.p_ExtranetUsername, c.p_ExtranetPassword, c.p_AppName);
                // Creates the PCB with fixed values (number 271001, batch 1, month 6, year 26) and
                // prints the Extranet's message whatever its status.
                Console.WriteLine(extranet.CreatePcb(new Pcb { m_pcbSerialId = pcb.p_PcbSerialId, m_pcbNr = 271001, m_issue = pcb.p_PcbIssue, m_batchNr = 1, m_batchMonth = 6, m_batchYear = 26, m_pcbType = PcbType.GARRALIA271_PCB }).message);
                pcb.p_PcbNr = 271001;
                // The Extranet id is looked up by serial id after the save, so the record written
                // into the device carries that id alongside the number set just above.
                pcb.p_PcbId = extranet.getPCBIDFromExtranet(pcb.p_PcbSerialId);
                new GARRALIA270Communication(c.m_GARRALIA270ipaddr).WriteDeviceInfo(pcb);
                Console.WriteLine("PCB {0} (serial id {1}, Extranet id {2}) written into the device", pcb.p_PcbNr, pcb.p_PcbSerialId, pcb.p_PcbId);

                Console.WriteLine("== Keithley id: {0}", c.ReadKeithleyId());

                Console.WriteLine("== Sensor check");
                c.CheckIfSinuTestConnected(2, false);
                float r = 0;
                c.ReadResistor(2, false, ref r);
                Console.WriteLine("channel 2 resistor {0}", r);

                Console.WriteLine("== Virtual ground (automatic)");
                VirtualGroundStatus vgnd = null;
                // Only a status whose message starts with "Recommended VGND" stores the result and
                // releases the wait; "too high" messages are printed, and objects that are not a
                // VirtualGroundStatus are printed as they are.
                ManualResetEvent vgndDone = new ManualResetEvent(false);
                c.p_DelegateUpdateStatus = o =>
                {
                    VirtualGroundStatus s = o as VirtualGroundStatus;
                    if (s == null) { Console.WriteLine(o); return; }
                    if (s.msg.StartsWith("Recommended VGND")) { vgnd = s; vgndDone.Set(); }
                    else if (s.msg.StartsWith("Virtual ground too high")) { Console.WriteLine(s.msg); }
                };
                c.StartAutomaticVGNDCalibration(10);
                // Waits up to 120000 ms (2 minutes) and goes on either way; vgnd still null then
                // means no recommendation arrived, and nothing is stored.
                vgndDone.WaitOne(120000);
                c.StopAutomaticVGNDCalibration();
                Console.WriteLine(vgnd == null ? "no result" : vgnd.msg);
                if (vgnd != null)
                {
                    c.StoreVirtualGroundCompensationInformation(vgnd.pot1, vgnd.pot2);
                    int pot1 = 0, pot2 = 0;
                    // Loaded back so that the printout shows the values the device now holds, not
                    // the values that were sent.
                    c.LoadVirtualGroundCompensationInformation(ref pot1, ref pot2);
                    Console.WriteLine("stored in the device: pot1 {0}, pot2 {1}", pot1, pot2);
                }
                // The devices are closed before a new calibration object is made for the run.
                c.CloseDevices();
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
                // On any failure the devices are still closed, and Main exits with 1, skipping
                // every later step.
                c.CloseDevices();
                return 1;
            }

            Console.WriteLine("== Automated run (amplifier calibration, Extranet, device)");
            // NewCalibration sets p_PcbId to 0, so the id saved in the first phase is copied in on
            // the next line.
            c = NewCalibration(port);
            // As 006 hands its device info to the run: the PCB id looked up on the Extranet.
            c.p_GARRALIA270DevInfo.p_PcbId = pcb.p_PcbId;
            c.m_calibrateVGND = false;
            c.m_currentPot2 = vgndPot2(c);
            c.m_sensor3active = false;
            // Set so the run goes on past validation errors instead of stopping at the first one.
            c.m_continueOnValidationError = true;
            ManualResetEvent runDone = new ManualResetEvent(false);
            c.p_DelegateUpdateStatus = o => { AmplifierCalibrationStatus s = o as AmplifierCalibrationStatus; Console.WriteLine(s != null ? s.msg : o.ToString()); };
            c.p_DelegateThreadFinished = (msg, code) => { Console.WriteLine("finished: {0} ({1})", msg, code); runDone.Set(); };
            c.RunAutomatedTask(true);
            // Waits at most 300000 ms (5 minutes); the standard band values are printed even if
            // the finished callback never came.
            runDone.WaitOne(300000);
            Console.WriteLine("standard band: stage1 sensor2 0dB {0:0.00}, 30dB {1:0.00}; stage2 30dB {2:0.00}; stage3 30dB {3:0.00}; mixer {4:0.00}",
                c.p_StandardBand.stage1_sensor2_0dB, c.p_StandardBand.stage1_sensor2_30dB, c.p_StandardBand.stage2_30dB,
                c.p_StandardBand.stage3_30dB, c.p_StandardBand_Mixer.stage2_30dB);
            foreach (string m in c.ValidateAmplificationCompensationInformation(string.Empty, -1, -1, -1, -1.0f, false))
                Console.WriteLine("validation: " + m);

            Console.WriteLine("== Database: verification session and data");
            DateTime at = DateTime.Now;
            // Cut to whole seconds so that the timestamp used for the lookup below matches the one
            // stored. Single throws if no session, or more than one, has this timestamp, for
            // example two runs within the same second.
            at = new DateTime(at.Year, at.Month, at.Day, at.Hour, at.Minute, at.Second);
            // p_PcbId is nullable; a null id is stored as PCB 0.
            PersistenceFacade.GetInstance.Set(new VerificationSession { p_sinutestId = c.p_SinutestDeviceInfo.DeviceId, p_pcbId = (int)(c.p_GARRALIA270DevInfo.p_PcbId ?? 0), p_temperature = 23.1f, p_timestamp = at, p_active = true });
            VerificationSession session = (VerificationSession)PersistenceFacade.GetInstance.Get(new VerificationSession { p_timestamp = at }, VerificationSession.ClassName).Single();
            Console.WriteLine("session {0}: SinuTest {1}, PCB {2}, {3}", session.p_id, session.p_sinutestId, session.p_pcbId, session.p_timestamp);
            // The row's 0 dB and 30 dB outputs come from stage 1, sensor 2 of the run, matching
            // the input channel 2 given here.
            PersistenceFacade.GetInstance.Set(new VerificationData { m_sessionId = session.p_id, m_inputChannel = 2, m_inputLevel = 70, m_inputFreqDown = 38400, m_inputFreqTop = 39600, m_output0dB = c.p_StandardBand.stage1_sensor2_0dB, m_output30dB = c.p_StandardBand.stage1_sensor2_30dB, m_timestamp = at });
            PrintData(session.p_id);

            Console.WriteLine("== SDT270 verification (amplifier sweep of channels 2 and 3, stored as a session with its data)");
            SDT270Verification v = new SDT270Verification(port, c.m_GARRALIA270ipaddr);
            v.p_DelegateThreadFinished = (msg, code) => Console.WriteLine("finished: {0} ({1})", msg, code);
            v.RunAutomatedTask();
            // The verification's rows are printed through the session id of its channel 2 standard
            // band data.
            PrintData(v.p_AmpVeriData_Standard_Band_Channel2.m_sessionId);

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
            // Each call builds a fresh object with PCB id 0 and Extranet equipment id 5, and sets
            // the Extranet sign-in and app name that Main reads back to build its Extranet proxy.
            Calibration c = new Calibration(port, null, new GARRALIADeviceInfo { p_PcbId = 0, p_ExtranetEquipmentId = 5 });
            c.p_ExtranetUsername = "operator";
            c.p_ExtranetPassword = "operator123";
            c.p_AppName = "ObmeRex";
            return c;
        }

        /// <summary>The data rows of a session, read back through the mapper.</summary>
        private static void PrintData(int session)
        {
            // Rows come from the mapper's query by session id; columns that were never set print
            // their default values.
            foreach (VerificationData row in new VerificationDataMapper().GetVerificationDataOnSessionId(session))
                Console.WriteLine("data {0} of session {1}: channel {2}, input {3} dB, 0dB {4:0.00}, 30dB {5:0.00}, 90dB {6:0.00}", row.m_id, row.m_sessionId, row.m_inputChannel, row.m_inputLevel, row.m_output0dB, row.m_output30dB, row.m_output90dB);
        }

        /// <summary>The pot2 stored in the device by the virtual ground step.</summary>
        private static int vgndPot2(Calibration c)
        {
            int pot1 = 0, pot2 = 0;
            // Reads both values back from the device and returns only pot2.
            c.LoadVirtualGroundCompensationInformation(ref pot1, ref pot2);
            return pot2;
        }
    }
}
