/*
 * Pattern checks decide whether text holds only hex digits, decimal digits, letters or number-like
 * characters, building a fresh Regex on each call, and every char overload forwards to its string
 * form. Most string checks look for any character outside a class, so they reject stray characters
 * but accept the empty string unless a second pattern or test demands a digit. The remaining
 * helpers scan an array of text lines for those starting with a given prefix, returning the first,
 * all, their concatenation, or the run from a start marker to an "EOB" line.
 */
using System;
using System.Globalization;
using System.Threading;
using System.Text.RegularExpressions;

namespace GageViewMovie
{
	public class PanStringUtility
	{
		static CultureInfo ci = Thread.CurrentThread.CurrentCulture;
		
		public static bool IsHexNumber(char ch)
		{
			return IsHexNumber(ch.ToString());	
		}
		
		public static bool IsHexNumber(string strToCheck)
		{
			// Any character outside 0-9 and a-f in either case fails the check, so the empty
			// string passes.
			Regex _NotANumberHex = new System.Text.RegularExpressions.Regex("[^a-fA-F0-9]");
			return !_NotANumberHex.IsMatch(strToCheck);
		}
		
		public static bool IsNaturalNumber(char ch)
		{
			return IsNaturalNumber(ch.ToString());
		}
		
		public static bool IsNaturalNumber(string strNumber)
		{
			Regex NotANumber = new System.Text.RegularExpressions.Regex("[^0-9]");
			// Digits only, with at least one non-zero digit: "007" passes, while "000" and ""
			// fail.
			Regex NaturalNumber = new System.Text.RegularExpressions.Regex("0*[1-9][0-9]*");
			return (!NotANumber.IsMatch(strNumber) && NaturalNumber.IsMatch(strNumber));
		}
		
		public static bool IsWholeNumber(char ch)
		{
			return IsWholeNumber(ch.ToString());
		}
		
		public static bool IsWholeNumber(string strNumber)
		{
			// A Whole number is composed of numbers
			Regex NotANumber = new System.Text.RegularExpressions.Regex("[^0-9]");
			// Empty text fails here explicitly; "0" and "007" pass, while signs or separators
			// fail.
			if (strNumber == "")
			{
				return false;
			}
			
			if (NotANumber.IsMatch(strNumber))
			{
				return false;
			}
			
			return true;
		}

		public static bool IsPositiveWholeNumber(char ch)
		{
			return IsPositiveWholeNumber(ch.ToString());
		}
		
		public static bool IsPositiveWholeNumber(string str)
		{
			bool bReal = IsWholeNumber(str);
			bool bPositive = IsPositiveNumber(str);
			return ((bReal) && (bPositive));			
		}

		public static bool IsInteger(char ch)
		{
			return IsInteger(ch.ToString());
		}
		
		public static bool IsInteger(string strNumber)
		{
			Regex NotANumber = new System.Text.RegularExpressions.Regex("[^0-9-]");
			// An optional single leading minus, then digits: "-12" passes, while "-", "1-2" and ""
			// fail.
			Regex Integer = new System.Text.RegularExpressions.Regex("^-[0-9]+$|^[0-9]+$");
			return (!NotANumber.IsMatch(strNumber) && Integer.IsMatch(strNumber));
		}

		public static bool IsPositiveNumber(char ch)
		{
			return IsPositiveNumber(ch.ToString());
		}
		
		public static bool IsPositiveNumber(string strNumber)
		{
			// A Postive number is composed of all the numbers and a 
			// decimal point, everything else is bullshit

			strNumber = strNumber.Replace(',', '.');
			
			// A real number is composed of a number and at most one
			// separator.
			Regex NotANumber = new System.Text.RegularExpressions.Regex("[^0-9.]");
			// Commas were turned into dots above, so "1,5" passes; text must end in a digit and
			// have at most one separator, so ".5" passes while "5.", "1.2.3" and any minus sign
			// fail.
			Regex PositiveNumber = new System.Text.RegularExpressions.Regex("^[.][0-9]+$|[0-9]*[.]*[0-9]+$");
			Regex BadPostiveNumber = new System.Text.RegularExpressions.Regex("[0-9]*[.][0-9]*[.][0-9]*");
			
			return (!NotANumber.IsMatch(strNumber) && 
			        PositiveNumber.IsMatch(strNumber) && 
			        !BadPostiveNumber.IsMatch(strNumber));
		}

		public static bool IsNumber(char ch)
		{
			return IsNumber(ch.ToString());
		}
		
		public static bool IsNumber(object oNumber)
		{
			bool bRtn = false;
			// Null reports false rather than throwing.
			if (oNumber != null)
			{
				bRtn = IsNumber(oNumber.ToString());				
			}
			
			return bRtn;
		}
		
		public static bool IsNumber(string strNumber)
		{
			// A real number is composed of a number and at most one
			// separator.
			
			string strNewNumber = strNumber.Replace(',', '.');
			
			Regex NotANumber = new System.Text.RegularExpressions.Regex("[^0-9.-]");
			Regex BadRealNumber = new System.Text.RegularExpressions.Regex("[0-9]*[.][0-9]*[.][0-9]*");
			Regex BadIntNumber = new System.Text.RegularExpressions.Regex("[0-9]*[-][0-9]*[-][0-9]*");
			
			string strRealNumber = "^([-]|[.]|[-.]|[0-9])[0-9]*[.]*[0-9]+$";
			string strIntNumber = "^([-]|[0-9])[0-9]*$";
			// Allows one leading minus and one separator, counting commas as dots: "-.5" and "1,5"
			// pass, "5-" fails, and a lone "-" passes the integer pattern.
			Regex Number = new System.Text.RegularExpressions.Regex("(" + strRealNumber + ")|(" + strIntNumber + ")");
			
			return (!NotANumber.IsMatch(strNewNumber) && 
			        !BadRealNumber.IsMatch(strNewNumber) && 
			        !BadIntNumber.IsMatch(strNewNumber) && 
			        Number.IsMatch(strNewNumber));
		}
		
