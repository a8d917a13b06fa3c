// Stand-in for the Extranet web service client: namespaces of this library that the parts' files name in a
// using line but take nothing from (yet). Each holds an internal marker so the using line compiles;
// a part that needs a type of one of them adds it in its own file of that namespace.

namespace WebserviceInterface.Connectors
{
    internal static class NamespaceMarker { }
}

namespace WebserviceInterface.GARRALIA270Service
{
    internal static class NamespaceMarker { }
}

namespace WebserviceInterface.InterfaceWS
{
    internal static class NamespaceMarker { }
}

namespace WebserviceInterface.Members.DiverDownloadApi.Results
{
    internal static class NamespaceMarker { }
}

namespace WebserviceInterface.ModelControllers
{
    internal static class NamespaceMarker { }
}

namespace WebserviceInterface.Struct
{
    internal static class NamespaceMarker { }
}

namespace WebserviceInterface.Web_References.GARRALIAElectronicWS
{
    internal static class NamespaceMarker { }
}
