/*
 * Three plain data classes that carry measurement option values. cOptData is the main record:
 * DAC/TVG curve settings, DGS parameters, API 5UE and AWS values, TVG mode and switches, then
 * blocks of reserved fields. It refers to a cDGS_CALCULATIONS, a cApi5ueData, a cBScanResults and
 * several arrays. None of these is created here, so each stays null until a caller assigns it.
 * None of the classes has methods.
 */
using System;
using System.Linq;

namespace GageViewMovie
{
    /// <summary>
    /// Sixteen floats: X and Y for AMax, T1 and T2 in a reference set and a measured set, then K,
    /// DI and two reserved values.
    /// </summary>
    public class cApi5ueData
    {
        //This structure is used to keep passing info to the FPGA.
        //Send all values in [in] and [db]

        public float m_fApiAMaxX_ref;
        public float m_fApiAMaxY_ref;
        public float m_fApiT1X_ref;
        public float m_fApiT1Y_ref;
        public float m_fApiT2X_ref;
        public float m_fApiT2Y_ref;
        public float m_fApiAMaxX_msr;
        public float m_fApiAMaxY_msr;
        public float m_fApiT1X_msr;
        public float m_fApiT1Y_msr;
        public float m_fApiT2X_msr;
        public float m_fApiT2Y_msr;
        public float m_fApiK;
        public float m_fApiDI;
        public float m_fFutureAvailable2;
        public float m_fFutureAvailable1;
    }

    /// <summary>
    /// Thickness and alarm limits, reading spacing, a group of int count and index fields,
    /// direction and color flags, and reserved slots.
    /// </summary>
    public class cBScanResults
    {
        public int m_iEncoderPulses;
        public float m_fMaxBScanThick;
        public float m_fLowAlarmThick;
        public float m_fHighAlarmThick;
        public float m_fTakeReadingEvery;

        //This value is sent from the FPGA and only used is the FPGA Calculator
        public float m_fStartCoordinate;

        /// <summary>
        /// The count and index fields are plain ints with no range checks; nothing here keeps an
        /// index within m_i32ReadingCount.
        /// </summary>
        public int m_i32ReadingCount;
        public int m_i32CurrentIndex;
        public int m_i32MinMaxIndex;
        public int m_i32AScanIndex;
        public int m_i32ReviewIndex;
        public int m_i32DisplayIndex;
        public int m_i32StartOffset;
        public int m_i32FutureAvailable2;
        public int m_i32FutureAvailable1;
        public bool m_bSaveMin;
        public bool m_boolLeftToRight;
        public bool m_boolColor;
        public bool m_boolFutureAvailable3;
        public bool m_boolFutureAvailable2;
        public bool m_boolFutureAvailable1;
        public float m_fFutureAvailable3;
        public float m_fFutureAvailable2;
        public float m_fFutureAvailable1;
    }

    public class cOptData
    {
        public DAC_TYPE m_bd_eDacType;
        public DACTVG_STATE m_bd_eDactvgState;
        public int m_bd_iNoOfDactvgPoints;
        public float m_bd_fFirstPointGain;
        public SWITCH m_bd_swTvg;
        public SWITCH m_bd_swRefDbCorrect;
        public int m_bd_iThickDacCurveIndex;
        public DB_CURVE_TYPE m_bd_eCurveType;
        public short m_bd_iCustomCurveCount;
        public int m_bd_iTvgLength;
        public float m_bd_fCurveGainStep;
        public float m_bd_fCurveGain;
        public float m_bd_fMeasCurveMultiplier;
        public float m_bd_fAlarmCurveMultiplier;
        /// <summary>
        /// Holds a single int, as does m_bd_piWarningCurveData; m_bd_pfCurveData holds a single
        /// float.
        /// </summary>
        public int m_bd_piCurveData;
        public float m_bd_pfCurveData;
        public int m_bd_iCurveStart;
        public int m_bd_iCurveEnd;
        public SWITCH m_bd_swDgsMode;
        public DGS_STATE m_bd_eDgsState;
        public PROBE_NAME m_bd_eProbeName;
        public float m_bd_fReflectDia_in;
        public float m_bd_fDeltaVK;
        public float m_bd_fDeltaVT;
        public float m_bd_fRegLevel_in;
        public float m_bd_fWarnLevel;
        public float m_bd_fAcvSpecimen_db_in;
        public float m_bd_fAcvCalBlock_db_in;
        public PROBE_TYPE m_bd_eProbeType;
        public REFLECTOR_TYPE m_bd_eReflectorType;
        public int m_bd_piWarningCurveData;
        /// <summary>
        /// A reference with no initializer, so it is null until assigned; reading its fields before
        /// that throws NullReferenceException.
        /// </summary>
        public cDGS_CALCULATIONS m_bd_stDgsCalculations;

