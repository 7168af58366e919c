using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;


namespace GageViewMovie
{
    /// <summary>
    /// Draws the waveform rulers for one recording: the bottom distance or leg scale and, except on
    /// the 6LT, the left amplitude scale. Setup must run before Update so the per-device layout
    /// fields are filled in.
    /// </summary>
    public class cRtGrid
    {
        cSetupData m_setupData;

        /// <summary>
        /// Every ruler canvas is added to this one, so init must be called before Setup or Update.
        /// </summary>
        InkCanvas m_topCanvas; //so one can draw all over the whole screen.
        Canvas m_WaveformCanvas;
        Canvas m_LeftRulerCanvas;

        SolidColorBrush m_RulerBKBrush;
        SolidColorBrush m_RulerBrush;
        SolidColorBrush m_Ep650_RulerBKBrush;
        SolidColorBrush m_Ep650_LeftRulerBKBrush;
        SolidColorBrush m_LT6_RulerBKBrush;

        public Image m_WfImage;

        //x-axis starting and ranging, in inch
        float m_fDisplayXStart;
        float m_fDisplayXRange;
        float m_fdisplayXIncrement;
        float m_fdisplayxLegPct;

        //set up parameters
        float m_fDelay;
        float m_fVelocity;
        float m_fRange;

        //thickness and angle for leg mode
        float m_fThick;
        float m_fAngle;


        float m_fRulerWidth;
        float m_fRulerHeight;
        float m_fGridWidth;
        float m_fRulerXPos;
        float m_fWaveformBegY;
        float m_fWaveformBegX;
        int m_iReadingIconWidth;
        int m_iScreenHeight;
        float m_fRulerLeftYPos;

        /// <summary>
        /// Only the black ruler brush is frozen, because SetGridBackgroundColor changes the colour
        /// of the ruler background brush later.
        /// </summary>
        public cRtGrid()
        {
            m_WaveformCanvas = new Canvas();

            //ruler background brush
            m_RulerBKBrush = new SolidColorBrush();
            m_RulerBKBrush.Color = Color.FromRgb(236, 248, 251);

            m_Ep650_RulerBKBrush = new SolidColorBrush();
            m_Ep650_RulerBKBrush.Color = Color.FromRgb(255, 125, 203);

            m_Ep650_LeftRulerBKBrush = new SolidColorBrush();
            m_Ep650_LeftRulerBKBrush.Color = Color.FromRgb(176, 192, 225);

            m_LT6_RulerBKBrush = new SolidColorBrush();
            m_LT6_RulerBKBrush.Color = Color.FromRgb(255, 125, 203);


            //ruler and brush color
            m_RulerBrush = new SolidColorBrush();
            m_RulerBrush.Color = Colors.Black;
            m_RulerBrush.Freeze();


        }//end of rtgrid

        public void init(InkCanvas topCanvas)
        {
            m_topCanvas = topCanvas;
        }


        public int AddNewCanvasPanel(Canvas newCanvasPanel)
        {
            return (m_topCanvas.Children.Add(newCanvasPanel));
        }//end of AddNeWCanvasPanel.


        //only for EP650, the TG and Epoch 650 has two axis; that is, the left one and bottom one.
        Rectangle CreateLeftRulerRect()
        {
            //for flaw size measurement, both bottom x-axis and right y-axis are in the same area; use the background color
            int iRulerHeight = Global.GetGridHeight();
            Rectangle rulerRect = new Rectangle
            {
                Stroke = (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT) ? m_RulerBKBrush : m_Ep650_LeftRulerBKBrush,
                StrokeThickness = 4,
                Fill = (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT) ? m_RulerBKBrush : m_Ep650_LeftRulerBKBrush,
                Width = m_fRulerWidth,


                Height = iRulerHeight,  
            };
            Canvas.SetLeft(rulerRect, m_fRulerXPos);

            Canvas.SetTop(rulerRect, m_fWaveformBegY);
            return (rulerRect);
        }

