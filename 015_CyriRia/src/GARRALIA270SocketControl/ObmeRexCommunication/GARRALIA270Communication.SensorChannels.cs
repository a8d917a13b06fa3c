namespace CyriRia.GARRALIA270SocketControl.ObmeRexCommunication
{
    /// <summary>
    /// The sensor inputs and DC channels under the names 011's calibration workflow uses.
    /// </summary>
    public partial class GARRALIA270Communication
    {
        /// <summary>Ultrasound sensor inputs (SetupDevice sensor number, SinuTest channel).</summary>
        public enum Channel : int { US1 = 2, US2 = 3 }

        /// <summary>DC ADC channels (sensor index in the high nibble, 5: its resistor).</summary>
        public enum ID : int { R_SENSORT2 = (2 << 4) | 5, R_SENSORT3 = (3 << 4) | 5 }
    }
}
