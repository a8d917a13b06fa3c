/*
 * Stores and retrieves one IP address string in an XML file, under a DeviceConnections element,
 * using the base class's read and write helpers. Each call reloads the file first, so a missing
 * file is created through the CreateNewXML override with Time and Note children. Loading reports
 * success as a bool, storing reports nothing, and both only log exceptions.
 */
using System;

using System.Xml;
using SingletonLogger.Logger;

namespace ObmeRex.XML
{
    /// <summary>
    /// Entity class to access XMLDeviceConnection file
    /// </summary>
    /// <remarks>Usually this file is opened, modified, and then closed in a block
    /// To avoid duplicate opening / closing for each single modification,
    /// the currently desired approach right now is to open during construction,
    /// and then close / save it on destruction. </remarks>
    class XMLDeviceConnection : XML
    {
        /// <summary>
        /// The parameterless constructor reads this static at construction time, so changing it
        /// affects only objects created later.
        /// </summary>
        public static string m_FileName = "deviceConnection.xml";

        /// <summary>
        /// element 
        /// </summary>
        private string m_devConElement = "DeviceConnections";
        /// <summary>
        /// field names 
        /// </summary>
        private string m_devConGARRALIA270_IPAddress = "GARRALIA270IP";
        

        public XMLDeviceConnection() : base(m_FileName)
        {
            // Overrides the base constructor's note; it becomes the Note text if OpenDocument has
            // to create the file.
            m_additionalNote = "Device connectivity parameter file";
        }

        public XMLDeviceConnection(string filename)
            : base(filename)
        {
            m_additionalNote = "Device connectivity parameter file";
        }

        /// <summary>
        /// Returns true whenever no exception occurs, including when the element is absent and ip
        /// comes back null; on false, ip keeps the value the caller passed in.
        /// </summary>
        public bool LoadGARRALIA270IP(ref string ip)
        {
            try
            {
                OpenDocument();
                ip = ReadSubElement(m_devConElement, m_devConGARRALIA270_IPAddress);
                Log.Instance.LogMsg("Reading GARRALIA270 IP address: " + ip, Log.Level.Info);
                return true;
            }
            catch (System.Exception ex)
            {
                Log.Instance.LogMsg("Error reading GARRALIA270 IP address: " + ex.Message, Log.Level.Error);
            }
            return false;
        }

        public void StoreGARRALIA270IP(string ip)
        {
            try
            {
                // WriteSubElement adds DeviceConnections under the root if it is missing and saves
                // the file immediately after the value is written.
                OpenDocument();
                WriteSubElement(m_devConElement, m_devConGARRALIA270_IPAddress, ip);
                Log.Instance.LogMsg("Reading GARRALIA270 IP address: " + ip, Log.Level.Info);
            }
            catch (System.Exception ex)
            {
                // Errors, such as an ip string that is not valid markup, are only logged, so the
                // caller cannot tell that the store failed.
                Log.Instance.LogMsg("Error reading GARRALIA270 IP address: " + ex.Message, Log.Level.Error);
            }
        }

        /// <summary>
        /// Builds a declaration and a root holding Time and Note, and saves at once so the
        /// following read or write finds the root element.
        /// </summary>
        protected override void CreateNewXML()
        {
            string message = "new XML header: ";
            try
            {
                XmlDeclaration xmlDeclaration = this.m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                this.m_xmlDoc.AppendChild(xmlDeclaration);
                XmlElement root = this.m_xmlDoc.CreateElement(m_rootElement);
                
                XmlElement elem = this.m_xmlDoc.CreateElement("Time");
                elem.InnerText = DateTime.Now.ToString();
                root.InsertAfter(elem, root.LastChild);

                message += "Time " + elem.InnerText;
                
                elem = this.m_xmlDoc.CreateElement("Note");
                elem.InnerText = m_additionalNote;
                root.InsertAfter(elem, root.LastChild);

                message += "Note " + elem.InnerText;
                
                this.m_xmlDoc.AppendChild(root);
                root = this.m_xmlDoc.DocumentElement;
                this.m_xmlDoc.Save(this.p_FileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + message + "): " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
            Log.Instance.LogMsg(message, Log.Level.Warn);
        }
    }
}
