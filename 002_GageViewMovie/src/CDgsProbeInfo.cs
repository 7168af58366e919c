/*
 * Holds one DGS probe's parameters as two parallel sets, inch and metric, and exposes them through
 * unit-aware properties. The database constructor asks an IDatabase for a hashtable of rows for
 * one probe. A single-element probe fills both sets from the single-parameter row. A dual probe
 * fills only frequency and near-field distance, then builds a polynomial record from the
 * registration table. Property getters read the set that matches m_strUnits, and the length and
 * velocity setters write both sets, scaling by 25.4 or 25400. The table builders pack the current
 * values into a one-row "Probe" DataTable, and GetCoefficients searches the polynomial record by
 * registration level.
 */
namespace GageViewMovie
{
    using System;
    using System.Collections;
    using System.Data;

    public class CDgsProbeInfo
    {
        /// <summary>
        /// Limits exposed unchanged through MaxCustom and MaxNameLength; nothing in this class
        /// enforces them.
        /// </summary>
        private const int MAX_CUSTOM = 14;
        private const int MAX_CUSTOM_NAME_LENGTH = 15;

        /// <summary>
        /// Diameter and side limits are in inch units and scaled by 25.4 in their range properties;
        /// velocity limits are scaled by 25400; angle and frequency limits are never scaled.
        /// </summary>
        private const float m_fDiameterMin = 0.02f;
        private const float m_fDiameterMax = 1.9685f;
        private const float m_fSideMin = 0.02f;
        private const float m_fSideMax = 1.0f;
        private const float m_fContactAngleMin = 0.0f;
        private const float m_fContactAngleMax = 85.0f;
        private const float m_fAngularAngleMin = 10.0f;
        private const float m_fAngularAngleMax = 85.0f;
        private const float m_fVelocityMin = 0.025f;
        private const float m_fVelocityMax = 0.6f;
        private const float m_fFrequencyMin = 0.1f;
        private const float m_fFrequencyMax = 25.0f;

        public int m_iProbeKey;
        public String m_strLocation;
        public String m_strProbeType;
        public String m_strProbeName;
        public String m_strProbeShape;
        public String m_strUnits;

        /// <summary>
        /// Order matters: ProbeShapeIndex and ProbeTypeIndex return positions in these arrays, and
        /// the constructor indexes the shape array by the database's integer Shape column.
        /// </summary>
        public String[] m_strDGSProbeTypes = { "CONTACT", "ANGULAR", "DUAL" };
        public String[] m_strDGSProbeShapes = { "CIRCULAR", "RECTANGLE", "NA" };
        public String[] m_strDGSProbeLocations = { "LIBRARY", "CUSTOM" };

        /// <summary>
        /// Every table builder replaces this field with a new table and returns that table, so
        /// tables returned by earlier calls are separate objects.
        /// </summary>
        private DataTable m_dtProbe = new DataTable("Probe");
        public CDgsPolynomialRecord m_cPolyRecord = new CDgsPolynomialRecord();

        /// <summary>
        /// The two sets are kept in step: each length or velocity setter writes the converted value
        /// into the other set, and angle and frequency are stored unscaled in both.
        /// </summary>
        public CProbeParameters m_cProbeInch = new CProbeParameters();
        public CProbeParameters m_cProbeMm = new CProbeParameters();

        public CDgsProbeInfo()
        {
            // Empty initialization
        }

