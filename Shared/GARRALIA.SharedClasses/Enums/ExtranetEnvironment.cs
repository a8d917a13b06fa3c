namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>Extranet environment an application runs against (update requests).</summary>
    public enum ExtranetEnvironment
    {
        Production = 0,
        Staging = 1,
        Development = 2,
        PROD = Production,
    }
}
