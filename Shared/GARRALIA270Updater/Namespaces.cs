// Namespaces of the updater library that 009's files name in a using directive but whose
// types no present code uses (their types, where used, are in their own files).
namespace SDT270Updater.Helpers { internal static class NamespaceMarker { } }
namespace SDT270Updater.FirmwareUpdater { internal static class NamespaceMarker { } }
namespace SDTUpdater { internal static class NamespaceMarker { } }
namespace SDT.Updater { internal static class NamespaceMarker { } }
namespace GARRALIAUpdaterLib.Infrastructure { internal static class NamespaceMarker { } }
namespace GARRALIAUpdaterLib.Controllers { internal static class NamespaceMarker { } }
namespace GARRALIA270Updater.GARRALIADevice { internal static class NamespaceMarker { } }
