/*
 * Holds the full instrument setup as flat public fields: float settings, short settings, enum
 * selections, SWITCH flags, and the data for gate 1, gate 2, the IF gate and m_optData. There is
 * no logic, so this class enforces no range, ordering or consistency rule between fields; any such
 * check belongs to the code that reads or writes it. On a new instance, numeric fields are 0 and
 * enum fields hold their zero value, while every class-typed field starts as null.
 */
namespace GageViewMovie
{
	public class cSetupData
	{
		/// <summary>
		/// Not allocated here, so m_StructInfo is null on a new cSetupData and must be assigned
		/// before it is dereferenced.
		/// </summary>
		public cStructInfo m_StructInfo;
	
		/// <summary>
		/// The three gain values are independent floats; nothing here combines them, so changing
		/// m_fGain leaves m_fRefGain and m_fScanDbGain as they were.
		/// </summary>
		public float m_fGain;
		public float m_fRefGain;
		public float m_fScanDbGain;
		public float m_fVelocity;
		public float m_fRange_us;
		public float m_fDelay_us;
		public float m_fZero_us;
		public float m_fAngle;
		public float m_fThick;
		public float m_fXValue;
		public float m_fCscDia;
		public float m_fPreZoomRange_us;
		public float m_fPreZoomDelay_us;
		public float m_fRawDataStart_us;
		public float m_fRawDataLength_us;
		public float m_fAlarmInterval_s;
		/// <summary>
		/// The two multiplication factors are stored separately and neither is derived from the
		/// other here, so updating one without the other leaves them out of step.
		/// </summary>
		public float m_fMultiFactor_us2thick;
		public float m_fMultiFactor_thick2us;
		public float m_fFrequency;
		public float m_fCscAlpha;
		public float m_fGifVelocity;
		public float m_fPreIfRunRange;
		public float m_fPreIfRunDelay;
		/// <summary>
		/// Low and high warning limits are separate fields with no check that low stays below high;
		/// the same holds for the DB grid pair below.
		/// </summary>
		public float m_fBScanLowWarningThick;
		public float m_fBScanHighWarningThick;
		public float m_fDBGridLowWarningThick;
		public float m_fDBGridHighWarningThick;
		public float m_fG2BeaGain;
		public float m_fBScanTakeReadingEvery;
		public float m_fBScanStartCoordinate;
		public float m_fBScanEncoderPulses;

		#region reserved value

		/// <summary>
		/// The reserved floats are numbered downward from 40 to 1 and hold 0 unless other code
		/// assigns them.
		/// </summary>
		public float m_fFutureAvailable40;
		public float m_fFutureAvailable39;
		public float m_fFutureAvailable38;
		public float m_fFutureAvailable37;
		public float m_fFutureAvailable36;
		public float m_fFutureAvailable35;
		public float m_fFutureAvailable34;
		public float m_fFutureAvailable33;
		public float m_fFutureAvailable32;
		public float m_fFutureAvailable31;
		public float m_fFutureAvailable30;
		public float m_fFutureAvailable29;
		public float m_fFutureAvailable28;
		public float m_fFutureAvailable27;
		public float m_fFutureAvailable26;
		public float m_fFutureAvailable25;
		public float m_fFutureAvailable24;
		public float m_fFutureAvailable23;
		public float m_fFutureAvailable22;
		public float m_fFutureAvailable21;
		public float m_fFutureAvailable20;
		public float m_fFutureAvailable19;
		public float m_fFutureAvailable18;
		public float m_fFutureAvailable17;
		public float m_fFutureAvailable16;
		public float m_fFutureAvailable15;
		public float m_fFutureAvailable14;
		public float m_fFutureAvailable13;
		public float m_fFutureAvailable12;
		public float m_fFutureAvailable11;
		public float m_fFutureAvailable10;
		public float m_fFutureAvailable9;
		public float m_fFutureAvailable8;
		public float m_fFutureAvailable7;
		public float m_fFutureAvailable6;
		public float m_fFutureAvailable5;
		public float m_fFutureAvailable4;
		public float m_fFutureAvailable3;
		public float m_fFutureAvailable2;
		public float m_fFutureAvailable1;

		#endregion

		/// <summary>
		/// These settings are 16-bit shorts, so each holds only -32768 to 32767; storing a larger
		/// int needs an explicit cast, which wraps when unchecked, so (short)40000 becomes -25536.
		/// </summary>
		public short m_iReject;
		public short m_iMeasurementRate;
		public short m_iPulserWidth;
		public short m_iEnergy;
		public short m_iWaveformGridWidth;
		public short m_iWaveformGridHeight;
		public short m_iWaveformWidth;
		public short m_iWaveformHeight;
		public short m_redMsrReadingBits;
		/// <summary>
		/// m_eFilterType_French and m_eXducerCurrent carry an m_e prefix but are declared short,
		/// not an enum, so any short value can be stored and no enum member name applies to it.
		/// </summary>
		public short m_eFilterType_French;
		public short m_eXducerCurrent;	

