// Stand-in for the Extranet web service client: calls of the SDT340 calibration tool (005): the
// verification values of a receiver calibration (table "receiverVerifications") and the results
// of a functional test (table "functionalTests"); a device created without its PCB's id is linked
// to the registered PCB of its serial id.
using System.Linq;
using System.Xml.Linq;
using SDT.SharedClasses;

namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        /// <summary>Id of the registered PCB of that serial id ("" when none): a device is linked to its PCB.</summary>
        private static string PcbIdOfSerial(XElement root, string serialId)
        {
            XElement pcb = string.IsNullOrEmpty(serialId) ? null : ExtranetStore.Table(root, "pcbs").Elements().FirstOrDefault(e => ExtranetStore.Str(e, "serial_id") == serialId);
            return pcb == null ? string.Empty : ExtranetStore.Str(pcb, "id");
        }

        /// <summary>Stores one level of a receiver calibration of a session; newId is its id.</summary>
        public Helpers.Result CreateReceiverCalibrationVerification(VerificationDataReceiver vdr)
        {
            if (vdr == null) return ErrorResult("Verification is missing.");
            return ExtranetStore.Use(true, root =>
            {
                if (ExtranetStore.ById(root, "calibrations", vdr.SessionId) == null)
                    return ErrorResult("Calibration session " + vdr.SessionId + " does not exist.", "Create verification: refused.");
                XElement table = ExtranetStore.Table(root, "receiverVerifications");
                int id = ExtranetStore.NextId(table);
                table.Add(new XElement("verification",
                    new XAttribute("id", id),
                    new XAttribute("session_id", vdr.SessionId),
                    new XAttribute("channel", vdr.Channel),
                    new XAttribute("frequency", vdr.Frequency),
                    new XAttribute("input_signal", vdr.InputSignal),
                    new XAttribute("amplification", vdr.Amplification),
                    new XAttribute("before", vdr.BeforeIntervention),
                    new XAttribute("after", vdr.AfterIntervention)));
                return OkResult("Verification stored.", id, "Verification " + id + " stored for session " + vdr.SessionId + ".");
            });
        }

        /// <summary>Stores the results of a functional test (one attribute per tested part); newId is its id.</summary>
        public Helpers.Result CreateReceiverCalibrationFunctionaltest(FunctionalTest ft)
        {
            if (ft == null) return ErrorResult("Functional test is missing.");
            return ExtranetStore.Use(true, root =>
            {
                XElement table = ExtranetStore.Table(root, "functionalTests");
                int id = ExtranetStore.NextId(table);
                table.Add(new XElement("functionalTest",
                    new XAttribute("id", id),
                    new XAttribute("session_id", ft.SessionId),
                    ft.TestResults.Select(r => new XElement("result", new XAttribute("name", r.Key), new XAttribute("value", r.Value)))));
                ft.Id = id;
                return OkResult("Functional test stored.", id, "Functional test " + id + " stored.");
            });
        }
    }
}