		public static bool IsAlpha(char ch)
		{
			return IsAlpha(ch.ToString());
		}
		
		public static bool IsAlpha(string strToCheck)
		{
			// This method will check if the checked data is Alpha ''(a-z or A-Z)''
			Regex _NotANumberString = new System.Text.RegularExpressions.Regex("[^a-zA-Z]");
			// Only ASCII letters pass, so accented letters fail, and the empty string passes.
			return !_NotANumberString.IsMatch(strToCheck);
		}
		
		public static bool IsUpperAlpha(char ch)
		{
			return IsUpperAlpha(ch.ToString());
		}
		
		public static bool IsUpperAlpha(string strToCheck)
		{
			// This method will check if the checked data is Alpha ''(A-Z)''
			Regex _NotANumberString = new System.Text.RegularExpressions.Regex("[^A-Z]");
			return !_NotANumberString.IsMatch(strToCheck);
		}
		
		public static bool IsLowerAlpha(char ch)
		{
			return IsLowerAlpha(ch.ToString());
		}
		
		public static bool IsLowerAlpha(string strToCheck)
		{
			// This method will check if the checked data is Alpha ''(a-z)''
			Regex _NotANumberString = new System.Text.RegularExpressions.Regex("[^a-z]");
			return !_NotANumberString.IsMatch(strToCheck);
		}
		
		public static bool IsAlphaNumeric(char ch)
		{
			return IsAlphaNumeric(ch.ToString());
		}
		
		public static bool IsAlphaNumeric(string strToCheck)
		{
			// This method will check if the checked data is AlphaNumeric ''(a-z or A-Z ' and ' 0-9)''
			Regex _isAlphaNumeric = new System.Text.RegularExpressions.Regex("[^a-zA-Z0-9]");
			return !_isAlphaNumeric.IsMatch(strToCheck);
		}
		
		public static bool IsValidRealKeyPress(char ch)
		{
			bool bRtn = true;
			// Accepts digits, '-' and '.', since IsNumber passes a lone digit or "-"; a ','
			// becomes "." inside IsNumber, which fails alone, so a comma key is rejected.
			if (!IsNumber(ch) && ch != '.')
			{
				bRtn = false;
			}
			return bRtn;
		}
		
		public static string GetRemainingStringAfterChar(char p, string strOriginal)
		{
			string strRtn = strOriginal;
			
			// Only the first occurrence counts: '=' in "a=b=c" leaves "b=c"; without the
			// character, the input comes back whole.
			int nPos = strRtn.IndexOf(p);
			if (nPos > -1)
			{
				strRtn = strRtn.Substring(nPos + 1);
			}
			
			return strRtn;
		}

		public static string GetBlockData(string[] strPackets, string strSearch)
		{
			string strRtn = "";
			foreach (string s in strPackets)
			{
				if (s.StartsWith(strSearch))
				{
					// Matching lines are joined in order with no separator; no match gives "".
					strRtn += s;
				}
			}
			
			return strRtn;
		}
		
		/// <summary>
		/// Returns the lines from the first start marker through the next "EOB" line; with no start
		/// marker, or no "EOB" after it, it returns null.
		/// </summary>
		public static string[] GetFTPBlock(string[] strPackets, string strSOB)
		{
			string[] strRtn = null;
			
			int iIndex = GetBlockIndex(strPackets, strSOB);
			// The end search starts at the start line itself, so a start line that also begins
			// with "EOB" forms a one-line block.
			int iEnd = (iIndex > -1) ? GetBlockIndex(strPackets, "EOB", iIndex) : -1;
			if (iEnd > -1)
			{
				strRtn = new string[(iEnd - iIndex + 1)];
				for (int i = iIndex; i <= iEnd; i++)
				{
					strRtn[i - iIndex] = strPackets[i];
				}
			}
			
			return strRtn;
		}

		private static int GetBlockIndex(string[] strPackets, string strSearch, int iStart)
		{
			int iRtn = -1;
			// Returns the first line at or after iStart that begins with strSearch, or -1 if none
			// does.
			for (int i = iStart; i < strPackets.Length; i++)
			{
				if (strPackets[i].StartsWith(strSearch))
				{
					iRtn = i;
					break;
				}
			}
			return iRtn;
		}
		
		public static int GetBlockIndex(string[] strPackets, string strSearch)
		{
			return GetBlockIndex(strPackets, strSearch, 0);
		}
		
		public static string GetPacket(string[] strLines, string strPacketName)
		{
			string strPacket = "";
			foreach (string s in strLines)
			{
				if (s.StartsWith(strPacketName))
				{
					// Stops at the first match; no match gives "" rather than null.
					strPacket = s;
					break;
				}
			}
			return strPacket;
		}
				
		public static string[] GetPackets(string[] strLines, string strPacketName)
		{
			System.Collections.ArrayList iPositions = new System.Collections.ArrayList();
			string[] strPackets = null;
			
			for (int i = 0; i < strLines.Length; i++)
			{
				if (strLines[i].StartsWith(strPacketName))
				{
					// The first pass records matching indices so the result array can be sized
					// exactly; with no match the method returns null, unlike GetPacket's empty
					// string.
					iPositions.Add(i);
				}
			}
			
			if (iPositions.Count > 0)
			{
				strPackets = new string[iPositions.Count];
				for (int i = 0; i < iPositions.Count; i++)
				{
					strPackets[i] = strLines[(int)iPositions[i]];
				}
			}
			return strPackets;
		}
	}
}
