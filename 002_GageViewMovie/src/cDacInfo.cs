/*
 * Turns a table of time, depth and gain points (ATvgTbl) into per-sample curve arrays for a
 * waveform display, one array per curve slot in m_fCurveData. FormatDac drives a fixed sequence:
 * gains are packed, the point times are clipped to the visible window, and the times are mapped to
 * sample indices (X) and screen amplitudes (Y). CurveFit then interpolates between the points,
 * applies the curve gain and builds derived curves at the dB offsets held in m_htDbIndexValues,
 * and the start and end markers are taken from the X positions. The steps pass results only
 * through the public member arrays, so each one depends on the ones before it having run. The
 * other methods fill the dB offset table and curve count for a type and build DataTables that
 * describe the setup for display.
 */
using System;
using System.Data;
using System.Collections;
using System.Windows;
using System.IO;

namespace GageViewMovie
{
	#region Dac Info Class
	/// <summary>
	/// All working state lives in public fields that the formatting steps read and overwrite in
	/// place, so each step sees whatever the previous step left there.
	/// </summary>
	public class cDacInfo
    {

        #region Members
        /// <summary>
        /// Raw setup text; FormatDacData and SetEpoch4SelectedIndex read fixed-width fields out of
        /// it by character offset.
        /// </summary>
        public string m_data;
        /// <summary>
        /// Named setup values; SetNumberOfPoints reads "POINTS", SetNumberCurves reads "ADT_SSPTS"
        /// and "ADT_CURVE", and the ADT setup table lists the GAIN, PTS and TYPE entries.
        /// </summary>
        public Hashtable m_htParameters;
        public string m_strType;
        /// <summary>
        /// Per-point gain stored as (gain + 1) × 32 by FormatGain. The ASME and JIS fits divide by
        /// 32, so a gain of 1 becomes 64 and doubles that point's Y.
        /// </summary>
        public float[] m_fGainArray;
        /// <summary>
        /// Sample index of each point along the waveform, set by the X-position step; the fits use
        /// these as indices into the curve arrays.
        /// </summary>
        public int[] m_iXPosition;
        /// <summary>
        /// Screen amplitude of each point. The ASME and JIS fits multiply these entries in place by
        /// the gain factor, so after CurveFit they no longer hold the values FormatYPosition wrote.
        /// </summary>
        public float[] m_fYPosition;
        /// <summary>
        /// Point times and depths after CheckAndAdjustArTime clips them to the visible window; the
        /// X and Y positions come from these, not from the raw table.
        /// </summary>
        public float[] m_fAdjustArTime;
        public float[] m_fAdjustDepth;
        public int m_iNumberPoints;
        /// <summary>
        /// Selected curve index shown in the type table. Reset sets it to 1, and
        /// SetEpoch4SelectedIndex sets -1 when no type parameter is present.
        /// </summary>
        public int m_iThickDacCurveIndex;
        /// <summary>
        /// Nine curve slots, each sized to m_iNumberWavePoints once CurveFit fills it. The integer
        /// keys of m_htDbIndexValues index these slots, up to 7 for JIS.
        /// </summary>
        public int[][] m_iCurveData = new int[9][];
        public float[][] m_fCurveData = new float[9][];
        /// <summary>
        /// Number of curves. FormatCurveDbHashTable and SetNumberCurves set it per type, and the
        /// 2080 fit reuses it as the slot counter for the sub-curves it creates.
        /// </summary>
        public int m_nCurves;
        public int m_iCurveIndex;
        public string m_strDacType;
        /// <summary>
        /// Capacity of every per-point array (gain, X, Y, adjusted time and depth) and the number
        /// of fields FormatDacData reads.
        /// </summary>
        public int MAXDACPOINTS = 20;
        /// <summary>
        /// Start and end sample markers, eight entries each; SetStartPoints and SetEndPoints fill
        /// all entries with one shared value.
        /// </summary>
        public float[] m_nAdtStart;
        public float[] m_nAdtEnd;

        public DAC_TYPE m_eDacType;
        /// <summary>
        /// DAC2080CurveFit checks this for DAC_JIS to decide where the first sub-curve starts and
        /// whether to fill its lead-in.
        /// </summary>
        public DAC_TYPE m_ePrevDacCurveType;
        public SWITCH m_swRefDbCorrect;
        /// <summary>
        /// Gain in dB, applied to the reference curve through FormatdbFloatCurve when it is
        /// nonzero; CurveFit overwrites it with 0.2 for the 2080 type.
        /// </summary>
        public float m_fCurveGain;
        /// <summary>
        /// Gain step shown in the type table; Reset sets it to 0.1.
        /// </summary>
        public float m_fCurveGainStep;
        public DB_CURVE_TYPE m_eCurveType;
        public int m_iCustomCurveCount;
        /// <summary>
        /// dB offsets for derived slots 1 to 6 of the custom and CNDAC types;
        /// FormatCurveDbHashTable reads the first six entries.
        /// </summary>
        public float[] m_fCustomCurveDb = new float[Constants.MAX_CUSTOM_CURVE_SIZE];
        public int m_iNoOfDactvgPoints;
        /// <summary>
        /// Chooses the TVG branch in several steps: the flat TVG fit, copying every table row
        /// without clipping, and the TVG rules for Y.
        /// </summary>
        public SWITCH m_swTvg;
        public int m_iTvgLength;
        public float m_fFirstPointGain;
        public float m_fMeasCurveMultiplier;
        public float m_fAlarmCurveMultiplier;
        /// <summary>
        /// Length of every curve array that the fits and FormatdbFloatCurve allocate.
        /// </summary>
        public int m_iNumberWavePoints;

        /// <summary>
        /// Visible window: it starts at delay + zero and spans range × 1.1, the same span the X
        /// mapping divides by.
        /// </summary>
        public float m_fDelay_ms;
        public float m_fZero_ms;
        public float m_fRange_ms;

        /// <summary>
        /// Base curves that the 2080 fit splits into sub-curves: a log fit with TVG off and a TVG
        /// fit with it on.
        /// </summary>
        private float[] m_fACMECurveData;
        private float[] m_fTVGCurveData;

        /// <summary>
        /// Maps a curve slot index (int) to a dB offset (float) relative to the reference slot;
        /// CurveFit builds each listed slot from the reference scaled by that offset.
        /// </summary>
        private Hashtable m_htDbIndexValues = new Hashtable();

        /// <summary>
        /// Sample start of each 2080 sub-curve. DAC2080CurveFit writes index m_nCurves at the start
        /// and m_nCurves + 1 at the end, which reaches 5 for the fifth sub-curve, inside the six
        /// entries.
        /// </summary>
        public float[] m_fDac2080StartX;
        public float[] m_fDac2080TVG_StartX;

        /// <summary>
        /// When ON, the fits copy the first point's Y from sample 0 up to the first point, and the
        /// start markers are set to 0.
        /// </summary>
        public SWITCH m_swCurveConnectToZero;
        public SWITCH m_swCndacZerodBLine;

        /// <summary>
        /// Source point table; FormatDac reads its time, depth and gain lists.
        /// </summary>
        public cATvgTable ATvgTbl = new cATvgTable();

