// Stands in for a GARRALIA270 device's sensor connectors 2 (black lemo) and 3 (red lemo) wired to
// a SinuTest board (stubs/sinutest, --cable FILE): the resistance the device's ADC reads on a
// connector is the SinuTest's test resistor when the board routes its output to that lemo
// (1k2 path: 1000 ohm, otherwise 100 kohm), an open input (1 Mohm) when it does not.
using System.Globalization;
using System.IO;

namespace GARRALIA270Stub
{
    public partial class GARRALIA270Device
    {
        /// <summary>The SinuTest board's cable state file (null: nothing wired to the connectors).</summary>
        public string CableFile;

        /// <summary>
        /// The resistance on the connector an ADC channel reads (0x22 or 0x25: connector 2, 0x35:
        /// connector 3), or null for any other channel or when no SinuTest is wired.
        /// </summary>
        public float? CableResistance(int adcChannel)
        {
            int connector = adcChannel == 0x22 || adcChannel == 0x25 ? 2 : adcChannel == 0x35 ? 3 : 0;
            if (connector == 0 || CableFile == null || !File.Exists(CableFile))
                return null;
            string[] state = File.ReadAllText(CableFile).Split(' ');
            int switches = int.Parse(state[0], CultureInfo.InvariantCulture);
            int processing = int.Parse(state[1], CultureInfo.InvariantCulture);
            // switch bit 2: output to lemo 2 (black), bit 4: to lemo 3 (red); processing bit 7: 1k2
            bool routed = connector == 2 ? (switches & 0x04) != 0 : (switches & 0x10) != 0;
            if (!routed)
                return 1000000f;
            return (processing & 0x80) != 0 ? 1000f : 100000f;
        }
    }
}
