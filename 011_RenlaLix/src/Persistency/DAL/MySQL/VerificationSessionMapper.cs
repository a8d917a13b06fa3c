/*
 * Maps VerificationSession objects to rows of the verificationSession MySQL table through the base
 * class helpers ExecuteNonQuery and GetSQLReader. Set inserts a row as literal SQL text, while Get
 * and GetVerificationSessionOnTimeStamp copy columns into objects inline.
 * UpdateVerificationSessionStatus rewrites only statusId of the row named by p_id, so it needs an
 * object whose id was read from storage. Time lookups compare text to the second, in the format
 * Set writes. Failures come back as a plain Exception carrying the SQL text, except in
 * Get(object), which logs a warning and returns an empty list.
 */
using RenlaLix.Persistency.DAL.MySQL;
using RenlaLix.Persistency.Model;
using System;
using System.Collections.Generic;

namespace Persistency.DAL.MySQL
{
    /// <summary>
    /// Summary description for VerificationSessionMapper.
    /// </summary>
    internal class VerificationSessionMapper : MySQLDAL
    {
        /// <summary>
        /// Table name used by every statement below.
        /// </summary>
        private string m_tableName = "verificationSession";
        private const string DATABASE = "db_name";
        private const string PASSWORD = "<password>";
        private const string SERVERHOST = "db.example";
        private const string USERNAME = "db_user";

		public VerificationSessionMapper() : base(){}

