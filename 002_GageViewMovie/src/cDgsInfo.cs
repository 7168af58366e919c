/*
 * Builds DGS registration and warning curves. Read copies probe, reflector, level and precomputed
 * DGS values out of a cOptData, and CalculateCurves must run after it because it uses those
 * fields. CalculateCurves turns the setup velocity and timing into a sample step and fills the
 * curve and master structures. For dual probes it also loads coefficients from a probe library
 * file, then runs cDGSCalculation. The result is scaled into m_fRegistration, and
 * SetupWarningCurveData derives up to three warning curves from it. The DgsData and WarningData
 * properties expose these arrays, which are null before a successful calculation.
 */
using System;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Timers;
using System.IO;
using System.Runtime.InteropServices ;
using System.Runtime.CompilerServices ;
using System.Security.Permissions;
using System.Reflection;
using System.Reflection.Emit;

namespace GageViewMovie
{
    public class cDgsInfo
    {
        /// <summary>
        /// Input for DGSCurveCalculate, set field by field in CalculateCurves and passed by ref.
        /// </summary>
        public DgsCurveCalculateStructure m_oDgsCurveCalculateStructure;
        /// <summary>
        /// Holds the mode, probe and range values set in CalculateCurves. Its m_arDualCoefficients
        /// is only refilled for dual probes; otherwise the calculation gets whatever it already
        /// holds.
        /// </summary>
        public DgsMasterStructure m_oDgsMasterStructure = new DgsMasterStructure();

        private cDGSCalculation m_DGSCalculation ;

        // Public data (output)
        public float[] m_fRegistration;
        /// <summary>
        /// Each warning curve is WBSIZE long and equals m_fRegistration times the multiplier of its
        /// level. It is null when that multiplier is zero.
        /// </summary>
        public float[] m_fWarning1Data;
        public float[] m_fWarning2Data;
        public float[] m_fWarning3Data;
        public PROBE_TYPE m_eProbeType;
        public PROBE_NAME m_eProbeNameIndex;
        public REFLECTOR_TYPE m_eReflectorType;
        public float m_fReflectorDiameter;
        public float m_fDeltaVk;
        public float m_fDeltaVt;
        public float m_fRegistrationLevel_in;
        public float m_fWarningLevel_in;

        public float m_fWarningLevel2_in;
        public float m_fWarningLevel3_in;

        public string m_strCustomProbeName;
        public float m_fCustomValue1;
        public float m_fCustomValue2;
        public float m_fCustomValue3;
        public float m_fCustomValue4;
        public float m_fCustomValue5;
        public float m_fACVSpecimen;
        public float m_fACVCalBlock;
        public float m_fEffectiveDiameter;
        public float m_fWavelengthLambda;
        public float m_fNearFieldDistance;
        public float m_fGValue;
        public float m_fSv;
        public float m_fEffectiveAttenuation;
        public float m_fVMax;
        public float m_fFactorWarningLevel;
        public float m_fRefdBCurveValue;
        public float m_fFinalMaxCurveValue;
        public float m_fPeakPosition;
        public bool m_bPeakFound;
        public int m_iStartIndex;
        public int m_iEndIndex;
        public int m_iStartX;
        public int m_iEndX;

        public float[] WarningData1
        {
            get
            {
                return m_fWarning1Data;
            }
        }
        public float[] WarningData2
        {
            get
            {
                return m_fWarning2Data;
            }
        }
        public float[] WarningData3
        {
            get
            {
                return m_fWarning3Data;
            }
        }
        public float[] DgsData
        {
            get
            {
                return m_fRegistration;
            }
        }
        public cDgsInfo()
        {
            m_DGSCalculation = new cDGSCalculation() ;
        }

