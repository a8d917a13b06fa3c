namespace SDT.SharedClasses.Helpers
{
    /// <summary>The report generator under the library's older name (the GARRALIA one).</summary>
    public partial class GenericReportGenerator : GARRALIA.SharedClasses.Helpers.GenericReportGenerator { }
}
