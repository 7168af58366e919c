using System.Globalization;
using Xunit;

namespace GageViewMovie.Tests
{
    /// <summary>
    /// The conversions, leg positions and setting values that the readings and the grid rest on.
    /// </summary>
    public class ConversionTests
    {
        [Fact]
        public void ReadingTextConvertsBothWays()
        {
            // A real zero is not a loss of signal; dashes are.
            Assert.Equal(0f, PanConvert.FormatLTCFloat(PanConvert.FormatLTCString(0f, -1f), -1f));
            Assert.Equal(-1f, PanConvert.FormatLTCFloat("--.---", -1f));
            // Base 90 with raw character codes, last character lowest.
            long lExpected = 0;
            foreach (char c in "ABCDE")
                lExpected = lExpected * 90 + c;
            Assert.Equal(lExpected, PanConvert.ASCIIStringToInteger("ABCDE"));
        }

        [Fact]
        public void LegsFollowTheCscValueOnlyWhenItsStatusIsOk()
        {
            cSetupData setup = new cSetupData();
            setup.m_fAngle = 45f;
            setup.m_fThick = 1f;
            setup.m_fRange_us = 10f;
            setup.m_iWaveformGridWidth = 465;
            setup.m_eCscMode = ECscMode.CSC_OuterDiameter;
            setup.m_fCscAlpha = 2f;
            setup.m_swCscStatusOk = SWITCH.ON;
            int[] legs = new int[4];

            // 465 pixels span 110 % of the 10 us range, so each 2 us leg is 84.5 pixels.
            Assert.Equal(4, PanHelper.ComputeGridLegPixels(setup, legs));
            Assert.Equal(new[] { 85, 169, 254, 338 }, legs);

            setup.m_swCscStatusOk = SWITCH.OFF;
            Assert.Equal(1, PanHelper.ComputeGridLegPixels(setup, legs));
            Assert.Equal(new[] { 423, -1, -1, -1 }, legs);
        }

        [Fact]
        public void FtpBlockNeedsItsEndMarker()
        {
            Assert.Equal(new[] { "SOB1", "a", "EOB" }, PanStringUtility.GetFTPBlock(new[] { "x", "SOB1", "a", "EOB", "b" }, "SOB"));
            Assert.Null(PanStringUtility.GetFTPBlock(new[] { "x", "SOB1", "a" }, "SOB"));
            Assert.Null(PanStringUtility.GetFTPBlock(new[] { "SOB1", "a" }, "SOB"));
        }

        [Fact]
        public void SettingValuesComeFromTextAndKeys()
        {
            CDataManger.s_DataManager = new CDataManger();
            CDataManger.s_DataManager.m_nfiCurrentFormat = CultureInfo.InvariantCulture.NumberFormat;

            CData number = new CData(EParamType.param_UnKnown);
            number.Init("Count", "", "", "F0", "");
            number.Init(0, 100, 0, 1, EValueType.value_Int, EValueType.value_Int, 3, false);
            Assert.True(number.SetValue("42"));
            Assert.Equal(42, number.GetNumirecValue());

            // A keyed setting with no key list and no list for all forms gives its position.
            CData keyed = new CData(EParamType.param_UnKnown);
            keyed.Init(0, 5, 0, 1, EValueType.value_Key, EValueType.value_Key, 1, false);
            Assert.Equal(0, keyed.GetNumirecValue());

            // The velocity's format follows each change of unit, back and forth.
            CDataManger.s_DataManager.m_oUnitData = new CUnits<int, string>(EParamType.param_UnKnown);
            CDataManger.s_DataManager.m_oUnitData.Init(0, 2, (float)EUnitType.UNIT_Inch, 1, EValueType.value_Int, EValueType.value_Int, 1, false);
            CVelocity<float, float> velocity = new CVelocity<float, float>(EParamType.param_UnKnown);
            velocity.UnitEffect(EUnitType.UNIT_Millimeter, false);
            Assert.Equal("F0", velocity.m_strValueformat);
            velocity.UnitEffect(EUnitType.UNIT_Inch, false);
            Assert.Equal("F4", velocity.m_strValueformat);
            Assert.Equal("in/µs", velocity.Unit);
        }
    }
}
