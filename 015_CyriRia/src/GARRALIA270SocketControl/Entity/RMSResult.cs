using System;

namespace CyriRia.GARRALIA270SocketControl.Entity
{
    /// <summary>
    /// One RMS reading of the measurement thread, in Vrms at the amplifier output.
    /// </summary>
    public class RMSResult
    {
        public float p_Rms { get; set; }

        /// <summary>
        /// The reading at the input in dBµV: the amplification (dB) is removed first, as in
        /// GARRALIA270Communication.RMSRead.
        /// </summary>
        public float ReadRmsdB(int ampdB)
        {
            float amplification = (float)Math.Pow(10d, ampdB / 20d);
            float rms_uV = p_Rms / amplification / 1e-06f;
            return (float)(20 * Math.Log10(rms_uV));
        }
    }
}
