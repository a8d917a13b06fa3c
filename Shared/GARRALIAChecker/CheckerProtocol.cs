using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace GARRALIA270Updater.GARRALIAChecker
{
    /// <summary>
    /// Framing of the Checker's serial protocol: one text line per command and per answer,
    /// "COMMAND arg1 arg2 ...*CRC\n", CRC being the CRC-16-CCITT of the text before '*' in 4 hex
    /// digits. Answers are "OK values..." or "ERR reason". Numbers use the invariant culture.
    /// </summary>
    public static class CheckerProtocol
    {
        public const int BaudRate = 115200;

        // Commands
        public const string Identify = "ID";                // -> OK <128-bit id, 32 hex digits>
        public const string Version = "VER";                // -> OK <app 0|1> <firmware text> <revision>
        public const string ReadData = "DATA";              // -> OK eq pcb batchNr batchYear batchMonth type countCalib minPressure zeroPressure
        public const string ReadIssue = "ISSUE";            // -> OK issue
        public const string ReadCalibrationDate = "CALDATE";  // -> OK yy mm dd ; "CALDATE yy mm dd" writes it
        public const string Period = "PERIOD";              // -> OK ms ; "PERIOD ms" sets it
        public const string Start = "START";                // starts measuring
        public const string Stop = "STOP";                  // stops measuring
        public const string Amplification = "AMP";          // "AMP dB" (0..72, step 6)
        public const string Compensation = "COMP";          // "COMP dB" -> OK value ; "COMP dB value" sets it
        public const string LoadCompensation = "COMPLOAD";  // compensation table: memory -> working table
        public const string WriteCompensation = "COMPSAVE"; // compensation table: working table -> memory
        public const string Rms = "RMS";                    // -> OK level (dB)
        public const string WritePcb = "PCB";               // "PCB pcb batchNr batchYear batchMonth"
        public const string WriteEquipment = "EQ";          // "EQ equipmentNr"
        public const string WriteType = "TYPE";             // "TYPE deviceType"
        public const string Boot = "BOOT";                  // app -> boot loader (erases the app)
        public const string Flash = "FLASH";                // "FLASH offset hexdata" (boot loader)
        public const string Run = "RUN";                    // "RUN revision firmware crc" (boot loader: checks the image, starts the app)

        public static string Frame(string text)
        {
            byte[] data = Encoding.ASCII.GetBytes(text);
            return text + "*" + GARRALIA.Crc16.Crc16CITT(data, data.Length).ToString("X4") + "\n";
        }

        /// <summary>Checks the CRC of a received line; returns its text without it, or null when it does not match.</summary>
        public static string Unframe(string line)
        {
            if (line == null)
                return null;
            line = line.TrimEnd('\r', '\n');
            int star = line.LastIndexOf('*');
            if (star < 0)
                return null;
            string text = line.Substring(0, star);
            byte[] data = Encoding.ASCII.GetBytes(text);
            return GARRALIA.Crc16.Crc16CITT(data, data.Length).ToString("X4") == line.Substring(star + 1).ToUpperInvariant() ? text : null;
        }

        public static string Command(string command, params object[] args)
        {
            return args.Length == 0 ? command : command + " " + string.Join(" ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture)));
        }

        public static string[] Split(string text)
        {
            return text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        }

        public static float ParseFloat(string s)
        {
            return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
        }

        /// <summary>The 16-bit sum the boot loader checks the flashed image against.</summary>
        public static ushort ImageCrc(byte[] image)
        {
            return GARRALIA.Crc16.Crc16CITT(image, image.Length);
        }
    }
}
