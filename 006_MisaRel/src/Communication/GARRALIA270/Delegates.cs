using GARRALIA.SharedClasses.Enums;

namespace MisaRel.Communication.GARRALIA270
{
    /// <summary>RMS value measured by the RMS thread, handed to the form.</summary>
    public delegate void FormThreadResult(float rms);
    /// <summary>The RMS thread stopped.</summary>
    public delegate void FormThreadStop();
    /// <summary>A log line for the form.</summary>
    public delegate void FormLog(string msg);
    /// <summary>A log line with its level for the form.</summary>
    public delegate void FormLoglevel(string msg, LogLevel logLevel);
}
