/*
 * Declares the shared enumerations of the GageViewMovie namespace: device and display settings,
 * DAC/TVG curve types, gates, measurement algorithms, screen/form identifiers, operational modes
 * and the parameter command codes. Only types are declared here, with no methods or state. Most
 * members take C#'s implicit numbering, which starts at 0 and adds one per member, so each value
 * depends on its position and inserting or reordering a member shifts every later value. Several
 * enums end with an END_ or SIZE member whose value equals the number of real members before it.
 * EForm and EOperationalMode repeat many member names with different numeric values, so they only
 * line up by name.
 */
using System;
using System.Linq;

namespace GageViewMovie
{
    #region public enum declarations

    /// <summary>
    /// Two members, so PRECISION_MODE is 0 and SCRUBBING_MODE is 1; default(ECorrosionMode) is
    /// PRECISION_MODE.
    /// </summary>
    public enum ECorrosionMode
    {
        PRECISION_MODE = 0,
        SCRUBBING_MODE,
    }

    /// <summary>
    /// Three usable modes numbered 0 to 2, followed by a count member.
    /// </summary>
    public enum ECscMode
    {
        CSC_Off = 0,
        CSC_OuterDiameter,
        CSC_Bar,
        /// <summary>
        /// END_CSC_MODES takes the value 3, the number of modes above it, so it can size an array
        /// or bound a loop over them; adding a mode after it would leave that mode out of the
        /// count.
        /// </summary>
        END_CSC_MODES,	// This has to be last

    }

    /// <summary>
    /// Setup and operational states for DAC, TVG and the TVG table, valued 0 to 4 in declaration
    /// order.
    /// </summary>
    public enum EDACMode
    {
        DAC_SETUP = 0,
        DAC_OPERATIONAL,
        TVG_SETUP,
        TVG_OPERATIONAL,
        TVGTABLE_SETUP,
    }

    /// <summary>
    /// Values run from OFF = 0 to TVGTABLE = 6; the explicit OFF = 0 makes "no DAC" the default
    /// value of the type.
    /// </summary>
    public enum EDacType
    {
        OFF=0,			//no DAC
        ASME,			//use ASME DAC model
        ASME3,
        JIS,			//use JIS DAC model
        D20_80,			//20/80 curve feature
        CUSTOM,			//use 20/80 capability but custom
        /// <summary>
        /// TVGTABLE is 6, the last member, so no count member follows it.
        /// </summary>
        TVGTABLE,		//Japanese TVG table

    }

    /// <summary>
    /// Three view kinds, 0 to 2.
    /// </summary>
    public enum EDacViewType
    {
        DACViEW_Normal = 0,	//normal
        DACViEW_Tvg,		// Japanese view
        DACVIEW_2080,		// 20/80 view
        /// <summary>
        /// DACVIEW_SIZE is 3, equal to the number of view kinds above it.
        /// </summary>
        DACVIEW_SIZE,		// SIZE of enum constants

    }

    /// <summary>
    /// dm_Live is 0 and dm_DataBase is 1, so a default-initialised value means live data.
    /// </summary>
    public enum EDataMode
    {
        dm_Live=0,
        dm_DataBase
    }
    
    
    /// <summary>
    /// Error codes numbered from 0 in declaration order, so ERROR_DELETE_FILE is 13.
    /// </summary>
    public enum EDeviceErrorFlag
    {
        /// <summary>
        /// NO_ERROR is 0, which makes it the value of default(EDeviceErrorFlag) and of an
        /// unassigned field of this type.
        /// </summary>
        NO_ERROR=0,
        NOT_ENOUGH_MEM,
        ERROR_WRITING,
        ERROR_INIT_DEVICE,
        ERROR_OPEN_PORT,
        ERROR_OPEN_FILE,
        ERROR_UNSPORTED,
        ERROR_READING_FILE_OVER_12HOURS,
        ERROR_FILE_NOT_COMPATIBLE_WITH_GAGE_VERSION,
        ERROR_OEM_TYPES_DO_NOT_MATCH,
        ERROR_UPDATE_FILE_LIST,
        ERROR_UPDATE_PROBE_LIST,
        ERROR_READING_APPLICATION_SETUP_DIR,
        ERROR_DELETE_FILE,
    }
    
    /// <summary>
    /// Two device kinds, 0 and 1; the first one is the default value.
    /// </summary>
    public enum EDeviceType 
    {
        DEVICE_EPOCH650 = 0,
        DEVICE_6LT,
    }
    
