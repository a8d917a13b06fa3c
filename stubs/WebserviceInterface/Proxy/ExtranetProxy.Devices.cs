// Stand-in for the Extranet web service client: device calls (create or update, lookup by
// equipment number and PCB or by id). A lookup answers the device with its assigned company,
// contact, country and region (/response/output/data/device/assigned_*).
using System;
using System.Linq;
using System.Xml.Linq;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>
        /// Stores a device: a new record, or the record of the same equipment number and type
        /// updated. xmlDocs.Last() holds /response/output/data/device with @id.
        /// </summary>
        public SDT.SharedClasses.ExtranetResponse CreateDevice(GARRALIADeviceInfo info, DeviceType deviceType)
        {
            if (info == null || info.p_EquipmentNr <= 0)
                return Error("Equipment number is missing.", "Create device: refused.");

            return ExtranetStore.Use(true, root =>
            {
                if (info.p_ExtranetAssignedCompanyId > 0 && ExtranetStore.ById(root, "companies", info.p_ExtranetAssignedCompanyId) == null)
                    return Error("Company " + info.p_ExtranetAssignedCompanyId + " does not exist.", "Create device " + info.p_EquipmentNr + ": refused.");

                XElement table = ExtranetStore.Table(root, "devices");
                XElement rec = table.Elements().FirstOrDefault(e => ExtranetStore.Long(e, "equipment_no") == info.p_EquipmentNr && ExtranetStore.Int(e, "type") == (int)deviceType);
                bool created = rec == null;
                if (created)
                {
                    rec = new XElement("device", new XAttribute("id", ExtranetStore.NextId(table)));
                    table.Add(rec);
                }
                rec.SetAttributeValue("equipment_no", info.p_EquipmentNr);
                rec.SetAttributeValue("type", (int)deviceType);
                rec.SetAttributeValue("pcb_id", info.p_PcbId.HasValue ? info.p_PcbId.Value.ToString() : PcbIdOfSerial(root, info.p_PcbSerialId));
                rec.SetAttributeValue("pcb_serial_id", info.p_PcbSerialId ?? string.Empty);
                rec.SetAttributeValue("assigned_company_id", info.p_ExtranetAssignedCompanyId);
                rec.SetAttributeValue("po_no", info.p_PoNo ?? string.Empty);
                rec.SetAttributeValue("garralia_po_no", info.p_GARRALIAPoNo);
                rec.SetAttributeValue("demo", info.p_Demo);
                rec.SetAttributeValue("firmware", info.p_FirmwareVersionNo);
                rec.SetAttributeValue("comment", info.p_EquipmentComment ?? string.Empty);
                if (created)
                {
                    rec.SetAttributeValue("created_by", m_userId);
                    rec.SetAttributeValue("lifetime_warranty", (int)LifetimeWarrantyStatus.LTW_NOT_POSSIBLE);
                }

                int id = ExtranetStore.Int(rec, "id");
                SDT.SharedClasses.ExtranetResponse r = Ok(created ? "Device created." : "Device updated.",
                    (created ? "Device " : "Existing device ") + info.p_EquipmentNr + (created ? " created" : " updated") + " with id " + id + ".");
                r.xmlDocs.Add(XmlResponse(new XElement(rec)));
                return r;
            });
        }

        /// <summary>The device of that equipment number (or, failing that, of that PCB serial id).</summary>
        public SDT.SharedClasses.ExtranetResponse LookupDevice(long equipmentNr, string pcbSerialId)
        {
            return ExtranetStore.Use(false, root =>
            {
                var devices = ExtranetStore.Table(root, "devices").Elements();
                XElement rec = devices.FirstOrDefault(e => ExtranetStore.Long(e, "equipment_no") == equipmentNr)
                    ?? devices.FirstOrDefault(e => !string.IsNullOrEmpty(pcbSerialId) && ExtranetStore.Str(e, "pcb_serial_id") == pcbSerialId);
                if (rec == null) return Error("Device not found.", "Lookup device " + equipmentNr + ": not found.");
                return DeviceResponse(root, rec);
            });
        }

        /// <summary>The device of that Extranet id.</summary>
        public SDT.SharedClasses.ExtranetResponse LookupDevice(int deviceId)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement rec = ExtranetStore.ById(root, "devices", deviceId);
                if (rec == null) return Error("Device not found.", "Lookup device id " + deviceId + ": not found.");
                return DeviceResponse(root, rec);
            });
        }

        private static SDT.SharedClasses.ExtranetResponse DeviceResponse(XElement root, XElement rec)
        {
            SDT.SharedClasses.SDTDeviceInfo info = new SDT.SharedClasses.SDTDeviceInfo();
            info.p_ExtranetEquipmentId = ExtranetStore.Int(rec, "id");
            info.p_EquipmentNr = ExtranetStore.Long(rec, "equipment_no");
            ((GARRALIADeviceInfo)info).p_DeviceType = (DeviceType)ExtranetStore.Int(rec, "type");
            int pcbId;
            if (int.TryParse(ExtranetStore.Str(rec, "pcb_id"), out pcbId)) info.p_PcbId = pcbId;
            info.p_ExtranetAssignedCompanyId = ExtranetStore.Int(rec, "assigned_company_id", -1);
            info.p_PoNo = ExtranetStore.Str(rec, "po_no");
            info.p_GARRALIAPoNo = ExtranetStore.Int(rec, "garralia_po_no");
            info.p_Demo = ExtranetStore.Bool(rec, "demo");
            info.p_FirmwareVersionNo = ExtranetStore.Int(rec, "firmware");
            info.p_EquipmentComment = ExtranetStore.Str(rec, "comment");
            info.p_CalibratedOn = ExtranetStore.Date(rec, "calibrated_on");
            info.p_CalibrationDueDate = ExtranetStore.Date(rec, "calibration_due");
            ((GARRALIADeviceInfo)info).p_LifeTimeWarrantyStatus = (LifetimeWarrantyStatus)ExtranetStore.Int(rec, "lifetime_warranty");

            XElement pcb = info.p_PcbId.HasValue ? ExtranetStore.ById(root, "pcbs", info.p_PcbId.Value) : null;
            info.p_PcbSerialId = pcb != null ? ExtranetStore.Str(pcb, "serial_id") : ExtranetStore.Str(rec, "pcb_serial_id");
            info.p_PcbNr = ExtranetStore.Int(pcb, "pcb_no");
            info.p_PcbIssue = ExtranetStore.Int(pcb, "issue");
            info.p_BatchNr = ExtranetStore.Int(pcb, "batch_nr");
            info.p_BatchMonth = ExtranetStore.Int(pcb, "batch_month");
            info.p_BatchYear = ExtranetStore.Int(pcb, "batch_year");
            info.p_PcbComment = ExtranetStore.Str(pcb, "comment");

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

            SDT.SharedClasses.ExtranetResponse r = Ok("Device found.", "Lookup device " + info.p_EquipmentNr + ": found with id " + info.p_ExtranetEquipmentId + ".");
            r.objects.Add(info);
            r.xmlDocs.Add(XmlResponse(device));
            return r;
        }
    }
}