        protected cRtGates m_cGateInfo;
        #endregion

        /// <summary>
        /// m_fGateBegY, minus 1, gives the flat Y of a TVG table curve; m_iNumPt is the sample
        /// count SetTvgAllPoints scales X by.
        /// </summary>
        public float	m_fWaveformBegY;
        public float	m_fGateBegY;
        public int		m_iNumPt;

        /// <summary>
        /// Full-scale screen amplitude. Depth percentages scale against it, and the 2080 logic
        /// treats a sample equal to it, like 0, as lying outside any curve.
        /// </summary>
        public float m_fScreenScale;

        #region Public Methods

        #region Constructor 
        /// <summary>
        /// Sets the curve length and the two six-entry 2080 start arrays; the curve slots
        /// themselves stay null until CurveFit fills them.
        /// </summary>
        public cDacInfo(int iPoints)
        {
           
            m_iNumberWavePoints = iPoints;
            m_fDac2080StartX = new float[6];
            m_fDac2080TVG_StartX = new float[6];
        }
        #endregion

        #region Curve Fit
        /// <summary>
        /// Fits with the stored type; FormatDac calls it after the X and Y positions exist.
        /// </summary>
        internal bool CurveFit()
        {
            return CurveFit(m_eDacType);
        }

        /// <summary>
        /// Interpolates linearly in decibels between consecutive points and converts back to
        /// amplitude, so each segment grows or shrinks by a fixed ratio per sample. Example: Y of
        /// 10 at sample 0 and 100 at sample 10 gives 20 and 40 dB, a slope of 2 dB per sample, and
        /// 30 dB at sample 5, about 31.6. Any exception leaves the array as far as it was filled.
        /// </summary>
        private float[] ASMECurveLogFit()
        {
            float[] arNewCurveData = new float[m_iNumberWavePoints];
            float fY1, fSlope, TestY, NewY;
            try
            {
                for (int Counter = 0; Counter < MAXDACPOINTS; ++Counter)
                {
                    // Applies the factor gain + 1 (the stored value over 32) to all 20 slots,
                    // including those past the point count, whose stored gain is 0.
                    m_fYPosition[Counter] = m_fGainArray[Counter] / 32 * m_fYPosition[Counter];
                }

                // Without this lead-in, the samples before the first point stay 0.
                if (m_swCurveConnectToZero == SWITCH.ON)
                {
                    for (int Counter = 0; Counter <= m_iXPosition[0]; ++Counter)
                    {
                        if (Counter < m_iNumberWavePoints)
                        {
                            arNewCurveData[Counter] = m_fYPosition[0];
                        }
                    }
                }
                // Each segment starts exactly at its left point's Y; the inner loop fills samples
                // only when the next point lies at a higher X.
                for (int Counter = 0; Counter < m_iNumberPoints - 1; ++Counter)
                {
                    fY1 = (float)(20 * Math.Log10(m_fYPosition[Counter]));
                    fSlope = ((float)(20 * Math.Log10(m_fYPosition[Counter + 1])) - fY1) /
                    (m_iXPosition[Counter + 1] - m_iXPosition[Counter]);
                    TestY = fY1;
                    // Multiplying by 0.05 divides the dB value by 20, undoing the 20·log10
                    // conversion above.
                    NewY = (float)(Math.Pow(10, (TestY * ((float)(.05)))));
                    arNewCurveData[m_iXPosition[Counter]] = NewY;
                    for (int index = m_iXPosition[Counter] + 1; index < m_iXPosition[Counter + 1]; ++index)
                    {
                        TestY += fSlope;
                        NewY = (float)(Math.Pow(10, (TestY * ((float)(.05)))));
                        arNewCurveData[index] = NewY;
                    }
                }
                // Holds the curve flat to the end: from the last point's sample on, each sample
                // copies the one before it, so the tail carries the value one sample before the
                // last point.
                for (int i = m_iXPosition[m_iNumberPoints - 1], j = 0;
                    i < m_iNumberWavePoints; ++i, ++j)
                {
                    arNewCurveData[i] = arNewCurveData[i - 1];
                }
            }
            catch { }
            return arNewCurveData;
        }

        /// <summary>
        /// Builds a flat curve at the first point's Y from the first point's sample up to, but not
        /// including, the sample of the last table row, clamped to the array end. Samples outside
        /// stay 0 unless the lead-in is on. Example: points at samples 50 and 300 with 256 samples
        /// fill samples 50 to 254.
        /// </summary>
        private float[] TVGCurveFit()
        {
            float[] arNewCurveData = new float[m_iNumberWavePoints];
            int StartPos = 0;
            if (m_iXPosition != null)
                StartPos = m_iXPosition[0];

            if (m_swCurveConnectToZero == SWITCH.ON)
            {
                for (int Counter = 0; Counter <= m_iXPosition[0]; ++Counter)
                {
                    if (Counter < m_iNumberWavePoints)
                    {
                        arNewCurveData[Counter] = m_fYPosition[0];
                    }
                }
            }

            int iLast = 0;
            // The last row is taken from the table's time list, not from m_iNumberPoints, which
            // only decides whether that row is used at all.
            if (m_iNumberPoints > 0)
                iLast = ATvgTbl.m_arTime.Count - 1;

            int EndPos = 0;
            if (m_iXPosition != null)
                EndPos = m_iXPosition[iLast];

            // Clamping keeps the loop inside the array: a negative start moves to 0, and an end
            // past the array stops at its last index.
            if (StartPos < 0)
                StartPos = 0;

            if (EndPos > arNewCurveData.Length - 1)
                EndPos = arNewCurveData.Length - 1;

            for (int Counter = StartPos; Counter < EndPos; Counter++)
                arNewCurveData[Counter] = m_fYPosition[0];

            return arNewCurveData;
        }

        /// <summary>
        /// Same walk as the log fit, but it interpolates amplitude linearly. Example: Y of 40 at
        /// sample 10 and 80 at sample 20 gives 4 per sample and 60 at sample 15. The lead-in before
        /// the first point is filled here whatever the connect-to-zero switch says.
        /// </summary>
        private float[] JISCurveFitFloat()
        {
            float[] arNewCurveData = new float[m_iNumberWavePoints];
            try
            {
                for (int Counter = 0; Counter < MAXDACPOINTS; ++Counter)
                {
                    m_fYPosition[Counter] = m_fGainArray[Counter] / 32 * m_fYPosition[Counter];
                }

                for (int Counter = 0; Counter < m_iXPosition[0]; ++Counter)
                {
                    arNewCurveData[Counter] = m_fYPosition[0];
                }

                for (int Counter = 0; Counter < m_iNumberPoints - 1; ++Counter)
                {
                    float diffrence = (m_fYPosition[Counter + 1] -
                        m_fYPosition[Counter]) /
                        (m_iXPosition[Counter + 1] -
                        m_iXPosition[Counter]);
                    float newvalue = m_fYPosition[Counter];
                    arNewCurveData[m_iXPosition[Counter]] = newvalue;
                    for (int index = m_iXPosition[Counter] + 1;
                        index < m_iXPosition[Counter + 1];
                        ++index)
                    {
                        newvalue += diffrence;
                        arNewCurveData[index] = newvalue;
                    }
                }

                for (int i = m_iXPosition[m_iNumberPoints - 1],
                    j = 0; i < m_iNumberWavePoints; ++i, ++j)
                {
                    arNewCurveData[i] = arNewCurveData[i - 1];
                }
            }
            catch { }
            return arNewCurveData;
        }

