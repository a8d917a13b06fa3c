using System.Drawing;

namespace SingletonLogger.Logger
{
    public static partial class TextBoxLogger
    {
        /// <summary>Colour of a log level given with the library's older enum name.</summary>
        public static Color GetLogColor(SDT.SharedClasses.Enums.LogLevel level)
        {
            return GetLogColor((GARRALIA.SharedClasses.Enums.LogLevel)(int)level);
        }
    }
}
