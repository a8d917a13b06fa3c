// Stand-in for the Extranet web service client: calibration sessions, keys and documents. A
// calibration session or a calibration key sets the device's calibration date (due a year later).
using System;
using System.IO;
using System.Xml.Linq;
using GARRALIA.SharedClasses;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>Stores a calibration session of a device; newId is the session's id.</summary>
        public Helpers.Result CreateDeviceCalibration(CalibrationSession session)
        {
            if (session == null) return ErrorResult("Calibration session is missing.");
            return ExtranetStore.Use(true, root =>
            {
                XElement device = ExtranetStore.ById(root, "devices", session.p_deviceId);
                if (device == null) return ErrorResult("Device " + session.p_deviceId + " does not exist.", "Create calibration: refused.");

                XElement table = ExtranetStore.Table(root, "calibrations");
                int id = ExtranetStore.NextId(table);
                table.Add(new XElement("calibration",
                    new XAttribute("id", id),
                    new XAttribute("device_id", session.p_deviceId),
                    new XAttribute("pcb_id", session.p_pcbId),
                    new XAttribute("verification_pre", session.p_verificationPreStatus),
                    new XAttribute("calibration", session.p_calibrationStatus),
                    new XAttribute("verification_post", session.p_verificationPostStatus),
                    new XAttribute("functional_test", session.p_functionaltestStatus),
                    new XAttribute("active", session.p_active),
                    new XAttribute("timestamp", ExtranetStore.DateText(session.p_timestamp)),
                    new XAttribute("created_by", m_userId)));
                SetCalibrated(device, session.p_timestamp);
                return OkResult("Calibration session created.", id, "Calibration session " + id + " created for device " + session.p_deviceId + ".");
            });
        }

        /// <summary>
        /// Makes a key for a device (the key file's name is in files; its content: the terms and
        /// their signature). A calibration key sets the device's calibration date to the start date.
        /// </summary>
        public Helpers.Result CreateKey(long equipmentNr, int pcbNr, KeyType keyType, DateTime startDate, DateTime? endDate, string poNo, string comment)
        {
            return ExtranetStore.Use(true, root =>
            {
                XElement device = null;
                foreach (XElement d in ExtranetStore.Table(root, "devices").Elements())
                    if (ExtranetStore.Long(d, "equipment_no") == equipmentNr) { device = d; break; }
                if (device == null) return ErrorResult("Device " + equipmentNr + " does not exist.", "Create key: refused.");

                XElement table = ExtranetStore.Table(root, "keys");
                int id = ExtranetStore.NextId(table);
                string file = keyType + "_" + equipmentNr + "_" + id + ".key";
                table.Add(new XElement("key",
                    new XAttribute("id", id),
                    new XAttribute("device_id", ExtranetStore.Str(device, "id")),
                    new XAttribute("pcb_no", pcbNr),
                    new XAttribute("type", keyType.ToString()),
                    new XAttribute("start", ExtranetStore.DateText(startDate)),
                    new XAttribute("end", endDate.HasValue ? ExtranetStore.DateText(endDate.Value) : string.Empty),
                    new XAttribute("po_no", poNo ?? string.Empty),
                    new XAttribute("comment", comment ?? string.Empty),
                    new XAttribute("file", file)));
                if (keyType == KeyType.Calibration) SetCalibrated(device, startDate);
                Helpers.Result r = OkResult("Key created.", id, keyType + " key " + id + " created for device " + equipmentNr + ".");
                // the key's terms, then their SHA-256 as its signature (a device takes keys of 120 bytes and more)
                string terms = keyType + " key " + id + " for " + equipmentNr + " pcb " + pcbNr + " from " + ExtranetStore.DateText(startDate) + (endDate.HasValue ? " to " + ExtranetStore.DateText(endDate.Value) : string.Empty);
                byte[] signature = System.Security.Cryptography.SHA256.Create().ComputeHash(System.Text.Encoding.ASCII.GetBytes(terms));
                r.files.Add(file, System.Text.Encoding.ASCII.GetBytes(terms + "\nsignature " + BitConverter.ToString(signature).Replace("-", string.Empty)));
                return r;
            });
        }

        /// <summary>
        /// Stores a document (a copy of the file, beside the data file) linked to a record id
        /// (a calibration session...); newId is the document's id.
        /// </summary>
        public Helpers.Result CreateDocument(string path, DocumentType documentType, int referenceId, bool isPublic)
        {
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return ErrorResult("Document file not found: " + path, "Create document: refused.");

            return ExtranetStore.Use(true, root =>
            {
                XElement table = ExtranetStore.Table(root, "documents");
                int id = ExtranetStore.NextId(table);
                string folder = ExtranetStore.DataFilePath + ".documents";
                Directory.CreateDirectory(folder);
                string stored = Path.Combine(folder, id + "_" + Path.GetFileName(path));
                File.Copy(path, stored, true);
                table.Add(new XElement("document",
                    new XAttribute("id", id),
                    new XAttribute("type", documentType.ToString()),
                    new XAttribute("reference_id", referenceId),
                    new XAttribute("public", isPublic),
                    new XAttribute("name", Path.GetFileName(path)),
                    new XAttribute("size", new FileInfo(stored).Length),
                    new XAttribute("stored", stored)));
                return OkResult("Document stored.", id, documentType + " document " + id + " stored for record " + referenceId + ".");
            });
        }

        private static void SetCalibrated(XElement device, DateTime on)
        {
            device.SetAttributeValue("calibrated_on", ExtranetStore.DateText(on.Date));
            device.SetAttributeValue("calibration_due", ExtranetStore.DateText(on.Date.AddYears(1)));
        }
    }
}
