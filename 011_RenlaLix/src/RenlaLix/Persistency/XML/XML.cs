using System;
using System.Xml;
using SingletonLogger.Logger;

namespace RenlaLix.Persistency.XML
{
	/// <summary>
	/// Summary description for XML.
	/// </summary>
	public class XML
	{
		/// <summary>
		/// Paths without a folder are resolved against the process working directory.
		/// </summary>
		private string m_configFileName = "default.xml";
		protected string m_rootElement = "ApplicationConfiguration";
		protected string m_serialNr = "1234567890";
		protected string m_additionalNote = "Global configuration parameters";
		/// <summary>
		/// Stays empty until OpenDocument loads or creates a file; the read and write helpers need
		/// a loaded document.
		/// </summary>
		protected XmlDocument m_xmlDoc = new XmlDocument();

		public XML(){}
		public XML(string filename)
		{
			m_configFileName = filename;
			m_additionalNote = "XML Object created to read parameters.";
		}
		/// <summary>
		/// defines a new constructor with a different configuration filename and root element
		/// </summary>
		/// <param name="filename">the filename of the configuration file</param>
		/// <param name="root">the title of the root element</param>
		public XML(string filename, string root)
		{
			m_configFileName = filename;
			m_rootElement = root;
		}
		/// <summary>
		/// the filename of the configration file should be written here
		/// </summary>
		public string p_FileName
		{
			set
			{
				m_configFileName = value;
			}
			get
			{
				return m_configFileName;
			}
		}
		/// <summary>
		/// opens the Settings file, if this file exists, else it creates a new one with correct XML header
		/// </summary>
		public virtual void OpenDocument()
		{
			try
			{
				m_xmlDoc.Load(m_configFileName);
				Log.Instance.LogMsg("Opening XML config file " + m_configFileName, SingletonLogger.Logger.Log.Level.INFO);
			}
			catch(System.IO.FileNotFoundException)
			{
				Log.Instance.LogMsg("XML config file " + m_configFileName + "not found, creating new file", SingletonLogger.Logger.Log.Level.WARNING);
				m_xmlDoc = new XmlDocument();
				CreateNewXML();
			}
		}
		/// <summary>
		/// gets the value of the element that has no subelements
		/// </summary>
		/// <param name="element"> the name of the element</param>
		/// <returns> the value as string</returns>
		protected string ReadElement(string element)
		{
			// DocumentElement is null for a document without a root, and iterating it then throws.
			XmlElement root = m_xmlDoc.DocumentElement; // the top element
			string retVal = null;

			try
			{
				foreach (XmlNode n in root)
				{
					if(n.LocalName.Equals(element))
					{
						// InnerText returns the unescaped text of the element.
						retVal = n.InnerText;
					}
				}
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in ReadElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
				throw new Exception(e.Message);
			}
			return retVal;
		}
		private string ReadInElement(XmlNode xmlNode, string name)
		{
			string retVal = null;
			try
			{
				foreach (XmlNode n in xmlNode)
				{
					if(n.NodeType == XmlNodeType.Element && n.LocalName.Equals(name))
					{
						retVal = n.InnerText;
					}
				}
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in ReadInElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
				throw new Exception(e.Message);
			}
			return retVal;
		}
		/// <summary>
		/// reads in a specific subelement that is in a specific element
		/// </summary>
		/// <param name="element">the element to search in.</param>
		/// <param name="name">the subelement to search.</param>
		/// <returns>the value of the searched subelement.</returns>
		protected string ReadSubElement(string element, string name)
		{
			XmlElement root = m_xmlDoc.DocumentElement; // the top element
			string retVal = null;
			try
			{
				foreach (XmlNode n in root)
				{
					if(n.LocalName.Equals(element))
					{
						retVal = ReadInElement(n, name);
					}
				}
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in ReadSubElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
				throw new Exception(e.Message);
			}
			return retVal;
		}
		/// <summary>
		/// Overwrites every matching child, or appends a new one when none exists, then saves the
		/// whole file immediately.
		/// </summary>
		private void WriteInElement(XmlNode xmlNode, string name, string value)
		{
			bool isNeedAppending = false;
			try
			{
				foreach (XmlNode n in xmlNode)
				{
					if(n.NodeType == XmlNodeType.Element && n.LocalName.Equals(name))
					{
						// The value is stored as text, so markup characters are escaped.
						n.InnerText = value;
						isNeedAppending = true;
					}
				}
				if(!isNeedAppending)
				{
					XmlElement xmlE1New = m_xmlDoc.CreateElement(name);
					xmlE1New.InnerText = value;
					xmlNode.InsertAfter(xmlE1New, xmlNode.LastChild);
				}
				m_xmlDoc.Save(m_configFileName);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in WriteInElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
				throw new Exception(e.Message);
			}
		}
		/// <summary>
		/// writes a value into a specific subelement that is in a specific element
		/// </summary>
		/// <param name="elementName">the element to search in.</param>
		/// <param name="name">the subelement to search.</param>
		/// <param name="value">the value to write</param>
		protected void WriteSubElement(string elementName, string name, string value)
		{
			try
			{
				XmlElement root = m_xmlDoc.DocumentElement; // the top element
				// SelectSingleNode with the root name finds the root only when its name matches
				// m_rootElement.
				XmlNode xmlN = m_xmlDoc.SelectSingleNode(m_rootElement);
				XmlNode xmlNodeForWrite = xmlN.SelectSingleNode(elementName); 
				// A missing section is created at the end of the root and then searched for again.
				if(xmlNodeForWrite == null)
				{
					XmlElement xmlE1 = m_xmlDoc.CreateElement(elementName);
					root.InsertAfter(xmlE1, root.LastChild);
				}
				xmlNodeForWrite = xmlN.SelectSingleNode(elementName); 
				WriteInElement(xmlNodeForWrite, name, value);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in WriteSubElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
				throw new Exception(e.Message);
			}
		}
		/// <summary>
		/// writes a value into an element in the xml structure, if the element not exists
		/// it will be created.
		/// </summary>
		/// <param name="elementName">The element to search in.</param>
		/// <param name="value">The value to write.</param>
		protected void WriteElement(string elementName, string value)
		{
			try
			{
				XmlElement root = m_xmlDoc.DocumentElement; // the top element
				XmlNode xmlN = root.SelectSingleNode(elementName); // the element under the root
				if(xmlN == null)
				{
					// The element is created when it does not exist yet.
					XmlElement xmlE1 = m_xmlDoc.CreateElement(elementName);
					root.InsertAfter(xmlE1, root.LastChild);
					xmlN = xmlE1;
				}
				xmlN.InnerText = value;
				m_xmlDoc.Save(m_configFileName);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in WriteSubElement: " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
				throw new Exception(e.Message);
			}
		}
		/// <summary>
		/// creates a new xml config file that has a neutral header
		/// </summary>
		protected virtual void CreateNewXML()
		{
			string s = "new XML header: ";
			try
			{
				// create a root element 
				XmlDeclaration xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
				m_xmlDoc.AppendChild(xmldecl);
				// The root element is appended after the declaration.
				m_xmlDoc.AppendChild(m_xmlDoc.CreateElement(m_rootElement));
				m_xmlDoc.Save(m_configFileName);
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + s + "): " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
				throw new Exception(e.Message);
			}
			Log.Instance.LogMsg(s, SingletonLogger.Logger.Log.Level.WARNING);
		}
	}
}
