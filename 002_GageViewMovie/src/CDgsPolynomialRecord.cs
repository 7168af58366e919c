/*
 * Holds per-probe polynomial info, either built from a DataTable or appended one at a time, and
 * finds entries by index or by probe name. Both lookups scan the list and return the first match,
 * or null if nothing matches.
 */
using System;
using System.Data;
using System.Collections;

namespace GageViewMovie
{
  public class CDgsPolynomialRecord
  {
    public ArrayList m_arPolynomials = new ArrayList();
    public ArrayList m_arHeader = new ArrayList();

    public CDgsPolynomialRecord()
    {

    }
    /// <summary>
    /// Each row becomes its own info object sharing the same name, frequency and near-field values,
    /// and m_index stays zero for all of them.
    /// </summary>
    public CDgsPolynomialRecord(string strName, float fNearField, float fFreq, DataTable dt)
    {
      m_arHeader.Clear();
      foreach (DataColumn dtc in dt.Columns)
      {
        m_arHeader.Add(dtc.ColumnName);
      }
      m_arPolynomials = new ArrayList();
      foreach (DataRow dr in dt.Rows)
      {
        CDgsPolynomialInfo pInfo = new CDgsPolynomialInfo(strName, fNearField, fFreq, dr);
        m_arPolynomials.Add(pInfo);
      }
    }
    /// <summary>
    /// Overwrites fields on the caller's object before storing it, so the caller's instance is both
    /// changed and shared.
    /// </summary>
    public void AddRecord(float fNearField, string strName, float fFreq, int idx, CDgsPolynomialInfo pInfo)
    {
      pInfo.m_fNearFieldDistance = fNearField;
      pInfo.m_strProbename = strName;
      pInfo.m_fFrequency = fFreq;
      pInfo.m_index = idx;
      m_arPolynomials.Add(pInfo);
    }

    public CDgsPolynomialInfo GetPolynomialRecord(int idx)
    {
      CDgsPolynomialInfo pc = null;
      foreach (CDgsPolynomialInfo pInfo in m_arPolynomials)
      {
        if (pInfo.m_index == idx)
        {
          pc = pInfo;
          break;
        }
      }
      return pc;
    }

    public CDgsPolynomialInfo GetPolynomialRecord(string strName)
    {
      CDgsPolynomialInfo pc = null;
      foreach (CDgsPolynomialInfo pInfo in m_arPolynomials)
      {
        if (pInfo.m_strProbename == strName)
        {
          pc = pInfo;
          break;
        }
      }
      return pc;
    }
    /// <summary>
    /// Rows whose name matches no entry are skipped, and with duplicate names only the first entry
    /// gets the key. A non-numeric ProbeKey throws.
    /// </summary>
    public void SetProbeKey(DataTable dtProbes)
    {
      foreach (DataRow dr in dtProbes.Rows)
      {
        string strName = dr["Name"].ToString();
        CDgsPolynomialInfo pInfo = GetPolynomialRecord(strName);
        if (pInfo != null)
        {
          pInfo.m_iProbeKey = Convert.ToInt32(dr["ProbeKey"].ToString());
        }
      }
    }
  }
}
