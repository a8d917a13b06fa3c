/*
 * Keeps transmitter records as semicolon-separated lines in one ASCII text file. Records are
 * appended, found by the number in their second field, and the first field of the final line can
 * be read back. Each read loads the whole file and turns a failed read into an empty result.
 */
using SensorReadOut.TSONIC;
using System;
using System.IO;
using System.Linq;
using System.Text;

namespace SensorReadout
{
    public class Database
    {
        String FSonicFilePath;
        public Database(String path)
        {
            FSonicFilePath = path;
        }

        public void AddTSonicToCSV(TSonic tsonic)
        {
            String str = tsonic.ToCSV() + Environment.NewLine;
            File.AppendAllText(FSonicFilePath, str, Encoding.ASCII);
        }

        public bool LookupTransmitter(UInt32 PcbNr, TSonic tsonic)
        {
            String res = String.Empty;
            try
            {
                // First throws when no line matches or the file can't be read; the catch leaves
                // res empty, so FromCSV receives an empty string.
                res = File.ReadAllLines(FSonicFilePath).
                    First((x) => ParsePcbNr(x) == PcbNr);
            }
            catch (Exception)
            {
                // not found.
            }
            return tsonic.FromCSV(res);
        }

        public string GetLastEquipmentNumber()
        {
            try
            {
                var text = File.ReadAllLines(FSonicFilePath).Last();
                var split = text.Split(';');
                if(split.Length > 0)
                {
                    // Split always returns at least one element, so this is the first field of the
                    // last line.
                    return split[0];
                }

            } catch(Exception)
            {

            }
            return string.Empty;
        }

        private UInt32 ParsePcbNr(String commadelimited)
        {
            UInt32 res = 0;
            var spl = commadelimited.Split(';');
            if(spl.Length > 0)
            {
                try
                {
                    // Leading zeros are trimmed, so a second field "000123" gives 123; a line with
                    // one field or a non-numeric field throws inside the try and yields 0.
                    res = Convert.ToUInt32(spl[1].TrimStart("0".ToCharArray()));
                }
                catch (Exception)
                {
                    res = 0;
                }
            }
            return res;
        }
    }
}
