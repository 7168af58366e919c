/*
 * Velocity parameter whose formatting follows the global unit held in s_DataManager.m_oUnitData.
 * The stored Value is in the inch unit, labelled in/µs. GetDisplayValue multiplies by 25400 in
 * millimetre mode and ConvertCurrentUnitToInch divides by 25400, so 0.25 shows as 6350 m/s.
 * UnitEffect updates the format, increment, label and precision when the unit changes and fires
 * numbered commands. The Get overrides give the same answers for any unit without changing state.
 * The constructor reads the unit data, so s_DataManager and its m_oUnitData must exist first.
 */
namespace GageViewMovie
{
	public class CVelocity<TValueType, TValueListType> : CData<TValueType, TValueListType>
	{
		EUnitType m_ePreviousUnit;
		public CVelocity(EParamType eType) : base(eType) 
		{
			// Previous unit already equals the current one and bDirty is false, so this only fires
			// command 102 and sets the enabled flag, leaving the format fields as the base set
			// them.
			m_ePreviousUnit = (EUnitType)CDataManger.s_DataManager.m_oUnitData.GetNumirecValue();
			UnitEffect(m_ePreviousUnit, false);
		}

		public override bool SetValue(float fnewValue)
		{
			bool bRes = base.SetValue(fnewValue);
			// Command 111 fires after every set, whether or not the base accepted the value.
			FireCommand(m_eParamType, 111);
			return bRes;
		}

        /// <summary>
        /// bDirty forces reformatting without a unit change; the microsecond unit reformats only
        /// when coming from millimetres and disables the object. The previous unit is updated last
        /// so the next call compares against this one.
        /// </summary>
        public void UnitEffect(EUnitType eCurrentUnit, bool bDirty)
        {
            switch (eCurrentUnit)
            {
                case EUnitType.UNIT_Inch: 
                    if((m_ePreviousUnit != EUnitType.UNIT_Inch) || bDirty)
                    {
                        m_strValueformat = "F4";
                        m_dIncrement = 0.0001f;
                        m_strUnit = "in/µs";
                        m_nMaxPrecision = 4;
                        FireCommand(m_eParamType, 62);
                    }

                    FireCommand(m_eParamType, 102);

                    m_bEnabledObject = true;
                    break;
                case EUnitType.UNIT_Millimeter:
                    if ((m_ePreviousUnit != EUnitType.UNIT_Millimeter) || bDirty)
                    {
                        m_strValueformat = "F0";
                        m_dIncrement = 1f;
                        m_strUnit = "m/s";
                        m_nMaxPrecision = 0;
                        FireCommand(m_eParamType, 63);
                    }

                    FireCommand(m_eParamType, 102);

                    m_bEnabledObject = true;
                    break;

                case EUnitType.UNIT_Microsecond: 
                    if ((m_ePreviousUnit == EUnitType.UNIT_Millimeter) || bDirty)
                    {
                        m_strValueformat = "F4";
                        m_dIncrement = 0.0001f;
                        m_strUnit = "in/µs";
                    }
                    m_bEnabledObject = false;
                    break;
                default:
                    break;
            }
            m_ePreviousUnit = eCurrentUnit;
        }

		public override string GetValueFormatString(EUnitType eUnit)
		{
			if(eUnit == EUnitType.UNIT_Millimeter) return "F0";
			else return "F4";
		}
		
		public override int GetMaximumPrecision(EUnitType eUnit)
		{
			if(eUnit == EUnitType.UNIT_Millimeter) return 0;
			else return 4;
		}
		
		public override float GetIncrement(EUnitType eUnit)
		{
			if(eUnit == EUnitType.UNIT_Millimeter) return 1f;
			else return 0.0001f;
		}
		
		public override string GetUnitString(EUnitType eUnit)
		{
			if(eUnit == EUnitType.UNIT_Millimeter) return "m/s";
			else return "in/µs";
		}
		
		public override float GetMaxValue(EUnitType eUnit)
		{
            // Both units bound the same range: 0.025 × 25400 = 635 and 0.6 × 25400 = 15240.
            if (eUnit == EUnitType.UNIT_Millimeter) return 15240f;
            else return 0.6f;
		}
		
		public override float GetMinValue(EUnitType eUnit)
		{
            if (eUnit == EUnitType.UNIT_Millimeter) return 635f;
            else return 0.025f;
		}
		
		private float ConvertCurrentUnitToInch(float fDisplayValue)
		{
			EUnitType eCurrentUnit = (EUnitType)CDataManger.s_DataManager.m_oUnitData.GetNumirecValue();
			
			float fRetVal = fDisplayValue;
			
			// Values not marked unit-dependent pass through unchanged.
			if(m_bUnitDependent)
			{
				if(eCurrentUnit == EUnitType.UNIT_Millimeter)
				{						
					fRetVal = fDisplayValue/25400f;
				}
			}
			
			return fRetVal;
		}

        /// <summary>
        /// The base class's microsecond conversion hook maps to the inch conversion for this
        /// parameter.
        /// </summary>
        protected override float ConvertCurrentUnitToMicroseconds(float fCurrentUnit)
        {
            return ConvertCurrentUnitToInch(fCurrentUnit);
        }
				
		public override float GetDisplayValue()
		{
			EUnitType eCurrentUnit = (EUnitType)CDataManger.s_DataManager.m_oUnitData.GetNumirecValue();
			float fReVal = Value;
			if(m_bUnitDependent)
			{
				if(eCurrentUnit == EUnitType.UNIT_Millimeter)
				{						
					fReVal =  fReVal * 25400f;
				}
			}
			return fReVal;
		}
	}
}
