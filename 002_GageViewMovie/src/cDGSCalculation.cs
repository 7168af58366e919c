/*
 * Computes a distance–gain–size reference curve as integer amplitude samples written into caller
 * buffers. DGSCurveCalculate steps along the range, divides each step by the near-field distance,
 * and gets a dB figure from DGS_Calculate_I. For dual probes that figure is a sixth-order
 * polynomial in log10 of the step in millimetres; for other probes it is an interpolation in the
 * fixed table. The figure plus effective attenuation becomes an amplitude relative to the curve
 * maximum, which is clamped and stored along with a scaled warning copy.
 */
using System;
using System.Linq;

namespace GageViewMovie
{
    public class cDGSCalculation
    {
        // constants _______________________
        private const float E = 2.7182817f;
        private const float PI = 3.1415927f;

        private DgsCurveCalculateStructure m_DgsCurveCalculate;

        private int[] m_arrYRegistrationBuffer;  //[275]; //returns Y RegistrationBuffer
        private int[] m_arrYWarningBuffer;       //[275];   //returns Y WarningBuffer

        // Dual array sent in from parent ________________
        private float[] m_arrDualCoefficients; // [7]

        public cDGSCalculation()
        {
            m_arrYRegistrationBuffer = new int[Constants.WBSIZE];
            m_arrYWarningBuffer = new int[Constants.WBSIZE];
            m_arrDualCoefficients = new float[Constants.MAX_DUAL_COEFFS];
        }

        // DGS Curve calculation_____________________________
        private static double[,] m_arrAVGTable =
            {{0.8, 7.35, 0.4, 5.7, 6, 13.5, 2.82},
            {0.6, 8.0, 0.7, 6.0, 5.1, 13.6, 3.61},
            {0.48,8.35, 1.4, 5, 4.0, 13.0, 4.07},
            {0.4, 7.9, 1.6, 3.0, 2.8, 12.7, 4.52},
            {0.3, 7.9, 1.85, 1.9, 1.9, 13.0, 5.4},
            {0.24, 7.75, 2.43, 1.8, 1.7, 13.2, 6.67},
            {0.2, 7.6, 3.1, 1.8, 1.7, 13.0, 7.29},
            {0.15, 7.5, 3.65, 1.8, 1.7, 13.0, 7.95},
            {0.12, 7.4, 4.55, 1.8, 1.7, 12.7, 8.64},
            {0.10, 7.35, 5.3, 1.8, 1.7, 12.2, 8.94},
            {0.08, 7.35, 5.75, 1.8, 1.7, 12.5, 9.69},
            {0.06, 7.35, 6.4, 1.6, 1.5, 12.5, 10.52},
            {0.05, 7.30, 7.22, 1.4, 1.3, 12.1, 11.18},
            {0.05, 7.25, 7.75, 1.4, 1.3, 11.8, 11.45}};
                            

