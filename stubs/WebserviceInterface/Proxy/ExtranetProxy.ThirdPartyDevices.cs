// Stand-in for the Extranet web service client: third-party device calls (devices of other makers,
// e.g. calibrators): create or update, lookup by equipment number or by id, calibration sessions.
// A lookup answers the device with its assigned company, contact, country and region
// (/response/output/data/third_party_device/assigned_*).
using System.Linq;
using System.Xml.Linq;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>
        /// Stores a third-party device: a new record, or the record of the same equipment number
        /// and type updated. xmlDocs.Last() holds /response/output/data/third_party_device with @id.
        /// </summary>
        public SDT.SharedClasses.ExtranetResponse CreateThirdPartyDevice(ThirdPartyDeviceInfo info, DeviceType deviceType)
        {
            if (info == null || string.IsNullOrWhiteSpace(info.p_ThirdPartyEquipmentNr))
                return Error("Equipment number is missing.", "Create third party device: refused.");

            return ExtranetStore.Use(true, root =>
            {
                if (ExtranetStore.ById(root, "companies", info.p_ExtranetAssignedCompanyId) == null)
                    return Error("Company " + info.p_ExtranetAssignedCompanyId + " does not exist.", "Create third party device " + info.p_ThirdPartyEquipmentNr + ": refused.");

                XElement table = ExtranetStore.Table(root, "thirdPartyDevices");
                XElement rec = table.Elements().FirstOrDefault(e => ExtranetStore.Str(e, "equipment_no") == info.p_ThirdPartyEquipmentNr && ExtranetStore.Int(e, "type") == (int)deviceType);
                bool created = rec == null;
                if (created)
                {
                    rec = new XElement("third_party_device", new XAttribute("id", ExtranetStore.NextId(table)));
                    table.Add(rec);
                }
                rec.SetAttributeValue("equipment_no", info.p_ThirdPartyEquipmentNr);
                rec.SetAttributeValue("type", (int)deviceType);
                rec.SetAttributeValue("pcb_serial_id", info.p_PcbSerialId ?? string.Empty);
                rec.SetAttributeValue("issue", info.p_PcbIssue);
                rec.SetAttributeValue("batch_nr", info.p_BatchNr);
                rec.SetAttributeValue("batch_month", info.p_BatchMonth);
                rec.SetAttributeValue("batch_year", info.p_BatchYear);
                rec.SetAttributeValue("assigned_company_id", info.p_ExtranetAssignedCompanyId);
                rec.SetAttributeValue("po_no", info.p_PoNo ?? string.Empty);
                rec.SetAttributeValue("garralia_po_no", info.p_GARRALIAPoNo);
                rec.SetAttributeValue("demo", info.p_Demo);
                rec.SetAttributeValue("firmware", info.p_FirmwareVersionNo);
                // A comment left null (the user may not set it) keeps the stored one.
                if (info.p_EquipmentComment != null || created) rec.SetAttributeValue("comment", info.p_EquipmentComment ?? string.Empty);
                if (created)
                {
                    rec.SetAttributeValue("created_by", m_userId);
                    rec.SetAttributeValue("lifetime_warranty", (int)LifetimeWarrantyStatus.LTW_NOT_POSSIBLE);
                }

                int id = ExtranetStore.Int(rec, "id");
                SDT.SharedClasses.ExtranetResponse r = Ok(created ? "Third party device created." : "Third party device updated.",
                    (created ? "Third party device " : "Existing third party device ") + info.p_ThirdPartyEquipmentNr + (created ? " created" : " updated") + " with id " + id + ".");
                r.xmlDocs.Add(XmlResponse(new XElement(rec)));
                return r;
            });
        }

        /// <summary>The third-party device of that equipment number (objects[0] is a ThirdPartyDeviceInfo).</summary>
        public SDT.SharedClasses.ExtranetResponse LookupThirdPartyDevice(string equipmentNr)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement rec = ExtranetStore.Table(root, "thirdPartyDevices").Elements().FirstOrDefault(e => ExtranetStore.Str(e, "equipment_no") == (equipmentNr ?? string.Empty).Trim());
                if (rec == null) return Error("Third party device not found.", "Lookup third party device " + equipmentNr + ": not found.");
                return ThirdPartyDeviceResponse(root, rec);
            });
        }

        /// <summary>The third-party device of that Extranet id.</summary>
        public SDT.SharedClasses.ExtranetResponse LookupThirdPartyDevice(int deviceId)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement rec = ExtranetStore.ById(root, "thirdPartyDevices", deviceId);
                if (rec == null) return Error("Third party device not found.", "Lookup third party device id " + deviceId + ": not found.");
                return ThirdPartyDeviceResponse(root, rec);
            });
        }

        /// <summary>
        /// Stores a calibration session of a third-party device (p_deviceId); the device's calibration
        /// date becomes p_lastCalibration, due p_nextCalibration. newId is the session's id.
        /// </summary>
        public Helpers.Result CreateThirdPartyDeviceCalibration(CalibrationSession session)
        {
            if (session == null) return ErrorResult("Calibration session is missing.");
            return ExtranetStore.Use(true, root =>
            {
                XElement device = ExtranetStore.ById(root, "thirdPartyDevices", session.p_deviceId);
                if (device == null) return ErrorResult("Third party device " + session.p_deviceId + " does not exist.", "Create calibration: refused.");

                XElement table = ExtranetStore.Table(root, "calibrations");
                int id = ExtranetStore.NextId(table);
                table.Add(new XElement("calibration",
                    new XAttribute("id", id),
                    new XAttribute("third_party_device_id", session.p_deviceId),
                    new XAttribute("calibration", session.p_calibrationStatus),
                    new XAttribute("active", session.p_active),
                    new XAttribute("last_calibration", ExtranetStore.DateText(session.p_lastCalibration)),
                    new XAttribute("next_calibration", ExtranetStore.DateText(session.p_nextCalibration)),
                    new XAttribute("timestamp", ExtranetStore.DateText(session.p_timestamp)),
                    new XAttribute("created_by", m_userId)));
                device.SetAttributeValue("calibrated_on", ExtranetStore.DateText(session.p_lastCalibration.Date));
                device.SetAttributeValue("calibration_due", ExtranetStore.DateText(session.p_nextCalibration.Date));
                return OkResult("Calibration session created.", id, "Calibration session " + id + " created for third party device " + session.p_deviceId + ".");
            });
        }

        private static SDT.SharedClasses.ExtranetResponse ThirdPartyDeviceResponse(XElement root, XElement rec)
        {
            SDT.SharedClasses.ThirdPartyDeviceInfo info = new SDT.SharedClasses.ThirdPartyDeviceInfo();
            info.p_ExtranetEquipmentId = ExtranetStore.Int(rec, "id");
            info.p_ThirdPartyEquipmentNr = ExtranetStore.Str(rec, "equipment_no");
            info.p_ThirdPartyDeviceType = (DeviceType)ExtranetStore.Int(rec, "type");
            info.p_PcbSerialId = ExtranetStore.Str(rec, "pcb_serial_id");
            info.p_PcbIssue = ExtranetStore.Int(rec, "issue");
            info.p_BatchNr = ExtranetStore.Int(rec, "batch_nr");
            info.p_BatchMonth = ExtranetStore.Int(rec, "batch_month");
            info.p_BatchYear = ExtranetStore.Int(rec, "batch_year");
            info.p_ExtranetAssignedCompanyId = ExtranetStore.Int(rec, "assigned_company_id", -1);
            info.p_PoNo = ExtranetStore.Str(rec, "po_no");
            info.p_GARRALIAPoNo = ExtranetStore.Int(rec, "garralia_po_no");
            info.p_Demo = ExtranetStore.Bool(rec, "demo");
            info.p_FirmwareVersionNo = ExtranetStore.Int(rec, "firmware");
            info.p_EquipmentComment = ExtranetStore.Str(rec, "comment");
            info.p_CalibratedOn = ExtranetStore.Date(rec, "calibrated_on");
            info.p_CalibrationDueDate = ExtranetStore.Date(rec, "calibration_due");
            info.p_LifeTimeWarrantyStatus = (LifetimeWarrantyStatus)ExtranetStore.Int(rec, "lifetime_warranty");

            // The device with its assignment: company, contact (the company's first user), country, region.
            XElement company = ExtranetStore.ById(root, "companies", info.p_ExtranetAssignedCompanyId);
            XElement contact = company == null ? null : ExtranetStore.Table(root, "users").Elements()
                .FirstOrDefault(u => ExtranetStore.Int(u, "company_id") == info.p_ExtranetAssignedCompanyId);
            XElement device = new XElement(rec);
            device.Add(new XElement("assigned_company",
                new XAttribute("id", company == null ? string.Empty : ExtranetStore.Str(company, "id")),
                new XAttribute("name", ExtranetStore.Str(company, "name")),
                new XAttribute("address_line1", ExtranetStore.Str(company, "address_line1")),
                new XAttribute("address_line2", ExtranetStore.Str(company, "address_line2")),
                new XAttribute("city", ExtranetStore.Str(company, "city")),
                new XAttribute("zipcode", ExtranetStore.Str(company, "zipcode")),
                new XAttribute("admin_email", ExtranetStore.Str(company, "admin_email"))));
            device.Add(new XElement("assigned_contact",
                new XAttribute("id", contact == null ? string.Empty : ExtranetStore.Str(contact, "id")),
                new XAttribute("full_name", ExtranetStore.Str(contact, "full_name")),
                new XAttribute("email", ExtranetStore.Str(contact, "email"))));
            device.Add(new XElement("assigned_company_country", new XAttribute("name", ExtranetStore.Str(company, "country"))));
            device.Add(new XElement("assigned_company_region", new XAttribute("name", ExtranetStore.Str(company, "region"))));

            SDT.SharedClasses.ExtranetResponse r = Ok("Third party device found.", "Lookup third party device " + info.p_ThirdPartyEquipmentNr + ": found with id " + info.p_ExtranetEquipmentId + ".");
            r.objects.Add(info);
            r.xmlDocs.Add(XmlResponse(device));
            return r;
        }
    }
}