        public CDgsProbeInfo(String strDatabase, String strProbe)
        {
            CDatabase cDatabase = new CDatabase();
            IDatabase cIDatabase;
            String strDatabasName;
            Hashtable hashProbe;

            strDatabasName = COleDbHelper.DatabaseName;

            // The hashtable is read by the keys ProbeInfo, ProbeSingleParameters,
            // ProbeDualParameters and ProbeRegistration.
            cIDatabase = cDatabase.Database(strDatabase);
            hashProbe = cIDatabase.GetDGSProbe(strProbe);

            DataRow drow = (DataRow)hashProbe["ProbeInfo"];
            DataRow drowSingle = (DataRow)hashProbe["ProbeSingleParameters"];
            DataRow drowDual = (DataRow)hashProbe["ProbeDualParameters"];
            // Lengths scale by 25.4 and velocities by 25400, e.g. a 0.5 diameter becomes 12.7 and
            // a 0.1 wedge velocity becomes 2540.
            float fInchToMM = 25.4F;
            float fInchsPerSecToMMPerSec = fInchToMM * 1000.0F;
            // A single-parameter row marks a single-element probe; without one the probe is
            // handled as dual.
            if (drowSingle != null)
            {
                // Without a "Units" column the units default to inches.
                if (drowSingle.Table.Columns.Contains("Units") == true)
                {
                    m_strUnits = drowSingle["Units"].ToString();
                }
                else
                {
                    m_strUnits = "in";
                }
                m_strLocation = "";
                // The type comes from the Description column here, but ProbeTypeIndex later
                // overwrites it with CONTACT or ANGULAR based on the angle.
                m_strProbeType = drow["Description"].ToString();
                m_strProbeName = drow["Name"].ToString();
                // Shape is an integer index into m_strDGSProbeShapes: 0 gives CIRCULAR, 1
                // RECTANGLE, 2 NA; any other value throws IndexOutOfRangeException.
                int iShape = System.Convert.ToInt32(drowSingle["Shape"].ToString());
                m_strProbeShape = m_strDGSProbeShapes[iShape];
                // Row values go into the inch set as read, whatever the Units column says.
                m_cProbeInch.m_fDiameter = System.Convert.ToSingle(drowSingle["Diameter"].ToString());
                m_cProbeInch.m_fSideA = System.Convert.ToSingle(drowSingle["SideA"].ToString());
                m_cProbeInch.m_fSideB = System.Convert.ToSingle(drowSingle["SideB"].ToString());
                m_cProbeInch.m_fAngle = System.Convert.ToSingle(drowSingle["Angle"].ToString());
                m_cProbeInch.m_fWedgeVelocity = System.Convert.ToSingle(drowSingle["WedgeVelocity"].ToString());
                m_cProbeInch.m_fDelayVelocity = System.Convert.ToSingle(drowSingle["DelayLineVelocity"].ToString());
                m_cProbeInch.m_fFrequency = System.Convert.ToSingle(drowSingle["Frequency"].ToString());

                m_cProbeMm.m_fDiameter = fInchToMM * System.Convert.ToSingle(drowSingle["Diameter"].ToString());
                m_cProbeMm.m_fSideA = fInchToMM * System.Convert.ToSingle(drowSingle["SideA"].ToString());
                m_cProbeMm.m_fSideB = fInchToMM * System.Convert.ToSingle(drowSingle["SideB"].ToString());
                // Angle and frequency are copied unscaled, so both sets always agree on them.
                m_cProbeMm.m_fAngle = System.Convert.ToSingle(drowSingle["Angle"].ToString());
                m_cProbeMm.m_fWedgeVelocity = fInchsPerSecToMMPerSec * System.Convert.ToSingle(drowSingle["WedgeVelocity"].ToString());
                m_cProbeMm.m_fDelayVelocity = fInchsPerSecToMMPerSec * System.Convert.ToSingle(drowSingle["DelayLineVelocity"].ToString());
                m_cProbeMm.m_fFrequency = System.Convert.ToSingle(drowSingle["Frequency"].ToString());

            }
            else
            {
                m_strProbeName = drow["Name"].ToString();
                // Marking the probe DUAL makes ProbeTypeIndex return 2 without looking at the
                // angle. m_strUnits is not assigned in this branch, so the getters that test for
                // "in" read the metric set until Units is set.
                m_strProbeType = m_strDGSProbeTypes[2];
                m_cProbeInch.m_fFrequency = System.Convert.ToSingle(drowDual["Frequency"].ToString());
                m_cProbeInch.m_fNearFieldDistance = System.Convert.ToSingle(drowDual["NearFieldDistance"].ToString());
                m_cProbeMm.m_fFrequency = System.Convert.ToSingle(drowDual["Frequency"].ToString());
                m_cProbeMm.m_fNearFieldDistance = fInchToMM * System.Convert.ToSingle(drowDual["NearFieldDistance"].ToString());
                DataTable tableReg = (DataTable)hashProbe["ProbeRegistration"];
                // The diameter passed here is whatever the new inch set already holds, since this
                // branch assigns none.
                m_cPolyRecord = new CDgsPolynomialRecord(m_strProbeName, m_cProbeInch.m_fDiameter, m_cProbeInch.m_fFrequency, tableReg);

            }
        }

