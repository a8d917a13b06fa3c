using System.Xml;

namespace SDT.SharedClasses
{
    /// <summary>
    /// Device identification read from the device's own info XML file (older SDT name).
    /// </summary>
    public class SDTDeviceInfo : GARRALIA.SharedClasses.GARRALIADeviceInfo
    {
        /// <summary>
        /// Takes every element whose name matches a property (EquipmentNr, PcbIssue, ...).
        /// </summary>
        public void LoadFromDeviceXml(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlNode node in doc.SelectNodes("//*[not(*)]"))
            {
                var prop = typeof(GARRALIA.SharedClasses.GARRALIADeviceInfo).GetProperty("p_" + node.Name);
                if (prop != null)
                    prop.SetValue(this, System.Convert.ChangeType(node.InnerText, prop.PropertyType));
            }
        }
    }
}

namespace SDT.SharedClasses.Enums
{
    public enum SoftwareCode { SDT270 }
}
