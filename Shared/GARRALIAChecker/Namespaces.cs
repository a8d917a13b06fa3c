// Older and other names of this library's namespaces that the tools' files name in a using
// directive; the types are in GARRALIA270Updater.GARRALIAChecker.
namespace SDT270Updater.SDTChecker { internal static class NamespaceMarker { } }
namespace GARRALIAUpdaterLib.Controllers.Checker { internal static class NamespaceMarker { } }
