// Stand-in for the Extranet web service client: calls of the Checker calibration tool (009): the
// SinuTest registered under a board serial id (table "sinutests", with its multimeter), the
// verification values of a Checker calibration (table "checkerVerifications"), and the log mail
// (the Extranet sends it: here it is kept in table "mails").
using System.Linq;
using System.Net.Mail;
using System.Xml.Linq;
using GARRALIA.SharedClasses;
using SinuTestCommunication;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>
        /// The SinuTest of that board serial id: responses[0] holds /response/output/data/sinutest
        /// (@id, @pcb_id, @description, @equipment_no) with last_calibration (@start_date,
        /// @end_date, @multimeter_id), multimeter (@id, @description, @no) and
        /// last_multimeter_calibration. No response when none is registered.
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

        /// <summary>Stores one level of a Checker calibration of a session; newId is its id.</summary>
        public Helpers.Result CreateCheckerCalibrationVerification(VerificationDataChecker vdc)
        {
            if (vdc == null) return ErrorResult("Verification is missing.");
            return ExtranetStore.Use(true, root =>
            {
                if (ExtranetStore.ById(root, "calibrations", vdc.SessionId) == null)
                    return ErrorResult("Calibration session " + vdc.SessionId + " does not exist.", "Create verification: refused.");
                XElement table = ExtranetStore.Table(root, "checkerVerifications");
                int id = ExtranetStore.NextId(table);
                table.Add(new XElement("verification",
                    new XAttribute("id", id),
                    new XAttribute("session_id", vdc.SessionId),
                    new XAttribute("frequency", vdc.Frequency),
                    new XAttribute("input_signal", vdc.InputSignal),
                    new XAttribute("amplification", vdc.Amplifcation),
                    new XAttribute("before", vdc.BeforeIntervention),
                    new XAttribute("after", vdc.AfterIntervention)));
                return OkResult("Verification stored.", id, "Verification " + id + " stored for session " + vdc.SessionId + ".");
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
}