        void DisplayBottomGridLabel(Canvas canvasPanel, string strLabel, double dXPos, double dYPos)
        {
            TextBlock textBlock = new TextBlock();
            textBlock.Text = strLabel;
            textBlock.Foreground = m_RulerBrush;
            textBlock.FontSize = 10;
            textBlock.FontWeight = FontWeights.SemiBold;
            textBlock.FontFamily = new FontFamily("Courier New");
            Canvas.SetLeft(textBlock, m_fRulerXPos + dXPos + 2);
            Canvas.SetTop(textBlock, dYPos + 5);
            canvasPanel.Children.Add(textBlock);
        }//end of DisplayBottomGridLabel.

        void DisplayBottomGridMarker(Canvas canvasPanel, double dXPos, double dYPos)
        {
            TextBlock textBlock = new TextBlock();
            textBlock.Text = "|";
            textBlock.Foreground = m_RulerBrush;
            textBlock.FontSize = 4;
            textBlock.FontWeight = FontWeights.UltraBold;
            textBlock.FontFamily = new FontFamily("Arial Black");
            Canvas.SetLeft(textBlock, m_fRulerXPos + 5 + dXPos);
            Canvas.SetTop(textBlock, dYPos);
            canvasPanel.Children.Add(textBlock);
        }//end of DisplayBottomGridMarker.

        void CreateBottomRulerMarker(Canvas canvasPanel, double dYPos, double dWidth)
        {
            // The 55 ticks are spread over the width less 10, starting 5 pixels left of the
            // reading icon edge.
            double dRulerWidth = dWidth-10;  //move a little bit
            double dMarkerLen = dRulerWidth / 55;
            double dXPos = m_iReadingIconWidth-5;  //2014-01-22
            int i;

            for (i = 0; i < 55; i++)
            {
                DisplayBottomGridMarker(canvasPanel, dXPos, dYPos);
                dXPos += dMarkerLen;
            }//end of for loop


            //grid label
            dXPos = m_iReadingIconWidth-5 ;  //2014-01-22

            dMarkerLen = dRulerWidth / 55;
            double dLabel = 0;
            string strLabelName;
            for (i = 0; i < 55; i++)
            {
                // A label goes on every tenth tick and reads twice its group index: ticks 0, 10,
                // 20, 30, 40, 50 show 0, 2, 4, 6, 8, 10. Integer division keeps the value whole.
                if (0 == (i % 10))
                {
                    dLabel = i / 10 * 2;
                    strLabelName = dLabel.ToString();
                    DisplayBottomGridLabel(canvasPanel, strLabelName, dXPos, dYPos);
                }
                dXPos += dMarkerLen;
            }//end of for loop



        }//end of Create Bottom Ruler Marker

