/*
 * Stores and retrieves connection settings for two device types, an IP address and a COM port, as
 * text elements inside a DeviceConnections group in an XML file under the all-users public folder.
 * Every Load and Store call reopens the file through the base OpenDocument before reading or
 * writing, so values come from disk rather than from an earlier load. A missing file is created by
 * the overridden CreateNewXML with Time and Note entries.
 */
using System;
using CyriRia.Helpers;

using SL = SingletonLogger.Logger;

namespace CyriRia.XML
{
    public class XMLDeviceConnection : XML
    {
        /// <summary>
        /// Shared default path; both constructors pass only a file name to the base, so the root
        /// element keeps the base default name.
        /// </summary>
        public static string m_FileName = General.GetAllUsersPublicFolder() + "\\Documents\\SDT\\SDT2XX\\deviceConnection.xml";

        private string m_devConElement = "DeviceConnections";

        private string m_devConSDT270_ipAddress = "SDT270IP";
        private string m_devConSDT170_ComPort = "SDT170ComPort";

        public XMLDeviceConnection() : base(m_FileName)
        {
            m_additionalNote = "Device connectivity parameter file";
        }

        public XMLDeviceConnection(string filename) : base(filename)
        {
            m_additionalNote = "Device connectivity parameter file";
        }

        /// <summary>
        /// Returns true whenever no exception escapes, including when the element is absent and ip
        /// is set to null; false means the read threw and ip is left unchanged.
        /// </summary>
        public bool LoadSDT270IP(ref string ip)
        {
            try
            {
                OpenDocument();
                ip = ReadSubElement(m_devConElement, m_devConSDT270_ipAddress);
                SL.Log.Instance.LogMsg("Reading SDT270 IP address: " + ip, SingletonLogger.Logger.Log.Level.DEBUG);
                return true;
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error reading SDT270 IP address: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
            }
            return false;
        }
        public void StoreSDT270IP(string ip)
        {
            try
            {
                // Reloading first applies the write to the file's current content, and
                // WriteSubElement saves at once; any error is logged and not passed to the caller.
                OpenDocument();
                WriteSubElement(m_devConElement, m_devConSDT270_ipAddress, ip);
                SL.Log.Instance.LogMsg("Reading SDT270 IP address: " + ip, SingletonLogger.Logger.Log.Level.DEBUG);
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error reading SDT270 IP address: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
            }
        }

        public bool LoadSDT170ComPort(ref string comPort)
        {
            try
            {
                OpenDocument();
                comPort = ReadSubElement(m_devConElement, m_devConSDT170_ComPort);
                SL.Log.Instance.LogMsg("Reading SDT170 Com port: " + comPort, SingletonLogger.Logger.Log.Level.DEBUG);
                return true;
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error reading SDT170 Com port: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
            }
            return false;
        }
        public void StoreSDT170ComPort(string comPort)
        {
            try
            {
                OpenDocument();
                WriteSubElement(m_devConElement, m_devConSDT170_ComPort, comPort);
                SL.Log.Instance.LogMsg("Reading SDT170 Com port: " + comPort, SingletonLogger.Logger.Log.Level.DEBUG);
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error reading SDT170 Com port: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
            }
        }

        /// <summary>
        /// Builds a root holding a Time element with the local creation time in the current
        /// culture's format and a Note element with m_additionalNote, e.g.
        /// &lt;UltraWaveAnalysisConfiguration&gt;&lt;Time&gt;…&lt;/Time&gt;&lt;Note&gt;Device
        /// connectivity parameter file&lt;/Note&gt;&lt;/UltraWaveAnalysisConfiguration&gt;.
        /// </summary>
        protected override void CreateNewXML()
        {
            string sLog = "new XML header: ";
            try
            {
                System.Xml.XmlDeclaration xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(xmldecl);
                System.Xml.XmlElement xmlRoot = m_xmlDoc.CreateElement(m_rootElement);

                System.Xml.XmlElement elem;
                elem = m_xmlDoc.CreateElement("Time");
                DateTime now = DateTime.Now;
                elem.InnerText = now.ToString();
                xmlRoot.InsertAfter(elem, xmlRoot.LastChild);
                sLog = sLog + "Time " + elem.InnerText;


                elem = m_xmlDoc.CreateElement("Note");
                elem.InnerText = m_additionalNote;
                xmlRoot.InsertAfter(elem, xmlRoot.LastChild);
                sLog = sLog + "Note " + elem.InnerText;

                // The root is appended after the declaration and only once its children are in
                // place, so the declaration stays first.
                m_xmlDoc.AppendChild(xmlRoot);
                xmlRoot = m_xmlDoc.DocumentElement;
                if (!System.IO.Directory.Exists(p_FileName))
                {
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(p_FileName));
                }
                // There is no stream branch here: the new document is always saved to p_FileName.
                m_xmlDoc.Save(p_FileName);
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error in CreateNewXML (" + sLog + "): " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
            SL.Log.Instance.LogMsg(sLog, SingletonLogger.Logger.Log.Level.WARNING);
        }
    }

}
