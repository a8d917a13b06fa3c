// Stands in for a GARRALIA270 device's sensor connectors 2 (black lemo) and 3 (red lemo) wired to
// a SinuTest board (stubs/sinutest, --cable FILE): the resistance the device's ADC reads on a
// connector is the SinuTest's test resistor when the board routes its output to that lemo
// (1k2 path: 1000 ohm, otherwise 100 kohm), an open input (1 Mohm) when it does not; the signal
// on an amplifier input (mux 0 internal, 1 black, 2 red) is the SinuTest's signal when the board
// routes its output there (its level from the board's attenuation and path), nothing otherwise.
using System;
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
            int[] state = CableState();
            if (connector == 0 || state == null)
                return null;
            // switch bit 2: output to lemo 2 (black), bit 4: to lemo 3 (red); processing bit 7: 1k2
            bool routed = connector == 2 ? (state[0] & 0x04) != 0 : (state[0] & 0x10) != 0;
            if (!routed)
                return 1000000f;
            return (state[1] & 0x80) != 0 ? 1000f : 100000f;
        }

        /// <summary>
        /// The level the ADC reads on a connector's A or B line (0x21/0x22: connector 2, 0x31/0x32:
        /// connector 3) while the SinuTest drives its DC output onto that line (processing: bypass
        /// and 1k2 set, filter and external generator clear, bit 5 lemo 2, bit 6 line B): the
        /// input stage's 2.5 V; null for any other channel or state.
        /// </summary>
        public float? CableDcVolts(int adcChannel)
        {
            int[] state = CableState();
            int connector = adcChannel >> 4, line = adcChannel & 0x0F;
            if (state == null || (connector != 2 && connector != 3) || (line != 1 && line != 2) || (state[1] & 0x9C) != 0x84)
                return null;
            bool onLine = ((state[1] & 0x20) != 0) == (connector == 2) && ((state[1] & 0x40) != 0) == (line == 2);
            return onLine ? 2.5f : (float?)null;
        }

        /// <summary>
        /// The signal in Vrms on an amplifier input (0 internal: switch bit 1, 1 black: bit 2, 2
        /// red: bit 4, 3: the S2S AB line), or null when no SinuTest is wired.
        /// </summary>
        public float? CableInputRms(int mux)
        {
            int[] state = CableState();
            if (state == null)
                return null;
            int bit = mux == 0 ? 0x02 : mux == 1 ? 0x04 : mux == 2 ? 0x10 : 0;
            // the fourth input (mux 3) takes the board's S2S AB line (processing bit 0)
            if (mux == 3 ? (state[1] & 0x01) == 0 : (state[0] & bit) == 0)
                return 0f;
            // attenuation byte as the driver writes it: below 32 dB the steps; 32 to 63 dB the steps
            // with bit 7 set; 64 dB and up the steps beyond 64 with bits 5, 6 and 7 set. The signal
            // is 70 dBuV less that on the bypass path (processing bit 2), 100 dBuV less it filtered.
            int att = state[2];
            int db = (att & 0xE0) == 0xE0 ? 64 + (att & 0x1F) : att & 0x7F;
            int level = ((state[1] & 0x04) != 0 ? 70 : 100) - db;
            return (float)(Math.Pow(10d, level / 20d) * 1e-6);
        }

        /// <summary>The SinuTest's switch, processing and attenuation bytes, or null when nothing is wired.</summary>
        private int[] CableState()
        {
            if (CableFile == null || !File.Exists(CableFile))
                return null;
            string[] state = File.ReadAllText(CableFile).Split(' ');
            return new[] { int.Parse(state[0], CultureInfo.InvariantCulture), int.Parse(state[1], CultureInfo.InvariantCulture), int.Parse(state[2], CultureInfo.InvariantCulture) };
        }
    }
}
