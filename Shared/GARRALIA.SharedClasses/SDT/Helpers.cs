/*
 * Keeps the older SDT.SharedClasses.Helpers names working by forwarding each thread and general
 * helper call, with its arguments unchanged, to the same-named GARRALIA.SharedClasses.Helpers
 * method.
 */
namespace SDT.SharedClasses.Helpers
{
    /// <summary>Thread helpers under the library's older name (the GARRALIA ones).</summary>
    public static partial class SharedMethods
    {
        /// <summary>
        /// The thread list is passed on by ref, so anything the GARRALIA method does to the
        /// caller's variable, including replacing the list, reaches the caller.
        /// </summary>
        public static System.Threading.Thread StartThread(System.Threading.ThreadStart start, bool isBackground, ref System.Collections.Generic.List<System.Threading.Thread> listThreads, string name)
        { return GARRALIA.SharedClasses.Helpers.SharedMethods.StartThread(start, isBackground, ref listThreads, name); }

        public static System.Threading.Thread StartThread(System.Threading.ThreadStart start, bool isBackground, string name = null)
        { return GARRALIA.SharedClasses.Helpers.SharedMethods.StartThread(start, isBackground, name); }

        public static void RemoveThread(System.Threading.Thread th, ref System.Collections.Generic.List<System.Threading.Thread> listThreads)
        { GARRALIA.SharedClasses.Helpers.SharedMethods.RemoveThread(th, ref listThreads); }

        /// <summary>
        /// A caller that omits join gets false from this method, which then passes it explicitly. A
        /// different default declared by the GARRALIA method never applies through this path.
        /// </summary>
        public static void AbortThread(System.Threading.Thread th, ref System.Collections.Generic.List<System.Threading.Thread> listThreads, bool join = false)
        { GARRALIA.SharedClasses.Helpers.SharedMethods.AbortThread(th, ref listThreads, join); }
    }

    /// <summary>General helpers under the library's older name (the GARRALIA ones).</summary>
    public static partial class General
    {
        /// <summary>
        /// A null assembly is passed on as null, so both names behave the same when no assembly is
        /// given.
        /// </summary>
        public static int GetAppVersion(System.Reflection.Assembly assembly = null)
        { return GARRALIA.SharedClasses.Helpers.General.GetAppVersion(assembly); }

        public static string GetSaveStorageFolder(string appName = null)
        { return GARRALIA.SharedClasses.Helpers.General.GetSaveStorageFolder(appName); }
    }
}
