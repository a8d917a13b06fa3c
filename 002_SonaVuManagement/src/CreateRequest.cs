using System.Windows.Forms;
using WebserviceInterface;
using WebserviceInterface.Helpers;
using SDT.SharedClasses;
using SDT.SharedClasses.Helpers;
using Infragistics.Win.UltraWinMaskedEdit;
using SingletonLogger.Logger;
using SDT.SharedClasses.SonaVu;
using Newtonsoft.Json;
using SDT.SharedClasses.HardwareRegistration;
using SharedFormsClasses.Helpers;
using SDT.SharedClasses.Enums;

namespace SonaVuManagement
{
}
