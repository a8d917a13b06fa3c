namespace SingletonLogger
{
    /// <summary>The logger under its GARRALIA name (017's ExtranetUtils names it by an alias; no member used yet).</summary>
    public static partial class GARRALIALogger
    {
    }
}
