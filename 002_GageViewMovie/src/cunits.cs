using System;


namespace GageViewMovie
{
	/// <summary>
	/// Measurement-unit parameter; the overrides only forward to the base, and other parameters
	/// read its numeric value as an EUnitType.
	/// </summary>
	public class CUnits<TValueType, TValueListType> : CData<TValueType, TValueListType>
    {
        public CUnits(EParamType eType) : base(eType) 
		{  
		}

		#region Public functions/classes
        /// <summary>
        /// Sets the value of this parameter.
        /// </summary>
        /// <param name="fnewValue">New display value (given int display units).</param>
        /// <returns>A Boolean value indicating whether the request was accepted.</returns>
        public override bool SetValue(float fnewValue)
        {
            return base.SetValue(fnewValue);
        }
        /// <summary>
        /// Sets the value of this parameter.
        /// </summary>
        /// <param name="nNewValue">New display value..</param>
        /// <returns>A Boolean value indicating whether the request was accepted.</returns>
        public override bool SetValue(int nNewValue)
        {
            return base.SetValue(nNewValue);
        }
		#endregion
	}
}
