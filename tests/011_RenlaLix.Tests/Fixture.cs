using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using GARRALIA270Stub;
using SinuTestStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RenlaLix.Tests
{
    /// <summary>
    /// The hosts of the part for all tests: the private MariaDB (started by the part's script),
    /// the GARRALIA270 stand-in on 127.0.11.1 (SSH on 2211), the SinuTest board on the serial kit
    /// pair 110 and an Extranet data file with the board registered.
    /// </summary>
    public class Hosts : IDisposable
    {
        public const string IP = "127.0.11.1";
        public const int SSH_PORT = 2211;
        public const int SINUTEST_SERIAL = 4711;
        /// <summary>
        /// The device stub is bound to IP and started in the constructor, after the SSH default
        /// port is set.
        /// </summary>
        public readonly GARRALIA270Device Device = new GARRALIA270Device(IP);
        public readonly SerialKit Kit;
        public readonly SinuTestServer SinuTest;
        public readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        public Hosts()
        {
            // The current directory becomes the output folder, where deviceConnection.xml is
            // written below.
            Directory.SetCurrentDirectory(Dir);
            // Going four levels up from an output folder such as bin/Debug/<framework>/ reaches
            // the tests folder, whose 011_RenlaLix/db holds the script.
            string script = Path.GetFullPath(Path.Combine(Dir, "../../../../011_RenlaLix/db/start-mariadb.sh"));
            // sh is run directly and the fixture waits for the script; a non-zero exit throws,
            // which fails every test in the collection.
            Process db = Process.Start(new ProcessStartInfo("sh", script) { UseShellExecute = false });
            db.WaitForExit();
            if (db.ExitCode != 0)
                throw new Exception("start-mariadb.sh failed");

            // The device address of the part (deviceConnection.xml) and of 015's classes (settings).
            File.WriteAllText(Path.Combine(Dir, "deviceConnection.xml"),
                "<UltraWaveAnalysisConfiguration><DeviceConnections><GARRALIA270IP>" + IP + "</GARRALIA270IP></DeviceConnections></UltraWaveAnalysisConfiguration>");
            ((System.Configuration.SettingsBase)Type.GetType("CyriRia.Properties.Settings, CyriRia")
                .GetProperty("Default").GetValue(null))["DeviceAddress"] = IP;
            // Set before the SSH server starts and before any client connects, so SSH clients
            // created later use port 2211 by default.
            FSM.DotNetSSH.SshBase.DefaultPort = SSH_PORT;
            Device.Start();
            Device.StartSsh(SSH_PORT);

            // Kit pair 110 gives two linked ports: DevicePort for the SinuTest server and
            // ProgramPort for the code under test.
            Kit = new SerialKit(110);
            SinuTest = new SinuTestServer(Kit.DevicePort).Start();
            // Slave id 170 is the address the tests open the board with; serial id 4711 is the
            // serial_id listed for SinuTest 12 in the Extranet data below.
            SinuTest.Board.SlaveId = 170;
            SinuTest.Board.SerialId = SINUTEST_SERIAL;

            string data = Path.Combine(Dir, "extranet-011.xml");
            // The data holds operator/operator123, device 5, SinuTest 12 (equipment number 1200,
            // calibrated with multimeter 7) and multimeter 7's number 4045678, which the workflow
            // tests expect back.
            File.WriteAllText(data,
                "<extranet><users><user id=\"1\" login=\"operator\" password=\"operator123\" /></users>" +
                "<devices><device id=\"5\" /></devices><calibrations />" +
                "<sinutests><sinutest id=\"12\" serial_id=\"" + SINUTEST_SERIAL + "\" pcb_id=\"3\" description=\"SinuTest\" equipment_no=\"1200\" calibrated_on=\"2026-01-05T00:00:00\" calibration_due=\"2027-01-05T00:00:00\" multimeter_id=\"7\" /></sinutests>" +
                "<multimeters><multimeter id=\"7\" description=\"Keithley\" no=\"4045678\" /></multimeters></extranet>");
            // Set only after the file exists; the variable then holds for every test in the
            // collection.
            Environment.SetEnvironmentVariable("EXTRANET_DATA_FILE", data);
        }

        public void Dispose()
        {
            // Disposed in the reverse order of creation, so the server goes before the kit whose
            // port it uses.
            SinuTest.Dispose();
            Kit.Dispose();
            Device.Dispose();
        }
    }

    /// <summary>
    /// Binds the name used by [Collection("hosts")] to the Hosts fixture.
    /// </summary>
    [CollectionDefinition("hosts")]
    public class HostsCollection : ICollectionFixture<Hosts> { }
}
