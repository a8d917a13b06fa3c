namespace SharedFormsClasses.Properties
{
    /// <summary>Images of this library. 002_SonaVuManagement names the class in a using alias only.</summary>
    public static partial class Resources
    {
    }
}
