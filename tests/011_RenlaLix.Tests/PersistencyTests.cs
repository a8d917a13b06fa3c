using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using RenlaLix.Persistency.DAL;
using RenlaLix.Persistency.DAL.MySQL;
using RenlaLix.Persistency.Model;
using Xunit;

namespace RenlaLix.Tests
{
    /// <summary>The persistence jobs: the facade's mappers and the DAL helpers on the MariaDB.</summary>
    [Collection("hosts")]
    public class PersistencyTests
    {
        public PersistencyTests(Hosts hosts) { }

        [Fact]
        public void Facade_StoresSessionAndReadsItBackByTimestamp()
        {
            DateTime at = new DateTime(2026, 3, 4, 15, 16, 17);
            VerificationSession vs = new VerificationSession { p_equipmentNr = 270123, p_pcbNr = 42, p_pcbId = 2710001, p_statusId = 2, p_temperature = 23.5f, p_timestamp = at, p_active = true, p_sinutestId = 12 };
            PersistenceFacade.GetInstance.Set(vs);

            VerificationSession back = (VerificationSession)PersistenceFacade.GetInstance.Get(new VerificationSession { p_timestamp = at }, VerificationSession.ClassName).Single();
            Assert.True(back.p_id > 0);
            Assert.Equal(270123, back.p_equipmentNr);
            Assert.Equal(at, back.p_timestamp);
            Assert.Equal(23.5f, back.p_temperature);
            Assert.True(back.p_active);
            Assert.Contains(PersistenceFacade.GetInstance.Get(VerificationSession.ClassName), o => ((VerificationSession)o).p_id == back.p_id);
        }
    }
}
