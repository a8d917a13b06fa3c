// Stand-in for the Extranet web service client: calls of the ObmeRex calibration bench (006):
// the functional test results of a calibration session, and the software update download.
using System;
using System.Xml.Linq;
using GARRALIA.SharedClasses;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>Stores the functional test results of a calibration session (one record per tested part).</summary>
        public Helpers.Result CreateDeviceCalibrationFunctionaltest(FunctionalTest ft)
        {
            if (ft == null) return ErrorResult("Functional test is missing.");
            return ExtranetStore.Use(true, root =>
            {
                if (ExtranetStore.ById(root, "calibrations", ft.SessionId) == null)
                    return ErrorResult("Calibration session " + ft.SessionId + " does not exist.", "Create functional test: refused.");
                XElement table = ExtranetStore.Table(root, "functionalTests");
                int id = ExtranetStore.NextId(table);
                XElement rec = new XElement("functionalTest", new XAttribute("id", id), new XAttribute("session_id", ft.SessionId));
                foreach (System.Collections.Generic.KeyValuePair<string, FunctionalTest.TestResult> r in ft.TestResults)
                    rec.Add(new XElement("part", new XAttribute("name", r.Key), new XAttribute("result", r.Value.ToString())));
                table.Add(rec);
                return OkResult("Functional test stored.", id, "Functional test " + id + " stored for session " + ft.SessionId + ".");
            });
        }
    }

    /// <summary>
    /// The FTP server of the software updates. There is none here: a download is answered with
    /// an error result naming the file.
    /// </summary>
    public class UpdateFtpServerProxy
    {
        private readonly string m_host;

        public UpdateFtpServerProxy(string host, string user, string password, bool passive)
        {
            m_host = host;
        }

        public Helpers.Result DownloadFile(string path, string fileName)
        {
            return ExtranetProxy.ErrorResult("No update server " + m_host + " for " + path + "/" + fileName + ".");
        }
    }
}

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>006's call form: the start date may be left out (today), as may the order number and comment.</summary>
        public Helpers.Result CreateKey(long equipmentNr, int pcbNr, KeyType keyType, DateTime? startDate, DateTime? endDate, string poNo = null, string comment = null)
        {
            return CreateKey(equipmentNr, pcbNr, keyType, startDate ?? DateTime.Today, endDate, poNo, comment);
        }
    }
}