    /// <summary>
    /// END_DISPLAY_COLORS is 2, the number of display kinds before it.
    /// </summary>
    public enum EDisplayColor
    {
        DISPLAY_BLACK_WHITE = 0,
        DISPLAY_COLOR,
        END_DISPLAY_COLORS
    }

    /// <summary>
    /// CURVE is 0 and STRAIGHT is 1.
    /// </summary>
    public enum EDrawingType
    {
        CURVE = 0,
        STRAIGHT,
    }

    /// <summary>
    /// The first member has no explicit value but is 0 under C#'s numbering, so
    /// FILTER_French_Railway is 1.
    /// </summary>
    public enum EFilterGroup
    {
        FILTER_Standard,
        FILTER_French_Railway ,
        /// <summary>
        /// END_FILTER_GROUPS is 2, the number of filter groups above it.
        /// </summary>
        END_FILTER_GROUPS
    }

    /// <summary>
    /// The underlying type is ulong, but every member is numbered implicitly from form_All = 0
    /// upward by one, so the values are consecutive rather than bit flags and should not be
    /// combined with bitwise operators.
    /// </summary>
    public enum EForm : ulong 
    {
        // General
        form_All = 0,
        /// <summary>
        /// Counting from form_All = 0, the general forms run to form_HtmlViewer_SnapShot = 16, and
        /// the setup group starts at formMeasDispalySetup = 17.
        /// </summary>
        form_Previous ,
        form_Split ,
        form_FullScreen,
        form_InsertID,
        form_CreateFile,
        form_CreateFile_2,
        form_CreateFile_4,
        form_CreateFile_5,
        form_CreateFile_6,
        form_OpenFile,
        form_OpenFile_Rename,
        form_Review,
        form_HtmlViewer,
        form_HtmlViewerFindId,
        form_HtmlPrinter,
        form_HtmlViewer_SnapShot,
        
        // Setup
        formMeasDispalySetup,
        /// <summary>
        /// The setup entries follow on consecutively, ending with form_ReadingSetup = 26.
        /// </summary>
        form_ColorScheme,
        form_Options,
        form_DisplaySetup,
        form_InstrumentSetup,
        form_PageSetup,
        form_Resets,
        form_TestingSetup,
        form_GateSetup,
        form_ReadingSetup,

        // DAC (note that the setup order is significant)
        mode_DACSetup,				//setup
        /// <summary>
        /// The DAC group runs from mode_DACSetup = 27 through mode_DACView = 31 in this order, so
        /// moving or inserting a member here changes both the order the existing comment relies on
        /// and every later value.
        /// </summary>
        mode_DACNotEnoughPoints,	// Done button does not exist
        mode_DACEnoughPoints,		// Done button exists
        mode_TVGView,				// TVG view (only gain)
        /// <summary>
        /// In EOperationalMode the same name mode_DACView is 17, not 31, so converting between the
        /// two enums by casting the number maps to a different member; matching must go by name.
        /// </summary>
        mode_DACView,				// DAC view (curve with TVG)

        // TVG
        mode_TvgSetup,
        /// <summary>
        /// mode_TvgSetup is 32 and mode_TvgEnoughPoints is 33.
        /// </summary>
        mode_TvgEnoughPoints,

        // TvgTable
        mode_TvgTableSetup,
        /// <summary>
        /// This group runs from 34 to 37, with form_TvgTable at 37 placed between the TVG table
        /// modes and the DAC 20/80 modes.
        /// </summary>
        mode_TvgTableEnoughPoints,
        mode_TvgDone,
        form_TvgTable,

        // DAC 20/80
        mode_DAC2080NotEnoughPoints,
        /// <summary>
        /// The 20/80 group continues from mode_DAC2080NotEnoughPoints = 38 to
        /// mode_DacViewSingleCurve = 43.
        /// </summary>
        mode_DAC2080EnoughPoints,
        mode_Dac2080TVGView,
        mode_Dac2080DACView,
        mode_TvgViewSingleCurve,
        mode_DacViewSingleCurve,
        