		#region reserved value

		/// <summary>
		/// The reserved ints run downward from 40 to 1 and are 32-bit, unlike the short fields just
		/// above.
		/// </summary>
		public int m_iFutureAvailable40;
		public int m_iFutureAvailable39;
		public int m_iFutureAvailable38;
		public int m_iFutureAvailable37;
		public int m_iFutureAvailable36;
		public int m_iFutureAvailable35;
		public int m_iFutureAvailable34;
		public int m_iFutureAvailable33;
		public int m_iFutureAvailable32;
		public int m_iFutureAvailable31;
		public int m_iFutureAvailable30;
		public int m_iFutureAvailable29;
		public int m_iFutureAvailable28;
		public int m_iFutureAvailable27;
		public int m_iFutureAvailable26;
		public int m_iFutureAvailable25;
		public int m_iFutureAvailable24;
		public int m_iFutureAvailable23;
		public int m_iFutureAvailable22;
		public int m_iFutureAvailable21;
		public int m_iFutureAvailable20;
		public int m_iFutureAvailable19;
		public int m_iFutureAvailable18;
		public int m_iFutureAvailable17;
		public int m_iFutureAvailable16;
		public int m_iFutureAvailable15;
		public int m_iFutureAvailable14;
		public int m_iFutureAvailable13;
		public int m_iFutureAvailable12;
		public int m_iFutureAvailable11;
		public int m_iFutureAvailable10;
		public int m_iFutureAvailable9;
		public int m_iFutureAvailable8;
		public int m_iFutureAvailable7;
		public int m_iFutureAvailable6;
		public int m_iFutureAvailable5;
		public int m_iFutureAvailable4;
		public int m_iFutureAvailable3;
		public int m_iFutureAvailable2;
		public int m_iFutureAvailable1;

		#endregion

		/// <summary>
		/// Ten reserved 16-bit slots numbered downward, limited to the short range of -32768 to
		/// 32767.
		/// </summary>
		public short m_i16FutureAvailable10;
		public short m_i16FutureAvailable9;
		public short m_i16FutureAvailable8;
		public short m_i16FutureAvailable7;
		public short m_i16FutureAvailable6;
		public short m_i16FutureAvailable5;
		public short m_i16FutureAvailable4;
		public short m_i16FutureAvailable3;
		public short m_i16FutureAvailable2;
		public short m_i16FutureAvailable1;
		public EScreenType m_eScreenType;
		public EReadingMode m_eReadingSelMode;

		/// <summary>
		/// Five EReadingType slots and, below, five E6LTReadingType slots are separate fields;
		/// nothing in this class chooses between the two sets or keeps them consistent.
		/// </summary>
		public EReadingType m_eReading1Type;
		public EReadingType m_eReading2Type;
		public EReadingType m_eReading3Type;
		public EReadingType m_eReading4Type;
		public EReadingType m_eReading5Type;

		public E6LTReadingType m_e6LTReading1Type;
		public E6LTReadingType m_e6LTReading2Type;
		public E6LTReadingType m_e6LTReading3Type;
		public E6LTReadingType m_e6LTReading4Type;
		public E6LTReadingType m_e6LTReading5Type;

		public EUnitType m_eUnitType;
		public EUnitType m_eVelocityUnitType;
		public EResolutionType m_eThicknessResType;
		public EResolutionType m_eAmplitudeResType;
		public EXAxisScaleType m_eXAxisScaleType;
		public EYAxisScaleType m_eYAxisScaleType;
		public RECTIFY_TYPE m_eRectifyType;

		/// <summary>
		/// Damp type and transmission mode each have a second field; the two copies are set
		/// independently and nothing here keeps them equal.
		/// </summary>
		public DAMP_TYPE m_eDampType;
		public DAMP_TYPE m_eDampType2;
		public MODE_TYPE m_eTransModeType;
		public MODE_TYPE m_eTransModeType2;
		public PULSER_SELECT m_ePulserSelect;
		public PULSER_TYPE m_ePulserType;
		public FILTER_TYPE m_eFilterType;

		public EFilterGroup m_eFilterGroup;

		public HOST_MEAS_TRIG_TYPE m_eHostMeasTrigType;

