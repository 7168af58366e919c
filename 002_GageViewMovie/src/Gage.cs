/*
 * Declares the shared vocabulary of the viewer and runs no logic itself. It holds enums for
 * instrument states, DAC and DGS curve kinds, reading types and probe settings, plus plain structs
 * that carry DAC and DGS curve parameters. A static class adds screen coordinates, length limits
 * and sentinel values. Several enums end with an END_ member equal to the count of the members
 * before it, which gives a loop bound or array size. Layout constants come in two parallel sets,
 * unprefixed and LT6_, each describing its own screen geometry, so code drawing one layout must
 * take all its values from the same set.
 */
namespace GageViewMovie
{
    /// <summary>
    /// Members take implicit values from 0, so Api5ueStateRefAMax is 0 and Api5ueT2 is 9; inserting
    /// a member in the middle renumbers every later one.
    /// </summary>
    public enum API5UE_STATE
    {
        Api5ueStateRefAMax,
        Api5ueRefT1,
        Api5ueRefT2,
        Api5ueInspect,
        Api5ueInspectRefT1,
        Api5ueInspectRefAMax,
        Api5ueReCal,
        Api5ueAMax,
        Api5ueT1,
        Api5ueT2,
        /// <summary>
        /// Equals 10, the number of real states before it, so it works as a count rather than a
        /// state.
        /// </summary>
        END_API5UE_STATES
    }

    /// <summary>
    /// The explicit numbers, not the declaration order, define each member; the values cover 0 to 6
    /// with no gaps, which fits inside MAX_AVG_CONST_COLUMNS = 7.
    /// </summary>
    internal enum AVGConstants
    {
        AVG_AE = 5,
        AVG_AS = 1,
        AVG_G3 = 0,
        AVG_HA = 3,
        AVG_HB = 4,
        AVG_VE = 6,
        AVG_VS = 2
    }

