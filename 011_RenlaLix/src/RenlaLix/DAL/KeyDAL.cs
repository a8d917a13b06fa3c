/*
 * Wraps one MySqlConnection built from server, database, user and password, and runs SQL through
 * it. Most methods open the connection if it is closed, run one command and close it again, so
 * each call stands alone; GetSQLReader instead leaves closing to the reader, and GetCommand and
 * GetDataAdapter return objects bound to the connection without opening it. BackupDatabase reuses
 * the connection's settings to run mysqldump into a file, and CheckForBackupFolder prepares a
 * Backup folder beside the executable. ReadDatabaseConnection separately fills m_DBConnection from
 * the application's XML configuration.
 */
using System;
using System.Linq;
using MySql.Data;
using RenlaLix.Persistency.Connection;
using RenlaLix.Persistency.Model;
using RenlaLix.Persistency.XML;
using System.Windows.Forms;
using System.IO;
using MySql.Data.MySqlClient;
using System.Data;

namespace RenlaLix.DAL
{
    public class KeyDAL
    {
        /// <summary>
        /// Evaluated when the object is built; Application.StartupPath is the folder of the running
        /// executable.
        /// </summary>
        private string m_folderName = Application.StartupPath + "\\Backup";
        private string m_DatabaseName;
        private string m_FileName;

        private MySqlConnection m_Connection;
        /// <summary>
        /// Reads out the database configuration from XML file
        /// </summary>
        public void ReadDatabaseConnection()
        {
            try
            {
                XMLAppConfig appConfig = new XMLAppConfig();
                // A new DBConnection on each call, so values from a previous read are dropped.
                m_DBConnection = new DBConnection();
                appConfig.LoadDataBaseParameters(ref m_DBConnection);
            }
            catch (Exception ex)
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("Error loading database parameters from configuration file: " + ex.Message, SingletonLogger.Logger.Log.Level.Error);
                // The original message reaches only the log; the caller gets a generic text.
                throw new Exception("Error loading database parameters from configuration file.");
            }
        }

        private string ConnectionString = string.Empty;

        private DBConnection m_DBConnection;

        public KeyDAL( string server, string database, string username, string password )
        {
            // Example: server "db1", database "shop", user "app" give
            // "database=shop;server=db1;user=app;pwd=..." and m_FileName "shop.sql".
            string attributes = String.Format("database={0};server={1};user={2};pwd={3}",
                                                  database, server, username, password );
            m_Connection = new MySqlConnection( attributes );
            m_DatabaseName = database;
            m_FileName = m_DatabaseName + ".sql";
        }

