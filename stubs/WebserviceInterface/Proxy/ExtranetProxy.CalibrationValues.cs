// Stand-in for the Extranet web service client: calls of the ObmeRex calibration workflow (011):
// the compensation records of a calibration session (table "calibrationValues") and the status
// update of a session after calibration.
using System.Xml.Linq;
using GARRALIA.SharedClasses;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>Stores one compensation record of a calibration session; newId is its id.</summary>
        public Helpers.Result CreateDeviceCalibrationValue(CalibrationData cal)
        {
            if (cal == null) return ErrorResult("Calibration value is missing.");
            return ExtranetStore.Use(true, root =>
            {
                if (ExtranetStore.ById(root, "calibrations", cal.p_sessionId) == null)
                    return ErrorResult("Calibration session " + cal.p_sessionId + " does not exist.", "Create calibration value: refused.");
                XElement table = ExtranetStore.Table(root, "calibrationValues");
                int id = ExtranetStore.NextId(table);
                XElement rec = new XElement("value", new XAttribute("id", id));
                foreach (System.Reflection.PropertyInfo p in typeof(CalibrationData).GetProperties())
                    if (p.Name != "p_id")
                        rec.Add(new XAttribute(p.Name.Substring(2), System.Convert.ToString(p.GetValue(cal), System.Globalization.CultureInfo.InvariantCulture)));
                table.Add(rec);
                return OkResult("Calibration value stored.", id, "Calibration value " + id + " stored for session " + cal.p_sessionId + ".");
            });
        }

        /// <summary>Updates the statuses of a calibration session (found by its p_id).</summary>
        public Helpers.Result UpdateDeviceCalibrationStatusCalib(CalibrationSession session)
        {
            if (session == null) return ErrorResult("Calibration session is missing.");
            return ExtranetStore.Use(true, root =>
            {
                XElement rec = ExtranetStore.ById(root, "calibrations", session.p_id);
                if (rec == null)
                    return ErrorResult("Calibration session " + session.p_id + " does not exist.", "Update calibration status: refused.");
                rec.SetAttributeValue("verification_pre", session.p_verificationPreStatus);
                rec.SetAttributeValue("calibration", session.p_calibrationStatus);
                rec.SetAttributeValue("verification_post", session.p_verificationPostStatus);
                rec.SetAttributeValue("functional_test", session.p_functionaltestStatus);
                rec.SetAttributeValue("active", session.p_active);
                return OkResult("Calibration status updated.", session.p_id, "Calibration session " + session.p_id + " status " + session.p_calibrationStatus + ".");
            });
        }
    }
}
