/*
 * Runs the SinuTest driver from the command line. The port defaults to /dev/ttyUSB70 and the
 * frequency to 39600 Hz, and the port is opened for slave 0xAA. The program writes the frequency,
 * reads it back, then reads and prints the serial ID and firmware version. It exits with 0 on
 * success and 1 when the port fails to open or any later step throws.
 */
using System;
using SinuTestCommunication;
using SinuTestCommunication.Packet;

namespace SinuTestExample
{
    /// <summary>
    /// Example: SinuTestExample.exe [port] [frequency Hz]
    /// Sets the SinuTest frequency through the driver, then reads it back with the board's serial ID
    /// and firmware version, printing each request frame and parsed reply.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string port = args.Length > 0 ? args[0] : "/dev/ttyUSB70";
            int frequency = args.Length > 1 ? int.Parse(args[1]) : 39600;
            const byte slaveId = 0xAA;

            SinuTestCommunicationClass sinutest = new SinuTestCommunicationClass();
            // A non-zero result means failure. Returning here skips the try/finally, so ClosePort
            // runs only for a port that was opened.
            if (sinutest.OpenPort(port, slaveId, false) != 0)
            {
                Console.WriteLine("Could not open " + port);
                return 1;
            }
            try
            {
                // The frame printed here is built locally from the same slave ID and frequency,
                // for display only; it is not taken from what the driver sends.
                Console.WriteLine("Request DDS frequency write: " + BitConverter.ToString(new SinuTestDDSFrequencyWritePacket(slaveId, false, frequency).ToByte()));
                sinutest.UpdateFrequency(false, frequency);

                int readFrequency = 0;
                sinutest.ReadFrequency(ref readFrequency);
                Console.WriteLine("Reply DDS frequency read: {0} Hz", readFrequency);

                SinuTestDeviceInfo info = new SinuTestDeviceInfo();
                sinutest.ReadDeviceInformation(ref info, true);
                info.p_firmwareVersion = sinutest.ReadFirmwareVersion();
                // X12 and X4 pad the values with zeros to 12 and 4 hex digits.
                Console.WriteLine("Reply serial ID: 0x{0:X12}, firmware version: 0x{1:X4}", info.p_id, info.p_firmwareVersion);
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
                return 1;
            }
            finally
            {
                // Runs after success and after a caught exception alike, so the port is always
                // released.
                sinutest.ClosePort();
            }
            return 0;
        }
    }
}