        //API 5UE

        public API5UE_STATE m_bd_eApi5ueState;
        /// <summary>
        /// Stored as an int, so the reference level is a whole percent; the four AWS values below
        /// are floats.
        /// </summary>
        public int m_bd_iAws_RefLevelPercent;
        public float m_bd_fAws_A;
        public float m_bd_fAws_B;
        public float m_bd_fAws_C;
        public float m_bd_fAws_D;
        public float m_bd_fApi5ueRefDepth_in;

        //data logger
        public TVG_MODE m_bd_eTvgMode;
        public SWITCH m_bd_swBEA;

        //Multi DAC
        public SWITCH m_bd_swCndacZerodBLine;

        // Make sure to add items at end and move Future items up (and remember that these items are generally saved in a struct)
        public float m_bd_fFutureAvailable25;
        public float m_bd_fFutureAvailable24;
        public float m_bd_fFutureAvailable23;
        public float m_bd_fFutureAvailable22;
        public float m_bd_fFutureAvailable21;
        public float m_bd_fFutureAvailable20;
        public float m_bd_fFutureAvailable19;
        public float m_bd_fFutureAvailable18;
        public float m_bd_fFutureAvailable17;
        public float m_bd_fFutureAvailable16;
        public float m_bd_fFutureAvailable15;
        public float m_bd_fFutureAvailable14;
        public float m_bd_fFutureAvailable13;
        public float m_bd_fFutureAvailable12;
        public float m_bd_fFutureAvailable11;
        public float m_bd_fFutureAvailable10;
        public float m_bd_fFutureAvailable9;
        public float m_bd_fFutureAvailable8;
        public float m_bd_fFutureAvailable7;
        public float m_bd_fFutureAvailable6;
        public float m_bd_fFutureAvailable5;
        public float m_bd_fFutureAvailable4;
        public float m_bd_fFutureAvailable3;
        public float m_bd_fFutureAvailable2;
        public float m_bd_fFutureAvailable1;

        /// <summary>
        /// The reserved int and bool blocks are numbered downward, in the same pattern as the float
        /// block above.
        /// </summary>
        public int m_bd_i32FutureAvailable10;
        public int m_bd_i32FutureAvailable9;
        public int m_bd_i32FutureAvailable8;
        public int m_bd_i32FutureAvailable7;
        public int m_bd_i32FutureAvailable6;
        public int m_bd_i32FutureAvailable5;
        public int m_bd_i32FutureAvailable4;
        public int m_bd_i32FutureAvailable3;
        public int m_bd_i32FutureAvailable2;
        public int m_bd_i32FutureAvailable1;

        public bool m_bd_bFutureAvailable10;
        public bool m_bd_bFutureAvailable9;
        public bool m_bd_bFutureAvailable8;
        public bool m_bd_bFutureAvailable7;
        public bool m_bd_bFutureAvailable6;
        public bool m_bd_bFutureAvailable5;
        public bool m_bd_bFutureAvailable4;
        public bool m_bd_bFutureAvailable3;
        public bool m_bd_bFutureAvailable2;
        public bool m_bd_bFutureAvailable1;

        /// <summary>
        /// Both nested records are null until assigned; copying a cOptData field by field copies
        /// these references, not the records.
        /// </summary>
        public cApi5ueData m_bd_stApi5ueData;
        public cBScanResults m_bd_stBScanResults;

        /// <summary>
        /// No array length is fixed here; each array is null until a caller allocates it.
        /// </summary>
        public float[] m_bd_fDacAmp_pct;
        /// <summary>
        /// The template name is kept as an array of Int16 values, not as a string.
        /// </summary>
        public Int16[] m_bd_szActiveTemplateName;
        public EDacViewType m_bd_eDacViewType;
        public SWITCH m_bd_swDac2080;
        public SWITCH m_bd_swGainCurve;
        public int m_bd_iFutureAvailable10;
        public int m_bd_iFutureAvailable9;
        public int m_bd_iFutureAvailable8;
        public int m_bd_iFutureAvailable7;
        public int m_bd_iFutureAvailable6;
        public int m_bd_iFutureAvailable5;
        public int m_bd_iFutureAvailable4;
        public int m_bd_iFutureAvailable3;
        public int m_bd_iFutureAvailable2;
        public int m_bd_iFutureAvailable1;

        /// <summary>
        /// Custom curve dB values and the TVG time and gain arrays, also null until assigned;
        /// nothing here ties their lengths to m_bd_iTvgLength or m_bd_iCustomCurveCount.
        /// </summary>
        public float[] m_bd_fCustomCurveDb;
        public float[] m_bd_fTvgTime;
        public float[] m_bd_fTvgGain;
    }
}
