/*
 * Static helpers for a waveform display and its settings: a folder picker, lenient
 * string-to-number parsing, fixed-decimal formatting, unit scaling, and packing a version string
 * into one integer. The geometry path starts at ComputeGridLegPixels, which turns thickness and
 * angle (or a stored CSC value) into a first-leg time through Thick2Us. It then maps that time and
 * its multiples to columns with us2pixel_NoZero. Every step reads the same cSetupData, so range,
 * delay, velocity and grid width must be set before markers are computed. Parse failures come back
 * as zero, and exceptions are reported through Global.DisplayError.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using GageViewMovie;

namespace GageViewMovie
{
    public class PanHelper
    {
        public enum OfficeComponent
        {
            Word = 0,
            Excel = 1,
            PowerPoint = 2,
            Outlook = 3
        }

        /// <summary>
        /// The dialog opens at strCurSelDir; any result other than OK returns an empty string. The
        /// dialog is disposed before returning in both cases.
        /// </summary>
        public static string GetLocation(string strCurSelDir, string strFolderDesc)
        {
            string res = "";
            FolderBrowserDialog dlg = new FolderBrowserDialog();
            dlg.SelectedPath = strCurSelDir;
            dlg.ShowNewFolderButton = true;
            dlg.Description = strFolderDesc;
            if (dlg.ShowDialog().ToString() == "OK")
            {
                res = dlg.SelectedPath;
            }
            dlg.Dispose();
            return res;
        }
        /// <summary>
        /// Returns a float parsed with the current culture; empty text gives 0, and so does
        /// unparsable text, because TryParse sets res to 0 on failure. A null string throws at
        /// Length, which is caught and reported, then 0 is returned.
        /// </summary>
        public static float ConvertToDouble(string strValue)
        {
            try
            {
                if (strValue.Length == 0)
                    return (0);

                float res;
                float.TryParse(strValue, out res);
                return (res);
            }
            catch (Exception e)
            {
                Global.DisplayError(e);
            }
            return (0);
        }

        /// <summary>
        /// Same rules as ConvertToDouble, but whole numbers only: "12.5" fails int.TryParse and
        /// yields 0.
        /// </summary>
        public static int ConvertToInt(string strValue)
        {
            try
            {
                if (strValue.Length == 0)
                    return (0);

                int res;
                int.TryParse(strValue, out res);
                return (res);
            }
            catch (Exception e)
            {
                Global.DisplayError(e);
            }
            return (0);
        }

        /// <summary>
        /// The enum's underlying integer is used as the decimal count, so only values 0 to 4 give a
        /// matching format.
        /// </summary>
        public static string ConvertToString(EResolutionType eThicknessResType, float fValue)
        {
            return ConvertToString((int)eThicknessResType, fValue);
        }
        /// <summary>
        /// Rounds to the chosen number of decimals with the current culture's separator, e.g.
        /// 3.14159 with 2 gives "3.14". Any other count, negative included, falls back to one
        /// decimal.
        /// </summary>
        public static string ConvertToString(int iDecimalPlace, float fValue)
        {
            string res = "";
            if (iDecimalPlace == 0)
            {
                res = fValue.ToString("0");
            }
            else if (iDecimalPlace == 1)
            {
                res = fValue.ToString("0.0");
            }
            else if (iDecimalPlace == 2)
            {
                res = fValue.ToString("0.00");
            }
            else if (iDecimalPlace == 3)
            {
                res = fValue.ToString("0.000");
            }
            else if (iDecimalPlace == 4)
            {
                res = fValue.ToString("0.0000");
            }
            else
            {
                res = fValue.ToString("0.0");
            }
            return (res);
        }

        /// <summary>
        /// Inch and millimetre values are both multiplied by MultiFactor, e.g. 2.0 with factor 25.4
        /// gives 50.8. Microsecond values and any unit not listed are returned unchanged.
        /// </summary>
        public static float ConvertValueToNewUnit(EUnitType UnitType, float fvalue, float MultiFactor)
        {

            float fReturn = fvalue;

            switch (UnitType)
            {
                case EUnitType.UNIT_Inch:
                    {
                        fReturn = fvalue * MultiFactor;
                    }
                    break;
                case EUnitType.UNIT_Millimeter:
                    {
                        fReturn = fvalue * MultiFactor;
                    }
                    break;
                case EUnitType.UNIT_Microsecond:
                    {
                        fReturn = fvalue;
                    }
                    break;
            }
            return fReturn;
        }

        /// <summary>
        /// Microsecond units pass through. In through mode the sound crosses the part once, so time
        /// is thickness over velocity; otherwise the path is doubled. Thickness 10 at velocity 5
        /// gives 2 in through mode and 4 in all other modes.
        /// </summary>
        public static float Thick2Us(cSetupData setupData, float fThick)
        {
            if (setupData.m_eUnitType == EUnitType.UNIT_Microsecond)
            {
                return fThick;
            }
            if (setupData.m_eTransModeType == MODE_TYPE.MODE_THROUGH)
            {
                return fThick / setupData.m_fVelocity;
            }
            return (float)(fThick * 2.0 / setupData.m_fVelocity);
        }

        /// <summary>
        /// The grid spans 1.1 times the range starting at the delay, and the pixel is rounded by
        /// adding 0.5 before truncating. Width 550, range 100, delay 0 and 50 us give 5 pixels per
        /// us, so 250.5 becomes 250. Results are clamped to 0 through width minus 1, so a time past
        /// the visible range lands on the last column.
        /// </summary>
        static int us2pixel_NoZero(cSetupData setupData, float fUsValue)
        {
            int iCurXpos = 0;
            // calculate horz position in pixels based on time in us 
            float time2pixel = setupData.m_iWaveformGridWidth / (float)(setupData.m_fRange_us*1.1);
            float temp_pixel = (fUsValue - setupData.m_fDelay_us) * time2pixel;
            temp_pixel = temp_pixel + 0.5f;
            iCurXpos = (int)temp_pixel;
            if (iCurXpos < 0)
                iCurXpos = 0;
            if (iCurXpos >= setupData.m_iWaveformGridWidth)
                iCurXpos = setupData.m_iWaveformGridWidth - 1;
            return (iCurXpos);
        }

        /// <summary>
        /// Fallback that places one marker at the time equal to the range value and reports one
        /// valid entry.
        /// </summary>
        static int GetPixelsForInvalidSetup(cSetupData setupData, int[] pixelarray)
        {
            int p1Pixel = us2pixel_NoZero(setupData, setupData.m_fRange_us);
            if ((p1Pixel < 0) || (p1Pixel >= setupData.m_iWaveformGridWidth))
                return (0);

            pixelarray[0] = p1Pixel;
            return 1;
        }

        // return how many values are valid
        public static int ComputeGridLegPixels(cSetupData setupData, int[] pixelarray)
        {
            // initialize
            pixelarray[0] = -1;
            // Every slot starts at -1 so entries past the returned count read as unused; the array
            // needs at least four elements.
            pixelarray[1] = -1;
            pixelarray[2] = -1;
            pixelarray[3] = -1;

            // A zero angle or zero thickness gives no leg geometry, so only the single fallback
            // marker is produced.
            float offset_x = setupData.m_fAngle;
            if ((setupData.m_fThick == 0) || (offset_x == 0))
            {
                return GetPixelsForInvalidSetup(setupData, pixelarray);
            }

            // The angle is in degrees, and the constant is pi over 180. Dividing by the cosine
            // stretches the thickness into the slanted path, e.g. 60 degrees doubles it.
            float offset_x_d_cos = (float)(1.0 / Math.Cos(offset_x * 0.017453292519943295));
            // calculate distance in us for first leg
            float us_value;
            // With CSC on, m_fCscAlpha is used directly as the first-leg time, but only when its
            // status switch is ON; otherwise the fallback marker is used.
            if (setupData.m_eCscMode == ECscMode.CSC_Off)
            {
                // csc off, 1st leg is thickness
                us_value = Thick2Us(setupData, setupData.m_fThick) * offset_x_d_cos;
            }
            else
            {
                // csc on, 1st leg is cscValue
                if (setupData.m_swCscStatusOk != SWITCH.ON)
                {
                    return GetPixelsForInvalidSetup(setupData, pixelarray);
                }
                us_value = setupData.m_fCscAlpha;
            }
            // convert to pixels on graph
            int iXPixel = us2pixel_NoZero(setupData, us_value);
            if ((iXPixel < 0) || (iXPixel >= setupData.m_iWaveformGridWidth))
                return (0);  // no valid values

            pixelarray[0] = iXPixel;

            iXPixel = us2pixel_NoZero(setupData, (float)(us_value * 2.0));
            if ((iXPixel < 0) || (iXPixel >= setupData.m_iWaveformGridWidth))
                return (1);  // one valid value
            pixelarray[1] = iXPixel;

            iXPixel = us2pixel_NoZero(setupData, (float)(us_value * 3.0));
            if ((iXPixel < 0) || (iXPixel >= setupData.m_iWaveformGridWidth))
                return (2);  // two valid values
            pixelarray[2] = iXPixel;

            iXPixel = us2pixel_NoZero(setupData, (float)(us_value * 4.0));
            if ((iXPixel < 0) || (iXPixel >= setupData.m_iWaveformGridWidth))
                return (3);  // three valid values
            pixelarray[3] = iXPixel;

            // else all 4 valid
            int iIndex = 0;
            // At this point all four slots were written, so the count is four.
            for (int ii = 0; ii < 4; ii++)
            {
                if (pixelarray[ii] != -1)
                    iIndex += 1;
            }
            return (iIndex);
        }

        /// <summary>
        /// Off and amplitude readings show no decimals (RES_x), and dB-to-curve and weld readings
        /// show one (RES_x_x). Distance and depth readings, and any value not listed, keep the
        /// thickness resolution passed in.
        /// </summary>
        public static EResolutionType GetReadingDecimal(EUnitType eCurUnitType, EReadingType eCurReadingType, EResolutionType eCurThicknessResType)
        {
            //by default the Decimal shows thickness.
            EResolutionType eReadingResType = eCurThicknessResType;
            switch (eCurReadingType)
            {
                case EReadingType.READING_Off:
                case EReadingType.READING_Gate1CurrentAmplitude:
                case EReadingType.READING_Gate1MinimumAmplitude:
                case EReadingType.READING_Gate1MaximumAmplitude:
                case EReadingType.READING_Gate1AmplitudeToCurve:
                case EReadingType.READING_Gate2CurrentAmplitude:
                case EReadingType.READING_Gate2MinimumAmplitude:
                case EReadingType.READING_Gate2MaximumAmplitude:
                case EReadingType.READING_Gate2AmplitudeToCurve:
                case EReadingType.READING_OverShoot:
                    {
                        eReadingResType = EResolutionType.RES_x;
                    }
                    break;
                case EReadingType.READING_Gate1DbToCurve:
                case EReadingType.READING_Gate2DbToCurve:
                case EReadingType.READING_Aws_D11_D15_Weld:
                    {
                        eReadingResType = EResolutionType.RES_x_x;
                    }
                    break;
                case EReadingType.READING_Gate1ToGate2:
                case EReadingType.READING_Gate2Thickness:
                case EReadingType.READING_Gate2SoundPath:
                case EReadingType.READING_Gate2DepthToReference:
                case EReadingType.READING_Gate2SurfaceDistance:
                case EReadingType.READING_Gate2SurfaceDistanceX:
                case EReadingType.READING_Gate2MinimumDepth:
                case EReadingType.READING_Gate2MaximumDepth:
                case EReadingType.READING_FlatBottomHole:
                    {
                    }
                    break;
            }
            return (eReadingResType);
        }

        /// <summary>
        /// Same mapping as the overload above, applied to the E6LT reading values.
        /// </summary>
        public static EResolutionType GetReadingDecimal(EUnitType eCurUnitType, E6LTReadingType eCurReadingType, EResolutionType eCurThicknessResType)
        {
            //by default the Decimal shows thickness.
            EResolutionType eReadingResType = eCurThicknessResType;
            switch (eCurReadingType)
            {
                case E6LTReadingType.READING_Off:
                case E6LTReadingType.READING_Gate1CurrentAmplitude:
                case E6LTReadingType.READING_Gate1MinimumAmplitude:
                case E6LTReadingType.READING_Gate1MaximumAmplitude:
                case E6LTReadingType.READING_Gate1AmplitudeToCurve:
                case E6LTReadingType.READING_Gate2CurrentAmplitude:
                case E6LTReadingType.READING_Gate2MinimumAmplitude:
                case E6LTReadingType.READING_Gate2MaximumAmplitude:
                case E6LTReadingType.READING_Gate2AmplitudeToCurve:
                case E6LTReadingType.READING_OverShoot:
                    {
                        eReadingResType = EResolutionType.RES_x;
                    }
                    break;
                case E6LTReadingType.READING_Gate1DbToCurve:
                case E6LTReadingType.READING_Gate2DbToCurve:
                case E6LTReadingType.READING_Aws_D11_D15_Weld:
                    {
                        eReadingResType = EResolutionType.RES_x_x;
                    }
                    break;
                case E6LTReadingType.READING_Gate1ToGate2:
                case E6LTReadingType.READING_Gate2Thickness:
                case E6LTReadingType.READING_Gate2SoundPath:
                case E6LTReadingType.READING_Gate2DepthToReference:
                case E6LTReadingType.READING_Gate2SurfaceDistance:
                case E6LTReadingType.READING_Gate2SurfaceDistanceX:
                case E6LTReadingType.READING_Gate2MinimumDepth:
                case E6LTReadingType.READING_Gate2MaximumDepth:
                case E6LTReadingType.READING_FlatBottomHole:
                    {
                    }
                    break;
            }
            return (eReadingResType);
        }

        /// <summary>
        /// Empty text, or text whose first four characters don't parse as a decimal, returns
        /// 129999. Other input needs at least four characters and a dot, because Substring(0, 4)
        /// and sValuesLeft[1] depend on them.
        /// </summary>
        public static int VersionStringToNumber(string strVersionValue)
        {
            if (strVersionValue.Length == 0)
            {
                return (129999);
            }
            string strLeft = strVersionValue.Substring(0, 4);
            decimal tValue;
            if (!decimal.TryParse(strLeft, out tValue))
            {
                return (129999);
            }

            int res = 0;
            if (strVersionValue != "")
            {
                int iFac = 1;
                string[] sValuesLeft = strVersionValue.Split('.');
                // The part before the first dot counts once, and the first two digits after it
                // count tens, so "2.05 " gives 2 + 50 = 52 before the suffix.
                res += iFac * (PanHelper.ConvertToInt(sValuesLeft[0]));

                iFac *= 10;
                string strSecond = sValuesLeft[1];
                if (strSecond.Length >= 2)
                {
                    string strLeftSecond = strSecond.Substring(0, 2);
                    res += iFac * (PanHelper.ConvertToInt(strLeftSecond));
                }
                if (strSecond.Length > 2)
                {
                    string strRemain = strSecond.Substring(2, 1);
                    if (strRemain.Length >= 1)
                    {
                        // The third character after the dot adds its UTF-16 code, with a space
                        // counted as 92, so "2.05 " totals 144 and "1.23a" totals 1 + 230 + 97 =
                        // 328.
                        int iVal = (int)strRemain[0];
                        if (iVal == 32)  // space
                            iVal = 92;
                        res += iVal;
                    }
                }
            }
            return (res);
        }

    }
}
