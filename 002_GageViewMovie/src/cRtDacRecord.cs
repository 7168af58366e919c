/*
 * Sets up the DAC curve shown with a movie, at most once per init. init picks screen layout values
 * by device type. The first UpdateDac call then reads the movie's setup and option data, builds a
 * cDacInfo through SetDacInfo and FormatDacInfo, and publishes it as m_DisplayDac, or clears
 * m_DisplayDac when DAC is off.
 */
using System.Windows;
using System.Windows.Controls;

namespace GageViewMovie
{
	//define cRt class
	#region cRtDacRecord Class

	public class cRtDacRecord
	{
		//DAC Graph Member Variables
		bool m_bFirstTime = true;
		/// <summary>
		/// Set by UpdateDac and read by FormatDacInfo, so FormatDacInfo depends on UpdateDac having
		/// run.
		/// </summary>
		cSetupData m_setupData;
		cOptData	m_optData;

		int m_iCurGageMovieRec;

		int m_iWaveformWidth;

		/// <summary>
		/// Layout values set by init for the device type and copied into the DAC info. Unknown
		/// device types keep the previous values, which are zero on a new object.
		/// </summary>
		float m_fWaveformBegY;
		float m_fGateBegY;
		int m_iNumPt;
		float m_fScreenScale;
	   
		cDacInfo m_cDacInfo;
		protected cRtGates m_cGateInfo;

		/// <summary>
		/// Replaces m_cDacInfo with a fresh object and copies the curve settings into it. The TVG
		/// table step reads optData outside the null check, so callers must pass non-null data, as
		/// UpdateDac does.
		/// </summary>
		private void SetDacInfo(cOptData optData)
		{
			int iNumber = Global.GetWaveFormNumPT();

			m_cDacInfo = new cDacInfo(iNumber);

			if (optData != null)
			{
				//Remember the current curve type and switch to the 20-80 curve
				if (optData.m_bd_eDacViewType == EDacViewType.DACVIEW_2080)
				{
					m_cDacInfo.m_ePrevDacCurveType = optData.m_bd_eDacType;
					m_cDacInfo.m_eDacType = DAC_TYPE.DAC_2080;
				}
				else
				{
					m_cDacInfo.m_eDacType = optData.m_bd_eDacType;
				}

				m_cDacInfo.m_swRefDbCorrect = optData.m_bd_swRefDbCorrect;
				m_cDacInfo.m_fCurveGain = optData.m_bd_fCurveGain;
				m_cDacInfo.m_fCurveGainStep = optData.m_bd_fCurveGainStep;

				m_cDacInfo.m_iCustomCurveCount = optData.m_bd_iCustomCurveCount;
				m_cDacInfo.m_eCurveType = optData.m_bd_eCurveType;
				// All six custom curve dB slots are copied, so the option array needs at least six
				// entries.
				m_cDacInfo.m_fCustomCurveDb[0] = optData.m_bd_fCustomCurveDb[0];
				m_cDacInfo.m_fCustomCurveDb[1] = optData.m_bd_fCustomCurveDb[1];
				m_cDacInfo.m_fCustomCurveDb[2] = optData.m_bd_fCustomCurveDb[2];
				m_cDacInfo.m_fCustomCurveDb[3] = optData.m_bd_fCustomCurveDb[3];
				m_cDacInfo.m_fCustomCurveDb[4] = optData.m_bd_fCustomCurveDb[4];
				m_cDacInfo.m_fCustomCurveDb[5] = optData.m_bd_fCustomCurveDb[5];

				m_cDacInfo.m_iNoOfDactvgPoints = optData.m_bd_iNoOfDactvgPoints;
				m_cDacInfo.m_swTvg = optData.m_bd_swTvg;
				m_cDacInfo.m_iTvgLength = optData.m_bd_iTvgLength;

				m_cDacInfo.m_fFirstPointGain = optData.m_bd_fFirstPointGain;

				m_cDacInfo.m_fMeasCurveMultiplier = optData.m_bd_fMeasCurveMultiplier;
				m_cDacInfo.m_fAlarmCurveMultiplier = optData.m_bd_fAlarmCurveMultiplier;
				m_cDacInfo.m_iThickDacCurveIndex = optData.m_bd_iThickDacCurveIndex;

				m_cDacInfo.m_fWaveformBegY = m_fWaveformBegY;
				m_cDacInfo.m_fGateBegY = m_fGateBegY;
				m_cDacInfo.m_iNumPt = m_iNumPt;
				m_cDacInfo.m_fScreenScale = m_fScreenScale;
			}

			m_cDacInfo.m_strDacType = m_cDacInfo.m_eDacType.ToString();

			
			// Loads the point times, amplitudes and gains for the stored point count before
			// formatting runs.
			m_cDacInfo.ATvgTbl.AddPointData(optData.m_bd_fTvgTime, optData.m_bd_fDacAmp_pct, optData.m_bd_fTvgGain, optData.m_bd_iNoOfDactvgPoints);

			FormatDacInfo();
		}

		//constructor
		public cRtDacRecord()
		{
		}

		//Initialization
		public void init()
		{
			//DAC Members
			m_bFirstTime = true;

			switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
			{
				case EDeviceType.DEVICE_EPOCH650:
				m_fWaveformBegY = 80.0f;
				m_fGateBegY = 196.0f;
				m_iNumPt = 495;
				m_fScreenScale = 190.0f;
				break;
				case EDeviceType.DEVICE_6LT:
				m_fWaveformBegY = 110.0f;
				m_fGateBegY = 55.0f;
				m_iNumPt = 517;
				m_fScreenScale = 195.0f;
				break;
				default:
				break;
			}
		}

		/// <summary>
		/// Copies timing and zero-line switches and caps DAC points at 50. It then builds the curve
		/// dB table before formatting the DAC against the gate info, in that order.
		/// </summary>
		public void FormatDacInfo()
		{
			m_cDacInfo.m_fDelay_ms = m_setupData.m_fDelay_us;
			m_cDacInfo.m_fRange_ms = m_setupData.m_fRange_us;
			m_cDacInfo.m_fZero_ms = m_setupData.m_fZero_us;
			m_cDacInfo.m_swCurveConnectToZero = m_setupData.m_swCurveConnectZero;
			m_cDacInfo.m_swCndacZerodBLine = m_optData.m_bd_swCndacZerodBLine;
			m_cDacInfo.MAXDACPOINTS = 50;
			m_cDacInfo.FormatCurveDbHashTable();
			m_cDacInfo.FormatDac(m_cGateInfo);
		}

		//this is used to update the DAC Member Variables
		public void UpdateDac(int iCurGageMovieRec)
		{
			// Only the first call after init does any work; later records keep the published DAC.
			if (!m_bFirstTime)
			  return;
			// The flag is cleared before the null and DAC_OFF checks, so those early exits are
			// not retried on later records.
			m_bFirstTime = false;

			m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;
			m_optData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_optData;

			if (m_optData == null)
				return;

			if (m_optData.m_bd_eDacType == DAC_TYPE.DAC_OFF)
			{
				Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac = null;
				return;
			}
		 
			m_iWaveformWidth = m_setupData.m_iWaveformWidth;
			m_iCurGageMovieRec = iCurGageMovieRec;

			m_cDacInfo = new cDacInfo(Global.GetWaveFormNumPT());

			SetDacInfo(m_optData);

			Global.gageMovieFile.m_MovieFileInfo.m_DisplayDac = m_cDacInfo;
		}
	}
	#endregion
}
