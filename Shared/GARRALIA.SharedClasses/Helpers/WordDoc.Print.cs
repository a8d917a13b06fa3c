namespace GARRALIA.SharedClasses.Helpers
{
    public partial class WordDoc
    {
        /// <summary>Prints a saved document on the printer (006's debug print).</summary>
        public static void Print(string path, string printer)
        {
            WordDoc doc = new WordDoc();
            doc.m_savedPath = path;
            doc.Print(printer);
        }
    }
}
