/*
 * Produces a calibration report document from a template chosen by device type, or by the
 * operator's company. It extends `GenericReportGenerator` and holds measured values that are set
 * through its properties. `Generate` picks a template setting key and writes the matching embedded
 * resource to disk, then hands the report and template paths to the base overload. `GetValue`
 * reads list entries with a fallback of 0.
 */
using System;
using System.IO;
using System.Collections.Generic;
using SDT.SharedClasses.Helpers;
using SinuTestCommunication;
using SinuTestCommunication.Base;
using SinuTestCommunication.Base.Enums;
using MisaRel.Entity;
using MisaRel.Properties;
using SinuTestCommunication.Base.Sensors;

namespace MisaRel.Entity
{
  public class VerificationReport : GenericReportGenerator
  {
    private float m_Vout;
    private float m_Vgnd0db;
    /// <summary>
    /// Stays null until assigned, unlike `m_ValuesOut`, which starts as an empty list; `GetValue`
    /// returns 0 for a null list.
    /// </summary>
    private List<float> m_PrevValuesOut;
    private List<float> m_ValuesOut = new List<float>();

    public string Generate(bool _openDocument)
    {
      // Create the doc file paths
      string _reportDocPath = this.ReportDocPath;

      // Get the template path
      string _templateDocDir = Path.Combine(General.GetSaveStorageFolder(), General.GetAppSetting("ReportTemplate.Calibration.Location"));

      // For example, device type X gives the key `ReportTemplate.Calibration.X.EN`.
      string _akAppSettingTemplateName = "ReportTemplate.Calibration." + this.Device.p_DeviceType.ToString() + ".EN";
      // `int.Parse` throws if this setting is missing or not an integer.
      int companyId = int.Parse(General.GetAppSetting("ReportTemplate.CompanyIdPrisavio"));
      if (this.Operator.Company.Id == companyId)
      {
        _akAppSettingTemplateName = "ReportTemplate.Calibration.PRISAVIO.EN";
      }

      string _templateDocName = General.GetAppSetting(_akAppSettingTemplateName);

      // If the chosen setting gives an empty name, the fixed fallback key is used for both the
      // file name and the resource.
      if (_templateDocName == string.Empty)
      {
        _akAppSettingTemplateName = "ReportTemplate.Calibration.SDT270.EN";
        _templateDocName = General.GetAppSetting(_akAppSettingTemplateName);
      }

      string _templateDocPath = Path.Combine(_templateDocDir, _templateDocName);

      // Make sure report folder exists
      if (!Directory.Exists(this.ReportDocDir)) { Directory.CreateDirectory(this.ReportDocDir); }
      if (!Directory.Exists(_templateDocDir)) { Directory.CreateDirectory(_templateDocDir); }

      // Write template to the disk
      try
      {
        // The resource name is the key with dots replaced by underscores, for example
        // `ReportTemplate_Calibration_X_EN`. Any failure here, such as a missing resource, is
        // swallowed, and generation goes on with whatever file exists at the template path.
        File.WriteAllBytes(_templateDocPath, (Byte[])Resources.ResourceManager.GetObject(_akAppSettingTemplateName.Replace('.', '_')));
      }
      catch (Exception e)
      { }

      // Call base methof to generate the report
      return this.Generate(_openDocument, _reportDocPath, _templateDocPath);
    }

    /// <summary>
    /// Returns 0 when the list is null or `_index` is past the last entry. For example, with Count
    /// 3, index 3 fails 2 &gt;= 3 and gives 0. A negative index passes the check, so callers must
    /// pass a non-negative index.
    /// </summary>
    public float GetValue(List<float> _values, int _index)
    {
      float _value = 0;
      if (_values != null && (_values.Count - 1 >= _index))
      {
        _value = _values[_index];
      }

      return _value;
    }

    #region Properties

    public float Vout
    {
      get
      {
        return m_Vout;
      }
      set
      {
        m_Vout = value;
      }
    }

    public float Vgnd0db
    {
      get
      {
        return m_Vgnd0db;
      }
      set
      {
        m_Vgnd0db = value;
      }
    }

    public List<float> ValuesOut
    {
      get
      {
        return m_ValuesOut;
      }
      set
      {
        m_ValuesOut = value;
      }
    }

    public List<float> PrevValuesOut
    {
      get
      {
        return m_PrevValuesOut;
      }
      set
      {
        m_PrevValuesOut = value;
      }
    }

    #endregion
  }
}
