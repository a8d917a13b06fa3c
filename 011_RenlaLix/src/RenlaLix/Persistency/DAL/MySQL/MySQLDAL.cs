/*
 * Runs SQL against one shared MySQL connection, built from the application configuration or from
 * four explicit values, and dumps the database through mysqldump. Both ExecuteNonQuery overloads
 * leave the connection open between calls and close it only after about a thousand statements,
 * counted in nr_datatransfers. GetDataTable, GetExecuteLastID and closing a reader close it. The
 * class derives from PersistenceLayerMapper, but every mapper operation throws
 * NotSupportedException, so only its SQL helpers do work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

using MySql.Data;
using MySql.Data.MySqlClient;

using RenlaLix.Persistency.DAL;
using RenlaLix.Persistency.Model;

namespace RenlaLix.Persistency.DAL.MySQL
{
	public class MySQLDAL : PersistenceLayerMapper
    {
        #region attributes

        private string m_DatabaseName;
        /// <summary>
        /// Set only by the four-argument constructor, to the database name plus ".sql"; it stays
        /// null after the parameterless one.
        /// </summary>
        private string m_FileName;
        private MySqlConnection m_Connection;
        /// <summary>
        /// Backup folder under the startup directory, created by CheckForBackupFolder when missing.
        /// </summary>
        private string m_FolderName = Application.StartupPath + @"\Backup";
        private string ConnectionString = string.Empty;

        /// <summary>
        /// Model object filled by ReadDatabaseConnection; it is null until then, which is why the
        /// parameterless constructor reads the configuration first.
        /// </summary>
        private DBConnection m_DBConnection = null;
        /// <summary>
        /// Counts statements run by the two ExecuteNonQuery overloads since they last closed the
        /// connection; other methods close the connection without resetting it.
        /// </summary>
        private int nr_datatransfers = 0;
        /// <summary>
        /// Loads the connection settings from the XML application configuration; a failure is
        /// logged with its cause and rethrown as a generic exception without it.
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
        #endregion attributes

        #region constructors
        /// <summary>
        /// Builds the connection string from the configured database, host, user and password; the
        /// connection is created but not opened.
        /// </summary>
        public MySQLDAL()
        {
            ReadDatabaseConnection();
            string CString = "database=" + m_DBConnection.Database + ";server=" + m_DBConnection.ServerHost + ";user id=" + m_DBConnection.UserName + ";pwd=" + m_DBConnection.Password;
            this.m_Connection = new MySqlConnection(CString);
            m_DatabaseName = m_DBConnection.Database;
        }  

        public MySQLDAL(string server, string database, string username, string password)
        {
            string CString = string.Format("database={0};server={1};user={2};pwd={3}", database, server, username, password);
            this.m_Connection = new MySqlConnection(CString);
            this.m_DatabaseName = database;
            this.m_FileName = this.m_DatabaseName + ".sql";
        }
        #endregion constructors

        #region methods
        
        /// <summary>
        /// Opens and closes the connection once to test that the server is reachable; failures are
        /// logged and rethrown. If ExecuteNonQuery left the connection open, Open throws and is
        /// reported the same way.
        /// </summary>
        public void CheckDBConnection()
        {
            try
            {
                m_Connection.Open();
                m_Connection.Close();
            }
            catch (Exception e)
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: CheckDBConnection " + e.Message, SingletonLogger.Logger.Log.Level.Error);
                throw e;
            }
        }

        /// <summary>
        /// Returns the auto-increment id of the inserted row from LastInsertedId; the value from
        /// ExecuteScalar is discarded, and an id above Int32.MaxValue makes Convert.ToInt32 throw.
        /// It closes the connection at the end, so after ExecuteNonQuery left it open it logs at
        /// Fatal level, runs on it and then closes it.
        /// </summary>
        public int GetExecuteLastID(string SQL)
        {
            MySqlCommand com = new MySqlCommand(SQL, m_Connection);
            if (this.m_Connection.State == ConnectionState.Closed)
            {
                m_Connection.Open();
            }
            else
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("GetExecuteLastID: database connection was still open! (GetExecuteLastID " + SQL + ")", SingletonLogger.Logger.Log.Level.Fatal);
            }
            com.ExecuteScalar();
            int iResult = Convert.ToInt32(com.LastInsertedId);
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: GetExecuteLastID " + SQL + " result " + iResult.ToString(), SingletonLogger.Logger.Log.Level.Debug);
            m_Connection.Close();
            return iResult;
        }


        /// <summary>
        /// Runs a statement on a freshly opened connection: a closed one is opened, and an already
        /// open one is closed and reopened.
        /// </summary>
        public void ExecuteNonQuery(string SQL)
        {
            MySqlCommand cmd = new MySqlCommand(SQL, m_Connection);
            if (this.m_Connection.State == ConnectionState.Closed)
            {
                m_Connection.Open();
            }
            else
            {
                m_Connection.Close();
                m_Connection.Open();
            }
            cmd.ExecuteNonQuery();
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: ExecuteNonQuery " + SQL, SingletonLogger.Logger.Log.Level.Debug);
            // The connection is left open after the statement and closed only once the counter has
            // passed 1000. Starting from 0, calls 1 to 1001 leave it open. Call 1002 sees 1001,
            // closes the connection and resets to 0, and the increment below makes it 1. The next
            // close comes on call 2002.
            if (nr_datatransfers > 1000)
            {
                nr_datatransfers = 0;
                m_Connection.Close();
            }
            nr_datatransfers++;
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
            // Null is returned rather than throwing when no connection object exists; otherwise
            // the work goes to the command overload.
            if (m_Connection == null)
                return null;
            MySqlDataReader myReader = GetSQLReader(GetCommand(SQL));
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: GetSQLReader " + SQL, SingletonLogger.Logger.Log.Level.Debug);
            return myReader;
        }

        /// <summary>
        /// GetSQLReader for a command of GetCommand with its parameters set.
        /// </summary>
        public MySqlDataReader GetSQLReader(MySqlCommand cmd)
        {
            // Opens a closed connection and executes with CommandBehavior.CloseConnection, so the
            // shared connection stays open until the caller closes the returned reader. A
            // connection left open by ExecuteNonQuery is used as it is, and closing the reader
            // closes it without resetting nr_datatransfers.
            if (this.m_Connection.State == ConnectionState.Closed)
            {
                m_Connection.Open();
            }
            return cmd.ExecuteReader(System.Data.CommandBehavior.CloseConnection);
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
            // Runs a parameterised command built with GetCommand. An open connection is logged at
            // Fatal level and used as it is, whereas the string overload reopens it.
            if (this.m_Connection.State == ConnectionState.Closed)
            {
                m_Connection.Open();
            }
            else
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: database connection was still open! (ExecuteNonQuery " + cmd.CommandText + ")", SingletonLogger.Logger.Log.Level.Fatal);
            }
            cmd.ExecuteNonQuery();
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: ExecuteNonQuery " + cmd.CommandText, SingletonLogger.Logger.Log.Level.Debug);

            // Same counter rule as the string overload, on the same counter, so the two overloads
            // together close the connection about once every thousand statements.
            if (nr_datatransfers > 1000)
            {
                nr_datatransfers = 0;
                m_Connection.Close();
            }
            nr_datatransfers++;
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
            // Returns an adapter bound to the shared connection without opening it. Fill opens a
            // closed connection itself and closes it again, but uses an already open one as it is.
            MySqlDataAdapter DataAdapter = new MySqlDataAdapter(SQL, m_Connection);
            SingletonLogger.Logger.Log.Instance.LogMsg("DataAccess: GetDataAdapter " + SQL,SingletonLogger.Logger.Log.Level.Debug);
            return DataAdapter;
        }

        /// <summary>
        /// Fills and returns a new unnamed table, then closes the connection in every case, so a
        /// connection left open by ExecuteNonQuery is closed here after a Fatal log entry.
        /// </summary>
        public DataTable GetDataTable(string SQL)
        {
            DataTable dt = new DataTable();

            if (this.m_Connection.State == ConnectionState.Closed)
            {
                m_Connection.Open();
            }
            else
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("GetDataTable: database connection was still open! (GetDataTable " + SQL + ")", SingletonLogger.Logger.Log.Level.Fatal);
            }

            MySqlDataAdapter da = new MySqlDataAdapter(SQL, this.m_Connection);
            da.Fill(dt);
            m_Connection.Close();
            da.Dispose();
            return dt;
        }

        /// <summary>
        /// Same as the one-argument version, except that the returned table is named TableName.
        /// </summary>
        public DataTable GetDataTable(string SQL, String TableName)
        {
            DataTable dt = new DataTable(TableName);
            if (this.m_Connection.State == ConnectionState.Closed)
            {
                m_Connection.Open();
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
            // Only creates the command on the shared connection; the caller adds parameters before
            // passing it to an execute or reader method.
            return new MySqlCommand(SQL, m_Connection);
        }

        /// <summary>
        /// Creates the Backup folder if it does not exist; when it exists, nothing happens.
        /// Exceptions are rethrown.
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
            // Host, user and password are read back from the connection string, so mysqldump logs
            // in with the same account as the queries.
            MySqlConnectionStringBuilder cs = new MySqlConnectionStringBuilder(this.m_Connection.ConnectionString);
            string command = String.Format("-h {0} -u {1} --password={2} {3}", cs.Server, cs.UserID, cs.Password, this.m_DatabaseName);

            // mysqldump is a program, not SQL: it is run with the connection's host and user, its
            // output written to filename.
            System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo("mysqldump", command);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            // The whole standard output is written to filename, replacing an existing file, before
            // the exit code is checked. A nonzero code then throws with mysqldump's error text,
            // and whatever output was written stays in the file.
            using (System.Diagnostics.Process dump = System.Diagnostics.Process.Start(psi))
            {
                File.WriteAllText(filename, dump.StandardOutput.ReadToEnd());
                string error = dump.StandardError.ReadToEnd();
                dump.WaitForExit();
                if (dump.ExitCode != 0)
                    throw new Exception("BackupDatabase: mysqldump failed: " + error);
            }
        }

        /// <summary>
        /// This class does not implement the mapper operations: this one and the five below each
        /// throw NotSupportedException.
        /// </summary>
        public override List<object> Get()
        {
            throw new NotSupportedException();
        }

        public override List<object> Get(object obj)
        {
            throw new NotSupportedException();
        }

        public override object GetFromStorage(Guid oid)
        {
            throw new NotSupportedException();
        }

        public override void Set(object obj)
        {
            throw new NotSupportedException();
        }

        public override void Remove(object obj, bool isRealDelete)
        {
            throw new NotSupportedException();
        }

        public override void RecreateDatabase()
        {
            throw new NotSupportedException();
        }
        #endregion methods
    }

}
