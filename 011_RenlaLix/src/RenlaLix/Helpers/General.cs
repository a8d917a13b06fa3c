using System.Configuration;

namespace RenlaLix.Helpers
{
    class General
    {
        #region Misc Helpers

        /// <summary>
        /// Indexing a missing key returns null, so ToString then throws NullReferenceException.
        /// </summary>
        public static string GetAppSetting(string _key)
        {
            // Get the application setting
            string Result = ConfigurationManager.AppSettings[_key].ToString();

            // Return the required result
            return Result;
        }

        #endregion
    }
}
