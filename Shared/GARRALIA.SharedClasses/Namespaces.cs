// namespaces of this library that the parts' files name in a
// using line but take nothing from (yet). Each holds an internal marker so the using line compiles;
// a part that needs a type of one of them adds it in its own file of that namespace.

namespace GARRALIA.SharedClasses.ActiveMessages
{
    /// <summary>
    /// An empty internal static class: it can't be instantiated and adds nothing public. It repeats
    /// under the same short name in every namespace without a clash, because each full name
    /// differs.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Analysis
{
    /// <summary>
    /// Declaring another non-partial NamespaceMarker in this same namespace would be a duplicate
    /// definition; types with other names can join it freely.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Calibration
{
    /// <summary>
    /// A marker may be deleted once another type is declared in its namespace, since the using
    /// lines then still find that namespace.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Common
{
    /// <summary>
    /// Namespaces that already hold real types, such as GARRALIA.SharedClasses.Enums and
    /// GARRALIA.SharedClasses.Helpers, get no marker.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Constants
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Controls
{
    /// <summary>
    /// A using of Controls does not bring in the types of Controls.UPB11 or Controls.UPB9, so each
    /// of these namespaces is named and marked on its own.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Controls.UPB11
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Controls.UPB9
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Data
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Device
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Entity.GARRALIA270.API
{
    /// <summary>
    /// Declaring Entity.GARRALIA270.API also declares its parents Entity and Entity.GARRALIA270, so
    /// a using of either parent compiles as well.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Entity.GARRALIA270.Debug
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.EquipmentCommunication
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Exceptions
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Extranet
{
    /// <summary>
    /// CalibrationSession, EquipmentInfo, ExtranetCompany and GARRALIADeviceInfo are declared in
    /// GARRALIA.SharedClasses itself, so a using of this namespace brings none of them in.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.FileReader
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Forms
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.GA
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.InformationMessages
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Interfaces
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Model.Checker.Persistence
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Monitoring
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Resources
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.SQLite
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Serial
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Settings
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.States
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Views
{
    internal static class NamespaceMarker { }
}

namespace GARRALIA.SharedClasses.Web
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Common
{
    /// <summary>
    /// The SDT.SharedClasses namespaces follow the same rule; SDT.SharedClasses and
    /// SDT.SharedClasses.Helpers need no marker because Range.cs and Helpers.cs declare public
    /// types in them.
    /// </summary>
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Communication
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Constants
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Controllers
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Controls
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Controls.Forms
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Controls.UserControls
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Crypto
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.CustomExceptions
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Database
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Entity
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Equipment
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.ErrorMessages
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Extranet
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Factories
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.HardwareInfo
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.HardwareRegistration
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Helpers.Analog
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Listener
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Menu
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.NVRAMFramework
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.PreContainer
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.RepairProtocol
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Report
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Report.ListBoxReporter
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Reports
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Sensor.CONMONSense
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Serialization
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Servers
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Settings
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.SonaVu
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.TR2
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.TransducerChecker
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.Validation
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.XMLDeviceConfig
{
    internal static class NamespaceMarker { }
}

namespace SDT.SharedClasses.XMLSettings
{
    internal static class NamespaceMarker { }
}
