// Stand-in for the Extranet web service client: calls of the ObmeRex calibration bench (006):
// the functional test results of a calibration session, the software update download and the
// update service the device updater asks.
using System;
using System.Xml.Linq;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;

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
    /// Client of the FTP server of the software updates: a download fetches path/fileName
    /// (host may carry a port, host:port) and returns it in files under its name; a failed
    /// download is answered with an error result naming the file.
    /// </summary>
    public class UpdateFtpServerProxy
    {
        private readonly string m_host;
        private readonly string m_user;
        private readonly string m_password;
        private readonly bool m_passive;

        public UpdateFtpServerProxy(string host, string user, string password, bool passive)
        {
            m_host = host;
            m_user = user;
            m_password = password;
            m_passive = passive;
        }

        public Helpers.Result DownloadFile(string path, string fileName)
        {
            try
            {
                System.Net.FtpWebRequest request = (System.Net.FtpWebRequest)System.Net.WebRequest.Create(new Uri("ftp://" + m_host + "/" + path.Trim('/') + "/" + fileName));
                request.Method = System.Net.WebRequestMethods.Ftp.DownloadFile;
                request.Credentials = new System.Net.NetworkCredential(m_user, m_password);
                request.UsePassive = m_passive;
                request.UseBinary = true;
                using (System.Net.WebResponse response = request.GetResponse())
                using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
                {
                    response.GetResponseStream().CopyTo(ms);
                    Helpers.Result r = ExtranetProxy.OkResult("Downloaded " + fileName + ".", -1);
                    r.files[fileName] = ms.ToArray();
                    return r;
                }
            }
            catch (Exception ex)
            {
                return ExtranetProxy.ErrorResult("Update image " + path + "/" + fileName + " could not be downloaded from " + m_host + " (" + ex.Message + ").");
            }
        }
    }

    /// <summary>
    /// The Extranet's update service the maker's updater asks for a device's update: no user signs
    /// in, the request names the device and software.
    /// </summary>
    public class UpdateServiceProxy
    {
        public ExtranetEnvironment Environment { get; private set; }

        public UpdateServiceProxy(ExtranetEnvironment environment)
        {
            Environment = environment;
        }

        public SDT.SharedClasses.ExtranetResponse CreateUpdateRequest(HardwareUpdateRequest request)
        {
            return new ExtranetProxy().CreateUpdateRequest(request);
        }
    }

    public partial class ExtranetProxy
    {
        /// <summary>The proxy of the update service (no user).</summary>
        internal ExtranetProxy() { }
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
