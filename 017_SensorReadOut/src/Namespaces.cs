// Namespaces that this part's files name in a using line but take nothing from. Each holds an
// internal marker so the using line compiles.

namespace BalloonTip
{
    /// <summary>
    /// An empty internal static class: it cannot be instantiated, cannot be seen outside this
    /// assembly, and exists only so that its namespace is declared. Deleting the block makes any
    /// using line that names this namespace fail to compile.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace BaslerSensor.Core.Logic
{
    /// <summary>
    /// Every block reuses the name NamespaceMarker. The full names differ, so they do not clash,
    /// but code that imports two of these namespaces and writes NamespaceMarker unqualified would
    /// get an ambiguity error.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace DEV540_Sensor_Readout
{
    internal static class NamespaceMarker { }
}

namespace DotnetSSH
{
    /// <summary>
    /// DotnetSSH here and VALBEVIK.DotNetSSH further down differ in casing and prefix, so a using
    /// line must spell exactly the one it means.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace FSM.Serial
{
    internal static class NamespaceMarker { }
}

namespace FSM.SerialPortTool
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.GARRALIA540
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270Updater.Controls.Interfaces
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270Updater.Controls
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270Updater.Models
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA270Updater
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA2xxNET
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA540.BaslerSensor.Core.Sensor
{
    /// <summary>
    /// GARRALIA540.BaslerSensor.Core.Sensor and BaslerSensor.Core.Logic share no parent namespace,
    /// so importing one brings in nothing declared under the other.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace GARRALIA540.Compax3S63V2
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA540.IDSSensor.Core.Logic
{
    internal static class NamespaceMarker { }
}

namespace GARRALIAUpdater
{
    internal static class NamespaceMarker { }
}

namespace IDSSensor.Core.Logic
{
    internal static class NamespaceMarker { }
}

namespace IDSSensor.Core.Sensor
{
    internal static class NamespaceMarker { }
}

namespace LiveCam.Forms
{
    internal static class NamespaceMarker { }
}

namespace OphirHID
{
    internal static class NamespaceMarker { }
}

namespace SDT.ExtranetServices
{
    internal static class NamespaceMarker { }
}

namespace SDT.LocalDebug
{
    internal static class NamespaceMarker { }
}

namespace SDT.ScanWarp
{
    internal static class NamespaceMarker { }
}

namespace SDT.Sensor.CONMONSense
{
    internal static class NamespaceMarker { }
}

namespace SdtSxtConnection
{
    internal static class NamespaceMarker { }
}

namespace SensorReadOut.AirTSonicV2.clClasses
{
    internal static class NamespaceMarker { }
}

namespace SensorReadOut.Comm
{
    internal static class NamespaceMarker { }
}

namespace SensorReadOut.DataSet
{
    internal static class NamespaceMarker { }
}

namespace SensorReadOut.Reports
{
    /// <summary>
    /// Namespace names are case-sensitive: SensorReadOut.Reports here and SensorReadout.Reports
    /// further down are two different namespaces, each needing its own marker.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace SensorReadOut.TSONIC9CStructures
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Classes
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Commands
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Commons
{
    /// <summary>
    /// SensorReadout.Commons here and SensorReadout.Common at the end are distinct namespaces
    /// despite the near-identical spelling.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Driver
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.ExtranetAccess
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.HelperClass
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Helpers
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.InputValidation
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Options
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Reports
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Responses.TranslatorCloudServices
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.TransceiverTester
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Tsonic9Calibration.RmsControl.Interfaces
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Utility.Grid
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Utility.Webservice
{
    internal static class NamespaceMarker { }
}

namespace Service
{
    internal static class NamespaceMarker { }
}

namespace SharedClasses.Helpers
{
    /// <summary>
    /// SharedClasses.Helpers is a separate namespace from GARRALIA.SharedClasses.Helpers, which the
    /// report generator imports.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace SharedClasses.Net
{
    internal static class NamespaceMarker { }
}

namespace SharedClasses
{
    internal static class NamespaceMarker { }
}

namespace SharedSDT
{
    internal static class NamespaceMarker { }
}

namespace TSonic1Connection
{
    internal static class NamespaceMarker { }
}

namespace ThorlabsSensor.Core.Logic
{
    internal static class NamespaceMarker { }
}

namespace VALBEVIK.DotNetSSH
{
    internal static class NamespaceMarker { }
}

namespace VALBEVIK.GARRALIA.Devices.Bluetooth
{
    internal static class NamespaceMarker { }
}

namespace VALBEVIK.GARRALIA.Devices.Helpers
{
    internal static class NamespaceMarker { }
}

namespace VALBEVIK.WebserviceInterface.Tractive
{
    internal static class NamespaceMarker { }
}

namespace VALBEVIK_Updater
{
    internal static class NamespaceMarker { }
}

namespace VELREFEN.BLL.Entities
{
    internal static class NamespaceMarker { }
}

namespace XmlReporting
{
    internal static class NamespaceMarker { }
}

namespace SensorReadout.Common
{
    /// <summary>
    /// Namespace declarations in several places merge, so a real type can later be added under any
    /// of these names beside its marker.
    /// </summary>
    internal static class NamespaceMarker { }
}
