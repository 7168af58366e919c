/*
 * Computes the DGS curves once per init, from the record given on the first call. UpdateDgs waits
 * until the movie has video blocks, then builds a cDgsInfo through Read and CalculateCurves unless
 * DGS mode is off, and publishes it as m_DisplayDgs. GetDgsInfo returns it, or null before that.
 */
using System.Windows;
using System.Windows.Controls;

namespace GageViewMovie
{
	public class cRtDgsRecord
	{
		//DGS Graph Member Variables
		bool m_bFirstTime = true;
		cSetupData m_setupData;
		cOptData m_optData;

		int m_iCurGageMovieRec;
		cVideoFileBlock m_curVideoFileBlock;

		int m_iWaveformWidth;

		cDgsInfo m_DgsInfo;

		 //Initialization
		public void init()
		{
			//DGS members
			m_bFirstTime = true;
		}

		private void SetDgsInfo()
		{
			m_DgsInfo = new cDgsInfo();

			m_DgsInfo.Read(m_optData);

			m_DgsInfo.CalculateCurves(m_setupData,m_curVideoFileBlock);
		}

		public cDgsInfo GetDgsInfo()
		{
			return m_DgsInfo;
		}

		public void UpdateDgs(int iCurGageMovieRec)
		{
			if (!m_bFirstTime)
			  return;
			
			// An empty block list leaves the flag set, so a later call retries.
			if (Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList.Count == 0)
				return;

			m_bFirstTime = false;

			m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;
			m_optData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_optData;

			m_curVideoFileBlock = (cVideoFileBlock)(Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurGageMovieRec]);

			if (m_optData.m_bd_swDgsMode == SWITCH.OFF)
			{
				Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs = null;
				return;
			}
		 
			m_iWaveformWidth = m_setupData.m_iWaveformWidth;
			m_iCurGageMovieRec = iCurGageMovieRec;


			SetDgsInfo();

			Global.gageMovieFile.m_MovieFileInfo.m_DisplayDgs = m_DgsInfo;
		}
	}
}