        /// <summary>
        /// Builds a new left ruler canvas and adds it on every call. The six labels go from the top
        /// (i = 5) to the bottom (i = 0).
        /// </summary>
        public void CreateLeftRulerMarker()
        {
            // The 6LT has no left amplitude ruler.
            if (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT)
            {
                return;
            }


            double dMarkerLen;
            double dYPos = m_fRulerLeftYPos;

            dMarkerLen = 12;

            int iRulerHeight = Global.GetGridHeight();
            // Six labels sit one fifth of the grid height apart. With a 300 pixel grid that is 60
            // pixels.
            double dLabelLen = (double)iRulerHeight / 10 * 2;
            string strLabelName = "100";

            int iOffsetY = 0;

            bool bRF = false;
            m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;

            if (m_setupData.m_eRectifyType == RECTIFY_TYPE.RECTIFY_RF)
            {
                bRF = true;
            }//end of if RF

            bool bYAxis110Pct = false;
            if (m_setupData.m_eYAxisScaleType == EYAxisScaleType.Y_AXIS_110_Pct)
            {
                bYAxis110Pct = true;
            }


            //Grid Background
            m_LeftRulerCanvas = new Canvas();
            Rectangle rulerRect = CreateLeftRulerRect();
            // The canvas takes the shared background brush, whose colour SetGridBackgroundColor
            // sets after the bottom ruler is built.
            m_LeftRulerCanvas.Background = m_RulerBKBrush;
            m_LeftRulerCanvas.Children.Add(rulerRect);
            AddNewCanvasPanel(m_LeftRulerCanvas);

            if (bYAxis110Pct)
            {
                // On the 110% scale the five steps cover only 100 of 110 units, so the spacing is
                // height / 11 * 2: 300 pixels gives about 54.5.
                dLabelLen = (double)iRulerHeight / 11 * 2;
                iOffsetY = 10;
            }//end of if 110%



            //grid of flaw meas, bottom xaxis in inch and right y axis in %
            //right y axis
            double dRadLabel = 0;
            for (int i = 5; i >= 0; i--)
            {
                TextBlock textBlock = new TextBlock();
                // RF labels run from -100 to 100 in steps of 40 because the trace swings both
                // sides of the centre line. The offsets and indents were set by eye for each
                // label.
                if (bRF)
                {
                    //because of on bright and dark huge area, have to move the scale up a little bit.
                    if (i == 0)
                    {
                        dRadLabel = -100.0;
                        dMarkerLen = 5;
                        if (bYAxis110Pct)
                        {
                            iOffsetY = 20;
                        }
                        else
                        {

                            iOffsetY = 15;
                        }

                    }
                    else if (i == 1)
                    {
                        dRadLabel = -60.0;
                        dMarkerLen = 9;
                        if (bYAxis110Pct)
                        {
                            iOffsetY = 20;
                        }
                        else
                        {

                            iOffsetY = 4;
                        }
                    }
                    else if (i == 2)
                    {
                        dRadLabel = -20.0;
                        dMarkerLen = 9;
                        if (bYAxis110Pct)
                        {
                            iOffsetY = 20;
                        }
                        else
                        {
                            iOffsetY = 4;
                        }

                    }

                    else if (i == 3)
                    {
                        // For i = 3 and 4 the indent is left unchanged, so it carries over the 9
                        // set for i = 2.
                        dRadLabel = 20.0;
                        if (bYAxis110Pct)
                        {
                            iOffsetY = 20;
                        }
                        else
                        {
                            iOffsetY = 4;
                        }
                    }
                    else if (i == 4)
                    {
                        dRadLabel = 60.0;
                        if (bYAxis110Pct)
                        {
                            iOffsetY = 20;
                        }
                        else
                        {
                            iOffsetY = 4;
                        }
                    }
                    else if (i == 5)
                    {
                        dRadLabel = 100.0;
                        dMarkerLen = 8;
                        if (bYAxis110Pct)
                        {
                            iOffsetY = 20;
                        }
                        else
                        {
                            iOffsetY = -10;
                        }
                    }
                }//end of RF
                else   //blind to half-wave
                {
                    if (i == 5)
                    {
                        dMarkerLen = 8;

                        if (bYAxis110Pct)
                        {
                            iOffsetY = 0;
                        }
                        else
                        {
                            iOffsetY = -10;
                        }
                    }
                    else if (i == 0)
                    {
                        dMarkerLen = 12;
                        iOffsetY = 10;
                    }
                    else
                    {
                        iOffsetY = 4;
                    }
                    dRadLabel = i * 20.0;

                }//end of blind to half-wave

                strLabelName = dRadLabel.ToString();
                textBlock.Text = strLabelName;
                textBlock.Foreground = m_RulerBrush;
                textBlock.FontSize = 9;
                textBlock.FontWeight = FontWeights.SemiBold;
                textBlock.FontFamily = new FontFamily("Courier New");
                // Label tops are measured up from the fixed per-device screen height, less the
                // bottom ruler height and i label steps, so a different screen height in Setup
                // moves every label.
                Canvas.SetTop(textBlock, m_iScreenHeight - m_fRulerHeight - dLabelLen * i - iOffsetY + 25 + 3);  //2014-01-22
                Canvas.SetLeft(textBlock, m_fRulerXPos + dMarkerLen);
                m_LeftRulerCanvas.Children.Add(textBlock);
                dYPos += dLabelLen;
            }//end of right y axis labeling
        }//end of create ruler marker.


