// Stand-in for the Extranet web service client: PCB calls (create or update, lookup).
using System;
using System.Linq;
using System.Xml.Linq;
using GARRALIA.SharedClasses;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>
        /// Stores a PCB: a new record, or the record of the same serial id updated. The answer's
        /// responses[0] holds /response/output/data/pcb with @id and @pcb_no.
        /// </summary>
        public Helpers.Result CreatePcb(Pcb pcb)
        {
            if (pcb == null || string.IsNullOrEmpty(pcb.m_pcbSerialId))
                return ErrorResult("PCB serial id is missing.", "Create PCB: refused.");

            return ExtranetStore.Use(true, root =>
            {
                XElement table = ExtranetStore.Table(root, "pcbs");
                XElement rec = table.Elements().FirstOrDefault(e => ExtranetStore.Str(e, "serial_id") == pcb.m_pcbSerialId);
                bool created = rec == null;
                if (created)
                {
                    rec = new XElement("pcb", new XAttribute("id", ExtranetStore.NextId(table)));
                    table.Add(rec);
                }
                rec.SetAttributeValue("serial_id", pcb.m_pcbSerialId);
                // A PCB number left empty (0) is given by the Extranet: the next free one.
                int pcbNo = pcb.m_pcbNr > 0 ? pcb.m_pcbNr : ExtranetStore.Int(rec, "pcb_no");
                if (pcbNo <= 0) pcbNo = Math.Max(1000, table.Elements().Select(e => ExtranetStore.Int(e, "pcb_no")).DefaultIfEmpty(0).Max() + 1);
                rec.SetAttributeValue("pcb_no", pcbNo);
                rec.SetAttributeValue("type", (int)pcb.m_pcbType);
                rec.SetAttributeValue("issue", pcb.m_issue);
                rec.SetAttributeValue("batch_nr", pcb.m_batchNr);
                rec.SetAttributeValue("batch_month", pcb.m_batchMonth);
                rec.SetAttributeValue("batch_year", pcb.m_batchYear);
                rec.SetAttributeValue("comment", pcb.m_comment ?? string.Empty);

                int id = ExtranetStore.Int(rec, "id");
                Helpers.Result r = OkResult(created ? "PCB created." : "PCB updated.", id,
                    (created ? "PCB " : "Existing PCB ") + pcb.m_pcbSerialId + (created ? " created" : " updated") + " with id " + id + ".");
                r.responses.Add(XmlResponse(new XElement(rec)));
                return r;
            });
        }

        /// <summary>The PCB of that serial id (objects[0] is an EquipmentInfo), or an error when unknown.</summary>
        public SDT.SharedClasses.ExtranetResponse LookupPcb(string pcbSerialId)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement rec = ExtranetStore.Table(root, "pcbs").Elements().FirstOrDefault(e => ExtranetStore.Str(e, "serial_id") == pcbSerialId);
                if (rec == null) return Error("PCB not found.", "Lookup PCB " + pcbSerialId + ": not found.");

                SDT.SharedClasses.EquipmentInfo info = new SDT.SharedClasses.EquipmentInfo();
                info.p_PcbId = ExtranetStore.Int(rec, "id");
                info.p_PcbSerialId = ExtranetStore.Str(rec, "serial_id");
                info.p_PcbNr = ExtranetStore.Int(rec, "pcb_no");
                info.p_PcbIssue = ExtranetStore.Int(rec, "issue");
                info.p_BatchNr = ExtranetStore.Int(rec, "batch_nr");
                info.p_BatchMonth = ExtranetStore.Int(rec, "batch_month");
                info.p_BatchYear = ExtranetStore.Int(rec, "batch_year");
                info.p_PcbComment = ExtranetStore.Str(rec, "comment");

                SDT.SharedClasses.ExtranetResponse r = Ok("PCB found.", "Lookup PCB " + pcbSerialId + ": found with id " + info.p_PcbId + ".");
                r.objects.Add(info);
                r.xmlDocs.Add(XmlResponse(new XElement(rec)));
                return r;
            });
        }
    }
}
