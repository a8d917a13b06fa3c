using System;
using System.IO;
using GARRALIA.SharedClasses;
using SDT.SharedClasses;
using CyriRia.GARRALIA270SocketControl.ObmeRexCommunication;

namespace MisaRel.Communication.GARRALIA270
{
    /// <summary>Sensor connectors of the device (ReadGARRALIA270Resistor takes 2 or 3).</summary>
    public enum SensorId : int
    {
        SENSOR_INTERNAL = 1,
        SENSOR_PA_CONNECTOR_2 = 2,
        SENSOR_PA_CONNECTOR_3 = 3,
    }

    /// <summary>Amplifier/bypass setting of a sensor input; EXTERN_3V5 powers an external 3.5 V sensor.</summary>
    public enum AmpType : int
    {
        INTERN = 0,
        EXTERN_3V5 = 1,
    }

    /// <summary>State of the RMS averaging thread as the older code names it.</summary>
    public static class AutoSegmentation
    {
        public static class RMSAverageThread
        {
            public const System.Threading.ThreadState THREAD_STOPPED = System.Threading.ThreadState.Stopped;
        }
    }

    /// <summary>
    /// The calls the form's earlier (SDT270) parts make under the device's older name: the same
    /// device helper, with the device info in its older type.
    /// </summary>
    public partial class ObmeRex
    {
        public GARRALIA270Communication SDT270
        {
            get { return m_garralia270; }
        }

        public void SetupSDT270Connection(ref SDTDeviceInfo devInfo)
        {
            SetupSDT270Connection(ref devInfo, true);
        }

        public void SetupSDT270Connection(ref SDTDeviceInfo devInfo, bool _startCalibServer)
        {
            GARRALIADeviceInfo info = devInfo ?? new SDTDeviceInfo();
            SetupGARRALIA270Connection(ref info, _startCalibServer);
            devInfo = info as SDTDeviceInfo ?? ToSdt(info);
        }

        public void CloseSDT270Connection()
        {
            CloseGARRALIA270Connection();
        }

        /// <summary>The device info read as the GARRALIA type, seen as the older type (same values).</summary>
        private static SDTDeviceInfo ToSdt(GARRALIADeviceInfo info)
        {
            if (info == null)
                return null;
            SDTDeviceInfo sdt = new SDTDeviceInfo();
            foreach (System.Reflection.PropertyInfo p in typeof(GARRALIADeviceInfo).GetProperties())
                if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                    p.SetValue(sdt, p.GetValue(info));
            return sdt;
        }
    }
}
