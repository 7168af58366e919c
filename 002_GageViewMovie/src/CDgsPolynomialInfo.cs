/*
 * Groups the coefficient sets for one probe with its name, frequency and near-field distance. The
 * DataRow constructor starts the list with one set, and AddRecord appends more, each built from a
 * positional list.
 */
using System.Data;
using System.Collections;

namespace GageViewMovie
{
  public class CDgsPolynomialInfo
  {
    public ArrayList m_arPolyInfo = new ArrayList();
    public float m_fNearFieldDistance;
    public float m_fFrequency;
    public string m_strProbename="";
    public int m_iProbeKey;
    public int m_index;

    public CDgsPolynomialInfo()
    {

    }
    public CDgsPolynomialInfo(string strName, float fNearFieldDistance, float fFreq, DataRow dr)
    {
      m_fFrequency = fFreq;
      m_fNearFieldDistance = fNearFieldDistance;
      m_strProbename = strName;
      m_arPolyInfo.Add(new CDgsCoefficients(dr));
    }

    public void AddRecord(ArrayList arData)
    {
      SetData(arData);
    }
    /// <summary>
    /// Each item of arData must itself be an ArrayList in the order CDgsCoefficients expects. Sets
    /// already in the list are kept.
    /// </summary>
    private void SetData(ArrayList arData)
    {
      for (int i = 0; i < arData.Count; i++)
      {
        CDgsCoefficients pc = new CDgsCoefficients((ArrayList)arData[i]);
        m_arPolyInfo.Add(pc);
      }
    }
  }
}
