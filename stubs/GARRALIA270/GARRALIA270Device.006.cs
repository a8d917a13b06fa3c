// Stands in for the GARRALIA270 device: the sensor checks 006 (MisaRel) runs in its functional
// test, the I2C chip of a sensor connector (it reads back what it is sent) and the TEDS id of the
// sensor on connector 3.
using System.Collections.Generic;

namespace GARRALIA270Stub
{
    public partial class GARRALIA270Device
    {
        /// <summary>Connectors with a sensor whose I2C chip answers.</summary>
        public readonly HashSet<int> I2CSensors = new HashSet<int> { 2, 3 };

        /// <summary>TEDS id of the sensor on connector 3 (0: no TEDS sensor).</summary>
        public int TedsId = 45;

        /// <summary>The chip echoes the data word; an empty connector reads back 0xFF.</summary>
        public int I2CReadBack(int sensor, int data)
        {
            return I2CSensors.Contains(sensor) ? data : 0xFF;
        }
    }
}
