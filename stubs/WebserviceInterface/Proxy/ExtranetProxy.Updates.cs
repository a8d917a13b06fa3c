// Stand-in for the Extranet web service client: software update requests. The request is stored;
// an update is available when the data file lists a newer version of the software asked for
// (<software code="USB_FIRMWARE" version="6" /> under <softwares>). The answer lists the images of
// the newest version (<image fileName filePath version ftpHost ftpUserName ftpPassword required />
// under its <software>) when it is newer or the update is forced.
using System.Linq;
using System.Xml.Linq;
using GARRALIA.SharedClasses;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>Stores an update request; objects[0] is the UpdateRequestResponse.</summary>
        public SDT.SharedClasses.ExtranetResponse CreateUpdateRequest(HardwareUpdateRequest request)
        {
            if (request == null || (request.deviceInfo == null && request.thirdPartydeviceInfo == null)) return Error("Update request without device.");
            return ExtranetStore.Use(true, root =>
            {
                string code = request.updatingSoftwareInfo.softwareCode.ToString();
                int latest = 0;
                XElement newest = null;
                foreach (XElement s in ExtranetStore.Table(root, "softwares").Elements())
                    if (ExtranetStore.Str(s, "code") == code && ExtranetStore.Int(s, "version") > latest) { latest = ExtranetStore.Int(s, "version"); newest = s; }

                XElement table = ExtranetStore.Table(root, "updateRequests");
                int id = ExtranetStore.NextId(table);
                table.Add(new XElement("updateRequest",
                    new XAttribute("id", id),
                    new XAttribute("equipment_no", request.deviceInfo != null ? request.deviceInfo.p_EquipmentNr.ToString() : request.thirdPartydeviceInfo.p_ThirdPartyEquipmentNr),
                    new XAttribute("software", code),
                    new XAttribute("version", request.updatingSoftwareInfo.versionNo),
                    new XAttribute("force", request.forceUpdate),
                    new XAttribute("environment", request.environment.ToString())));

                SDT.SharedClasses.UpdateRequestResponse urr = new SDT.SharedClasses.UpdateRequestResponse();
                urr.updateAvailable = latest > request.updatingSoftwareInfo.versionNo;
                urr.versionNo = urr.updateAvailable ? latest : request.updatingSoftwareInfo.versionNo;
                urr.statusText = urr.updateAvailable
                    ? "Update request " + id + ": " + code + " version " + latest + " is available."
                    : "Update request " + id + ": " + code + " version " + request.updatingSoftwareInfo.versionNo + " is up to date.";

                if (newest != null && (urr.updateAvailable || request.forceUpdate))
                    foreach (XElement i in newest.Elements("image"))
                        urr.updateImages.Add(new UpdateImage { fileName = ExtranetStore.Str(i, "fileName"), filePath = ExtranetStore.Str(i, "filePath"), version = ExtranetStore.Int(i, "version"),
                            ftpHost = ExtranetStore.Str(i, "ftpHost"), ftpUserName = ExtranetStore.Str(i, "ftpUserName"), ftpPassword = ExtranetStore.Str(i, "ftpPassword"), updateRequired = ExtranetStore.Bool(i, "required") });

                SDT.SharedClasses.ExtranetResponse r = Ok("Update request stored.", "Update request " + id + " stored.");
                r.objects.Add(urr);
                r.xmlDocs.Add(XmlResponse(new XElement(table.Elements().Last())));
                return r;
            });
        }
    }
}
