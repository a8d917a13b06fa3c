/*
 * Plain holder for host, user, password and database name, each starting as an empty string;
 * ToString lists all four values, password included.
 */
namespace RenlaLix.Persistency.DAL
{
    public class DatabaseParameters
    {
        private string m_host = string.Empty;
        private string m_userName = string.Empty;
        private string m_password = string.Empty;
        private string m_database = string.Empty;

        #region properties

        /// <summary>
        /// The p_ properties read and write the backing fields directly, with no checks.
        /// </summary>
        public string p_host { get { return m_host; } set { m_host = value; } }

        public string p_userName { get { return m_userName; } set { m_userName = value; } }

        public string p_password { get { return m_password; } set { m_password = value; } }

        public string p_database { get { return m_database; } set { m_database = value; } }

        public override string ToString()
        {
            return "DatabaseParameters:" + " host: " + p_host + " username: " + p_userName + " password: " + p_password + " db: " + p_database;
        }
        #endregion properties
    }
}
