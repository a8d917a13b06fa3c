// Namespaces the part's files name in a using line but take nothing from (yet). Each holds an
// internal marker so the using line compiles.

namespace ObmeRex.Internet
{
    internal static class NamespaceMarker { }
}

namespace RenlaLix.Persistency.DataAccess
{
    internal static class NamespaceMarker { }
}

namespace RenlaLix.Persistency.Connection
{
    internal static class NamespaceMarker { }
}
