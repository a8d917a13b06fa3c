// Stand-in for the SinuTest board's test cables to the device under test: the board's switch and
// processing state (which lemo output is routed, whether the 1k2 resistor is switched in), its
// attenuation and DDS word, published in a small file the device stand-in (stubs/GARRALIA270)
// reads when it measures on a sensor connector.
using System.IO;

namespace SinuTestStandIn
{
    public partial class SinuTestBoard
    {
        /// <summary>File the cable state is written to after each request (null: no cable).</summary>
        public string CableFile;

        /// <summary>Writes "switch processing attenuation tuningword" (whole file replaced at once).</summary>
        public void PublishCable()
        {
            if (CableFile == null)
                return;
            string tmp = CableFile + ".tmp";
            File.WriteAllText(tmp, string.Format("{0} {1} {2} {3}", Switch, Processing, Attenuation, TuningWord));
            if (File.Exists(CableFile))
                File.Delete(CableFile);
            File.Move(tmp, CableFile);
        }
    }
}
