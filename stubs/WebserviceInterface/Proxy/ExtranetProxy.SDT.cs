// Stand-in for the Extranet web service client: the calls taking the library's older
// (SDT.SharedClasses) enum types.
namespace WebserviceInterface
{
    public partial class ExtranetProxy
    {
        public SDT.SharedClasses.ExtranetResponse CreateDevice(GARRALIA.SharedClasses.GARRALIADeviceInfo info, SDT.SharedClasses.Enums.DeviceType deviceType)
        {
            return CreateDevice(info, (GARRALIA.SharedClasses.Enums.DeviceType)(int)deviceType);
        }
    }
}
