/*
 * Each test writes a recording with VidFile, with only the setup fields it needs set, and loads it
 * through Load. Load also installs the loaded movie as Global.gageMovieFile, which is where the
 * DAC, DGS and API record objects made afterwards find it. init then Update*(0) builds the display
 * data for the first record into the loaded cMovieFileInfo, and the asserts read it back from
 * there. Pixel positions follow from the waveform width over 110 % of the range in microseconds.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace GageViewMovie.Tests
{
    /// <summary>
    /// The DAC, DGS and API parts as RtDisplay runs them for the first record of an Epoch 650
    /// recording, on recordings written with those options set up.
    /// </summary>
    public class CurveTests
    {
        /// <summary>
        /// A single frame, taken at time 0 with every point at 10, is enough for the records to
        /// update against. The file goes into a new temporary folder each time, and it must load
        /// before any record object is made.
        /// </summary>
        private static cMovieFileInfo Load(VidFile vid)
        {
            vid.AddFrame(0, i => 10);
            cGageMovieFile movie = new cGageMovieFile();
            movie.strMovieFilename = vid.Save(Path.Combine(VidFile.TempDir(), "curve.VID"));
            Assert.True(movie.ReadFile());
            Global.gageMovieFile = movie;
            return movie.m_MovieFileInfo;
        }

        [Fact]
        public void DacCurvePassesThroughTheRecordedPointsInDb()
        {
            VidFile vid = new VidFile(false);
            VidFile.SetInt(vid.Setup, VidFile.DAC_TYPE, (int)DAC_TYPE.DAC_ASME);
            VidFile.SetInt(vid.Setup, VidFile.DAC_POINT_COUNT, 3);
            float[] fTime = { 2, 4, 6 };
            float[] fAmplitude = { 80, 40, 20 };
            for (int i = 0; i < 3; i++)
            {
                // The table entries are consecutive 4-byte floats, so entry i is 4 × i bytes past
                // the first.
                VidFile.SetFloat(vid.Setup, VidFile.TVG_TIME + 4 * i, fTime[i]);
                VidFile.SetFloat(vid.Setup, VidFile.DAC_AMP_PCT + 4 * i, fAmplitude[i]);
            }
            cMovieFileInfo info = Load(vid);

            // 495 / 11 gives 45 points per microsecond, so 2, 4 and 6 us fall at 90, 180 and 270.
            // 80 % and 40 % of 190 give the curve heights 152 and 76.
            cRtDacRecord dac = new cRtDacRecord();
            dac.init();
            dac.UpdateDac(0);

            // 495 points span 110 % of the 10 us range, and 100 % of the amplitude is 190 pixels.
            cDacInfo dacInfo = info.m_DisplayDac;
            Assert.Equal(1, dacInfo.m_nCurves);
            Assert.Equal(new[] { 90, 180, 270 }, dacInfo.m_iXPosition.Take(3));
            float[] curve = dacInfo.m_fCurveData[0];
            Assert.Equal(152f, curve[90], 3);
            Assert.Equal(76f, curve[180], 3);
            // Halfway between 90 and 180, a line that is straight in dB gives the geometric mean
            // of the two heights, √(152 × 76) ≈ 107.5, not their average of 114.
            Assert.Equal((float)Math.Sqrt(152 * 76), curve[135], 1);
        }

        [Fact]
        public void DgsCurveOfASingleElementProbeFallsPastItsPeakWithWarningBelow()
        {
            // Near field 0.2 and beam spread 0.5, with the warning curve set 6 dB below the
            // registration curve.
            VidFile vid = SingleElementDgs(0.2f, 0.5f);
            VidFile.SetFloat(vid.Setup, VidFile.WARN_LEVEL, -6f);
            cMovieFileInfo info = Load(vid);

            cRtDgsRecord dgs = new cRtDgsRecord();
            dgs.init();
            dgs.UpdateDgs(0);

            float[] registration = info.m_DisplayDgs.m_fRegistration;
            // The registration curve has to peak within the first 60 points, fall without ever
            // rising again up to point 250, and be under a tenth of its peak by point 200.
            int iPeak = Array.IndexOf(registration, registration.Max());
            Assert.InRange(iPeak, 1, 60);
            for (int i = iPeak + 1; i < 250; i++)
                Assert.True(registration[i] <= registration[i - 1], "rises again at " + i);
            Assert.True(registration[200] < registration[iPeak] / 10);
            // At every point the warning curve is the registration curve scaled by the factor for
            // −6 dB.
            for (int i = 0; i < 250; i++)
                Assert.Equal(registration[i] * PanConvert.ToMultiplier(-6f), info.m_DisplayDgs.m_fWarning1Data[i], 3);
        }

        [Fact]
        public void DacWithTvgOnAndAnEmptyTableIsStillBuilt()
        {
            // TVG is on but no DAC points are set, so the update must cope with an empty table.
            VidFile vid = new VidFile(false);
            VidFile.SetInt(vid.Setup, VidFile.DAC_TYPE, (int)DAC_TYPE.DAC_ASME);
            VidFile.SetInt(vid.Setup, VidFile.SW_TVG, (int)SWITCH.ON);
            cMovieFileInfo info = Load(vid);

            cRtDacRecord dac = new cRtDacRecord();
            dac.init();
            dac.UpdateDac(0);

            // Empty input still yields a curve object, with no points and all eight end values at
            // zero.
            Assert.Equal(0, info.m_DisplayDac.m_iNumberPoints);
            Assert.Equal(new float[8], info.m_DisplayDac.m_nAdtEnd);
        }

        /// <summary>
        /// Sets velocity, a 20 us range, DGS on and a curve end of 500, leaving only the probe's
        /// near field and beam spread to each test.
        /// </summary>
        private static VidFile SingleElementDgs(float fNearField, float fBeamSpread)
        {
            VidFile vid = new VidFile(false);
            VidFile.SetFloat(vid.Setup, VidFile.VELOCITY, 0.2325f);
            VidFile.SetFloat(vid.Setup, VidFile.RANGE_US, 20f);
            VidFile.SetInt(vid.Setup, VidFile.SW_DGS_MODE, (int)SWITCH.ON);
            VidFile.SetInt(vid.Setup, VidFile.CURVE_END, 500);
            VidFile.SetFloat(vid.Setup, VidFile.DGS_NEAR_FIELD, fNearField);
            VidFile.SetFloat(vid.Setup, VidFile.DGS_G, fBeamSpread);
            return vid;
        }

        [Fact]
        public void DgsCurveOfANegativeBeamSpreadAndAFailedCurve()
        {
            cMovieFileInfo info = Load(SingleElementDgs(0.2f, -0.5f));
            cRtDgsRecord dgs = new cRtDgsRecord();
            dgs.init();
            dgs.UpdateDgs(0);
            float[] registration = info.m_DisplayDgs.m_fRegistration;
            // Even with a negative beam spread the curve has no NaN and still rises above zero
            // somewhere.
            Assert.All(registration, f => Assert.False(float.IsNaN(f)));
            Assert.True(registration.Max() > 0);

            // A near field far past the range can't place the curve's start: the calculation
            // says so.
            info = Load(SingleElementDgs(1000f, 0.5f));
            // A new cDgsInfo reads the loaded options and calculates against the first block
            // directly, so the false result comes from CalculateCurves itself.
            cDgsInfo failed = new cDgsInfo();
            failed.Read(info.m_SetupData.m_optData);
            Assert.False(failed.CalculateCurves(info.m_SetupData, (cVideoFileBlock)info.m_VideoBlockList[0]));
        }

        [Fact]
        public void ProbeKeepsItsTypeAndConvertsItsNearField()
        {
            CDgsProbeInfo probe = new CDgsProbeInfo();
            // The type is set as the third entry of the probe's own type list, and both the index
            // and the name follow it.
            probe.m_strProbeType = probe.m_strDGSProbeTypes[2];
            Assert.Equal(2, probe.ProbeTypeIndex);
            Assert.Equal("DUAL", probe.m_strProbeType);

            // The near field is kept in both unit sets: 0.5 in × 25.4 gives 12.7 mm, and 25.4 mm /
            // 25.4 gives 1 in.
            probe.m_strUnits = "in";
            probe.NearFieldDistance = 0.5f;
            Assert.Equal(12.7f, probe.m_cProbeMm.m_fNearFieldDistance, 3);
            probe.m_strUnits = "mm";
            probe.NearFieldDistance = 25.4f;
            Assert.Equal(1f, probe.m_cProbeInch.m_fNearFieldDistance, 3);
        }

        [Fact]
        public void ApiMarkersShowTheMeasuredPointsRecorded()
        {
            VidFile vid = new VidFile(false);
            // The four floats give the measured Amax as (5 us, 40 %) and the measured T1 as (6 us,
            // 20 %). T2 and the reference Amax are left unset, so they have to stay off.
            VidFile.SetInt(vid.Setup, VidFile.SW_API5UE, (int)SWITCH.ON);
            VidFile.SetFloat(vid.Setup, VidFile.API_AMAX_X_MSR, 5f);
            VidFile.SetFloat(vid.Setup, VidFile.API_AMAX_X_MSR + 4, 40f);
            VidFile.SetFloat(vid.Setup, VidFile.API_AMAX_X_MSR + 8, 6f);
            VidFile.SetFloat(vid.Setup, VidFile.API_AMAX_X_MSR + 12, 20f);
            cMovieFileInfo info = Load(vid);

            cRtApiRecord api = new cRtApiRecord();
            api.init();
            api.UpdateApi(0);

            cApiInfo apiInfo = info.m_DisplayApi;
            Assert.True(apiInfo.m_measAmax.m_bOn);
            Assert.True(apiInfo.m_measT1.m_bOn);
            Assert.False(apiInfo.m_measT2.m_bOn);
            Assert.False(apiInfo.m_refAmax.m_bOn);
            // 465 pixels span 110 % of the 10 us range; 100 % of the amplitude is 250 pixels.
            Assert.Equal(new System.Drawing.Point(211, 100), apiInfo.m_measAmax.m_pt);
            Assert.Equal(new System.Drawing.Point(253, 50), apiInfo.m_measT1.m_pt);
        }

        [Fact]
        public void CurvesSwitchedOffClearWhatAnEarlierRecordingLeft()
        {
            // The loaded recording has DAC, DGS and API off, while the display objects are set as
            // an earlier recording would have left them.
            cMovieFileInfo info = Load(new VidFile(false));
            info.m_DisplayDac = new cDacInfo(500);
            info.m_DisplayDgs = new cDgsInfo();
            info.m_DisplayApi = new cApiInfo(info.m_SetupData, new RtScaleData(), 23f, 310);

            cRtDacRecord dac = new cRtDacRecord();
            dac.init();
            dac.UpdateDac(0);
            cRtDgsRecord dgs = new cRtDgsRecord();
            dgs.init();
            dgs.UpdateDgs(0);
            cRtApiRecord api = new cRtApiRecord();
            api.init();
            api.UpdateApi(0);

            // With each option off, its update clears the display object instead of leaving the
            // earlier one.
            Assert.Null(info.m_DisplayDac);
            Assert.Null(info.m_DisplayDgs);
            Assert.Null(info.m_DisplayApi);
        }
    }
}
