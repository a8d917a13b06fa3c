using System;
using System.Collections.Generic;
using System.Threading;

namespace GARRALIA.SharedClasses.Helpers
{
    /// <summary>Thread bookkeeping shared by the forms: start, remove and abort worker threads.</summary>
    public static partial class SharedMethods
    {
        /// <summary>Starts a named thread and adds it to the list of threads the form keeps.</summary>
        public static Thread StartThread(ThreadStart start, bool isBackground, ref List<Thread> listThreads, string name)
        {
            Thread th = StartThread(start, isBackground, name);
            if (listThreads == null) listThreads = new List<Thread>();
            lock (listThreads) listThreads.Add(th);
            return th;
        }

        /// <summary>Starts a named thread that no list keeps.</summary>
        public static Thread StartThread(ThreadStart start, bool isBackground, string name = null)
        {
            Thread th = new Thread(start);
            th.IsBackground = isBackground;
            if (name != null) th.Name = name;
            th.Start();
            return th;
        }

        /// <summary>Removes a thread from the list (it has ended or is about to).</summary>
        public static void RemoveThread(Thread th, ref List<Thread> listThreads)
        {
            if (th == null || listThreads == null) return;
            lock (listThreads) listThreads.Remove(th);
        }

        /// <summary>Aborts a running thread, optionally waiting for its end, and removes it from the list.</summary>
        public static void AbortThread(Thread th, ref List<Thread> listThreads, bool join = false)
        {
            if (th == null) return;
            if (th.IsAlive && th != Thread.CurrentThread)
            {
                try
                {
                    th.Abort();
                    if (join) th.Join(1000);
                }
                catch (Exception) { }
            }
            RemoveThread(th, ref listThreads);
        }
    }
}
