namespace SDT270SerialCommunication.Logger
{
    /// <summary>
    /// This folder's face of the application log: every message goes on to SingletonLogger's Log,
    /// so the program keeps one log.
    /// </summary>
    class Log
    {
        public enum Level
        {
            Verbose = SingletonLogger.Logger.Log.Level.Verbose,
            Info = SingletonLogger.Logger.Log.Level.Info,
            Error = SingletonLogger.Logger.Log.Level.Error
        }

        private static readonly Log s_instance = new Log();

        public static Log Instance
        {
            get { return s_instance; }
        }

        public void LogMsg(string message, Level level)
        {
            SingletonLogger.Logger.Log.Instance.LogMsg(message, (SingletonLogger.Logger.Log.Level)level);
        }
    }
}