        /// <summary>
        /// Converts the stored delay from microseconds into the given unit. The factor of 2
        /// accounts for the round trip. Microseconds pass through unchanged, and so does any unit
        /// the switch does not list.
        /// </summary>
        internal float DisplayedDelay(EUnitType eUnits)
        {
            float fDisplayedDelay = m_fDelay;

            switch (eUnits)
            {
                case EUnitType.UNIT_Inch:
                    // Example: 10 us at 0.2 in/us gives 10 * 0.2 / 2 = 1.0 inch.
                    fDisplayedDelay = fDisplayedDelay * m_fVelocity / 2;
                    break;
                case EUnitType.UNIT_Millimeter:
                    // The extra /1000 assumes the velocity is stored in a unit 1000 times finer
                    // than the millimetre result.
                    fDisplayedDelay = fDisplayedDelay * m_fVelocity / 2 / 1000;
                    break;
                case EUnitType.UNIT_Microsecond:
                    break;

            }//end of switch

            return (fDisplayedDelay);
        }//end of DisplayedDelay

        /// <summary>
        /// Converts the range in the same way as DisplayedDelay.
        /// </summary>
        internal float DisplayedRange(EUnitType eUnits)
        {
            float fDisplayedRange = m_fRange;

            switch (eUnits)
            {
                case EUnitType.UNIT_Inch:
                    fDisplayedRange = fDisplayedRange * m_fVelocity / 2;
                    break;
                case EUnitType.UNIT_Millimeter:
                    fDisplayedRange = fDisplayedRange * m_fVelocity / 2 / 1000;
                    break;
                case EUnitType.UNIT_Microsecond:
                    break;

            }//end of switch

            return (fDisplayedRange);
        }//end of DisplayedRange


        /// <summary>
        /// Copies the setup values into fields and works out the x-axis start, range and increment
        /// for the current scale type.
        /// </summary>
        void SetBottomGridParam()
        {
            m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;

            m_fDelay = m_setupData.m_fDelay_us;
            m_fRange = m_setupData.m_fRange_us;
            m_fVelocity = m_setupData.m_fVelocity;

            // Half the velocity turns round-trip time into one-way distance.
            float inVelocitymPus = m_fVelocity / 2;

            m_fThick = m_setupData.m_fThick;
            m_fAngle = m_setupData.m_fAngle;


            switch (Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_eXAxisScaleType)
            {
                case EXAxisScaleType.X_AXIS_LegMode:
                    m_fDisplayXStart = m_fDelay * inVelocitymPus;  //depth of the probe length in material
                    m_fDisplayXRange = m_fRange * inVelocitymPus;
                    // The ratio of time span to distance span works out to 2 / velocity. It
                    // divides by zero when the velocity is zero.
                    m_fdisplayxLegPct = (m_fRange - m_fDelay) / (m_fDisplayXRange - m_fDisplayXStart);
                    // A zero thickness would give a zero leg length, so the fixed value is used
                    // instead.
                    if (m_fThick == 0)
                    {
                        m_fdisplayXIncrement = (float)97.0;
                    }
                    else
                        m_fdisplayXIncrement = m_fThick / (float)Math.Cos(m_fAngle * Math.PI / 180.0);
                    break;
                case EXAxisScaleType.X_AXIS_SoundPath:
                    m_fDisplayXStart = DisplayedDelay(EUnitType.UNIT_Inch);
                    m_fDisplayXRange = DisplayedRange(EUnitType.UNIT_Inch);
                    // Sound path shows five equal steps, which makes six labels.
                    m_fdisplayXIncrement = m_fDisplayXRange / 5;
                    break;

                case EXAxisScaleType.X_AXIS_Standard:
                    m_fDisplayXStart = m_fDelay * inVelocitymPus;
                    m_fDisplayXRange = m_fRange * inVelocitymPus;
                    break;
                default:
                    m_fDisplayXStart = m_fDelay * inVelocitymPus;  //depth of the probe length in material
                    m_fDisplayXRange = m_fRange * inVelocitymPus;
                    break;
            }//end of switch







        }//end of set grid bottom


