using System;
using System.Threading; 
using System.Globalization;
 
namespace GageViewMovie
{
	public class PanConvert
	{
		/// <summary>
		/// Captured once, no later than the class's first use; later changes to the thread culture
		/// are not seen by the separator logic below.
		/// </summary>
		static CultureInfo ci = Thread.CurrentThread.CurrentCulture;

		#region Boolean methods
		public static bool ToBoolean(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			return ToBoolean(obj.ToString());
		}

		public static bool ToBoolean(string str)
		{
			str = str.Trim();
			// Integer text maps to its sign, so "2" gives true while "0" and "-3" give false;
			// other non-blank text must read "true" or "false" in any case, or Convert.ToBoolean
			// throws.
			if (PanStringUtility.IsInteger(str))
			{
				str = (ToInteger(str) > 0)? "true":"false";
			}

			return str == ""?false:Convert.ToBoolean(str);		
		}
		#endregion
		
		#region Int32 methods
		public static Int32 ToInt32(object obj)
		{
			Int32 rtnVal = 0;
			if (obj != null)
			{
				// A float goes straight to Convert.ToInt32, which rounds ties to even and throws
				// on overflow, whereas other types take ToInteger's text parse, which yields 0 on
				// any failure.
				if (obj is float)
				{
					rtnVal = Convert.ToInt32((float)obj);
				}
				else
				{
					rtnVal = ToInt32(obj.ToString());
				}
			}
			
			return rtnVal;
		}
		
		public static Int32 ToInt32(string str)
		{
			return ToInteger(str);
		}
		#endregion
		
		#region Int16 methods
		public static Int16 ToInt16(object obj)
		{
			if (obj == null)
			{
				return 0;
			}
			return ToInt16(obj.ToString());
		}

		public static Int16 ToInt16(string str)
		{
			str = str.Trim();
			// Unlike ToInteger, this parse has no catch, so text that is not a whole number within
			// Int16 range throws.
			return str == ""?(short)0:Convert.ToInt16(str);
		}
		#endregion

		#region Integer methods
		public static Int32 ToInteger(object obj)
		{
			return ToInt32(obj);
		}		

		/// <summary>
		/// Parsing goes through Double first so decimal text such as "2.6" rounds to 3 instead of
		/// failing; any parse error or overflow yields 0.
		/// </summary>
		public static int ToInteger(string str)
		{
			int rtnValue = 0;

			try
			{
				str = str.Trim();
				// Convert.ToInt32(double) rounds ties to even, so "2.5" gives 2 and "3.5" gives 4;
				// a null string fails at Trim inside the try and also yields 0.
				rtnValue = str == ""?0:Convert.ToInt32(Convert.ToDouble(str));
			}
			catch
			{
				rtnValue = 0;
			}

			return rtnValue;
		}	

		#endregion 


		public static UInt32 ToUInt32(string str)
		{
			UInt32 rtnValue = 0;
			
			try
			{
				str = str.Trim();
				// Text is parsed directly, without a Double step, so "-1" overflows and "2.5"
				// fails its format; both are caught and give 0.
				rtnValue = str == ""?0:Convert.ToUInt32(str);
			}
			catch
			{
				rtnValue = 0;
			}
			
			return rtnValue;
		}	

		public static double ToDouble(object obj)
		{

			if (obj == null)
			{
				return 0.0;
			}
			return ToDouble(obj.ToString());
		}

		public static double ToDouble(string str)
		{
			double rtnValue = 0;

			try
			{
				str = str.Trim();
				rtnValue = str == ""?0:Convert.ToDouble(str);
			}
			catch
			{
				rtnValue = 0;
			}

			return rtnValue;
		}

		#region Single methods
		public static Single ToSingle(double dblData)
		{
			return ToSingle((float)dblData);
		}
		
		public static Single ToSingle(float fdata)
		{
			return ToSingle(fdata.ToString());
		}
		
		public static Single ToSingle(object obj)
		{
			return PanConvert.ToFloat(obj.ToString());
		}
		
		public static Single ToSingle(string str)
		{
			return PanConvert.ToFloat(str);
		}
		#endregion
		
		
		#region Float methods
		public static Single ToFloat(object obj)
		{
			if (obj == null)
			{
				return PanConvert.ToFloat("0.0");
			}
			return PanConvert.ToFloat(obj.ToString());
		}
		
