/*
 * Plain data holder for DGS calculation values: probe number, diameter, distance, level and curve
 * figures, and a peak position with a found flag; it has no behavior.
 */
namespace GageViewMovie
{
    public class cDGS_CALCULATIONS
    {
        public int m_iDGSCurrentProbeNumber;
        public float m_fEffectiveDiameter;
        public float m_fLambda;
        public float m_fNearFieldDistance;
        public float m_fDGS_G;
        public float m_fDGS_Sv;
        public float m_fDGS_Effective_ACV;
        public float m_fDGS_VMax;
        public float m_fFactorWarningLevel;
        public float m_fRefdB_Curve_Value;
        public float m_fFinal_Max_Curve_Value;
        public float m_fPeakPosition_in;
        public bool m_bPeakFound;

    }
}
