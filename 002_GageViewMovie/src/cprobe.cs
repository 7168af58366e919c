/*
 * Probe parameter whose choices come from a table loaded by dbUtil.LoadProbe for the parent
 * parameter's current numeric value. The selection is stored as a row index, and GetNumirecValue
 * turns that index back into the row's ProbeKey. In database data mode, unless m_bGeneral is set,
 * the index lives in a separate field, so each mode keeps its own selection. UpdateString also
 * caches the single and dual parameter rows for the chosen probe.
 */
using System;
using System.Data;


namespace GageViewMovie
{
	public class CProbe<TValueType, TValueListType> : CData<TValueType, TValueListType>
	{
		private DataTable m_dtProbe;
		private DataRow m_drProbeSingleParameters;
		private DataRow m_drProbeDualParameters;
		private float[] m_arrDualCoefficients = new float[7];
		
        public CProbe(EParamType eType) : base(eType) 
		{  
		}
		
		public override int CurrentVlaueListIndex
		{ 
			get 
			{
                if ((CDataManger.s_DataManager.m_eDataMode == EDataMode.dm_DataBase) && !m_bGeneral)
                    return m_nCurrentDbVlaueListIndex;
				return m_nCurrentVlaueListIndex; 
			}
			
			set
			{
                if ((CDataManger.s_DataManager.m_eDataMode == EDataMode.dm_DataBase) && !m_bGeneral)
                    m_nCurrentDbVlaueListIndex = value;
                else
					m_nCurrentVlaueListIndex = value;
			}
		}

        /// <summary>
        /// Returns 0 until SetValue or UpdateString has loaded the table, or whenever the index is
        /// outside its rows.
        /// </summary>
        public override object GetNumirecValue()
        {
			if(m_dtProbe != null) 
				if(m_dtProbe.Rows.Count > 0 && CurrentVlaueListIndex >= 0 && CurrentVlaueListIndex < m_dtProbe.Rows.Count)
					return Convert.ToInt32(m_dtProbe.Rows[CurrentVlaueListIndex]["ProbeKey"]);
			return 0;
        }

        public override bool SetValue(int nValue)
        {
            bool bRes = false;
			
			// Reloads on every call so the list matches the parent's current value.
			m_dtProbe = CDataManger.s_DataManager.dbUtil.LoadProbe(Convert.ToInt16(m_oParentData.GetNumirecValue()));
            // The filter only confirms the key exists; the row position is found by the scan
            // below, e.g. keys 5, 9, 12 and nValue 9 give index 1.
            DataRow[] arr = m_dtProbe.Select(string.Format("ProbeKey = '{0}'", nValue));
			
			if(arr != null && arr.Length != 0)
			{
                int i = 0;
				foreach(DataRow dr in m_dtProbe.Rows)
				{
					if(Convert.ToInt32(dr["ProbeKey"]) == nValue)
						break;
                    i++;
				}
                CurrentVlaueListIndex = i;
				Invalidate();
				bRes = true;
			}
			
			return(bRes);
        }

        public override void UpdateString(int nValue)
        {
			m_dtProbe = CDataManger.s_DataManager.dbUtil.LoadProbe(Convert.ToInt16(m_oParentData.GetNumirecValue()));
			
            if(m_dtProbe == null)
			{
				m_strValue = "";
				return;
			}
			
			DataRow[] arr = m_dtProbe.Select(string.Format("ProbeKey = '{0}'", nValue));
			
			if(arr != null && arr.Length != 0)
			{
                int i = 0;
				foreach(DataRow dr in m_dtProbe.Rows)
				{
					if(Convert.ToInt32(dr["ProbeKey"]) == nValue)
						break;
                    i++;
				}
                CurrentVlaueListIndex = i;
				
                if(m_dtProbe.Rows.Count > 0 && CurrentVlaueListIndex >= 0 && CurrentVlaueListIndex < m_dtProbe.Rows.Count)
				{
					m_strValue = m_dtProbe.Rows[CurrentVlaueListIndex]["Name"].ToString();
					
					// The index was just set to the matched row, so this returns nValue's key.
					int nProbeID = Convert.ToInt32(GetNumirecValue());
					m_drProbeSingleParameters = CDataManger.s_DataManager.dbUtil.GetProbeSingleParameters(nProbeID);
					m_drProbeDualParameters = CDataManger.s_DataManager.dbUtil.GetProbeDualParameters(nProbeID);
				}
				else m_strValue = "";
			}
			else m_strValue = "";
        }
	}
}
