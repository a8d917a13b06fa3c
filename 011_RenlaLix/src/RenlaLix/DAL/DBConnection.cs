/*
 * Holds five connection settings as plain string properties, each starting as an empty string
 * rather than null, and renders all of them in ToString.
 */
namespace RenlaLix.DAL
{
    internal class DBConnection
    {
        private string m_provider = string.Empty;
        private string m_serverHost = string.Empty;
        private string m_userName = string.Empty;
        private string m_password = string.Empty;
        private string m_database = string.Empty;

        public string Provider { get { return m_provider; } set { m_provider = value; } }

        public string ServerHost { get { return m_serverHost; } set { m_serverHost = value; } }

        public string UserName { get { return m_userName; } set { m_userName = value; } }

        public string Password { get { return m_password; } set { m_password = value; } }

        public string Database { get { return m_database; } set { m_database = value; } }

        public override string ToString()
        {
            // Builds one line with each property after its label, password included; values never
            // set appear as empty text.
            return "DBConnection:" + " provider: " + Provider + " host: " + ServerHost + " username: " + UserName + " password: " + Password + " db: " + Database;
        }
    }
}
