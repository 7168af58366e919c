using System;
using System.Drawing;
using System.IO;
using System.Windows.Controls;
using System.Windows.Threading;
using AviFile;

namespace GageViewMovie
{
    /// <summary>
    /// Shows a recording on the canvases of the main window or of the Create Movie dialog: it reads
    /// the .VID file into Global.gageMovieFile, sets up the display parts for the recording's device
    /// and draws one record at a time. It steps and plays through the records at their recorded
    /// times, plays .avi movies in the main window's media element, and writes every record of a
    /// recording as a frame of an AVI file.
    /// </summary>
    public class RtDisplay
    {
        private const double DEFAULT_FRAME_RATE = 10.0;

        private MainWindow m_TopWindow;
        private CreateMovieDlg m_CreateMovieDlg;
        private InkCanvas m_topCanvas;
        private Canvas m_curCanvasFull;
        private MediaElement m_MediaElement;
        private int m_iBaseChildCount;

        private RtWaveform m_RtWaveform;
        private cRtGates m_RtGates;
        private cRtGrid m_RtGrid;
        private cRtMeas m_RtMeas;
        private cRtEpoch650Reading m_RtEpoch650Reading;
        private cRtEpoch6LTReading m_RtEpoch6LTReading;
        private cRtDacRecord m_RtDacRecord;
        private cRtDgsRecord m_RtDgsRecord;
        private cRtApiRecord m_RtApiRecord;

        private int m_iNumGageMovieRec;
        private int m_iCurGageMovieRec;
        private DispatcherTimer m_PlayTimer;
        private bool m_bMoviePlaying;
        private string m_strMovieFilename = "";
        private AviManager m_AviManager;
        private bool m_bCreateMovie;

        public int iNumGageMovieRec
        {
            get { return m_iNumGageMovieRec; }
        }

        public int iCurGageMovieRec
        {
            get { return m_iCurGageMovieRec; }
        }

        public void Init(MainWindow topWindow, InkCanvas topCanvas, Canvas curCanvasFull, MediaElement mediaElement)
        {
            m_TopWindow = topWindow;
            m_MediaElement = mediaElement;
            Init(topCanvas, curCanvasFull);
            setupGageMovie("");
        }

        public void Init(CreateMovieDlg createMovieDlg, InkCanvas topCanvas, Canvas curCanvasFull)
        {
            m_CreateMovieDlg = createMovieDlg;
            Init(topCanvas, curCanvasFull);
        }

        private void Init(InkCanvas topCanvas, Canvas curCanvasFull)
        {
            m_topCanvas = topCanvas;
            m_curCanvasFull = curCanvasFull;
            m_iBaseChildCount = topCanvas.Children.Count;
            m_PlayTimer = new DispatcherTimer();
            m_PlayTimer.Tick += PlayTimerTick;
        }

        /// <summary>
        /// Reads the recording and shows its first record. Any other name (none, or an .avi movie)
        /// leaves an empty recording with no records.
        /// </summary>
        public void setupGageMovie(string strFilename)
        {
            bool bGageMovie = string.Equals(Path.GetExtension(strFilename), ".VID", StringComparison.OrdinalIgnoreCase);
            if (bGageMovie && m_strMovieFilename != "")
                CloseMovie();
            ResetPlayState();
            m_topCanvas.Children.RemoveRange(m_iBaseChildCount, m_topCanvas.Children.Count - m_iBaseChildCount);
            m_iCurGageMovieRec = 0;
            m_iNumGageMovieRec = 0;

            cGageMovieFile gageMovieFile = new cGageMovieFile();
            gageMovieFile.strMovieFilename = strFilename;
            Global.gageMovieFile = gageMovieFile;
            if (!bGageMovie || !gageMovieFile.ReadFile())
                return;
            cDataLoggerVideoHeader header = gageMovieFile.m_MovieFileInfo.m_VideoHeader;
            for (int i = 0; i < header.m_iTotalVideoFlagCount; i++)
                ((cVideoFileBlock)gageMovieFile.m_MovieFileInfo.m_VideoBlockList[header.m_iVideoRecordFlag[i]]).m_bFlag = true;

            m_RtWaveform = new RtWaveform();
            m_RtWaveform.init(m_topCanvas, m_curCanvasFull, null);
            m_RtGates = new cRtGates();
            m_RtGates.init(null);
            m_RtDacRecord = new cRtDacRecord();
            m_RtDacRecord.init();
            m_RtDgsRecord = new cRtDgsRecord();
            m_RtDgsRecord.init();
            m_RtApiRecord = new cRtApiRecord();
            m_RtApiRecord.init();
            m_RtGrid = new cRtGrid();
            m_RtGrid.init(m_topCanvas);
            m_RtGrid.Setup();
            m_RtGrid.Update();
            m_RtMeas = new cRtMeas();
            m_RtMeas.init(m_topCanvas);
            m_RtMeas.Setup();
            m_RtEpoch650Reading = null;
            m_RtEpoch6LTReading = null;
            if (gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT)
            {
                m_RtEpoch6LTReading = new cRtEpoch6LTReading();
                m_RtEpoch6LTReading.init(m_topCanvas);
                m_RtEpoch6LTReading.Setup();
            }
            else
            {
                m_RtEpoch650Reading = new cRtEpoch650Reading();
                m_RtEpoch650Reading.init(m_topCanvas);
                m_RtEpoch650Reading.Setup();
            }

            m_iNumGageMovieRec = gageMovieFile.m_MovieFileInfo.m_VideoBlockList.Count;
            if (m_iNumGageMovieRec > 0)
                ShowRecord(0, false);
        }

