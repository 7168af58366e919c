/*
 * Holds DGS state. DgsMasterStructure is a plain record of mode, probe type, DGS figures, range
 * and three warning levels, with a coefficient array. cDgs, a CData parameter, caches references
 * to the other parameter objects it depends on. These are fetched once from the shared CDataManger
 * at construction. It also keeps five buffers of length Constants.WBSIZE, a live and a copy master
 * structure, and a DASInterface reset to known values.
 */
namespace GageViewMovie
{
    public class DgsMasterStructure
    {
        public EOperationalMode m_eMode;
        public PROBE_TYPE m_eProbeType;
        public float m_fSensitivity;
        public float m_fDeltaV;
        public float m_fEffectiveAttenuation;
        public float m_fDGS_VMax;
        public float m_fDGS_Sv;
        public float m_fDGS_G;
        public float m_fRangeStart;
        public float m_fRangeEnd;
        public float m_fNearFieldDistance;
        public float m_fWarningLevel;
        public float m_fWarningLevel2;
        public float m_fWarningLevel3;
        /// <summary>
        /// Seven entries, the same count as cDgs MAX_DUAL_COEFFS; the two are separate literals, so
        /// a change to one must be matched in the other.
        /// </summary>
        public float[] m_arDualCoefficients = new float[7];

    }

    public class cDgs<TValueType, TValueListType> : CData<TValueType, TValueListType>
    {
        /// <summary>
        /// The four untyped references are stored as returned; the typed ones below use as-casts,
        /// so a lookup that returns a different type leaves that field null instead of throwing.
        /// </summary>
        private CData m_oGate1Start;
        private CData m_oGate1Level;
        private CData m_oGate1Width;
        private CData m_oDgsType;
        private CRefGain<float, string> m_oRefDb;
        private CData<int, string> m_oRefDbMode;
        private CData<float, float> m_oAngle;
        private CData<float, float> m_oBaseGain;
        private CData<float, float> m_oRange;
        private CData<float, float> m_oZero;
        private CData<int, string> m_oZoom;
        private CData<float, float> m_oDelay;
        private CData<int, string> m_oProbeType;
        private CData<int, string> m_oReflectorType;
        private CData<float, float> m_oReflectorDiameter;
        private CData<float, float> m_oDeltaVk;
        private CData<float, string> m_oDeltaVt;
        private CData<float, string> m_oRegistrationLevel;
        private CData<float, float> m_oWarningLevel;
        private CData<float, float> m_oSpecimenBlockACV;
        private CData<float, float> m_oCalBlockACV;

        /// <summary>
        /// All five buffers share the length Constants.WBSIZE, so an index that is valid in one is
        /// valid in all.
        /// </summary>
        private short[] m_arXDGSBuffer = new short[Constants.WBSIZE];
        private int[] m_arYRegistrationBuffer = new int[Constants.WBSIZE];
        private int[] m_arYWarningBuffer = new int[Constants.WBSIZE];
        private int[] m_arYWarning2Buffer = new int[Constants.WBSIZE];
        private int[] m_arYWarning3Buffer = new int[Constants.WBSIZE];
        /// <summary>
        /// Sized from the static of the closed type cDgs&lt;int, string&gt;, which is 7 whatever
        /// type arguments this instance uses.
        /// </summary>
        private float[] m_arTempDualCoefficients = new float[cDgs<int, string>.MAX_DUAL_COEFFS];


        /// <summary>
        /// As a field initializer, this lookup runs before the base CData constructor and before
        /// the lookups in the constructor body, so the data manager must already exist when any
        /// cDgs is created.
        /// </summary>
        private CProbe<int, string> m_oProbeProperties = (CDataManger.s_DataManager.GetDataObject(EParamType.param_ProbeList) as CProbe<int, string>);

