/*
 * Carries five integer front-end settings for the sensor setup message and renders them as one
 * readable line. The values stay as int here and are narrowed only when the message is built.
 */
namespace CyriRia.GARRALIA270SocketControl.Entity
{
    /// <summary>
    /// Analog front-end setup sent with the sensor setup message.
    /// </summary>
    public class SensorSetupData
    {
        public int p_mux { get; set; }
        public int p_amplification { get; set; }
        public int p_mixer { get; set; }
        public int p_bypass { get; set; }
        public int p_filter { get; set; }

        public override string ToString()
        {
            return string.Format("mux {0}, amp {1} dB, mixer {2}, bypass {3}, filter {4}",
                p_mux, p_amplification, p_mixer, p_bypass, p_filter);
        }
    }
}