        /// <summary>
        /// Returns the first sample that is neither 0 nor full scale, or 0 when there is none;
        /// CurveFit starts the 2080 split there.
        /// </summary>
        private int GetDac2080FirstCurveStartPos(float[] CurveData)
        {
            float fY1 = 0;
            for (int Counter = 0; Counter < CurveData.Length; ++Counter)
            {
                fY1 = CurveData[Counter];
                if (fY1 != 0 && fY1 != m_fScreenScale)
                    return Counter;
            }

            return 0;
        }

        /// <summary>
        /// Cuts one sub-curve out of a base curve, starting at iStartPos. Each sample is scaled by
        /// a fixed factor and fMult into a check value. The first positive one marks the start, and
        /// later ones are copied as sample × fMult while the check stays above 20. The cut stops at
        /// the first check at or below 20, or at a raw 0 or full-scale sample, and iEndPos returns
        /// where the next sub-curve should start. When sw is not null it receives a trace of each
        /// step.
        /// </summary>
        private float[] DAC2080CurveFit(StreamWriter sw, float[] CurveData, int iStartPos, float fMult, ref int iEndPos)
        {
            float[] arNewCurveData = new float[m_iNumberWavePoints];

            try
            {
                float fOrginalScale = 0.52356020f;
                float fY1 = 0;
                float fEpochY = 0;
                bool bFinished = false;
                bool bFindStart = true;
                iEndPos = iStartPos;
                float fy20 = 0;
                int iPoints = 0;
                float fCheckBase = 0;
                for (int Counter = iStartPos; Counter < CurveData.Length && bFinished == false; ++Counter)
                {
                    fY1 = CurveData[Counter];
                    if (fY1 != m_fScreenScale && fY1 != 0)
                        fEpochY = fY1 * fOrginalScale * fMult;
                    else
                        fEpochY = fY1;

                    // The start needs only a positive value; once inside, samples must stay above
                    // 20 for the sub-curve to continue.
                    if (bFindStart == true)
                        fCheckBase = 0;
                    else
                        fCheckBase = 20;

                    if (fEpochY > fCheckBase)
                    {
                        if (bFindStart == true)
                        {
                            // The first sub-curve starts at 0 when the previous type was JIS,
                            // otherwise at the scan start.
                            if (m_nCurves == 0)
                            {
                                if (m_ePrevDacCurveType == DAC_TYPE.DAC_JIS)
                                    m_fDac2080StartX[m_nCurves] = 0;
                                else
                                    m_fDac2080StartX[m_nCurves] = iStartPos;
                            }
                            else
                            {
                                m_fDac2080StartX[m_nCurves] = GetDac2080CurveStartPos(CurveData, Counter, fMult, ref fy20);
                                m_fDac2080StartX[m_nCurves] = iStartPos + iPoints;
                                if (sw != null)
                                    sw.WriteLine("Start Curve: " + m_nCurves);
                            }
                            bFindStart = false;
                        }
                        else if (fY1 == m_fScreenScale || fY1 == 0)
                        {
                            // A raw 0 or full-scale sample means the base curve has run out;
                            // setting iEndPos to the last index stops CurveFit's loop from
                            // creating more sub-curves.
                            bFinished = true;
                            m_fDac2080StartX[m_nCurves + 1] = iEndPos + iPoints;
                            iEndPos = CurveData.Length - 1;
                            if (sw != null)
                            {
                                sw.WriteLine("Dac: " + m_nCurves + " " + iStartPos + " " + m_fDac2080StartX[m_nCurves] + "Done");
                                sw.WriteLine("==============================================================");
                            }
                        }
                        else
                        {
                            arNewCurveData[Counter] = fY1 * fMult;
                            if (sw != null)
                                sw.WriteLine("i=" + Counter + " Ov=" + CurveData[Counter] + " FV=" + arNewCurveData[Counter] + " Rv=" + fEpochY);
                        }
                    }
                    else
                    {
                        // iEndPos is not advanced for this sample, so the next call rescans it
                        // with a four times larger fMult, and the sample can open the next
                        // sub-curve.
                        bFinished = true;
                        m_fDac2080StartX[m_nCurves + 1] = iEndPos + iPoints;
                        if (sw != null)
                        {
                            sw.WriteLine("fMult=" + fMult + " Create Curve: " + m_nCurves);
                            sw.WriteLine("==============================================================");
                        }
                    }

                    // iEndPos counts the samples consumed while the sub-curve is open.
                    if (bFinished == false)
                        iEndPos++;
                }

            }
            catch { }


            // After a JIS setup, the lead-in up to the start is filled with the sample just after
            // it, since the start sample itself is never copied.
            if (m_ePrevDacCurveType == DAC_TYPE.DAC_JIS)
            {
                float fSaveY1 = arNewCurveData[iStartPos + 1];
                for (int index = 0; index <= iStartPos; ++index)
                {
                    arNewCurveData[index] = fSaveY1;
                }

            }

            return arNewCurveData;
        }

        /// <summary>
        /// Scales a curve by a dB value as 10^(dB/20), then adds 2 to each nonzero sample and
        /// leaves zeros as gaps. Example: +6 dB turns 50 into about 99.8, then 101.8; -6 dB
        /// multiplies by about 0.501. A null input, or one longer than m_iNumberWavePoints, ends at
        /// the caught exception and leaves the rest at 0.
        /// </summary>
        private float[] FormatdbFloatCurve(float[] curvedata, float dbValue)
        {
            float[] newCurvedata = new float[m_iNumberWavePoints];
            try
            {
                double toRaise = dbValue / (double)20;
                float db = (float)Math.Pow(10, toRaise);

                for (int Counter = 0; Counter < curvedata.Length; ++Counter)
                {
                    newCurvedata[Counter] = db * curvedata[Counter];
                    if(newCurvedata[Counter] != 0)
                        newCurvedata[Counter] += 2;
                }

            }
            catch { }
            return newCurvedata;
        }

