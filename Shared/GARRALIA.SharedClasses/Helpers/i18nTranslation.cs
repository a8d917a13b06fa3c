namespace GARRALIA.SharedClasses.Helpers
{
    /// <summary>Translation of user texts (named by an alias in 017's ExtranetUtils; no member used yet).</summary>
    public static partial class i18nTranslation
    {
    }
}