		public static Single ToFloat(string str)
		{
			float rtnValue = 0;
			
			if (str != "")
			{
				// Counts the characters after the first separator in the untrimmed text, so
				// "12.345" gives 3; text with no separator counts its whole length, so "1234"
				// gives 4.
				int iDecimalPlaces = GetDecimalPlaces(str);
				
				// Only 15 decimal places max for floats
				if (iDecimalPlaces > 15)
				{
					// Math.Round(double, int) throws for more than 15 digits, so the count is
					// capped there.
					iDecimalPlaces = 15;
				}
				
				string strSep = ci.NumberFormat.NumberDecimalSeparator;
				
				// Loss-of-signal text such as "--.---" reads as 0 here.
				if (!IsLos(str))
				{
					try
					{
						// Both "." and "," become the culture's separator before Convert.ToSingle
						// parses with that culture, so "1.5" and "1,5" read alike.
						switch (strSep)
						{
							case ",":
							str = str.Trim().Replace(".", ",");
							break;
							case ".":
							str = str.Trim().Replace(",", ".");
							break;
						}
						
						rtnValue = Convert.ToSingle(str);
						rtnValue = (float)System.Math.Round(rtnValue, iDecimalPlaces);
						
						// When the rounded result prints in exponent form, the text is parsed
						// again with commas turned into dots and rounded again.
						if (rtnValue.ToString().IndexOf("E+") > -1)
						{
							str = str.Trim().Replace(",", ".");
							rtnValue = Convert.ToSingle(str);
							rtnValue = (float)System.Math.Round(rtnValue, iDecimalPlaces);
						}
					}
					catch
					{
						// The retry has no handler of its own, so text that still fails to parse
						// throws to the caller.
						rtnValue = Convert.ToSingle(str);
					}
				}
			}
			
			return rtnValue;
		}		
		#endregion
		
		#region DateTime methods
		public static DateTime ToDateTime(object obj)
		{
			return PanConvert.ToDateTime(obj.ToString());
		}
		
		public static DateTime ToDateTime(string str)
		{
			// Blank text gives the current local time; other text is parsed by the current culture
			// and throws if it is not a date.
			DateTime rtn = DateTime.Now;
			if (str.Trim() != "")
			{
				rtn = Convert.ToDateTime(str);
			}
			return rtn;
		}
		#endregion
		
		
		/// <summary>
		/// Dashes become zeros and separators are dropped, so "--.---" becomes "00000" and counts
		/// as loss of signal; zeros with no dash, such as "0.0", are a real zero, and text that is
		/// not numeric returns false.
		/// </summary>
		public static bool IsLos(string str)
		{
			bool bRtn = false;
			// For example, "-0.0" becomes "000" and is loss of signal, "-5" becomes "05" and is
			// not, and a lone "-" becomes "0" and is.
			string strNew = str.Replace('-', '0');
			strNew = strNew.Replace(".","");
			strNew = strNew.Replace(",","");
			
			if (strNew == "")
			{
				strNew = "0";
			}
			
			try
			{
				// The Int32 parse both checks that the remainder is all digits and that it is
				// zero; any other character makes it throw, which reads as false.
				bRtn = str.IndexOf('-') >= 0 && Convert.ToInt32(strNew) == 0;
			}
			catch
			{
				bRtn = false;
			}
			
			return bRtn;
		}
		
		public static string BoolToOnOffString(bool bValue)
		{
			if (bValue)
			{
				return "ON";
			}
			else 
			{
				return "OFF";
			}
		}
		
		public static string NumberDecimalSeparator
		{
			get 
			{
				return ci.NumberFormat.NumberDecimalSeparator;
			}
		}
		
		public static string SetNumberFormat(string str)
		{
			// Same normalisation as in ToFloat, except that any separator other than "," counts as
			// "." here.
			string strSep = ci.NumberFormat.NumberDecimalSeparator;
			
			if (strSep == ",")
			{
				str = str.Replace(".", ",");
			}
			else
			{
				str = str.Replace(",", ".");
			}
			return str;
		}
		
		// Determines the string decimal separator, either "." or "," 
		// depending upon the number format
		public static string GetDecimalSeparator(string strData)
		{
			// Any text containing "." reports "."; everything else, including text with neither
			// separator, reports ",".
			if (strData.IndexOf(".") >= 0)
			{
				return ".";
			}
			else
			{
				return ",";
			}
		}
		
		// Will count the number of decimal places and return the int
		// value for the amount.
		public static int GetDecimalPlaces(string strData)
		{
			string strDecSeparator = GetDecimalSeparator(strData);
			int iPos = strData.IndexOf(strDecSeparator) + 1;
			return strData.Length - iPos;
		}
		
