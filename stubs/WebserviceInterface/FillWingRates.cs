// Stand-in for the Extranet web service client: the diver download rates type 006 names in an
// alias (nothing of it is used).
namespace WebserviceInterface.Members.DiverDownloadApi.Results
{
    /// <summary>Fill rates of a diver download (no members are called).</summary>
    public class FillWingRates { }
}
