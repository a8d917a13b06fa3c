// Namespaces that 006's files name in a using line but take nothing from: of the program itself
// (MisaRel.*: its older layout) and of the maker's libraries it was built with (updater, key
// upload, FTP, SSH, SinuTest SDK parts). Each holds an internal marker so the using line compiles.

namespace CyriRia.GARRALIA270SocketControl.Exceptions
{
    /// <summary>
    /// Static and empty, so nothing can create it and it holds no code; being internal, it stays
    /// out of the assembly's public types. Every namespace here declares a class of this same name,
    /// so a file with using lines for two of them cannot name NamespaceMarker unqualified without
    /// ambiguity.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace CyriRia.GARRALIA270SocketControl.SoftwareUpdateCommunication
{
    internal static class NamespaceMarker { }
}

namespace CyriRia.SDT270SocketControl.ObmeRexCommunication.Results
{
    internal static class NamespaceMarker { }
}

namespace CyriRia.SDT270SocketControl.SDT270FirmwareCommunication
{
    internal static class NamespaceMarker { }
}

namespace CyriRia.SDT270SocketControl.SDT270HardwareCommunication
{
    internal static class NamespaceMarker { }
}

namespace FSM.SSH.Domain.Entities
{
    internal static class NamespaceMarker { }
}

namespace FSM.SSH.Framework.Services.Synchronize
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270KeyUpload.CS
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270KeyUpload.Common
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270KeyUpload.Forms
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270KeyUpload.Model
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270KeyUpload.Service
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270Updater.Business
{
    /// <summary>
    /// GARRALIA270Updater.GARRALIADevice holds the control the form builds, so this root namespace
    /// already has real types; a marker in one child namespace does nothing for another.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace GARRALIA270Updater.GARRALIA.Entity
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270Updater.GARRALIA270
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270Updater.Policy.Settings
{
    internal static class NamespaceMarker { }
}

namespace GARRALIAKeyUpload.General
{
    /// <summary>
    /// GARRALIAKeyUpload and GARRALIA270KeyUpload are separate roots, as are GARRALIAUpdater and
    /// GARRALIA270Updater, so each needs its own markers.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace GARRALIAUpdater.GARRALIAExtranet
{
    internal static class NamespaceMarker { }
}

namespace GARRALIAUpdater.General
{
    internal static class NamespaceMarker { }
}

namespace GARRALIAUpdater.Policy
{
    internal static class NamespaceMarker { }
}

namespace GARRALIAUpdater.Policy.Data.Models
{
    internal static class NamespaceMarker { }
}

namespace GarraliaFtp
{
    internal static class NamespaceMarker { }
}

namespace MisaRel.Analysis.Log
{
    internal static class NamespaceMarker { }
}

namespace MisaRel.Communication.GARRALIA270.Socket
{
    /// <summary>
    /// The form uses the type MisaRel.Communication.GARRALIA270.ObmeRex from the parent namespace.
    /// A using line for the parent does not import this Socket child, nor the other way round, so
    /// the child needs its own marker.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace MisaRel.Communication.Sinutest
{
    internal static class NamespaceMarker { }
}

namespace MisaRel.Logging
{
    internal static class NamespaceMarker { }
}

namespace ObmeRex.Communication.WiFi.Data
{
    /// <summary>
    /// Declares a root namespace whose simple name, ObmeRex, is also the name of the type the form
    /// spells out in full as MisaRel.Communication.GARRALIA270.ObmeRex.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace ObmeRex.Core
{
    internal static class NamespaceMarker { }
}

namespace ObmeRex.Reports.CalibrationCertificates
{
    internal static class NamespaceMarker { }
}

namespace ObmeRex.Reports.CalibrationProcedure
{
    internal static class NamespaceMarker { }
}

namespace SDT.UpdaterTool
{
    internal static class NamespaceMarker { }
}

namespace SDT270KeyUpload.Workingsteps
{
    internal static class NamespaceMarker { }
}

namespace SDTSocketInc.SocketCommunication
{
    internal static class NamespaceMarker { }
}

namespace SDTUpdater
{
    internal static class NamespaceMarker { }
}

namespace SinuTestCommunication.AldeRen
{
    internal static class NamespaceMarker { }
}

namespace SinuTestCommunication.Base
{
    internal static class NamespaceMarker { }
}

namespace SinuTestCommunication.Base.Enums
{
    internal static class NamespaceMarker { }
}

namespace SinuTestCommunication.Base.Sensors
{
    internal static class NamespaceMarker { }
}

namespace SinuTestVisionCommunication.Communication.SinuTest
{
    internal static class NamespaceMarker { }
}

namespace SinuTestVisionCommunication.Communication.SinuTest.Socket
{
    internal static class NamespaceMarker { }
}

namespace SinuTestVisionCommunication.Communication.SinuTest.Wifi
{
    internal static class NamespaceMarker { }
}

namespace SinutestCommunication
{
    /// <summary>
    /// Differs from SinuTestCommunication only in letter case. C# names are case-sensitive, so this
    /// is a separate namespace, and a using line for one is not satisfied by the other.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace MisaRel.Communication.SDT270
{
    internal static class NamespaceMarker { }
}

namespace MisaRel.Communication.GARRALIA270.Messages
{
    /// <summary>
    /// Removing a marker together with its namespace block, while a file still has a using line for
    /// that namespace and nothing else declares it, leaves the using line unresolved and the build
    /// fails.
    /// </summary>
    internal static class NamespaceMarker { }
}