        /// <summary>
        /// Fills the curve slots for a type, applies the curve gain, then derives the offset
        /// curves. ASME, ASME3, custom and CNDAC put their reference in slot 0, with the log fit
        /// for DBT_CURVE and the linear fit otherwise. JIS puts it in slot 2 so that slots 0 and 1
        /// can hold the weaker offsets. The TVG switch replaces either fit with the flat TVG fit,
        /// and false is returned only for types with no case.
        /// </summary>
        private bool CurveFit(DAC_TYPE eDacType)
        {
            // For 2080 the stored gain is overwritten and stays 0.2 after the call.
            if (eDacType == DAC_TYPE.DAC_2080)
                m_fCurveGain = (float)0.2;

            int origindbCurvePos = 0;
            bool retVal = true;
            int strIndex = 0;

            switch (eDacType)
            {
                case DAC_TYPE.DAC_ASME:
                case DAC_TYPE.DAC_ASME3:
                case DAC_TYPE.DAC_CUSTOM:
                case DAC_TYPE.DAC_CNDAC:
                    {
                        if (m_eCurveType == DB_CURVE_TYPE.DBT_CURVE)
                            m_fCurveData[0] = (m_swTvg == SWITCH.OFF) ? ASMECurveLogFit() : TVGCurveFit();
                        else
                            m_fCurveData[0] = (m_swTvg == SWITCH.OFF) ? JISCurveFitFloat() : TVGCurveFit();
                    }
                    break;
                case DAC_TYPE.DAC_JIS:
                    {
                        origindbCurvePos = 2;
                        strIndex = 2;
                        m_fCurveData[2] = (m_swTvg == SWITCH.OFF) ? JISCurveFitFloat() : TVGCurveFit();
                    }
                    break;
                case DAC_TYPE.DAC_TVGTABLE:
                    {
                        m_fCurveData[0] = TVGCurveFit();
                    }
                    break;
                case DAC_TYPE.DAC_2080:
                    {
                        float dbInc = 1;
                        int EnPos = 0;
                        // The counter is reset so that the sub-curves fill slots from 0 upward.
                        m_nCurves = 0;

                        if (m_swTvg == SWITCH.OFF)
                        {
                            m_fACMECurveData = ASMECurveLogFit();
                            int LastPointPos = m_fACMECurveData.Length - 1;
                            int StartCheckPos = GetDac2080FirstCurveStartPos(m_fACMECurveData);

                            // Splits the base curve into at most five sub-curves, each call
                            // resuming where the previous one ended.
                            while (StartCheckPos < LastPointPos && m_nCurves < 5)
                            {
                                m_fCurveData[m_nCurves] = DAC2080CurveFit(null, m_fACMECurveData, StartCheckPos, dbInc, ref EnPos);
                                // The multipliers run 1, 4, 16, 64 and 256, each a step of about
                                // 12 dB (20·log10 4).
                                dbInc *= 4;
                                StartCheckPos = EnPos;

                                m_nCurves++;
                            }
                        }
                        else  // TVG
                        {
                            // With TVG on, only one sub-curve is cut, at multiplier 1.
                            m_fTVGCurveData = TVGCurveFit();
                            int LastPointPos = m_fTVGCurveData.Length;
                            int StartCheckPos = GetDac2080FirstCurveStartPos(m_fTVGCurveData);
                            m_fCurveData[m_nCurves] = DAC2080CurveFit(null, m_fTVGCurveData, StartCheckPos, dbInc, ref EnPos);

                            StartCheckPos = EnPos;
                            m_nCurves++;
                        }
                    }
                    break;
                default:
                    {
                        retVal = false;
                    }
                    break;
            }

            // Gain goes onto every 2080 sub-curve, otherwise onto the reference slot only (slot 2
            // for JIS). The derived curves then inherit it because they are built from the gained
            // reference.
            if (m_fCurveGain != 0)
            {
                if(eDacType == DAC_TYPE.DAC_2080)
                {
                    for (int i = 0; i < m_nCurves; ++i)
                        m_fCurveData[i] = FormatdbFloatCurve(m_fCurveData[i], m_fCurveGain);
                }
                else 
                    m_fCurveData[strIndex] = FormatdbFloatCurve(m_fCurveData[strIndex], m_fCurveGain);
            }


            // Hashtable order is unspecified, but each derived slot reads only the reference slot,
            // so the order does not change the result. The entries come from
            // FormatCurveDbHashTable; for ASME3 they give slots 1 and 2 at -6 and -14 dB from slot
            // 0.
            IDictionaryEnumerator enumerator = m_htDbIndexValues.GetEnumerator();
            while (enumerator.MoveNext())
            {
                // Each derived curve is built from the reference slot after the gain has been
                // applied to it. The reference slot's own key (0 dB for custom and CNDAC) is
                // passed over, so the reference is never rewritten while it is still being read.
                if ((int)enumerator.Key != origindbCurvePos)
                    m_fCurveData[(int)enumerator.Key] = FormatdbFloatCurve(m_fCurveData[origindbCurvePos], (float)enumerator.Value);
            }

            return retVal;
        }

        /// <summary>
        /// Fills the adjusted time and depth arrays and returns their count. With TVG on, every
        /// table row is copied. Otherwise rows inside the window are copied and rows before it move
        /// to the window start. The first row past the window moves to its end and ends the scan,
        /// and moved rows get a depth interpolated along the neighbouring segment.
        /// </summary>
        private int CheckAndAdjustArTime()
        {
            m_fAdjustArTime = new float[MAXDACPOINTS];
            m_fAdjustDepth = new float[MAXDACPOINTS];
            m_iNumberPoints = 0;
            int numRecords = ATvgTbl.m_arTime.Count;
            if (m_swTvg == SWITCH.ON)
            {
                for (int Counter = 0; Counter < numRecords; ++Counter)
                {
                    m_fAdjustArTime[Counter] = ((float)ATvgTbl.m_arTime[Counter]);
                    m_fAdjustDepth[Counter] = ((float)ATvgTbl.m_arDepth[Counter]);
                    ++m_iNumberPoints;
                }
            }
            else
            {
                float rangeStart = (float)(m_fDelay_ms +
                    m_fZero_ms);
                // The window is 10% wider than the range, matching the 1.1 factor in the X
                // mapping.
                float rangeEnd = (float)((m_fRange_ms * 1.1f) +
                    rangeStart);
                float testTime = 0;
                float dSlope = (float)1.0;
                bool finished = false;
                float distFromHead = 0;

                int depthCount = ATvgTbl.m_arDepth.Count;
                for (int Counter = 0; Counter < numRecords && !finished; ++Counter)
                {
                    testTime = (float)((float)ATvgTbl.m_arTime[Counter]);
                    if (testTime >= rangeStart && testTime <= rangeEnd)
                    {
                        m_fAdjustArTime[Counter] = ((float)ATvgTbl.m_arTime[Counter]);
                        m_fAdjustDepth[Counter] = ((float)ATvgTbl.m_arDepth[Counter]);
                    }
                    else if (testTime < rangeStart)
                    {
                        // Example: a window start of 1 ms with rows at 0 ms (depth 10) and 2 ms
                        // (depth 30) gives a slope of 10 per ms and a distance of 1 ms, so the
                        // depth at the start is 30 − 10 = 20. A row with no successor keeps depth
                        // 0.
                        m_fAdjustArTime[Counter] = rangeStart;
                        if (Counter + 1 < depthCount)
                        {
                            dSlope = (float)(((float)ATvgTbl.m_arDepth[Counter + 1] -
                                (float)ATvgTbl.m_arDepth[Counter]) /
                                ((float)ATvgTbl.m_arTime[Counter + 1] -
                                (float)ATvgTbl.m_arTime[Counter]));
                            distFromHead = (float)((float)ATvgTbl.m_arTime[Counter + 1] -
                                (float)rangeStart);
                            m_fAdjustDepth[Counter] = (((float)ATvgTbl.m_arDepth[Counter + 1]) -
                                (float)(distFromHead * dSlope));
                        }
                    }
                    else if (testTime > rangeEnd)
                    {
                        m_fAdjustArTime[Counter] = rangeEnd;
                        // When even the first row lies past the end, the depth is taken along the
                        // first segment; distFromHead is then negative, so the depth moves back
                        // from the first row.
                        if (Counter == 0)
                        {
                            dSlope = (float)(((float)ATvgTbl.m_arDepth[Counter + 1] -
                                (float)ATvgTbl.m_arDepth[Counter]) /
                                ((float)ATvgTbl.m_arTime[Counter + 1] -
                                (float)ATvgTbl.m_arTime[Counter]));
                            distFromHead = (float)((float)rangeEnd -
                                (float)ATvgTbl.m_arTime[Counter]);
                            m_fAdjustDepth[Counter] = (((float)ATvgTbl.m_arDepth[Counter]) +
                                (float)(distFromHead * dSlope));
                        }
                        else
                        {
                            // Otherwise the depth is interpolated from the previous row along the
                            // segment that crosses the window end.
                            dSlope = (float)(((float)ATvgTbl.m_arDepth[Counter] -
                                (float)ATvgTbl.m_arDepth[Counter - 1]) /
                                ((float)ATvgTbl.m_arTime[Counter] -
                                (float)ATvgTbl.m_arTime[Counter - 1]));
                            distFromHead = (float)((float)rangeEnd -
                                (float)ATvgTbl.m_arTime[Counter - 1]);
                            m_fAdjustDepth[Counter] = (((float)ATvgTbl.m_arDepth[Counter - 1]) +
                                (float)(distFromHead * dSlope));
                       }
                        finished = true;
                    }
                    // Rows moved to an edge are counted too, so the count includes the row that
                    // ended the scan.
                    ++m_iNumberPoints;
                }
            }
            return m_iNumberPoints;
        }

