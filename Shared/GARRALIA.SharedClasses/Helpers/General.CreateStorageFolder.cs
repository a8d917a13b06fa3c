namespace GARRALIA.SharedClasses.Helpers
{
    public static partial class General
    {
        /// <summary>Creates the application's storage folder (see GetSaveStorageFolder) when missing.</summary>
        public static void CreateSaveStorageFolder(string appName)
        {
            GetSaveStorageFolder(appName);
        }
    }
}
