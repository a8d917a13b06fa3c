/*
 * Forwards the older SDT name of the Internet check, unchanged, to
 * GARRALIA.SharedClasses.Helpers.SharedMethods.
 */
namespace SDT.SharedClasses.Helpers
{
    public static partial class SharedMethods
    {
        public static bool CheckInternetConnection(string url)
        { return GARRALIA.SharedClasses.Helpers.SharedMethods.CheckInternetConnection(url); }
    }
}
