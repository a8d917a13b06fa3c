// Stands in for the GARRALIA270 device: the sensor checks 006 (MisaRel) runs in its functional
// test, the I2C chip of a sensor connector (it reads back what it is sent) and the TEDS id of the
// sensor on connector 3; the device record of a board fresh from production (its PCB serial id
// and issue, no PCB or equipment number yet) that 006 registers; a key uploaded for an equipment
// number gives the device that number, as 006 expects after its new key upload; its parameter
// table, kept from what the calibration writes.
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.Serialization;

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

        /// <summary>
        /// Stores the device record production leaves: the PCB serial id (from the PCB id) and
        /// issue, nothing registered yet.
        /// </summary>
        public void StoreFactoryDeviceInfo()
        {
            StoreDeviceInfo(new GARRALIA.SharedClasses.GARRALIADeviceInfo { p_PcbSerialId = PcbId.ToString("X12"), p_PcbIssue = PcbIssue });
        }

        /// <summary>Stores a device record as the device keeps it (XML text, as the digital channel writes it).</summary>
        public void StoreDeviceInfo(GARRALIA.SharedClasses.GARRALIADeviceInfo info)
        {
            StringWriter sw = new StringWriter();
            new XmlSerializer(typeof(GARRALIA.SharedClasses.GARRALIADeviceInfo)).Serialize(sw, info);
            Records["DeviceInfo"] = sw.ToString();
        }

        /// <summary>
        /// Keeps the device's parameter table (its "Parameters" record, 006's "Read all par.") from
        /// the records the calibration wrote: each value of the virtual ground record and of the
        /// compensation record of each band (standard 38400, base 0) as "name=value;".
        /// </summary>
        private void StoreParameters()
        {
            StringBuilder table = new StringBuilder();
            foreach (string record in new[] { "VirtualGroundCompensation", "Compensation38400", "Compensation0" })
                if (Records.ContainsKey(record))
                    foreach (XElement e in XElement.Parse(Records[record]).Elements())
                        table.Append(e.Name.LocalName).Append('=').Append(e.Value).Append(';');
            Records["Parameters"] = table.ToString();
        }

        /// <summary>
        /// A key made for an equipment number (the Extranet stand-in's key names it: "... for
        /// &lt;equipment no&gt; pcb ...") numbers the device: its device record takes that number.
        /// </summary>
        private void ApplyKeyEquipmentNr()
        {
            Match m = Regex.Match(Encoding.ASCII.GetString(Key), @" for (\d+) pcb ");
            string record;
            if (!m.Success || !Records.TryGetValue("DeviceInfo", out record))
                return;
            GARRALIA.SharedClasses.GARRALIADeviceInfo info = (GARRALIA.SharedClasses.GARRALIADeviceInfo)new XmlSerializer(typeof(GARRALIA.SharedClasses.GARRALIADeviceInfo)).Deserialize(new StringReader(record));
            info.p_EquipmentNr = long.Parse(m.Groups[1].Value);
            StoreDeviceInfo(info);
        }
    }
}