        // DGS
        mode_DgsSetup,
        /// <summary>
        /// The DGS group takes 44 to 48, placed after the 20/80 group, whereas EOperationalMode
        /// puts mode_DgsSetup at 11, ahead of all the DAC modes.
        /// </summary>
        mode_DgsOperational,
        mode_DgsStraightProbe,
        mode_DgsAngleBeamProbe,
        mode_DgsDualProbe,
        // AWS
        mode_AWSSetup,
        /// <summary>
        /// mode_AWSSetup is 49 and mode_AWSOperational is 50.
        /// </summary>
        mode_AWSOperational,

        // Japanese DAC model (JIS)
        mode_TvgViewJIS,	
        /// <summary>
        /// mode_TvgViewJIS is 51 and mode_DacViewJIS is 52.
        /// </summary>
        mode_DacViewJIS,

        // Other menues
        form_OpenEmptyFile,
        /// <summary>
        /// The remaining menus start at form_OpenEmptyFile = 53 and end at form_Gate2On = 73, and
        /// they mix form_ identifiers with mode_ scan start/stop states in one numeric sequence.
        /// </summary>
        form_OpenSetupFile,
        form_OpenDataFile,
        form_GateAlarmPositive,
        form_GateAlarmNegative,
        form_NWRailSetup,
        form_EmptyDatalogger,
        /// <summary>
        /// Each scan view has a Stop member followed by its Start member, so every Stop value is
        /// one less than its Start value, for example mode_BscanStopMode = 60 and
        /// mode_BscanStartMode = 61.
        /// </summary>
        mode_BscanStopMode,
        mode_BscanStartMode,
        mode_AscanStopMode,
        mode_AscanStartMode,
        mode_DualStopMode,
        mode_DualStartMode,
        mode_NewSetupScan,
        form_OpenDialogBox,
        form_OpenQuickRecall,
        form_ProbeSetup,
        form_BlankScreen,
        form_AnalogOutSetup,
        form_DataManagerMessageDisplay,
        form_Gate2On,

        // APIs
        form_ApiSetupNonPeak_Enter ,
        form_ApiSetupNonPeak_Amax,
        form_ApiSetupNonPeak_Amax_T1,
        form_ApiSetupDone,
        form_ApiInspectNonPeak_Enter,
        form_ApiInspectNonPeak_Amax,
        form_ApiInspectNonPeak_Amax_T1,
        form_ApiSetupPeak_Enter ,
        form_ApiInspectPeak_Enter ,
        

    }

    /// <summary>
    /// GATE1, GATE2 and IFGATE are 0, 1 and 2, and GATETVG comes after them as 3.
    /// </summary>
    public enum EGateNumber
    {
        GATE1=0,
        GATE2,
        IFGATE,
        GATETVG,	// this is a virtual Gate. Once the gate data is loaded, it will be copied, so that there are two gates
    }
    /// <summary>
    /// Two grid heights, 0 and 1.
    /// </summary>
    public enum EGridSize
    {
        GRID_SIZE_HalfHeight = 0,
        GRID_SIZE_FullHeight,
        /// <summary>
        /// END_GRID_SIZES is 2, the number of grid sizes before it.
        /// </summary>
        END_GRID_SIZES	// This has to be last
    }

    /// <summary>
    /// Algorithms are numbered from RATIO = 0 in declaration order.
    /// </summary>
    public enum EMeasurementAlgorithm
    {
        // Measurement -----------------
        RATIO = 0,
        /// <summary>
        /// Counting on from RATIO, VERTICAL_DEPTH is 7, the cursor group runs from CURSOR_BA = 14
        /// to CURSOR_INTERSECT_DEPTH = 20, and API5UE is 23.
        /// </summary>
        AMPLITUDE,
        READING,
        TRACKING,
        DB,
        AWS,
        FBH,
        VERTICAL_DEPTH,
        HORIZONTAL_DEPTH,
        XVALUE_HORIZONTAL_DEPTH,
        DISTANCE_TRAVELLED,
        SCAN_RATE,
        REJECT ,
        GAIN_STEP,
        CURSOR_BA,
        CURSOR_X2X1,
        CURSOR_Y2Y1,
        CURSOR_A_GATE,
        CURSOR_B_GATE,
        CURSOR_INTERSECT_AMP,
        CURSOR_INTERSECT_DEPTH,
        TRACKING_IGG1,
        TRACKING_IGG2,
        /// <summary>
        /// API5UE has no count member after it, so code that needs the number of algorithms must
        /// use 24 or enumerate the values.
        /// </summary>
        API5UE
    }

