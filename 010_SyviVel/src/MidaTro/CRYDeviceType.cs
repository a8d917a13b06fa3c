using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO.Ports;
using System.Net.NetworkInformation;

namespace MidaTro
{
    /// <summary>
    /// Values serialize as their names, so renaming a member changes the saved JSON.
    /// </summary>
    [JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    public enum CRYDeviceType
    {
        CRYUNKNOW = 0,
        CRY2610,
        CRY2620,
        CRY2612,
        CRY2613,
        CRY2622,
        CRY2623,
        CRY2624,
        CRYINIT,
        CRYTEST,
        CRY2612M,
        CRY2613M,
        CRY2622M,
        CRY2623M,
        CRYINITM,
        CRYTESTM,
        CRY2850,
    }
}
