/*
 * Holds per-gate live measurement values as plain public fields, and groups one such record for
 * each of gate 1, gate 2 and the IF gate. Neither class has constructors or logic, so the three
 * gate references start as null and must be assigned before any of their fields are read.
 */
namespace GageViewMovie
{
	public class cMeasGateRealTime
	{
		public float m_fGateAmplitude_pct;
		public float m_fGateMinAmplitude_pct;
		public float m_fGateMaxAmplitude_pct;
		public float m_fGateSoundPath_us;
		public float m_fGateMinDepth_us;
		public float m_fGateMaxDepth_us;
		public float m_fGateCurveRatio;
		public float m_fGatePeakDepth_us;
		public int m_iGateCurvePosition;
		public int m_iGateCurveHeight;
		public float m_fGateSoundPath_Corrosion_us;
		public float m_fFutureAvailable5;
		public float m_fFutureAvailable4;
		public float m_fFutureAvailable3;
		public float m_fFutureAvailable2;
		public float m_fFutureAvailable1;

		public int m_iFutureAvailable5;
		public int m_iFutureAvailable4;
		public int m_iFutureAvailable3;
		public int m_iFutureAvailable2;
		public int m_iFutureAvailable1;

		public SWITCH m_swGateCrossing;
		public SWITCH m_swGateAlarmTriggered;
	}

	public class cMeasDataRealTime_storage
	{
		public cMeasGateRealTime m_MeasGate1RealTime;
		public cMeasGateRealTime m_MeasGate2RealTime;
		public cMeasGateRealTime m_MeasGateIFRealTime;
	}
}
