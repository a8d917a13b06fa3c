namespace SeltaLix.Entity
{
    /// <summary>
    /// A sensor the SimSensor board emulates: one row of the sensor table (name, equipment number
    /// prefix, calibration date, hard id, identification resistor, channel).
    /// </summary>
    public class Sensor
    {
        public Sensor(string name, string hardId, string calibDate)
        {
            this.p_Name = name;
            this.p_HardId = hardId;
            this.p_CalibDate = calibDate;
        }

        public string p_Name { get; set; }

        public int p_EquipmentNbPrefix { get; set; }

        /// <summary>Calibration date as d/m/yyyy.</summary>
        public string p_CalibDate { get; set; }

        /// <summary>1: black channel, 2: red channel.</summary>
        public int p_Channel { get; set; }

        public string p_HardId { get; set; }

        /// <summary>Identification resistor in hundredths of a kΩ (470 is 4.7 kΩ).</summary>
        public int p_ResistorValue { get; set; }
    }
}