        /// <summary>
        /// Linear search by exact string match; returns -1 when the shape is unset or not in the
        /// list, as after the parameterless constructor.
        /// </summary>
        public int ProbeShapeIndex
        {
            get
            {
                int i;
                int iReturn = -1;

                for (i = 0; i < m_strDGSProbeShapes.Length; i++)
                {
                    if (m_strProbeShape == m_strDGSProbeShapes[i])
                    {
                        iReturn = i;

                        break;
                    }
                }

                return (iReturn);
            }
        }

        /// <summary>
        /// A DUAL probe stays DUAL. Otherwise this getter also overwrites m_strProbeType as a side
        /// effect: any positive angle counts as ANGULAR, and zero or a negative angle counts as
        /// CONTACT.
        /// </summary>
        public int ProbeTypeIndex
        {
            get
            {
                if (m_strProbeType == m_strDGSProbeTypes[2])
                    return 2;
                CProbeParameters cParams;
                cParams = m_cProbeInch;
                // Only "mm" selects the metric set here, whereas the value getters treat anything
                // other than "in" as metric; for the angle the choice does not matter because both
                // sets hold the same value.
                if(m_strUnits == "mm")
                {
                    cParams = m_cProbeMm;
                }

                int iReturn = -1;

                if(cParams.m_fAngle > 0.0F)
                {
                    m_strProbeType = m_strDGSProbeTypes[1];
                    iReturn = 1;
                }
                else
                {
                    m_strProbeType = m_strDGSProbeTypes[0];
                    iReturn = 0;
                }
               
                return iReturn;
            }
        }
        /// <summary>
        /// Changing Units converts nothing. It only changes which set the getters read and which
        /// unit the setters assume for their input.
        /// </summary>
        public String Units
        {
            get
            {
                return m_strUnits;
            }

            set
            {
                m_strUnits = value;
            }
        }

        public int MaxCustom
        {
            get
            {
                return MAX_CUSTOM;
            }
        }

        public int MaxNameLength
        {
            get
            {
                return MAX_CUSTOM_NAME_LENGTH;
            }
        }

        /// <summary>
        /// In mm the bounds become 0.02 × 25.4 = 0.508 → 0.5 and 1.9685 × 25.4 = 49.9999 → 50.0.
        /// </summary>
        public CFloatRange DiameterRange
        {
            get
            {
                CFloatRange fRange = new CFloatRange(m_fDiameterMin, m_fDiameterMax);

                if (m_strUnits == "mm")
                {
                    fRange = ConvertRangeToMetric(ref fRange, 25.4f);
                }
                return fRange;
            }
        }

        /// <summary>
        /// In mm: 0.508 → 0.5 and 25.4.
        /// </summary>
        public CFloatRange SideRange
        {
            get
            {
                CFloatRange fRange = new CFloatRange(m_fSideMin, m_fSideMax);

                if (m_strUnits == "mm")
                {
                    fRange = ConvertRangeToMetric(ref fRange, 25.4f);
                }
                return fRange;
            }
        }

        /// <summary>
        /// Not converted, because angles are stored unscaled in both sets.
        /// </summary>
        public CFloatRange ContactAngleRange
        {
            get
            {
                return new CFloatRange(m_fContactAngleMin, m_fContactAngleMax);
            }
        }

        public CFloatRange AngularAngleRange
        {
            get
            {
                return new CFloatRange(m_fAngularAngleMin, m_fAngularAngleMax);
            }
        }

        /// <summary>
        /// In mm: 0.025 × 25400 = 635 and 0.6 × 25400 = 15240.
        /// </summary>
        public CFloatRange VelocityRange
        {
            get
            {
                CFloatRange fRange = new CFloatRange(m_fVelocityMin, m_fVelocityMax);

                if (m_strUnits == "mm")
                {
                    fRange = ConvertRangeToMetric(ref fRange, 25400);
                }
                return fRange;
            }
        }

