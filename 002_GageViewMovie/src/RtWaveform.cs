/*
 * Turns one recorded frame of a movie file into a waveform picture on a WPF canvas and, when
 * asked, a capture of the whole screen. UpdateGageMoveDisplay takes the frame's setup data and
 * converts its samples, clamped to 255, into per-column screen X and Y lists stored in
 * Global.gageMovieFile.m_MovieFileInfo. It then has RtVisualHost draw the frame, renders that
 * visual into a bitmap and shows it in an Image on the top canvas. RF data goes through the RF
 * scale tables as min/max pairs per column, while rectified data joins neighbouring max samples
 * through the rectify tables. init must run first, since it sets the canvases and the grid and
 * position sizes, with a separate set for the 6LT device.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;

namespace GageViewMovie
{
    public class RtWaveform
    {
        /// <summary>
        /// Replaced from the movie file's setup data on each UpdateGageMoveDisplay call;
        /// RefreshScreen and every line calculation read it without reloading it.
        /// </summary>
        public cSetupData m_setupdata;           //save Local SetupData

        private RtVisualHost m_rtVisualHost;
        private RtScaleData m_rtScaleData;
        InkCanvas m_topCanvas = null;
        Canvas m_curCanvasFull = null;
        Image m_WfImage = null;
        string m_strCreateMovieDirPath;
        int m_iCurGageMovieRec;
        cVideoFileBlock m_curVideoFileBlock = null;
        int m_iTotalTimeFrame = 0;
        /// <summary>
        /// Latest render of the waveform visual: CreateImageBitmap() writes it and SetMovieWFFile
        /// shows it, so the two must run in that order.
        /// </summary>
        RenderTargetBitmap m_renderBitmap;
        PngBitmapEncoder m_CreatePng = null;

        public byte[] m_createImageData;
        public MemoryStream m_createFileStream;
        /// <summary>
        /// Capture of the full canvas, made only when UpdateGageMoveDisplay is asked for one and
        /// replaced on each successful capture.
        /// </summary>
        public System.Drawing.Bitmap m_screenBmp = null;

        /// <summary>
        /// Layout values filled by init from Constants, with the 6LT set overriding the default
        /// set.
        /// </summary>
        int m_iWaveFormXPos;
        int m_iWaveFormYPos;
        int m_iGridWidth;
        int m_iGridHeight;
        int m_iWaveFormEndY;
        int m_iWaveFormBegY;
        int m_iScreenHeight;
        float m_fYScale;


        /// <summary>
        /// Creates the scale tables and the visual host that all later drawing uses.
        /// </summary>
        public RtWaveform()
        {
            m_rtScaleData = new RtScaleData();
            m_rtVisualHost = new RtVisualHost();
            m_CreatePng = new PngBitmapEncoder();
            m_createFileStream = new MemoryStream();
        }

        /// <summary>
        /// Builds the RF outline lists. For each of m_iWaveformWidth columns it takes X from the
        /// column index and Y from the column's min and max sample through the RF scale table. The
        /// three ref arrays are replaced with new arrays of that length, and the frame's time and
        /// flag are copied into the shared movie info.
        /// </summary>
        void CalRfLines(int iCurRec, ref float[] fXPosList, ref float[] fMinPosList, ref float[] fMaxPosList)
        {
            cVideoFileBlock oVideoFileBlock = (cVideoFileBlock)Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurRec];
            Global.gageMovieFile.m_MovieFileInfo.m_iTimeFrame = GetTotalTimeFrame(iCurRec);
            Global.gageMovieFile.m_MovieFileInfo.m_bFlag = GetFlag(iCurRec);
            float fOldH = 255.0f;
            float fNewH = (m_iGridHeight / fOldH);

            int iCount = m_setupdata.m_iWaveformWidth;
            // Pixels per waveform column. For example, a 500-pixel grid over 250 columns gives
            // 2.0, so column 3 lands at X 6 and the first column is at 0.
            float fNewW = m_iGridWidth / (float)m_setupdata.m_iWaveformGridWidth;
            float fMinPos = 0;
            float fMaxPos = 0;
            float fXPos = 0;

            fMinPosList = new float[iCount];
            fMaxPosList = new float[iCount];
            fXPosList = new float[iCount];

            float fYFactorPos = m_iWaveFormEndY;

            for (int i = 0; i < iCount; i++)
            {
                // Samples above 255 are written back as 255 into the frame's own arrays, which
                // keeps the table index at 255 or less. The stored data is changed, not only the
                // drawn line.
                if (oVideoFileBlock.m_WaveformData.m_iMinData[i] > fOldH)
                { oVideoFileBlock.m_WaveformData.m_iMinData[i] = (uint)fOldH; }
                if (oVideoFileBlock.m_WaveformData.m_iMaxData[i] > fOldH)
                { oVideoFileBlock.m_WaveformData.m_iMaxData[i] = (uint)fOldH; }
                // Screen Y grows downward, so a sample's scaled height is taken away from the
                // bottom line m_iWaveFormEndY, plus one. For example, an end Y of 400, a table
                // value of 100 and a Y scale of 2 give 400 - 200 + 1 = 201.
                if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct)
                {
                    fMinPos = fYFactorPos - (m_rtScaleData.scale_s0_100p_rf[oVideoFileBlock.m_WaveformData.m_iMinData[i]] * m_fYScale) + 1;
                    fMaxPos = fYFactorPos - (m_rtScaleData.scale_s0_100p_rf[oVideoFileBlock.m_WaveformData.m_iMaxData[i]] * m_fYScale) + 1;
                }
                else
                {
                    // Here the scaled height is truncated to a whole number before the
                    // subtraction, unlike in the 100% branch.
                    fMinPos = fYFactorPos - (uint)(m_rtScaleData.scale_s0_110p_rf[oVideoFileBlock.m_WaveformData.m_iMinData[i]] * m_fYScale) + 1;
                    fMaxPos = fYFactorPos - (uint)(m_rtScaleData.scale_s0_110p_rf[oVideoFileBlock.m_WaveformData.m_iMaxData[i]] * m_fYScale) + 1;
                }
                fXPos = ((float)(i * fNewW));

                // When a column's min and max land on the same pixel, max is moved up one pixel,
                // so every column has a height of at least one pixel.
                if (fMaxPos == fMinPos) fMaxPos -= 1;

                fXPosList[i] = fXPos;
                fMinPosList[i] = fMinPos;
                fMaxPosList[i] = fMaxPos;
            }
        }

        /// <summary>
        /// Reads the frame's time in milliseconds, keeps it in m_iTotalTimeFrame and returns it.
        /// </summary>
        public int GetTotalTimeFrame(int iCurRec)
        {
            cVideoFileBlock videoFileBlock = (cVideoFileBlock)Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurRec];
            m_iTotalTimeFrame = videoFileBlock.m_WaveformData.m_iTimeInMillisec;
            return (m_iTotalTimeFrame);
        }

        /// <summary>
        /// Returns the frame's own flag; each line calculation copies it into the shared movie
        /// info.
        /// </summary>
        public bool GetFlag(int iCurRec)
        {
            cVideoFileBlock videoFileBlock = (cVideoFileBlock)Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurRec];
            return (videoFileBlock.m_bFlag);
        }


        /// <summary>
        /// Follows the same steps as CalRfLines but works on the peak-memory min and max samples,
        /// which are clamped to 255 in place the same way.
        /// </summary>
        void CalPeakMemRfLines(int iCurRec, ref float[] fXPosList, ref float[] fMinPosList, ref float[] fMaxPosList)
        {
            cVideoFileBlock oVideoFileBlock = (cVideoFileBlock)Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurRec];
            Global.gageMovieFile.m_MovieFileInfo.m_iTimeFrame = GetTotalTimeFrame(iCurRec);
            Global.gageMovieFile.m_MovieFileInfo.m_bFlag = GetFlag(iCurRec);
            float fOldH = 255.0f;
            float fNewH = m_iGridHeight / fOldH;

            int iCount = m_setupdata.m_iWaveformWidth;
            float fNewW = m_iGridWidth / (float)m_setupdata.m_iWaveformGridWidth;
            float fMinPos = 0;
            float fMaxPos = 0;
            float fXPos = 0;

            fMinPosList = new float[iCount];
            fMaxPosList = new float[iCount];
            fXPosList = new float[iCount];

            float fYFactorPos = m_iWaveFormEndY;

            for (int i = 0; i < iCount; i++)
            {
                if (oVideoFileBlock.m_WaveformData.m_iPeakmemMinData[i] > fOldH)
                { oVideoFileBlock.m_WaveformData.m_iPeakmemMinData[i] = (uint)fOldH; }
                if (oVideoFileBlock.m_WaveformData.m_iPeakmemMaxData[i] > fOldH)
                { oVideoFileBlock.m_WaveformData.m_iPeakmemMaxData[i] = (uint)fOldH; }
                if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct)
                {
                    fMinPos = fYFactorPos - (m_rtScaleData.scale_s0_100p_rf[oVideoFileBlock.m_WaveformData.m_iPeakmemMinData[i]] * m_fYScale) + 1;
                    fMaxPos = fYFactorPos - (m_rtScaleData.scale_s0_100p_rf[oVideoFileBlock.m_WaveformData.m_iPeakmemMaxData[i]] * m_fYScale) + 1;
                }
                else
                {
                    fMinPos = fYFactorPos - (m_rtScaleData.scale_s0_110p_rf[oVideoFileBlock.m_WaveformData.m_iPeakmemMinData[i]]*m_fYScale) + 1;
                    fMaxPos = fYFactorPos - (m_rtScaleData.scale_s0_110p_rf[oVideoFileBlock.m_WaveformData.m_iPeakmemMaxData[i]]*m_fYScale) + 1;
                }

                fXPos = ((float)(i * fNewW));

                if (fMaxPos == fMinPos) fMaxPos -= 1;

                fXPosList[i] = fXPos;
                fMinPosList[i] = fMinPos;
                fMaxPosList[i] = fMaxPos;
            }
        }

        /// <summary>
        /// Chooses how RtVisualHost draws the frame: RF is always an outline, and rectified data is
        /// filled when m_swFilledLive is ON and outlined otherwise.
        /// </summary>
        void DrawAscan(int iCurRec)
        {
            if (m_setupdata.m_eRectifyType == RECTIFY_TYPE.RECTIFY_RF)
            {
                m_rtVisualHost.DrawWaveformOutline(iCurRec);
            }
            else
            {
                if (m_setupdata.m_swFilledLive == SWITCH.ON)
                {
                    m_rtVisualHost.DrawWaveformFillin(iCurRec);
                }
                else
                {
                    m_rtVisualHost.DrawWaveformOutline(iCurRec);
                }
            }
        }

        void SwapValues(ref float fValue1, ref float fValue2)
        {
            float fTemp = fValue2;
            fValue2 = fValue1;
            fValue1 = fTemp;
        }

        /// <summary>
        /// Builds the rectified lines. Each column spans from one max sample to the next, so a
        /// vertical stroke joins neighbouring samples, and both ends then go through the rectify
        /// scale table.
        /// </summary>
        void CalAscanLines(int iCurRec, ref float[] fXPosList, ref float[] fMinPosList, ref float[] fMaxPosList)
        {
            cVideoFileBlock oVideoFileBlock = (cVideoFileBlock)Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurRec];
            Global.gageMovieFile.m_MovieFileInfo.m_iTimeFrame = GetTotalTimeFrame(iCurRec);
            Global.gageMovieFile.m_MovieFileInfo.m_bFlag = GetFlag(iCurRec);
            float fOldH = 255.0f;
            float fNewH = (m_iGridHeight / fOldH);

            int iCount = m_setupdata.m_iWaveformWidth;
            float fNewW = (float)(m_iGridWidth / (float)m_setupdata.m_iWaveformGridWidth);

            float fMinPos = 0;
            float fMaxPos = 0;
            float fXPos = 0;
            // Seeded with the first sample, so the first loop pass compares sample 0 with sample
            // 1.
            float fPosValue1 = oVideoFileBlock.m_WaveformData.m_iMaxData[0];
            float fPosValue2 = fPosValue1;

            fMinPosList = new float[iCount];
            fMaxPosList = new float[iCount];
            fXPosList = new float[iCount];

            float fYFactorPos = m_iWaveFormEndY;

            for (int i = 0; i < iCount; i++)
            {
                // Rectified mode uses only the max data, which is clamped in place to 255 just
                // like the RF data.
                if (oVideoFileBlock.m_WaveformData.m_iMaxData[i] > fOldH)
                { oVideoFileBlock.m_WaveformData.m_iMaxData[i] = (uint)fOldH; }

                // fPosValue2 keeps the previous sample and fPosValue1 takes the next one, clamped
                // like the current one; the last column repeats the last sample. The branch below
                // orders the two raw values before they are scaled.
                fPosValue2 = fPosValue1;
                fPosValue1 = Math.Min(oVideoFileBlock.m_WaveformData.m_iMaxData[Math.Min(i + 1, oVideoFileBlock.m_WaveformData.m_iMaxData.Length - 1)], fOldH);

                // Equal neighbours give a flat column; the equality check further down then lifts
                // max by one pixel.
                if (fPosValue1 == fPosValue2)
                {
                    fMinPos = fPosValue1;
                    fMaxPos = fPosValue1;
                }
                else if (fPosValue1 > fPosValue2)
                {
                    fMinPos = fPosValue2;
                    fMaxPos = fPosValue1;
                }
                else
                {
                    fMinPos = fPosValue1;
                    fMaxPos = fPosValue2;
                    if (fMinPos < fMaxPos)  //unable to draw waveform for GV6 flat 1M/2M/4M
                    {
                        SwapValues(ref fMinPos, ref fMaxPos);
                    }
                }
                // Besides mapping both ends, this stores the Y of raw value 0 as
                // m_iYStartPosOnAxis in the shared movie info; the value is the same on every
                // pass.
                if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct)
                {
                    fMinPos = fYFactorPos - (m_rtScaleData.scale_s0_100p_rectify[(int)fMinPos] * m_fYScale) + 1;
                    fMaxPos = fYFactorPos - (m_rtScaleData.scale_s0_100p_rectify[(int)fMaxPos] * m_fYScale) + 1;
                    Global.gageMovieFile.m_MovieFileInfo.m_iYStartPosOnAxis = (int)(fYFactorPos - (m_rtScaleData.scale_s0_100p_rectify[0] * m_fYScale));
                }
                else
                {
                    fMinPos = fYFactorPos - (m_rtScaleData.scale_s0_110p_rectify[(int)fMinPos] * m_fYScale) + 1;
                    fMaxPos = fYFactorPos - (m_rtScaleData.scale_s0_110p_rectify[(int)fMaxPos] * m_fYScale) + 1;
                    Global.gageMovieFile.m_MovieFileInfo.m_iYStartPosOnAxis = (int)(fYFactorPos - (m_rtScaleData.scale_s0_110p_rectify[0] * m_fYScale));
                }

                // If either mapped end is at Y 0 or less, the column collapses to m_iWaveFormBegY,
                // and the equality check below gives it a one-pixel height.
                if (fMaxPos <= 0 || fMinPos <= 0)
                {
                    fMaxPos = m_iWaveFormBegY;
                    fMinPos = m_iWaveFormBegY;
                }

                // X is advanced before it is stored, so the first column sits at fNewW rather than
                // 0; with fNewW at 2.0 the columns fall at 2, 4, 6 and so on.
                fXPos += fNewW;
                if (fMaxPos == fMinPos) fMaxPos -= 1;

                fXPosList[i] = fXPos;
                fMinPosList[i] = fMinPos;
                fMaxPosList[i] = fMaxPos;
            }
        }


        /// <summary>
        /// Peak-memory version of CalAscanLines, run only when peak hold or peak memory is on.
        /// Otherwise it returns at once, and the peak-memory lists in the shared movie info keep
        /// what they held before. Unlike CalAscanLines, each column pairs the current sample with
        /// the previous one.
        /// </summary>
        void CalPeakMemAscanLines(int iCurRec, ref float[] fXPosList, ref float[] fMinPosList, ref float[] fMaxPosList)
        {
            if ((m_setupdata.m_swPeakHold == SWITCH.OFF) && (m_setupdata.m_swPeakMemory == SWITCH.OFF))
            {
                return;
            }
            // Stored in the m_curVideoFileBlock field rather than in a local, so it stays set
            // after the call.
            m_curVideoFileBlock = (cVideoFileBlock)Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurRec];
            Global.gageMovieFile.m_MovieFileInfo.m_iTimeFrame = GetTotalTimeFrame(iCurRec);
            Global.gageMovieFile.m_MovieFileInfo.m_bFlag = GetFlag(iCurRec);
            float fOldH = 255.0f;
            float fNewH = m_iGridHeight / fOldH;

            int iCount = m_setupdata.m_iWaveformWidth;
            float fNewW = m_iGridWidth / (float)m_setupdata.m_iWaveformGridWidth;

            float fMinPos = 0;
            float fMaxPos = 0;
            float fXPos = 0;
            float fPosValue1 = m_curVideoFileBlock.m_WaveformData.m_iPeakmemMaxData[0];
            float fPosValue2 = fPosValue1;

            fMinPosList = new float[iCount];
            fMaxPosList = new float[iCount];
            fXPosList = new float[iCount];

            // The bottom line is held as an unsigned value: the Y arithmetic below is done in
            // uint, with the scaled height truncated to a whole number.
            uint iLineYPos = (uint)m_iWaveFormEndY;

            for (int i = 0; i < iCount; i++)
            {
                if (m_curVideoFileBlock.m_WaveformData.m_iPeakmemMaxData[i] > fOldH)

                { m_curVideoFileBlock.m_WaveformData.m_iPeakmemMaxData[i] = (uint)fOldH; }

                fPosValue2 = fPosValue1;
                // On the first pass both values hold sample 0 (unless it was above 255 and has
                // just been clamped), so column 0 is flat.
                fPosValue1 = m_curVideoFileBlock.m_WaveformData.m_iPeakmemMaxData[i];

                if (fPosValue1 == fPosValue2)
                {
                    fMinPos = fPosValue1;
                    fMaxPos = fPosValue1;
                }
                else if (fPosValue1 > fPosValue2)
                {
                    fMinPos = fPosValue2;
                    fMaxPos = fPosValue1;
                }
                else
                {
                    fMinPos = fPosValue1;
                    fMaxPos = fPosValue2;
                    if (fMinPos < fMaxPos)  //unable to draw waveform for GV6 flat 1M/2M/4M
                    {
                        SwapValues(ref fMinPos, ref fMaxPos);
                    }
                }
                if (m_setupdata.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_100_Pct)
                {
                    fMinPos = (iLineYPos - ((uint)(m_rtScaleData.scale_s0_100p_rectify[(int)fMinPos] * m_fYScale))) + 1;
                    fMaxPos = (iLineYPos - ((uint)(m_rtScaleData.scale_s0_100p_rectify[(int)fMaxPos] * m_fYScale))) + 1;
                    Global.gageMovieFile.m_MovieFileInfo.m_iYStartPosOnAxis = (int)(iLineYPos - (m_rtScaleData.scale_s0_100p_rectify[0] * m_fYScale));
                }
                else
                {
                    fMinPos = (iLineYPos - ((uint)(m_rtScaleData.scale_s0_110p_rectify[(int)fMinPos] * m_fYScale))) + 1;
                    fMaxPos = (iLineYPos - ((uint)(m_rtScaleData.scale_s0_110p_rectify[(int)fMaxPos] * m_fYScale))) + 1;
                    Global.gageMovieFile.m_MovieFileInfo.m_iYStartPosOnAxis = (int)(iLineYPos - (m_rtScaleData.scale_s0_110p_rectify[0] * m_fYScale));
                }

                if (fMaxPos <= 0 || fMinPos <= 0)
                {
                    fMaxPos = m_iWaveFormBegY;
                    fMinPos = m_iWaveFormBegY;
                }

                // X is the column index times fNewW, cut to a whole pixel; for example, 1.5 per
                // column puts column 3 at 4.
                fXPos = (uint)(i * fNewW);

                if (fMaxPos == fMinPos) fMaxPos -= 1;

                fXPosList[i] = fXPos;
                fMinPosList[i] = fMinPos;
                fMaxPosList[i] = fMaxPos;
            }
        }

        /// <summary>
        /// Fills the main and peak-memory position lists in Global.gageMovieFile.m_MovieFileInfo
        /// for the record, using the RF or rectified calculation, and asks for the drawing only
        /// after both lists are set.
        /// </summary>
        private void UpdateWaveform(int iCurRec)
        {
            if (m_setupdata.m_eRectifyType == RECTIFY_TYPE.RECTIFY_RF)
            {
                CalRfLines(iCurRec, ref Global.gageMovieFile.m_MovieFileInfo.m_fXPosList, ref Global.gageMovieFile.m_MovieFileInfo.m_fMinPosList, ref Global.gageMovieFile.m_MovieFileInfo.m_fMaxPosList);
                CalPeakMemRfLines(iCurRec, ref Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemXPosList, ref Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemMinPosList, ref Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemMaxPosList);
                DrawAscan(iCurRec);
            }
            else
            {
                CalAscanLines(iCurRec, ref Global.gageMovieFile.m_MovieFileInfo.m_fXPosList, ref Global.gageMovieFile.m_MovieFileInfo.m_fMinPosList, ref Global.gageMovieFile.m_MovieFileInfo.m_fMaxPosList);
                CalPeakMemAscanLines(iCurRec, ref Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemXPosList, ref Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemMinPosList, ref Global.gageMovieFile.m_MovieFileInfo.m_fPeakMemMaxPosList);
                DrawAscan(iCurRec);
            }
        }

        /// <summary>
        /// Renders RtVisualHost's DrawingVisual into a new 96-DPI bitmap that is 22 pixels wider
        /// than the grid and as tall as the screen height set by init, and keeps it in
        /// m_renderBitmap.
        /// </summary>
        void CreateImageBitmap()
        {
            int iWidth = (m_iGridWidth + 22);
            int iHeight = m_iScreenHeight;
            m_renderBitmap = new RenderTargetBitmap(iWidth, iHeight, 96, 96, PixelFormats.Pbgra32);
            m_renderBitmap.Render(m_rtVisualHost.m_DrawingVisual);
        }

        /// <summary>
        /// Computes and draws the frame, then renders it into m_renderBitmap.
        /// </summary>
        private void CreateWFFile(int iCurRec)
        {
            UpdateWaveform(iCurRec);
            CreateImageBitmap();
        }

        /// <summary>
        /// The Image is created and placed on the top canvas at the waveform X and Y only the first
        /// time; later calls just swap its source. Nearest-neighbour scaling and aliased edges keep
        /// the render's pixels unsmoothed. If init was handed an Image, that one is used as it is
        /// and is not added here.
        /// </summary>
        private void SetMovieWFFile(int iCurRec)
        {

            if (m_WfImage == null)
            {
                m_WfImage = new Image();
                m_WfImage.Stretch = Stretch.None;
                m_WfImage.HorizontalAlignment = System.Windows.HorizontalAlignment.Left;
                m_WfImage.VerticalAlignment = System.Windows.VerticalAlignment.Top;
                RenderOptions.SetBitmapScalingMode(m_WfImage, BitmapScalingMode.NearestNeighbor);
                RenderOptions.SetEdgeMode(m_WfImage, EdgeMode.Aliased);
                m_topCanvas.Children.Add(m_WfImage);
                InkCanvas.SetLeft(m_WfImage, m_iWaveFormXPos);
                InkCanvas.SetTop(m_WfImage, m_iWaveFormYPos);
            }
            m_WfImage.Source = m_renderBitmap;
            // Forces layout now, so the new source is in place before the canvas is captured.
            m_topCanvas.UpdateLayout();
        }


        /// <summary>
        /// Scales a frame to the given size; for example, 800 wide to 400 gives a factor of 0.5.
        /// The factors use the frame's Width and Height in device-independent units.
        /// </summary>
        BitmapFrame FastResize(BitmapFrame bOldBitmapFrame, int nWidth, int nHeight)
        {
            return BitmapFrame.Create(new TransformedBitmap(bOldBitmapFrame, new ScaleTransform(nWidth / bOldBitmapFrame.Width, nHeight / bOldBitmapFrame.Height)));
        }

        /// <summary>
        /// Captures the given canvas at the size of m_curCanvasFull, encodes it as BMP in memory
        /// and makes a System.Drawing.Bitmap from it in m_screenBmp. Any exception is shown through
        /// Global.DisplayError and returns false.
        /// </summary>
        private bool CreateImageBitmap(InkCanvas canvas, int iCurGageMovieRec)
        {
              try
            {
                int iWidth = (int)m_curCanvasFull.Width;
                int iHeight = (int)m_curCanvasFull.Height;
                RenderTargetBitmap bmp = new RenderTargetBitmap(iWidth, iHeight, 96, 96, PixelFormats.Pbgra32);
                bmp.Render(canvas);

                // The stream is not closed here, because a System.Drawing.Bitmap made from a
                // stream needs that stream open for as long as the bitmap is used.
                MemoryStream ms = new System.IO.MemoryStream();

                BmpBitmapEncoder encoder = new BmpBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bmp));
                encoder.Save(ms);

                m_screenBmp = new System.Drawing.Bitmap(ms);
            }
             catch(Exception err)
             {
                 Global.DisplayError(err);
                 return false;
             }
            return true;
        }

        /// <summary>
        /// Must run before any drawing. It stores the canvases and the Image and picks the layout
        /// values, using the 6LT set when the loaded movie's device type is DEVICE_6LT, so the
        /// movie file must already be loaded.
        /// </summary>
        public void init(InkCanvas topCanvas, Canvas curCanvasFull, Image WfImage)
        {
            m_topCanvas = topCanvas;
            m_curCanvasFull = curCanvasFull;
            m_WfImage = WfImage;

            m_iWaveFormXPos = Constants.WAVEFORM_XPOS;
            m_iWaveFormYPos = Constants.WAVEFORM_YPOS;
            m_iGridWidth = Constants.GRID_WIDTH;
            m_iGridHeight = Constants.GRID_HEIGHT;
            m_iWaveFormEndY = Constants.WAVEFORM_END_Y;
            m_iWaveFormBegY = Constants.WAVEFORM_BEG_Y;
            m_iScreenHeight = Constants.SCREEN_HEIGHT;
            m_fYScale = Constants.YSCALE;

            if (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT)
            {
                m_iWaveFormXPos = Constants.LT6_WAVEFORM_XPOS;
                m_iWaveFormYPos = Constants.LT6_WAVEFORM_YPOS;
                m_iGridWidth = Constants.LT6_GRID_WIDTH;
                m_iGridHeight = Constants.LT6_GRID_HEIGHT;
                m_iWaveFormEndY = Constants.LT6_WAVEFORM_END_Y;
                m_iWaveFormBegY = Constants.LT6_WAVEFORM_BEG_Y;
                m_iScreenHeight = Constants.LT6_SCREEN_HEIGHT;
                m_fYScale = Constants.LT6_YSCALE;
            }
        }

        public void CreateBasicDisplayBackGroundControl()
        {
            m_rtVisualHost.CreateBasicDisplayBackGroundControl();
        }

        public void ResetFlagState()
        {
            m_rtVisualHost.ResetFlag();
        }

        /// <summary>
        /// Displays one record of the movie: it reloads the setup data, resets the visual host,
        /// draws the background only for record 0, and then draws, renders and shows the waveform.
        /// When bCreateScreenCapture is set, the whole top canvas is also captured, and false comes
        /// back only when that capture fails.
        /// </summary>
        public bool UpdateGageMoveDisplay(string strCreateMovieDirPath, int iCurGageMovieRec, bool bCreateScreenCapture)
        {
            bool bResult = true;

            m_setupdata = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;

            m_strCreateMovieDirPath = strCreateMovieDirPath;
            m_iCurGageMovieRec = iCurGageMovieRec;

            m_rtVisualHost.Setup();
            if (iCurGageMovieRec == 0)
            {
                CreateBasicDisplayBackGroundControl();
            }
            CreateWFFile(iCurGageMovieRec);
            SetMovieWFFile(iCurGageMovieRec);

            if (bCreateScreenCapture)
            {
                bResult = CreateImageBitmap(m_topCanvas, iCurGageMovieRec);
            }
            return (bResult);
        }

        /// <summary>
        /// Redraws record 0 with its background using the setup data kept from the last
        /// UpdateGageMoveDisplay call, so that call must have happened at least once; it always
        /// returns true.
        /// </summary>
        public bool RefreshScreen()
        {
            bool bResult = true;
            m_rtVisualHost.Setup();

            CreateBasicDisplayBackGroundControl();


            CreateBasicDisplayBackGroundControl();
            CreateWFFile(0);
            SetMovieWFFile(0);

            return (bResult);
        }
    }     
}
