// Stand-in for the Extranet web service client: calls of the RAPsodyBox tool (008) and its updater:
// the id of a PCB by serial id, and the newest firmware package of a product.
using System.Linq;
using System.Xml.Linq;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>Extranet id of the PCB of that serial id, -1 when the Extranet has none.</summary>
        public int getPCBIDFromExtranet(string pcbSerialId)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement rec = ExtranetStore.Table(root, "pcbs").Elements().FirstOrDefault(e => ExtranetStore.Str(e, "serial_id") == pcbSerialId);
                return rec == null ? -1 : ExtranetStore.Int(rec, "id");
            });
        }

        /// <summary>
        /// The newest firmware package of a product (table "firmwares": product, version); its
        /// xmlDocs[0] holds /response/output/data/firmware with @version. An error when none.
        /// </summary>
        public SDT.SharedClasses.ExtranetResponse LookupLatestFirmware(string product)
        {
            return ExtranetStore.Use(false, root =>
            {
                XElement rec = ExtranetStore.Table(root, "firmwares").Elements()
                    .Where(e => ExtranetStore.Str(e, "product") == product)
                    .OrderBy(e => ExtranetStore.Int(e, "id")).LastOrDefault();
                if (rec == null) return Error("No firmware for " + product + ".", "Lookup firmware " + product + ": none.");
                SDT.SharedClasses.ExtranetResponse r = Ok("Firmware found.", "Lookup firmware " + product + ": version " + ExtranetStore.Str(rec, "version") + ".");
                r.xmlDocs.Add(XmlResponse(new XElement(rec)));
                return r;
            });
        }
    }
}