        public CFloatRange FrequencyRange
        {
            get
            {
                return new CFloatRange(m_fFrequencyMin, m_fFrequencyMax);
            }
        }

        /// <summary>
        /// Scales both bounds and rounds each to one decimal place. It writes through ref into the
        /// caller's variable and also returns it.
        /// </summary>
        private CFloatRange ConvertRangeToMetric(ref CFloatRange cRange, float fMult)
        {
            cRange.Minimum = (float)(Math.Round(((float)(cRange.Minimum) * fMult), 1));
            cRange.Maximum = (float)(Math.Round((float)(cRange.Maximum) * fMult, 1));
            return cRange;
        }

        /// <summary>
        /// Reads the inch set only for exactly "in"; any other value, including null, reads the
        /// metric set.
        /// </summary>
        public float NearFieldDistance
        {
            get
            {
                if (m_strUnits == "in")
                {
                    return m_cProbeInch.m_fNearFieldDistance;
                }
                else
                {
                    return m_cProbeMm.m_fNearFieldDistance;
                }
            }
            set
            {
                if (m_strUnits == "in")
                {
                    m_cProbeInch.m_fNearFieldDistance = value;
                    // Near-field distance is a length, scaled by 25.4 as in the constructor.
                    m_cProbeMm.m_fNearFieldDistance = 25.4F * value;
                }
                else
                {
                    m_cProbeMm.m_fNearFieldDistance = value;
                    m_cProbeInch.m_fNearFieldDistance = value / 25.4F;
                }
            }
        }

        /// <summary>
        /// The setter needs no unit test because frequency is stored unscaled in both sets.
        /// </summary>
        public float Frequency
        {
            get
            {
                if (m_strUnits == "in")
                {
                    return m_cProbeInch.m_fFrequency;
                }
                else
                {
                    return m_cProbeMm.m_fFrequency;
                }
            }
            set
            {
                m_cProbeInch.m_fFrequency = value;
                m_cProbeMm.m_fFrequency = value;
            }
        }

        public float Angle
        {
            get
            {
                if (m_strUnits == "in")
                {
                    return m_cProbeInch.m_fAngle;
                }
                else
                {
                    return m_cProbeMm.m_fAngle;
                }
            }
            set
            {
                m_cProbeInch.m_fAngle = value;
                m_cProbeMm.m_fAngle = value;
            }
        }

        public float DelayVelocity
        {
            get
            {
                if (m_strUnits == "in")
                {
                    return m_cProbeInch.m_fDelayVelocity;
                }
                else
                {
                    return m_cProbeMm.m_fDelayVelocity;
                }
            }
            // Example: 0.1 entered in inches stores 2540 in the metric set; 2540 entered in metric
            // stores 0.1 in the inch set.
            set
            {
                if (m_strUnits == "in")
                {
                    m_cProbeInch.m_fDelayVelocity = value;
                    m_cProbeMm.m_fDelayVelocity = 25400 * value;
                }
                else
                {
                    m_cProbeMm.m_fDelayVelocity = value;
                    m_cProbeInch.m_fDelayVelocity = value / 25400;
                }
            }
        }

        public float WedgeVelocity
        {
            get
            {
                if (m_strUnits == "in")
                {
                    return m_cProbeInch.m_fWedgeVelocity;
                }
                else
                {
                    return m_cProbeMm.m_fWedgeVelocity;
                }
            }
            set
            {
                if (m_strUnits == "in")
                {
                    m_cProbeInch.m_fWedgeVelocity = value;
                    m_cProbeMm.m_fWedgeVelocity = 25400 * value;
                }
                else
                {
                    m_cProbeMm.m_fWedgeVelocity = value;
                    m_cProbeInch.m_fWedgeVelocity = value / 25400;
                }
            }
        }

