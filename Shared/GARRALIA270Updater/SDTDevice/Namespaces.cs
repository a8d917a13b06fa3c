// Namespace of the updater that 005 names in a using directive but takes nothing from.
namespace SDT270Updater.SDT270 { internal static class NamespaceMarker { } }
