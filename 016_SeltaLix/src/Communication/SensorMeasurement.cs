namespace SeltaLix.Communication
{
    /// <summary>
    /// One reading of the SimSensor board: the power seen on the black and red channels (dBµV),
    /// the accelerometer level (g) and the board temperature (°C).
    /// </summary>
    public class SensorMeasurement
    {
        public double p_BlackPwr { get; set; }

        public double p_RedPwr { get; set; }

        public double p_AccelPwr { get; set; }

        public double p_Temperature { get; set; }
    }
}
