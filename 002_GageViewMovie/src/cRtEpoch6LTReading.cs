/*
 * Builds and refreshes a WPF readings panel on an InkCanvas for one recorded frame of a gage
 * movie. The panel has a filename field, five numeric reading labels each with an icon to its
 * left, and a row of status icons for units, gate modes, legs, alarms, options, CSC, peak memory,
 * zoom and echo-to-echo tracking. The caller hands over the parent canvas with init, calls Setup
 * once to create every label on three child canvases, then calls Update with a record index for
 * each frame shown. Update reloads the setup, option and frame data from Global.gageMovieFile and
 * recolors the shared reading brushes for the color scheme. Each Show method then swaps the bitmap
 * and visibility of the label that its matching SetUp method created. Icon file names are built
 * from fixed prefixes plus a color-scheme suffix, looked up by the scheme's integer value, under
 * PanFile.GetImageDir().
 */
using Microsoft.Win32;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using GageViewMovie;

namespace GageViewMovie
{
    /// <summary>
    /// Keeps only UI labels and brushes of its own, plus per-frame references copied in by Update;
    /// every Show method reads m_setupData, m_optData or m_curVideoFileBlock, so these must be
    /// assigned before any Show method runs.
    /// </summary>
    public class cRtEpoch6LTReading
    {
        /// <summary>
        /// m_setupData, m_curVideoFileBlock and m_optData are replaced on every Update call from
        /// Global.gageMovieFile and stay null until the first Update.
        /// </summary>
        cSetupData m_setupData;
        cVideoFileBlock m_curVideoFileBlock;
        /// <summary>
        /// Only read as a null check in GetTopCanvasBackgroundColor; while it is null that method
        /// returns m_topCanvasBkBrush1 whatever the scheme.
        /// </summary>
        cMovieFileInfo m_FileInfo;
        cOptData m_optData;

        /// <summary>
        /// Parent canvas handed in by init; Setup adds the filename, readings and measurement
        /// canvases to it, so init must run before Setup.
        /// </summary>
        InkCanvas m_topCanvas;

        //  Reading Panel
        Canvas m_measCanvas;
        SolidColorBrush m_canvasBkBrush;
        /// <summary>
        /// Background/border and foreground shared by every reading label; these two stay unfrozen
        /// so SetTopCanvasBackgroundColor can change their Color and every label already using them
        /// repaints.
        /// </summary>
        SolidColorBrush m_readingBdBrush;
        SolidColorBrush m_readingFbBrush;
        SolidColorBrush m_topCanvasBkBrush1;
        SolidColorBrush m_topCanvasBkBrush2;
        SolidColorBrush m_topCanvasBkBrush3;
        /// <summary>
        /// Five parallel slots: index i of m_ReadingList is a value label and index i of
        /// m_ReadingIconList is the icon placed 23 pixels to its left; UpdateReading fills slot i
        /// from reading i+1.
        /// </summary>
        Label[] m_ReadingList;
        Label[] m_ReadingIconList;

        Label m_UnitIcon;
        Label m_Alarm1Icon;
        Label m_Alarm2Icon;
        Label m_Leg1Icon;
        Label m_Leg2Icon;
        Label m_G1ModeIcon;
        Label m_G2ModeIcon;
        Label m_EchoToEchoIcon;
        Label m_optionIcon;
        Label m_zoomIcon;
        Label m_peakMemoryIcon;
        Label m_cscOptIcon;
        Label m_FilenameField;
        Label m_FilenameLabel;
        /// <summary>
        /// Running X position for measurement icons. SetUpFilenameID sets it to 35, SetUpUnitIcon
        /// adds 450 (485), and each gate mode setup adds 28 (513, then 541), so the call order in
        /// Setup fixes where these icons land.
        /// </summary>
        int m_iXPos;
        /// <summary>
        /// When true, several Show methods first write fixed values (Outdoor scheme, triggered
        /// alarms, legs 1 and 2, gate modes, option switches) into the shared setup and frame data
        /// so the icons appear.
        /// </summary>
        bool m_bTesting = false;
        SolidColorBrush m_fieldForGdBrush;
        SolidColorBrush m_fieldForBdBrush;

        /// <summary>
        /// Indexed by the reading type's integer value minus one in GetReadingFilename, so entry
        /// order has to follow E6LTReadingType; a type with value 1 selects read_g1_thickness.
        /// </summary>
        public string[] m_ReadingIconDict = new string[]{"read_g1_thickness"
                                            ,"read_g1_soundpath"
                                            ,"read_g1_dep_to_ref"
                                            ,"read_g1_srf_dist"
                                            ,"read_g1_srf_dist_x"
                                            ,"read_g1_min_dep"
                                            ,"read_g1_max_dep"
                                            ,"read_g1_cur_amp"
                                            ,"read_g1_min_amp"
                                            ,"read_g1_max_amp"
                                            ,"read_g1_amp_to_curve"
                                            ,"read_g1_db_to_curve"
                                            ,"read_g2_to_g1"
                                            ,"read_g2_thickness"
                                            ,"read_g2_soundpath"
                                            ,"read_g2_dep_to_ref"
                                            ,"read_g2_srf_dist"
                                            ,"read_g2_srf_dist_x"
                                            ,"read_g2_min_dep"
                                            ,"read_g2_max_dep"
                                            ,"read_g2_cur_amp"
                                            ,"read_g2_min_amp"
                                            ,"read_g2_max_amp"
                                            ,"read_g2_amp_to_curve"
                                            ,"read_g2_db_to_curve"
                                            ,"read_flat_bot_hole"
                                            ,"read_aws_d11_d15_weld"
                                            ,"read_overshoot"
                                            ,"read_api5ue_di"
                                            ,"read_g1_to_gif"
                                            ,"read_g2_to_gif"
                                            ,"read_gif_thickness"
                                            ,"read_aws_A"
                                            ,"read_aws_B"
                                            ,"read_aws_C"
                                            ,"read_r1"
                                            ,"read_r2"
                                            ,"read_dt" };

        /// <summary>
        /// Suffix chosen by the integer value of the color scheme, for reading, leg, unit and gate
        /// mode icons; with six entries, a scheme value outside 0 to 5 throws
        /// IndexOutOfRangeException wherever it is looked up.
        /// </summary>
        public string[] m_ReadingIconColorSchemeDict = new string[]{ "_mo"
                                                    , "_c"
                                                    , "_bw"
                                                    , "_el"
                                                    , "_mo"
                                                    , "_mo"};

