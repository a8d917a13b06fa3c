/*
 * Holds battery charging settings as public fields with no logic or checks; each field stays zero
 * until a caller sets it.
 */
namespace CyriRia.GARRALIA270SocketControl.Entity
{
    public class BatteryChargeParameters
    {
        public float m_chargeVoltage;
        public float m_chargeCurrent;
        public int m_totalChargeTime;
        public int m_rapidChargeTime;
        public int m_termTemperature;
        public float m_chargeStopVoltage;
        public int m_trickleChargeTime;
        public int m_maxActivationTime;
        public float m_deltaV;
    }
}
