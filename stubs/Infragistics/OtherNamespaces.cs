// Stand-in for the other Infragistics namespaces (commercial control suite) that the parts' files
// name: editors, masked edit, grid, toolbars, status bar, shared. Controls are added per part in
// their namespace below (or a new file per namespace).
namespace Infragistics.Shared
{
    internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>Text editor as a TextBox.</summary>
    public class UltraTextEditor : System.Windows.Forms.TextBox
    {
        public Appearance Appearance { get; } = new Appearance();
        public bool UseAppStyling { get; set; }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UltraWinGrid
{
    internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UltraWinToolbars
{
    internal static class NamespaceMarker { }
}

namespace Infragistics.Win.UltraWinStatusBar
{
    internal static class NamespaceMarker { }
}
