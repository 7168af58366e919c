/*
 * Defines the in-memory shape of a movie: a time-stamped waveform sample, a block pairing one
 * results record with one waveform, and per-movie info holding header, setup, a block list and
 * drawing arrays. Only the header, setup and block list are created with the object; every array
 * and display info field starts null and must be filled before it is read.
 */
using System;
using System.Collections;

using System.Windows;

namespace GageViewMovie
{
	public class cWaveformData
	{
		/// <summary>
		/// An int of milliseconds stops at 2,147,483,647, about 596 hours.
		/// </summary>
		public int m_iTimeInMillisec;
		public uint[] m_iMaxData;
		public uint[] m_iMinData;
		public uint[] m_iPeakmemMaxData;
		public uint[] m_iPeakmemMinData;
	}

	public class cVideoFileBlock
	{
		public cResultsData m_ResultsData;
		public cWaveformData m_WaveformData;
		public bool m_bFlag;
	}

	public class cMovieFileInfo
	{
		public cDataLoggerVideoHeader m_VideoHeader = new cDataLoggerVideoHeader();
		public cSetupData m_SetupData = new cSetupData();
		/// <summary>
		/// ArrayList is untyped, so each element comes back as object and must be cast, and an
		/// element of another type is not rejected on add.
		/// </summary>
		public ArrayList m_VideoBlockList = new ArrayList();

		public String m_strIdName;
		public String m_strSurveyName;
		public EColorScheme m_eColorScheme;
		public EDeviceType m_eDeviceType;
		public bool m_bFlag;
		public int m_iTimeFrame;
		public int m_iYStartPosOnAxis;

		public float[] m_fXPosList;
		public float[] m_fMinPosList;
		public float[] m_fMaxPosList;

		public float[] m_fPeakMemXPosList;
		public float[] m_fPeakMemMinPosList;
		public float[] m_fPeakMemMaxPosList;

		public Point[] m_gate1Points;
		public Point[] m_gate2Points;
		public Point[] m_gateIfPoints;

		public Point[] m_gate1TrianglePoints;
		public Point[] m_gate2TrianglePoints;
		public Point[] m_gateIfTrianglePoints;

		public Point[] m_gate1NegPoints;
		public Point[] m_gate2NegPoints;
		public Point[] m_gateIfNegPoints;

		public bool m_bGate1DrawTriangle;
		public bool m_bGate2DrawTriangle;
		public bool m_bGateIfDrawTriangle;

		public Point[] m_gate1TriangleNegPoints;
		public Point[] m_gate2TriangleNegPoints;
		public Point[] m_gateIfTriangleNegPoints;

		public cDgsInfo m_DisplayDgs;
		public cDacInfo m_DisplayDac;
		public cApiInfo m_DisplayApi;

		public int[] m_arLegArray;
		/// <summary>
		/// The count is kept apart from m_arLegArray, so it is not tied to that array's Length and
		/// has to be updated along with it.
		/// </summary>
		public int m_iLegCount;
	}
}