        /// <summary>
        /// Draws record iRec: the curves are built from the setup on the first record, before the
        /// background that shows them; then the gates, the readings, the measurement panel and the
        /// waveform of that record. Returns false when a requested screen capture fails.
        /// </summary>
        private bool ShowRecord(int iRec, bool bCreateScreenCapture)
        {
            if (iRec != m_iCurGageMovieRec + 1)
                m_RtWaveform.ResetFlagState();
            m_iCurGageMovieRec = iRec;
            m_RtDacRecord.UpdateDac(iRec);
            m_RtDgsRecord.UpdateDgs(iRec);
            m_RtApiRecord.UpdateApi(iRec);
            m_RtGates.UpdateGates(iRec);
            if (m_RtEpoch6LTReading != null)
                m_RtEpoch6LTReading.Update(iRec);
            else
                m_RtEpoch650Reading.Update(iRec);
            m_RtMeas.Update(iRec);
            bool bResult = m_RtWaveform.UpdateGageMoveDisplay("", iRec, bCreateScreenCapture);
            if (m_TopWindow != null)
                m_TopWindow.UpdateProgressBar(iRec);
            return bResult;
        }

        private void GoToRecord(int iRec)
        {
            if (m_iNumGageMovieRec == 0)
                return;
            ShowRecord(Math.Max(0, Math.Min(m_iNumGageMovieRec - 1, iRec)), false);
        }

        public void UpdateGageMoviePrev()
        {
            GoToRecord(m_iCurGageMovieRec - 1);
        }

        public void UpdateGageMovieNext()
        {
            GoToRecord(m_iCurGageMovieRec + 1);
        }

        public void UpdateGageMovieBeg()
        {
            GoToRecord(0);
        }

        public void UpdateGageMovieEnd()
        {
            GoToRecord(m_iNumGageMovieRec - 1);
        }

        /// <summary>
        /// Goes to the first flagged record after the current one; the flag table lists record
        /// numbers in order.
        /// </summary>
        public void UpdateGageMovieNextFlag()
        {
            cDataLoggerVideoHeader header = Global.gageMovieFile.m_MovieFileInfo.m_VideoHeader;
            for (int i = 0; i < header.m_iTotalVideoFlagCount; i++)
            {
                if (header.m_iVideoRecordFlag[i] > m_iCurGageMovieRec)
                {
                    GoToRecord(header.m_iVideoRecordFlag[i]);
                    return;
                }
            }
        }

        public void UpdateGageMoviePrevFlag()
        {
            cDataLoggerVideoHeader header = Global.gageMovieFile.m_MovieFileInfo.m_VideoHeader;
            for (int i = header.m_iTotalVideoFlagCount - 1; i >= 0; i--)
            {
                if (header.m_iVideoRecordFlag[i] < m_iCurGageMovieRec)
                {
                    GoToRecord(header.m_iVideoRecordFlag[i]);
                    return;
                }
            }
        }

