/*
 * Builds and refreshes a WPF overlay for one frame of a recorded gage movie: five reading values
 * with their icons, the movie's file name, and a column of status icons for units, gate modes,
 * legs, alarms, options, peak memory, zoom and tracking. The caller first passes the top InkCanvas
 * to init, then calls Setup once to create every label on child canvases, then calls Update for
 * each record to be shown. Update reads the setup, option and result data for that record from the
 * global movie file. It then changes label text, icon images and visibility in place. Most icon
 * file names are built from a stem plus a suffix chosen by the movie's color scheme. Reading
 * labels share two brushes whose colors follow that scheme.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace GageViewMovie
{
    /// <summary>
    /// Owns every label it creates and keeps them in fields, so Update changes the existing
    /// controls instead of adding new ones to the canvas.
    /// </summary>
    public class cRtEpoch650Reading
    {
   
        /// <summary>
        /// Setup data of the loaded movie, reloaded from the global movie file on each Update.
        /// Every Show method and SetReadingData reads it.
        /// </summary>
        cSetupData m_setupData;
        /// <summary>
        /// Option settings taken from the setup data; Update returns early while this is null, so
        /// the Show methods can rely on it.
        /// </summary>
        cOptData m_optData;

        InkCanvas m_topCanvas;
        /// <summary>
        /// Video block for the record passed to Update; its results data supplies the reading
        /// values, alarm flags and leg types.
        /// </summary>
        cVideoFileBlock m_curVideoFileBlock;
        /// <summary>
        /// Child canvas holding the status icon column; SetupMeasPanel creates it and every
        /// SetUp*Icon method adds to it.
        /// </summary>
        Canvas m_measCanvas;

        /// <summary>
        /// Frozen background brush shared by all child canvases created here.
        /// </summary>
        SolidColorBrush m_canvasBkBrush;
        /// <summary>
        /// Background and border brush shared by every reading label. It is not frozen, because
        /// SetTopCanvasBackgroundColor changes its Color and all five labels then repaint at once.
        /// </summary>
        SolidColorBrush m_readingBdBrush;
        /// <summary>
        /// Foreground brush shared by every reading label, left unfrozen for the same reason as the
        /// background brush.
        /// </summary>
        SolidColorBrush m_readingFbBrush;

        /// <summary>
        /// Value labels for reading slots 0 to 4, filled by CreateReadingsLabel. Slot N shows the
        /// setup's reading N+1.
        /// </summary>
        Label[] m_ReadingList;
        /// <summary>
        /// Icon label drawn to the left of each value label, with the same slot index.
        /// </summary>
        Label[] m_ReadingIconList;

        Label m_UnitIcon;
        Label m_Alarm1Icon;
        Label m_Alarm2Icon;
        Label m_AlarmIfIcon;

        Label m_Leg1Icon;
        Label m_Leg2Icon;

        Label m_G1ModeIcon;
        Label m_G2ModeIcon;
        Label m_GIfModeIcon;

        Label m_EchoToEchoIcon;
        Label m_optionIcon;
        Label m_zoomIcon;
        Label m_peakMemoryIcon;
        Label m_cscOptIcon;

        /// <summary>
        /// Icon name stems indexed by reading type minus one, so entry 0 belongs to the enum value
        /// 1. For example, a reading type of value 8 picks index 7, "read_g1_cur_amp", and with
        /// color scheme index 2 SetReadingData builds "icon_read_g1_cur_amp_bw.bmp".
        /// </summary>
        String[] m_ReadingIconDict = { 
                                  "read_g1_thickness"                // 0
                                  , "read_g1_soundpath"              // 1
                                  , "read_g1_dep_to_ref"             // 2
                                  ,"read_g1_srf_dist"                // 3
                                  ,"read_g1_srf_dist_x"              // 4
                                  ,"read_g1_min_dep"                 // 5
                                  ,"read_g1_max_dep"                 // 6
                                  ,"read_g1_cur_amp"                 // 7
                                  ,"read_g1_min_amp"                 // 8
                                  ,"read_g1_max_amp"                 // 9
                                  ,"read_g1_amp_to_curve"            // 10
                                  ,"read_g1_db_to_curve"             // 11
                                  ,"read_g2_to_g1"                   // 12
                                  ,"read_g2_thickness"               // 13
                                  ,"read_g2_soundpath"               // 14
                                  ,"read_g2_dep_to_ref"              // 15
                                  ,"read_g2_srf_dist"                // 16
                                  ,"read_g2_srf_dist_x"              // 17
                                  ,"read_g2_min_dep"                 // 18
                                  ,"read_g2_max_dep"                 // 19
                                  ,"read_g2_cur_amp"                 // 20
                                  ,"read_g2_min_amp"                 // 21
                                  ,"read_g2_max_amp"                 // 22
                                  ,"read_g2_amp_to_curve"            // 23
                                  ,"read_g2_db_to_curve"             // 24
                                  ,"read_flat_bot_hole"              // 25
                                  ,"read_aws_d11_d15_weld"           // 26
                                  ,"read_overshoot"                  // 27
                                  ,"read_api5ue_di"                  // 28
                                  ,"read_g1_to_gif"                  // 29
                                  ,"read_g2_to_gif"                  // 30
                                  ,"read_gif_thickness"              // 31
                                  ,"read_aws_A"                      // 32
                                  ,"read_aws_B"                      // 33
                                  ,"read_aws_C"                      // 34
                                  ,"read_r1"                         //35
                                  ,"read_r2"                         // 36
                                  ,"read_dt"                         // 37
        };

        /// <summary>
        /// File name suffixes indexed by the integer value of the color scheme enum. Six entries
        /// are listed, so every scheme value used must fall within 0 to 5.
        /// </summary>
        String[] m_ReadingIconColorSchemeDict = { "_c", "_c", "_bw", "_el", "_mo", "_mo" };
        /// <summary>
        /// Same indexing as the reading suffixes, but used only for alarm icons; it differs at
        /// index 2, where alarms use "_c_outdoor" instead of "_bw".
        /// </summary>
        String[] m_AlarmIconColorSchemeDict = { "_c", "_c", "_c_outdoor", "_el", "_mo", "_mo" };

        /// <summary>
        /// Only allocates slot arrays and brushes; no control exists until init and Setup run.
        /// </summary>
        public cRtEpoch650Reading()
        {
          
            // Five slots, matching the five reading types in the setup data and the five cases
            // built in CreateReadingsLabel.
            m_ReadingList = new Label[5];
            m_ReadingIconList = new Label[5];

            // Frozen because its color never changes; a frozen brush cannot be modified
            // afterwards.
            m_canvasBkBrush = new SolidColorBrush();
            m_canvasBkBrush.Color = Colors.Purple;
            m_canvasBkBrush.Freeze();

            // Starts with the colors SetTopCanvasBackgroundColor also uses for the factory,
            // classic and mobile schemes.
            m_readingBdBrush = new SolidColorBrush();
            m_readingBdBrush.Color = Colors.Black;

            m_readingFbBrush = new SolidColorBrush();
            m_readingFbBrush.Color = Color.FromRgb(0x00, 0xFF, 0x00);

            // Black text and light gray background for the file name field; both are frozen since
            // no code changes them.
            m_fieldForGdBrush = new SolidColorBrush();
            m_fieldForGdBrush.Color = Colors.Black;
            m_fieldForGdBrush.Freeze();

            m_fieldForBdBrush = new SolidColorBrush();
            m_fieldForBdBrush.Color = Color.FromRgb(0xE1, 0xE1, 0xE1);
            m_fieldForBdBrush.Freeze();
          
        }


        /// <summary>
        /// Must be called before Setup, because every Setup step adds its canvas to this InkCanvas.
        /// </summary>
        public void init(InkCanvas topCanvas)
        {
            m_topCanvas = topCanvas;
        }


        /// <summary>
        /// Creates a 23-pixel-high image label for a reading slot. Its top is 33 plus the offset,
        /// the same formula CreateReading uses, so an icon and its value line up vertically.
        /// </summary>
        Label CreateReadingIcon(string strFilename, double dReadingWidth, double dStartPos, bool bSecondLine, bool bFirstLabel, double dYOffSet)
        {
            double dYPos = 33 + dYOffSet;
            Label readingIconLabel = new Label();

            ImageBrush imageBrush = new ImageBrush();
            // The path is the image directory plus the bare file name. ChangeIconFile, by
            // contrast, expects callers to pass the full path.
            imageBrush.ImageSource = new BitmapImage(new Uri(PanFile.GetImageDir() + "\\" + strFilename, UriKind.Relative));
            imageBrush.Stretch = Stretch.Uniform;

            readingIconLabel.Background = imageBrush;
            readingIconLabel.Width = dReadingWidth;
            readingIconLabel.Height = 23;

            Canvas.SetLeft(readingIconLabel, dStartPos);
            Canvas.SetTop(readingIconLabel, dYPos);


            return readingIconLabel;
        }

		/// <summary>
		/// While true, the Show methods and SetTopCanvasBackgroundColor write fixed values into the
		/// global setup or results data before reading them. The icons then appear whatever the
		/// movie holds.
		/// </summary>
		bool m_bTesting = false;

        /// <summary>
        /// Despite its name, this changes only the two shared reading brushes, not the top canvas.
        /// Update calls it before UpdateReading, so every reading label shows the current scheme's
        /// colors.
        /// </summary>
        private void SetTopCanvasBackgroundColor()
        {
			if ( m_bTesting )
			{
				Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme = EColorScheme.COLOR_Outdoor;
			}

            // A scheme with no case leaves the brushes at whatever colors the previous Update set.
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
            {
                // These three schemes share green text on black.
                case EColorScheme.COLOR_Factory:
                case EColorScheme.COLOR_Classic:
                case EColorScheme.COLOR_Mobile:
                    m_readingBdBrush.Color = Colors.Black;
                    m_readingFbBrush.Color = Color.FromRgb(0x00, 0xFF, 0x00);

                    break;

                case EColorScheme.COLOR_ELDisplay:

                    m_readingBdBrush.Color = Colors.Black;
                    m_readingFbBrush.Color = Color.FromRgb(0xFF, 0xCC, 0x33);

                    break;

                // Outdoor inverts the scheme to black text on white.
                case EColorScheme.COLOR_Outdoor:
                    m_readingBdBrush.Color = Colors.White;
                    m_readingFbBrush.Color = Colors.Black;

                    break;

                case EColorScheme.COLOR_Mono:
                    m_readingBdBrush.Color = Colors.Black;
                    m_readingFbBrush.Color = Colors.White;

                    break;

                default:

                    break;
            }
        }

        /// <summary>
        /// Creates a right-aligned value label using the shared brushes. A small slot is 23 pixels
        /// high with 14-point text; the large slot is 48 pixels high with 40-point text.
        /// </summary>
        Label CreateReading(string strReading, double dReadingWidth, double dStartPos, bool bSecondLine, bool bFirstLabel, double dYOffSet)
        {
            // The offset is 0 for the upper row and 24 for the lower row, so the two small rows
            // sit at 33 and 57.
            double dYPos = 33 + dYOffSet;
            Label readingLabel = new Label();

            readingLabel.HorizontalContentAlignment = HorizontalAlignment.Right;
            readingLabel.Content = strReading;
            readingLabel.FontSize = 14;
            if (bSecondLine)
            {
                readingLabel.FontSize = 40;
            }
            readingLabel.FontWeight = FontWeights.ExtraBold;
            // The label keeps a reference to the shared brush, so later color changes reach it
            // without touching the label.
            readingLabel.Foreground = m_readingFbBrush;
            readingLabel.Background = m_readingBdBrush;
            readingLabel.BorderBrush = m_readingBdBrush;
            readingLabel.FontFamily = new FontFamily("Arial Black");
            readingLabel.Width = dReadingWidth;
            if (bSecondLine)
            {
                readingLabel.Height = 48;
            }
            else
            {
                readingLabel.Height = 23;
            }

            Canvas.SetLeft(readingLabel, dStartPos);
            Canvas.SetTop(readingLabel, dYPos);


            return readingLabel;
        }

        /// <summary>
        /// Gives the label a new ImageBrush from the given full path and makes it visible. Every
        /// Show method uses this to show an icon and hides the icon by setting Visibility directly
        /// instead.
        /// </summary>
        void ChangeIconFile(Label curLabel, string strIconFilename)
        {
            ImageBrush imageBrush = new ImageBrush();
            imageBrush.ImageSource = new BitmapImage(new Uri(strIconFilename, UriKind.Relative));
            imageBrush.Stretch = Stretch.Uniform;
            curLabel.Background = imageBrush;
            curLabel.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Fills one reading slot. When visible, it formats the value and picks an icon from the
        /// reading type and color scheme; otherwise it blanks the text and hides the icon. The
        /// reading type is used only in the visible case, so READING_Off never reaches the icon
        /// table.
        /// </summary>
        void SetReadingData(int iIndx, EReadingType eReadingType, float fReading, bool bVisible)
        {
            if (bVisible)
            {
                string strIconFileName;
                // A reading equal to -9994f is shown as a single blank instead of a number, while
                // its icon is still shown.
                if (fReading == -9994f)
                {
                    m_ReadingList[iIndx].Content = " ";
                }
                else
                {
                    // The number of decimals depends on the unit type, the reading type and the
                    // thickness resolution setting. PanHelper then formats the float to that
                    // resolution.
                    EResolutionType resType = PanHelper.GetReadingDecimal(m_setupData.m_eUnitType, eReadingType, m_setupData.m_eThicknessResType);
                    m_ReadingList[iIndx].Content = PanHelper.ConvertToString(resType, fReading);
                }
                m_ReadingIconList[iIndx].Visibility = Visibility.Visible;

                // For example, reading type 1 with color scheme 3 gives
                // "icon_read_g1_thickness_el.bmp".
                strIconFileName = "icon_" + m_ReadingIconDict[(int)(eReadingType - 1)] + m_ReadingIconColorSchemeDict[(int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme] + ".bmp";

                ChangeIconFile(m_ReadingIconList[iIndx], PanFile.GetImageDir() + "\\" + strIconFileName);
            }
            else
            {
                // A blank rather than empty content keeps the slot's black background visible.
                m_ReadingList[iIndx].Content = " ";
                m_ReadingIconList[iIndx].Visibility = Visibility.Hidden;
            }
        }



        /// <summary>
        /// Maps each setup reading type 1 to 5 onto slot 0 to 4 and onto the matching m_fReading
        /// value in the current block's results. A type of READING_Off hides that slot.
        /// </summary>
        void UpdateReading()
        {

            if (m_setupData.m_eReading1Type == EReadingType.READING_Off)
            {
                SetReadingData(0, EReadingType.READING_Off, 0, false);
            }
            else
            {
                SetReadingData(0, m_setupData.m_eReading1Type, m_curVideoFileBlock.m_ResultsData.m_fReading1, true);
            }

            if (m_setupData.m_eReading2Type == EReadingType.READING_Off)
            {

                SetReadingData(1, EReadingType.READING_Off, 0, false);
            }
            else
            {
                SetReadingData(1, m_setupData.m_eReading2Type, m_curVideoFileBlock.m_ResultsData.m_fReading2, true);
            }
            if (m_setupData.m_eReading3Type == EReadingType.READING_Off)
            {
                SetReadingData(2, EReadingType.READING_Off, 0, false);
            }
            else
            {
                SetReadingData(2, m_setupData.m_eReading3Type, m_curVideoFileBlock.m_ResultsData.m_fReading3, true);
            }
            if (m_setupData.m_eReading4Type == EReadingType.READING_Off)
            {
                SetReadingData(3, EReadingType.READING_Off, 0, false);
            }
            else
            {
                SetReadingData(3, m_setupData.m_eReading4Type, m_curVideoFileBlock.m_ResultsData.m_fReading4, true);
            }

            if (m_setupData.m_eReading5Type == EReadingType.READING_Off)
            {
                SetReadingData(4, EReadingType.READING_Off, 0, false);
            }
            else
            {
                SetReadingData(4, m_setupData.m_eReading5Type, m_curVideoFileBlock.m_ResultsData.m_fReading5, true);
            }
        }

        /// <summary>
        /// Builds one canvas holding all five value labels and their icons. The first loop creates
        /// the values and the second loop creates the icons. Each icon's x is 23 pixels left of its
        /// value's x, which is the icon width, so the icon sits directly beside its value.
        /// </summary>
        void CreateReadingsLabel()
        {
            // This canvas is added to the top canvas last, after both loops have filled it.
            Canvas curCanvas = new Canvas();
            curCanvas.Background = m_canvasBkBrush;

            // The width stays 105 for slots 0 to 3 and becomes 197 only in case 4. The loop runs
            // in index order, so the wide width never leaks into a small slot.
            int iXStartPos = 0;
            int iReadingWidth = 105;
            bool bSecondLine = false;
            bool bFirstLabel = true;
            double dYOffSet = 26;

            // The placeholder texts below are replaced by UpdateReading on the first Update.
            string strFakeReading = "";

            //label first row
            for (int i = 0; i < 5; i++)
            {
                // Slots 0 and 1 are stacked in the left column at x 31, slots 2 and 3 in the
                // middle column at x 160, and slot 4 is the large value at x 289. Each column step
                // is 129, the 105-pixel value width plus a 24-pixel gap that holds the next icon.
                switch (i)
                {
                    case 0:
                        iXStartPos = 31;
                        bSecondLine = false;
                        bFirstLabel = true;
                        dYOffSet = 0;
                        strFakeReading = "1.100";
                        break;

                    case 1:
                        iXStartPos = 31;
                        bSecondLine = false;
                        bFirstLabel = true;
                        dYOffSet = 24;
                        strFakeReading = "22.200";
                        break;

                    case 2:
                        iXStartPos = 160;
                        bSecondLine = false;
                        bFirstLabel = false;
                        dYOffSet = 0;
                        strFakeReading = "3.300";
                        break;

                    case 3:
                        iXStartPos = 160;
                        bSecondLine = false;
                        bFirstLabel = false;
                        dYOffSet = 24;
                        strFakeReading = "4.400";
                        break;

                    case 4:
                        iXStartPos = 289;
                        // 165 + 32 gives the large slot 197 pixels.
                        iReadingWidth = 165 + 32;
                        bSecondLine = true;
                        bFirstLabel = false;
                        dYOffSet = 0;
                        strFakeReading = "5555555";
                        break;
                }

                // The labels are stored by slot index so SetReadingData can address them later.
                m_ReadingList[i] = CreateReading(strFakeReading, iReadingWidth, iXStartPos, bSecondLine, bFirstLabel, dYOffSet);
                curCanvas.Children.Add(m_ReadingList[i]);

            }

            //label second row
            for (int i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        // Icon x positions are the value x positions minus 23: 8, 137 and 266.
                        iXStartPos = 8;
                        bSecondLine = false;
                        bFirstLabel = true;
                        dYOffSet = 0;
                        strFakeReading = "1.100";
                        break;

                    case 1:
                        iXStartPos = 8;
                        bSecondLine = false;
                        bFirstLabel = true;
                        dYOffSet = 24;
                        strFakeReading = "22.200";
                        break;

                    case 2:
                        iXStartPos = 137;
                        bSecondLine = false;
                        bFirstLabel = false;
                        dYOffSet = 0;
                        strFakeReading = "3.300";
                        break;

                    case 3:
                        iXStartPos = 137;
                        bSecondLine = false;
                        bFirstLabel = false;
                        dYOffSet = 24;
                        strFakeReading = "4.400";
                        break;

                    case 4:
                        iXStartPos = 266;
                        iReadingWidth = 165 + 32;
                        bSecondLine = true;
                        bFirstLabel = false;
                        dYOffSet = 0;
                        strFakeReading = "5555555";
                        break;
                }

                // A placeholder image; SetReadingData swaps in the right icon, or hides it, on
                // each Update.
                string strIconFilename = "icon_read_g1_cur_amp_c.bmp";
                m_ReadingIconList[i] = CreateReadingIcon(strIconFilename, 23, iXStartPos, bSecondLine, bFirstLabel, dYOffSet);
                curCanvas.Children.Add(m_ReadingIconList[i]);

            }

            m_topCanvas.Children.Add(curCanvas);
        }

        /// <summary>
        /// Like CreateReadingIcon, but the top is the offset itself with no 33-pixel base, and the
        /// height is a parameter. The status icons use heights of 15 or 23.
        /// </summary>
        Label CreateMeasIcon(string strFilename, double dReadingWidth, double dReadingHeight, double dStartPos, bool bSecondLine, bool bFirstLabel, double dYOffSet)
        {
            double dYPos = dYOffSet;
            Label readingIconLabel = new Label();

            ImageBrush imageBrush = new ImageBrush();
            imageBrush.ImageSource = new BitmapImage(new Uri(PanFile.GetImageDir() + "\\" + strFilename, UriKind.Relative));
            imageBrush.Stretch = Stretch.Uniform;

            readingIconLabel.Background = imageBrush;
            readingIconLabel.Width = dReadingWidth;
            readingIconLabel.Height = dReadingHeight;

            Canvas.SetLeft(readingIconLabel, dStartPos);
            Canvas.SetTop(readingIconLabel, dYPos);


            return readingIconLabel;
        }


        /// <summary>
        /// Must run before any SetUp*Icon method, since each of them adds its label to this canvas.
        /// </summary>
        void SetupMeasPanel()
        {
            m_measCanvas = new Canvas();
            m_measCanvas.Background = m_canvasBkBrush;
            m_topCanvas.Children.Add(m_measCanvas);
        }

        /// <summary>
        /// Creates the three alarm icons in one column at the shared x position, each at its own
        /// vertical constant. They start with the classic-scheme images until ShowAlarmIcon runs.
        /// </summary>
        void SetUpAlarmIcon()
        {
            string strIconFilename;
            strIconFilename = "icon_alarm_1_c.bmp";
            m_Alarm1Icon = CreateMeasIcon(strIconFilename, 23, 15, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.ALARM1_POS);
            m_measCanvas.Children.Add(m_Alarm1Icon);

            strIconFilename = "icon_alarm_2_c.bmp";
            m_Alarm2Icon = CreateMeasIcon(strIconFilename, 23, 15, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.ALARM2_POS);
            m_measCanvas.Children.Add(m_Alarm2Icon);

            strIconFilename = "icon_alarm_if_c.bmp";
            m_AlarmIfIcon = CreateMeasIcon(strIconFilename, 23, 15, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.ALARMIf_POS);
            m_measCanvas.Children.Add(m_AlarmIfIcon);
        }


        /// <summary>
        /// Shows each gate's alarm icon only while that gate's alarm-triggered switch in the
        /// current block is ON. The file name uses the alarm suffix table, not the reading one.
        /// </summary>
        void ShowAlarmIcon()
        {
            string strIconFilename;
			if ( m_bTesting )
			{
                            m_curVideoFileBlock.m_ResultsData.m_MeasGate1RealTime.m_swGateAlarmTriggered = SWITCH.ON;
                            m_curVideoFileBlock.m_ResultsData.m_MeasGate2RealTime.m_swGateAlarmTriggered = SWITCH.ON;
                            m_curVideoFileBlock.m_ResultsData.m_MeasGateifRealTime.m_swGateAlarmTriggered = SWITCH.ON;
			}

            if (m_curVideoFileBlock.m_ResultsData.m_MeasGate1RealTime.m_swGateAlarmTriggered == SWITCH.ON)
            {
                // For example, with color scheme index 2 this builds "icon_alarm_1_c_outdoor.bmp".
                strIconFilename = PanFile.GetImageDir() + "\\icon_alarm_1" + m_AlarmIconColorSchemeDict[(int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme] + ".bmp";
                ChangeIconFile(m_Alarm1Icon, strIconFilename);
            }
            else
            {
                m_Alarm1Icon.Visibility = Visibility.Hidden;
            }
            if (m_curVideoFileBlock.m_ResultsData.m_MeasGate2RealTime.m_swGateAlarmTriggered == SWITCH.ON)
            {
                strIconFilename = PanFile.GetImageDir() + "\\icon_alarm_2" + m_AlarmIconColorSchemeDict[(int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme] + ".bmp";
                ChangeIconFile(m_Alarm2Icon, strIconFilename);
            }
            else
            {
                m_Alarm2Icon.Visibility = Visibility.Hidden;
            }

            if (m_curVideoFileBlock.m_ResultsData.m_MeasGateifRealTime.m_swGateAlarmTriggered == SWITCH.ON)
            {
                strIconFilename = PanFile.GetImageDir() + "\\icon_alarm_if" + m_AlarmIconColorSchemeDict[(int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme] + ".bmp";
                ChangeIconFile(m_AlarmIfIcon, strIconFilename);
            }
            else
            {
                m_AlarmIfIcon.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// Creates the gate 1 and gate 2 leg icons in the status column.
        /// </summary>
        void SetUpLegIcon()
        {

            string strIconFilename = "icon_gate_leg_1_c.bmp";
            m_Leg1Icon = CreateMeasIcon(strIconFilename, 23, 15, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.LEG1_POS);
            m_measCanvas.Children.Add(m_Leg1Icon);

            strIconFilename = "icon_gate_leg_2_c.bmp";
            m_Leg2Icon = CreateMeasIcon(strIconFilename, 23, 15, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.LEG2_POS);
            m_measCanvas.Children.Add(m_Leg2Icon);

        }

        /// <summary>
        /// Hides each gate's leg icon when its leg type is NO_LEG and shows a scheme-specific image
        /// otherwise.
        /// </summary>
        void ShowLegIcon()
        {

            string strIconFilename;

			if ( m_bTesting )
			{
                            m_curVideoFileBlock.m_ResultsData.m_eLegGate1 = LEG_TYPE.LEG_1;
                            m_curVideoFileBlock.m_ResultsData.m_eLegGate2 = LEG_TYPE.LEG_2;
			}

            if (m_curVideoFileBlock.m_ResultsData.m_eLegGate1 == LEG_TYPE.NO_LEG)
            {
                m_Leg1Icon.Visibility = Visibility.Hidden;
            }
            else
            {
                // Any leg value other than NO_LEG shows the same per-gate icon. The leg number is
                // not part of the file name.
                strIconFilename = PanFile.GetImageDir() + "\\icon_gate_leg_1" + m_ReadingIconColorSchemeDict[(int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme] + ".bmp";
                ChangeIconFile(m_Leg1Icon, strIconFilename);
            }

            if (m_curVideoFileBlock.m_ResultsData.m_eLegGate2 == LEG_TYPE.NO_LEG)
            {
                m_Leg2Icon.Visibility = Visibility.Hidden;
            }
            else
            {
                // Gate 2 follows the same rule as gate 1, with its own stem.
                strIconFilename = PanFile.GetImageDir() + "\\icon_gate_leg_2" + m_ReadingIconColorSchemeDict[(int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme] + ".bmp";
                ChangeIconFile(m_Leg2Icon, strIconFilename);
            }
        }



        /// <summary>
        /// Creates the unit icon, 23 pixels square, starting with the inch image.
        /// </summary>
        void SetUpUnitIcon()
        {
            string strIconFilename;

            strIconFilename = "icon_xl_units_in_c.bmp";
            double dYOffSet = Constants.UNIT_POS;

            m_UnitIcon = CreateMeasIcon(strIconFilename, 23, 23, Constants.READING_MEAS_ICON_X_POS, false, false, dYOffSet);
            m_measCanvas.Children.Add(m_UnitIcon);
        }

        /// <summary>
        /// Picks the unit icon from the setup's unit type and the color scheme. For example,
        /// millimeters with scheme index 3 gives "icon_xl_units_mm_el.bmp". A unit type outside the
        /// three cases adds no unit part to the name.
        /// </summary>
        void ShowUnitIcon()
        {
            string strIconFilename = "icon_xl_units_";
            switch (m_setupData.m_eUnitType)
            {
                case EUnitType.UNIT_Inch:
                    strIconFilename += "in";
                    break;
                case EUnitType.UNIT_Millimeter:
                    strIconFilename += "mm";
                    break;
                case EUnitType.UNIT_Microsecond:
                    strIconFilename += "us";
                    break;
            }

            // The full path is built here because ChangeIconFile does not prepend the image
            // directory.
            strIconFilename += m_ReadingIconColorSchemeDict[(int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme] + ".bmp";
            strIconFilename = PanFile.GetImageDir() + "\\" + strIconFilename;

            ChangeIconFile(m_UnitIcon, strIconFilename);
        }


        /// <summary>
        /// Creates the gate 1 measure-mode icon, 23 pixels square, with the edge image as its
        /// start.
        /// </summary>
        void SetupG1ModeTypeIcon()
        {
            string strIconFilename = "icon_gate1_edge_c.bmp";
            m_G1ModeIcon = CreateMeasIcon(strIconFilename, 23, 23, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.G1_MODE_POS);
            m_measCanvas.Children.Add(m_G1ModeIcon);
        }

        /// <summary>
        /// Shows gate 1's measure mode (edge, peak, first peak or J-flank) when gate 1 is on and
        /// the corrosion gage switch is off, and hides it otherwise.
        /// </summary>
        void ShowG1ModeTypeIcon()
        {
			if ( m_bTesting )
			{
                m_setupData.m_Gate1Data.m_swStatus = SWITCH.ON;
                m_setupData.m_Gate1Data.m_eMeasModeType = MEAS_MODE_TYPE.MEAS_MODE_JFLANK;
			}

			//only display if this gage
            if (m_setupData.m_Gate1Data.m_swStatus == SWITCH.ON && m_setupData.m_swCorrosionGage == SWITCH.OFF)
            {
                // A mode outside the four checked values leaves only the stem before the suffix.
                string strIconFilename = "icon_gate1_";
                if (m_setupData.m_Gate1Data.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_EDGE)
                {
                    strIconFilename += "edge";
                }
                else if (m_setupData.m_Gate1Data.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_PEAK)
                {
                    strIconFilename += "peak";
                }
                else if (m_setupData.m_Gate1Data.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_FIRST_PEAK)
                {
                    strIconFilename += "1st_peak";
                }
                else if (m_setupData.m_Gate1Data.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_JFLANK)
                {
                    strIconFilename += "jflank";
                }
                strIconFilename += m_ReadingIconColorSchemeDict[(int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme] + ".bmp";

                strIconFilename = PanFile.GetImageDir() + "\\" + strIconFilename;
                ChangeIconFile(m_G1ModeIcon, strIconFilename);
            }
            else
            {
                m_G1ModeIcon.Visibility = Visibility.Hidden;
            }
        }



        /// <summary>
        /// Creates the gate 2 measure-mode icon in its own slot of the status column.
        /// </summary>
        void SetupG2ModeTypeIcon()
        {
            string strIconFilename = "icon_gate2_edge_c.bmp";
            m_G2ModeIcon = CreateMeasIcon(strIconFilename, 23, 23, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.G2_MODE_POS);
            m_measCanvas.Children.Add(m_G2ModeIcon);
        }

        /// <summary>
        /// Same rule as gate 1, applied to gate 2's status and mode, including the corrosion gage
        /// check.
        /// </summary>
        void ShowG2ModeTypeIcon()
        {
			if ( m_bTesting )
			{
                            m_setupData.m_Gate2Data.m_swStatus = SWITCH.ON;
                            m_setupData.m_Gate2Data.m_eMeasModeType = MEAS_MODE_TYPE.MEAS_MODE_JFLANK;

			}
			//only display if this gage
            if (m_setupData.m_Gate2Data.m_swStatus == SWITCH.ON && m_setupData.m_swCorrosionGage == SWITCH.OFF)
            {
                string strIconFilename = "icon_gate2_";
                if (m_setupData.m_Gate2Data.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_EDGE)
                {
                    strIconFilename += "edge";
                }
                else if (m_setupData.m_Gate2Data.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_PEAK)
                {
                    strIconFilename += "peak";
                }
                else if (m_setupData.m_Gate2Data.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_FIRST_PEAK)
                {
                    strIconFilename += "1st_peak";
                }
                else if (m_setupData.m_Gate2Data.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_JFLANK)
                {
                    strIconFilename += "jflank";
                }
                strIconFilename += m_ReadingIconColorSchemeDict[(int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme] + ".bmp";

                strIconFilename = PanFile.GetImageDir() + "\\" + strIconFilename;
                ChangeIconFile(m_G2ModeIcon, strIconFilename);
            }
            else
            {
                m_G2ModeIcon.Visibility = Visibility.Hidden;
            }
        }



        /// <summary>
        /// Creates the IF gate measure-mode icon in its own slot of the status column.
        /// </summary>
        void SetupGIfModeTypeIcon()
        {
            string strIconFilename = "icon_gateif_edge_c.bmp";
            m_GIfModeIcon = CreateMeasIcon(strIconFilename, 23, 23, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.GIF_MODE_POS);
            m_measCanvas.Children.Add(m_GIfModeIcon);
        }

        /// <summary>
        /// Like the gate 1 and gate 2 versions, but it checks only the IF gate's status switch, not
        /// the corrosion gage switch.
        /// </summary>
        void ShowGIfModeTypeIcon()
        {
			if ( m_bTesting )
			{
                            m_setupData.m_GateifData.m_swStatus = SWITCH.ON;
                            m_setupData.m_GateifData.m_eMeasModeType = MEAS_MODE_TYPE.MEAS_MODE_JFLANK;
			}

            if (m_setupData.m_GateifData.m_swStatus == SWITCH.ON)
            {
                string strIconFilename = "icon_gateif_";
                if (m_setupData.m_GateifData.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_EDGE)
                {
                    strIconFilename += "edge";
                }
                else if (m_setupData.m_GateifData.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_PEAK)
                {
                    strIconFilename += "peak";
                }
                else if (m_setupData.m_GateifData.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_FIRST_PEAK)
                {
                    strIconFilename += "1st_peak";
                }
                else if (m_setupData.m_GateifData.m_eMeasModeType == MEAS_MODE_TYPE.MEAS_MODE_JFLANK)
                {
                    strIconFilename += "jflank";
                }
                strIconFilename += m_ReadingIconColorSchemeDict[(int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme] + ".bmp";

                strIconFilename = PanFile.GetImageDir() + "\\" + strIconFilename;
                ChangeIconFile(m_GIfModeIcon, strIconFilename);
            }
            else
            {
                m_GIfModeIcon.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// The echo-to-echo icon always uses the "_bw" image, whatever the color scheme.
        /// </summary>
        void SetUpTrackIcon()
        {
            string strIconFilename;
            strIconFilename = "icon_echoToEcho_bw.bmp";
            m_EchoToEchoIcon = CreateMeasIcon(strIconFilename, 23, 15, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.ECHO_TO_ECHO_POS);
            m_measCanvas.Children.Add(m_EchoToEchoIcon);
        }

        /// <summary>
        /// Treats a missing gate 2 record as tracking off, so ShowTrackIcon can call it without a
        /// null check.
        /// </summary>
        bool SurveyIsG2TrackOn()
        {
            if (m_setupData.m_Gate2Data == null)
                return false;

            if (m_setupData.m_Gate2Data.m_eTrackType == GATE_TRACK_TYPE.GATE_TRACK_OFF)
                return false;

            return true;
        }

        /// <summary>
        /// True only when the IF gate record exists and its status switch is ON.
        /// </summary>
        bool SurveyIsGifOn()
        {
            if (m_setupData.m_GateifData == null)
                return false;

            if (m_setupData.m_GateifData.m_swStatus != SWITCH.ON)
                return false;

            return true;
        }

        /// <summary>
        /// True only when the corrosion gage switch is ON.
        /// </summary>
        bool SurveyIsCorrosionOn()
        {
            if (m_setupData.m_swCorrosionGage != SWITCH.ON)
                return false;

            return true;
        }


        /// <summary>
        /// Shows the echo-to-echo icon when gate 2 tracking or the IF gate is on, unless the
        /// corrosion gage is on. In every other case the icon is hidden.
        /// </summary>
        void ShowTrackIcon()
        {

			if ( m_bTesting )
			{
				m_setupData.m_Gate2Data.m_swStatus = SWITCH.ON;
			}

            if (SurveyIsG2TrackOn() || SurveyIsGifOn() )
            {
                if (SurveyIsCorrosionOn() == true)
                {
                    m_EchoToEchoIcon.Visibility = Visibility.Hidden;
                }
                else
                {
                    string strIconFilename;
                    strIconFilename = PanFile.GetImageDir() + "\\icon_echoToEcho_bw.bmp";
                    ChangeIconFile(m_EchoToEchoIcon, strIconFilename);
                }
            }
            else
            {
                m_EchoToEchoIcon.Visibility = Visibility.Hidden;
            }

        }


        void SetupOptionIcon()
        {
            string strIconFilename;

            strIconFilename = "icon_dac_opt_bw.bmp";
            m_optionIcon = CreateMeasIcon(strIconFilename, 23, 15, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.OPTION_POS);
            m_measCanvas.Children.Add(m_optionIcon);
        }

        /// <summary>
        /// One slot shows at most one option, in this priority: AWS, then API 5UE, then DAC or TVG,
        /// then DGS. With none of them active, the slot is hidden.
        /// </summary>
        void ShowOptionIcon()
        {
            string strIconFilename;

			if ( m_bTesting )
			{
                            m_setupData.m_swAws = SWITCH.ON;
                            m_setupData.m_swApi5ue = SWITCH.ON;
			}

            if (m_setupData.m_swAws == SWITCH.ON)
            {
                strIconFilename = PanFile.GetImageDir() + "\\icon_aws_opt_bw.bmp";
                ChangeIconFile(m_optionIcon, strIconFilename);
            }
            else if (m_setupData.m_swApi5ue == SWITCH.ON)
            {
                strIconFilename = PanFile.GetImageDir() + "\\icon_api5ue_opt_bw.bmp";
                ChangeIconFile(m_optionIcon, strIconFilename);
            }
            else if (m_optData.m_bd_eDacType != DAC_TYPE.DAC_OFF)
            {
                // When a DAC type is set, the TVG switch decides the image: off shows the DAC
                // image, on shows the TVG image.
                if (m_optData.m_bd_swTvg == SWITCH.OFF)
                {
                    strIconFilename = PanFile.GetImageDir() + "\\icon_dac_opt_bw.bmp";
                    ChangeIconFile(m_optionIcon, strIconFilename);
                }
                else
                {
                    strIconFilename = PanFile.GetImageDir() + "\\icon_tvg_opt_bw.bmp";
                    ChangeIconFile(m_optionIcon, strIconFilename);
                }
            }
            else if (m_optData.m_bd_swDgsMode == SWITCH.ON)
            {
                strIconFilename = PanFile.GetImageDir() + "\\icon_dgs_opt_bw.bmp";
                ChangeIconFile(m_optionIcon, strIconFilename);
            }
            else
            {
                m_optionIcon.Visibility = Visibility.Hidden;
            }

        }

        /// <summary>
        /// Creates the zoom icon; it uses the "_bw" image in every scheme.
        /// </summary>
        void SetUpZoomIcon()
        {
            string strIconFilename;

            strIconFilename = "icon_zoom_bw.bmp";
            m_zoomIcon = CreateMeasIcon(strIconFilename, 23, 15, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.ZOOM_POS);
            m_measCanvas.Children.Add(m_zoomIcon);
        }

        /// <summary>
        /// Shows the zoom icon only while the setup's zoom switch is ON.
        /// </summary>
        void ShowZoomIcon()
        {
			if ( m_bTesting )
			{
				m_setupData.m_swZoom = SWITCH.ON;
			}
            if (m_setupData.m_swZoom == SWITCH.ON)
            {
                string strIconFilename = PanFile.GetImageDir() + "\\icon_zoom_bw.bmp";
                ChangeIconFile(m_zoomIcon, strIconFilename);
            }
            else
            {
                m_zoomIcon.Visibility = Visibility.Hidden;
            }
        }


        /// <summary>
        /// One slot serves both peak memory and peak hold.
        /// </summary>
        void SetUpPeakMemoryIcon()
        {
            string strIconFilename;
            strIconFilename = "icon_peakmem_bw.bmp";
            m_peakMemoryIcon = CreateMeasIcon(strIconFilename, 23, 15, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.PEAK_POS);
            m_measCanvas.Children.Add(m_peakMemoryIcon);
        }

        /// <summary>
        /// Peak memory wins when both switches are ON; peak hold is shown only when peak memory is
        /// off.
        /// </summary>
        void ShowPeakMemoryIcon()
        {
			if ( m_bTesting )
			{
                m_setupData.m_swPeakMemory = SWITCH.ON;

			}

            if (m_setupData.m_swPeakMemory == SWITCH.ON)
            {
                string strIconFilename = PanFile.GetImageDir() + "\\icon_peakmem_bw.bmp";
                ChangeIconFile(m_peakMemoryIcon, strIconFilename);
            }
            else if (m_setupData.m_swPeakHold == SWITCH.ON)
            {
                string strIconFilename = PanFile.GetImageDir() + "\\icon_peakHold_bw.bmp";
                ChangeIconFile(m_peakMemoryIcon, strIconFilename);
            }
            else
            {
                m_peakMemoryIcon.Visibility = Visibility.Hidden;
            }
        }


        void SetUpCscOptIcon()
        {
            string strIconFilename;
            strIconFilename = "icon_csc_opt_bw.bmp";
            m_cscOptIcon = CreateMeasIcon(strIconFilename, 23, 15, Constants.READING_MEAS_ICON_X_POS, false, false, Constants.CSC_POS);
            m_measCanvas.Children.Add(m_cscOptIcon);
        }


        /// <summary>
        /// Shows the CSC icon for every CSC mode other than CSC_Off.
        /// </summary>
        void ShowCscOptIcon()
        {
			if ( m_bTesting )
			{
				m_setupData.m_eCscMode = ECscMode.CSC_Bar;
			}


            if (m_setupData.m_eCscMode != ECscMode.CSC_Off)
            {
                string strIconFilename = PanFile.GetImageDir() + "\\icon_csc_opt_bw.bmp";
                ChangeIconFile(m_cscOptIcon, strIconFilename);
            }
            else
            {
                m_cscOptIcon.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Brushes for the file name field, created and frozen in the constructor.
        /// </summary>
        SolidColorBrush m_fieldForGdBrush;
        SolidColorBrush m_fieldForBdBrush;

        /// <summary>
        /// Creates a text field in the filename strip. Its top is 5 pixels below the given y, and
        /// it uses a regular-weight font with the frozen field brushes.
        /// </summary>
        Label CreateField(string strField, int iWidth, int iHeight, double dXPos, double dYPos)
        {
            double dYActPos = 5 + dYPos;

            Label newLabel = new Label
            {
                Content = strField,
                FontSize = 14,
                FontWeight = FontWeights.Regular,
                Foreground = m_fieldForGdBrush,
                Background = m_fieldForBdBrush,
                BorderBrush = m_fieldForBdBrush,
                FontFamily = new FontFamily("Segoe UI Semibold"),
                Width = iWidth,
                Height = iHeight
            };

            Canvas.SetLeft(newLabel, dXPos);
            Canvas.SetTop(newLabel, dYActPos);

            return newLabel;
        }

        /// <summary>
        /// Field showing the movie's file name, and the small image label to its left.
        /// </summary>
        Label m_FilenameField;
        Label m_FilenameLabel;


        /// <summary>
        /// X position of the filename field: 32, just past the 18-pixel image placed at x 9.
        /// </summary>
        int m_iXPos;
        /// <summary>
        /// Builds the filename strip on its own canvas. Setup calls this first, so the strip is the
        /// first child of the top canvas.
        /// </summary>
        private void SetUpFilenameID()
        {
            Canvas bkCanvas = new Canvas();
            bkCanvas.Background = m_canvasBkBrush;
            string strLabelFilename = "Filename.jpg";
            // Places the image at (9, 9) with an 18 by 18 size.
            m_FilenameLabel = CreateMeasIcon(strLabelFilename, 18, 18, 9, false, false, 9 );

            m_iXPos = 32;
            // "123" is a placeholder until UpdateFileInfo runs.
            m_FilenameField = CreateField("123", 257, 25, m_iXPos, 0);

            bkCanvas.Children.Add(m_FilenameLabel);
            bkCanvas.Children.Add(m_FilenameField);

            m_topCanvas.Children.Add(bkCanvas);
        }

        /// <summary>
        /// Reads the video name from the movie's video header and removes every NUL character, so
        /// none reach the label.
        /// </summary>
        private string GetFileName()
        {
            string szFilename = Global.gageMovieFile.m_MovieFileInfo.m_VideoHeader.m_szVideoName_vh;
            szFilename = szFilename.Replace("\0", "");
            return szFilename;
        }

        private void UpdateFileInfo()
        {
            m_FilenameField.Content = GetFileName();
        }



        /// <summary>
        /// Creates every control exactly once; it must follow init and precede the first Update,
        /// because the Show methods dereference these labels. Children are added to the top canvas
        /// in call order, so later canvases draw above earlier ones where they overlap.
        /// </summary>
        public void Setup()
        {
            SetUpFilenameID();
            CreateReadingsLabel();

            // The status column canvas must exist before the icon setup calls that follow.
            SetupMeasPanel();

            SetUpUnitIcon();

            SetupG1ModeTypeIcon();
            SetupG2ModeTypeIcon();
            SetupGIfModeTypeIcon();
            SetUpLegIcon();

            SetUpAlarmIcon();

            SetupOptionIcon();
            SetUpCscOptIcon();
            SetUpPeakMemoryIcon();
            SetUpZoomIcon();
            SetUpTrackIcon();





        }


        /// <summary>
        /// Refreshes every label for one record. The index goes straight into the video block list,
        /// so the caller must pass a value within the list's range.
        /// </summary>
        public void Update(int iCurGageMovieRec)
        {
            // Both fields are reloaded on each call, so a newly loaded movie's settings take
            // effect without calling Setup again.
            m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;
            m_optData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_optData;

            // With no option data or no video blocks, the method returns before touching any
            // label, and the previous frame's display stays as it was.
            if (m_optData == null)
                return;

            if (Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList.Count == 0)
            {
                return;
            }

            m_curVideoFileBlock = (cVideoFileBlock)Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurGageMovieRec];

            // The brush colors must be set before UpdateReading, so the reading labels show this
            // scheme's colors as soon as their text changes.
            SetTopCanvasBackgroundColor();

            UpdateReading();
            UpdateFileInfo();
            ShowUnitIcon();

            ShowG1ModeTypeIcon();
            ShowG2ModeTypeIcon();
            ShowGIfModeTypeIcon();

            ShowLegIcon();

            ShowAlarmIcon();

            ShowOptionIcon();
            ShowCscOptIcon();
            ShowPeakMemoryIcon();
            ShowZoomIcon();
            ShowTrackIcon();


        }


    }
}