        //---------------------------------------
        //-AVG Calculation------------
        private double AvgInterpolation(int i, double A1, int nCalculationMode)
        {

            // Row i of the table gives four regions in A1. Rows whose column 0 is at least 0.6 are
            // flat at column 2 up to column 1, and the 0.48 row is linear there. At or beyond
            // column 5, the value rises with slope 1.106 from column 6. Between them lies a
            // hyperbola that equals column 2 at A1 = column 1, and mode 0 subtracts an extra
            // 0.11·e^((A1−12.4)/2). Row 0 at A1 = 5 gives 0.4, and at A1 = 14 gives 1.106·0.5 +
            // 2.82 = 3.373.
            double rngResult;

            double fTheta = m_arrAVGTable[i, 0];
            double leftBreakPoint = m_arrAVGTable[i, 1];
            double gain = m_arrAVGTable[i, 5];
            double nearFieldGain = m_arrAVGTable[i, 2];
            double h = m_arrAVGTable[i, 3];
            double _D6 = m_arrAVGTable[i, 6];
            double rightBreakPoint = m_arrAVGTable[i, 4];

            if (fTheta >= 0.6 && A1 <= leftBreakPoint)
            {
                rngResult = nearFieldGain;
            }
            else if (fTheta == 0.48 && A1 <= leftBreakPoint)
            {
                rngResult = (-0.126 * A1) + 2.45;
            }
            else if (A1 >= gain)
            {
                rngResult = 1.106 * (A1 - gain) + _D6;
            }

            else
            {
                rngResult = h * h;
                rngResult = Math.Sqrt(rngResult + rngResult * ((A1 - leftBreakPoint) * (A1 - leftBreakPoint)) / (rightBreakPoint * rightBreakPoint));
                rngResult = rngResult + nearFieldGain - h;
                if (nCalculationMode == 0)
                {
                    rngResult = rngResult - 0.11 * (Math.Pow(E, (A1 - 12.4) / 2));
                }

            }
            return rngResult;

        } // AvgInterpolation
        #region DUAL
        /// <summary>
        /// fG1 is not used by this method. Multiplying by the near-field distance undoes the
        /// earlier division, so fA1 becomes the step position × 25.4. C1 multiplies the sixth power
        /// and C7 is the constant term, and the sum is negated: with only C7 = 3 the result is −3.
        /// </summary>
        private float DualPolynimial(float fA1,       // d/N
                                    float fG1,       // Beam Spread
                                    float fNearFieldDistance,
                                    float[] arrDualCoefficients)
        {

            // Converts the near filed distance into millimeters, for curve calculation
            fA1 = fA1 * fNearFieldDistance * 25.4f;

            // log10 needs a positive value; a zero step gives −Infinity.
            fA1 = (float)Math.Log10(fA1);    // Converts for polynomial calculation

            float C1 = arrDualCoefficients[0];
            float C2 = arrDualCoefficients[1];
            float C3 = arrDualCoefficients[2];
            float C4 = arrDualCoefficients[3];
            float C5 = arrDualCoefficients[4];
            float C6 = arrDualCoefficients[5];
            float C7 = arrDualCoefficients[6];

            float fValue = (float)((float)C1 * Math.Pow(fA1, 6)) +
                            (float)((float)C2 * Math.Pow(fA1, 5)) +
                            (float)((float)C3 * Math.Pow(fA1, 4)) +
                            (float)((float)C4 * Math.Pow(fA1, 3)) +
                            (float)((float)C5 * Math.Pow(fA1, 2)) +
                            (float)((float)C6 * fA1) +
                            (float)C7;

            return -fValue;

        } // DualPolynomial
        #endregion
        //=========================================
        //		// AVG Calculation
        //		// Parameters: fA1     normalized distance
        //		// Parameters: fG1     Beam Spread
        private float AVG_Calculate(float fA1,     // d/N
                                    float fG1)     // Beam Spread
        {
            // A1 is mapped to a log scale first: fA1 = 0.1 gives ln(1) = 0, so A1 = 0. The rows
            // run from column 0 = 0.8 down to 0.05, and for G1 inside [0, 1] the loop stops at the
            // first row whose column 0 does not exceed G1; A4 keeps the row before it. G1 = 0.5
            // stops at row 2 (0.48) with A4 = 0.6 and interpolates in log G between rows 2 and 3.
            // G1 must be at least 0.05 or the loop runs past the last row; DGS_Calculate_I ensures
            // this.
            double Ng = 0.0, DB = 0.0, A4 = 0.0, A5 = 0.0, G4 = 0.0, G5 = 0.0, dG, DdB = 0.0;
            int iIncrement = 0;
            double A1 = fA1, G1 = fG1;

            A1 = 3.1733537 * Math.Log(10 * A1);

            if (G1 < 0 || G1 > 1)
            {
                G5 = m_arrAVGTable[0, 1];
                if (A1 < G5)
                {
                    Ng = m_arrAVGTable[0, 2];
                }
                else if (A1 >= 12.4)
                {
                    if (G1 < 0)
                    {
                        Ng = 0.552 * A1 - 4.8;
                    }
                    else
                    {
                        dG = A1 / 7.307;
                        DB = 0.43429 * Math.Log(20.0 * PI * G1 * G1);
                        Ng = 0.552 * A1 - 4.8 + ((dG > DB) ? 4.04 * (dG - DB) : 0);
                    }
                }
                else
                {
                    // With G4 and G5 both 1, the log difference is zero, so this branch reduces to
                    // Ng = G3, the row 0 value.
                    G4 = 1.0;
                    double G3 = AvgInterpolation(iIncrement, A1, 0);
                    G5 = 1.0;
                    double G6 = m_arrAVGTable[0, 0];
                    Ng = G3 - ((G3) * (Math.Log(G5) - Math.Log(G4)) / (Math.Log(G5) - Math.Log(G6)));
                }
            }
            else
            {
                iIncrement = 0;
                A4 = 0.0;
                while (G1 < m_arrAVGTable[iIncrement, 0])
                {
                    A4 = m_arrAVGTable[iIncrement, 0];
                    iIncrement++;
                }
                double l1 = AvgInterpolation(iIncrement, A1, 0);
                double G6 = m_arrAVGTable[iIncrement, 0];
                double fLocalTheta;
                // When the stop row is row 0 (G1 from 0.8 to 1), G5 becomes 1.0 so the log ratio
                // stays defined; at G1 = 0.8 the ratio is 1 and Ng equals the row 1 value.
                if (G6 != 0.8)
                    fLocalTheta = A4;
                else
                {
                    fLocalTheta = 1.0;
                    G5 = fLocalTheta;
                }
                G5 = fLocalTheta;
                DdB = AvgInterpolation(iIncrement + 1, A1, 1);
                Ng = l1 - (l1 - DdB) * (Math.Log(G5) - Math.Log(G1)) / (Math.Log(G5) - Math.Log(G6));
            }
            return (float)(4.95 * Ng);
        }