        /// <summary>
        /// Returns a position between the previous and current sample, weighting the current one by
        /// fy20 = (y1 − 20)/(20 − y0), with both samples first scaled by fMult. Example: y0 of 10
        /// and y1 of 40 give fy20 = 2 and the position x0 + 2/3. iCurPos must be at least 1.
        /// </summary>
        private float GetDac2080CurveStartPos(float[] CurveData, int iCurPos, float fMult, ref float fy20)
        {
            float y1 = CurveData[iCurPos] * fMult;
            float y0 = CurveData[iCurPos - 1] * fMult;
            float x1 = iCurPos;
            float x0 = iCurPos - 1;
            fy20 = (float)((y1 - 20d) / (20d - y0));


            float fPos = (fy20 * x1 + x0) / (1 + fy20);
            return fPos;
        }

        /// <summary>
        /// Integer form of the linear fit: the same steps as JISCurveFitFloat, with each sample
        /// rounded by Math.Round, which rounds halves to even, so 2.5 becomes 2.
        /// </summary>
        private int[] JISCurveFit()
        {
            int[] arNewCurveData = new int[m_iNumberWavePoints];
            try
            {
                for (int Counter = 0; Counter < MAXDACPOINTS; ++Counter)
                {
                    m_fYPosition[Counter] = m_fGainArray[Counter] / 32 * m_fYPosition[Counter];
                }

                for (int Counter = 0; Counter < m_iXPosition[0]; ++Counter)
                {
                    arNewCurveData[Counter] = (int)m_fYPosition[0];
                }

                for (int Counter = 0; Counter < m_iNumberPoints - 1; ++Counter)
                {
                    float diffrence = ((float)(1 * m_fYPosition[Counter + 1]) -
                        (float)(1 * m_fYPosition[Counter])) /
                        ((1 * m_iXPosition[Counter + 1]) -
                        (1 * m_iXPosition[Counter]));
                    float newvalue = m_fYPosition[Counter];
                    arNewCurveData[m_iXPosition[Counter]] = (int)Math.Round(newvalue);
                    for (int index = m_iXPosition[Counter] + 1;
                        index < m_iXPosition[Counter + 1];
                        ++index)
                    {
                        newvalue += diffrence;
                        arNewCurveData[index] = (int)Math.Round(newvalue);
                    }
                }

                for (int i = m_iXPosition[m_iNumberPoints - 1],
                    j = 0; i < m_iNumberWavePoints; ++i, ++j)
                {
                    arNewCurveData[i] = arNewCurveData[i - 1];
                }
            }
            catch { }
            return arNewCurveData;
        }

        /// <summary>
        /// Integer form of FormatdbFloatCurve: it scales by 10^(dB/20) and rounds, with no +2
        /// offset. curvedata must hold at least m_iNumberWavePoints entries; otherwise the caught
        /// exception leaves the remaining samples at 0.
        /// </summary>
        private int[] FormatdbCurve(int[] curvedata, float dbValue)
        {
            int[] newCurvedata = new int[m_iNumberWavePoints];
            try
            {
                double toRaise = dbValue / (double)20;
                double db = Math.Pow(10, toRaise);

                for (int Counter = 0; Counter < m_iNumberWavePoints; ++Counter)
                {
                    newCurvedata[Counter] = (int)Math.Round(db * curvedata[Counter], 0);
                }

            }
            catch { }
            return newCurvedata;
        }
        #endregion


        #region Format data to floats

        /// <summary>
        /// Reads 20 fixed-width fields of nChar characters from m_data starting at nStart,
        /// converting each through PanConvert. Example: nChar 4 and nStart 0 read characters 0 to
        /// 79. m_data must hold nStart + 20 × nChar characters, or Substring throws.
        /// </summary>
        private float[] FormatDacData(int nChar, int nStart)
        {
            float[] newData = new float[MAXDACPOINTS];

            int length = MAXDACPOINTS * nChar;
            string val;
            string str = m_data.Substring(nStart, length);

            int indexCnt = 0;
            for (int index = 0; index < length; index += nChar)
            {
                val = str.Substring(index, nChar);
                newData[indexCnt++] = PanConvert.Epoch4CharToUint32(val);
            }
            return newData;
        }
        /// <summary>
        /// Stores (gain + 1) × 32 for each table row; a gain of 0.5 gives 48, which the fits turn
        /// back into a factor of 1.5. Entries past the row count stay 0.
        /// </summary>
        internal void FormatGain()
        {
            m_fGainArray = new float[MAXDACPOINTS];
            for (int i = 0; i < ATvgTbl.Count; ++i)
            {
                float gain = (float)ATvgTbl.m_arGain[i];
                m_fGainArray[i] = (float)(((float)gain) + 1) * 32;
            }
        }

        #endregion

