/*
 * Turns one coefficient record into floats: four scalar values plus seven polynomial coefficients,
 * read either from a positional ArrayList or from named DataRow columns. Only the DataRow path
 * sets the registration level; the ArrayList path leaves it at zero.
 */
using System;
using System.Collections;
using System.Data;

namespace GageViewMovie
{
  public class CDgsCoefficients
  {
    /// <summary>
    /// Both constructors write indices 0 to 6, so the array needs at least seven slots.
    /// </summary>
    public float[] m_fCoeff = new float[Constants.MAX_DUAL_COEFFS];
    public float m_fbhMMValue;
    public float m_fbhInchValue;
    public float m_fRangeStart;
    public float m_fRangeEnd ;
    public float m_fRegistrationLevel;

    /// <summary>
    /// Positions are fixed: 0 the mm value, 1 the inch value, 2 and 3 range start and end, and 4 to
    /// 10 the coefficients, so the list needs at least eleven items.
    /// </summary>
    public CDgsCoefficients(ArrayList ardata)
    {
      m_fbhMMValue = PanConvert.ToFloat(ardata[0].ToString());
      m_fbhInchValue = PanConvert.ToFloat(ardata[1].ToString());
      m_fRangeStart = PanConvert.ToFloat(ardata[2].ToString());
      m_fRangeEnd = PanConvert.ToFloat(ardata[3].ToString());
      m_fCoeff[0] = PanConvert.ToFloat(ardata[4].ToString());
      m_fCoeff[1] = PanConvert.ToFloat(ardata[5].ToString());
      m_fCoeff[2] = PanConvert.ToFloat(ardata[6].ToString());
      m_fCoeff[3] = PanConvert.ToFloat(ardata[7].ToString());
      m_fCoeff[4] = PanConvert.ToFloat(ardata[8].ToString());
      m_fCoeff[5] = PanConvert.ToFloat(ardata[9].ToString());
      m_fCoeff[6] = PanConvert.ToFloat(ardata[10].ToString());
    }

    public CDgsCoefficients(DataRow dr)
    {
      // Each value is parsed from its string form with Convert.ToSingle, so a DBNull column, whose
      // text is empty, throws a FormatException.
      m_fRegistrationLevel = Convert.ToSingle(dr["Registrationlevel"].ToString());
      m_fbhMMValue = Convert.ToSingle(dr["FBHMmValue"].ToString());
      m_fbhInchValue = Convert.ToSingle(dr["FBHInchValue"].ToString());
      m_fRangeStart = Convert.ToSingle(dr["RangeStart"].ToString());
      m_fRangeEnd = Convert.ToSingle(dr["RangeEnd"].ToString());
      m_fCoeff[0] = Convert.ToSingle(dr["coeff1"].ToString());
      m_fCoeff[1] = Convert.ToSingle(dr["coeff2"].ToString());
      m_fCoeff[2] = Convert.ToSingle(dr["coeff3"].ToString());
      m_fCoeff[3] = Convert.ToSingle(dr["coeff4"].ToString());
      m_fCoeff[4] = Convert.ToSingle(dr["coeff5"].ToString());
      m_fCoeff[5] = Convert.ToSingle(dr["coeff6"].ToString());
      m_fCoeff[6] = Convert.ToSingle(dr["coeff7"].ToString());
    }
  }
}
