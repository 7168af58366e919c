/*
 * Turns stored API5UE marker values into waveform pixel positions and decides which markers to
 * show. The constructor captures the setup and option data. SetApiData converts the six reference
 * and measured (X, Y) pairs through ConvertPoint, and SetFlags switches each point on or off from
 * the status that GetStatus derives. cRtApiRecord calls SetApiData and then SetFlags, after which
 * a display reads the six public cApiPoint fields.
 */
using System.Drawing;

namespace GageViewMovie
{
    public class cApiInfo
    {
        private cSetupData m_setupData;
        private RtScaleData m_rtScaleData;
        private cOptData m_optData;
        private float m_fWaveformBegX;
        private int m_iGridHeight;
        /// <summary>
        /// The six markers start at (0, 0) and switched off, and they stay that way if SetApiData
        /// finds no API data.
        /// </summary>
        public cApiPoint m_refAmax = new cApiPoint();
        public cApiPoint m_refT1 = new cApiPoint();
        public cApiPoint m_refT2 = new cApiPoint();
        public cApiPoint m_measAmax = new cApiPoint();
        public cApiPoint m_measT1 = new cApiPoint();
        public cApiPoint m_measT2 = new cApiPoint();

        public cApiInfo(cSetupData setupData, RtScaleData rtScaleData, float fWaveformBegX, int iGridHeight)
        {
            this.m_setupData = setupData;
            this.m_rtScaleData = rtScaleData;
            this.m_fWaveformBegX = fWaveformBegX;
            this.m_iGridHeight = iGridHeight;
            // The option data comes from the global movie file rather than from setupData;
            // cRtApiRecord passes that same file's setup object, so both refer to the same setup.
            this.m_optData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_optData;
        }

        /// <summary>
        /// A non-zero K value counts as inspect mode, which makes GetStatus rank the reference
        /// points instead of the measured ones.
        /// </summary>
        private bool IsInspectMode()
        {
            bool bInspectMode = false;
            if ((this.m_setupData != null) && (this.m_optData.m_bd_stApi5ueData != null))
            {
                if (this.m_optData.m_bd_stApi5ueData.m_fApiK != 0.0)
                {
                    bInspectMode = true;
                }
            }
            return bInspectMode;
        }

        /// <summary>
        /// Returns off unless the setup data and API data exist and the API switch is ON. Otherwise
        /// it reports the furthest filled point in the active set, testing T2 before T1 before
        /// AMax, so a non-zero T2 X wins even when T1 X is zero. If all three X values are zero, it
        /// returns the matching No status.
        /// </summary>
        private EApi5ueStatus GetStatus()
        {
            EApi5ueStatus api5ue_status = EApi5ueStatus.API5UE_STATUS_off;
            if ((this.m_setupData != null) && (this.m_optData.m_bd_stApi5ueData != null))
            {
                if (this.m_setupData.m_swApi5ue == SWITCH.ON)
                {
                    if (this.IsInspectMode())
                    {
                        if (this.m_optData.m_bd_stApi5ueData.m_fApiT2X_ref != 0.0)
                        {
                            return EApi5ueStatus.API5UE_STATUS_Yes_RefA_T1_T2;
                        }
                        if (this.m_optData.m_bd_stApi5ueData.m_fApiT1X_ref != 0.0)
                        {
                            return EApi5ueStatus.API5UE_STATUS_Yes_RefA_T1;
                        }
                        if (this.m_optData.m_bd_stApi5ueData.m_fApiAMaxX_ref != 0.0)
                        {
                            return EApi5ueStatus.API5UE_STATUS_Yes_RefA;
                        }
                        return EApi5ueStatus.API5UE_STATUS_No_RefA;
                    }
                    if (this.m_optData.m_bd_stApi5ueData.m_fApiT2X_msr != 0.0)
                    {
                        return EApi5ueStatus.API5UE_STATUS_Yes_A_T1_T2;
                    }
                    if (this.m_optData.m_bd_stApi5ueData.m_fApiT1X_msr != 0.0)
                    {
                        return EApi5ueStatus.API5UE_STATUS_Yes_A_T1;
                    }
                    if (this.m_optData.m_bd_stApi5ueData.m_fApiAMaxX_msr != 0.0)
                    {
                        return EApi5ueStatus.API5UE_STATUS_Yes_A;
                    }
                    return EApi5ueStatus.API5UE_STATUS_No_A;
                }
            }
            return api5ue_status;
        }

