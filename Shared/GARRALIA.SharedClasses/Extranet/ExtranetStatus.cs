namespace WebserviceInterface.PsionWebService
{
    /// <summary>
    /// Status enum of the Extranet web service's generated reference, which the response types of
    /// this library carry (callers compare ExtranetResponse.status with it).
    /// </summary>
    public enum Status
    {
        SUCCESS = 0, OK = SUCCESS,
        ERROR = 1,
        NONE = -1,
    }
}

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// Value of a response's status. Callers compare it with ExtranetResponse.Status and with
    /// PsionWebService.Status (older callers), so it converts from both and compares by value.
    /// </summary>
    public struct ExtranetStatus
    {
        public readonly int Value;

        public ExtranetStatus(int value) { Value = value; }

        public static implicit operator ExtranetStatus(ExtranetResponse.Status s) { return new ExtranetStatus((int)s); }
        public static implicit operator ExtranetStatus(WebserviceInterface.PsionWebService.Status s) { return new ExtranetStatus((int)s); }

        public static bool operator ==(ExtranetStatus a, ExtranetStatus b) { return a.Value == b.Value; }
        public static bool operator !=(ExtranetStatus a, ExtranetStatus b) { return a.Value != b.Value; }
        public override bool Equals(object obj) { return obj is ExtranetStatus && ((ExtranetStatus)obj).Value == Value; }
        public override int GetHashCode() { return Value; }
        public override string ToString() { return ((ExtranetResponse.Status)Value).ToString(); }
    }
}