        #region Format X Position
        private float GetIfGateOffSetValue(cRtGates cGateInfo)
        {
            float fValue = 0;
            // If gate start is set to be IF with tracking ON 
            // then content of Dac data file which occupies coarse range times
            // should be moved by value representing up sound path to IF gate event.

            if (cGateInfo == null)
                return fValue;

            // The configured IF start is used only while the IF gate is on, and a positive
            // real-time sound path replaces it.
            if (cGateInfo.m_gateIfData.m_swStatus == SWITCH.ON )
            {
                fValue = cGateInfo.m_gateIfData.m_fStart_us;
                if (cGateInfo.m_gateIfRealTimeData.m_fGateSoundPath_us > 0f)
                    fValue = cGateInfo.m_gateIfRealTimeData.m_fGateSoundPath_us;
                // if gate1 track gate IF then ignore IF=x offset
                if(cGateInfo.m_gateIfData.m_eTrackType == GATE_TRACK_TYPE.GATE_TRACK_GATE1_GATEIFON)
                    fValue = 0;        
            }
            return fValue;
        }

        /// <summary>
        /// Maps each adjusted time to a sample index for TVG tables. It subtracts delay and zero,
        /// adds the IF gate offset, scales by points per millisecond of the 110% window and
        /// truncates toward zero. Example: 500 points over range 10 gives about 45.45 per ms, so
        /// 3.2 ms with delay 1 and no offset lands on sample 100. With no points the array stays
        /// all 0.
        /// </summary>
        private void SetTvgTablePoints(cRtGates cGateInfo)
        {
            m_iXPosition = new int[MAXDACPOINTS];
            if (m_iNumberPoints <= 0)
                return;
            float multiplier = Global.GetWaveFormNumPT() / (float)(m_fRange_ms * 1.1f);

            float temp;
            float fIfGateStart_ms = GetIfGateOffSetValue(cGateInfo);

            for (int Counter = 0; Counter < m_iNumberPoints; ++Counter)
            {
                temp = (float)(((m_fAdjustArTime[Counter] + fIfGateStart_ms) -
                    m_fDelay_ms) - m_fZero_ms);
                m_iXPosition[Counter] = (int)(((float)temp) * multiplier);
            }
        }

        /// <summary>
        /// Same mapping for every other type, scaled by m_iNumPt and without the gate offset.
        /// </summary>
        private void SetTvgAllPoints()
        {
            m_iXPosition = new int[MAXDACPOINTS];
            float multiplier = (float)(m_iNumPt / (m_fRange_ms * 1.1f));
            float temp;
            for (int Counter = 0; Counter < m_iNumberPoints; ++Counter)
            {
                temp =
                    (float)((m_fAdjustArTime[Counter]) -
                    (m_fDelay_ms + m_fZero_ms));
                m_iXPosition[Counter] = (int)((float)(temp) * multiplier);
            }
        }

        /// <summary>
        /// TVG tables get the gate offset and the global point count; every other type goes through
        /// SetTvgAllPoints.
        /// </summary>
        private void FormatEpoch600XPos( cRtGates cGateInfo )
        {
            DAC_TYPE eDacType = m_eDacType;

            switch (eDacType)
            {
                case DAC_TYPE.DAC_TVGTABLE:
                    {
                        SetTvgTablePoints(cGateInfo);
                    }
                    break;

                default: // All the DAC CURVES			
                    {
                        SetTvgAllPoints();
                    }
                    break;
            }
        }

        internal void FormatXPosition(cRtGates cGateInfo)
        {
            FormatEpoch600XPos( cGateInfo );
        }

        #region Format Y Position
        /// <summary>
        /// Formats the Y Position of the DAC points.
        /// </summary>
        private void FormatEpoch600LtcYPos()
        {
            // With TVG off, each point's depth is a percentage of full screen; 50 with scale 200
            // gives 100. With TVG on, a TVG table uses gate begin Y minus 1 for every point, 2080
            // keeps per-point depths, and other types repeat the first point's depth so their
            // curve is flat.
            m_fYPosition = new float[MAXDACPOINTS];
            for (int Counter = 0; Counter < m_iNumberPoints; ++Counter)
            {
                switch (m_swTvg)
                {
                    case SWITCH.OFF:
                        float converter = m_fAdjustDepth[Counter] / 100;
                        m_fYPosition[Counter] = m_fScreenScale * converter;
                        break;
                    case SWITCH.ON:
                        {
                            if (m_eDacType == DAC_TYPE.DAC_TVGTABLE)
                                m_fYPosition[Counter] = m_fGateBegY - 1;
                            else if (m_eDacType == DAC_TYPE.DAC_2080)
                                m_fYPosition[Counter] = m_fScreenScale * (m_fAdjustDepth[Counter] / 100);
                            else
                                m_fYPosition[Counter] = m_fScreenScale * (m_fAdjustDepth[0] / 100);

                        }
                        break;
                }
            }
        }

        internal void FormatYPosition()
        {
            FormatEpoch600LtcYPos();
        }
        #endregion

        internal void SetType()
        {
            m_strType = "";
            SetEpoch600Type();
        }

        /// <summary>
        /// Reads POINTS when present and leaves 0 otherwise; Convert.ToInt32 throws on text that is
        /// not an integer.
        /// </summary>
        internal void SetNumberOfPoints()
        {
            m_iNumberPoints = 0;
            if (m_htParameters != null &&
                m_htParameters.Contains("POINTS"))
            {
                m_iNumberPoints = Convert.ToInt32(m_htParameters[("POINTS")].ToString());
            }
        }

        /// <summary>
        /// All eight starts share one value: 0 when connect-to-zero is on, otherwise the first X
        /// clamped to at least 0. With no X positions the starts stay 0.
        /// </summary>
        private void SetEpochLtcEpoch600StartPoints()
        {
            m_nAdtStart = new float[8];
            if (m_iXPosition == null)
                return;

            for (int Counter = 0; Counter < m_nAdtStart.Length; ++Counter)
            {
                if (m_swCurveConnectToZero == SWITCH.OFF)
                    m_nAdtStart[Counter] = (m_iXPosition[0] < 0) ? 0 : m_iXPosition[0];
                else
                    m_nAdtStart[Counter] = 0;
            }
        }
        internal void SetStartPoints()
        {
            SetEpochLtcEpoch600StartPoints();
        }

        /// <summary>
        /// All eight ends share one value, the last point's X. TVG tables use it as it is.
        /// </summary>
        private void SetEpochLtcEpoch600EndPoints()
        {
            m_nAdtEnd = new float[8];
            if (m_iXPosition == null)
                return;

            DAC_TYPE eDacType = m_eDacType;

            switch (eDacType)
            {
                case DAC_TYPE.DAC_TVGTABLE:
                    {
                        int iLastPt = 0;
                        if (m_iNumberPoints > 0)
                            iLastPt = m_iNumberPoints - 1;
                        for (int Counter = 0; Counter < m_nAdtEnd.Length; ++Counter)
                            m_nAdtEnd[Counter] = m_iXPosition[iLastPt];
                    }
                    break;

                default:
                    {
                        int iLastPt = 0;
                        if (m_iNumberPoints > 0)
                            iLastPt = m_iNumberPoints - 1;
                        for (int Counter = 0; Counter < m_nAdtEnd.Length; ++Counter)
                        {
                            // The end is clamped to the last index of curve 0. This needs curve 0
                            // already fitted, so it must run after CurveFit; with no points the
                            // first X position stands for the last.
                            if (m_iXPosition[iLastPt] >= m_fCurveData[0].Length)
                                m_nAdtEnd[Counter] = m_fCurveData[0].Length - 1;
                            else
                                m_nAdtEnd[Counter] = m_iXPosition[iLastPt];
                        }
                    }
                    break;
            }
        }


