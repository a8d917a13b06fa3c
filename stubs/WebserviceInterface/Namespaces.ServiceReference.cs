// Stand-in for the Extranet web service client: the namespace of its generated service reference
// (spelt WebServiceInterface), which 002_SonaVuManagement's designer file names in a using line only.

namespace WebServiceInterface.ExtranetService
{
    internal static class NamespaceMarker { }
}
