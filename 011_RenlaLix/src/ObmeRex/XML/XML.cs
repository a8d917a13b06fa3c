using System;
using System.IO;
using System.Xml;

using SingletonLogger.Logger;

namespace ObmeRex.XML
{
    /// <summary>
    /// Base class for all XML configuration handling classes. 
    /// This class comes only with XML handling methods
    /// </summary>
    class XML
    {

        /// <summary>
        /// This is a relative name, so XmlDocument.Load and Save resolve it against the process
        /// working directory, not the executable folder.
        /// </summary>
        private string m_configFileName = "default.xml";
        /// <summary>
        /// name of the root element inside the XML configuration file
        /// </summary>
        protected string m_rootElement = "UltraWaveAnalysisConfiguration";
        /// <summary>
        /// serial number
        /// </summary>
        protected string m_serialNr = "1234567890";
        /// <summary>
        /// stores additional parameters (e.g. creating time and other infos)
        /// </summary>
        protected string m_additionalNote = "Global configuration parameters";
        /// <summary>
        /// the XML document
        /// </summary>
        protected XmlDocument m_xmlDoc = new XmlDocument();

        /// <summary>
        /// Constructor overload to create empty configuration file.
        /// </summary>
        public XML()
        {
        }

        /// <summary>
        /// The root element name keeps its default; the subclasses shown pass only the file name.
        /// </summary>
        public XML(string filename)
        {
            m_configFileName = filename;
            m_additionalNote = "XML Object created to read parameters.";
        }

        public XML(string filename, string root)
        {
            m_configFileName = filename;
            m_rootElement = root;
        }

        /// <summary>
        /// Each call reloads the file and discards unsaved changes in m_xmlDoc. Only a missing file
        /// is handled here; malformed XML or a missing directory reaches the caller.
        /// </summary>
        public virtual void OpenDocument()
        {
            try
            {
                this.m_xmlDoc.Load(m_configFileName);
                Log.Instance.LogMsg("Opening XML config file " + m_configFileName, Log.Level.Info);
            }
            /* in case that the file is not found, load a new file should be created */
            /* specification in CreateNewXML() is done in child class */
            catch (FileNotFoundException)
            {
                Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file", Log.Level.Warn);
                // This starts from an empty document so that CreateNewXML adds its declaration to
                // nothing else.
                this.m_xmlDoc = new XmlDocument();
                CreateNewXML();
            }
        }

        /// <summary>
        /// Read in a value
        /// </summary>
        /// <param name="xmlNode">XMLNode to search in</param>
        /// <param name="name">value that should be read in</param>
        /// <returns></returns>
        private string ReadInElement(XmlNode xmlNode, string name)
        {
            // If several elements match, the last one wins; if none does, the result is null.
            // InnerXml returns markup, so a stored text "a&b" comes back as "a&amp;b".
            string strValue = null;
            try
            {
                /* iterate over elements */
                foreach (XmlNode element in xmlNode)
                    /* check element for type and name */
                    if ((element.NodeType == XmlNodeType.Element) &&
                        (element.LocalName.Equals(name)))
                        /* read in value of element */
                        strValue = element.InnerXml;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in ReadInElement: " + ex.Message, Log.Level.Error);
                // Callers see a plain Exception that carries only the message.
                throw new Exception(ex.Message);
            }

            return strValue;
        }