        /// <summary>
        /// Builds the bottom ruler canvas and fills in its labels according to the x-axis scale
        /// type. A new canvas is added on every call. Any exception is reported, and the labels
        /// drawn up to that point stay.
        /// </summary>
        void CreateBottomRuler()
        {
            try
            {
                Canvas bottomRuler = new Canvas();

                bottomRuler.Background = (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT) ? m_LT6_RulerBKBrush : m_Ep650_RulerBKBrush;


                Rectangle rulerRect = new Rectangle();
                rulerRect.Stroke = (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT) ? m_LT6_RulerBKBrush : m_Ep650_RulerBKBrush;
                rulerRect.StrokeThickness = 4;
                rulerRect.Fill = (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT) ? m_LT6_RulerBKBrush : m_Ep650_RulerBKBrush;
                int iRulerWidth = (int)m_fGridWidth + 10;
                rulerRect.Width = iRulerWidth;
                rulerRect.Height = m_fRulerHeight;  //20 tall should be enough

                bottomRuler.Children.Add(rulerRect);
                Canvas.SetLeft(rulerRect, m_fRulerXPos + m_fWaveformBegX);

                int iRulerHeight = Global.GetGridHeight();
                double dRulerPosY = m_fWaveformBegY + iRulerHeight;

                if (Global.IsFullScreen())
                {
                    // In full screen the ruler is pinned at a fixed y, whatever the grid height.
                    dRulerPosY = 520;
                }

                Canvas.SetTop(rulerRect, dRulerPosY);
                AddNewCanvasPanel(bottomRuler);

                //compute the reading values based on mode, sync to the calculation 
                //with the waveform to graph
                SetBottomGridParam();

                float fHeight = Global.GetGridHeight();
                float fWidth = m_fGridWidth;
                float fXOffset = 25;  //shift right to match the reading icon right beginning locs
                float fYPos = m_fWaveformBegY + fHeight;
                int iScale = 1;
                int iStrings = 0;
                float fMarkerXInc = 0;



                m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;


                switch (m_setupData.m_eXAxisScaleType)
                {
                    case EXAxisScaleType.X_AXIS_SoundPath:
                        iStrings = 6;
                        // Sound path spreads its six labels over width / 1.1, so the last label
                        // falls at 100% of a 110% wide grid. Example: with 465 pixels the step is
                        // about 84.5.
                        fMarkerXInc = (float)((iScale * (fWidth / 1.1f)) / (iStrings - 1));
                        break;

                    case EXAxisScaleType.X_AXIS_Off:
                    case EXAxisScaleType.X_AXIS_Standard:
                    
                        iStrings = 11;
                        // Standard and Off divide the width into 11 steps, which is the 0 to 10
                        // scale on a 110% grid.
                        fMarkerXInc = (float)((iScale * fWidth) / iStrings);
                        break;

                    case EXAxisScaleType.X_AXIS_LegMode:
                        //the leg regions can overlap, so leg has its own
                        break;
                }//end of switch
                


                //0, 50, 100.0
                if (m_setupData.m_eXAxisScaleType == EXAxisScaleType.X_AXIS_LegMode)
                {
                    // The array holds at most 4 legs, so ComputeGridLegPixels must not return a
                    // count above 4.
                    Global.gageMovieFile.m_MovieFileInfo.m_arLegArray = new int[4];  //max leg count is 4
                    Global.gageMovieFile.m_MovieFileInfo.m_iLegCount = 0;

                    float fMarkerXIncs = (float)0.0;
                    int iLegNum = 0;
                    Global.gageMovieFile.m_MovieFileInfo.m_iLegCount = PanHelper.ComputeGridLegPixels(m_setupData, Global.gageMovieFile.m_MovieFileInfo.m_arLegArray);
                    for (int i = 0; i < Global.gageMovieFile.m_MovieFileInfo.m_iLegCount; i++)
                    {
                        // Each leg label is placed from its own array entry.
                        fMarkerXIncs = Global.gageMovieFile.m_MovieFileInfo.m_arLegArray[i] + fXOffset;
                        iLegNum = i + 1;
                        string strLabelName = String.Format("L{0}", iLegNum.ToString());  //display at L1, L2

                        //have to move the text to the right based on the delay, a hack, but  no choice.                         
                        if (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_EPOCH650)
                        {
                            // The per-device divisors and offsets move the leg label left or right
                            // as the delay changes. Example on the EP650: a 10.3 us delay gives 33
                            // - 14 = 19 pixels of left shift.
                            float fValue = (float)(m_setupData.m_fDelay_us / (float)10.3);
                            int iOffset = 33 - (int)(14.0 * fValue);
                            DisplayBottomGridLabel(bottomRuler, strLabelName, fMarkerXIncs - iOffset, fYPos);
                            DisplayBottomGridMarker(bottomRuler, fMarkerXIncs - iOffset, fYPos);
                        }
                        else
                        {
                            float fValue = (float)(m_setupData.m_fDelay_us / (float)7.57);
                            int iOffset = 75 - (int)(10 * fValue);  //shifting a little bit to left to give a bit more space on the right for leg 2
                            DisplayBottomGridLabel(bottomRuler, strLabelName, fMarkerXIncs - iOffset, fYPos);
                            DisplayBottomGridMarker(bottomRuler, fMarkerXIncs - iOffset, fYPos);

                        }


                    }//end of iLandScaleCount; the labels and markers are better drawn an outer loop!
                }//end of if leg mode
                else
                {
                    //bottom x axis; label marking
                    float LabelOffset = (float)2.5;  //move the label to the left a notch so that the black dash ticket can be on the grid
                    for (int i = 0; i < iStrings; i++)
                    {
                        float fMarkerXIncs = (i * fMarkerXInc) + fXOffset;

                        switch (m_setupData.m_eXAxisScaleType)
                        {

                            case EXAxisScaleType.X_AXIS_LegMode:
                                //this is done earlier on; the leg regions can overlap, so leg has its own
                                break;

                            case EXAxisScaleType.X_AXIS_Standard:
                                // Only even steps get a label, so the scale reads 0, 2, 4, 6, 8,
                                // 10.
                                if ((i % 2) == 0)
                                {
                                    DisplayBottomGridLabel(bottomRuler, i.ToString(), fMarkerXIncs - 5 + LabelOffset, fYPos);
                                    DisplayBottomGridMarker(bottomRuler, fMarkerXIncs - 5, fYPos);
                                }
                                else
                                {
                                    continue;
                                }


                                break; //end of Standard


                            case EXAxisScaleType.X_AXIS_SoundPath:
                                float fMarkerInc = m_fDisplayXRange / 5;  //1.1 to map to 110%
                                // Labels run from the displayed start in steps of one fifth of the
                                // displayed range.
                                float fLabel = (float)(m_fDisplayXStart + (i * fMarkerInc));
                                // Inches show three decimals and millimetres two.
                                string strDecimal = "0.000";  //default; in case if the unit are inch
                                if (m_setupData.m_eUnitType == EUnitType.UNIT_Millimeter)
                                {
                                    strDecimal = "0.00";
                                }

                                DisplayBottomGridLabel(bottomRuler, fLabel.ToString(strDecimal), fMarkerXIncs - 5 + LabelOffset, fYPos);
                                DisplayBottomGridMarker(bottomRuler, fMarkerXIncs - 5, fYPos);
                                break;

                            case EXAxisScaleType.X_AXIS_Off:
                                // Off draws the numbers without tick markers.
                                DisplayBottomGridLabel(bottomRuler, i.ToString(), fMarkerXIncs - 5, fYPos);
                                break;

                            
                        }

                    }//end of for loop
                }//end of if not leg mode






            }//end of try
            catch (Exception exp)
            {
                Global.DisplayError(exp);
            }//end of catch







        }//end of create bottom ruler canvasPanel



