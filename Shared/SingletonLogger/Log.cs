using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SingletonLogger.Logger
{
    /// <summary>
    /// The application's one log: every message is kept in memory, appended to a log file beside
    /// the program, and handed to each registered observer.
    /// </summary>
    public sealed class Log
    {
        /// <summary>
        /// Message levels; the callers' spellings of one level share its value.
        /// </summary>
        public enum Level
        {
            Trivial = 0,
            Verbose = 1,
            Debug = 2, DEBUG = 2,
            Info = 3, INFO = 3,
            Warn = 4, Warning = 4, WARNING = 4,
            Error = 5, ERROR = 5, Errors = 5,
            Fatal = 6, FATAL = 6
        }

        private static readonly Log s_instance = new Log();
        private readonly object m_lock = new object();
        private readonly List<ILog> m_observers = new List<ILog>();
        private readonly StringBuilder m_text = new StringBuilder();
        private StreamWriter m_file;

        private Log()
        {
            p_FileName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                AppDomain.CurrentDomain.FriendlyName.Replace(".exe", "") + ".log");
        }

        public static Log Instance
        {
            get { return s_instance; }
        }

        /// <summary>
        /// The log file's path.
        /// </summary>
        public string p_FileName { get; private set; }

        /// <summary>
        /// Everything logged since the start.
        /// </summary>
        public string p_Text
        {
            get { lock (m_lock) return m_text.ToString(); }
        }

        public void RegisterObserver(ILog observer)
        {
            lock (m_lock)
                m_observers.Add(observer);
        }

        public void LogMsg(string message)
        {
            LogMsg(message, Level.Info);
        }

        public void LogMsg(string message, Level level)
        {
            ILog[] observers;
            lock (m_lock)
            {
                string line = string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, message);
                m_text.AppendLine(line);
                try
                {
                    if (m_file == null)
                        m_file = new StreamWriter(p_FileName, true) { AutoFlush = true };
                    m_file.WriteLine(line);
                }
                catch (IOException)
                {
                    // The in-memory log keeps the message when the file can't be written.
                }
                catch (UnauthorizedAccessException)
                {
                }
                observers = m_observers.ToArray();
            }
            foreach (ILog observer in observers)
                if (observer.p_Status)
                    observer.LogMsg(message, level);
        }

        /// <summary>
        /// Shows the messages logged so far in a window.
        /// </summary>
        public void ViewLog()
        {
            Form form = new Form { Text = "Log", Width = 800, Height = 500 };
            TextBox box = new TextBox
            {
                Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false,
                Dock = DockStyle.Fill, Text = p_Text
            };
            form.Controls.Add(box);
            form.Show();
        }

        /// <summary>
        /// Closes the log file and ends every observer.
        /// </summary>
        public void Terminate()
        {
            lock (m_lock)
            {
                foreach (ILog observer in m_observers)
                    observer.Terminate();
                m_observers.Clear();
                m_file?.Dispose();
                m_file = null;
            }
        }
    }
}
