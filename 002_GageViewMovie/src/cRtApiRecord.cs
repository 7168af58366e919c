/*
 * Builds the API marker display for a movie and publishes it once per initialisation. init picks
 * the waveform geometry for the device type and re-arms the first-time latch. The first UpdateApi
 * call after that reads setup data from the global movie file, creates a cApiInfo, fills its
 * points and flags, and stores it as m_DisplayApi, or stores null when the API switch is OFF.
 * Later calls do nothing until init runs again.
 */
namespace GageViewMovie
{
    public class cRtApiRecord
    {
        private bool m_bFirstTime = true;
        private cSetupData m_setupData;
        private RtScaleData m_rtScaleData;
        private cOptData m_optData;
        private int m_iCurGageMovieRec;
        private int m_iWaveformWidth;
        private cApiInfo m_ApiInfo;
        private float m_fWaveformBegX;
        private int m_iGridHeight;

        public cRtApiRecord()
        {
            this.m_rtScaleData = new RtScaleData();
        }

        public void init()
        {
            this.m_bFirstTime = true;
            // Any other device type keeps its previous origin and height, which are zero on a
            // fresh instance.
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    this.m_fWaveformBegX = 23f;
                    this.m_iGridHeight = 310;
                    break;

                case EDeviceType.DEVICE_6LT:
                    this.m_fWaveformBegX = 23f;
                    this.m_iGridHeight = 260;
                    break;
            }
        }

        private void SetApiInfo()
        {
            if (this.m_optData != null)
            {
                this.m_ApiInfo.SetApiData();
                this.m_ApiInfo.SetFlags();
            }
        }

        public void UpdateApi(int iCurGageMovieRec)
        {
            // The latch clears before the null check, so when option data is missing nothing is
            // published and later calls still return early.
            if (this.m_bFirstTime)
            {
                this.m_bFirstTime = false;
                this.m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;
                this.m_optData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_optData;
                if (this.m_optData != null)
                {
                    if (this.m_setupData.m_swApi5ue == SWITCH.OFF)
                    {
                        Global.gageMovieFile.m_MovieFileInfo.m_DisplayApi = null;
                    }
                    else
                    {
                        this.m_iWaveformWidth = this.m_setupData.m_iWaveformWidth;
                        this.m_iCurGageMovieRec = iCurGageMovieRec;
                        this.m_ApiInfo = new cApiInfo(this.m_setupData, this.m_rtScaleData, this.m_fWaveformBegX, this.m_iGridHeight);
                        this.SetApiInfo();
                        Global.gageMovieFile.m_MovieFileInfo.m_DisplayApi = this.m_ApiInfo;
                    }
                }
            }
        }
    }
}