    /// <summary>
    /// Operational modes numbered from mode_Normal = 0, for 56 members in all; mode_Normal is also
    /// the default value.
    /// </summary>
    public enum EOperationalMode
    {
        /// <summary>
        /// The first eleven members, mode_Normal through mode_PeakHold, take 0 to 10.
        /// </summary>
        mode_Normal,
        mode_Freeze ,
        mode_AllLock ,
        mode_CalLock ,
        mode_Zoom ,
        mode_EchoToEcho ,
        mode_RF ,
        mode_AutoCal ,
        mode_Recall ,
        mode_MicroSeconds ,
        mode_PeakHold,
        /// <summary>
        /// mode_DgsSetup is 11 and mode_AWSSetup is 12 here, while EForm gives them 44 and 49.
        /// </summary>
        mode_DgsSetup,
        mode_AWSSetup,
        /// <summary>
        /// The DAC states take 13 to 17 here, while the same names in EForm take 27 to 31.
        /// </summary>
        mode_DACSetup,					//setup
        mode_DACNotEnoughPoints,		// Done button does not exist
        mode_DACEnoughPoints,			// Done button exists
        mode_TVGView,					// TVG view (only gain)
        mode_DACView,					// DAC view (curve with TVG)
        /// <summary>
        /// The TVG and TVG table states follow as 18 to 22; unlike EForm, no form_TvgTable member
        /// sits between mode_TvgDone and the 20/80 states.
        /// </summary>
        mode_TvgSetup,
        mode_TvgEnoughPoints,
        mode_TvgTableSetup,
        mode_TvgTableEnoughPoints,
        mode_TvgDone,
        mode_DAC2080NotEnoughPoints,	
        mode_DAC2080EnoughPoints,		
        mode_Dac2080TVGView,			
        mode_Dac2080DACView,			
        mode_TvgViewSingleCurve,		
        mode_DacViewSingleCurve,		
        /// <summary>
        /// The DGS operational and probe states take 29 to 32 here, split off from mode_DgsSetup at
        /// 11.
        /// </summary>
        mode_DgsOperational,
        mode_DgsStraightProbe,
        mode_DgsAngleBeamProbe,
        mode_DgsDualProbe,
        mode_AWSOperational,
        mode_TvgViewJIS,				
        mode_DacViewJIS,				
        mode_StraightBeamProbe,
        /// <summary>
        /// The B-scan and measurement-scheme modes take 37 to 40.
        /// </summary>
        mode_Bscan ,
        mode_ManualMeasScheme ,
        mode_CustomMeasScheme ,
        mode_AutoMeasScheme,
        /// <summary>
        /// The floating-gate modes are not in digit order: mode_FloatGateEnable2 is 41,
        /// mode_FloatGateEnable1 is 43 and mode_FloatGateEnable3 is 44, with mode_KeyboardLock at
        /// 42 between them.
        /// </summary>
        mode_FloatGateEnable2,
        mode_KeyboardLock,
        mode_FloatGateEnable1,
        mode_FloatGateEnable3,
        mode_SureView,
        mode_Persistence,
        mode_AScanGate1,
        mode_AScanGate2,
        mode_InterfaceGateTracking,
        mode_CScanReview,
        mode_BEA,

        // APis
        mode_ApiSetupInit,
        /// <summary>
        /// The API modes follow mode_BEA (51) as 52 to 54, and mode_TemplateStorage ends the list
        /// at 55.
        /// </summary>
        mode_ApiAmaxDone,
        mode_APiInspectInit,
        mode_TemplateStorage
    }

    #endregion // public enum declarations
}

namespace GageViewMovie
{
    #region public enum declarations

    /// <summary>
    /// The second block adds more enums to the same GageViewMovie namespace; the color schemes are
    /// numbered from COLOR_Factory = 0.
    /// </summary>
    public enum EColorScheme
    {
        // Define color of instrument screen

        COLOR_Factory = 0,
        /// <summary>
        /// COLOR_Classic is 1, and the sequence ends with COLOR_Mobile at 5.
        /// </summary>
        COLOR_Classic,
        COLOR_Outdoor,
        COLOR_ELDisplay,
        COLOR_Mono,
        COLOR_Mobile,
        /// <summary>
        /// END_COLOR_SCHEMES is 6, the number of schemes above it, so it can size an array or bound
        /// a loop over them.
        /// </summary>
        END_COLOR_SCHEMES	// This has to be the last
    }