        public DASInterface m_DasInterface;
        /// <summary>
        /// Only the live structure is given a mode in the constructor; the copy keeps its field
        /// defaults here.
        /// </summary>
        private DgsMasterStructure m_oDgsMasterLiveStructure = new DgsMasterStructure();
        private DgsMasterStructure m_oDgsMasterCopyStructure = new DgsMasterStructure();

        /// <summary>
        /// Static and mutable; each closed generic type of cDgs has its own copy.
        /// </summary>
        public static int MAX_DUAL_COEFFS = 7;

        public cDgs(EParamType eType)
            : base(eType)
        {
            // Each parameter object is fetched once here, so if the data manager later holds a
            // different object for a parameter type, this instance does not see it.
            m_oGate1Start = CDataManger.s_DataManager.GetDataObject(EParamType.param_GateStart1);
            m_oGate1Level = CDataManger.s_DataManager.GetDataObject(EParamType.param_GateLevel1);
            m_oGate1Width = CDataManger.s_DataManager.GetDataObject(EParamType.param_GateWidth1);
            m_oDgsType = CDataManger.s_DataManager.GetDataObject(EParamType.param_DGS);
            m_oRefDb = CDataManger.s_DataManager.GetDataObject(EParamType.param_RefGain) as CRefGain<float, string>;
            m_oRefDbMode = CDataManger.s_DataManager.GetDataObject(EParamType.param_GainRef_DBMode) as CData<int, string>;
            m_oAngle = (CDataManger.s_DataManager.GetDataObject(EParamType.param_Angle) as CData<float, float>);
            m_oBaseGain = (CDataManger.s_DataManager.GetDataObject(EParamType.param_BaseGain) as CData<float, float>);
            m_oRange = (CDataManger.s_DataManager.GetDataObject(EParamType.param_Range) as CData<float, float>);
            m_oZero = (CDataManger.s_DataManager.GetDataObject(EParamType.param_Zero) as CData<float, float>);
            m_oZoom = (CDataManger.s_DataManager.GetDataObject(EParamType.param_Zoom) as CData<int, string>);
            m_oDelay = (CDataManger.s_DataManager.GetDataObject(EParamType.param_Delay) as CData<float, float>);
            m_oProbeType = (CDataManger.s_DataManager.GetDataObject(EParamType.param_ProbeType) as CData<int, string>);
            m_oReflectorType = (CDataManger.s_DataManager.GetDataObject(EParamType.param_ReflectorType) as CData<int, string>);
            m_oReflectorDiameter = (CDataManger.s_DataManager.GetDataObject(EParamType.param_ReflectorDia) as CData<float, float>);
            m_oDeltaVk = (CDataManger.s_DataManager.GetDataObject(EParamType.param_DeltaVk) as CData<float, float>);
            m_oDeltaVt = (CDataManger.s_DataManager.GetDataObject(EParamType.param_DeltaVt) as CData<float, string>);
            m_oRegistrationLevel = (CDataManger.s_DataManager.GetDataObject(EParamType.param_Registration) as CData<float, string>);
            m_oWarningLevel = (CDataManger.s_DataManager.GetDataObject(EParamType.param_WarningLevel) as CData<float, float>);
            m_oSpecimenBlockACV = (CDataManger.s_DataManager.GetDataObject(EParamType.param_AcvSpec) as CData<float, float>);
            m_oCalBlockACV = (CDataManger.s_DataManager.GetDataObject(EParamType.param_AcvCalBlk) as CData<float, float>);


            m_oDgsMasterLiveStructure.m_eMode = EOperationalMode.mode_Normal;
            // make sure that the DASInterface is cleared
            m_DasInterface = new DASInterface();
            // Sets the multiplier to 1.0, sets the curve number, DAC and TVG values to 0 through
            // the chained assignment, and sets the waveform width to 275.
            m_DasInterface.fMeasCurveMultiplier = 1.0f;
            m_DasInterface.iSelectedCurveNumber = m_DasInterface.iDac = m_DasInterface.iTvg = 0;
            m_DasInterface.iWaveformWidth = 275;
        }

    }

}