        /// <summary>
        /// Maps a time in microseconds to a pixel column, with the grid width spanning 110% of the
        /// range and starting at the delay. Example: width 500, range 100 us, delay 8 us and a
        /// value of 30 us give 500 / 110 ≈ 4.545 pixels per us, and (30 - 8) × 4.545 = 100. Values
        /// before the delay clamp to column 0, and the cast drops fractions.
        /// </summary>
        private uint ConvertXPosition(float fValue)
        {
            float fPixelsPerUs = this.m_setupData.m_iWaveformGridWidth / ((float)(this.m_setupData.m_fRange_us * 1.1));
            float fXPos = (fValue - this.m_setupData.m_fDelay_us) * fPixelsPerUs;
            if (fXPos >= 0f)
            {
                return (uint)fXPos;
            }
            return 0;
        }

        /// <summary>
        /// Scales a percentage onto a fixed 250-pixel span and truncates the result: 80 gives 200,
        /// and 33.3 gives 83.
        /// </summary>
        private uint ConvertYPosition(float fValue)
        {
            return (uint)(250f * (fValue / 100f));
        }

        /// <summary>
        /// Builds a new point that starts switched off; SetFlags decides its visibility later.
        /// </summary>
        private cApiPoint ConvertPoint(float fX, float fY)
        {
            cApiPoint point = new cApiPoint();
            point.m_pt.X = (int)this.ConvertXPosition(fX);
            point.m_pt.Y = (int)this.ConvertYPosition(fY);
            return point;
        }

        /// <summary>
        /// Replaces all six point objects, which discards any flags set earlier, so SetFlags must
        /// run after this call. Without API data the previous points remain.
        /// </summary>
        public void SetApiData()
        {
            if (this.m_optData.m_bd_stApi5ueData != null)
            {
                this.m_refAmax = this.ConvertPoint(this.m_optData.m_bd_stApi5ueData.m_fApiAMaxX_ref, this.m_optData.m_bd_stApi5ueData.m_fApiAMaxY_ref);
                this.m_refT1 = this.ConvertPoint(this.m_optData.m_bd_stApi5ueData.m_fApiT1X_ref, this.m_optData.m_bd_stApi5ueData.m_fApiT1Y_ref);
                this.m_refT2 = this.ConvertPoint(this.m_optData.m_bd_stApi5ueData.m_fApiT2X_ref, this.m_optData.m_bd_stApi5ueData.m_fApiT2Y_ref);
                this.m_measAmax = this.ConvertPoint(this.m_optData.m_bd_stApi5ueData.m_fApiAMaxX_msr, this.m_optData.m_bd_stApi5ueData.m_fApiAMaxY_msr);
                this.m_measT1 = this.ConvertPoint(this.m_optData.m_bd_stApi5ueData.m_fApiT1X_msr, this.m_optData.m_bd_stApi5ueData.m_fApiT1Y_msr);
                this.m_measT2 = this.ConvertPoint(this.m_optData.m_bd_stApi5ueData.m_fApiT2X_msr, this.m_optData.m_bd_stApi5ueData.m_fApiT2Y_msr);
            }
        }

