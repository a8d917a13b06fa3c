/*
 * Data holder for one verification session. It carries identifiers, batch numbers, counters, a
 * temperature value, an active flag and three timestamps. Each property reads and writes its
 * backing field directly, with no validation, conversion or change notification, so any int,
 * float, bool or DateTime is stored exactly as given. Fields that are never assigned keep the
 * language defaults: 0 for numbers, false for the flag and DateTime.MinValue for the dates.
 */
using System;

namespace MisaRel.Entity
{
  public class VerificationSession
  {
    private int m_id;
    private int m_operatorId;
    private int m_equipmentNr;
    private int m_pcbNr;
    private int m_pcbId;
    private int m_batchNr;
    private int m_batchMonth;
    private int m_batchYear;
    private int m_uptime;
    private int m_sinutestId;
    private int m_nrNeasurements;
    private int m_bootup;
    private int m_statusId;
    private float m_temperature;
    private float m_vgnd_0db;
    private bool m_active;
    /// <summary>
    /// The three DateTime fields stay DateTime.MinValue until set, so a caller cannot tell an unset
    /// date from a real one without its own check.
    /// </summary>
    private DateTime m_timestamp;
    private DateTime m_lastCalibration;
    private DateTime m_nextCalibration;

    #region properties

    public int p_id
    {
      get
      {
        return m_id;
      }
      set
      {
        m_id = value;
      }
    }

    public int p_operatorId
    {
      get
      {
        return m_operatorId;
      }
      set
      {
        m_operatorId = value;
      }
    }

    public int p_equipmentNr
    {
      get
      {
        return m_equipmentNr;
      }
      set
      {
        m_equipmentNr = value;
      }
    }

    public int p_pcbNr
    {
      get
      {
        return m_pcbNr;
      }
      set
      {
        m_pcbNr = value;
      }
    }

    public int p_pcbId
    {
      get
      {
        return m_pcbId;
      }
      set
      {
        m_pcbId = value;
      }
    }

    public int p_batchNr
    {
      get
      {
        return m_batchNr;
      }
      set
      {
        m_batchNr = value;
      }
    }

    /// <summary>
    /// Any int is accepted here; no range is enforced by this class.
    /// </summary>
    public int p_batchMonth
    {
      get
      {
        return m_batchMonth;
      }
      set
      {
        m_batchMonth = value;
      }
    }

    public int p_batchYear
    {
      get
      {
        return m_batchYear;
      }
      set
      {
        m_batchYear = value;
      }
    }

    public int p_uptime
    {
      get
      {
        return m_uptime;
      }
      set
      {
        m_uptime = value;
      }
    }

    /// <summary>
    /// The property name uses the field's spelling, `nrNeasurements`.
    /// </summary>
    public int p_nrNeasurements
    {
      get
      {
        return m_nrNeasurements;
      }
      set
      {
        m_nrNeasurements = value;
      }
    }

    public int p_bootup
    {
      get
      {
        return m_bootup;
      }
      set
      {
        m_bootup = value;
      }
    }

    public int p_sinutestId
    {
      get
      {
        return m_sinutestId;
      }
      set
      {
        m_sinutestId = value;
      }
    }

    public bool p_active
    {
      get
      {
        return m_active;
      }
      set
      {
        m_active = value;
      }
    }

    public int p_statusId
    {
      get
      {
        return m_statusId;
      }
      set
      {
        m_statusId = value;
      }
    }

    public DateTime p_timestamp
    {
      get
      {
        return m_timestamp;
      }
      set
      {
        m_timestamp = value;
      }
    }

    public float p_temperature
    {
      get
      {
        return m_temperature;
      }
      set
      {
        m_temperature = value;
      }
    }

    public float p_vgnd_0db
    {
      get
      {
        return m_vgnd_0db;
      }
      set
      {
        m_vgnd_0db = value;
      }
    }

    public DateTime p_lastCalibration
    {
      get
      {
        return m_lastCalibration;
      }
      set
      {
        m_lastCalibration = value;
      }
    }

    public DateTime p_nextCalibration
    {
      get
      {
        return m_nextCalibration;
      }
      set
      {
        m_nextCalibration = value;
      }
    }
    #endregion
  }
}