        /// <summary>
        /// Plays the movie when one is open, otherwise steps through the records from the current
        /// one at their recorded times.
        /// </summary>
        public void UpdateGageMoviePlay()
        {
            if (m_strMovieFilename != "")
            {
                m_MediaElement.Play();
                m_bMoviePlaying = true;
                return;
            }
            if (m_iCurGageMovieRec + 1 >= m_iNumGageMovieRec)
                return;
            StartPlayTimer();
        }

        public void UpdateGageMovieStop()
        {
            ResetPlayState();
        }

        private void StartPlayTimer()
        {
            int iNow = GetFrameTime(m_iCurGageMovieRec);
            int iNext = GetFrameTime(m_iCurGageMovieRec + 1);
            m_PlayTimer.Interval = TimeSpan.FromMilliseconds(Math.Max(1, iNext - iNow));
            m_PlayTimer.Start();
        }

        private void PlayTimerTick(object sender, EventArgs e)
        {
            m_PlayTimer.Stop();
            UpdateGageMovieNext();
            if (m_iCurGageMovieRec + 1 < m_iNumGageMovieRec)
                StartPlayTimer();
        }

        private int GetFrameTime(int iRec)
        {
            return ((cVideoFileBlock)Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iRec]).m_WaveformData.m_iTimeInMillisec;
        }

        /// <summary>
        /// Stops any playing, of records or of the movie.
        /// </summary>
        public void ResetPlayState()
        {
            if (m_PlayTimer != null)
                m_PlayTimer.Stop();
            if (m_bMoviePlaying)
                m_MediaElement.Stop();
            m_bMoviePlaying = false;
        }

        /// <summary>
        /// Opens the movie in the media element and plays it.
        /// </summary>
        public void SetupMovie(string strFilename)
        {
            ResetPlayState();
            m_strMovieFilename = strFilename;
            m_MediaElement.Source = new Uri(strFilename, UriKind.RelativeOrAbsolute);
            UpdateGageMoviePlay();
        }

        public void FinishDisplayMovie()
        {
            m_MediaElement.Stop();
            m_bMoviePlaying = false;
        }

        private void CloseMovie()
        {
            ResetPlayState();
            m_MediaElement.Close();
            m_MediaElement.Source = null;
            m_strMovieFilename = "";
        }

        public void DeleteMovie(string strFilename)
        {
            if (m_MediaElement != null && m_strMovieFilename == strFilename)
                CloseMovie();
            File.Delete(strFilename);
        }

        public void DeleteGageMovie(string strFilename)
        {
            if (Global.gageMovieFile != null && Global.gageMovieFile.strMovieFilename == strFilename)
                setupGageMovie("");
            File.Delete(strFilename);
        }

        /// <summary>
        /// The window may not close while a movie is being written.
        /// </summary>
        public bool IsOkToClose()
        {
            return !m_bCreateMovie;
        }

        /// <summary>
        /// Draws every record and adds its screen capture to the AVI file, at the rate the records
        /// were recorded, until the last record or until CloseCreateMovieFile.
        /// </summary>
        public void CreateMoviePlay(string strAviFilename)
        {
            if (m_iNumGageMovieRec == 0)
                return;
            m_bCreateMovie = true;
            try
            {
                m_AviManager = new AviManager(strAviFilename, false);
                VideoStream stream = null;
                m_CreateMovieDlg.SetupProcessBar(m_iNumGageMovieRec);
                for (int iRec = 0; iRec < m_iNumGageMovieRec && m_AviManager != null; iRec++)
                {
                    if (!ShowRecord(iRec, true))
                        break;
                    Bitmap frame = m_RtWaveform.m_screenBmp;
                    if (stream == null)
                        stream = m_AviManager.AddVideoStream(false, GetFrameRate(), frame);
                    else
                        stream.AddFrame(frame);
                    frame.Dispose();
                    m_CreateMovieDlg.UpdateProgressBar(iRec + 1);
                }
            }
            finally
            {
                CloseCreateMovieFile();
                m_bCreateMovie = false;
            }
        }

        public void CloseCreateMovieFile()
        {
            if (m_AviManager != null)
                m_AviManager.Close();
            m_AviManager = null;
        }

        private double GetFrameRate()
        {
            int iSpan = GetFrameTime(m_iNumGageMovieRec - 1) - GetFrameTime(0);
            if (m_iNumGageMovieRec < 2 || iSpan <= 0)
                return DEFAULT_FRAME_RATE;
            return (m_iNumGageMovieRec - 1) * 1000.0 / iSpan;
        }
    }
}
