/*
 * Base for XML-backed settings objects that keep one XmlDocument and read or write text elements
 * under its root. An object works in file mode when p_FileName is non-null, loading and saving
 * that path, or in stream mode when it is null, loading from and saving back into p_XMLStream as a
 * string. Callers open the document first with OpenDocument, which builds a fresh one through the
 * overridable CreateNewXML when the file or its folder is missing. The protected Read and Write
 * helpers then match the root's children by local name, and every write persists the whole
 * document at once.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;
using CyriRia.Helpers;

using SL = SingletonLogger.Logger;

namespace CyriRia.XML
{
    public abstract class XML
    {
        #region Data Cetegory

        /// <summary>
        /// Default path for the parameterless constructor; setting it to null through p_FileName
        /// switches the object to stream mode.
        /// </summary>
        private string m_configFileName = General.GetAllUsersPublicFolder() + "\\Documents\\SDT\\SDT270Updater\\default.xml";
        /// <summary>
        /// In stream mode OpenDocument parses this text, and every write replaces it with the
        /// serialized document.
        /// </summary>
        private string m_xmlStream = string.Empty;

        /// <summary>
        /// Root element name that CreateNewXML creates and that WriteSubElement and WriteElement
        /// look up.
        /// </summary>
        protected string m_rootElement = "UltraWaveAnalysisConfiguration";
        protected string m_serialNr = "1234567890";
        protected string m_additionalNote = "Global configuration parameters";
        protected System.Xml.XmlDocument m_xmlDoc = new XmlDocument();
        #endregion

        #region Public Methods

        /// <summary>
        /// Default constructor
        /// </summary>
        public XML()
        {

        }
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
        /// xmlStream is parsed by OpenDocument only while the file name is null; with a non-null
        /// file name the file is read instead.
        /// </summary>
        public XML(string filename, string root, string xmlStream)
        {
            m_xmlStream = xmlStream;
            m_configFileName = filename;
            m_rootElement = root;
        }

        public virtual void OpenDocument()
        {
            try
            {
                if (m_configFileName != null)
                {
                    m_xmlDoc.Load(m_configFileName);
                    SL.Log.Instance.LogMsg("Opening XML config file " + m_configFileName, SingletonLogger.Logger.Log.Level.DEBUG);
                }
                else
                {
                    m_xmlDoc.LoadXml(m_xmlStream);
                    SL.Log.Instance.LogMsg("Opening XML stream.", SingletonLogger.Logger.Log.Level.DEBUG);
                }
            }
            catch (DirectoryNotFoundException e)
            {
                // A missing folder or file resets the document so no partial load remains, and
                // CreateNewXML builds and saves a new one; an exception thrown there escapes this
                // method, since sibling catch clauses do not catch it.
                SL.Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file\n" + e.Message, SingletonLogger.Logger.Log.Level.WARNING);
                m_xmlDoc = new System.Xml.XmlDocument();
                CreateNewXML();
            }
            catch (FileNotFoundException)
            {
                SL.Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file", SingletonLogger.Logger.Log.Level.WARNING);
                m_xmlDoc = new System.Xml.XmlDocument();
                CreateNewXML();
            }
            catch (Exception e)
            {
                // Any other failure, such as malformed XML, is only logged at warning level and
                // not rethrown, so the caller continues with whatever m_xmlDoc holds.
                SL.Log.Instance.LogMsg("Cannot open XML document.\n" + e.Message, SingletonLogger.Logger.Log.Level.WARNING);
            }
        }

        /// <summary>
        /// read in the inner content of the elements from the xml document.
        /// </summary>
        private string ReadInElement(XmlNode xmlNode, string name)
        {
            string parameter = null;
            try
            {
                // Scans every direct child without stopping, so with duplicates the last match
                // wins and null is returned when none match; text and comment nodes are skipped by
                // the element check.
                foreach (XmlNode xmlChild in xmlNode)
                {
                    if (xmlChild.NodeType.Equals(XmlNodeType.Element))
                    {
                        if (xmlChild.LocalName.Equals(name))
                        {
                            // InnerXml keeps markup, so a child holding nested elements comes back
                            // as their raw XML text, e.g. "<a>1</a>".
                            parameter = xmlChild.InnerXml;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error in ReadInElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                // The new Exception carries only the message; the original type and stack trace do
                // not reach callers.
                throw new Exception(e.Message);
            }
            return parameter;
        }
        /// <summary>
        /// read in the inner content of the elements from the xml document.
        /// </summary>
        private Hashtable ReadSomeInElement(XmlNode xmlNode, string name)
        {
            Hashtable parameter = new Hashtable();
            try
            {
                foreach (XmlNode xmlChild in xmlNode)
                {
                    if (xmlChild.NodeType.Equals(XmlNodeType.Element))
                    {
                        if (xmlChild.LocalName.Equals(name))
                        {
                            // Key is the child's InnerXml and value its InnerText; two matching
                            // children with equal content make Hashtable.Add throw, which ends the
                            // scan through the rethrow below.
                            parameter.Add(xmlChild.InnerXml, xmlChild.InnerText);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error in ReadInElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
            return parameter;
        }
        /// <summary>
        /// Read in the element according to the certain root element.
        /// </summary>
        protected string ReadSubElement(string element, string name)
        {
            // DocumentElement is null when the document has no root, and the foreach then fails;
            // that failure is rethrown as a plain Exception.
            XmlElement xmlRoot = m_xmlDoc.DocumentElement;

            string val = null;
            try
            {
                foreach (XmlNode subNode in xmlRoot)
                {
                    // Every root child named element is searched and each match overwrites val, so
                    // if a later group lacks name the result is null even though an earlier group
                    // had it.
                    if (subNode.LocalName.Equals(element))
                    {
                        val = ReadInElement(subNode, name);
                    }
                }
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error in ReadSubElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
            return val;
        }
        /// <summary>
        /// Read in the element according to the certain root element.
        /// </summary>
        protected Hashtable ReadSubElements(string element, string name)
        {
            XmlElement xmlRoot = m_xmlDoc.DocumentElement;

            // Stays null, not an empty table, when no root child matches element.
            Hashtable val = null;
            try
            {
                foreach (XmlNode subNode in xmlRoot)
                {
                    if (subNode.LocalName.Equals(element))
                    {
                        val = ReadSomeInElement(subNode, name);
                    }
                }
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error in ReadSubElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
            return val;
        }

        protected string ReadElement(string element)
        {
            XmlElement xmlRoot = m_xmlDoc.DocumentElement;

            string val = null;
            try
            {
                foreach (XmlNode subNode in xmlRoot)
                {
                    if (subNode.LocalName.Equals(element))
                    {
                        // Only direct children of the root are read: for
                        // <DeviceInformation><EqNr>7</EqNr></DeviceInformation>,
                        // ReadElement("EqNr") returns "7".
                        val = subNode.InnerXml;
                    }
                }
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error in ReadElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
            return val;
        }
        /// <summary>
        /// Write in the element according to the certain root element.
        /// </summary>
        private void WriteInElement(XmlNode xmlNode, string name, string value)
        {
            // All matching children receive the value, not just the first; the flag only records
            // whether any existed.
            bool status = false;
            try
            {
                foreach (XmlNode xmlChild in xmlNode)
                {
                    if (xmlChild.NodeType.Equals(XmlNodeType.Element))
                    {
                        if (xmlChild.LocalName.Equals(name))
                        {
                            xmlChild.InnerXml = value;
                            status = true;
                        }
                    }
                }
                if (!status)
                {
                    // InsertAfter with LastChild appends the new node as the final child; when
                    // there are no children LastChild is null and the node is inserted at the
                    // start.
                    XmlNode newElem = m_xmlDoc.CreateElement(name);
                    // Setting InnerXml parses value as markup, so a "<" or "&" in it must form
                    // valid XML or the write fails.
                    newElem.InnerXml = value;
                    xmlNode.InsertAfter(newElem, xmlNode.LastChild);
                }
                // Each write saves the whole document to the file, or in stream mode serializes it
                // into m_xmlStream through ToString, which subclasses may override.
                if (m_configFileName != null)
                {
                    m_xmlDoc.Save(m_configFileName);
                }
                else
                {
                    m_xmlStream = ToString();
                }
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error in WriteInElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Write in the element according to the certain root element.
        /// </summary>
        protected void WriteSubElement(string elementName, string name, string value)
        {
            try
            {
                XmlElement xmlRoot = m_xmlDoc.DocumentElement;
                // SelectSingleNode on the document with the bare root name matches only when the
                // root element has exactly that name; otherwise xmlParent is null and the next
                // line throws, ending in the rethrow below.
                XmlNode xmlParent = m_xmlDoc.SelectSingleNode(m_rootElement);
                XmlNode xmlElement = xmlParent.SelectSingleNode(elementName);

                // A missing group is created under the root and looked up again so WriteInElement
                // gets the attached node. Example: with only <UltraWaveAnalysisConfiguration/>,
                // WriteSubElement("DeviceConnections", "SDT270IP", "X") adds <DeviceConnections>
                // and then <SDT270IP>X</SDT270IP> inside it.
                if (xmlElement == null)
                {
                    XmlNode newElem = m_xmlDoc.CreateElement(elementName);
                    xmlRoot.InsertAfter(newElem, xmlRoot.LastChild);
                }
                xmlElement = xmlParent.SelectSingleNode(elementName);
                WriteInElement(xmlElement, name, value);
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error in WriteSubElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Write in the element according to the certain root element.
        /// </summary>
        protected void WriteElement(string elementName, string value)
        {
            try
            {
                XmlElement xmlRoot = m_xmlDoc.DocumentElement;
                // xmlParent is the root element itself, so when it is found elementName is not
                // used and value replaces the root's entire content.
                XmlNode xmlParent = m_xmlDoc.SelectSingleNode(m_rootElement);

                // Only when no root with m_rootElement's name exists is a new elementName child
                // appended under the actual root and filled instead.
                if (xmlParent == null)
                {
                    XmlNode newElem = m_xmlDoc.CreateElement(elementName);
                    xmlRoot.InsertAfter(newElem, xmlRoot.LastChild);
                    xmlParent = newElem;
                }
                xmlParent.InnerXml = value;

                if (m_configFileName != null)
                {
                    m_xmlDoc.Save(m_configFileName);
                }
                else
                {
                    m_xmlStream = ToString();
                }
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error in WriteSubElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// The base version writes the declaration and an empty root element. Subclasses override this to build their
        /// own root content.
        /// </summary>
        protected virtual void CreateNewXML()
        {
            string sLog = "new XML header: ";
            try
            {
                // The declaration goes first and then the root; a document that already has a root
                // element would make the second AppendChild throw, so OpenDocument resets m_xmlDoc
                // before calling this.
                XmlDeclaration xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
                m_xmlDoc.AppendChild(xmldecl);
                m_xmlDoc.AppendChild(m_xmlDoc.CreateElement(m_rootElement));

                if (m_configFileName != null)
                {
                    // CreateDirectory receives the file's parent folder and does nothing if that
                    // folder already exists, so the save below has a folder to write into.
                    if (!Directory.Exists(m_configFileName))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(m_configFileName));
                    }
                    m_xmlDoc.Save(m_configFileName);
                }
                else
                {
                    m_xmlStream = ToString();
                }
            }
            catch (Exception e)
            {
                SL.Log.Instance.LogMsg("Error in CreateNewXML (" + sLog + "): " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                throw new Exception(e.Message);
            }
            SL.Log.Instance.LogMsg(sLog, SingletonLogger.Logger.Log.Level.WARNING);
        }

        public string p_FileName
        {
            get { return m_configFileName; }
            set { m_configFileName = value; }
        }

        public string p_XMLStream
        {
            get { return m_xmlStream; }
            set { m_xmlStream = value; }
        }

        public override string ToString()
        {
            // Serializes the whole current document, declaration included; this is the text that
            // stream-mode writes store in m_xmlStream.
            System.IO.StringWriter sw = new System.IO.StringWriter();
            XmlTextWriter xtw = new XmlTextWriter(sw);
            m_xmlDoc.WriteTo(xtw);

            return sw.ToString();
        }

        #endregion
    }
}