        /// <summary>
        /// Copies every input CalculateCurves uses, without validation, so bad indexes surface
        /// later. m_bd_fCustomCurveDb needs at least six entries, because warning levels 2 and 3
        /// come from slots 4 and 5.
        /// </summary>
        public void Read(cOptData optData)
        {
            m_eProbeType = optData.m_bd_eProbeType;
            m_eProbeNameIndex = optData.m_bd_eProbeName;
            m_eReflectorType = optData.m_bd_eReflectorType;
            m_fReflectorDiameter = optData.m_bd_fReflectDia_in;
            m_fDeltaVk = optData.m_bd_fDeltaVK;
            m_fDeltaVt = optData.m_bd_fDeltaVT;
            m_fRegistrationLevel_in = optData.m_bd_fRegLevel_in;
            m_fWarningLevel_in = optData.m_bd_fWarnLevel;
            m_fWarningLevel2_in = optData.m_bd_fCustomCurveDb[4];
            m_fWarningLevel3_in = optData.m_bd_fCustomCurveDb[5];
            m_fACVSpecimen = optData.m_bd_fAcvSpecimen_db_in;
            m_fACVCalBlock = optData.m_bd_fAcvCalBlock_db_in;
            m_iStartIndex = optData.m_bd_iCurveStart;
            m_iEndIndex = optData.m_bd_iCurveEnd;




            m_fEffectiveDiameter = optData.m_bd_stDgsCalculations.m_fEffectiveDiameter;
            m_fWavelengthLambda = optData.m_bd_stDgsCalculations.m_fLambda;
            m_fNearFieldDistance = optData.m_bd_stDgsCalculations.m_fNearFieldDistance;
            m_fGValue = optData.m_bd_stDgsCalculations.m_fDGS_G;
            m_fEffectiveAttenuation = optData.m_bd_stDgsCalculations.m_fDGS_Effective_ACV;
            m_fSv = optData.m_bd_stDgsCalculations.m_fDGS_Sv;
            m_fVMax = optData.m_bd_stDgsCalculations.m_fDGS_VMax;
            m_fFactorWarningLevel = optData.m_bd_stDgsCalculations.m_fFactorWarningLevel;
            m_fRefdBCurveValue = optData.m_bd_stDgsCalculations.m_fRefdB_Curve_Value;
            m_fFinalMaxCurveValue = optData.m_bd_stDgsCalculations.m_fFinal_Max_Curve_Value;
            m_fPeakPosition = optData.m_bd_stDgsCalculations.m_fPeakPosition_in;
            m_bPeakFound = optData.m_bd_stDgsCalculations.m_bPeakFound;

            // The five custom values read slots 0 to 4.
            m_fCustomValue1 = optData.m_bd_fCustomCurveDb[0];
            m_fCustomValue2 = optData.m_bd_fCustomCurveDb[1];
            m_fCustomValue3 = optData.m_bd_fCustomCurveDb[2];
            m_fCustomValue4 = optData.m_bd_fCustomCurveDb[3];
            m_fCustomValue5 = optData.m_bd_fCustomCurveDb[4];

        }

        /// <summary>
        /// Needs m_fRegistration to be set. Each curve is allocated at WBSIZE and filled for
        /// m_fRegistration.Length entries, which is also WBSIZE. Example: a registration sample of
        /// 80 with multiplier 0.5 gives 40.
        /// </summary>
        private void SetupWarningCurveData()
        {
            int iNumPoints = m_fRegistration.Length;

            float WarningMultiplier = PanConvert.ToMultiplier(m_fWarningLevel_in);
            float WarningMultiplier2 = PanConvert.ToMultiplier(m_fWarningLevel2_in);
            float WarningMultiplier3 = PanConvert.ToMultiplier(m_fWarningLevel3_in);

            // A zero multiplier gives no curve: the array is set to null rather than filled with
            // zeros.
            if (WarningMultiplier != 0)
            {
                m_fWarning1Data = new float[Constants.WBSIZE];
                for (int i = 0; i < iNumPoints; i++)
                {
                    m_fWarning1Data[i] = m_fRegistration[i] * WarningMultiplier;
                }
            }
            else
                m_fWarning1Data = null;

            if (WarningMultiplier2 != 0)
            {
                m_fWarning2Data = new float[Constants.WBSIZE];
                for (int i = 0; i < iNumPoints; i++)
                {
                    m_fWarning2Data[i] = m_fRegistration[i] * WarningMultiplier2;
                }
            }
            else
                m_fWarning2Data = null;

            if (WarningMultiplier3 != 0)
            {
                m_fWarning3Data = new float[Constants.WBSIZE];
                for (int i = 0; i < iNumPoints; i++)
                {
                    m_fWarning3Data[i] = m_fRegistration[i] * WarningMultiplier3;
                }
            }
            else
                m_fWarning3Data = null;
        }