        /// <summary>
        /// Reads every row into a new VerificationSession. lastCalibration and nextCalibration are
        /// not read, so those properties keep their defaults in the results.
        /// </summary>
        public override List<object> Get()
        {
            List<object> calibList = new List<object>();
            string query = null;
            try
            {
                query = string.Format("SELECT * FROM {0};", m_tableName);

                MySql.Data.MySqlClient.MySqlDataReader dataReader = GetSQLReader(query);

                while (dataReader.Read())
                {
                    if (dataReader.HasRows)
                    {
                        VerificationSession vs = new VerificationSession();
                        // The unsigned id column arrives as UInt32, so it goes through Convert
                        // rather than a direct (int) unbox.
                        vs.p_id = Convert.ToInt32(dataReader["id"]);
                        // 1 maps to true, any other value to false.
                        if ((int)dataReader["active"] == 1) vs.p_active = true;
                        else vs.p_active = false;
                        vs.p_equipmentNr = (int)dataReader["equipmentNr"];
                        vs.p_pcbNr = (int)dataReader["pcbNr"];
                        vs.p_pcbId = (int)dataReader["pcbId"];
                        vs.p_batchNr = (int)dataReader["batchNr"];
                        vs.p_batchMonth = (int)dataReader["batchMonth"];
                        vs.p_batchYear = (int)dataReader["batchYear"];
                        vs.p_uptime = (int)dataReader["uptime"];
                        vs.p_nrMeasurements = (int)dataReader["nrMeasurements"];
                        // Unboxes only as Single, the type a FLOAT column returns. A NULL in any
                        // cast column throws, and the whole call fails with the wrapped exception.
                        vs.p_temperature = (float)dataReader["temperature"];
                        vs.p_statusId = (int)dataReader["statusId"];
                        vs.p_bootup = (int)dataReader["bootup"];
                        vs.p_timestamp = (DateTime)dataReader["datetime"];
                        vs.p_sinutestId = (int)dataReader["sinutestId"];
                        vs.p_operatorId = (int)dataReader["operatorId"];
                        calibList.Add(vs);
                    }
                }
                dataReader.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
            return calibList;
        }

        /// <summary>
        /// Unlike the data mapper, there is no timestamp threshold: every call queries, even for a
        /// default timestamp.
        /// </summary>
        public override List<object> Get(object obj)
        {
            VerificationSession vs = obj as VerificationSession;
            // A null argument or another type throws here, before any query.
            if (vs == null) throw new Exception("Passed object is not of GARRALIA170VerificationSession type");

            List<object> objs = new List<object>();

            try
            {
                // Added even when no row matched, in which case it holds only default values.
                VerificationSession cm = new VerificationSession();
                GetVerificationSessionOnTimeStamp(vs.p_timestamp, cm);
                objs.Add(cm);
            }
            catch (Exception ex)
            {
                // Failures are logged as a warning, and the list comes back empty.
                SingletonLogger.Logger.Log.Instance.LogMsg("Filtering on timestamp failed: " + ex.Message, SingletonLogger.Logger.Log.Level.WARNING);
            }
            return objs;
        }

        public override object GetFromStorage(Guid oid)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Inserts one row and leaves id to AUTO_INCREMENT. p_active is written as given, not
        /// forced.
        /// </summary>
        public override void Set(object obj)
        {
            string query = null;
            VerificationSession vs = obj as VerificationSession;
            if (vs == null) throw new Exception("Passed object is not of VerificationSession type");

            try
            {
                // Seventeen column names, whose order must match the ten values of the next format
                // call followed by the seven of the one after.
                query = string.Format(" insert into {0} (equipmentNr, pcbNr, pcbId, statusId, temperature, batchNr, batchMonth, batchYear, uptime, nrMeasurements, bootup, datetime, lastCalibration, nextCalibration, active, sinutestId, operatorId) ", m_tableName);
                // InvariantCulture keeps the float temperature with a dot as decimal separator, so
                // its text stays one SQL value.
                query += string.Format(System.Globalization.CultureInfo.InvariantCulture, " values ({0},{1},{2},{3},{4},{5},{6},{7},{8},{9}", vs.p_equipmentNr, vs.p_pcbNr, vs.p_pcbId, vs.p_statusId, vs.p_temperature, vs.p_batchNr, vs.p_batchMonth, vs.p_batchYear, vs.p_uptime, vs.p_nrMeasurements);
                // The three dates go in as quoted text to the second; p_active formats as True or
                // False.
                query += string.Format(",{0},'{1}','{2}','{3}',{4},{5},{6});", vs.p_bootup, vs.p_timestamp.ToString("yyyy-MM-dd HH:mm:ss"), vs.p_lastCalibration.ToString("yyyy-MM-dd HH:mm:ss"), vs.p_nextCalibration.ToString("yyyy-MM-dd HH:mm:ss"), vs.p_active, vs.p_sinutestId, vs.p_operatorId);

                ExecuteNonQuery(query);
            }
            catch (Exception ex)
            {
                // Only the original message is kept, prefixed with the SQL text.
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
        }
        public override void Remove(object obj, bool isRealDelete)
        {
            throw new NotSupportedException();
        }

        public override void RecreateDatabase()
        {
            // Always throws for this table.
            throw new Exception("Recreation not allowed of " + m_tableName);
        }

        /// <summary>
        /// Makes the columns Set writes; lastCalibration and nextCalibration are DATETIME, as in
        /// schema.sql, since a TIMESTAMP column refuses their default DateTime.MinValue.
        /// </summary>
        public void CreateTable()
        {
            string query = null;
            try
            {
                // Set does not write id: the server assigns it, and the readers take it with
                // Convert.ToInt32 because it is unsigned.
                query = string.Format("CREATE TABLE {0} (id int unsigned AUTO_INCREMENT primary key, ", m_tableName);
                query += "operatorId INTEGER, sinutestId INTEGER, equipmentNr INTEGER, pcbNr INTEGER, pcbId INTEGER, temperature FLOAT, statusId INTEGER, batchNr INTEGER, batchMonth INTEGER, batchYear INTEGER,";
                query += "uptime INTEGER, nrMeasurements INTEGER, bootup INTEGER, datetime TIMESTAMP, lastCalibration DATETIME, nextCalibration DATETIME, active INTEGER);";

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
                // Drops the table without checking first; a missing table surfaces as the wrapped
                // server error.
                query = "DROP TABLE " + m_tableName;

                ExecuteNonQuery(query);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
        }

        /// <summary>
        /// Copies the matching row into cs. Each further row overwrites the previous one, so the
        /// last one read is kept; with no match, cs stays as passed in.
        /// </summary>
        public void GetVerificationSessionOnTimeStamp(DateTime dt, VerificationSession cs)
        {
            string query = null;
            try
            {
                // Timestamps are matched exactly, to the second, using the same text format as
                // Set.
                query = string.Format("SELECT * FROM {0} WHERE datetime='{1}';", m_tableName, dt.ToString("yyyy-MM-dd HH:mm:ss"));

                MySql.Data.MySqlClient.MySqlDataReader dataReader = GetSQLReader(query);
                while (dataReader.Read())
                {
                    if (dataReader.HasRows)
                    {
                        cs.p_id = Convert.ToInt32(dataReader["id"]);
                        if ((int)dataReader["active"] == 1) cs.p_active = true;
                        else cs.p_active = false;
                        cs.p_equipmentNr = (int)dataReader["equipmentNr"];
                        cs.p_pcbNr = (int)dataReader["pcbNr"];
                        cs.p_pcbId = (int)dataReader["pcbId"];
                        cs.p_batchNr = (int)dataReader["batchNr"];
                        cs.p_batchMonth = (int)dataReader["batchMonth"];
                        cs.p_batchYear = (int)dataReader["batchYear"];
                        cs.p_uptime = (int)dataReader["uptime"];
                        cs.p_nrMeasurements = (int)dataReader["nrMeasurements"];
                        cs.p_temperature = (float)dataReader["temperature"];
                        cs.p_statusId = (int)dataReader["statusId"];
                        cs.p_bootup = (int)dataReader["bootup"];
                        cs.p_timestamp = (DateTime)dataReader["datetime"];
                        cs.p_sinutestId = (int)dataReader["sinutestId"];
                        cs.p_operatorId = (int)dataReader["operatorId"];					
                    }
                    else
                    {
                        throw new Exception("There are multiple calibration sessions for timestamp " + dt.ToShortDateString());
                    }
                }
                dataReader.Close();
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
        }

        /// <summary>
        /// Writes only statusId, for the row whose id equals cs.p_id. The other properties of cs
        /// are ignored, and an id that matches no row changes nothing.
        /// </summary>
        public void UpdateVerificationSessionStatus(VerificationSession cs)
        {
            string query = null;
            try
            {
                query = string.Format(" update {0} set", m_tableName);
                query += string.Format(" statusId={0} ", cs.p_statusId);
                query += string.Format(" where id={0};", cs.p_id);

                ExecuteNonQuery(query);
            }
            catch (Exception ex)
            {
                throw new Exception(string.Format("Exception during query {0}: {1}", query, ex.Message));
            }
        }

        /// <summary>
        /// Static name string, returned unchanged.
        /// </summary>
        public static string className
        {
            get { return m_className; }
        }
        private static string m_className = "VerificationSession";
    }
}