        /// <summary>
        /// Each status lights one fixed combination of the six points. The reference statuses for
        /// AMax alone, or for AMax and T1, light those reference points, while the reference status
        /// that includes T2 lights all three measured points. The measured statuses light the
        /// measured points up to the furthest one found. Off and No_RefA hide every point, and No_A
        /// shows all three reference points.
        /// </summary>
        public void SetFlags()
        {
            switch (this.GetStatus())
            {
                case EApi5ueStatus.API5UE_STATUS_Yes_RefA:
                    this.m_refAmax.m_bOn = true;
                    this.m_refT1.m_bOn = false;
                    this.m_refT2.m_bOn = false;
                    this.m_measAmax.m_bOn = false;
                    this.m_measT1.m_bOn = false;
                    this.m_measT2.m_bOn = false;
                    break;

                case EApi5ueStatus.API5UE_STATUS_Yes_RefA_T1:
                    this.m_refAmax.m_bOn = true;
                    this.m_refT1.m_bOn = true;
                    this.m_refT2.m_bOn = false;
                    this.m_measAmax.m_bOn = false;
                    this.m_measT1.m_bOn = false;
                    this.m_measT2.m_bOn = false;
                    break;

                case EApi5ueStatus.API5UE_STATUS_Yes_RefA_T1_T2:
                    this.m_refAmax.m_bOn = false;
                    this.m_refT1.m_bOn = false;
                    this.m_refT2.m_bOn = false;
                    this.m_measAmax.m_bOn = true;
                    this.m_measT1.m_bOn = true;
                    this.m_measT2.m_bOn = true;
                    break;

                case EApi5ueStatus.API5UE_STATUS_Yes_A:
                    this.m_refAmax.m_bOn = false;
                    this.m_refT1.m_bOn = false;
                    this.m_refT2.m_bOn = false;
                    this.m_measAmax.m_bOn = true;
                    this.m_measT1.m_bOn = false;
                    this.m_measT2.m_bOn = false;
                    break;

                case EApi5ueStatus.API5UE_STATUS_Yes_A_T1:
                    this.m_refAmax.m_bOn = false;
                    this.m_refT1.m_bOn = false;
                    this.m_refT2.m_bOn = false;
                    this.m_measAmax.m_bOn = true;
                    this.m_measT1.m_bOn = true;
                    this.m_measT2.m_bOn = false;
                    break;

                case EApi5ueStatus.API5UE_STATUS_Yes_A_T1_T2:
                    this.m_refAmax.m_bOn = false;
                    this.m_refT1.m_bOn = false;
                    this.m_refT2.m_bOn = false;
                    this.m_measAmax.m_bOn = true;
                    this.m_measT1.m_bOn = true;
                    this.m_measT2.m_bOn = true;
                    break;

                case EApi5ueStatus.API5UE_STATUS_off:
                case EApi5ueStatus.API5UE_STATUS_No_RefA:
                    this.m_refAmax.m_bOn = false;
                    this.m_refT1.m_bOn = false;
                    this.m_refT2.m_bOn = false;
                    this.m_measAmax.m_bOn = false;
                    this.m_measT1.m_bOn = false;
                    this.m_measT2.m_bOn = false;
                    break;

                case EApi5ueStatus.API5UE_STATUS_No_A:
                    this.m_refAmax.m_bOn = true;
                    this.m_refT1.m_bOn = true;
                    this.m_refT2.m_bOn = true;
                    this.m_measAmax.m_bOn = false;
                    this.m_measT1.m_bOn = false;
                    this.m_measT2.m_bOn = false;
                    break;
            }
        }
    }

    /// <summary>
    /// One marker: its pixel position on the waveform grid and whether it is drawn.
    /// </summary>
    public class cApiPoint
    {
        public Point m_pt;
        public bool m_bOn;

        public cApiPoint()
        {
        }

        /// <summary>
        /// The unsigned coordinates are cast to int, matching the uint values that the conversion
        /// methods return.
        /// </summary>
        public cApiPoint(uint xval, uint yval, bool bon)
        {
            this.m_pt.X = (int)xval;
            this.m_pt.Y = (int)yval;
            this.m_bOn = bon;
        }
    }
}
