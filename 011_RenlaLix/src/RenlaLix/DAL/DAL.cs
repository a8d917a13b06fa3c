/*
 * Wraps one MySQL connection per instance and runs SQL on it. It can execute statements, return
 * the last insert id, readers, adapters or filled tables, and dump the database to a file with
 * mysqldump. Each instance builds its connection string once, either from the application
 * configuration or from four explicit values, and every method then shares that single
 * MySqlConnection. Most execute methods open the connection if it is closed, run, and close it
 * again, so calls are meant to come one at a time. A reader is the exception: it keeps the
 * connection open until the caller closes it.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using MySql.Data;
using MySql.Data.MySqlClient;

using RenlaLix.Persistency.Model;

namespace RenlaLix.DAL
{
    public class DAL
    {
        /// <summary>
        /// Database name from the configuration or the constructor argument; BackupDatabase passes
        /// it to mysqldump as the database to dump.
        /// </summary>
        private string m_DatabaseName;
        /// <summary>
        /// Set only by the four-argument constructor, to the database name plus ".sql", e.g. "shop"
        /// gives "shop.sql"; the parameterless constructor leaves it null.
        /// </summary>
        private string m_FileName;
        /// <summary>
        /// The one connection all methods of this instance share; its open or closed state is what
        /// each method checks before running.
        /// </summary>
        private MySqlConnection m_Connection;
        /// <summary>
        /// Backup folder under the program's startup directory, created on demand by
        /// CheckForBackupFolder.
        /// </summary>
        private string m_FolderName = Application.StartupPath + @"\Backup";
        private string ConnectionString = string.Empty;

        /// <summary>
        /// Filled by ReadDatabaseConnection; the parameterless constructor reads its fields to
        /// build the connection string, so it is null until that call has run.
        /// </summary>
        private RenlaLix.Persistency.Model.DBConnection m_DBConnection = null;

        /// <summary>
        /// Loads host, user, password and database from the XML application configuration into a
        /// new DBConnection model object. Any failure is logged with its message and replaced by a
        /// generic exception, so callers see only that loading failed and the cause is in the log.
        /// </summary>
        public void ReadDatabaseConnection()
        {
            try
            {
                RenlaLix.Persistency.XML.XMLAppConfig appconfig = new RenlaLix.Persistency.XML.XMLAppConfig();

                m_DBConnection = new RenlaLix.Persistency.Model.DBConnection();

                appconfig.LoadDataBaseParameters(ref m_DBConnection);
            }
            catch (Exception _ec)
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("Error loading database parameters from configuration file: " + _ec.Message, SingletonLogger.Logger.Log.Level.Error);
                throw new Exception("Error loading database parameters from configuration file.");
            }
        }

        /// <summary>
        /// The configuration must be read first because the connection string is built from
        /// m_DBConnection. The connection is only created here, not opened.
        /// </summary>
        public DAL()
        {
            ReadDatabaseConnection();
            string CString = "database=" + m_DBConnection.Database + ";server=" + m_DBConnection.ServerHost + ";user id=" + m_DBConnection.UserName + ";pwd=" + m_DBConnection.Password;
            this.m_Connection = new MySqlConnection(CString);
            m_DatabaseName = m_DBConnection.Database;
        }

        //
        // Summary:
        //     Initializes a new instance with the given connection parameters.
        public DAL(string server, string database, string username, string password)
        {
            // Takes the same four values from the caller instead of the configuration; the
            // connection is created but not opened, and the first execute method opens it.
            string CString = string.Format("database={0};server={1};user={2};pwd={3}", database, server, username, password);
            this.m_Connection = new MySqlConnection(CString);
            this.m_DatabaseName = database;
            this.m_FileName = this.m_DatabaseName + ".sql";
        }
                
        /// <summary>
        /// Opens and immediately closes the connection to prove the server is reachable with these
        /// credentials; on failure the error is logged and rethrown to the caller.
        /// </summary>
        public void CheckDBConnection()
        {
            try
            {
                this.m_Connection.Open();
                this.m_Connection.Close();
            }
            catch (Exception e)
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: CheckDBConnection " + e.Message, SingletonLogger.Logger.Log.Level.Error);
                throw e;
            }
        }

        /// <summary>
        /// Runs an insert and returns the auto-increment id MySQL reported for it, read from the
        /// command's LastInsertedId after execution. An id above Int32.MaxValue makes
        /// Convert.ToInt32 throw. If the connection was already open, the call logs at Fatal level
        /// but still runs on it, and it closes the connection afterwards in both cases.
        /// </summary>
        public int GetExecuteLastID(string SQL)
        {
            MySqlCommand com = new MySqlCommand(SQL, this.m_Connection);
            if (this.m_Connection.State == ConnectionState.Closed)
            {
                this.m_Connection.Open();
            }
            else
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("GetExecuteLastID: database connection was still open! (GetExecuteLastID " + SQL + ")", SingletonLogger.Logger.Log.Level.Fatal);
            }
            // ExecuteScalar is used only to run the statement; its returned value is ignored.
            com.ExecuteScalar();
            int iResult = Convert.ToInt32(com.LastInsertedId);
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: GetExecuteLastID " + SQL + " result " + iResult.ToString(), SingletonLogger.Logger.Log.Level.Debug);
            this.m_Connection.Close();
            return iResult;
        }
                
        /// <summary>
        /// Opens the connection if closed, runs the statement, logs it at Debug level and closes
        /// the connection, so the next call starts from a closed connection again. An open
        /// connection is logged at Fatal level and used as it is.
        /// </summary>
        public void ExecuteNonQuery(string SQL)
        {
            MySqlCommand cmd = new MySqlCommand(SQL, this.m_Connection);
            if (this.m_Connection.State == ConnectionState.Closed)
            {
                this.m_Connection.Open();
            }
            else
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: database connection was still open! (ExecuteNonQuery " + SQL + ")", SingletonLogger.Logger.Log.Level.Fatal);
            }
            cmd.ExecuteNonQuery();
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: ExecuteNonQuery " + SQL, SingletonLogger.Logger.Log.Level.Debug);
            this.m_Connection.Close();
        }

        //
        // Summary:
        //     Executes a SQL query and return a SqlDataReader objekt.
        //     REMARK: The SQLReader has to be closed to close
        //            the DatabaseConnection
        //
        // Parameters:
        //   SQL:
        //     SQL query
        public MySqlDataReader GetSQLReader(System.String SQL)
        {
            // Null is returned instead of throwing when there is no connection object, so callers
            // must check for it.
            if (this.m_Connection == null)
                return null;
            MySqlCommand cmd = new MySqlCommand(SQL, this.m_Connection);
            if (this.m_Connection.State == ConnectionState.Closed)
            {
                this.m_Connection.Open();
            }
            // CloseConnection ties the connection's lifetime to the reader: it stays open until
            // the caller closes the reader, and any other method called in between finds it open.
            MySqlDataReader myReader = cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: GetSQLReader " + SQL, SingletonLogger.Logger.Log.Level.Debug);
            return myReader;
        }

        //
        // Summary:
        //     Executes a command without returning a result set
        //
        // Parameters:
        //   cmd:
        //     SqlCommand
        public void ExecuteNonQuery(MySqlCommand cmd)
        {
            // Follows the same open, run and close cycle as the string overload, for a command
            // built with GetCommand and given parameters. Only this instance's connection is
            // opened and closed here, so the command has to be bound to it.
            if (this.m_Connection.State == ConnectionState.Closed)
            {
                this.m_Connection.Open();
            }
            else
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: database connection was still open! (ExecuteNonQuery " + cmd.CommandText + ")", SingletonLogger.Logger.Log.Level.Fatal);
            }
            cmd.ExecuteNonQuery();
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: ExecuteNonQuery " + cmd.CommandText, SingletonLogger.Logger.Log.Level.Debug);
            this.m_Connection.Close();
        }

        //
        // Summary:
        //     Gets the SQL data adapter.
        //
        // Parameters:
        //   SQL:
        //     The SQL.
        //
        // Returns:
        //     data adapter
        public MySqlDataAdapter GetDataAdapter(string SQL)
        {
            // The adapter is bound to the shared connection but nothing is opened here; a later
            // Fill opens a closed connection itself and closes it again.
            MySqlDataAdapter DataAdapter = new MySqlDataAdapter(SQL, this.m_Connection);
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: GetDataAdapter " + SQL,SingletonLogger.Logger.Log.Level.Debug);
            return DataAdapter;
        }

        /// <summary>
        /// Opens the connection, fills a new unnamed DataTable from the query and closes the
        /// connection before returning, so the table stays usable without a connection. An already
        /// open connection is logged at Fatal level and is closed here too.
        /// </summary>
        public DataTable GetDataTable(string SQL)
        {
            DataTable dt = new DataTable();

            if (this.m_Connection.State == ConnectionState.Closed)
            {
                this.m_Connection.Open();
            }
            else
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("GetDataTable: database connection was still open! (GetDataTable " + SQL + ")", SingletonLogger.Logger.Log.Level.Fatal);
            }

            MySqlDataAdapter da = new MySqlDataAdapter(SQL, this.m_Connection);
            da.Fill(dt);
            this.m_Connection.Close();
            da.Dispose();
            return dt;
        }

        /// <summary>
        /// Same as GetDataTable(SQL), except that the returned table carries TableName as its name.
        /// </summary>
        public DataTable GetDataTable(string SQL, String TableName)
        {
            DataTable dt = new DataTable(TableName);
            if (this.m_Connection.State == ConnectionState.Closed)
            {
                this.m_Connection.Open();
            }
            else
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("GetDataTable: database connection was still open! (GetDataTable " + SQL + ")", SingletonLogger.Logger.Log.Level.Fatal);
            }

            MySqlDataAdapter da = new MySqlDataAdapter(SQL, this.m_Connection);
            da.Fill(dt);
            this.m_Connection.Close();
            da.Dispose();
            return dt;
        }

        //
        // Summary:
        //     Gets a command.
        //
        // Parameters:
        //   SQL:
        //     The SQL.
        //
        // Returns:
        //     command
        public MySqlCommand GetCommand(string SQL)
        {
            // Only builds the command on the shared connection; opening happens when it is passed
            // to ExecuteNonQuery(MySqlCommand).
            return new MySqlCommand(SQL, this.m_Connection);
        }

        /// <summary>
        /// Creates the Backup folder under the startup path when it does not exist yet; when it
        /// exists, nothing happens. Errors from the directory calls are rethrown.
        /// </summary>
        public void CheckForBackupFolder()
        {
            try
            {
                if (!Directory.Exists(this.m_FolderName))
                    Directory.CreateDirectory(this.m_FolderName);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        //
        // Summary:
        //     Backups the Database
        //
        // Parameters:
        //   filename:
        //     The filename.
        public void BackupDatabase(string filename)
        {
            // Host, user and password are parsed back out of the connection string, so the dump
            // uses the same server and account as this instance's queries.
            MySqlConnectionStringBuilder cs = new MySqlConnectionStringBuilder(this.m_Connection.ConnectionString);
            string command = String.Format("-h {0} -u {1} --password={2} {3}", cs.Server, cs.UserID, cs.Password, this.m_DatabaseName);

            // mysqldump is a program, not SQL: it is run with the connection's host and user, its
            // output written to filename.
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("mysqldump", command);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            // Standard output is read to its end before waiting for exit, and its whole text is
            // written to filename, replacing any existing file. The file is written even when
            // mysqldump then exits with a nonzero code; in that case the captured standard error
            // text goes into the thrown exception.
            using (System.Diagnostics.Process dump = System.Diagnostics.Process.Start(psi))
            {
                File.WriteAllText(filename, dump.StandardOutput.ReadToEnd());
                string error = dump.StandardError.ReadToEnd();
                dump.WaitForExit();
                if (dump.ExitCode != 0)
                    throw new Exception("BackupDatabase: mysqldump failed: " + error);
            }
        }
    }
}
