/*
 * Holds one timestamped measurement with a try number and checks the value against a fixed range,
 * keeping the text of the last failed check.
 */
using System;

namespace MisaRel.Entity
{
  public class VgndMeasurement
  {
    string m_ConformValidationError;
    private DateTime m_Timestamp;
    private float m_Value;
    private int m_Try;

    public VgndMeasurement(DateTime timestamp, float value, int tryNo)
    {
      m_Timestamp = timestamp;
      m_Value = value;
      m_Try = tryNo;
    }

    /// <summary>
    /// -1 and negative infinity skip the check and count as conforming. Other values must lie in
    /// [30, 55], inclusive, so 55 passes and 29.5 fails with a message. NaN also passes, because
    /// both comparisons are false.
    /// </summary>
    public bool IsConform()
    {
      bool valid = true;
      // The error text is reset on each call, so it describes only the latest check; it stays null
      // until the first call.
      m_ConformValidationError = "";

      if (m_Value != -1 && !float.IsNegativeInfinity(m_Value))
      {
        if (m_Value < 30f || m_Value > 55f)
        {
          valid = false;
          // The doubled braces print literal braces around the range in the message.
          m_ConformValidationError += String.Format("VGND_0db of {0} is outside the accepted range: {{-Infinity, [{1},{2}]}}.", m_Value, 30f, 55f);
        }
      }
      return valid;
    }

    #region properties
    public DateTime Timestamp
    {
      get
      {
        return m_Timestamp;
      }
      set
      {
        m_Timestamp = value;
      }
    }

    public float Value
    {
      get
      {
        return m_Value;
      }
      set
      {
        m_Value = value;
      }
    }

    public int Try
    {
      get
      {
        return m_Try;
      }
      set
      {
        m_Try = value;
      }
    }
    public string ConformValidationError
    {
      get
      {
        return m_ConformValidationError;
      }
      set
      {
        m_ConformValidationError = value;
      }
    }
    #endregion
  }
}