        /// <summary>
        /// Suffix table for alarm icons only; it differs from the reading table at index 0 (_c
        /// rather than _mo) and at index 2 (_c_outdoor rather than _bw).
        /// </summary>
        public string[] m_AlarmIconColorSchemeDict = new string[]{"_c"
                                                    , "_c"
                                                    , "_c_outdoor"
                                                    , "_el"
                                                    , "_mo"
                                                    , "_mo"   };

        /// <summary>
        /// Allocates the five reading slots and the brushes; no labels exist until Setup runs.
        /// Frozen brushes cannot be modified afterwards, which is why only the two reading brushes
        /// are left unfrozen.
        /// </summary>
        public cRtEpoch6LTReading()
        {
            m_ReadingList = new Label[5];
            m_ReadingIconList = new Label[5];
            m_canvasBkBrush = new SolidColorBrush();
            m_canvasBkBrush.Color = Colors.Purple;
            m_canvasBkBrush.Freeze();
            m_readingBdBrush = new SolidColorBrush();
            m_readingBdBrush.Color = Colors.Black;
            m_readingFbBrush = new SolidColorBrush();
            m_readingFbBrush.Color = Color.FromRgb(0x00, 0xFF, 0x00);
            m_topCanvasBkBrush1 = new SolidColorBrush();
            m_topCanvasBkBrush1.Color = Color.FromRgb(0xB0,0xC0,0xE1);
            m_topCanvasBkBrush1.Color = Color.FromRgb(0xC0,0xC0,0xC0);
            m_topCanvasBkBrush1.Freeze();
            m_topCanvasBkBrush2 = new SolidColorBrush();
            m_topCanvasBkBrush2.Color = Color.FromRgb(0xC7, 0xC7, 0xC7);
            m_topCanvasBkBrush2.Freeze();
            m_topCanvasBkBrush3 = new SolidColorBrush();
            m_topCanvasBkBrush3.Color = Color.FromRgb(0xEb, 0xEb, 0xEb);
            m_topCanvasBkBrush3.Freeze();

            m_fieldForGdBrush = new SolidColorBrush();
            m_fieldForGdBrush.Color = Colors.Black;
            m_fieldForGdBrush.Freeze();
            m_fieldForBdBrush = new SolidColorBrush();
            m_fieldForBdBrush.Color = Color.FromRgb(0xE1, 0xE1, 0xE1);
            m_fieldForBdBrush.Freeze();
        }

        /// <summary>
        /// Must be called before Setup, because Setup's canvases are added to m_topCanvas.
        /// </summary>
        public void init(InkCanvas topCanvas)
        {
            m_topCanvas = topCanvas;
        }

        /// <summary>
        /// Makes a 23-pixel-high label painted with a bitmap from the image directory, scaled
        /// uniformly to fit its width. It is placed at x = dStartPos, y = 5 + dYOffSet on its
        /// parent canvas; the two bool arguments do not affect the result.
        /// </summary>
        Label CreateReadingIcon( string strFilename
                            , double dReadingWidth
                            , double dStartPos
                            , bool bSecondLine
                            , bool bFirstLabel
                            , double dYOffSet)
        {
            double dReadingTopPos = 5 + dYOffSet;

            Label newLabel = new Label();
            ImageBrush newLabelBrush = new ImageBrush();
            newLabelBrush.ImageSource = new BitmapImage(new System.Uri(PanFile.GetImageDir() + "\\" + strFilename, UriKind.Relative));
            newLabelBrush.Stretch = Stretch.Uniform;

            newLabel.Background = newLabelBrush;
            newLabel.Width = dReadingWidth;
            newLabel.Height = 23;

            Canvas.SetLeft(newLabel, dStartPos);
            Canvas.SetTop(newLabel, dReadingTopPos);

            return newLabel;
        }

