namespace SDT.SharedClasses.Helpers
{
    /// <summary>The report generator under the library's older name (the GARRALIA one).</summary>
    public partial class GenericReportGenerator : GARRALIA.SharedClasses.Helpers.GenericReportGenerator { }
}

namespace SDT.SharedClasses.Helpers
{
    /// <summary>Thread and device-name helpers under the library's older name (the GARRALIA ones).</summary>
    public static partial class SharedMethods
    {
        public static object InvokeDelegate(System.Delegate d, params object[] args)
        { return GARRALIA.SharedClasses.Helpers.SharedMethods.InvokeDelegate(d, args); }

        public static string GetSDT2xxDeviceName(string equipmentNr, bool withNumber)
        { return GARRALIA.SharedClasses.Helpers.SharedMethods.GetGARRALIA2xxDeviceName(equipmentNr, withNumber); }
    }
}
