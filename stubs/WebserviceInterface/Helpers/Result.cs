// Stand-in for WebserviceInterface.Helpers.Result of the Extranet web service client: the answer
// of a create call (status, message, action log, new id, files, XML responses).
using System.Collections.Generic;
using System.Xml;
using GARRALIA.SharedClasses;

namespace WebserviceInterface.Helpers
{
    public partial class Result
    {
        /// <summary>Status names as the callers spell them; the OK spellings share one value.</summary>
        public enum ResultStatus
        {
            ok = 0, OK = ok, Success = ok, SUCCESS = ok, success = ok, STATUS_OK = ok, RS_OK = ok,
            error = 1, ERROR = error,
            none = -1,
        }

        public ResultStatusValue status = ResultStatus.none;
        public string message = string.Empty;
        public List<string> actions = new List<string>();
        /// <summary>Files handed back (a key file...): name and content.</summary>
        public Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        public int newId = -1;
        public List<XmlDocument> responses = new List<XmlDocument>();
    }

    /// <summary>
    /// Value of a result's status: callers compare it with Result.ResultStatus,
    /// ExtranetResponse.Status and PsionWebService.Status, so it converts from each and compares by value.
    /// </summary>
    public struct ResultStatusValue
    {
        public readonly int Value;

        public ResultStatusValue(int value) { Value = value; }

        public static implicit operator ResultStatusValue(Result.ResultStatus s) { return new ResultStatusValue((int)s); }
        public static implicit operator ResultStatusValue(ExtranetResponse.Status s) { return new ResultStatusValue((int)s); }
        public static implicit operator ResultStatusValue(PsionWebService.Status s) { return new ResultStatusValue((int)s); }

        public static bool operator ==(ResultStatusValue a, ResultStatusValue b) { return a.Value == b.Value; }
        public static bool operator !=(ResultStatusValue a, ResultStatusValue b) { return a.Value != b.Value; }
        public override bool Equals(object obj) { return obj is ResultStatusValue && ((ResultStatusValue)obj).Value == Value; }
        public override int GetHashCode() { return Value; }
        public override string ToString() { return ((Result.ResultStatus)Value).ToString(); }
    }
}
