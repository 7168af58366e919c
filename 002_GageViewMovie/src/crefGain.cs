/*
 * Parameter type adding a public scan value; its gain helper always returns 0.
 */
namespace GageViewMovie
{
	public class CRefGain<TValueType, TValueListType> : CData<TValueType, TValueListType>
	{
		public float m_fScanValue;
		
		public CRefGain(EParamType eType) : base(eType) 
		{  
		}

		private static float GetGainValue()
		{
			return 0f;
		}
	}
}