    /// <summary>
    /// Every member has an explicit value, so these numbers stay fixed even if members are
    /// reordered.
    /// </summary>
    public enum EDatabaseType
    {
        /// <summary>
        /// The values 0, 1 and 2 match what implicit numbering would give, and DBT_OLE is the
        /// default value.
        /// </summary>
        DBT_OLE = 0,
        DBT_SQL = 1,
        DBT_CESQL = 2
    }


    /// <summary>
    /// Command codes with no explicit values, numbered from param_cmd_Contesnts = 0; any insertion
    /// shifts every later code by one.
    /// </summary>
    public enum EParamCMD
    {
        /// <summary>
        /// Counting on from 0, the survey, elevation and ID commands run to
        /// param_cmd_HideErrMessage = 23.
        /// </summary>
        param_cmd_Contesnts,
        param_cmd_Survey,
        param_cmd_Open,
        param_cmd_Create,
        param_cmd_SurveyRename,
        param_cmd_SurveyDelete,
        param_cmd_SurveyClear,
        param_cmd_SurveyCancel,
        param_cmd_Cancel,
        param_cmd_ScrollUp,
        param_cmd_ScrollDown,
        param_cmd_ElevationInsert,
        param_cmd_ElevationNext,
        param_cmd_ElevationPrevious   ,
        param_cmd_ElevationDelete     ,
        param_cmd_IDFirst,
        param_cmd_IDInsert,
        param_cmd_IDLast,
        param_cmd_IDCancel,
        param_cmd_IDReCall,
        param_cmd_IDFind,
        param_cmd_IDClear,
        param_cmd_ShowErrMessage,
        param_cmd_HideErrMessage,
        /// <summary>
        /// param_cmd_G1Start is 24, after which the gate 1 and gate 2 commands follow in order.
        /// </summary>
        param_cmd_G1Start,
        param_cmd_G1Width,
        param_cmd_G1Level,
        param_cmd_G1Auto80,
        param_cmd_G1On,
        param_cmd_G2Start,
        param_cmd_G2Width,
        param_cmd_G2Level,
        param_cmd_G2Auto80 ,
        /// <summary>
        /// param_cmd_G3Auto80 sits inside the gate 2 group, between param_cmd_G2Auto80 and
        /// param_cmd_G2On, while the other gate 3 commands are added much later starting at
        /// param_cmd_G3Start.
        /// </summary>
        param_cmd_G3Auto80 ,
        param_cmd_G2On,
        param_cmd_Exit,
        param_cmd_SymbolOn,
        param_cmd_SymbolOff,
        param_cmd_TabNext,
        param_cmd_TabPrevious,
        param_cmd_ColorScheme,
        param_cmd_Continue,
        param_cmd_CalCalculate,		//For calibration
        param_cmd_CalVel,
        param_cmd_CalZero,
        param_cmd_PulserSpike,
        param_cmd_PulserSquare,
        param_cmd_Gate2On,
        param_cmd_Gate2Off,
        param_cmd_Gain,//gain
        param_cmd_RefGain,
        /// <summary>
        /// The Cal, Alllock and Callock symbol commands are declared as three On members followed
        /// by three Off members, not as On/Off pairs.
        /// </summary>
        param_cmd_CalSymbolOn,
        param_cmd_AlllockSymbolOn,
        param_cmd_CallockSymbolOn,
        param_cmd_CalSymbolOff,
        param_cmd_AlllockSymbolOff,
        param_cmd_CallockSymbolOff,
        param_cmd_RF,//RF
        param_cmd_Rectify,
        param_cmd_ReadingUnitInch,  //units
        param_cmd_ReadingUnitMm,
        param_cmd_ReadingUnitUs,
        param_cmd_VelocityUnitInch,
        param_cmd_VelocityUnitMm,
        param_cmd_GenHtmlDone,
        param_cmd_ZoomOnOff,//zoom
        /// <summary>
        /// The freeze, zoom and recall commands take separate members for each combination, such as
        /// FreezeZoomOn and RecallZoomOff, instead of combining flags.
        /// </summary>
        param_cmd_FreezeOn,//freeze
        param_cmd_ZoomOn,
        param_cmd_FreezeZoomOn,
        param_cmd_FreezeZoomOff,
        param_cmd_RecallZoomOn,//recall
        param_cmd_RecallOn,
        param_cmd_RecallOff ,
        param_cmd_RecallZoomOff ,
        param_cmd_SecondFunction, // Peak Memory
        param_cmd_PeakMemory, // Peak Memory
        param_cmd_PeakHold, // Peak Hold
        param_cmd_SecondFunctionPeakMemory,	// Peak Memory
        param_cmd_SecondFunctionPeakHold,	// Peak Hold
        param_cmd_SecondFunctionPeaksOff,
        param_cmd_ChangeScreen,
        param_cmd_G1PeakMode,		// m_bG1PeakMode tracking mode
        param_cmd_G1EdgeMode,		//m_bG1EdgeMode tracking 
        param_cmd_G1FirstPeakMode,	// first pk
        param_cmd_G2PeakMode,		// peak tracking
        param_cmd_G2EdgeMode,		//edge tracking
        param_cmd_G2FirstPeakMode,	// first pk
        param_cmd_EchoToEchoOff,
        param_cmd_EchoToEchoOn,
        param_cmd_AngleChanged,		// Recalculate the beam path,y and depth
        param_cmd_ThicknessChanged,	// Recalculate the beam path and transit time
        param_cmd_DelayChanged,		// Recalculate the beam path
        param_cmd_RangeChanged,		// Recalculate all 
        param_cmd_LanguageChange,
        param_cmd_LocaleChange,
        param_cmd_GridStandard,
        param_cmd_GridOff,
        param_cmd_GridSoundpath,
        param_cmd_GridLeg,
        param_cmd_PrfAuto,				// Repetition frequency
        param_cmd_PrfManual,	
        param_cmd_PrfSingle,
        param_cmd_Show,
        param_cmd_Hide,
        param_cmd_Enable,				// CSC mode
        param_cmd_CscOn,	
        param_cmd_CscOff,
        /// <summary>
        /// The 100 and 110 in these names are the percent screen heights that the existing comment
        /// mentions, not the numeric values of the members.
        /// </summary>
        param_cmd_ScreenHeight_100 ,	// Screen height in percent
        param_cmd_ScreenHeight_110 ,
        param_cmd_EditOn,				// Enter Edit mode
        param_cmd_EditOff,	
        param_cmd_KeyUp,				// Cursor moved up/left	
        param_cmd_ShiftOn,				// Correction to the reading
        param_cmd_ShiftOff,				// Correction to the reading
        param_cmd_DacSymbolOn, 
        param_cmd_DgsSymbolOn,
        param_cmd_AwsSymbolOn,
        param_cmd_DacSymbolOff,
        param_cmd_DgsSymbolOff,
        param_cmd_AwsSymbolOff,
        param_cmd_DacControlShow,
        param_cmd_DacControlHide,
        param_cmd_DacChange,				//DAC
        /// <summary>
        /// The 4th, 5th and 6th reading commands are spread across the enum; show and hide for the
        /// 4th and 6th reading come after param_cmd_UpdateSoftKeys.
        /// </summary>
        param_cmd_Show5thReading,			//show 5th measurement
        param_cmd_Hide5thReading,
        param_cmd_AddAPoint,
        param_cmd_DeleteAPoint,
        param_cmd_DeleteAllPoints,
        param_cmd_DACDone,	
        param_cmd_TvgView,
        param_cmd_DacView,
        param_cmd_SelectNextCurve ,
        param_cmd_SelectPreviousCurve,
        param_cmd_DACSoftkeys,			// Change the soft key labels
        param_cmd_DacGainLimit,			// Indicates the input value has exceeded the allowed limits
        param_cmd_FileSummry,
        param_cmd_PageSetupOk,
        param_cmd_Print,
        param_cmd_Reading5Changed,
        param_cmd_Reading4Changed,
        param_cmd_ReadingChanged,
        param_cmd_TvgAddAPoint,				// Add point to TVG
        param_cmd_TvgDeleteAPoint,
        param_cmd_TvgDeleteAllPoints,
        param_cmd_TvgTable,					// TvgTable
        param_cmd_TvgDone,
        param_cmd_TvgTableExit,
        param_cmd_TvgTableAddAPoint,
        param_cmd_TvgTableDeleteAPoint,
        param_cmd_TvgTableDeleteAllPoints,
        param_cmd_TvgSymbolOn,
        param_cmd_TvgTableInsertAPoint,
        param_cmd_SelectCurveGain,
        param_cmd_SelectCurveGainStep,
        param_cmd_TransferCorrectionAdd,	// Transfer correction
        param_cmd_TransferCorrectionScandB,	// Transfer correction
        param_cmd_TransferCorrectionOff,	// Transfer correction
        param_cmd_RefGainAdd,				// Reference gain
        param_cmd_RefGainScandB,			// Reference gain
        param_cmd_RefGainOff,				// Reference gain
        param_cmd_TvgTableIndexChanged,		// A new table index was entered (used for TVG table)
        param_cmd_TvgTableTOFChanged,		// A TOF value has been changed
        param_cmd_TvgTableGainChanged,		// A gain value has been changed
        param_cmd_TvgTableUpdate,			// Copy TVG table from and to the fixture
        param_cmd_FineGainAdjustment,		// Toggle power key information
        param_cmd_CoarseGainAdjustment,		// Toggle power key information
        param_cmd_Reset,
        param_cmd_DbBackup,
        param_cmd_DbRestore,
        param_cmd_DbReset,
        param_cmd_ParamReset,
        param_cmd_EditParamReset,
        param_cmd_DbFactoryReset ,
        param_cmd_Dac2080_GridChanged ,		// Flag that the EncoderPulses or Percentages of the 20//80 grid have been changed
        param_cmd_SaveReference ,			// Save a reference
        param_cmd_SelectControl1,			// Select first control
        param_cmd_SelectControl2,			// Select second control
        param_cmd_DgsChange ,				// DGS
        param_cmd_DgsModeChange ,			// DGS
        param_cmd_DgsUpdateNavStopAndSymbol ,	// DGS
        param_cmd_DgsControlShow ,			// DGS
        param_cmd_DgsControlHide ,			// DGS
        param_cmd_AddCurve,					// DGS
        param_cmd_EraseCurve,				// DGS
        param_cmd_UpdateCurve,				// DGS
        param_cmd_AddGrid,					// DGS
        param_cmd_EraseGrid,				// DGS
        param_cmd_AddMarker,				// DGS
        param_cmd_EraseMarker,				// DGS
        param_cmd_AwsChange ,				// AWS
        param_cmd_AwsModeChange ,			
        param_cmd_AwsUpdateNavStopAndSymbol ,
        param_cmd_AwsChangeControlToRefDB ,
        param_cmd_AcvUnitInch ,
        param_cmd_AcvUnitMm ,
        param_cmd_LoadTest ,
        param_cmd_StartTest ,
        param_cmd_StopTest,
        param_cmd_CopyTest,
        param_cmd_LCDTest ,
        param_cmd_LCDTest1 ,
        param_cmd_LCDTest2 ,
        param_cmd_LCDTest3 ,
        param_cmd_DisplayGradient,
        param_cmd_TurnOff ,
        param_cmd_OpenGateSetup ,
        param_cmd_DataloggerReset ,
        param_cmd_InstrDefaultCreate ,
        param_cmd_InstrDefaultBackup ,
        param_cmd_InstrDefaultRestore ,
        param_cmd_ProbeReset ,
        param_cmd_OpenPasswordDialog ,
        param_cmd_UpdateSoftKeys,	// update the soft keys
        param_cmd_Hide4thReading,
        param_cmd_Show4thReading,
        param_cmd_Show6thReading,
        param_cmd_Hide6thReading,
        param_cmd_Reading6Changed,
        param_cmd_PA_ScanType,
        param_cmd_PA_CALErase,
        param_cmd_PA_CALDone,
        param_cmd_PA_CALZeroStart,
        param_cmd_PA_CALGainAddPoint,
        param_cmd_ZeroCalSymbolOn,
        param_cmd_HideXValueInDGSPopup,
        param_cmd_SetupFileRecall,
        param_cmd_IDSendToUSB,
        param_cmd_IDPrint,
        param_cmd_USBSave,
        param_cmd_AlarmOff,
        param_cmd_AlarmPositive,
        param_cmd_AlarmNegative,
        param_cmd_StartBscanInBscanMode,
        param_cmd_StopBscanInBscanMode,
        param_cmd_StartBscanInAscanMode,
        param_cmd_StopBscanInAscanMode,
        param_cmd_StartBscanInDualMode,
        param_cmd_StopBscanInDualMode,
        param_cmd_NewScan,
        param_cmd_OpenAscanScreen,		// DualScan
        param_cmd_OpenBscanScreen,		// DualScan
        param_cmd_OpenDualScreen,		// DualScan
        param_cmd_BscanChange,			// DualScan
        param_cmd_BscanOn,				// DualScan
        param_cmd_BscanOff,				// DualScan
        param_cmd_BscanSoftkeys,		// DualScan
        param_cmd_ClearEditString,		// DualScan
        param_cmd_EncoderPulsesUnitInch,
        param_cmd_EncoderPulsesUnitMm,
        param_cmd_Select,
        param_cmd_SetGainStep,
        param_cmd_Gate1On,
        param_cmd_Gate1Off,
        param_cmd_ShowESSResult,
        param_cmd_RefCursorAOn,
        param_cmd_RefCursorAOff,
        param_cmd_RefCursorBOn,
        param_cmd_RefCursorBOff,
        param_cmd_RefCursorXOn,
        param_cmd_RefCursorXOff,
        param_cmd_RefCursorYOn,
        param_cmd_RefCursorYOff,
        param_cmd_FloatingGateChanged,
        param_cmd_TvgTableEnter,
        param_cmd_ProgramKey,
        param_cmd_EditDac,
        param_cmd_NewWedgeProbe,
        param_cmd_DeleteWedgeProbe,
        param_cmd_WedgeProbeLink,
        param_cmd_TurnOffOptions,
        param_cmd_EnableAllAdvFilters,
        param_cmd_DisableAllAdvFilters,
        param_cmd_IGOnOff,
        /// <summary>
        /// Gate 3 start, width and level are added here, after the wedge probe and filter commands.
        /// </summary>
        param_cmd_G3Start,
        param_cmd_G3Width,
        param_cmd_G3Level,
        param_cmd_EditTvgOn,
        param_cmd_EditTvgOff,
        param_cmd_EraseAll,
        param_cmd_PATvgTable,
        param_cmd_IfRunChanged,
        /// <summary>
        /// The BEA symbol commands come as a group of three, followed by param_cmd_BEAChange.
        /// </summary>
        param_cmd_BeaSymbolOn,				// BEA measurement start
        param_cmd_BeaSymbolOff,				// BEA measurement start
        param_cmd_BeaUpdateNavStopAndSymbol,// BEA measurement start
        param_cmd_BEAChange,

