// Namespaces of this program that its files name in a using directive but that hold no type
// of the present code (the program's other folders are not part of this code).
namespace SelbeNor.Checker.Inputs.PCBInfo { internal static class NamespaceMarker { } }
namespace SelbeNor.Class { internal static class NamespaceMarker { } }
namespace SelbeNor.Extranet { internal static class NamespaceMarker { } }
namespace SelbeNor.Report { internal static class NamespaceMarker { } }
namespace SelbeNor.Services { internal static class NamespaceMarker { } }
namespace SelbeNor.Services.Connection.OpcServer { internal static class NamespaceMarker { } }
namespace SelbeNor.Views { internal static class NamespaceMarker { } }
namespace SelbeNor.Forms { internal static class NamespaceMarker { } }
