using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;

namespace CyriRia.SDT270SocketControl.ObmeRexCommunication
{
    /// <summary>
    /// GARRALIA270Communication under its older SDT270 name, with the older names of the
    /// firmware stop/start calls.
    /// </summary>
    public class SDT270Communication : GARRALIA270Communication
    {
        public SDT270Communication(string ipAddr) : base(ipAddr) { }

        public SDT270Communication(string ipAddr, bool leaveConnectionOpen) : base(ipAddr, leaveConnectionOpen) { }

        public bool SDT270Stop()
        {
            return GARRALIA270Stop();
        }

        public int StartSDT270app()
        {
            return StartGARRALIA270app();
        }

        /// <summary>The device info under its older type: read as GARRALIADeviceInfo, copied into devInfo.</summary>
        public void ReadDeviceInfo(ref SDT.SharedClasses.SDTDeviceInfo devInfo)
        {
            GARRALIA.SharedClasses.GARRALIADeviceInfo info = devInfo;
            ReadDeviceInfo(ref info);
            foreach (System.Reflection.PropertyInfo prop in typeof(GARRALIA.SharedClasses.GARRALIADeviceInfo).GetProperties())
                if (prop.CanRead && prop.CanWrite && prop.GetIndexParameters().Length == 0)
                    prop.SetValue(devInfo, prop.GetValue(info));
        }
    }
}
