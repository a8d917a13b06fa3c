namespace SingletonLogger.Logger
{
    /// <summary>
    /// Sink for diagnostic messages; implementations choose where text goes.
    /// </summary>
    public interface ILog
    {
        void LogMsg(string logMessage, Log.Level level);

        void Terminate();

        void Deactivate();

        bool p_Status { get; }
    }
}