        /// <summary>
        /// Changes the colour of the brush the left ruler canvas already uses, so the new colour
        /// shows without rebuilding it. Any device other than the EP650 gets the 6LT colours.
        /// </summary>
        void SetGridBackgroundColor()
        {
            if (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_EPOCH650)
            {
                switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                {
                    
                    case EColorScheme.COLOR_Factory:
                    case EColorScheme.COLOR_Classic:
                    case EColorScheme.COLOR_ELDisplay:
                    case EColorScheme.COLOR_Mobile:
                        m_RulerBKBrush.Color = Color.FromRgb(114, 145, 207);
                        break;
                    case EColorScheme.COLOR_Mono:
                        m_RulerBKBrush.Color = Colors.Gray;
                        break;
                    case EColorScheme.COLOR_Outdoor:
                        m_RulerBKBrush.Color = Colors.White;
                        break;
                }
            }//end of EP650
            else  //LT6
            {
                switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                {
                    case EColorScheme.COLOR_Factory:
                    case EColorScheme.COLOR_Classic:
                    case EColorScheme.COLOR_ELDisplay:
                    case EColorScheme.COLOR_Mobile:
                        m_RulerBKBrush.Color = Colors.Gray;
                        break;
                    case EColorScheme.COLOR_Mono:
                        m_RulerBKBrush.Color = Colors.Gray;
                        break;
                    case EColorScheme.COLOR_Outdoor:
                        m_RulerBKBrush.Color = Colors.White;
                        break;
                }
            }
        }//end of SetGridBackgroundColor