		public ECscMode m_eCscMode;
		public EWaveformAveraging m_eWaveformAveraging;
		public EAscanMode m_eAscanMode;
		public ECorrosionMode m_eCorrosionMode;
		public EGridSize m_eBScanGridSize;	
		public EScanDirection m_eBScanDirection;

		public EDisplayColor m_eBScanDisplayColor;
		public EDisplayColor m_eDBGridDisplayColor;
		public EGridSize m_eDBGridSize;
		public EScanMode m_eBScanMode;

		#region reserved value

		/// <summary>
		/// These reserved slots are declared int rather than an enum type, so any int can be
		/// stored; they run downward from 19 to 1.
		/// </summary>
		public int m_eFutureAvailable19;
		public int m_eFutureAvailable18;
		public int m_eFutureAvailable17;
		public int m_eFutureAvailable16;
		public int m_eFutureAvailable15;
		public int m_eFutureAvailable14;
		public int m_eFutureAvailable13;
		public int m_eFutureAvailable12;
		public int m_eFutureAvailable11;
		public int m_eFutureAvailable10;
		public int m_eFutureAvailable9;
		public int m_eFutureAvailable8;
		public int m_eFutureAvailable7;
		public int m_eFutureAvailable6;
		public int m_eFutureAvailable5;
		public int m_eFutureAvailable4;
		public int m_eFutureAvailable3;
		public int m_eFutureAvailable2;
		public int m_eFutureAvailable1;

		#endregion

		/// <summary>
		/// Each on/off setting is a SWITCH rather than bool, and a new instance holds SWITCH's
		/// default value for every flag until it is set.
		/// </summary>
		public SWITCH m_swRefGain;
		public SWITCH m_swPeakMemory;
		public SWITCH m_swScanning;
		public SWITCH m_swFreeze;
		public SWITCH m_swZoom;
		public SWITCH m_swAws;
		public SWITCH m_swBaselineCal;
		public SWITCH m_swAlarmBeep;
		public SWITCH m_swBaselineBreak;
		public SWITCH m_swMeasEnable;
		public SWITCH m_swPeakReset;
		public SWITCH m_swFilledLive;
		public SWITCH m_swFilledPeak;
		public SWITCH m_swManualPrf;
		public SWITCH m_swGetRawData;
		public SWITCH m_swCompositeAlarm;
		
		public SWITCH m_swReceiverPowerStrobe;
		public SWITCH m_swSRamPowerStrobe;
		public SWITCH m_swAnalogPowerEnable;
		public SWITCH m_swHighVoltagePowerStrobe;
		public SWITCH m_swReceiverDiffAmpPowerStrobe;
		public SWITCH m_swAToDPowerStrobe;
		public SWITCH m_swApi5ue;
		public SWITCH m_swPeakHold;
		public SWITCH m_swEss;
		public SWITCH m_swCscStatusOk;
		public SWITCH m_swTemplate;
		public SWITCH m_swInternalTest;

		public SWITCH m_swGateIfRun;
		public SWITCH m_swCorrosionGage;
		public SWITCH m_swBScan;
		public SWITCH m_swDBGrid;
		public SWITCH m_swCorrosionAutoMode;

		public SWITCH m_swCurveConnectZero;
		public SWITCH m_swBScanStopOnLos;
		public SWITCH m_swPullOutMode;

		#region reserved value

		/// <summary>
		/// Eighteen reserved SWITCH slots, numbered downward from 18 to 1.
		/// </summary>
		public SWITCH m_swFutureAvailable18;
		public SWITCH m_swFutureAvailable17;
		public SWITCH m_swFutureAvailable16;
		public SWITCH m_swFutureAvailable15;
		public SWITCH m_swFutureAvailable14;
		public SWITCH m_swFutureAvailable13;
		public SWITCH m_swFutureAvailable12;
		public SWITCH m_swFutureAvailable11;
		public SWITCH m_swFutureAvailable10;
		public SWITCH m_swFutureAvailable9;
		public SWITCH m_swFutureAvailable8;
		public SWITCH m_swFutureAvailable7;
		public SWITCH m_swFutureAvailable6;
		public SWITCH m_swFutureAvailable5;
		public SWITCH m_swFutureAvailable4;
		public SWITCH m_swFutureAvailable3;
		public SWITCH m_swFutureAvailable2;
		public SWITCH m_swFutureAvailable1;

		#endregion


		/// <summary>
		/// The three gate data fields and m_optData are references that this class never creates,
		/// so they start as null; assigning one object to two gate fields would make them share a
		/// single instance.
		/// </summary>
		public cGateData m_Gate1Data;
		public cGateData m_Gate2Data;
		public cGateData m_GateifData;
		public cOptData m_optData;
	}
}
