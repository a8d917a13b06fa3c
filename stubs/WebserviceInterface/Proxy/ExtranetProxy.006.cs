// Stand-in for the Extranet web service client: calls of the ObmeRex calibration bench (006):
// the functional test results of a calibration session, and the software update download.
using System;
using System.Linq;
using System.Net.Mail;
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

    public partial class ExtranetProxy
    {
        /// <summary>
        /// The SinuTest registered under a board serial id (table "sinutests", with its
        /// multimeter): responses[0] holds /response/output/data/sinutest (@id, @pcb_id,
        /// @description, @equipment_no) with last_calibration (@start_date, @end_date,
        /// @multimeter_id), multimeter (@id, @description, @no) and last_multimeter_calibration.
        /// No response when none is registered.
        /// </summary>
        public Helpers.Result LookupSinutestById(long sinutestSerialId)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement s = ExtranetStore.Table(root, "sinutests").Elements().FirstOrDefault(e => ExtranetStore.Long(e, "serial_id") == sinutestSerialId);
                if (s == null)
                    return OkResult("No SinuTest found.", -1, "Lookup SinuTest " + sinutestSerialId + ": none.");
                XElement m = ExtranetStore.ById(root, "multimeters", ExtranetStore.Int(s, "multimeter_id"));
                XElement sinutest = new XElement("sinutest",
                    new XAttribute("id", ExtranetStore.Str(s, "id")),
                    new XAttribute("pcb_id", ExtranetStore.Str(s, "pcb_id")),
                    new XAttribute("description", ExtranetStore.Str(s, "description")),
                    new XAttribute("equipment_no", ExtranetStore.Str(s, "equipment_no")),
                    new XElement("last_calibration",
                        new XAttribute("start_date", ExtranetStore.Str(s, "calibrated_on")),
                        new XAttribute("end_date", ExtranetStore.Str(s, "calibration_due")),
                        new XAttribute("multimeter_id", ExtranetStore.Str(s, "multimeter_id"))));
                if (m != null)
                {
                    sinutest.Add(new XElement("multimeter",
                        new XAttribute("id", ExtranetStore.Str(m, "id")),
                        new XAttribute("description", ExtranetStore.Str(m, "description")),
                        new XAttribute("no", ExtranetStore.Str(m, "no"))));
                    sinutest.Add(new XElement("last_multimeter_calibration",
                        new XAttribute("start_date", ExtranetStore.Str(m, "calibrated_on")),
                        new XAttribute("end_date", ExtranetStore.Str(m, "calibration_due"))));
                }
                Helpers.Result r = OkResult("SinuTest found.", ExtranetStore.Int(s, "id"), "Lookup SinuTest " + sinutestSerialId + ": device " + ExtranetStore.Str(s, "equipment_no") + ".");
                r.responses.Add(XmlResponse(sinutest));
                return r;
            });
        }

        /// <summary>Hands a mail to the Extranet to send (kept in table "mails").</summary>
        public Helpers.Result SendMail(MailMessage mail)
        {
            if (mail == null || mail.To.Count == 0) return ErrorResult("Mail has no recipient.");
            return ExtranetStore.Use(true, root =>
            {
                XElement table = ExtranetStore.Table(root, "mails");
                int id = ExtranetStore.NextId(table);
                table.Add(new XElement("mail",
                    new XAttribute("id", id),
                    new XAttribute("from", mail.From == null ? string.Empty : mail.From.Address),
                    new XAttribute("to", string.Join(";", mail.To.Select(a => a.Address))),
                    new XAttribute("subject", mail.Subject ?? string.Empty),
                    new XAttribute("sent_by", m_userId),
                    mail.Body ?? string.Empty));
                return OkResult("Mail sent.", id, "Mail " + id + " to " + string.Join(";", mail.To.Select(a => a.Address)) + " sent.");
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