        public float Diameter
        {
            get
            {
                if (m_strUnits == "in")
                {
                    return m_cProbeInch.m_fDiameter;
                }
                else
                {
                    return m_cProbeMm.m_fDiameter;
                }
            }
            // Example: 0.5 in inches stores 12.7 in the metric set; 12.7 in metric stores 0.5 in
            // the inch set.
            set 
            {
                if (m_strUnits == "in")
                {
                    m_cProbeInch.m_fDiameter = value;
                    m_cProbeMm.m_fDiameter = 25.4f * value;
                }
                else
                {
                    m_cProbeMm.m_fDiameter = value;
                    m_cProbeInch.m_fDiameter = value / 25.4f;
                }
            }
        }
        public float SideA
        {
            get
            {
                if (m_strUnits == "in")
                {
                    return m_cProbeInch.m_fSideA;
                }
                else
                {
                    return m_cProbeMm.m_fSideA;
                }
            }
            set
            {
                if (m_strUnits == "in")
                {
                    m_cProbeInch.m_fSideA = value;
                    m_cProbeMm.m_fSideA = 25.4f * value;
                }
                else
                {
                    m_cProbeMm.m_fSideA = value;
                    m_cProbeInch.m_fSideA = value / 25.4f;
                }
            }
        }
        public float SideB
        {
            get
            {
                if (m_strUnits == "in")
                {
                    return m_cProbeInch.m_fSideB;
                }
                else
                {
                    return m_cProbeMm.m_fSideB;
                }
            }
            set
            {
                if (m_strUnits == "in")
                {
                    m_cProbeInch.m_fSideB = value;
                    m_cProbeMm.m_fSideB = 25.4f * value;
                }
                else
                {
                    m_cProbeMm.m_fSideB = value;
                    m_cProbeInch.m_fSideB = value / 25.4f;
                }
            }
        }

        /// <summary>
        /// Reading ProbeTypeIndex here can rewrite m_strProbeType as a side effect.
        /// </summary>
        public DataTable ProbeNameTable
        {
            get
            {
                DataTable dt = new DataTable();


                dt.Columns.Add("Name", Type.GetType("System.String"));
                dt.Columns.Add("ProbeTypeKey", Type.GetType("System.Int16"));
                DataRow dr = dt.NewRow();
                dr["Name"] = m_strProbeName.ToUpper();
                dr["ProbeTypeKey"] = this.ProbeTypeIndex;
                dt.Rows.Add(dr);

                return dt;
            }
        }

        public DataTable GetProbeInfoTable()
        {
            CProbeParameters par;
            // Raw floats come from the set chosen by the "mm" test, unformatted.
            par = (m_strUnits == "mm")? m_cProbeMm : m_cProbeInch;

            ArrayList al = new ArrayList();
            al.Add("Name");
            al.Add("Description");
            al.Add("Shape");
            al.Add("Diameter");
            al.Add("SideA");
            al.Add("SideB");
            al.Add("Angle");
            al.Add("WedgeVelocity");
            al.Add("DelayLineVelocity");
            al.Add("Frequency");
            al.Add("Units");
            m_dtProbe = DatabaseUtility.CreatDataTable("Probe", al);

            DataRow dr = m_dtProbe.NewRow();
            dr["Name"] = m_strProbeName.ToUpper();
            dr["Shape"] = this.ProbeShapeIndex;
            dr["Diameter"] = par.m_fDiameter;
            dr["SideA"] = par.m_fSideA;
            dr["SideB"] = par.m_fSideB;
            dr["Angle"] = par.m_fAngle;
            dr["WedgeVelocity"] = par.m_fWedgeVelocity;
            dr["DelayLineVelocity"] = par.m_fDelayVelocity;
            dr["Frequency"] = par.m_fFrequency;
            dr["Units"] = m_strUnits;
            // Type index 0 gives "Custom Straight"; index 1 (angular) and index 2 (dual) both give
            // "Custom Angle".
            dr["Description"] = (ProbeTypeIndex == 0)?"Custom Straight": "Custom Angle";
            m_dtProbe.Rows.Add(dr);

            return m_dtProbe;
        }