        /// <summary>
        /// Returns false without computing when the delay works out negative. Failures inside the
        /// curve calculation return false silently; any other exception is first shown through
        /// Global.DisplayError.
        /// </summary>
        public bool CalculateCurves(cSetupData setupData, cVideoFileBlock curVideoFileBlock)
        {
            bool IsCalculateOK = false;

            try
            {
                float fxFactor = 275.0f / Global.GetWaveFormNumPT();

                // Start and end are scaled by 275 over the waveform point count. With 550 points
                // the factor is 0.5, so start index 100 becomes 50.
                m_iStartX = (int)(m_iStartIndex * fxFactor);

                // Ceiling minus one: end 401 gives ceil(200.5) - 1 = 200, while end 400 gives 200
                // - 1 = 199.
                m_iEndX = (int)(Math.Ceiling(m_iEndIndex * fxFactor) - 1);

                m_oDgsMasterStructure.m_eMode=EOperationalMode.mode_DgsSetup;
                m_oDgsMasterStructure.m_eProbeType    = m_eProbeType;
                m_oDgsMasterStructure.m_fDeltaV   = m_fDeltaVt;
                m_oDgsMasterStructure.m_fEffectiveAttenuation = m_fEffectiveAttenuation;
                m_oDgsMasterStructure.m_fDGS_Sv   = m_fSv;
                m_oDgsMasterStructure.m_fDGS_G    = m_fGValue;
                m_oDgsMasterStructure.m_fRangeStart = m_iStartIndex;
                m_oDgsMasterStructure.m_fRangeEnd = m_iEndIndex;
                m_oDgsMasterStructure.m_fNearFieldDistance = m_fNearFieldDistance;
                m_oDgsMasterStructure.m_fWarningLevel = m_fWarningLevel_in;


                short[] arXData = new short[Constants.WBSIZE];
                int[] arYData = new int[Constants.WBSIZE];
                int[] arZData = new int[Constants.WBSIZE];

                float m_fReferenceGain = 0.0f;

                // Millimetre settings divide the velocity by 25.4 (5.92 becomes about 0.2331).
                // Microsecond settings divide it by 25400. Any other unit keeps the raw value.
                float fVelocity = setupData.m_fVelocity;
                if(setupData.m_eUnitType == EUnitType.UNIT_Millimeter )
                {
                   fVelocity = setupData.m_fVelocity/254*10 ;
                }
                else if(setupData.m_eUnitType == EUnitType.UNIT_Microsecond)
                {
                   fVelocity = setupData.m_fVelocity/25400 ;
                }
                // Range and delay are half of velocity times the time in microseconds, and the
                // delay is rounded to four decimals. Example: velocity 0.2331 over 20 us gives a
                // range of 2.331.
                float m_fRange = 0.5f * fVelocity * setupData.m_fRange_us;
                float m_fDelay = Convert.ToSingle(Math.Round(0.5f * fVelocity * setupData.m_fDelay_us, 4));

                if (m_fDelay >= 0)
                {
                    // step is the range per sample over 250 samples (2.331 / 250 = 0.009324). The
                    // DGS step adds the delay and Sv to it.
                    float step = m_fRange / 250.0f;
                    float m_fDGS_Step = step + m_fDelay + m_fSv;

                    float fRangeEnd = m_iEndIndex ;
                    float fRangeStart = m_iStartIndex ;

                    // The reference gain multiplier times 180 is passed as the final maximum curve
                    // value in place of the m_fFinalMaxCurveValue read from the options.
                    m_fReferenceGain = PanConvert.ToMultiplier(setupData.m_fRefGain) * 180.0f;
                    float WarningMultiplier = PanConvert.ToMultiplier(m_fWarningLevel_in);

                    m_oDgsCurveCalculateStructure.eProbeType=m_eProbeType;
                    m_oDgsCurveCalculateStructure.fRangeStart=m_oDgsMasterStructure.m_fRangeStart;
                    m_oDgsCurveCalculateStructure.fRangeEnd=m_oDgsMasterStructure.m_fRangeEnd;
                    m_oDgsCurveCalculateStructure.fDGS_Step = m_fDGS_Step;
                    m_oDgsCurveCalculateStructure.fDGS_G   = m_fGValue;
                    m_oDgsCurveCalculateStructure.fNearFieldDistance = m_fNearFieldDistance;
                    m_oDgsCurveCalculateStructure.fEffectiveAttenuation = m_fEffectiveAttenuation;
                    m_oDgsCurveCalculateStructure.fDGS_VMax = m_fVMax;
                    m_oDgsCurveCalculateStructure.fFinal_Max_Curve_Value = m_fReferenceGain;
                    m_oDgsCurveCalculateStructure.fWarningMultiplier = WarningMultiplier;
                    m_oDgsCurveCalculateStructure.fDGS_RangeStep = step;
                    
                    string m_strDatabasePath = COleDbHelper.DatabaseName;

                    // Dual probes look up coefficient tables in Library\Probe.xtp beside the
                    // executing assembly. The preset name is built from the probe enum name and
                    // matched at the registration level read in Read.
                    if (m_eProbeType == PROBE_TYPE.PT_DUAL_PROBE)
                    {

                         string strProbeXMLPath = System.IO.Path.GetDirectoryName(
                            Assembly.GetExecutingAssembly().Location) + 
                            "\\Library\\Probe.xtp";
                        // The PN_ prefix is dropped. Underscores become spaces in names containing
                        // SEB and hyphens otherwise, so PN_A_B becomes A-B.
                        string szPresetName = m_eProbeNameIndex.ToString().Replace("PN_", "");
                        if (szPresetName.Contains("SEB"))
                            szPresetName = szPresetName.Replace("_", " ");
                        else
                              szPresetName = szPresetName.Replace("_", "-");

                          CDgsProbeInfo oCDgsProbeInfo = new CDgsProbeInfo(strProbeXMLPath,szPresetName);

                          m_oDgsMasterStructure.m_arDualCoefficients = oCDgsProbeInfo.GetCoefficients(m_fRegistrationLevel_in);
                    }
                    // This catch swallows errors from the calculation, the range conversions and
                    // the copy loops, so they return false without DisplayError.
                    try
                    {
                        m_DGSCalculation.DGSCurveCalculate(ref m_oDgsCurveCalculateStructure, ref m_oDgsMasterStructure.m_arDualCoefficients, ref arYData, ref arZData);                        

                        int RangeStart, RangeEnd;
                        if (m_eProbeType == PROBE_TYPE.PT_DUAL_PROBE)
                        {
                            // Only (delay - Sv) is divided by step, then subtracted from the index
                            // and floored. Example: index 100, delay 0.05, Sv 0.01 and step 0.01
                            // give floor(100 - 4) = 96. The end is capped at 249.
                            RangeStart = Convert.ToInt32(Math.Floor(fRangeStart - (m_fDelay - m_fSv) / step));
                            RangeEnd = Convert.ToInt32(Math.Floor(fRangeEnd - (m_fDelay - m_fSv) / step));
                            if (RangeEnd > 249)
                                RangeEnd   = 249;
                        }
                        else
                        {
                            // Other probes start at 0.7 of the near field minus delay and Sv,
                            // counted in steps. Example: near field 10, delay 1, Sv 0 and step 0.1
                            // give (7 - 1) / 0.1 = 60. Convert.ToInt16 rounds, and a value beyond
                            // the short range throws into the catch below.
                            RangeStart = Convert.ToInt16(((0.7f * m_fNearFieldDistance) - m_fDelay - m_fSv) / step);
                            RangeEnd   = 249;
                        }

                        // A negative start, as when delay and Sv exceed the scaled near field, is
                        // clamped to sample 0.
                        if (RangeStart < 0)
                            RangeStart = 0;

                        float fFactor = 0.95f;
                        m_fRegistration = new float[Constants.WBSIZE];

                        float fxRegFactor = 275.0f / Global.GetWaveFormNumPT();

                        // Only the start is rescaled by 275 over the point count; the end stays at
                        // most 249. With 550 points, RangeStart 96 gives newStart 48.
                        int newStart = (int)(RangeStart * fxRegFactor);

                        int newEnd = RangeEnd;

                        // Entries before newStart repeat the value at newStart times 0.95, so the
                        // curve is flat up to its start. Example: arYData[48] = 200 puts 190 in
                        // entries 0 to 47. An index past arYData throws into the catch.
                        for (int k = 0; k < newStart; k++)
                        {
                            arXData[k] = (short)RangeStart;
                            m_fRegistration[k] = fFactor * arYData[newStart];
                        }
                        // Entries newStart through newEnd - 1 copy the scaled calculation, and
                        // entries from newEnd on stay 0. When newStart is not below newEnd, this
                        // loop does nothing.
                        for (int k = newStart; k < newEnd; k++)
                        {
                            arXData[k] = (short)k;
                            m_fRegistration[k] = fFactor * arYData[k];
                        }


                        SetupWarningCurveData();

                        IsCalculateOK = true;
                    }
                    catch
                    {
                        IsCalculateOK = false;
                    }
                }

            }
            catch (Exception ex)
            {
                Global.DisplayError(ex);
                IsCalculateOK = false;
            }
            return IsCalculateOK;
        }
    }
}
