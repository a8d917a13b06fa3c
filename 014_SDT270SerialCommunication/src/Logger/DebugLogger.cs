/*
 * An ILog that discards every message: Terminate and Deactivate do nothing, and p_Status always
 * reports true.
 */
using System;
using System.Windows.Forms;

namespace SDT270SerialCommunication.Logger
{
    class DebugLogger : ILog
    {
        public DebugLogger()
        {
        }
        public void Terminate()
        {
        }
        public void LogMsg(String logMessage, Log.Level level)
        {
        }
        public void Deactivate()
        {
        }
        public override string ToString()
        {
            return "DebugLogger";
        }
        public bool p_Status
        {
            get { return true; }
        }
    }
}
