/*
 * Tests the persistence layer on a live database: the facade's Set and Get, two MySQL mappers on
 * tables they create and drop, and the KeyDAL backup and login check. Rows written through the
 * facade are not deleted. So each test uses a timestamp no other test uses and reads the row back
 * with Single, which fails if the row is missing or doubled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using RenlaLix.Persistency.DAL;
using RenlaLix.Persistency.Model;
using Xunit;

namespace RenlaLix.Tests
{
    /// <summary>The persistence jobs: the facade's mappers and the DAL helpers on the MariaDB.</summary>
    [Collection("hosts")]
    public class PersistencyTests
    {
        /// <summary>
        /// The Hosts fixture is taken only so that the collection provides it; nothing is kept.
        /// </summary>
        public PersistencyTests(Hosts hosts) { }

        [Fact]
        public void Facade_StoresSessionAndReadsItBackByTimestamp()
        {
            DateTime at = new DateTime(2026, 3, 4, 15, 16, 17);
            VerificationSession vs = new VerificationSession { p_equipmentNr = 270123, p_pcbNr = 42, p_pcbId = 2710001, p_statusId = 2, p_temperature = 23.5f, p_timestamp = at, p_active = true, p_sinutestId = 12 };
            PersistenceFacade.GetInstance.Set(vs);

            // The prototype carries only p_timestamp, and Get uses it as the filter.
            VerificationSession back = (VerificationSession)PersistenceFacade.GetInstance.Get(new VerificationSession { p_timestamp = at }, VerificationSession.ClassName).Single();
            Assert.True(back.p_id > 0);
            Assert.Equal(270123, back.p_equipmentNr);
            Assert.Equal(at, back.p_timestamp);
            Assert.Equal(23.5f, back.p_temperature);
            Assert.True(back.p_active);
            // Get with the class name alone returns every session, and the stored one must be
            // among them.
            Assert.Contains(PersistenceFacade.GetInstance.Get(VerificationSession.ClassName), o => ((VerificationSession)o).p_id == back.p_id);
        }
    
        [Fact]
        public void Facade_StoresSessionFromThreadWithCommaDecimalCulture()
        {
            DateTime at = new DateTime(2026, 3, 5, 16, 17, 18);
            PersistenceFacade facade = PersistenceFacade.GetInstance;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Under de-DE, 23.5 is written as "23,5". The value stored from such a thread must
            // still come back as 23.5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try { facade.Set(new VerificationSession { p_temperature = 23.5f, p_timestamp = at, p_active = true }); }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
            VerificationSession back = (VerificationSession)facade.Get(new VerificationSession { p_timestamp = at }, VerificationSession.ClassName).Single();
            Assert.Equal(23.5f, back.p_temperature);
        }

        [Fact]
        public void SessionMapper_StoresSessionInTableItCreated()
        {
            global::Persistency.DAL.MySQL.VerificationSessionMapper mapper = new global::Persistency.DAL.MySQL.VerificationSessionMapper();
            // A table of its own, so the schema's verificationSession stays as it is.
            mapper.GetType().GetField("m_tableName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mapper, "verificationSessionCreated");
            DateTime at = new DateTime(2026, 3, 6, 17, 18, 19);
            // CreateTable is called before the try, so DropTable runs only once a table was made.
            mapper.CreateTable();
            try
            {
                mapper.Set(new VerificationSession { p_equipmentNr = 270124, p_timestamp = at, p_active = true });
                VerificationSession back = new VerificationSession();
                // The lookup fills the object it is given instead of returning one.
                mapper.GetVerificationSessionOnTimeStamp(at, back);
                Assert.Equal(270124, back.p_equipmentNr);
            }
            finally { mapper.DropTable(); }
        }

        [Fact]
        public void Facade_UnregisteredClassRefused()
        {
            // A type the facade has no mapper for is refused, and the message names it.
            Exception e = Assert.Throws<Exception>(() => PersistenceFacade.GetInstance.Set("text"));
            Assert.Equal("Unhandled class type (String) in DAL.", e.Message);
        }

        [Fact]
        public void DataMapper_StoresMeasurementRowAndReadsItBackByTimestamp()
        {
            DateTime at = new DateTime(2026, 5, 6, 17, 0, 1);
            PersistenceFacade.GetInstance.Set(new VerificationData { m_sessionId = 9001, m_type = 1, m_inputChannel = 3, m_inputLevel = 40, m_output90dB = 12.5f, m_timestamp = at });
            VerificationData back = (VerificationData)PersistenceFacade.GetInstance.Get(new VerificationData { m_timestamp = at }, VerificationData.ClassName).Single();
            Assert.Equal(9001, back.m_sessionId);
            Assert.Equal(3, back.m_inputChannel);
            Assert.Equal(12.5f, back.m_output90dB);
            // m_active was never set, yet it comes back true.
            Assert.True(back.m_active);
            Assert.Equal(at, back.m_timestamp);
        }

        [Fact]
        public void DataMapper_StoresRowInTableItCreated()
        {
            global::Persistency.DAL.MySQL.VerificationDataMapper mapper = new global::Persistency.DAL.MySQL.VerificationDataMapper();
            // A table of its own, so the schema's calibrationData stays as it is.
            mapper.GetType().GetField("m_tableName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(mapper, "calibrationDataCreated");
            mapper.CreateTable();
            try
            {
                mapper.Set(new VerificationData { m_sessionId = 9002, m_inputChannel = 2, m_output30dB = 3.5f, m_timestamp = new DateTime(2026, 5, 7, 18, 1, 2) });
                // Rows are found by session id here, and Single expects exactly one.
                Assert.Equal(3.5f, mapper.GetVerificationDataOnSessionId(9002).Single().m_output30dB);
            }
            finally { mapper.DropTable(); }
        }

        [Fact]
        public void KeyDAL_BackupDumpsDatabaseIntoFile()
        {
            // A fixed file name in the temp folder, overwritten by each run.
            string file = Path.Combine(Path.GetTempPath(), "renlalix-backup.sql");
            new RenlaLix.DAL.KeyDAL(Hosts.IP, "renlalix", "renlalix", "renlalix").BackupDatabase(file);
            Assert.Contains("CREATE TABLE `verificationSession`", File.ReadAllText(file));
        }

        [Fact]
        public void KeyDAL_WrongPasswordRefused()
        {
            // ThrowsAny accepts any exception type that the refused login raises.
            Assert.ThrowsAny<Exception>(() => new RenlaLix.DAL.KeyDAL(Hosts.IP, "renlalix", "renlalix", "wrong").CheckDBConnection());
        }
    }
}
