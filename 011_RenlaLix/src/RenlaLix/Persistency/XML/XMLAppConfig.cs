/*
 * Reads and writes database connection settings as child elements of a DatabaseParameters element
 * in an XML file, using the lookup and write helpers of the XML base class. Both public calls
 * reopen the file first. When it is missing, the base OpenDocument calls the CreateNewXML override
 * here, which saves a root holding Time and Note elements. Failures in either call are logged and
 * not rethrown, so the caller gets no signal beyond the log.
 */
using System;
using System.Xml;
using RenlaLix.Persistency.Model;
using SingletonLogger.Logger;

namespace RenlaLix.Persistency.XML
{
	/// <summary>
	/// Summary description for XMLAppConfig.
	/// </summary>
	public class XMLAppConfig : XML
	{
		/// <summary>
		/// Public and static, so changing it alters which file later parameterless instances open.
		/// </summary>
		public static string m_FileName = "AppConfig.xml";

        private string m_databaseElement = "DatabaseParameters";
        private string m_databaseProvider = "Provider";
        private string m_databaseHost = "Host";
        private string m_databaseUser = "User";
        private string m_databasePassword = "Password";
        private string m_databaseDatabaseName = "Database";

		public XMLAppConfig() : base(m_FileName)
		{
			m_additionalNote = "UltraWave Analysis configuration file";
		}

        public XMLAppConfig(string filename) : base(filename)
        {
            m_additionalNote = "UltraWave Analysis configuration file";
        }

		/// <summary>
		/// Loads the database connection parameter from the config file in a database object.
		/// </summary>
		/// <param name="db">the database object</param>
        public void LoadDataBaseParameters(ref DBConnection db)
        {
            try
            {
                // A file without a DatabaseParameters element, such as a newly created one, makes
                // every ReadSubElement below return null, and the properties become null.
                OpenDocument();

                // for mySQL
                db.Provider = ReadSubElement(m_databaseElement, m_databaseProvider);
                db.ServerHost = ReadSubElement(m_databaseElement, m_databaseHost);
                db.UserName = ReadSubElement(m_databaseElement, m_databaseUser);
                db.Password = ReadSubElement(m_databaseElement, m_databasePassword);
                db.Database = ReadSubElement(m_databaseElement, m_databaseDatabaseName);

                Log.Instance.LogMsg("Reading database configuration parameters: " + db.ToString(), SingletonLogger.Logger.Log.Level.INFO);
            }
            catch (Exception ex)
            {
                // Swallowed: settings assigned before the failure stay, and the rest keep their
                // earlier values.
                Log.Instance.LogMsg("Error reading database configuration parameters: " + ex.Message, SingletonLogger.Logger.Log.Level.ERROR);
            }
        }
        public void StoreDataBaseParameters(DBConnection db)
		{
			try
			{
				// Reloads the file so writes go into its current content. Each WriteSubElement
				// then saves the whole file, so a failure part way leaves the earlier values
				// already stored.
				OpenDocument();
				
				// for mySQL
				WriteSubElement(m_databaseElement, m_databaseProvider, db.Provider);
				WriteSubElement(m_databaseElement, m_databaseHost, db.ServerHost);
				WriteSubElement(m_databaseElement, m_databaseUser, db.UserName);
				WriteSubElement(m_databaseElement, m_databasePassword, db.Password);
				WriteSubElement(m_databaseElement, m_databaseDatabaseName, db.Database);
				
				Log.Instance.LogMsg("Storing database configuration parameters: " + db.ToString(), SingletonLogger.Logger.Log.Level.INFO);
			}
			catch(Exception ex)
			{
				Log.Instance.LogMsg("Error storing database configuration parameters: " + ex.Message, SingletonLogger.Logger.Log.Level.ERROR);
			}
			// Logged even after a failure; it lists element names, not the stored values.
			Log.Instance.LogMsg("Loading: " + ToString(), SingletonLogger.Logger.Log.Level.INFO);
		}

		/// <summary>
		/// Overrides inherited method. Creates the xml config file for the Applicationconfiguration
		/// </summary>
		protected override void CreateNewXML()
		{
			XmlElement xmlE1;
			string s = "new XML header: ";
			try
			{
				// create a root element 
				XmlDeclaration xmldecl = m_xmlDoc.CreateXmlDeclaration("1.0", "utf-8", null);
				m_xmlDoc.AppendChild(xmldecl);
				xmlE1 = m_xmlDoc.CreateElement(m_rootElement);
				// adding an element with a time stamp

				XmlElement xmlE2 = m_xmlDoc.CreateElement("Time");
				// The time text follows the current culture's default date format.
				xmlE2.InnerText = System.DateTime.Now.ToString();
				xmlE1.InsertAfter(xmlE2, xmlE1.LastChild);
				s += "Time " + xmlE2.InnerText;

				// adding an element with additional information (if specified in constructor)
				xmlE2 = m_xmlDoc.CreateElement("Note");
				xmlE2.InnerText = m_additionalNote;
				xmlE1.InsertAfter(xmlE2, xmlE1.LastChild);
				s += "Note " + xmlE2.InnerText;

				// The root is attached only after its children are built and after the
				// declaration, so the saved file starts with the declaration.
				m_xmlDoc.AppendChild(xmlE1);
				xmlE1 = m_xmlDoc.DocumentElement;	// initialise this root node
				m_xmlDoc.Save(p_FileName);	// saves the document
			}
			catch(Exception e)
			{
				Log.Instance.LogMsg("Error in CreateNewXML (" + s + "): " + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
				throw new Exception(e.Message);
			}
			// Reached only on success; the new file is reported at WARNING level along with its
			// Time and Note text.
			Log.Instance.LogMsg(s, SingletonLogger.Logger.Log.Level.WARNING);
		}
		/// <summary>
		/// Reports the element names this class looks up, not any values read, so no password value
		/// appears.
		/// </summary>
		public override string ToString()
		{
			string retVal = "XMLAppConfig: ";
            retVal += "Provider " + m_databaseProvider;
            retVal += "Host " + m_databaseHost;
			retVal += ", User " + m_databaseUser;
			retVal += ", Password " + m_databasePassword;
			retVal += ", DatabaseName " + m_databaseDatabaseName;
			return retVal;
		}
	}
}
