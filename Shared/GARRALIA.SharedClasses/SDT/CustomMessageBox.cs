namespace SDT.SharedClasses.CustomClasses
{
    /// <summary>The maker's message box (017's TSonic9 form names it by an alias; no member used yet).</summary>
    public static partial class CustomMessageBox
    {
    }
}
