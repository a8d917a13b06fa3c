/*
 * Reads and writes database connection parameters in an XML file through the base class's helpers.
 * Each load or store first reloads the document from disk with OpenDocument, which calls the
 * CreateNewXML override when the file is missing; that override seeds the root with Time and Note
 * children. The five values are children of one DatabaseParameters element under the root, one
 * child per DBConnection property. Failures inside load or store are logged and not rethrown, so a
 * caller sees only the properties that were set before the failure.
 */
using System;
using System.Xml;

using SingletonLogger.Logger;
using RenlaLix.DAL;
using RenlaLix.Persistency.Model;

namespace ObmeRex.XML
{
    /// <summary>
    /// Entity class to access AppConfig file
    /// </summary>
    /// <remarks>Usually this file is opened, modified, and then closed in a block
    /// To avoid duplicate opening / closing for each single modification,
    /// the currently desired approach right now is to open during construction,
    /// and then close / save it on destruction. </remarks>
    class XMLAppConfig : XML
    {
        /// <summary>
        /// Public, static and writable: the parameterless constructor reads its value at
        /// construction, so a change affects only objects created afterwards.
        /// </summary>
        public static string m_FileName = "AppConfig.xml";

        /// <summary>
        /// element 
        /// </summary>
        private string m_databaseElement = "DatabaseParameters";
        /// <summary>
        /// field names 
        /// </summary>
        private string m_databaseProvider = "Provider";
        /// <summary>
        /// These are the child element names under DatabaseParameters; renaming one makes existing
        /// files read back null for that value, because ReadSubElement then finds no match.
        /// </summary>
        private string m_databaseHost = "Host";
        private string m_databaseUser = "User";
        private string m_databasePassword = "Password";
        private string m_databaseDatabaseName = "Database";


        public XMLAppConfig() : base(m_FileName)
        {
            // Replaces the note set by the base constructor; CreateNewXML writes this text into
            // the Note element of a newly created file.
            m_additionalNote = "UltraWave Analysis configuration file";
        }

        public XMLAppConfig(string filename)
            : base(filename)
        {
            m_additionalNote = "UltraWave Analysis configuration file";
        }

        /// <summary>
        /// Fills db from the file. A missing DatabaseParameters element or a missing child yields
        /// null for that property, so a freshly created file gives all five as null without any
        /// error.
        /// </summary>
        public void LoadDataBaseParameters(ref DBConnection db)
        {
            try
            {
                // Reloading here picks up changes made to the file since the last call; if the
                // file is absent it is created first, and a failure there throws before any
                // property is set.
                OpenDocument();
                db.Provider = ReadSubElement(m_databaseElement, m_databaseProvider);
                db.ServerHost = ReadSubElement(m_databaseElement, m_databaseHost);
                db.UserName = ReadSubElement(m_databaseElement, m_databaseUser);
                db.Password = ReadSubElement(m_databaseElement, m_databasePassword);
                db.Database = ReadSubElement(m_databaseElement, m_databaseDatabaseName);
                Log.Instance.LogMsg("Reading database configuration parameters: " + db.ToString(), Log.Level.Info);
            }
            catch (System.Exception ex)
            {
                // Swallowed: an exception from a later read leaves the earlier properties already
                // assigned.
                Log.Instance.LogMsg("Error reading database configuration parameters: " + ex.Message, Log.Level.Error);
            }
        }

        public void StoreDataBaseParameters(DBConnection db)
        {
            try
            {
                // Reloads so the writes apply to the file's current contents rather than to a
                // document loaded earlier.
                OpenDocument();
                // Each WriteSubElement saves the whole file, so this block saves five times; the
                // first call also creates DatabaseParameters if absent. Values are parsed as
                // markup, so one containing '<' throws, which skips the writes after it while
                // those before stay saved.
                WriteSubElement(m_databaseElement, m_databaseProvider, db.Provider);
                WriteSubElement(m_databaseElement, m_databaseHost, db.ServerHost);
                WriteSubElement(m_databaseElement, m_databaseUser, db.UserName);
                WriteSubElement(m_databaseElement, m_databasePassword, db.Password);
                WriteSubElement(m_databaseElement, m_databaseDatabaseName, db.Database);
                Log.Instance.LogMsg("Storing database configuration parameters: " + db.ToString(), Log.Level.Info);
            }
            catch (System.Exception ex)
            {
                Log.Instance.LogMsg("Error storing database configuration parameters: " + ex.Message, Log.Level.Error);
            }
            // Runs whether or not the store succeeded, and logs the element names from ToString
            // rather than the stored values.
            Log.Instance.LogMsg("Loading: " + this.ToString(), Log.Level.Info);
        }

        /// <summary>
        /// Unlike the base version, builds the root fully, with Time and Note children, before
        /// attaching it, then saves; an exception is logged and rethrown, so it leaves OpenDocument
        /// and reaches the catch in the load or store method.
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
                // DateTime.Now.ToString() uses the current culture, so the text of Time differs
                // between machines.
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


        /// <summary>
        /// Lists the element names held in the fields, not values from the file, since this class
        /// keeps no copy of the parameters.
        /// </summary>
        public override string ToString()
        {
            string strOut = "XMLAppConfig: ";

            strOut += "Provider " + this.m_databaseProvider;
            strOut += "Host " + this.m_databaseHost;
            strOut += ", User " + this.m_databaseUser;
            strOut += ", Password " + this.m_databasePassword;
            strOut += ", DatabaseName " + this.m_databaseDatabaseName;
            
            return strOut;
        }
    }
}