        //to extract and move from CreateBottomRuler() and create the ruler marker;
        //between Left and y-ruler and the bottom x-ruler; the latter is reloaded with the leg changes too.
        public void Setup()
        {
            
            // Fixed pixel layout for each device. Other device types keep the previous or zero
            // values.
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650:
                    m_fRulerWidth = 25;  //was 30;
                    m_fRulerHeight = 21;
                    m_fGridWidth = 465;    //was 430; 1/4 of long is definitely too short.
                    m_fRulerXPos = 0;
                    m_fWaveformBegY = 80;
                    m_fWaveformBegX = 23;
                    m_iReadingIconWidth = 23; //was 18
                    m_iScreenHeight = 382;
                    m_fRulerLeftYPos = 110;//was 270
                    break;
                case EDeviceType.DEVICE_6LT:
                    m_fRulerWidth = 25;
                    m_fRulerHeight = 21;
                    m_fGridWidth = 443; // was 460
                    m_fRulerXPos = 100;
                    m_fWaveformBegY = 110;
                    m_fWaveformBegX = 23;
                    m_iReadingIconWidth = 23; //was 18
                    m_iScreenHeight = 390;
                    m_fRulerLeftYPos = 110;//was 270
                    break;
            }//end of switch

        }



        //we need to create a new small canvas since the previous one may have needed to removed
        //so to add it in to create a background.
        public void Update()
        {

            // The bottom ruler comes first and the left ruler after the colour is set. Each call
            // adds new canvases and does not remove the earlier ones.
            CreateBottomRuler();

            SetGridBackgroundColor();

            CreateLeftRulerMarker();

        }//end of Update

    }//end of the class cRtGrid
}//end of the namespace GageViewMovie