        // DGS Calculation I
        // Parameters: fA1     normalized distance
        // Parameters: fG1     Beam Spread
        // Parameters: CurrentProbeType   type of the probe
        // Parameters: fNearFieldDistance      near field distance ( Ns )
        // Return: Y data I 
        private float DGS_Calculate_I(float fA1,              // d/N
                                        float fG1,             // Beam Spread
                                        PROBE_TYPE CurrentProbeType,            // Probe Type
                                        float fNearFieldDistance,      // Near Field Distance
                                        float[] arrDualCoefficients)
        {

            if (CurrentProbeType == PROBE_TYPE.PT_DUAL_PROBE)
            {

                return DualPolynimial(fA1, fG1, fNearFieldDistance, arrDualCoefficients);
            }
            else
            {
                //--------------------------------------------------------
                // AVG Mode
                float retAVG_Cal;
                // Beam spreads below 0.05 are computed at 0.05 and then corrected by
                // 40·log10(G1/0.05). G1 = 0.025 gives Att3 ≈ −12.04, which raises the result by
                // about 12.04; G1 = 0 gives an infinite result, which later becomes a zero
                // amplitude.
                if (fG1 >= 0 && fG1 < 0.05f)
                {
                    retAVG_Cal = AVG_Calculate(fA1, 0.05f);
                    float Att3;
                    Att3 = (float)(40 * Math.Log10(fG1 / 0.05f));
                    retAVG_Cal = retAVG_Cal - Att3;
                }
                else
                    retAVG_Cal = AVG_Calculate(fA1, fG1);

                return retAVG_Cal;
            }
        }

        // Assumes only sending in a point that X will be within the range_____________________
        public int DGSCurveCalculate(ref DgsCurveCalculateStructure pDgsCurveCalculateStructure, 
                                        ref float[] pDualCoefficients, 
                                        ref int[] pYRegistrationBuffer,
                                        ref int[] pYWarningBuffer)
        {    
            // Writes exactly 250 samples, fewer for dual probes once the step passes fRangeEnd, so
            // both buffers need at least 250 entries; later entries are left as they were. The
            // return value is always 0.
            m_DgsCurveCalculate = pDgsCurveCalculateStructure;

            DgsCurveCalculateStructure oDGS_Param;  // local Dgs Curve Calulate structure
            oDGS_Param = m_DgsCurveCalculate;

            float fLowRange = oDGS_Param.fRangeEnd;
            float fStep = oDGS_Param.fDGS_Step;
            for (int i1 = 0; i1 < 250; i1++)
            {   // Adjusted to make the last 25 points zero

                // Used to eliminate due to the Jump when outside the range
                if (oDGS_Param.eProbeType == PROBE_TYPE.PT_DUAL_PROBE && fStep > fLowRange)
                {
                    break;
                }

                float x = fStep / oDGS_Param.fNearFieldDistance;
                float fY = DGS_Calculate_I(x, oDGS_Param.fDGS_G,
                                            oDGS_Param.eProbeType, oDGS_Param.fNearFieldDistance, pDualCoefficients);
                // Added effective attenuation to give DAC user the ability to match S-Scan with DAC.
                fY += oDGS_Param.fEffectiveAttenuation * fStep;
                // Converts the dB gap to a linear amplitude: fY equal to fDGS_VMax gives
                // fFinal_Max_Curve_Value, and fY 6 dB higher gives about 0.501 times that.
                float fRetVal = (float)(Math.Pow(10.0, (oDGS_Param.fDGS_VMax - fY) / 20.0) * oDGS_Param.fFinal_Max_Curve_Value);

                if (fRetVal < 0)
                    fRetVal = 0.0f;

                // Values at or above 2^31 would overflow the int cast, so they are replaced by
                // 2^30.
                if (fRetVal >= 2147483648)
                {	// Can't have more than 2 to the 31
                    // Not more than +900% full scale
                    // Added because curve was jumping up to a very high digit

                    fRetVal = 1073741824;   // 2 to the 30.
                }
                pYRegistrationBuffer[i1] = (int)fRetVal;
                // The warning sample is the registration sample times fWarningMultiplier,
                // truncated to an int: 1000 × 1.4 gives 1400.
                pYWarningBuffer[i1] = (int)(pYRegistrationBuffer[i1] * oDGS_Param.fWarningMultiplier);  //Make the warning curve greater the main curve
                fStep += oDGS_Param.fDGS_RangeStep; // take the next step in our calculations
            }

            return 0;
        }
    }
}