		public static UInt32 Epoch4CharToUint32(string strData)
		{
			UInt32 ulData = 0;
			int iLengthP1 = strData.Length;
			
			char[] vals = strData.ToCharArray();
			
			for (int i = iLengthP1; i > 0; i--)
			{
				// Each character minus 'A' is one hex digit, most significant first, so "BA" gives
				// 1*16 + 0 = 16; up to eight characters fit in 32 bits.
				UInt32 ulVal = Convert.ToUInt32(vals[iLengthP1 - i]) - 65;
				ulData += ulVal * (1u << ((i - 1) * 4));
			}
			
			return ulData;
		}     
		
		public static UInt32 Epoch3CharToUint32(string strData)
		{
			UInt32 ulData = 0;
			int iLengthP1 = strData.Length;
			
			char[] vals = strData.ToCharArray();
			
			for (int i = iLengthP1; i > 0; i--)
			{
				// Same scheme with '0' as the zero digit: "12" gives 1*16 + 2 = 18.
				UInt32 ulVal = Convert.ToUInt32(vals[iLengthP1 - i]) - 48;
				ulData += ulVal * (1u << ((i - 1) * 4));
			}
			
			return ulData;
		}     

		public static long ASCIIStringToInteger(string strData)
		{
			long lData = 0;
			
			if (PanStringUtility.IsInteger(strData))
			{
				lData = long.Parse(strData);
			}
			else
			{
				int i = 0;
				int iBaseDistance = 90; 
				char[] cVals = strData.ToCharArray();

				// The rightmost character is the lowest base-90 digit, so "AB" gives 66 + 65*90 =
				// 5916.
				for(int x = cVals.Length - 1; x >= 0; x--)
				{
					int iCVal = cVals[x];
					long iBaseN = (long)Math.Pow(iBaseDistance, i++);
					
					lData += (iCVal * iBaseN);
				}
			}
			
			return lData;
		}     
		
		#region EpochStringToAScan
		public static float[] Epoch3StringToAScan(string strData)
		{
			return EpochStringToAScan(strData, 220, 48);
		}

		public static float[] Epoch4StringToAScan(string strData)
		{
			return EpochStringToAScan(strData, 275, 65);
		}

		public static float[] EpochStringToAScan(string strData, int nLength, int iOffset)
		{
			return EpochStringToAScan(strData, nLength, iOffset, 1.0f);
		}
		
		public static float[] EpochStringToAScan(string strData, int nLength, int iOffset, float fMult)
		{
			float[] fData;
			
			try
			{
				strData = strData.Replace("\r\n","");
				
				fData = new float[nLength];
				int i,j = 0;
				// Each character pair is one sample, high digit first: with offset 65, "BC" gives
				// 16*1 + 2 = 18, times fMult. Short text leaves trailing zeros, and an odd last
				// character is ignored.
				for (i = 0; i < strData.Length - 1; i += 2)
				{
					char[] cpData = strData.ToCharArray(i, 1);
					int ipCVal = Convert.ToInt32(cpData[0]) - iOffset;
	                
					char[] cData = strData.ToCharArray(i + 1, 1);
					int iCVal = Convert.ToInt32(cData[0]) - iOffset;
	                
					fData[j++] = fMult*((16* ipCVal) + iCVal);
				}
			}
			catch
			{
				// Any failure, including more than nLength pairs, which overruns the array,
				// returns a one-element zero array instead of throwing.
				fData = new float[1];
			}
			
			return fData;
		}
		
		#endregion
		
		public static UInt64[] Epoch4StringToUint32(string strData, int nLength)
		{
			int iK = 0;
			UInt64[] fData = new UInt64[nLength];
			
			int i =0;
			// Reads nLength fixed 8-character groups; text shorter than nLength*8 makes Substring
			// throw, with no catch here.
			for (i = 0; i < nLength*8; i += 8)
			{
				fData[iK++] = Epoch4CharToUint32(strData.Substring(i, 8));
			}
			
			return fData;
		}
		
		#region epoch3 or epoch4 string to RF
		private static float[] EpochStringToRF(string strData, int nLength, int iOffset)
		{
			float[] fData; 
			try
			{
				strData = strData.Replace("\r\n","");
				// Even slots come from characters 0 to 2n-1 and odd slots from 2n to 4n-1; with
				// offset 65 and nLength 2, "ABACBBBC" gives 1, 17, 2, 18.
				fData = new float[2*nLength];
				int iK = 0;
				
				int i = 0;
				for (i = 0; i < nLength*2; i += 2)
				{
					// First Byte
					char[] cpData = strData.ToCharArray(i, 1);
					char[] cData = strData.ToCharArray(i + 1, 1);
					int ipCVal = Convert.ToInt32(cpData[0]) - iOffset;
					int iCVal = Convert.ToInt32(cData[0]) - iOffset;
	                
					fData[iK++] = (16* ipCVal) + iCVal;

					// Second Byte (2* nLength = offset)
					char[] cpData2 = strData.ToCharArray(i + (2* nLength), 1);
					cData = strData.ToCharArray(i + 1 + (2* nLength), 1);
					ipCVal = Convert.ToInt32(cpData2[0]) - iOffset;
					iCVal = Convert.ToInt32(cData[0]) - iOffset;
	                
					fData[iK++] = (16* ipCVal) + iCVal;
				}

				
			}
			catch
			{
				fData = new float[1];
			}
			
			return fData;
		}
		
