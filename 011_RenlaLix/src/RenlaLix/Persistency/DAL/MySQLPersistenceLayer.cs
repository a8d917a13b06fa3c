/*
 * Registers the MySQL mappers for two model classes under their ClassName strings and exposes one
 * lazily created instance. AbstractPersistenceLayer also finds mappers by GetType().Name, so each
 * ClassName must equal its model's type name. For VerificationSession it is "VerificationSession".
 */
using System.Collections;
using System.Windows.Forms;

using MySql.Data.MySqlClient;
using MySql.Data.Types;

using RenlaLix.Persistency.DAL.MySQL;
using RenlaLix.Persistency.Model;


namespace RenlaLix.Persistency.DAL
{
    /// <summary>
    /// MySQL layer; its mapper table holds the mappers of the verification sessions and their
    /// data, by class name.
    /// </summary>
    internal class MySQLPersistenceLayer : AbstractPersistenceLayer
    {
        /// <summary>
        /// Created on the first read of GetInstance and then reused by every later read.
        /// </summary>
        private static MySQLPersistenceLayer m_facade;

        public override Hashtable GetMappers()
        {
            Hashtable mappers = new Hashtable();
            mappers.Add(VerificationSession.ClassName, new global::Persistency.DAL.MySQL.VerificationSessionMapper());
            mappers.Add(VerificationData.ClassName, new global::Persistency.DAL.MySQL.VerificationDataMapper());

            return mappers;
        }

        public static MySQLPersistenceLayer GetInstance
        {
            get
            {
                if (m_facade == null)
                    if (m_facade == null)
                        m_facade = new MySQLPersistenceLayer();
                return m_facade;
            }
        }
    }
}
