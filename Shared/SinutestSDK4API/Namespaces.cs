// Namespaces of the SinuTest SDK 4 API that 006's files name in a using line but take nothing
// from. Each holds an internal marker so the using line compiles.

namespace SinutestSDK4API
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.Component
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.DotNet.Services.Common
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.DotNet.Services.Register
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.DotNet.Services.Results
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.DotNet.Services.Update.Device
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.DotNet.Services.Update.PCB
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.DotNet.Services.Verification
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.DotNet.Values
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.ServicesLib
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.ValuesLib
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.ValuesLib.Verification
{
    internal static class NamespaceMarker { }
}

namespace SinutestSDK4API.ValuesLib.Results
{
    /// <summary>A report template of the SDK (named in an alias; no members are called).</summary>
    public class ReportTemplate { }
}