		public static float[] Epoch4StringToRF(string strData)
		{
			return EpochStringToRF(strData, 275, 65);
		}
		
		public static float[] Epoch3StringToRF(string strData)
		{
			return EpochStringToRF(strData, 220, 48);
		}
		#endregion
		
		public static String IntegerToEpoch4String(int iValue)
		{
			// Inverse of one Epoch4 sample pair: 18 gives 'B' (1) and 'C' (2), so "BC".
			int iTopVal = iValue / 16;
			int iBottomVal = iValue % 16;

			char c = (char)(iTopVal + 65);
			char cp = (char)(iBottomVal + 65);

			return c.ToString() + cp.ToString();
		}
		
		public static float ToMultiplier(float fValue)
		{
			// Converts decibels to an amplitude factor, 10^(v/20): 20 gives 10 and 6 gives about
			// 1.995.
			return PanConvert.ToSingle(Math.Pow(10, fValue / 20.0f));
		}
		#region methods for converting values to and from the LTC42 display
		public static string FormatLTCString(float fValue, float fLosValue)
		{
			// The LOS value is matched by exact float equality and shown as dashes; whole values
			// gain ".0", so 5 becomes "5.0".
			string strValue = fValue == fLosValue?"--.---":fValue.ToString();			
			if (fValue != fLosValue && strValue.IndexOf(ci.NumberFormat.NumberDecimalSeparator) < 0)
			{
				strValue += ".0";
			}
			return strValue;
		}
		
		public static string FormatLTCString(float fValue, float fLosValue, int iMaxLen)
		{
			string strValue = FormatLTCString(fValue, fLosValue);		
			// Cuts rather than rounds: "3.14159" with a limit of 4 gives "3.14".
			if (strValue.Length > iMaxLen)
			{
				strValue = strValue.Substring(0, iMaxLen);
			}
			return strValue;
		}
		
		public static float FormatLTCFloat(string strValue, float fLosValue)
		{
			if (IsLos(strValue))
			{
				return fLosValue;
			}
			else
			{
				return ToFloat(strValue);
			}
		}
		
		public static string FormatLTCFloat(float fValue, string strFormat, int iMaxLength)
		{
			// Padding, then cutting, makes the result exactly iMaxLength characters wide.
			string strValue = fValue.ToString(strFormat).PadRight(iMaxLength);
			if (strValue.Length > iMaxLength)
			{
				strValue = strValue.Substring(0, iMaxLength);
			}
			return strValue;
		}
		#endregion
		
		public static float[] ThicknessGageStringToAscan(string strWave, int iOffset)
		{
			char[] cData = strWave.ToCharArray();
			float[] fData = new float[cData.Length];
			
			for (int i = 0; i < cData.Length; i++)
			{
				fData[i] = Convert.ToInt32(cData[i]) - iOffset;
			}
			
			return fData; 
		}
		
		public static void SwapValues(ref float fValue1, ref float fValue2)
		{
			float fSwap = fValue2;
			fValue2 = fValue1;
			fValue1 = fSwap;
		}

		public static float UnitsValueStringToFloat(string str)
		{
			str = str.ToUpper();
			// The text is upper-cased, then "/US" is stripped first, so "0.2330in/us" becomes
			// "0.2330" before ToFloat.
			str = str.Replace("/US", "");
			str = str.Replace("IN", "");
			str = str.Replace("MM", "");
			
			return ToFloat(str);
		}
        
		public static Int32 VersionStringToNumber(string str)
		{
			int iVersionNumber = 0;
			if (str != "")
			{
				int iDivisor = 1;
				string[] str1Array = str.Split('.');
				// Parts weigh 1, 10 and 100 from the right, so "1.2.3" gives 3 + 20 + 100 = 123;
				// parts that are not numbers count as 0 through ToInteger.
				for (int i = str1Array.Length - 1; i > -1; i--)
				{
					iVersionNumber += (iDivisor * ToInteger(str1Array[i]));
					iDivisor *= 10;
				}				
			}
			return iVersionNumber;
		}
	}
}
