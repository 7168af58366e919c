/*
 * Shows ten measurement readouts as labels stacked on a purple canvas. init stores the target
 * InkCanvas, and Setup must then build the labels once. Update refills every label from the setup
 * data and the current record's results, choosing units and decimal places by the unit type.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows;
using System.Windows.Ink;





namespace GageViewMovie
{
	public class cRtEpoch650Meas
	{
		
        //Operations
		cVideoFileBlock m_curVideoFileBlock;
		cSetupData m_setupData;

        InkCanvas m_topCanvas;
        /// <summary>
        /// Ten readouts in fixed order: gain, range, delay, velocity, zero, thickness, gate 1
        /// start, width and level, and angle.
        /// </summary>
        Label[] m_MeasList;

        /// <summary>
        /// The brushes are frozen once here so every label can share them.
        /// </summary>
        SolidColorBrush m_canvasBkBrush;
        SolidColorBrush m_ForGdBrush;
        SolidColorBrush m_ForBdBrush;

        public cRtEpoch650Meas()
        {
            m_MeasList = new Label[10];

            m_canvasBkBrush = new SolidColorBrush();
            m_canvasBkBrush.Color = Colors.Purple;
            m_canvasBkBrush.Freeze();

            m_ForGdBrush = new SolidColorBrush();
            m_ForGdBrush.Color = Colors.Black;
            m_ForGdBrush.Freeze();

            m_ForBdBrush = new SolidColorBrush();
            m_ForBdBrush.Color = Color.FromRgb(225, 225, 225);
            m_ForBdBrush.Freeze();

        }
        public void init(InkCanvas topCanvas)
        {
            m_topCanvas = topCanvas;
        }

        /// <summary>
        /// Builds a 23-high label whose background is the named image from the image directory. The
        /// image is stretched uniformly, and the label is placed at dStartPos and 5 below dYOffSet.
        /// </summary>
        Label CreateMeasReadingIcon(string strFilename, double dReadingWidth, double dStartPos, bool bSecondLine, bool bFirstLabel, double dYOffSet)
        {
            double absTop = 5 + dYOffSet;

            Label measIcon = new Label();
            ImageBrush measIconBrush = new ImageBrush();
            measIconBrush.ImageSource = new System.Windows.Media.Imaging.BitmapImage(new System.Uri(PanFile.GetImageDir() + "\\" + strFilename, UriKind.Relative));
            measIconBrush.Stretch = Stretch.Uniform;
            measIcon.Background = measIconBrush;

            measIcon.Width = dReadingWidth;
            measIcon.Height = 23;

            Canvas.SetLeft(measIcon, dStartPos);
            Canvas.SetTop(measIcon, absTop);

            return measIcon;

        }

        /// <summary>
        /// Writes the title and value on two lines. A value of -989898 is treated as missing and
        /// shows only the title with blank padding. iCtrl must index a label created by Setup.
        /// </summary>
        void SetMeasValue(int iCtrl, float fValue, string strTitle, string strUnit, int iDecimalPlace)
        {
            if (fValue == -989898f)
            {
                m_MeasList[iCtrl].Content = strTitle + "\n" + "   " ;
            }
            else
            {
                m_MeasList[iCtrl].Content = strTitle + "\n" + PanHelper.ConvertToString(iDecimalPlace, fValue) + " " + strUnit ;
            }

        }

        /// <summary>
        /// Joins gain and reference gain on one line, followed by the unit. A plus sign is inserted
        /// only for a zero or positive reference gain; a negative one is appended directly.
        /// </summary>
        void SetRefGainValue(int iCtrl, float fGainValue, float fRefGain, string strTitle, string strUnit, int iDecimalPlace)
        {
            if (fRefGain >= 0)
            {
                m_MeasList[iCtrl].Content = strTitle + "\n" + PanHelper.ConvertToString(iDecimalPlace, fGainValue) + "+" + PanHelper.ConvertToString(iDecimalPlace, fRefGain) + strUnit;
            }
            else
            {
                m_MeasList[iCtrl].Content = strTitle + "\n" + PanHelper.ConvertToString(iDecimalPlace, fGainValue) + PanHelper.ConvertToString(iDecimalPlace, fRefGain) + strUnit;
            }
        }

        /// <summary>
        /// Labels are 40 high and placed 5 below dYPos, so the 41 spacing in CreateMeasLabel leaves
        /// a one-pixel gap.
        /// </summary>
        Label CreateMeasReading(string strReading, int iWidth, double dXPos, double dYPos)
        {
            double absTop = 5 + dYPos;

            Label oLabel = new Label()
            {
                Content = strReading,
                FontSize = 12,
                FontWeight = FontWeights.Regular,

                Foreground = m_ForGdBrush,
                Background = m_ForBdBrush,
                BorderBrush = m_ForBdBrush,
                FontFamily = new System.Windows.Media.FontFamily("Segoe UI Semibold"),

                Width = iWidth,
                Height = 40
            };
            Canvas.SetLeft(oLabel, dXPos);
            Canvas.SetTop(oLabel, absTop);

            return oLabel;

        }

        /// <summary>
        /// Creates the labels with placeholder text that Update overwrites. Each sits at x 514 with
        /// width 87, except the gain label at 489 with width 112. Calling this again adds another
        /// canvas and repoints m_MeasList at the new labels.
        /// </summary>
        void CreateMeasLabel()
        {
            double dYPos = 0;

            Canvas TopLabelCanvas = new Canvas();

            TopLabelCanvas.Background = m_canvasBkBrush;

            String strReading = "Gain\n5.0";

			int iStartPos;
			int iMeasWidth;
            dYPos = 0;
            for (int i = 0; i < 10; i++)
            {
				// Position and width are reset on each pass before the gain case adjusts them.
				iStartPos = 514;
				iMeasWidth = 87;
                switch (i)
                {
                    case 0:
                        strReading = "Gain\n5.0";
						iStartPos -= 25;
						iMeasWidth += 25;
                        break;
                    case 1:
                        strReading = "Range\n5.0";
                        break;
                    case 2:
                        strReading = "Delay\n5.0";
                        break;
                    case 3:
                        strReading = "Velocity\n5.0";
                        break;
                    case 4:
                        strReading = "Zero\n5.0";
                        break;
                    case 5:
                        strReading = "Thick\n5.0";
                        break;
                    case 6:
                        strReading = "G1Start\n5.0";
                        break;
                    case 7:
                        strReading = "G1Width\n5.0";
                        break;
                    case 8:
                        strReading = "G1Level\n5.0";
                        break;
                    case 9:
                        strReading = "Angle\n5.0";
                        break;
                }

				m_MeasList[i] = CreateMeasReading(strReading, iMeasWidth, iStartPos, dYPos);
                TopLabelCanvas.Children.Add(m_MeasList[i]);
                // The tenth label's top ends up at 5 + 9 * 41 = 374.
                dYPos += 41;
            }
            m_topCanvas.Children.Add(TopLabelCanvas);
        }

        public void Setup()
        {
            CreateMeasLabel();
        }

        /// <summary>
        /// Requires Setup to have filled m_MeasList and iCurGageMovieRec to be a valid block index.
        /// With no blocks it returns after refreshing m_setupData but before touching any label.
        /// </summary>
        public void Update(int iCurGageMovieRec)
        {
            m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;

            if (Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList.Count == 0)
                return;

			m_curVideoFileBlock = (cVideoFileBlock)(Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurGageMovieRec]);

            // With reference gain on, the first label shows both gains under the title Ref.
            if (m_setupData.m_swRefGain == SWITCH.ON)
            {
                SetRefGainValue(0, m_curVideoFileBlock.m_ResultsData.m_fGain, m_setupData.m_fRefGain, "Ref", "dB", 1);
            }
            else
            {
                SetMeasValue(0, m_curVideoFileBlock.m_ResultsData.m_fGain, "Gain", "dB", 1);
            }

            // Distances are converted using the setup's unit factor. Millimetre values get 2
            // decimals and other units get 3.
            float fRange = PanHelper.ConvertValueToNewUnit(m_setupData.m_eUnitType, m_setupData.m_fRange_us, m_setupData.m_fMultiFactor_us2thick);
            if (m_setupData.m_eUnitType == EUnitType.UNIT_Millimeter)
            {
                SetMeasValue(1, fRange, "Range", "", 2);
            }
            else
            {
                SetMeasValue(1, fRange, "Range", "", 3);
            }

            float fDelay = PanHelper.ConvertValueToNewUnit(m_setupData.m_eUnitType, m_setupData.m_fDelay_us, m_setupData.m_fMultiFactor_us2thick);
            if (m_setupData.m_eUnitType == EUnitType.UNIT_Millimeter)
            {
                SetMeasValue(2, fDelay, "Delay", "", 2);
            }
            else
            {
                SetMeasValue(2, fDelay, "Delay", "", 3);
            }

            

            // Millimetre velocity is multiplied by 1000 and shown without decimals, so 5.92
            // becomes 5920. Inch velocity is shown raw with 4 decimals.
            float fVelocity = m_setupData.m_fVelocity;
            if (m_setupData.m_eUnitType == EUnitType.UNIT_Millimeter)
                fVelocity = m_setupData.m_fVelocity*1000;

                
            if (m_setupData.m_eUnitType == EUnitType.UNIT_Millimeter)
            {
                SetMeasValue(3, fVelocity, "Velocity", "", 0);
            }
            else if(m_setupData.m_eUnitType == EUnitType.UNIT_Inch)
            {
                SetMeasValue(3, fVelocity, "Velocity", "", 4);
            }
            else
            {
                // For any unit other than mm or inch the velocity is sent as the missing
                // marker, so only its title is shown.
                SetMeasValue(3, -989898f, "Velocity", "", 0);
            }

            // Zero is always shown in microseconds with 3 decimals, whatever the unit type.
            SetMeasValue(4, m_setupData.m_fZero_us, "Zero", "us",3);

            // Thickness is shown unconverted; only its decimal places follow the unit.
            if (m_setupData.m_eUnitType == EUnitType.UNIT_Millimeter)
            {
                SetMeasValue(5, m_setupData.m_fThick, "Thick", "", 2);
            }
            else
            {
                SetMeasValue(5, m_setupData.m_fThick, "Thick", "", 3);
            }
				

            // Gate 1 start and width come from the current record's results rather than the setup.
            float fG1Start = PanHelper.ConvertValueToNewUnit(m_setupData.m_eUnitType, m_curVideoFileBlock.m_ResultsData.m_Gate1Data.m_fStart_us, m_setupData.m_fMultiFactor_us2thick);
            if (m_setupData.m_eUnitType == EUnitType.UNIT_Millimeter)
            {
                SetMeasValue(6, fG1Start, "G1Start", "", 2);
            }
            else
            {
                SetMeasValue(6, fG1Start, "G1Start", "", 3);
            }

            float fG1Width = PanHelper.ConvertValueToNewUnit(m_setupData.m_eUnitType, m_curVideoFileBlock.m_ResultsData.m_Gate1Data.m_fWidth_us, m_setupData.m_fMultiFactor_us2thick);
            if (m_setupData.m_eUnitType == EUnitType.UNIT_Millimeter)
            {
                SetMeasValue(7, fG1Width, "G1Width", "", 2);
            }
            else 
            {
                SetMeasValue(7, fG1Width, "G1Width", "", 3);
            }

            // The gate level is shown as a whole percentage, and the angle with one decimal.
            SetMeasValue(8, m_curVideoFileBlock.m_ResultsData.m_Gate1Data.m_iLevel_pct, "G1Level", "%", 0);

            SetMeasValue(9, m_setupData.m_fAngle, "Angle", "°", 1);


        }

    }
}
