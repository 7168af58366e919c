/*
 * Bundles one results record: five readings, three gain values, a leg type per gate, and live and
 * configured data for gate 1, gate 2 and the IF gate. Every class-typed field, m_StructInfo
 * included, is null until the filling code assigns it.
 */
namespace GageViewMovie
{
	public class cResultsData
	{	
		public cStructInfo m_StructInfo;

		public float m_fReading1;
		public float m_fReading2;
		public float m_fReading3;
		public float m_fReading4;
		public float m_fReading5;

		public float m_fGain;
		public float m_fRefGain;
		public float m_fScanDbGain;

		public LEG_TYPE m_eLegGate1;
		public LEG_TYPE m_eLegGate2;

		public cMeasGateRealTime m_MeasGate1RealTime;
		public cMeasGateRealTime m_MeasGate2RealTime;
		public cMeasGateRealTime m_MeasGateifRealTime;

		public cGateData m_Gate1Data;
		public cGateData m_Gate2Data;
		public cGateData m_GateifData;

		public float m_fFutureAvailable2;
		public float m_fFutureAvailable1;

		public int m_iFutureAvailable2;
		public int m_iFutureAvailable1;
	}
}