        /// <summary>
        /// Checks if the connection could be established
        /// </summary>
        public void CheckDBConnection()
        {
            try
            {
                // Opens and immediately closes only to prove the server accepts the settings; any
                // exception is logged and then rethrown to the caller.
                m_Connection.Open();
                m_Connection.Close();
            }
            catch( Exception ex )
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: CheckDBConnection " + ex.Message, SingletonLogger.Logger.Log.Level.Error);
                throw ex;
            }
        }

        /// <summary>
        /// Sends a "select id insert"-SQL and returns the new id
        /// </summary>
        /// <param name="SQL"></param>
        /// <returns>id from sql</returns>
        public int GetExecuteLastID(string SQL)
        {
            MySqlCommand cmd = new MySqlCommand(SQL, m_Connection);
            // An already open connection is reused with a warning instead of being opened again;
            // either way it is closed before the method returns.
            if (m_Connection.State == ConnectionState.Closed)
                m_Connection.Open();
            else
                SingletonLogger.Logger.Log.Instance.LogMsg("GetExecuteLastID: database connection was still open! (GetExecuteLastID " + SQL + ")", SingletonLogger.Logger.Log.Level.Warn);
            // The scalar result is discarded; the id comes from LastInsertedId, the auto-increment
            // value reported for this command, and Convert.ToInt32 throws OverflowException if it
            // exceeds int.MaxValue.
            cmd.ExecuteScalar();
            int id = Convert.ToInt32(cmd.LastInsertedId);
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: GetExecuteLastID " + SQL + " result " + id.ToString(), SingletonLogger.Logger.Log.Level.Info);
            m_Connection.Close();
            return id;
        }

        /// <summary>
        /// Executes a non query
        /// </summary>
        /// <param name="SQL"></param>
        public void ExecuteNonQuery(string SQL)
        {
            MySqlCommand cmd = new MySqlCommand(SQL, m_Connection);
            if (m_Connection.State == ConnectionState.Closed)
                m_Connection.Open();
            else
                SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: database connection was still open! (ExecuteNonQuery " + SQL + ")", SingletonLogger.Logger.Log.Level.Warn);
            cmd.ExecuteNonQuery();
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: ExecuteNonQuery " + SQL, SingletonLogger.Logger.Log.Level.Info);
            m_Connection.Close();
        }

        public MySqlDataReader GetSQLReader(string SQL)
        {
            if (m_Connection == null)
                return null;
            MySqlCommand cmd = new MySqlCommand(SQL, m_Connection);
            if (m_Connection.State == ConnectionState.Closed)
                m_Connection.Open();
            // CommandBehavior.CloseConnection makes closing the reader also close m_Connection, so
            // the caller must close or dispose the reader before the connection is free again.
            MySqlDataReader reader = cmd.ExecuteReader(CommandBehavior.CloseConnection);
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: GetSQLReader " + SQL, SingletonLogger.Logger.Log.Level.Info);
            return reader;
        }

        /// <summary>
        /// cmd must use m_Connection, for example one from GetCommand, because only that connection
        /// is opened and closed here.
        /// </summary>
        public void ExecuteNonQuery(MySqlCommand cmd)
        {
            if (m_Connection.State == ConnectionState.Closed)
                m_Connection.Open();
            else
                SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: database connection was still open! (ExecuteNonQuery " + cmd.CommandText + ")", SingletonLogger.Logger.Log.Level.Warn);
            cmd.ExecuteNonQuery();
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: ExecuteNonQuery " + cmd.CommandText, SingletonLogger.Logger.Log.Level.Info);
            m_Connection.Close();
        }

        public MySqlDataAdapter GetDataAdapter(string SQL)
        {
            // Not opened here: DbDataAdapter.Fill opens a closed connection itself and closes it
            // afterwards; disposing the adapter is left to the caller.
            MySqlDataAdapter da = new MySqlDataAdapter(SQL, m_Connection);
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: GetDataAdapter " + SQL, SingletonLogger.Logger.Log.Level.Info);
            return da;
        }

        public DataTable GetDataTable(string SQL)
        {
            DataTable TmpTable = new DataTable();
            // Because the connection is opened before Fill, the adapter leaves it open, so the
            // explicit Close after Fill is what releases it.
            if (m_Connection.State == ConnectionState.Closed)
                m_Connection.Open();
            else
                SingletonLogger.Logger.Log.Instance.LogMsg("GetDataTable: database connection was still open! (GetDataTable " + SQL + ")", SingletonLogger.Logger.Log.Level.Warn);

            MySqlDataAdapter da = new MySqlDataAdapter(SQL, m_Connection);
            da.Fill(TmpTable);
            m_Connection.Close();
            da.Dispose();
            return TmpTable;
        }

        public DataTable GetDataTable(string SQL, string TableName)
        {
            // Same steps as the overload above, but the table carries TableName, which is the name
            // it has when added to a DataSet.
            DataTable TmpTable = new DataTable(TableName);
            if (m_Connection.State == ConnectionState.Closed)
                m_Connection.Open();
            else
                SingletonLogger.Logger.Log.Instance.LogMsg("GetDataTable: database connection was still open! (GetDataTable " + SQL + ")", SingletonLogger.Logger.Log.Level.Warn);
            MySqlDataAdapter da = new MySqlDataAdapter(SQL, m_Connection);
            da.Fill(TmpTable);
            m_Connection.Close();
            da.Dispose();
            return TmpTable;
        }

        public MySqlCommand GetCommand(string SQL)
        {
            // Bound but not opened; ExecuteNonQuery(MySqlCommand) opens and closes the connection
            // around it.
            MySqlCommand cmd = new MySqlCommand(SQL, m_Connection);
            return cmd;
        }

        public void CheckForBackupFolder()
        {
            try
            {
                // CreateDirectory also creates missing parent folders and does nothing if the
                // folder exists, so the Exists check only skips an unneeded call.
                if (!Directory.Exists(m_folderName))
                {
                    Directory.CreateDirectory(m_folderName);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Dumps the database into filename: mysqldump is a program, run with the connection's
        /// host and user, its output written to the file.
        /// </summary>
        public void BackupDatabase(string filename)
        {
            // Server, user and password are parsed back out of the connection's current connection
            // string, while the database name comes from m_DatabaseName set by the constructor.
            MySqlConnectionStringBuilder cs = new MySqlConnectionStringBuilder(m_Connection.ConnectionString);
            string cmd = String.Format(@"-h {0} -u {1} --password={2} {3}",
                cs.Server,
                cs.UserID,
                cs.Password,
                m_DatabaseName);
            // With UseShellExecute false the program is started directly by name and both output
            // streams can be captured.
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("mysqldump", cmd);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            using (System.Diagnostics.Process dump = System.Diagnostics.Process.Start(psi))
            {
                // The whole dump is read into memory and written to filename, replacing any
                // existing file; stderr is read afterwards so its text can go into the failure
                // message.
                File.WriteAllText(filename, dump.StandardOutput.ReadToEnd());
                string error = dump.StandardError.ReadToEnd();
                dump.WaitForExit();
                // A nonzero exit code throws, but filename has already been written with whatever
                // output mysqldump produced.
                if (dump.ExitCode != 0)
                    throw new Exception("BackupDatabase: mysqldump failed: " + error);
            }
        }

    }
}
