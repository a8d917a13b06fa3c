using System.Collections.Generic;
using System.Xml;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// Answer of the Extranet to a lookup or create call: a status, a message, the server's action
    /// log, the objects built from the answer and the XML documents it was made of.
    /// </summary>
    public partial class ExtranetResponse
    {
        /// <summary>Status names as the callers spell them; the OK spellings share one value.</summary>
        public enum Status
        {
            ok = 0, OK = ok, Success = ok, SUCCESS = ok, success = ok, STATUS_OK = ok, RS_OK = ok,
            ERROR = 1,
            NONE = -1,
        }

        public ExtranetStatus status = ExtranetResponse.Status.NONE;
        public string message = string.Empty;
        public List<string> actions = new List<string>();
        public List<object> objects = new List<object>();
        public List<XmlDocument> xmlDocs = new List<XmlDocument>();
    }
}