        /// <summary>
        /// Recolors the two shared reading brushes (not a canvas) for the current scheme; the
        /// reading labels use them by reference, so labels already on screen change. A scheme not
        /// listed keeps the previous colors.
        /// </summary>
        void SetTopCanvasBackgroundColor()
        {
            // Forces the Outdoor scheme into the global movie info, which then also steers every
            // later suffix lookup in this Update.
            if (m_bTesting == true)
            {
                Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme = EColorScheme.COLOR_Outdoor;
            }

            switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
            {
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
                case EColorScheme.COLOR_Outdoor:
                    m_readingBdBrush.Color = Colors.White;
                    m_readingFbBrush.Color = Colors.Black;
                    break;
                case EColorScheme.COLOR_Mono:
                    m_readingBdBrush.Color = Colors.Black;
                    m_readingFbBrush.Color = Colors.White;
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Builds a right-aligned Arial Black value label on the shared reading brushes.
        /// bSecondLine switches from a 14-point, 23-pixel-high line to a 40-point, 48-pixel-high
        /// display, as used by the fifth reading. Top is 5 + dYOffSet, so an offset of 54 gives 59.
        /// </summary>
        Label CreateReading( string strReading
                            , double dReadingWidth
                            , double dStartPos
                            , bool bSecondLine
                            , bool bFirstLabel
                            , double dYOffSet)
        {
            double dReadingTopPos = 5 + dYOffSet;

            Label newLabel = new Label();
            newLabel.HorizontalContentAlignment = HorizontalAlignment.Right;

            newLabel.Content = strReading;
            newLabel.FontSize = 14;
            if (bSecondLine == true)
            {
                newLabel.FontSize = 40;
            }
            newLabel.FontWeight = FontWeights.ExtraBold;
            newLabel.Foreground = m_readingFbBrush;
            newLabel.Background = m_readingBdBrush;
            newLabel.BorderBrush = m_readingBdBrush;
            newLabel.FontFamily = new System.Windows.Media.FontFamily("Arial Black");
            newLabel.Width = dReadingWidth;
            
            if (bSecondLine == true)
            {
                newLabel.Height = 48;
            }
            else
            {
                newLabel.Height = 23;
            }

            Canvas.SetLeft(newLabel, dStartPos);
            Canvas.SetTop(newLabel, dReadingTopPos);

            return newLabel;
        }

        /// <summary>
        /// Replaces the label's background with a newly loaded, uniformly stretched image. Unlike
        /// the Create helpers it does not prepend the image directory, so callers pass the full
        /// path built from PanFile.GetImageDir().
        /// </summary>
        void ChangeIconFile(Label curLabel, string strIconFilename)
        {
            ImageBrush newIconLabelBrush = new ImageBrush();
            newIconLabelBrush.ImageSource = new BitmapImage(new System.Uri(strIconFilename, UriKind.Relative));
            newIconLabelBrush.Stretch = Stretch.Uniform;

            curLabel.Background = newIconLabelBrush;
        }

        // Reading Icon Name based on reading type and color scheme
        string GetReadingFilename(E6LTReadingType eReadingType)
        {
            // Example: type value 8 with scheme value 2 gives index 7 (read_g1_cur_amp) and suffix
            // _bw, so the result is the image directory plus \icon_read_g1_cur_amp_bw.bmp. A type
            // value of 0 would index -1 and throw.
            string strInitReadingIconFilePath;

            strInitReadingIconFilePath = "icon_" + m_ReadingIconDict[((int)eReadingType) - 1] + m_ReadingIconColorSchemeDict[((int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)] + ".bmp";

            return PanFile.GetImageDir() + "\\" + strInitReadingIconFilePath;
        }

        string GetReadingFormatValue(E6LTReadingType eReadingType, float fReading)
        {
            string strInitReadingIconFilePath;

            strInitReadingIconFilePath = "";

            // The value -9994.0 is compared exactly as a float and shown as a single space,
            // leaving a blank reading; any other value is formatted with the decimal count
            // PanHelper.GetReadingDecimal picks from the unit type, reading type and
            // m_eThicknessResType.
            if (fReading == (float)-9994.0)
            {
                strInitReadingIconFilePath = " ";
            }
            else
            {
                strInitReadingIconFilePath = PanHelper.ConvertToString(PanHelper.GetReadingDecimal(m_setupData.m_eUnitType, eReadingType, m_setupData.m_eThicknessResType), fReading)
                ;
            }
            return strInitReadingIconFilePath;
        }

        /// <summary>
        /// A hidden slot keeps its value label but sets its text to a space, and only the icon is
        /// hidden; a visible slot gets formatted text, shows its icon and reloads the bitmap on
        /// every call.
        /// </summary>
        void SetReadingData(int iIndx, E6LTReadingType eReadingType, float fReading, bool bVisible)
        {
            if (bVisible == true)
            {
                m_ReadingList[iIndx].Content = GetReadingFormatValue(eReadingType, fReading);
                m_ReadingIconList[iIndx].Visibility = Visibility.Visible;
                ChangeIconFile(m_ReadingIconList[iIndx], GetReadingFilename(eReadingType));
            }
            else
            {
                m_ReadingList[iIndx].Content = " ";
                m_ReadingIconList[iIndx].Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Maps the five configured reading types to slots 0 to 4 in order, taking m_fReading1 to
        /// m_fReading5 from the current frame's results. A slot set to READING_Off is blanked
        /// whatever value the frame stores for it.
        /// </summary>
        public void UpdateReading()
        {
            if (m_setupData.m_e6LTReading1Type == E6LTReadingType.READING_Off)
            {
                SetReadingData(0, E6LTReadingType.READING_Off, (float)0.0, false);
            }
            else
            {
                SetReadingData(0, m_setupData.m_e6LTReading1Type, m_curVideoFileBlock.m_ResultsData.m_fReading1, true);
            }

            if (m_setupData.m_e6LTReading2Type == E6LTReadingType.READING_Off)
            {
                SetReadingData(1, E6LTReadingType.READING_Off, (float)0.0, false);
            }
            else
            {
                SetReadingData(1, m_setupData.m_e6LTReading2Type, m_curVideoFileBlock.m_ResultsData.m_fReading2, true);
            }

            if (m_setupData.m_e6LTReading3Type == E6LTReadingType.READING_Off)
            {
               SetReadingData(2, E6LTReadingType.READING_Off, (float)0.0, false);
            }
            else
            {
               SetReadingData(2, m_setupData.m_e6LTReading3Type, m_curVideoFileBlock.m_ResultsData.m_fReading3, true);
            }

            if (m_setupData.m_e6LTReading4Type == E6LTReadingType.READING_Off)
            {
               SetReadingData(3, E6LTReadingType.READING_Off, (float)0.0, false);
            }
            else
            {
               SetReadingData(3, m_setupData.m_e6LTReading4Type, m_curVideoFileBlock.m_ResultsData.m_fReading4, true);
            }

            if (m_setupData.m_e6LTReading5Type == E6LTReadingType.READING_Off)
            {
               SetReadingData(4, E6LTReadingType.READING_Off, (float)0.0, false);
            }
            else
            {
               SetReadingData(4, m_setupData.m_e6LTReading5Type, m_curVideoFileBlock.m_ResultsData.m_fReading5, true);
            }
        }

        /// <summary>
        /// Lays out a 2-by-2 grid plus one large reading. Slots 0 and 1 sit at x 149 and slots 2
        /// and 3 at x 273, with y offsets 54 and 78 (tops 59 and 83); slot 4 sits at x 397 in the
        /// large style. A second pass adds icons at x 126, 250 and 374, 23 pixels left of each
        /// value on the same rows.
        /// </summary>
        void CreateReadingsLabel()
        {
            Canvas readingCanvas;

            readingCanvas = new Canvas();
            readingCanvas.Background = m_canvasBkBrush;

            // iWidth is only changed in case 4, the last iteration, so slots 0 to 3 are 100 wide
            // and slot 4 is 165 wide.
            int iWidth = 100;
            int iWidthPos = 0;
            bool bSecondArea = false; // bool Second part of reading area
            bool bFirstLabel = true; // bool it's the label above the second part of
            double dYOffSet = 0; // Used to lower the first part of the two area reading
            string strInitReadingValue = ""; // Init Value

            for (int i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        iWidthPos = 149;
                        bSecondArea = false;
                        bFirstLabel = true;
                        dYOffSet = 54;
                        // These start values stay on screen only until the first UpdateReading
                        // replaces them.
                        strInitReadingValue = "1.100";
                        break;
                    case 1:
                        iWidthPos = 149;
                        bSecondArea = false;
                        bFirstLabel = true;
                        dYOffSet = 78;
                        strInitReadingValue = "22.200";
                       break;
                    case 2:
                        iWidthPos = 273;
                        bSecondArea = false;
                        bFirstLabel = false;
                        dYOffSet = 54; 
                        strInitReadingValue = "3.300";
                        break;
                    case 3:
                        iWidthPos = 273;
                        bSecondArea = false;
                        bFirstLabel = false;
                        dYOffSet = 78;
                        strInitReadingValue = "4.400";
                        break;
                    case 4:
                        iWidth = 165;
                        iWidthPos = 397;
                        bSecondArea = true;
                        bFirstLabel = false;
                        dYOffSet = 54;
                        strInitReadingValue = "";
                        break;
                    default: break;
                }

                m_ReadingList[i] = CreateReading(strInitReadingValue
                            , iWidth
                            , iWidthPos
                            , bSecondArea
                            , bFirstLabel
                            , dYOffSet);
                readingCanvas.Children.Add(m_ReadingList[i]);
            }

            for (int i = 0; i < 5; i++)
            {
                switch (i)
                {
                    case 0:
                        iWidthPos = 126;
                        bSecondArea = false;
                        bFirstLabel = true;
                        dYOffSet = 54;
                        break;
                    case 1:
                        iWidthPos = 126;
                        bSecondArea = false;
                        bFirstLabel = true;
                        dYOffSet = 78;
                        break;
                    case 2:
                        iWidthPos = 250;
                        bSecondArea = false;
                        bFirstLabel = false;
                        dYOffSet = 54;
                        break;
                    case 3:
                        iWidthPos = 250;
                        bSecondArea = false;
                        bFirstLabel = false;
                        dYOffSet = 78;
                        break;
                    case 4:
                        iWidthPos = 374;
                        bSecondArea = true;
                        bFirstLabel = false;
                        dYOffSet = 54;
                        break;
                    default: break;
                }

                // Every icon starts with the same bitmap; SetReadingData swaps in the icon for the
                // configured reading type.
                m_ReadingIconList[i] = CreateReadingIcon("icon_read_g1_cur_amp_c.bmp"
                            , 23
                            , iWidthPos
                            , bSecondArea
                            , bFirstLabel
                            , dYOffSet);
                readingCanvas.Children.Add(m_ReadingIconList[i]);
            }

            // No position is set on the new canvas, so it sits at the top canvas's origin and its
            // children's Left/Top values count from the top-left corner of the whole panel.
            m_topCanvas.Children.Add(readingCanvas);
        }

        /// <summary>
        /// Like CreateReadingIcon but with a caller-chosen height; used for every measurement icon
        /// and the filename icon. Top is 5 + dYOffSet, so the gate mode icons' offset of -4 puts
        /// them at y 1.
        /// </summary>
        Label CreateMeasIcon(string strFilename
                            , double dReadingWidth
                            , double dReadingHeight
                            , double dStartPos
                            , bool bSecondLine
                            , bool bFirstLabel
                            , double dYOffSet
                            )
        {
            double dReadingTopPos = 5 + dYOffSet;

            Label newLabel = new Label();
            ImageBrush newLabelBrush = new ImageBrush();
            newLabelBrush.ImageSource = new BitmapImage(new System.Uri(PanFile.GetImageDir() + "\\" + strFilename, UriKind.Relative));
            newLabelBrush.Stretch = Stretch.Uniform;

            newLabel.Background = newLabelBrush;
            newLabel.Width = dReadingWidth;
            newLabel.Height = dReadingHeight;

            Canvas.SetLeft(newLabel, dStartPos);
            Canvas.SetTop(newLabel, dReadingTopPos);
            return newLabel;
        }

        /// <summary>
        /// Must run before any SetUp icon method, since each adds its label to m_measCanvas.
        /// </summary>
        void SetupMeasPanel()
        {
            m_measCanvas = new Canvas();
            m_measCanvas.Background = m_canvasBkBrush;

            m_topCanvas.Children.Add(m_measCanvas);
        }

        /// <summary>
        /// Both alarm icons start with the _c bitmap at fixed positions from Constants;
        /// ShowAlarmIcon later reloads them with the scheme's suffix.
        /// </summary>
        void SetUpAlarmIcon()
        {
            string strOptFilename;

            strOptFilename = "icon_alarm_1_c.bmp";
            m_Alarm1Icon = CreateMeasIcon(strOptFilename, Constants.LT6_ICON_WIDTH, Constants.LT6_ICON_HEIGHT, Constants.LT6_ALARM1_XPOS, false, false, Constants.LT6_ALARM1_YPOS);
            m_measCanvas.Children.Add(m_Alarm1Icon);

            strOptFilename = "icon_alarm_2_c.bmp";
            m_Alarm2Icon = CreateMeasIcon(strOptFilename, Constants.LT6_ICON_WIDTH, Constants.LT6_ICON_HEIGHT, Constants.LT6_ALARM2_XPOS, false, false, Constants.LT6_ALARM2_YPOS);
            m_measCanvas.Children.Add(m_Alarm2Icon);
        }

        /// <summary>
        /// Each gate's alarm icon is shown only if that gate's real-time data exists and its alarm
        /// switch is ON. The image uses m_AlarmIconColorSchemeDict, so scheme value 2 yields
        /// icon_alarm_1_c_outdoor.bmp for gate 1.
        /// </summary>
        void ShowAlarmIcon()
        {
            string strOptFilename = "";

            if (m_bTesting == true)
            {
                m_curVideoFileBlock.m_ResultsData.m_MeasGate1RealTime.m_swGateAlarmTriggered = SWITCH.ON;
                m_curVideoFileBlock.m_ResultsData.m_MeasGate2RealTime.m_swGateAlarmTriggered = SWITCH.ON;
            }

            if (m_curVideoFileBlock.m_ResultsData.m_MeasGate1RealTime != null
                && m_curVideoFileBlock.m_ResultsData.m_MeasGate1RealTime.m_swGateAlarmTriggered == SWITCH.ON)
            {
                strOptFilename = PanFile.GetImageDir() + "\\icon_alarm_1" + m_AlarmIconColorSchemeDict[((int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)] + ".bmp";
                ChangeIconFile(m_Alarm1Icon, strOptFilename);

                m_Alarm1Icon.Visibility = Visibility.Visible;
            }
            else
            {
                m_Alarm1Icon.Visibility = Visibility.Hidden;
            }

            if (m_curVideoFileBlock.m_ResultsData.m_MeasGate2RealTime != null
                && m_curVideoFileBlock.m_ResultsData.m_MeasGate2RealTime.m_swGateAlarmTriggered == SWITCH.ON)
            {
                strOptFilename = PanFile.GetImageDir() + "\\icon_alarm_2" + m_AlarmIconColorSchemeDict[((int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)] + ".bmp";
                ChangeIconFile(m_Alarm2Icon, strOptFilename);

                m_Alarm2Icon.Visibility = Visibility.Visible;
            }
            else
            {
                m_Alarm2Icon.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Leg icons are placed from Constants, not from m_iXPos, so their position does not depend
        /// on setup order.
        /// </summary>
        void SetUpLegIcon()
        {
            string strOptFilename;

            strOptFilename = "icon_gate_leg_1_c.bmp";
            m_Leg1Icon = CreateMeasIcon(strOptFilename, Constants.LT6_ICON_WIDTH, Constants.LT6_ICON_HEIGHT, Constants.LT6_LEG1_XPOS, false, false, Constants.LT6_LEG1_YPOS);
            m_measCanvas.Children.Add(m_Leg1Icon);

            strOptFilename = "icon_gate_leg_2_c.bmp";
            m_Leg2Icon = CreateMeasIcon(strOptFilename, Constants.LT6_ICON_WIDTH, Constants.LT6_ICON_HEIGHT, Constants.LT6_LEG2_XPOS, false, false, Constants.LT6_LEG2_YPOS);
            m_measCanvas.Children.Add(m_Leg2Icon);
        }

        // Change File name Icon
        string GetLegIconFilename(LEG_TYPE eLegGageType)
        {
            // LEG_1 to LEG_4 map to icon_gate_leg_1 to icon_gate_leg_4 with the reading suffix
            // table; any other value returns an empty string.
            string strOptFilename = "";

            switch (eLegGageType)
            {
                case LEG_TYPE.LEG_1:
                    strOptFilename = PanFile.GetImageDir() + "\\icon_gate_leg_1" + m_ReadingIconColorSchemeDict[((int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)] + ".bmp";
                    break;
                case LEG_TYPE.LEG_2:
                    strOptFilename = PanFile.GetImageDir() + "\\icon_gate_leg_2" + m_ReadingIconColorSchemeDict[((int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)] + ".bmp";
                    break;
                case LEG_TYPE.LEG_3:
                    strOptFilename = PanFile.GetImageDir() + "\\icon_gate_leg_3" + m_ReadingIconColorSchemeDict[((int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)] + ".bmp";
                    break;
                case LEG_TYPE.LEG_4:
                    strOptFilename = PanFile.GetImageDir() + "\\icon_gate_leg_4" + m_ReadingIconColorSchemeDict[((int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)] + ".bmp";
                    break;
                default: break;
            }

            return strOptFilename;
        }

        /// <summary>
        /// NO_LEG hides the gate's leg icon; any other leg type reloads the bitmap through
        /// GetLegIconFilename and shows it. Gate 1 and gate 2 each have their own label.
        /// </summary>
        void ShowLegIcon()
        {
            string strOptFilename = "";

            if (m_bTesting == true)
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
                strOptFilename = GetLegIconFilename(m_curVideoFileBlock.m_ResultsData.m_eLegGate1);
                ChangeIconFile(m_Leg1Icon, strOptFilename);

                m_Leg1Icon.Visibility = Visibility.Visible;
            }

            if (m_curVideoFileBlock.m_ResultsData.m_eLegGate2 == LEG_TYPE.NO_LEG)
            {
                m_Leg2Icon.Visibility = Visibility.Hidden;
            }
            else
            {
                strOptFilename = GetLegIconFilename(m_curVideoFileBlock.m_ResultsData.m_eLegGate2);
                ChangeIconFile(m_Leg2Icon, strOptFilename);

                m_Leg2Icon.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Adds 450 to m_iXPos, so after SetUpFilenameID's 35 the unit icon sits at x 485, 23 by 40
        /// pixels, with a top of 26.
        /// </summary>
        void SetUpUnitIcon()
        {
            // Sizing area units
            m_iXPos += 438 + 12;
            string strOptFilename;

            strOptFilename = "icon_xl_units_in_c.bmp";
            m_UnitIcon = CreateMeasIcon(strOptFilename, 23, 40, m_iXPos, false, false, 21);

            m_measCanvas.Children.Add(m_UnitIcon);
        }

        /// <summary>
        /// Example: millimeters with scheme value 1 gives icon_xl_units_mm_c.bmp. The icon is never
        /// hidden; only its bitmap changes.
        /// </summary>
        void ShowUnitIcon()
        {
            string strOptFilename = "icon_xl_units_";

            switch (m_setupData.m_eUnitType)
            {
                case EUnitType.UNIT_Inch: strOptFilename += "in"; break;
                case EUnitType.UNIT_Millimeter: strOptFilename += "mm"; break;
                case EUnitType.UNIT_Microsecond: strOptFilename += "us"; break;
                default: break;
            }
            strOptFilename += m_ReadingIconColorSchemeDict[((int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)] + ".bmp";

            strOptFilename = PanFile.GetImageDir() + "\\" + strOptFilename;

            ChangeIconFile(m_UnitIcon, strOptFilename);
        }

        /// <summary>
        /// Adds 28 to m_iXPos, which places the gate 1 mode icon at 513 in Setup's order.
        /// </summary>
        void SetupG1ModeTypeIcon()
        {
            // Sizing area units
            m_iXPos += 28;
            m_G1ModeIcon = CreateMeasIcon("icon_gate1_edge_c.bmp", 23, 80, m_iXPos, false, false, -4);
            m_measCanvas.Children.Add(m_G1ModeIcon);
        }

        /// <summary>
        /// Shown only when gate 1 data exists, its switch is ON and the corrosion gage switch is
        /// not ON. The name is icon_gate1_ plus edge, peak, 1stpeak or jflank and the scheme
        /// suffix; peak with scheme value 3 gives icon_gate1_peak_el.bmp.
        /// </summary>
        void ShowG1ModeTypeIcon()
        {
            if (m_bTesting == true
                && m_setupData.m_Gate1Data != null)
            {
                m_setupData.m_Gate1Data.m_swStatus = SWITCH.ON;
                m_setupData.m_Gate1Data.m_eMeasModeType = MEAS_MODE_TYPE.MEAS_MODE_JFLANK;

            }

            if (m_setupData.m_Gate1Data != null
                && m_setupData.m_Gate1Data.m_swStatus == SWITCH.ON
                && SurveyIsCorrosionOn() == false)
            {
                string strGateFilename = "icon_gate1_";
                switch (m_setupData.m_Gate1Data.m_eMeasModeType)
                {
                    case MEAS_MODE_TYPE.MEAS_MODE_EDGE:
                        strGateFilename += "edge";
                        break;
                    case MEAS_MODE_TYPE.MEAS_MODE_PEAK:
                        strGateFilename += "peak";
                        break;
                    case MEAS_MODE_TYPE.MEAS_MODE_FIRST_PEAK:
                        strGateFilename += "1stpeak";
                        break;
                    case MEAS_MODE_TYPE.MEAS_MODE_JFLANK:
                        strGateFilename += "jflank";
                        break;
                    default: break;
                }

                strGateFilename += m_ReadingIconColorSchemeDict[((int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)] + ".bmp";

                strGateFilename = PanFile.GetImageDir() + "\\" + strGateFilename;
                ChangeIconFile(m_G1ModeIcon, strGateFilename);

                m_G1ModeIcon.Visibility = Visibility.Visible;
            }
            else
            {
                m_G1ModeIcon.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Adds another 28, so the gate 2 mode icon lands at 541, just right of gate 1's.
        /// </summary>
        void SetupG2ModeTypeIcon()
        {
            // Sizing area units
            m_iXPos += 28;
            m_G2ModeIcon = CreateMeasIcon("icon_gate2_edge_c.bmp", 23, 80, m_iXPos, false, false, -4);
            m_measCanvas.Children.Add(m_G2ModeIcon);
        }

        /// <summary>
        /// Same rules as ShowG1ModeTypeIcon, applied to gate 2 data and m_G2ModeIcon.
        /// </summary>
        void ShowG2ModeTypeIcon()
        {
            if (m_bTesting == true
                && m_setupData.m_Gate2Data != null)
            {
                m_setupData.m_Gate2Data.m_swStatus = SWITCH.ON;
                m_setupData.m_Gate2Data.m_eMeasModeType = MEAS_MODE_TYPE.MEAS_MODE_JFLANK;
            }

            if (m_setupData.m_Gate2Data != null
                && m_setupData.m_Gate2Data.m_swStatus == SWITCH.ON
                && SurveyIsCorrosionOn() == false)
            {
                string strGateFilename = "icon_gate2_";
                switch (m_setupData.m_Gate2Data.m_eMeasModeType)
                {
                    case MEAS_MODE_TYPE.MEAS_MODE_EDGE:
                        strGateFilename += "edge";
                        break;
                    case MEAS_MODE_TYPE.MEAS_MODE_PEAK:
                        strGateFilename += "peak";
                        break;
                    case MEAS_MODE_TYPE.MEAS_MODE_FIRST_PEAK:
                        strGateFilename += "1stpeak";
                        break;
                    case MEAS_MODE_TYPE.MEAS_MODE_JFLANK:
                        strGateFilename += "jflank";
                        break;
                    default: break;
                }

                strGateFilename += m_ReadingIconColorSchemeDict[((int)Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)] + ".bmp";

                strGateFilename = PanFile.GetImageDir() + "\\" + strGateFilename;
                ChangeIconFile(m_G2ModeIcon, strGateFilename);

                m_G2ModeIcon.Visibility = Visibility.Visible;
            }
            else
            {
                m_G2ModeIcon.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Positioned from Constants; ShowTrackIcon reloads this same bitmap, so the color scheme
        /// never changes it.
        /// </summary>
        void SetUpTrackIcon()
        {
            // Sizing area units
            m_EchoToEchoIcon = CreateMeasIcon("icon_echoToEcho_bw_6LT.bmp", Constants.LT6_ICON_WIDTH, Constants.LT6_ICON_HEIGHT, Constants.LT6_ECHO_TO_ECHO_XPOS, false, false, Constants.LT6_ECHO_TO_ECHO_YPOS);
            m_measCanvas.Children.Add(m_EchoToEchoIcon);
        }

        /// <summary>
        /// Gate 2 counts as tracking when its data exists and its track type is anything other than
        /// GATE_TRACK_OFF; its on/off switch is not consulted here.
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
        /// True only when the interface gate data exists and its switch is ON.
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
        /// True only when m_swCorrosionGage is ON; the gate mode and track icons are hidden in that
        /// case.
        /// </summary>
        bool SurveyIsCorrosionOn()
        {
            if (m_setupData.m_swCorrosionGage != SWITCH.ON)
                return false;

            return true;
        }

        /// <summary>
        /// The icon shows when gate 2 tracking or the interface gate is on, unless the corrosion
        /// gage is ON, which hides it in either case.
        /// </summary>
        void ShowTrackIcon()
        {
            if (m_bTesting == true
                && m_setupData.m_Gate2Data != null)
            {
                m_setupData.m_Gate2Data.m_swStatus = SWITCH.ON;
            }

            if (SurveyIsG2TrackOn() || SurveyIsGifOn())
            {
                if (SurveyIsCorrosionOn() == false)
                {
                    string strGateFilename;

                    strGateFilename = PanFile.GetImageDir() + "\\icon_echoToEcho_bw_6LT.bmp";
                    ChangeIconFile(m_EchoToEchoIcon, strGateFilename);

                    m_EchoToEchoIcon.Visibility = Visibility.Visible;
                }
                else
                {
                    m_EchoToEchoIcon.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                m_EchoToEchoIcon.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// One shared label displays whichever option wins in ShowOptionIcon; the start bitmap is
        /// replaced on the first Update that finds an option on.
        /// </summary>
        void SetupOptionIcon()
        {
            m_optionIcon = CreateMeasIcon("icon_dac_opt_bw.bmp", Constants.LT6_ICON_WIDTH, Constants.LT6_ICON_HEIGHT, Constants.LT6_OPTION_XPOS, false, false, Constants.LT6_OPTION_YPOS);
            m_measCanvas.Children.Add(m_optionIcon);
        }

        /// <summary>
        /// At most one option shows, in this order of precedence: m_swAws, then m_swApi5ue, then
        /// DAC when the option data's DAC type is not DAC_OFF, then m_swTemplate, then DGS mode. If
        /// none applies the icon is hidden.
        /// </summary>
        void ShowOptionIcon()
        {
            if (m_bTesting == true)
            {
                m_setupData.m_swAws = SWITCH.ON;
                m_setupData.m_swApi5ue = SWITCH.ON;
            }

            string strOptFilename;

            if (m_setupData.m_swAws == SWITCH.ON)
            {
                strOptFilename = PanFile.GetImageDir() + "\\icon_aws_opt_bw_6LT.bmp";
                ChangeIconFile(m_optionIcon, strOptFilename);

                m_optionIcon.Visibility = Visibility.Visible;
            }
            else
            {
                if (m_setupData.m_swApi5ue == SWITCH.ON)
                {
                    strOptFilename = PanFile.GetImageDir() + "\\icon_api5ue_opt_bw_6LT.bmp";
                    ChangeIconFile(m_optionIcon, strOptFilename);

                    m_optionIcon.Visibility = Visibility.Visible;
                }
                else
                {
                    // m_optData may be null; the checks here and in the DGS branch skip those
                    // options when it is.
                    if (m_optData != null && m_optData.m_bd_eDacType != DAC_TYPE.DAC_OFF)
                    {
                        // With DAC on, TVG switch OFF selects the DAC image; any other TVG value
                        // selects the TVG image.
                        if(m_optData.m_bd_swTvg == SWITCH.OFF)
                        {
                            strOptFilename = PanFile.GetImageDir() + "\\icon_dac_opt_bw_6LT.bmp";
                            ChangeIconFile(m_optionIcon, strOptFilename);

                            m_optionIcon.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            strOptFilename = PanFile.GetImageDir() + "\\icon_tvg_opt_bw_6LT.bmp";
                            ChangeIconFile(m_optionIcon, strOptFilename);

                            m_optionIcon.Visibility = Visibility.Visible;
                        }

                    }
                    else
                    {
                        if (m_setupData.m_swTemplate == SWITCH.ON)
                        {
                            strOptFilename = PanFile.GetImageDir() + "\\icon_template_opt_bw_6LT.bmp";
                            ChangeIconFile(m_optionIcon, strOptFilename);

                            m_optionIcon.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            if (m_optData != null && m_optData.m_bd_swDgsMode == SWITCH.ON)
                            {
                                strOptFilename = PanFile.GetImageDir() + "\\icon_dgs_opt_bw_6LT.bmp";
                                ChangeIconFile(m_optionIcon, strOptFilename);

                                m_optionIcon.Visibility = Visibility.Visible;

                            }
                            else
                            {
                                m_optionIcon.Visibility = Visibility.Hidden;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A 14-by-14 icon at a fixed x from Constants and top 8.
        /// </summary>
        void SetUpZoomIcon()
        {
            m_zoomIcon = CreateMeasIcon("icon_zoom_bw.bmp", 14, 14, Constants.LT6_ZOOM_XPOS, false, false, 3);
            m_measCanvas.Children.Add(m_zoomIcon);
        }

        /// <summary>
        /// Visible only while m_swZoom is ON.
        /// </summary>
        void ShowZoomIcon()
        {
            if (m_bTesting == true)
            {
                m_setupData.m_swZoom = SWITCH.ON;
            }

            string strOptFilename;

            if (m_setupData.m_swZoom == SWITCH.ON)
            {
                strOptFilename = PanFile.GetImageDir() + "\\icon_zoom_bw_6LT.bmp";
                ChangeIconFile(m_zoomIcon, strOptFilename);

                m_zoomIcon.Visibility = Visibility.Visible;
            }
            else
            {
                m_zoomIcon.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// A 16-by-16 icon at a fixed x from Constants and top 7; it shows either the peak memory
        /// or the peak hold image.
        /// </summary>
        void SetUpPeakMemoryIcon()
        {
            m_peakMemoryIcon = CreateMeasIcon("icon_peakmem_bw_6LT.bmp", 16, 16, Constants.LT6_PEAK_XPOS, false, false, 2);
            m_measCanvas.Children.Add(m_peakMemoryIcon);
        }

        /// <summary>
        /// Peak memory wins over peak hold when both are ON; with neither on, the icon is hidden.
        /// </summary>
        void ShowPeakMemoryIcon()
        {
            if (m_bTesting == true)
            {
                m_setupData.m_swPeakMemory = SWITCH.ON;
            }

            string strOptFilename;

            if (m_setupData.m_swPeakMemory == SWITCH.ON)
            {
                strOptFilename = PanFile.GetImageDir() + "\\icon_peakmem_bw_6LT.bmp";
                ChangeIconFile(m_peakMemoryIcon, strOptFilename);

                m_peakMemoryIcon.Visibility = Visibility.Visible;
            }
            else
            {
                if (m_setupData.m_swPeakHold == SWITCH.ON)
                {
                    strOptFilename = PanFile.GetImageDir() + "\\icon_peakHold_bw_6LT.bmp";
                    ChangeIconFile(m_peakMemoryIcon, strOptFilename);

                    m_peakMemoryIcon.Visibility = Visibility.Visible;
                }
                else
                {
                    m_peakMemoryIcon.Visibility = Visibility.Hidden;
                }
            }
        }

        void SetUpCscOptIcon()
        {
            m_cscOptIcon = CreateMeasIcon("icon_csc_opt_bw.bmp", Constants.LT6_ICON_WIDTH, Constants.LT6_ICON_HEIGHT, Constants.LT6_CSC_XPOS, false, false, Constants.LT6_CSC_YPOS);
            m_measCanvas.Children.Add(m_cscOptIcon);
        }

        /// <summary>
        /// Any CSC mode other than CSC_Off shows the same black-and-white icon.
        /// </summary>
        void ShowCscOptIcon()
        {
            if (m_bTesting == true)
            {
                m_setupData.m_eCscMode = ECscMode.CSC_Bar;
            }

            if (m_setupData.m_eCscMode != ECscMode.CSC_Off)
            {
                string strOptFilename;

                strOptFilename = PanFile.GetImageDir() + "\\icon_csc_opt_bw_6LT.bmp";
                ChangeIconFile(m_cscOptIcon, strOptFilename);

                m_cscOptIcon.Visibility = Visibility.Visible;
            }
            else
            {
                m_cscOptIcon.Visibility = Visibility.Hidden;
            }
        }

        //  Create Label
        Label CreateLabel(string strLabel, int iWidth, int iHeight, double dXPos, double dYPos)
        {
            double dLabelTopPos = 5 + dYPos;

            SolidColorBrush fbBrush = new SolidColorBrush();
            fbBrush.Color = Colors.Black;
            fbBrush.Freeze();

            SolidColorBrush bdBrush = new SolidColorBrush();
            bdBrush.Color = Colors.Red;
            bdBrush.Freeze();

            Label newLabel = new Label()
            {
                Content = strLabel,
                FontSize = 14,
                FontWeight = FontWeights.Regular,
                Foreground = fbBrush,
                Background = GetTopCanvasBackgroundColor(),
                BorderBrush = bdBrush,
                FontFamily = new System.Windows.Media.FontFamily("Segoe UI Semibold"),
                Width = iWidth,
                Height = iHeight
            };
            Canvas.SetLeft(newLabel, dXPos);
            Canvas.SetTop(newLabel, dLabelTopPos);
            return newLabel;
        }

        //  Create Field
        Label CreateField(string strField, int iWidth, int iHeight, double dXPos, double dYPos)
        {
            double dLabelTopPos = 5 + dYPos;

            Label newLabel = new Label()
            {
                Content = strField,
                FontSize = 14,
                FontWeight = FontWeights.Regular,
                Foreground = m_fieldForGdBrush,
                Background = m_fieldForBdBrush,
                BorderBrush = m_fieldForBdBrush,
                FontFamily = new System.Windows.Media.FontFamily("Segoe UI Semibold"),
                Width = iWidth,
                Height = iHeight
            };
            Canvas.SetLeft(newLabel, dXPos);
            Canvas.SetTop(newLabel, dLabelTopPos);
            return newLabel;
        }

        //  Filename ID section
        void SetUpFilenameID()
        {
            // The filename icon is 18 by 18 at x 12, top 35; the text field is 360 by 25 at x 35,
            // top 31, showing the placeholder 123 until UpdateFileInfo runs.
            Canvas filenameCanvas = new Canvas();
            filenameCanvas.Background = m_canvasBkBrush;

            //  Movie label
            string Name = "Filename6LT.jpg";
            m_FilenameLabel = CreateMeasIcon(Name, 18, 18, 12, false, false, 30);

            // Also sets the base that SetUpUnitIcon and the gate mode setups add to, so this
            // method must run before them in Setup.
            m_iXPos = 35;

            //  Filename Text Field
            m_FilenameField = CreateField("123", 360, 25, m_iXPos, 26);

            //  Filename section
            filenameCanvas.Children.Add(m_FilenameLabel);
            filenameCanvas.Children.Add(m_FilenameField);

            m_topCanvas.Children.Add(filenameCanvas);
        }

        /// <summary>
        /// Removes every NUL character from the stored video name; a name stored as scan01 followed
        /// by three NULs becomes scan01.
        /// </summary>
        string GetFileName()
        {
            return Global.gageMovieFile.m_MovieFileInfo.m_VideoHeader.m_szVideoName_vh.Replace("\0", "");
        }

        void UpdateFileInfo()
        {
            m_FilenameField.Content = GetFileName();
        }

        /// <summary>
        /// Returns one of three frozen gray brushes by scheme; when m_FileInfo is null or the
        /// scheme is unlisted, m_topCanvasBkBrush1 is returned.
        /// </summary>
        SolidColorBrush GetTopCanvasBackgroundColor()
        {
            if (m_FileInfo != null)
            {
                switch (Global.gageMovieFile.m_MovieFileInfo.m_eColorScheme)
                {
                    case EColorScheme.COLOR_Factory:
                    case EColorScheme.COLOR_Mobile:
                        return m_topCanvasBkBrush1;
                    case EColorScheme.COLOR_Classic:
                    case EColorScheme.COLOR_Outdoor:
                        return m_topCanvasBkBrush2;
                    case EColorScheme.COLOR_ELDisplay:
                    case EColorScheme.COLOR_Mono:
                        return m_topCanvasBkBrush3;
                }
            }

            return m_topCanvasBkBrush1;
        }

        /// <summary>
        /// Call once after init. It creates the filename, readings and measurement canvases in that
        /// order, then each SetUp method adds its icon labels; a second call would add another full
        /// set of canvases over the first.
        /// </summary>
        public void Setup()
        {
            SetUpFilenameID();

            CreateReadingsLabel();
            
            SetupMeasPanel();

            SetUpUnitIcon();
            SetupG1ModeTypeIcon();
            SetupG2ModeTypeIcon();
            SetUpLegIcon();
            SetUpAlarmIcon();
            SetupOptionIcon();
            SetUpCscOptIcon();
            SetUpPeakMemoryIcon();
            SetUpZoomIcon();
            SetUpTrackIcon();
        }

        /// <summary>
        /// Refreshes every label for record iCurGageMovieRec of the loaded movie; Setup must
        /// already have run, or the Show methods meet null labels. SetTopCanvasBackgroundColor runs
        /// first so the scheme's reading colors are in place.
        /// </summary>
        public void Update(int iCurGageMovieRec)
        {
            m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;
            m_optData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData.m_optData;
            // The list element is cast to cVideoFileBlock, so an element of another type throws
            // here before any label changes.
            m_curVideoFileBlock = (cVideoFileBlock)Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurGageMovieRec];

            SetTopCanvasBackgroundColor();

            UpdateReading();

            UpdateFileInfo();

            ShowUnitIcon();
            ShowG1ModeTypeIcon();
            ShowG2ModeTypeIcon();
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