        internal void SetEndPoints()
        {
            SetEpochLtcEpoch600EndPoints();
        }

        #endregion

        #endregion
         /// <summary>
         /// Picks the selected curve index. With ADT_TYPE, JIS reads ADT_JIS (staying -1 when it is
         /// absent) and any other type gives 0. With TYPE, JIS reads a two-character field at
         /// offset 160 of m_data, clamped to at least 0, and any other type gives 0. With neither
         /// key the index is -1.
         /// </summary>
         private void SetEpoch4SelectedIndex()
        {
            int Index = -1;

            if (m_htParameters.Contains("ADT_TYPE"))
            {
                if (m_htParameters["ADT_TYPE"].ToString().Trim() == "JIS")
                {
                    if (m_htParameters.Contains("ADT_JIS"))
                        Index = PanConvert.ToInt32(m_htParameters["ADT_JIS"].ToString().Trim());
                }
                else
                    Index = 0;
            }
            else if (m_htParameters.Contains("TYPE"))
            {
                if (m_htParameters["TYPE"].ToString().Trim() == "JIS")
                {
                    Index = (int)PanConvert.Epoch4CharToUint32(m_data.Substring(160, 2));
                    if (Index < 0)
                        Index = 0;
                }
                else
                    Index = 0;

            }
            else
            {
                Index = -1;
            }
            m_iThickDacCurveIndex = Index;
        }


        /// <summary>
        /// Only 2080 gets a type string, and every other type keeps the empty one from SetType.
        /// SetNumberCurves tests this string for the prefixes ADT, ASME and JIS, so it leaves
        /// m_nCurves unchanged for either value written here.
        /// </summary>
        private void SetEpoch600Type()
        {
            if (m_eDacType == DAC_TYPE.DAC_2080)
                m_strType = "DAC2080";
        }

        /// <summary>
        /// Maps a type name onto the enum and sets the curve count for ASME and 2080. It then
        /// rebuilds the dB offset table, which sets the count again for the resulting type.
        /// </summary>
        public void SetDbIndexValues()
        {
            string type = m_eDacType.ToString();
            switch (type.Trim())
            {
                case "ASME":
                    m_eDacType = DAC_TYPE.DAC_ASME;
                    m_nCurves = 1;
                    break;
                case "ASME-3":
                case "ASME3":
                    m_eDacType = DAC_TYPE.DAC_ASME3;
                    break;
                case "JIS":
                    m_eDacType = DAC_TYPE.DAC_JIS;
                    break;
                case "TVBTABLE":
                    m_eDacType = DAC_TYPE.DAC_TVGTABLE;
                    break;
                case "DAC2080":
                    m_eDacType = DAC_TYPE.DAC_2080;
                    m_nCurves = 5;
                    break;
            }
            FormatCurveDbHashTable();

        }

        /// <summary>
        /// A new table on each call keeps Hashtable.Add from throwing on keys already present. ASME
        /// and TVG tables get one curve with no offsets, 2080 gets five curves with none, and ASME3
        /// gets slots 1 and 2 at -6 and -14 dB from slot 0.
        /// </summary>
        internal void FormatCurveDbHashTable()
        {
            m_htDbIndexValues = new Hashtable();
            DAC_TYPE eDacType = m_eDacType;

            switch (eDacType)
            {
                case DAC_TYPE.DAC_ASME:
                    {
                        m_nCurves = 1;
                    }
                    break;
                case DAC_TYPE.DAC_ASME3:
                    {
                        m_nCurves = 3;
                        m_htDbIndexValues.Add(1, (float)-6.0);
                        m_htDbIndexValues.Add(2, (float)-14.0);
                    }
                    break;
                case DAC_TYPE.DAC_JIS:
                    {
                        // JIS keeps its reference in slot 2, with slots 0 and 1 at -12 and -6 dB
                        // and slots 3 to 7 rising in 6 dB steps from +6 to +30. Example: a
                        // reference sample of 40 becomes about 81.8 in slot 3 after the +2 offset.
                        m_nCurves = 7;
                        m_htDbIndexValues.Add(1, (float)-6.0);
                        m_htDbIndexValues.Add(0, (float)-12.0);
                        m_htDbIndexValues.Add(3, (float)6.0);
                        m_htDbIndexValues.Add(4, (float)12.0);
                        m_htDbIndexValues.Add(5, (float)18.0);
                        m_htDbIndexValues.Add(6, (float)24.0);
                        m_htDbIndexValues.Add(7, (float)30.0);
                    }
                    break;
                case DAC_TYPE.DAC_CUSTOM:
                case DAC_TYPE.DAC_CNDAC:
                    {
                        // CNDAC has four curves, and custom has one per custom offset plus the
                        // reference. Slot 0 is listed at 0 dB, so CurveFit skips it as the
                        // reference, and all six custom offsets are added whatever the count.
                        if (m_eDacType == DAC_TYPE.DAC_CNDAC)
                            m_nCurves = 4;
                        else
                            m_nCurves = m_iCustomCurveCount + 1;

                        m_htDbIndexValues.Add(0, (float)0.0);
                        for (int Counter = 0; Counter < 6; ++Counter)
                        {
                            int hashIndex = Counter + 1;
                            m_htDbIndexValues.Add(hashIndex, m_fCustomCurveDb[Counter]);
                        }
                    }
                    break;
                case DAC_TYPE.DAC_TVGTABLE:
                    {
                        m_nCurves = 1;
                    }
                    break;
                case DAC_TYPE.DAC_2080:
                    {
                        m_nCurves = 5;
                    }
                    break;
            }
        }


        /// <summary>
        /// Restores the gain, custom offset and TVG settings to their defaults and clears the point
        /// table; the curve arrays, positions and dB offset table are left as they are.
        /// </summary>
        public void Reset()
        {
            m_swRefDbCorrect = SWITCH.OFF;
            m_fCurveGain = 0;
            m_fCurveGainStep = (float)0.1;
            m_iCustomCurveCount = 0;
            m_fCustomCurveDb[0] = 0.0f;
            m_fCustomCurveDb[1] = 0.0f;
            m_fCustomCurveDb[2] = 0.0f;
            m_fCustomCurveDb[3] = 0.0f;
            m_fCustomCurveDb[4] = 0.0f;
            m_fCustomCurveDb[5] = 0.0f;
            m_iNoOfDactvgPoints = 0;
            m_swTvg = SWITCH.OFF;
            m_iTvgLength = 0;
            m_fFirstPointGain = 0;
            m_fMeasCurveMultiplier = 1;
            m_fAlarmCurveMultiplier = 1;
            m_iThickDacCurveIndex = 1;
            ATvgTbl.Reset();
        }

