namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>
    /// Level of a line written to a log box. The callers spell one level several ways
    /// (Info/INFO/Information...), so every spelling is a name of the same value.
    /// </summary>
    public enum LogLevel
    {
        Info = 0, INFO = Info, Information = Info, Normal = Info, Standard = Info, NOTE = Info, INFO_EX = Info,
        NoEvent = Info, All = Info, RECORD = Info, FORMAL = Info,
        Warning = 1, WARNING = Warning, WARN = Warning, Warn = Warning, SevereWarning = Warning, Important = Warning, IMPORTANT = Warning,
        Error = 2, ERROR = Error, Exception = Error, FAILURE = Error, Fail = Error, SEVERE = Error, Severe = Error,
        Critical = 3, Fatal = Critical, CriticalErrorMessage = Critical, Distress = Critical,
        Success = 4, SUCCESS = Success, SUCCES = Success, Sucess = Success, OK = Success, Ok = Success, Good = Success, Completed = Success, Validation = Success,
        Debug = 5, DEBUG = Debug, DEBUG_ = Debug, FULLDEBUG = Debug, Verbose = Debug, AUDIT = Debug,
        Trace = 6, TRACE = Trace, NAVI = Trace, ActionStart = Trace,
        Tip = 7, Hint = Tip,
        DEBUG_1 = Debug,
        DEBUG_2 = Trace,
    }
}
