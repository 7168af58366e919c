using System;
using System.Collections.Generic;
using System.Linq;

using System.Dynamic;

using GageViewMovie;

namespace GageViewMovie
{
    /// <summary>
    /// CDac class extends the abstract CData. The subject class for the value 
    /// being attached to the monitor for changes. The monitor here is the 
    /// GageView user interface. The param type is EDac type for message sent as
    /// being handled in this class. The class is also used by every other type
    /// that needs to update the GageView user interface.
    /// </summary>
    /// <typeparam name="TValueType"></typeparam>
    /// <typeparam name="TValueListType"></typeparam>
    public class CDac<TValueType, TValueListType> : CData<TValueType, TValueListType>
    {
        public CDac(EParamType eType)
            : base(eType)
        {
        }


        /// <summary>
        /// FireCommand is used to send the command type and additional parameters
        /// to the user interface if necessary.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="paramCmd"></param>

        public override void FireCommand(EParamType sender, int paramCmd)
        {
            // Grid updates pick the form by point count. Fewer than m_nMinimumPoints selects the
            // setup form; otherwise the enough-points form is used. While m_nMinimumPoints is 0
            // the count is never below it.
            if (paramCmd == (int)Dac_Cmd.CMD_UPDATE_GRID_VIEW)
            {
                if (m_oDacMasterLiveStructure.m_arTimeArray.Count < m_oDacMasterLiveStructure.m_nMinimumPoints)
                {
                    m_oDacMasterLiveStructure.m_eCurrentForm = EForm.mode_TvgTableSetup;
                }
                else
                {
                    m_oDacMasterLiveStructure.m_eCurrentForm = EForm.mode_TvgTableEnoughPoints;
                }
            

            m_fTvgTableDisplayGain = GetFirstPointGain();

                // The sorted arrays keep the m_nMaxDacPoints slots they got at construction.
                // Receivers must use the point count, passed twice, to know how many entries are
                // valid.
                FireCommand(sender, paramCmd,
                new Object[]{
                 m_arSortedTimeArray, m_arSortedGainArray,
                    m_oDacMasterLiveStructure.m_arTimeArray.Count, 
                    m_oDacMasterLiveStructure.m_arTimeArray.Count,
                     GetFirstPointGain()
                           }
                );
            }

            else
            {
                // Other commands reach subscribers with a null args array.
                base.FireCommand(sender, paramCmd);
            }
        }

        // data and declaration=====================================
        //   VARIABLES =====================================
        public const int WBSIZE = 275; // width of a screen buffer
        
        float m_fTvgTableDisplayGain;
        
        /// <summary>
        /// Read when each instance is built. Changing it later affects only the array sizes and
        /// list capacities of objects created afterwards.
        /// </summary>
        public static Int32 m_nMaxDacPoints = 50; // includes time =0, amp = 0 start a initialization array in cmgr_dac

        public float[] m_arSortedTimeArray = new float[m_nMaxDacPoints];
        public float[] m_arSortedGainArray = new float[m_nMaxDacPoints];

        private DacMasterStructure m_oDacMasterLiveStructure = new DacMasterStructure();

        /// <summary>
        /// GetFirstPointGain is defaulted to 0 and reserved for future use.
        /// </summary>
        /// <returns></returns>
        private float GetFirstPointGain()
        {
            return 0;
        }

    } // end class CDac


    /// <summary>
    /// Our master class for the DAC mode. The abstract class CData
    /// another interface into CDac. The CDacMgr class defines the
    /// attach the observer like the user inertface wants to be 
    /// notified on changes. The CDac class stores all the
    /// DAC mode Information 
    /// </summary>
    public class DacMasterStructure
    {
        public float m_fDacGainMultiplier;
        public EDACMode m_eDacMode;
        public EForm m_eCurrentForm;

        public short m_iNumberOfCurves;
        public short m_iSelectedCurveNumber;
        public int m_nMinimumPoints;
        public EDacType m_eDacType;
        public EDrawingType m_eDrawingType;

        // Index, DAC AMP in millimeters, Gain
        // NOTE: TimeValue is limited for current resolutions to 64,000 in the UI_Start value.
        public float m_fDacSetupZero;

        /// <summary>
        /// The count is only an initial capacity; the lists can grow past it.
        /// </summary>
        public List<float> m_arTimeArray = new List<float>(CDac<int, string>.m_nMaxDacPoints);
        public List<float> m_arAmplitudeArray = new List<float>(CDac<int, string>.m_nMaxDacPoints);
        public List<float> m_arGainArray = new List<float>(CDac<int, string>.m_nMaxDacPoints);
        /// <summary>
        /// One slot per MULTIPLIER value below MUT_LAST.
        /// </summary>
        public float[] m_fGainMultiplier = new float[(int)MULTIPLIER.MUT_LAST];

    } // end DacMasterStructure
}
