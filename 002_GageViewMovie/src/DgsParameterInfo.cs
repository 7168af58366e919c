/*
 * Plain data holders for dual-probe DGS coefficients. Each probe has one backwall set and an array
 * of flat-bottom-hole sets, sized from Constants, whose slots start out null.
 */
namespace GageViewMovie
{
    public class DUAL_PROBE_COEFFS
    {
        public float RegistrationLevel;
        public float RangeStart;
        public float RangeEnd;
        public float DisplayMmValue;
        public float DisplayInchValue;
        public float[] Coefficients = new float[Constants.MAX_DUAL_COEFFS];
    }
    public class DGS_DUAL_PROBE_PARAMETERS
    {
        public float DGSFrequency;
        public float NearFieldDistance;
        public int NoOfFBHRegistrations;
        public DUAL_PROBE_COEFFS BackwallCoeffs;
        public DUAL_PROBE_COEFFS[] FlatBottomHoleCoeffs = new DUAL_PROBE_COEFFS[Constants.MAX_FBH_REGISTRATION_CURVES];
    }
}
