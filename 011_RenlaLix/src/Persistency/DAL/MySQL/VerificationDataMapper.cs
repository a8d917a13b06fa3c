/*
 * Maps VerificationData objects to rows of the calibrationData MySQL table through the base class
 * helpers ExecuteNonQuery, GetCommand and GetSQLReader. Set writes one row as literal SQL text.
 * The time lookup and the session lookup both read rows back through ReadVerificationData, which
 * expects the columns CreateTable makes. Times travel as yyyy-MM-dd HH:mm:ss text, so lookups by
 * time match only to the second. Failures are rethrown as a plain Exception carrying the SQL text,
 * except in Get(object), which logs a warning and returns an empty list.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using RenlaLix.Persistency.DAL.MySQL;
using RenlaLix.Persistency.Model;

namespace Persistency.DAL.MySQL
{
    /// <summary>
    /// Summary description for VerificationDataMapper.
    /// </summary>
    internal class VerificationDataMapper : MySQLDAL
	{
        /// <summary>
        /// Table name used by every statement below; CreateTable makes it with the columns that
        /// Set, ReadVerificationData and the lookups rely on.
        /// </summary>
        private string m_tableName = "calibrationData";
        private const string DATABASE = "db_name";
        private const string PASSWORD = "<password>";
        private const string SERVERHOST = "db.example";
        private const string USERNAME = "db_user";

		/// <summary>
		/// Connection settings come from the XML configuration file (AppConfig.xml).
		/// </summary>
		public VerificationDataMapper() : base(){}

        /// <summary>
        /// Reading the whole table is not offered; this overload always throws
        /// NotSupportedException.
        /// </summary>
        public override List<object> Get()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returns at most one item: the row whose datetime equals obj.m_timestamp to the second,
        /// found through GetVerificationDataOnTimeStamp.
        /// </summary>
        public override List<object> Get(object obj)
        {
            VerificationData verificationData = obj as VerificationData;
            // A null argument or any other type ends here with a plain Exception, before any query
            // runs.
            if (verificationData == null) throw new Exception("Passed object is not of VerificationData type");

            List<object> objs = new List<object>();

            // Only timestamps strictly later than 2000-01-01 10:01:10 are looked up. A default
            // timestamp (DateTime.MinValue), or exactly that moment, gives an empty list without
            // querying.
            if (verificationData.m_timestamp.CompareTo(new DateTime(2000, 1, 1, 10, 1, 10)) > 0)
            {
                try
                {
                    // cm starts with default values and is added even when no row matched. A found
                    // row and no match both yield one item, and an unmatched one keeps its
                    // defaults, such as m_id 0.
                    VerificationData cm = new VerificationData();
                    GetVerificationDataOnTimeStamp(verificationData.m_timestamp, cm);
                    objs.Add(cm);
                }
                catch (Exception ex)
                {
                    // A failed lookup is logged as a warning and swallowed, so the caller sees an
                    // empty list rather than an exception.
                    SingletonLogger.Logger.Log.Instance.LogMsg("Filtering on timestamp failed: " + ex.Message, SingletonLogger.Logger.Log.Level.WARNING);
                }
            }
            return objs;
        }

        public override object GetFromStorage(Guid oid)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts one row and leaves id to the database. The caller's object is changed too,
        /// because m_active is forced to true.
        /// </summary>
        public override void Set(object obj)
        {
            string query = null;
            // Pins the calling thread to en-US so that a float such as 1.5 formats with a dot, not
            // a comma that would split one SQL value into two. The setting stays on the thread
            // after the call returns.
            CultureInfo customCulture = new CultureInfo("en-US");
            Thread.CurrentThread.CurrentCulture = customCulture;
            Thread.CurrentThread.CurrentUICulture = customCulture;

            VerificationData vd = obj as VerificationData;

            if (vd == null) throw new Exception("Passed object is not of VerificationData type");

            try
            {
                // Set on the caller's object before the insert, so it stays true even when the
                // insert fails.
                vd.m_active = true;
                // These nineteen column names must stay in the same order as the values appended
                // below: seven settings, ten outputs, then active and datetime.
                query = string.Format(" insert into {0} (sessionId, inputTypeId, inputChannel, inputLevel, inputFreqDown, inputFreqTop, temperature, output0dB, output10dB, output20dB, output30dB, output40dB, output50dB, output60dB, output70dB, output80dB, output90dB, active, datetime) ", m_tableName);
                string queryVal = string.Format(" values ({0},{1},{2},{3},{4},{5},{6}", vd.m_sessionId, vd.m_type, vd.m_inputChannel, vd.m_inputLevel, vd.m_inputFreqDown, vd.m_inputFreqTop, vd.m_temperature);
                queryVal += string.Format(",{0},{1},{2},{3},{4},{5},{6},{7},{8},{9}", vd.m_output0dB, vd.m_output10dB, vd.m_output20dB, vd.m_output30dB, vd.m_output40dB, vd.m_output50dB, vd.m_output60dB, vd.m_output70dB, vd.m_output80dB, vd.m_output90dB);
                // A bool formats as True or False, which MySQL reads as 1 or 0.
                queryVal += string.Format(",{0},'{1}');", vd.m_active, vd.m_timestamp.ToString("yyyy-MM-dd HH:mm:ss"));

                query += queryVal;

                ExecuteNonQuery(query);
            }
            catch (Exception ex)
            {
                // Only the message of the original exception is kept, prefixed with the full SQL
                // text; its type and stack are not carried along.
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
        }
        public override void Remove(object obj, bool isRealDelete)
        {
            throw new NotSupportedException();
        }

        public override void RecreateDatabase()
        {
            // Always throws for this table, whatever the state of the database.
            throw new Exception("Recreation not allowed of " + m_tableName);
        }

        /// <summary>
        /// Builds the table one column at a time, with the columns Set inserts into.
        /// </summary>
        public void CreateTable()
        {
            string query = null;
            try
            {
                query = string.Format("CREATE TABLE {0} (", m_tableName);

                // id is not among Set's columns; the database numbers rows itself through
                // AUTO_INCREMENT.
                query += string.Format("id int unsigned AUTO_INCREMENT primary key,");
                query += string.Format("sessionId INTEGER, ");
                query += string.Format("inputTypeId INTEGER, ");
                query += string.Format("inputChannel INTEGER, ");
                query += string.Format("inputLevel FLOAT, ");
                query += string.Format("inputFreqDown FLOAT, ");
                query += string.Format("inputFreqTop FLOAT, ");
                query += string.Format("temperature FLOAT, ");
                query += string.Format("output0dB FLOAT, ");
                query += string.Format("output10dB FLOAT, ");
                query += string.Format("output20dB FLOAT, ");
                query += string.Format("output30dB FLOAT, ");
                query += string.Format("output40dB FLOAT, ");
                query += string.Format("output50dB FLOAT, ");
                query += string.Format("output60dB FLOAT, ");
                query += string.Format("output70dB FLOAT, ");
                query += string.Format("output80dB FLOAT, ");
                query += string.Format("output90dB FLOAT, ");

                // Stored as an integer; ReadVerificationData treats 1 as true and any other value
                // as false.
                query += string.Format("active INTEGER, ");
                // A TIMESTAMP column without fractional precision holds whole seconds, matching
                // the text Set writes.
                query += string.Format("datetime TIMESTAMP);");

                ExecuteNonQuery(query);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
        }

        public void DropTable()
        {
            string query = null;
            try
            {
                // Drops the table without checking first; when it does not exist, the server error
                // comes back wrapped like other failures.
                query = "DROP TABLE " + m_tableName;

                ExecuteNonQuery(query);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
        }

        /// <summary>
        /// Fills cm in place; when several rows share the timestamp, the last row read wins.
        /// </summary>
        public void GetVerificationDataOnTimeStamp(DateTime dt, VerificationData cm)
        {
            string query = null;
            try
            {
                // Matched to the second, in the text format Set writes.
                query = string.Format("SELECT * FROM {0} WHERE datetime=@datetime;", m_tableName);
                // The time goes in as a bound parameter rather than being pasted into the SQL
                // text.
                MySql.Data.MySqlClient.MySqlCommand cmd = GetCommand(query);
                cmd.Parameters.AddWithValue("@datetime", dt.ToString("yyyy-MM-dd HH:mm:ss"));

                MySql.Data.MySqlClient.MySqlDataReader dataReader = GetSQLReader(cmd);
                // With no matching rows the loop body never runs, and cm is left exactly as passed
                // in.
                while (dataReader.Read())
                {
                    ReadVerificationData(dataReader, cm);
                }
                dataReader.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
        }

        /// <summary>
        /// Fills vd from the reader's current row, the columns Set writes.
        /// </summary>
        private static void ReadVerificationData(MySql.Data.MySqlClient.MySqlDataReader dataReader, VerificationData vd)
        {
            // Convert is used for id because the unsigned column comes back from the connector as
            // UInt32, which a direct (int) unbox would reject.
            vd.m_id = Convert.ToInt32(dataReader["id"]);
            // The direct casts need the exact boxed type: Int32 for INTEGER columns and Single for
            // FLOAT. A NULL column arrives as DBNull and throws InvalidCastException.
            vd.m_sessionId = (int)dataReader["sessionId"];
            vd.m_type = (int)dataReader["inputTypeId"];
            vd.m_inputChannel = (int)dataReader["inputChannel"];
            vd.m_inputLevel = (float)dataReader["inputLevel"];
            vd.m_inputFreqDown = (float)dataReader["inputFreqDown"];
            vd.m_inputFreqTop = (float)dataReader["inputFreqTop"];
            vd.m_temperature = (float)dataReader["temperature"];
            vd.m_output0dB = (float)dataReader["output0dB"];
            vd.m_output10dB = (float)dataReader["output10dB"];
            vd.m_output20dB = (float)dataReader["output20dB"];
            vd.m_output30dB = (float)dataReader["output30dB"];
            vd.m_output40dB = (float)dataReader["output40dB"];
            vd.m_output50dB = (float)dataReader["output50dB"];
            vd.m_output60dB = (float)dataReader["output60dB"];
            vd.m_output70dB = (float)dataReader["output70dB"];
            vd.m_output80dB = (float)dataReader["output80dB"];
            vd.m_output90dB = (float)dataReader["output90dB"];
            // Only 1 counts as active; 0 and any other number read as false.
            vd.m_active = (int)dataReader["active"] == 1;
            vd.m_timestamp = (DateTime)dataReader["datetime"];
        }

        /// <summary>
        /// Returns one VerificationData per row of the session, an empty list when no rows match.
        /// </summary>
        public List<VerificationData> GetVerificationDataOnSessionId(int session)
        {
            string query = null;
            MySql.Data.MySqlClient.MySqlDataReader dataReader;
            List<VerificationData> verificationDataList = new List<VerificationData>();

            try
            {
                // The session number is written as a quoted literal, which MySQL converts back to
                // a number to compare with the INTEGER column.
                query = string.Format("SELECT * FROM {0} WHERE sessionId='{1}';", m_tableName, session);

                dataReader = GetSQLReader(query);
                // Each row becomes a new object, in the order the reader returns them; no ORDER BY
                // is given, so that order is up to the server.
                while (dataReader.Read())
                {
                    if (dataReader.HasRows)
                    {
                        VerificationData vd = new VerificationData();
                        ReadVerificationData(dataReader, vd);
                        verificationDataList.Add(vd);
                    }
                }
                dataReader.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }

            return verificationDataList;
        }

        /// <summary>
        /// Static name string holding the same text as VerificationData.ClassName.
        /// </summary>
        public static string className
        {
            get { return m_className; }
        }
        private static string m_className = "VerificationData";
    }
}
