using System.Diagnostics;

namespace SingletonLogger.Logger
{
    /// <summary>
    /// Observer that writes each message to the debug output until it is deactivated.
    /// </summary>
    public class DebugLogger : ILog
    {
        private bool m_active = true;

        public void LogMsg(string logMessage, Log.Level level)
        {
            Debug.WriteLine(string.Format("[{0}] {1}", level, logMessage));
        }

        public void Terminate()
        {
            m_active = false;
        }

        public void Deactivate()
        {
            m_active = false;
        }

        public bool p_Status
        {
            get { return m_active; }
        }

        public override string ToString()
        {
            return "DebugLogger";
        }
    }
}