        /// <summary>
        /// Values come through the unit-aware properties (the "in" test) and are stored as
        /// formatted strings: three decimals for lengths, velocities and frequency, one for angle,
        /// e.g. a 0.5 diameter becomes "0.500".
        /// </summary>
        public DataTable GetProbeInfoTable(bool bConvert)
        {
            ArrayList al = new ArrayList();
            al.Add("Name");
            al.Add("Description");
            al.Add("Shape");
            al.Add("Diameter");
            al.Add("SideA");
            al.Add("SideB");
            al.Add("Angle");
            al.Add("WedgeVelocity");
            al.Add("DelayLineVelocity");
            al.Add("Frequency");
            al.Add("Units");
            m_dtProbe = DatabaseUtility.CreatDataTable("Probe", al);

            DataRow dr = m_dtProbe.NewRow();
            dr["Name"] = m_strProbeName.ToUpper();
            dr["Shape"] = this.ProbeShapeIndex;
            dr["Diameter"] = this.Diameter.ToString("0.000");
            dr["SideA"] = this.SideA.ToString("0.000");
            dr["SideB"] = this.SideB.ToString("0.000");
            dr["Angle"] = this.Angle.ToString("0.0");
            dr["WedgeVelocity"] = this.WedgeVelocity.ToString("0.000");
            dr["DelayLineVelocity"] = this.DelayVelocity.ToString("0.000");
            dr["Frequency"] = this.Frequency.ToString("0.000");
            dr["Units"] = m_strUnits;
            dr["Description"] = (ProbeTypeIndex == 0) ? "Custom Straight" : "Custom Angle";
            m_dtProbe.Rows.Add(dr);

            return m_dtProbe;
        }
        /// <summary>
        /// Fills the row from the set named by strNewUnits and labels it with those units, but
        /// leaves m_strUnits unchanged. With units "in" and strNewUnits "mm", the row holds metric
        /// values while the object still reports inches.
        /// </summary>
        public DataTable ConvertProbeUnits(String strNewUnits)
        {
            CProbeParameters par;
            par = (strNewUnits == "mm") ? m_cProbeMm : m_cProbeInch;

            ArrayList al = new ArrayList();
            al.Add("Name");
            al.Add("Description");
            al.Add("Shape");
            al.Add("Diameter");
            al.Add("SideA");
            al.Add("SideB");
            al.Add("Angle");
            al.Add("WedgeVelocity");
            al.Add("DelayLineVelocity");
            al.Add("Frequency");
            al.Add("Units");
            m_dtProbe = DatabaseUtility.CreatDataTable("Probe", al);

            DataRow dr = m_dtProbe.NewRow();
            dr["Name"] = m_strProbeName.ToUpper();
            dr["Shape"] = this.ProbeShapeIndex;
            dr["Diameter"] = par.m_fDiameter;
            dr["SideA"] = par.m_fSideA;
            dr["SideB"] = par.m_fSideB;
            dr["Angle"] = par.m_fAngle;
            dr["WedgeVelocity"] = par.m_fWedgeVelocity;
            dr["DelayLineVelocity"] = par.m_fDelayVelocity;
            dr["Frequency"] = par.m_fFrequency;
            dr["Units"] = strNewUnits;
            dr["Description"] = (ProbeTypeIndex == 0) ? "Custom Straight" : "Custom Angle";
            m_dtProbe.Rows.Add(dr);

            return m_dtProbe;
        }

        /// <summary>
        /// Rounds the requested level and each stored level to two decimals and returns the first
        /// exact match across all polynomials, or null if none matches. For example, 3.004 and a
        /// stored 2.999 both round to 3.00 and match. The stored array itself is returned, so
        /// changes the caller makes to it reach the record.
        /// </summary>
        internal float[] GetCoefficients(float fReg)
        {
            float[] coeff = null;
            try
            {
                fReg = (float)Math.Round(fReg, 2);
                foreach (CDgsPolynomialInfo cPoly in m_cPolyRecord.m_arPolynomials )
                {
                    foreach (CDgsCoefficients cCoeff in cPoly.m_arPolyInfo)
                    {
                        float f = (float)Math.Round(cCoeff.m_fRegistrationLevel, 2);
                        if (fReg == f)
                        {
                            coeff = cCoeff.m_fCoeff;
                            break;
                        }
                    }
                    // The inner break leaves only the inner loop, so this check is what stops the
                    // outer one.
                    if (coeff != null)
                        break;
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
            return coeff;
        }
    }
}
