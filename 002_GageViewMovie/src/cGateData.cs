/*
 * Plain holder for one gate's settings: start, width and minimum-depth times, level percent,
 * alarm, measure, track and polarity modes, switch states, gate number, and screen position and
 * width. It has no behavior, and every field starts at its type's default.
 */
namespace GageViewMovie
{
    public class cGateData
    {
        public float m_fStart_us;
        public float m_fWidth_us;
        public float m_fMinDepthAlarm_us;
        public float m_fAvailable2;
        public float m_fAvailable1;

        public short m_iLevel_pct;
        public short m_i16Available1;

        public GATE_ALARM_TYPE m_eAlarmType;
        public MEAS_MODE_TYPE m_eMeasModeType;
        public GATE_TRACK_TYPE m_eTrackType;
        public GATE_POLARITY_TYPE m_ePolarityType;

        public int m_eAvailable2;
        public int m_eAvailable1;

        public SWITCH m_swStatus;
        public SWITCH m_swAutoFreeze;
        public SWITCH m_sw1stPeak_EdgeMode;
        public SWITCH m_swAvailable2;
        public SWITCH m_swAvailable1;

        public EGateNumber m_eGateNumber;
        public int m_iYPos;

        public int m_iXPos;
        public int m_iWidth;
        /// <summary>
        /// Two more width fields beside m_iWidth; nothing here keeps the three in step.
        /// </summary>
        public int m_iOrgWidth;

        public int m_iWidthOriginal;

        //Java variables
        public int m_iSoundpath;
        public float m_fDelay;
        public float m_fPixel;
        public int m_iMinDepth;
        public bool m_bWaveAnalysis;
        public int m_iPolarity;

        //3100
        public int m_iCutOffLen;
    }
}
