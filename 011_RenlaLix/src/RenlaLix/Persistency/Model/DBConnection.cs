/*
 * Holds five text settings of a database connection (provider, host, user, password and database
 * name), each starting as an empty string. XMLAppConfig fills them from its XML file and writes
 * them back. The setters accept any value, so a setting missing from the file arrives here as
 * null.
 */
namespace RenlaLix.Persistency.Model
{
    public class DBConnection
    {
        public string Provider
        {
            get
            {
                return m_provider;
            }
            set
            {
                m_provider = value;
            }
        }
        public string ServerHost
        {
            get
            {
                return m_serverHost;
            }
            set
            {
                m_serverHost = value;
            }
        }
        public string UserName
        {
            get
            {
                return m_userName;
            }
            set
            {
                m_userName = value;
            }
        }
        public string Password
        {
            get
            {
                return m_password;
            }
            set
            {
                m_password = value;
            }
        }

        public string Database
        {
            get
            {
                return m_database;
            }
            set
            {
                m_database = value;
            }
        }
        public override string ToString()
        {
            // A set password is shown as **** and an empty or null one as nothing, so logs show
            // only whether one exists.
            return "DBConnection:" + " provider: " + Provider + " host: " + ServerHost + " username: " + UserName + " password: " + (string.IsNullOrEmpty(Password) ? string.Empty : "****") + " db: " + Database;
        }

        private string m_provider = string.Empty;
        private string m_serverHost = string.Empty;
        private string m_userName = string.Empty;
        private string m_password = string.Empty;
        private string m_database = string.Empty;

		public DBConnection(){}

	}
}
