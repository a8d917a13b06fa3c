using System;
using System.Reflection;
using System.Xml;

namespace SDT.SharedClasses
{
    public partial class SDTDeviceInfo
    {
        /// <summary>
        /// Reads the device's own info XML (as downloaded from the device): every element whose
        /// name matches a property (PcbId, PcbIssue, EquipmentNr ...) sets it.
        /// </summary>
        public void LoadFromDeviceXml(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (XmlNode node in doc.SelectNodes("//*[not(*)]"))
            {
                PropertyInfo prop = typeof(GARRALIA.SharedClasses.GARRALIADeviceInfo).GetProperty("p_" + node.Name);
                if (prop == null || !prop.CanWrite)
                    continue;
                Type type = Nullable.GetUnderlyingType(prop.PropertyType) ?? prop.PropertyType;
                prop.SetValue(this, type.IsEnum ? Enum.Parse(type, node.InnerText) : Convert.ChangeType(node.InnerText, type));
            }
        }
    }
}
