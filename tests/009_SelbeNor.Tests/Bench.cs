/*
 * Builds the shared bench for the SelbeNor tests. Two serial kits connect the tool to the Checker
 * and SinuTest servers. The Checker's input is fed from the SinuTest board's output. An Extranet
 * data file is seeded with the service user, the GARRALIA company, and the Checker's PCB and
 * device. Environment variables point the program at that file and at the two kit ports. Every
 * class in the "Checker bench" collection shares this one Bench and its mutable Checker state.
 * Call and Get reach the form's private members.
 */
using System;
using System.IO;
using System.Reflection;
using CheckerStandIn;
using SinuTestStandIn;
using WebserviceInterface;
using Xunit;

namespace SelbeNor.Tests
{
    /// <summary>
    /// The bench the tool works on: the Checker (serial kit 92) and the SinuTest board (93) with its
    /// output on the Checker's input, and an Extranet data file where the Checker's PCB and device
    /// are registered and a service user may sign in.
    /// </summary>
    public class Bench : IDisposable
    {
        /// <summary>
        /// Same value as the Checker's stored EquipmentNr and the seeded device's equipment_no, so
        /// the scan finds the device registered.
        /// </summary>
        public const string EquipmentNr = "540000123";
        readonly SerialKit m_checkerKit = new SerialKit(92), m_sinutestKit = new SerialKit(93);
        /// <summary>
        /// Mutable device state shared with the server's threads. Tests change it under lock, and
        /// changes carry over to later tests.
        /// </summary>
        public readonly CheckerDeviceState Checker = new CheckerDeviceState { EquipmentNr = 540000123, PcbNr = 1000, BatchNr = 7, BatchYear = 26, BatchMonth = 11 };
        public readonly CheckerServer CheckerServer;
        public readonly SinuTestServer SinuTestServer;
        public readonly string DataFile = Path.Combine(Path.GetTempPath(), "extranet-009-tests-" + Guid.NewGuid().ToString("N") + ".xml");
        public string CheckerPort { get { return m_checkerKit.ProgramPort; } }

        public Bench()
        {
            // Started first, because the Checker's Input reads SinuTestServer.Board.
            SinuTestServer = new SinuTestServer(m_sinutestKit.DevicePort).Start();
            // A lambda, so each read takes the board's current output rather than a copy made
            // here.
            Checker.Input = () => BenchWiring.BoardOutput(SinuTestServer.Board);
            CheckerServer = new CheckerServer(m_checkerKit.DevicePort, Checker).Start();
            // The seed XML uses single quotes inside the verbatim string. Every one is turned into
            // a double quote, so no seeded value may contain an apostrophe. PCB and device carry
            // Checker.Id128, linking them to the Checker.
            File.WriteAllText(DataFile, (
@"<extranet>
  <users><user id='1' login='service' password='service123' full_name='Sam Service' email='sam@garralia.example' company_id='1' group='Service' /></users>
  <companies><company id='1' name='GARRALIA' address_line1='1 Test Street' city='Testville' zipcode='1000' admin_email='admin@garralia.example' country='Belgium' /></companies>
  <pcbs><pcb id='1' serial_id='" + Checker.Id128 + @"' pcb_no='1000' type='9' issue='3' batch_nr='7' batch_month='11' batch_year='26' comment='' /></pcbs>
  <devices><device id='1' equipment_no='" + EquipmentNr + @"' type='20' pcb_id='1' pcb_serial_id='" + Checker.Id128 + @"' assigned_company_id='1' po_no='' garralia_po_no='0' demo='false' firmware='0' comment='' lifetime_warranty='2' /></devices>
  <sinutests><sinutest id='1' serial_id='78187493530' pcb_id='7' description='SinuTest' equipment_no='560000001' calibrated_on='2026-01-10' calibration_due='2099-01-10' multimeter_id='1' /></sinutests>
  <multimeters><multimeter id='1' description='Agilent 34401A' no='34401001' calibrated_on='2026-01-05' calibration_due='2099-01-05' /></multimeters>
</extranet>").Replace('\'', '"'));
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", DataFile);
            // The pattern admits only /dev/ttyUSB92 and /dev/ttyUSB93, the numbers the two kits
            // are created with.
            Environment.SetEnvironmentVariable("GARRALIA_DEVICE_PORTS", "^/dev/ttyUSB9[23]$");
        }

        /// <summary>The tool's window as Program.Main opens it for the signed-in service user.</summary>
        public CheckerCalibrationForm OpenForm()
        {
            // Signs in with the seeded service user's credentials.
            return new CheckerCalibrationForm(new ExtranetProxy("service", "service123", "SelbeNor"), 0);
        }

        public static object Call(object form, string method, params object[] args)
        {
            // Looks the method up by name alone, so an overloaded name throws
            // AmbiguousMatchException.
            return form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        public static T Get<T>(object form, string field)
        {
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        public void Dispose()
        {
            CheckerServer.Dispose();
            SinuTestServer.Dispose();
            m_checkerKit.Dispose();
            m_sinutestKit.Dispose();
            // A failed delete is ignored so it cannot hide the result of the tests.
            try { File.Delete(DataFile); } catch (Exception) { }
        }
    }

    /// <summary>
    /// All classes in this collection share one Bench, and xUnit runs their tests one after
    /// another, so they never reach the bench at the same time.
    /// </summary>
    [CollectionDefinition("Checker bench")]
    public class BenchCollection : ICollectionFixture<Bench> { }
}