        /// <summary>
        /// Forwards the point arrays to the table; nothing is recomputed until FormatDac runs.
        /// </summary>
        public void AddPointData(float[] arfTof, float[] arfAmplitude, float[] arfGain, int nPoints)
        {
            ATvgTbl.AddPointData(arfTof, arfAmplitude, arfGain, nPoints);
        }

        #region Get Setup Table
        /// <summary>
        /// Picks the ADT layout when m_strDacType contains "ADT". Any exception, including one from
        /// a null type string, returns null, so callers must handle a null table.
        /// </summary>
        internal DataTable GetSetupTable()
        {
            DataTable table = null;

            try
            {
                if (m_strDacType.IndexOf("ADT") > -1)
                    table = GetADTSetupTable();
                else
                    table = GetEpochLtcEpoch600SetupTable();
            }
            catch { }
            return table;
        }

        /// <summary>
        /// Lists only the GAIN, PTS and TYPE parameters, with every "ADT_" removed from the key;
        /// row order follows Hashtable enumeration, which is unspecified.
        /// </summary>
        private System.Data.DataTable GetADTSetupTable()
        {
            DataTable table = null;
            table = DatabaseUtility.CreatDataTable("Dac",
                new string[] { 
				"Parameter",
				"Value"});
            IDictionaryEnumerator enumerator = m_htParameters.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string key = enumerator.Key.ToString().Trim().Replace("ADT_", "");
                if (key == "GAIN" || key == "PTS" || key == "TYPE")
                {
                    DataRow Row = table.NewRow();
                    Row[0] = key;
                    Row[1] = enumerator.Value.ToString().Trim();
                    table.Rows.Add(Row);
                }
            }

            return table;
        }

        /// <summary>
        /// The first row repeats the column captions as data. Each table row then gives its index,
        /// time and depth with three decimals, so 1.23456 becomes "1.235".
        /// </summary>
        private System.Data.DataTable GetEpochLtcEpoch600SetupTable()
        {
            DataTable table = null;
            table = DatabaseUtility.CreatDataTable("Dac",
                new string[] { 
				"Index",
				"Time",
				"Amplitude"});


            DataRow Row = table.NewRow();

            Row["Index"] = "Index";
            Row["Time"] = "Time";
            Row["Amplitude"] = "Amplitude";
            table.Rows.Add(Row);
            int index;

            for (index = 0; index < ATvgTbl.Count; ++index)
            {
                Row = table.NewRow();
                Row["Index"] = index;
                Row["Time"] = string.Format("{0:0.000}", (float)ATvgTbl.m_arTime[index]);
                Row["Amplitude"] = string.Format("{0:0.000}", (float)ATvgTbl.m_arDepth[index]);
                table.Rows.Add(Row);
            }

            return table;
        }
        #endregion

        #region Get Type Table
        internal DataTable GetTypeTable()
        {
            return GetEpochLtcEpoch600TypeTable();
        }

        /// <summary>
        /// Builds two rows. For every type but 2080, the first row gives the gain, such as "DAC
        /// Gain: 2.0 dB", and the gain step; the second gives the view and the selected curve
        /// index.
        /// </summary>
        private DataTable GetEpochLtcEpoch600TypeTable()
        {
            DataTable table = null;

            table = DatabaseUtility.CreatDataTable("DacType",
                new string[] { 
				"",
				""});

            DataRow Row = table.NewRow();

            DAC_TYPE eDacType = m_eDacType;
            if (eDacType != DAC_TYPE.DAC_2080)
            {
                switch (eDacType)
                {
                    case DAC_TYPE.DAC_TVGTABLE:
                        {
                            Row[0] = "TVG Gain: " + m_fCurveGain.ToString("0.0 dB");
                        }
                        break;
                    default: // All the DAC CURVES			
                        {
                            Row[0] = "DAC Gain: " + m_fCurveGain.ToString("0.0 dB");
                        }
                        break;
                }

                Row[1] = "Gain Step: " + m_fCurveGainStep.ToString("0.0 dB");
                table.Rows.Add(Row);
            }

            Row = table.NewRow();
            if (eDacType == DAC_TYPE.DAC_2080)
                Row[0] = "View: 20-80 DAC";
            else
                Row[0] = "View: " + m_strDacType;
            Row[1] = "Selected Curve: " + m_iThickDacCurveIndex.ToString();
            table.Rows.Add(Row);


            return table;
        }
        #endregion

        #region Set Number Curves
        /// <summary>
        /// Sets the curve count from the type string. ADT multiplies ADT_SSPTS by ADT_CURVE, ASME
        /// gives 6 when m_strDacType is exactly "ASME" and 3 otherwise, and JIS gives 8. Any other
        /// string leaves the count as it was.
        /// </summary>
        internal void SetNumberCurves()
        {
            if (m_strType.StartsWith("ADT"))
            {
                int nShears = Convert.ToInt32(m_htParameters["ADT_SSPTS"].ToString().Trim());
                m_nCurves = nShears * Convert.ToInt32(m_htParameters["ADT_CURVE"].ToString().Trim());
            }
            else if (m_strType.StartsWith("ASME"))
            {
                if (m_strDacType == "ASME")
                    m_nCurves = 6;
                else
                    m_nCurves = 3;
            }
            else if (m_strType.StartsWith("JIS"))
            {
                m_nCurves = 8;
            }
        }
        #endregion

        #region Format Epoch LTC DAC
        /// <summary>
        /// Order matters: gains come before the fit that reads them, clipping before X and Y, X and
        /// Y before the fit, and the fit before SetEndPoints, which clamps against curve 0. With
        /// TVG off, an empty table skips the whole run and leaves the previous curves in place.
        /// With TVG on, every step runs even without rows except FormatGain, since the TVG fit does
        /// not read gains.
        /// </summary>
        private void FormatEpochLtcEpoch600Dac(cRtGates cGateInfo)
        {

            switch (m_swTvg)
            {
                case SWITCH.OFF:
                    {
                        m_iNumberPoints = ATvgTbl.m_arGain.Count;
                        if (m_iNumberPoints > 0)
                        {
                            FormatGain();
                            CheckAndAdjustArTime();
                            FormatXPosition(cGateInfo);
                            FormatYPosition();
                            CurveFit();
                            SetStartPoints();
                            SetEndPoints();
                            SetType();
                        }
                    }
                    break;
                case SWITCH.ON:
                    {
                        m_iNumberPoints = ATvgTbl.m_arGain.Count;
                        if (m_iNumberPoints > 0)
                        {
                            FormatGain();
                        }
                        CheckAndAdjustArTime();
                        FormatXPosition(cGateInfo);
                        FormatYPosition();
                        CurveFit();
                        SetStartPoints();
                        SetEndPoints();
                        SetType();
                    }
                    break;
            }

        }
        /// <summary>
        /// Entry point. cGateInfo may be null, in which case no IF gate offset is added to TVG
        /// table times.
        /// </summary>
        internal void FormatDac(cRtGates cGateInfo)
        {
            FormatEpochLtcEpoch600Dac( cGateInfo );
        }
        #endregion
    }
   #endregion
}