        /// <summary>
        /// This searches only the direct children of the root; the last matching section wins. It
        /// returns null if the section or the field is missing. An empty document has no root, and
        /// that error is rethrown as a plain Exception.
        /// </summary>
        protected string ReadSubElement(string element, string name)
        {
            XmlElement root = this.m_xmlDoc.DocumentElement;
            string result = null;
            try
            {
                /* iterate over elements */
                foreach (XmlNode elem in root)
                    /* find named element */
                    if (elem.LocalName.Equals(element))
                        result = ReadInElement(elem, name);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in ReadSubElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// This reads a direct child of the root, not a field inside a section.
        /// </summary>
        protected string ReadElement(string element)
        {
            XmlElement root = this.m_xmlDoc.DocumentElement;
            string result = null;
            try
            {
                /* iterate over elements */
                foreach (XmlNode elem in root)
                    /* find named element */
                    if (elem.LocalName.Equals(element))
                        result = elem.InnerXml;
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in ReadElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Write in a element
        /// </summary>
        /// <param name="xmlNode">XMLNode to store value in</param>
        /// <param name="name">Name of </param>
        /// <param name="value"></param>
        /// <returns></returns>
        /// <remarks>Replace field's content, if name already exists, or create element otherwise</remarks>
        private void WriteInElement(XmlNode xmlNode, string name, string value)
        {
            // Every matching element is overwritten, not only the first. With no match, a new
            // element is appended as the last child.
            bool isExisting = false;
            try
            {
                /* iterate over elements */
                foreach (XmlNode element in xmlNode)
                    /* check element for type and name */
                    if ((element.NodeType == XmlNodeType.Element) &&
                        (element.LocalName.Equals(name)))
                    {
                        /* write out value of element */
                        element.InnerXml = value;
                        isExisting = true;
                    }
                /* value was not yet written out and should be stored for the first time */
                if (!isExisting)
                {
                    XmlElement elem = this.m_xmlDoc.CreateElement(name);
                    // InnerXml parses the value as markup: "a&amp;b" stores the text "a&b", while
                    // "a<b" throws.
                    elem.InnerXml = value;
                    xmlNode.InsertAfter(elem, xmlNode.LastChild);
                }

                // The file is saved on every field write, so storing five fields saves it five
                // times.
                this.m_xmlDoc.Save(m_configFileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteInElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
        }

        protected void WriteSubElement(string elementName, string name, string value)
        {
            try
            {
                XmlElement root = this.m_xmlDoc.DocumentElement;

                // This is an XPath relative to the document node, so it finds the root only when
                // its name equals m_rootElement. The section must be a direct child of the root.
                XmlNode mainNode = this.m_xmlDoc.SelectSingleNode(m_rootElement);
                XmlNode subNode = mainNode.SelectSingleNode(elementName);
                if (subNode == null)
                {
                    XmlElement device = this.m_xmlDoc.CreateElement(elementName);
                    root.InsertAfter(device, root.LastChild);
                }
                // The query runs again so that subNode refers to the element just inserted.
                subNode = mainNode.SelectSingleNode(elementName);

                WriteInElement(subNode, name, value);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteSubElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// This replaces the whole content of the root, sections included, with value and then
        /// saves.
        /// </summary>
        protected void WriteElement(string elementName, string value)
        {
            try
            {
                XmlElement root = this.m_xmlDoc.DocumentElement;

                XmlNode mainNode = this.m_xmlDoc.SelectSingleNode(m_rootElement);
                if (mainNode == null)
                {
                    XmlElement device = this.m_xmlDoc.CreateElement(elementName);
                    root.InsertAfter(device, root.LastChild);
                }
                mainNode.InnerXml = value;
                this.m_xmlDoc.Save(m_configFileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in WriteSubElement: " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// OpenDocument calls this when the file is missing; the subclasses shown override it to
        /// build the root with Time and Note.
        /// </summary>
        protected virtual void CreateNewXML()
        {
            string message = "new XML header: ";
            try
            {
                XmlDeclaration xmlDeclaration = this.m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                this.m_xmlDoc.AppendChild(xmlDeclaration);
                this.m_xmlDoc.AppendChild(this.m_xmlDoc.CreateElement(m_rootElement));
                this.m_xmlDoc.Save(this.m_configFileName);
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("Error in CreateNewXML (" + message + "): " + ex.Message, Log.Level.Error);
                throw new Exception(ex.Message);
            }
            Log.Instance.LogMsg(message, Log.Level.Warn);
        }

        /// <summary>
        /// gets the file name of the XML file
        /// </summary>
        public string p_FileName
        {
            get
            {
                return this.m_configFileName;
            }
            set
            {
                this.m_configFileName = value;
            }
        }
    }
}