    /// <summary>
    /// Every member is a compile-time const, so its value is copied into any assembly that uses it
    /// when that assembly is compiled; changing a value here needs those assemblies rebuilt too.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// The unprefixed icon positions are spaced 23 apart: ALARM1 198, ALARM2 221, ALARMIf 244,
        /// and likewise OPTION 267, CSC 290, PEAK 313, ZOOM 336, ECHO_TO_ECHO 359.
        /// </summary>
        public const int ALARM1_POS = 198;
        public const int ALARM2_POS = 221;
        public const int ALARMIf_POS = 244;
        public const float API5UE_INIT_VALUE = 0f;
        public const int CSC_POS = 290;
        public const float DEFAULT_MAX_CURVE_VALUE = 180f;
        public const int Dac_BEG_Y = 53;
        public const int ECHO_TO_ECHO_POS = 359;
        public const int FILENAME_HEIGHT = 25;
        public const int FILENAME_ICON_WIDTH = 18;
        public const int FILENAME_LABEL_WIDTH = 75;
        public const int FILENAME_WIDTH = 257;
        public const int FILENAME_XPOS = 9;
        public const int FILENAME_YPOS = 0;
        public const float fEffectiveRegistrationLowerLimit = 0.05f;
        /// <summary>
        /// Multiplying by these replaces a division; 0.009090909 is 1/110 rounded to float, so x *
        /// f_1_div_110 matches x / 110 only to float precision, for example 55 gives about 0.5.
        /// </summary>
        public const float f_1_div_100 = 0.01f;
        public const float f_1_div_110 = 0.009090909f;
        /// <summary>
        /// Mode positions step by 30 (62, 92, 122), then the leg positions step by 23 (152, 175).
        /// </summary>
        public const int G1_MODE_POS = 62;
        public const int G2_MODE_POS = 92;
        public const int GATE_BEG_X = 23;
        public const int GATE_BEG_Y = 55;
        public const int GATE_END_X = 488;
        public const int GATE_END_Y = 361;
        public const int GIF_MODE_POS = 122;
        public const int GRID_HEIGHT = 310;
        /// <summary>
        /// 155 is half of GRID_HEIGHT 310, just as LT6_GRID_RF_HEIGHT 130 is half of
        /// LT6_GRID_HEIGHT 260; change each half-height together with its full height.
        /// </summary>
        public const int GRID_RF_HEIGHT = 155;
        /// <summary>
        /// 465 equals GATE_END_X 488 minus GATE_BEG_X 23, which is also the WAVEFORM_END_X minus
        /// WAVEFORM_BEG_X span.
        /// </summary>
        public const int GRID_WIDTH = 465;
        /// <summary>
        /// 600 is 60 seconds times HUNDREDMILLISECS_IN_A_SEC (10 per second).
        /// </summary>
        public const int HUNDREDMILLISECS_IN_A_MINUTE = 600;
        public const int HUNDREDMILLISECS_IN_A_SEC = 10;
        public const int INVALID_GRID_LEG = -1;
        public const int K_CACULATIONS = 0;
        public const int L_CACULATIONS = 1;
        public const int LEG1_POS = 152;
        public const int LEG2_POS = 175;
        /// <summary>
        /// Holds the same -9994 as READING_BANK_VALUE; -9994 is exactly representable as a float,
        /// so an equality test against a value assigned from this constant is exact.
        /// </summary>
        public const float LT6_READING_BANK_VALUE = -9994f;
        /// <summary>
        /// The LT6 icon x positions step by 28 (LEG1 38, LEG2 66, ALARM1 94, ALARM2 122, then
        /// OPTION 178 through ECHO_TO_ECHO 290), and every one of them sits at y 1.
        /// </summary>
        public const int LT6_ALARM1_XPOS = 94;
        public const int LT6_ALARM1_YPOS = 1;
        public const int LT6_ALARM2_XPOS = 122;
        public const int LT6_ALARM2_YPOS = 1;
        public const int LT6_ALARMIf_YPOS = 1;
        public const int LT6_CSC_XPOS = 206;
        public const int LT6_CSC_YPOS = 1;
        public const int LT6_Dac_BEG_Y = 53;
        public const int LT6_ECHO_TO_ECHO_XPOS = 290;
        public const int LT6_ECHO_TO_ECHO_YPOS = 1;
        public const int LT6_FILENAME_HEIGHT = 25;
        public const int LT6_FILENAME_ICON_WIDTH = 18;
        public const int LT6_FILENAME_LABEL_WIDTH = 75;
        public const int LT6_FILENAME_WIDTH = 360;
        public const int LT6_FILENAME_XPOS = 12;
        public const int LT6_FILENAME_YPOS = 26;
        public const int LT6_G1_MODE_YPOS = 1;
        public const int LT6_G2_MODE_YPOS = 1;
        public const int LT6_GATE_BEG_X = 23;
        public const int LT6_GATE_BEG_Y = 55;
        public const int LT6_GATE_END_X = 516;
        public const int LT6_GATE_END_Y = 315;
        public const int LT6_GATE_MODE_HEIGHT = 80;
        public const int LT6_GIF_MODE_YPOS = 1;
        public const int LT6_GRID_HEIGHT = 260;
        public const int LT6_GRID_HEIGHT_FULL = 410;
        public const int LT6_GRID_RF_HEIGHT = 130;
        public const int LT6_GRID_WIDTH = 443;
        public const int LT6_ICON_HEIGHT = 19;
        public const int LT6_ICON_START_XPOS = 10;
        public const int LT6_ICON_WIDTH = 19;
        public const int LT6_ICON_XSPACE = 5;
        public const int LT6_ICON_YPOS = 1;
        public const int LT6_ID_HEIGHT = 25;
        public const int LT6_ID_LABEL_WIDTH = 32;
        public const int LT6_ID_WIDTH = 175;
        public const int LT6_ID_XPOS = 390;
        public const int LT6_ID_YPOS = 26;
        public const int LT6_LEG1_XPOS = 38;
        public const int LT6_LEG1_YPOS = 1;
        public const int LT6_LEG2_XPOS = 66;
        public const int LT6_LEG2_YPOS = 1;
        public const int LT6_OPTION_XPOS = 178;
        public const int LT6_OPTION_YPOS = 1;
        public const int LT6_PEAK_XPOS = 234;
        public const int LT6_PEAK_YPOS = 1;
        public const int LT6_READING_GAIN_HEIGHT = 46;
        public const int LT6_READING_GAIN_WIDTH = 106;
        public const int LT6_READING_ICON_HEIGHT = 23;
        public const int LT6_READING_ICON_WIDTH = 23;
        public const int LT6_READING_MEAS_HEIGHT = 42;
        public const int LT6_READING_MEAS_WIDTH = 87;
        public const int LT6_READING_MEAS_X_POS = 10;
        public const int LT6_READING_MEAS_Y_POS = 55;
        public const int LT6_READING_SPACE = 1;
        public const int LT6_READING1_TYPE_HEIGHT = 23;
        public const int LT6_READING1_TYPE_WIDTH = 100;
        public const int LT6_READING2_TYPE_HEIGHT = 48;
        public const int LT6_READING2_TYPE_WIDTH = 165;
        public const int LT6_READING_X_OFF = 126;
        public const int LT6_READING_Y1_OFF = 54;
        public const int LT6_READING_Y2_OFF = 78;
        public const int LT6_RULER_HEIGHT = 21;
        public const int LT6_RULER_LEFT_YPOS = 110;
        public const int LT6_RULER_WIDTH = 25;
        public const int LT6_RULER_XDISPLAY_BEG = 12;
        public const int LT6_RULER_XPOS = 100;
        public const int LT6_SCREEN_HEIGHT = 390;
        public const int LT6_TIMEFRAME_OFFSET = 370;
        public const int LT6_UNIT_HEIGHT = 40;
        public const int LT6_WAVEFORM_BEG_X = 23;
        public const int LT6_WAVEFORM_BEG_Y = 110;
        public const int LT6_WAVEFORM_END_X = 516;
        public const int LT6_WAVEFORM_END_Y = 315;
        public const int LT6_WAVEFORM_XPOS = 100;
        public const int LT6_WAVEFORM_YPOS = 56;
        public const float LT6_YSCALE = 0.79f;
        public const int LT6_ZOOM_XPOS = 262;
        public const int LT6_ZOOM_YPOS = 1;
        public const int MAX_AVG_CONST_COLUMNS = 7;
        public const int MAX_AVG_CONST_ROWS = 14;
        public const int MAX_CUSTOM_CURVE_SIZE = 6;
        public const int MAX_DATE_LEN = 10;
        public const int MAX_DESCRIPTION_LEN = 32;
        public const int MAX_DUAL_COEFFS = 7;
        public const int MAX_FBH_REGISTRATION_CURVES = 6;
        public const int MAX_GAGEMODEL_NAME_LEN = 15;
        public const int MAX_ID_LEN = 20;
        public const int MAX_INSPECTOR_ID_LEN = 32;
        public const int MAX_LOCATION_NOTE_LEN = 32;
        public const int MAX_NUM_VIDEO_FLAGS = 200;
        public const int MAX_SURVEY_NAME_LEN = 32;
        public const int MAX_TIME_LEN = 8;
        public const int MAX_WAVEFORM_LEN = 640;
        /// <summary>
        /// Equals int.MaxValue; adding to it overflows, wrapping to a negative number in an
        /// unchecked context or throwing in a checked one.
        /// </summary>
        public const int MaxValue = 2147483647;
        public const int MIN_BSCAN_MODE = 0;
        public const int MIN_DISPLAY_COLOR = 0;
        public const int MIN_FILTER_GROUP = 0;
        public const int MIN_GRID_SIZE = 0;
        public const int MIN_READING_SEL_MODE = 0;
        public const int MIN_READING_TYPE = 0;
        public const int MIN_SCAN_DIRECTION = 0;
        public const int MOVIE_DURATION = 1;
        public const int OPTION_POS = 267;
        public const int PEAK_POS = 313;
        public const int RANGE_PIXEL_INT = 250;
        public const float READING_BANK_VALUE = -9994f;
        public const int READING_ICON_HEIGHT = 22;
        public const int READING_ICON_WIDTH = 23;
        public const int READING_MEAS_HEIGHT = 40;
        public const int READING_MEAS_ICON_X_POS = 489;
        public const int READING_MEAS_ICON_Y_POS = 5;
        public const int READING_MEAS_WIDTH = 87;
        public const int READING_MEAS_X_POS = 514;
        public const int READING_MEAS_Y_POS = 0;
        public const int READING_SPACE = 1;
        public const int READING_X_OFF = 8;
        public const int READING_Y_OFF = 24;
        public const int READING1_TYPE_HEIGHT = 23;
        public const int READING1_TYPE_WIDTH = 105;
        public const int READING2_ICON_HEIGHT = 15;
        public const int READING2_TYPE_HEIGHT = 48;
        public const int READING2_TYPE_WIDTH = 197;
        public const int RULER_HEIGHT = 21;
        public const int RULER_LEFT_YPOS = 110;
        public const int RULER_WIDTH = 25;
        public const int RULER_XDISPLAY_BEG = 12;
        public const int RULER_XPOS = 0;
        public const int SCREEN_HEIGHT = 382;
        /// <summary>
        /// An int sentinel, distinct from the float READING_BANK_VALUE of -9994; the two are
        /// different values, so a test for one does not catch the other.
        /// </summary>
        public const int SET_BLANK_VALUE = -989898;
        public const int TEMPLATE_MaxFileNameChars = 8;
        /// <summary>
        /// One more than TEMPLATE_MaxFileNameChars (8 + 1); the two must change together.
        /// </summary>
        public const int TEMPLATE_MaxFileNameChars_plusOne = 9;
        public const int TIMEFRAME_OFFSET = 395;
        public const int TVG_BUF_SIZE = 50;
        public const int UNIT_OFFSET = -4;
        public const int UNIT_POS = 40;
        public const int VERT_SPACE = 12;
        public const int WAVEFORM_BEG_X = 23;
        public const int WAVEFORM_BEG_Y = 80;
        public const int WAVEFORM_END_X = 488;
        public const int WAVEFORM_END_Y = 361;
        public const int WAVEFORM_XPOS = 0;
        public const int WAVEFORM_YPOS = 30;
        public const int WBSIZE = 275;
        public const int WIDTH_PADDING = 11;
        /// <summary>
        /// 0x8000 is the Windows base value for application-defined message numbers.
        /// </summary>
        public const uint WM_APP = 0x8000;
        public const uint WM_CONVERSION_PROGRESS = 989898;
        public const float YSCALE = 0.93f;
        public const int ZOOM_POS = 336;
    }

    /// <summary>
    /// OFF is 0, so a zero-initialised field of this type, such as one in a new struct, reads as
    /// off; DGS_STATE follows the same rule with DGS_STATE_OFF.
    /// </summary>
    public enum DACTVG_STATE
    {
        DACTVG_STATE_OFF,
        DACTVG_STATE_BUILDING,
        DACTVG_STATE_RUNNING
    }

    public enum DAC_TYPE
    {
        DAC_OFF,
        DAC_ASME,
        DAC_ASME3,
        DAC_JIS,
        DAC_CUSTOM,
        DAC_TVGTABLE,
        DAC_2080,
        DAC_CNDAC,
        /// <summary>
        /// Equals 8, the number of DAC types before it, DAC_OFF included.
        /// </summary>
        END_DAC_TYPES
    }

    public enum DAMP_TYPE
    {
        DAMP_50_OHM,
        DAMP_100_OHM,
        DAMP_200_OHM,
        DAMP_400_OHM,
        /// <summary>
        /// Equals 4, the number of damping choices before it.
        /// </summary>
        END_DAMP_TYPES
    }

    /// <summary>
    /// Being a struct, an assignment or by-value parameter copies every field, so changes made to a
    /// copy do not reach the caller's value unless it is passed by ref.
    /// </summary>
    public struct DASInterface
    {
        public bool bCurveOnOffFlag;
        public short iDac;
        public short iTvg;
        public short iDgs;
        public short iSelectedCurveNumber;
        public short iCurveStart;
        public short iCurveEnd;
        public float fMeasCurveMultiplier;
        public float fAlarmCurveMultiplier;
        public short iTvgLength;
        public int iWaveformWidth;
    }

    public enum DB_CURVE_TYPE
    {
        DBT_CURVE,
        DBT_STRAIGHT,
        END_DB_CURVE_TYPES
    }

    public enum DGS_STATE
    {
        DGS_STATE_OFF,
        SETUP_STATE,
        RUN_STATE
    }

    /// <summary>
    /// CurrentProbeType is a plain int, while DgsCurveCalculateStructure holds a PROBE_TYPE, so
    /// moving a value between the two needs an explicit cast.
    /// </summary>
    public struct DgsCalculateStructure
    {
        public float fResult;
        public float fA1;
        public float fG1;
        public float fNearFieldDistance;
        public int CurrentProbeType;
    }

    public struct DgsCurveCalculateStructure
    {
        public PROBE_TYPE eProbeType;
        public float fRangeStart;
        public float fRangeEnd;
        public float fDGS_Step;
        public float fDGS_G;
        public float fNearFieldDistance;
        public float fEffectiveAttenuation;
        public float fDGS_VMax;
        public float fFinal_Max_Curve_Value;
        public float fWarningMultiplier;
        public float fDGS_RangeStep;
        public float fDGS_Delay;
        public float fDGS_Sv;
    }

    /// <summary>
    /// Library kinds are 0 to 2 and custom kinds 3 to 4; UnKnown (-1) and NOT_SELECTED (5) fall
    /// outside both ranges, so a range check on 0 to 4 excludes them.
    /// </summary>
    internal enum DgsProbeType
    {
        CustomAngleBeam = 4,
        CustomStraightBeam = 3,
        LibraryAngleBeam = 1,
        LibraryDual = 2,
        LibraryStraightBeam = 0,
        NOT_SELECTED = 5,
        UnKnown = -1
    }

    /// <summary>
    /// Member order does not match the numbers, because the values are fixed codes. The valid codes
    /// run 0 to 33, and END_READING_TYPES is 34. A new type needs the next free code, with
    /// END_READING_TYPES raised above it.
    /// </summary>
    public enum E6LTReadingType
    {
        /// <summary>
        /// Each Gate2 code is its Gate1 counterpart plus 13, from Thickness 1 to 14 through
        /// DbToCurve 12 to 25; an added gate reading should keep that pairing.
        /// </summary>
        READING_Aws_D11_D15_Weld = 27,
        READING_AWS_A = 29,
        READING_AWS_B = 30,
        READING_AWS_C = 31,
        READING_FlatBottomHole = 26,
        READING_Gate1AmplitudeToCurve = 11,
        READING_Gate1CurrentAmplitude = 8,
        READING_Gate1DbToCurve = 12,
        READING_Gate1DepthToReference = 3,
        READING_Gate1Thickness = 1,
        READING_Gate1MaximumAmplitude = 10,
        READING_Gate1MaximumDepth = 7,
        READING_Gate1MinimumAmplitude = 9,
        READING_Gate1MinimumDepth = 6,
        READING_Gate1SoundPath = 2,
        READING_Gate1SurfaceDistance = 4,
        READING_Gate1SurfaceDistanceX = 5,
        READING_Gate1ToGate2 = 13,
        /// <summary>
        /// The dBRef pair breaks the +13 pattern: Gate1 is 32 and Gate2 is 33, the last codes
        /// before END_READING_TYPES.
        /// </summary>
        READING_Gate1_dBRef = 32,
        READING_Gate2AmplitudeToCurve = 24,
        READING_Gate2CurrentAmplitude = 21,
        READING_Gate2DbToCurve = 25,
        READING_Gate2DepthToReference = 16,
        READING_Gate2Thickness = 14,
        READING_Gate2MaximumAmplitude = 23,
        READING_Gate2MaximumDepth = 20,
        READING_Gate2MinimumAmplitude = 22,
        READING_Gate2MinimumDepth = 19,
        READING_Gate2SoundPath = 15,
        READING_Gate2SurfaceDistance = 17,
        READING_Gate2SurfaceDistanceX = 18,
        READING_Gate2_dBRef = 33,
        READING_OverShoot = 28,
        READING_Off = 0,
        END_READING_TYPES = 34
    }

    public enum EApi5ueStatus
    {
        /// <summary>
        /// The codes form two three-step ladders after off (0): RefA runs 1 to 4 (No, Yes, Yes with
        /// T1, Yes with T1 and T2), and A runs 5 to 8 in the same order; END_API5UE_STATUS is 9.
        /// </summary>
        API5UE_STATUS_No_A = 5,
        API5UE_STATUS_No_RefA = 1,
        API5UE_STATUS_off = 0,
        API5UE_STATUS_Yes_A = 6,
        API5UE_STATUS_Yes_A_T1 = 7,
        API5UE_STATUS_Yes_A_T1_T2 = 8,
        API5UE_STATUS_Yes_RefA = 2,
        API5UE_STATUS_Yes_RefA_T1 = 3,
        API5UE_STATUS_Yes_RefA_T1_T2 = 4,
        END_API5UE_STATUS = 9
    }

    public enum EAscanMode
    {
        /// <summary>
        /// Values run 0 to 4 with no END_ member, so code that needs the count has to get it
        /// another way.
        /// </summary>
        ASCANMODE_Composite,
        ASCANMODE_G1MaxAmp,
        ASCANMODE_G2MaxAmp,
        ASCANMODE_G1MinDepth,
        ASCANMODE_G2MinDepth
    }

    public enum EBscanEncoderMode
    {
        MANUAL,
        UNI_DIRECTIONAL,
        BI_DIRECTIONAL
    }
    /// <summary>
    /// Commands a DAC fires to its listeners; the number is passed as the paramCmd int.
    /// </summary>
    public enum Dac_Cmd
    {
        /// <summary>
        /// Has the value 0, so a paramCmd of 0 selects this command.
        /// </summary>
        CMD_UPDATE_GRID_VIEW
    }

    /// <summary>
    /// MUT_LAST is the count of the DAC gain multipliers and sizes DacMasterStructure's array.
    /// </summary>
    public enum MULTIPLIER
    {
        MUT_LAST
    }

    /// <summary>
    /// The enums below are stored in .VID files as 4-byte ints and cast from them as read; only the
    /// members the program compares with are named.
    /// </summary>
    public enum PROBE_NAME
    {
    }

    /// <summary>
    /// Contact, angle and dual, the order of DgsProbeType's library kinds and CDgsProbeInfo's type
    /// names, so a dual probe is 2.
    /// </summary>
    public enum PROBE_TYPE
    {
        PT_DUAL_PROBE = 2
    }

    public enum PULSER_SELECT
    {
    }

    public enum PULSER_TYPE
    {
    }

    /// <summary>
    /// Full wave, half wave positive and half wave negative (0 to 2) are rectified; RF is 3.
    /// </summary>
    public enum RECTIFY_TYPE
    {
        RECTIFY_RF = 3
    }

    public enum REFLECTOR_TYPE
    {
    }

    /// <summary>
    /// OFF is 0 so an unset switch reads as off.
    /// </summary>
    public enum SWITCH
    {
        OFF = 0,
        ON = 1
    }

    /// <summary>
    /// With no members, default(TVG_MODE) is 0, which has no name, and ToString on any stored value
    /// prints the bare number.
    /// </summary>
    public enum TVG_MODE
    {
    }
}