        // Water column software (WCS)      
        param_cmd_G2TrackingOn,
        param_cmd_G2Off,

        // API 5UE
        param_cmd_ApiSymbolOn,         //# API5UE
        param_cmd_ApiSymbolOff,        //# API5UE
        /// <summary>
        /// The API 5UE commands are grouped together: setup and inspect each have Enter, Amax and
        /// Amax_T1 steps, then Done, peak collect and clear, and transitions in both directions.
        /// </summary>
        param_cmd_ApiSetupNonPeak_Enter,         // API5UE
        param_cmd_ApiSetupNonPeak_Amax,          //# API5UE
        param_cmd_ApiSetupNonPeak_Amax_T1,       //# API5UE
        param_cmd_ApiSetupDone,                  //# API5UE
        param_cmd_ApiInspectNonPeak_Enter,       //# API5UE
        param_cmd_ApiInspectNonPeak_Amax,        //# API5UE
        param_cmd_ApiInspectNonPeak_Amax_T1,     //# API5UE
        param_cmd_ApiInspectDone,                //# API5UE
        param_cmd_ApiUpdateNavStop,              //# API5UE
        param_cmd_ApiSetupPeak_Collect ,         // API5UE
        param_cmd_ApiInspectPeak_Collect ,       // API5UE
        param_cmd_ApiSetupPeak_Clear ,           // API5UE
        param_cmd_ApiSetup_Clear ,               // API5UE
        param_cmd_ApiInspectPeak_Clear ,         // API5UE
        param_cmd_ApiInspect_Clear ,             // API5UE
        param_cmd_ApiSetupToInspect,             // API5UE
        param_cmd_ApiInspectToSetup,             // API5UE

        // MOBILE
        param_cmd_ReplaceMarker,				// Mobile Display

        // Template
        param_cmd_SoftkeysTimeOut,
        /// <summary>
        /// param_cmd_TemplateSymbolOff is the last command, so its value is one less than the
        /// number of commands.
        /// </summary>
        param_cmd_ClearTemplate,
        param_cmd_TemplateSymbolOn,
        param_cmd_TemplateSymbolOff,
    }
    #endregion    //public enum declarations  
}
