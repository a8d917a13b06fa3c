// namespaces of this library that the parts' files name in a
// using line but take nothing from (yet). Each holds an internal marker so the using line compiles;
// a part that needs a type of one of them adds it in its own file of that namespace.

namespace SharedFormsClasses
{
    /// <summary>
    /// Static and empty, a marker can't be created and holds no state. Being internal, it stays out
    /// of the library's public types.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.CalibratioForms
{
    /// <summary>
    /// Every marker has the same name in a different namespace. A file with using lines for two of
    /// these namespaces that names NamespaceMarker without its namespace gets an ambiguity error,
    /// so qualify the name wherever it is used.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Calibrations
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.CheckerCommunication
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Command
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Controls.EnhancedForms
{
    /// <summary>
    /// SharedFormsClasses.Controls has no marker, since SafeThread and CustomComboBox live there,
    /// but its child namespaces each need one. A using line for a namespace does not bring in the
    /// namespaces nested under it.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Controls.Forms
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Controls.LocalizationControls
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Data
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Devices
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Dialogs
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Forms
{
    /// <summary>
    /// SharedFormsClasses.Forms and SharedFormsClasses.Controls.Forms are separate namespaces with
    /// separate markers, and a using line for one does not reach the other.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Forms.Cameras
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Forms.Dialogs
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Forms.Miscellaneous
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Helpers
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Include
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Keys
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Print
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.ProgressBarForm
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Reports
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Security
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Sensor
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Server
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Trees
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.Types
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.UpdateData
{
    internal static class NamespaceMarker { }
}

namespace SharedFormsClasses.WinUpdater
{
    internal static class NamespaceMarker { }
}
