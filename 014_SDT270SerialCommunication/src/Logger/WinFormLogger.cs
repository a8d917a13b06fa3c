/*
 * Logs to a FormLogger window that is created and shown when the logger is built, and the level
 * argument is ignored. Calls from other threads are marshaled onto the window's thread. Deactivate
 * hides the window, closes it and releases it.
 */
using System;
using System.Windows.Forms;

namespace SDT270SerialCommunication.Logger
{
    class WinFormLogger  : ILog
    {
        private delegate void DelegateLogMsg(String logMessage, Log.Level level);
        FormLogger m_form;

        public WinFormLogger()
        {
            m_form = new FormLogger();
            m_form.Show();
        }
        public void Terminate()
        {
        }
        public void LogMsg(String logMessage, Log.Level level)
        {   

            // The delegate points back at LogMsg, so Invoke re-enters this method on the list
            // box's thread, where InvokeRequired is false and the text is displayed.
            DelegateLogMsg deleLog = new DelegateLogMsg( LogMsg );
            if( m_form.listBox_Log.InvokeRequired )
            {
                // Invoke blocks the calling thread until the window's thread has handled the
                // message.
                m_form.listBox_Log.Invoke( deleLog, new object[] { logMessage, level } );
                return;
            }
            

            m_form.DisplayText(logMessage);
            m_form.Update();
        }
        public void Deactivate()
        {
            m_form.Visible = false;
            m_form.Update();
            m_form.Close();
            m_form = null;

        }
        public override string ToString()
        {
            return "WinFormLogger";
        }
        public bool p_Status
        {
            get { return true; }
        }
    }
}
