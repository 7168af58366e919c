/*
 * Builds and refreshes a column of eight reading labels for the 6LT device (gain, range, delay,
 * velocity, zero, and gate 1 start, width and level) on a purple canvas placed on a shared
 * InkCanvas. The calls must run in order: init stores the top canvas, Setup creates and adds the
 * labels once, and Update rewrites their text for each movie record. Update takes the gain and
 * gate 1 values from the selected record's video block and the other readings from the file's
 * setup data held in Global. The number of decimal places depends on the unit type.
 */
using System;
using System.Net.Http.Headers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;


namespace GageViewMovie
{
    public class cRt6LTMeas
    {
        /// <summary>
        /// Both are re-read from Global on every Update call, so they always match the record most
        /// recently shown.
        /// </summary>
        cVideoFileBlock m_curVideoFileBlock;
        cSetupData m_setupData;

        InkCanvas m_topCanvas;

        /// <summary>
        /// Sized for ten, but CreateMeasLabel fills only slots 0 to 7 and Update writes only those.
        /// Entries stay null until Setup runs, so calling Update before Setup throws.
        /// </summary>
        Label[] m_MeasList;


        SolidColorBrush m_canvasBkBrush;
        SolidColorBrush m_ForGdBrush;
        SolidColorBrush m_gainForBdBrush;
        SolidColorBrush m_ForBdBrush;

        /// <summary>
        /// Each brush is frozen, making it read-only so every label can share it.
        /// </summary>
        public cRt6LTMeas()
        {

            //MeasList
            m_MeasList = new Label[10];

            //meas background brush
            m_canvasBkBrush = new SolidColorBrush();
            m_canvasBkBrush.Color = System.Windows.Media.Colors.Purple;
            m_canvasBkBrush.Freeze();

            //meas forground text color
            m_ForGdBrush = new SolidColorBrush();
            m_ForGdBrush.Color = Colors.Black;
            m_ForGdBrush.Freeze();



            m_ForBdBrush = new SolidColorBrush();
            m_ForBdBrush.Color = Color.FromRgb(225, 225, 225);
            m_ForBdBrush.Freeze();


            m_gainForBdBrush = new SolidColorBrush();
            m_gainForBdBrush.Color = Colors.DarkGray;
            m_gainForBdBrush.Freeze();

        }//end of rt6ltmeas

        /// <summary>
        /// Must run before Setup, because CreateMeasLabel adds its canvas to this InkCanvas.
        /// </summary>
        public void init(InkCanvas topCanvas)
        {
            m_topCanvas = topCanvas;

        }


        /// <summary>
        /// Builds a 23-pixel-tall label whose background is the named image from PanFile's image
        /// directory, scaled uniformly. The top is 5 plus dYOffSet, so an offset of 20 places it at
        /// y 25.
        /// </summary>
        Label CreateMeasReadingIcon(
            string strFilename,
            double dReadingWidth,
            double dStartPos,
            bool bSecondLine,
            bool bFirstLabel,
            double dYOffSet)
        {
            double dReadingHeight = 23;
            double dYPos = 5 + dYOffSet;


            Label meas = new Label();
            ImageBrush myBrush = new ImageBrush();
            myBrush.ImageSource = new BitmapImage(new Uri(PanFile.GetImageDir() + "\\" + strFilename, UriKind.Relative));
            myBrush.Stretch = Stretch.Uniform;
            meas.Background = myBrush;
            meas.Width = dReadingWidth;
            meas.Height = dReadingHeight;

            Canvas.SetLeft(meas, dStartPos);
            Canvas.SetTop(meas, dYPos);
            return (meas);
        }//end of CreateMeasReadingIcon



        //static
        void SetRefGainValue(int iCtrl, float fGainValue, float fRefGain, string strTitle, string strUnit, int iDecimalPlace)
        {

            // A non-negative reference gain gets an explicit "+" between the two values; otherwise
            // the two formatted values are joined directly. The unit follows with no space, unlike
            // in SetMeasValue.
            if (fRefGain >= 0)
            {
                m_MeasList[iCtrl].Content = strTitle + "\n" + PanHelper.ConvertToString(iDecimalPlace, fGainValue) + "+" + PanHelper.ConvertToString(iDecimalPlace, fRefGain) + strUnit;
            }
            else
            {
                m_MeasList[iCtrl].Content = strTitle + "\n" + PanHelper.ConvertToString(iDecimalPlace, fGainValue) + PanHelper.ConvertToString(iDecimalPlace, fRefGain) + strUnit;
            }
        }//end of SetRefGainValue





        //static
        void SetMeasValue(int iCtrl, float fValue, string strTitle, string strUnit, int iDecimalPlace)
        {

            // -989898 marks "no value": the title stays and the second line holds only spaces, so
            // the label keeps its two lines. Update passes it for velocity when the unit is
            // neither millimetre nor inch.
            if (-989898 == fValue)
            {
                m_MeasList[iCtrl].Content = strTitle + "\n" + "   ";//line feed;
            }
            else
                m_MeasList[iCtrl].Content = strTitle + "\n" + PanHelper.ConvertToString(iDecimalPlace, fValue) + " " + strUnit;
        }//end of SetMeasValue




        //static
        Label CreateMeasReading(string strReading, int iWidth, double dXPos, double dYPos, bool bGain)
        {
            // The label's top sits 5 pixels below the requested dYPos and its height is 42, so
            // callers stepping by 43 leave a one-pixel gap between rows.
            double dYOffset = 5;
            double dYPosNew = dYOffset + dYPos;
            double dHeight = 42;


            SolidColorBrush foreBrush = new SolidColorBrush();
            foreBrush.Color = Colors.Black;
            foreBrush.Freeze();



            Label meas = new Label();
            meas.Content = strReading;
            meas.FontSize = 13;
            meas.FontWeight = FontWeights.Regular;//was bold.
            meas.Foreground = foreBrush;




            // Only the gain reading uses the darker gray, set as both background and border so the
            // two share one colour.
            if (bGain){
                meas.Background = m_gainForBdBrush;
                meas.BorderBrush = m_gainForBdBrush;
                
                }
            else
            {
                meas.Background = m_ForBdBrush;
                meas.BorderBrush = m_ForBdBrush;
            }



            meas.FontFamily = new FontFamily("Segoe UI Semibold");
            meas.Width = iWidth;
            meas.Height = dHeight;

            Canvas.SetLeft(meas, dXPos);
            Canvas.SetTop(meas, dYPosNew);

            return (meas);
        }//end of CreateMeasReading





        /// <summary>
        /// Runs once from Setup. Update overwrites the placeholder text "5.0", so the switch only
        /// fixes each row's title, width and gain flag.
        /// </summary>
        void CreateMeasLabel()
        {
            

            Canvas measCanvas = new Canvas();
            measCanvas.Background = m_canvasBkBrush;

            double dXPos = 10;
            double dYPos = 55;



            string strReading = "Gain\n5.0";

            int iWidth = 87;
            bool bGainDBSwitched = false;


            for (int i = 0; i < 8; i++)
            {
                // Width, x and the gain flag are reset on each pass so the gain row's extra width
                // does not carry into later rows.
                iWidth = 87;
                dXPos = 10;
                bGainDBSwitched = false;
                switch (i)
                {
                    case 0:
                        strReading = "Gain\n5.0";
                        // The gain row is 25 pixels wider (112 against 87) and is the only row
                        // drawn with the gain brush.
                        iWidth += 25;
                        bGainDBSwitched = true;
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
                        strReading = "G1Start\n5.0";
                        break;
                    case 6:
                        strReading = "G1Width\n5.0";
                        break;
                    case 7:
                        strReading = "G1Level\n5.0";
                        break;


                }

                // The array index is the slot number Update writes to, so the order of the cases
                // fixes which reading each row shows.
                m_MeasList[i] = CreateMeasReading(strReading, iWidth, dXPos, dYPos, bGainDBSwitched);
                
                
                measCanvas.Children.Add(m_MeasList[i]);
                // Rows step 43 pixels: row 0's top is 5+55=60 and row 7's is 5+55+7*43=361,
                // reaching 403 with the 42-pixel height.
                dYPos += 43;
            }//end of 8 measurements


            // Running this a second time would add another canvas and replace the array entries,
            // leaving the first labels on screen but no longer updated.
            m_topCanvas.Children.Add(measCanvas);


            


        }//end of CreateMeasLabel


        public void Setup()
        {
            // Must follow init and run only once; see CreateMeasLabel for what a repeat call does.
            CreateMeasLabel(); //done one time only! done before the grid as the grid has the backgroudn color.

        }//end of setup


        //movie stuff
        public void Update(int iCurGageMovieRec)
        {
            // Setup data is re-read on every call, so a newly loaded file shows on the next
            // Update.
            m_setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;

            // If the list element is not a cVideoFileBlock, the cast throws, and so does an index
            // outside the list.
            m_curVideoFileBlock = (cVideoFileBlock)Global.gageMovieFile.m_MovieFileInfo.m_VideoBlockList[iCurGageMovieRec];


            // With reference gain on, slot 0 takes the title "Ref" and shows the gain with the
            // reference offset; otherwise it shows the plain gain in dB to one decimal.
            if (m_setupData.m_swRefGain == SWITCH.ON)
            {
                SetRefGainValue(0, m_curVideoFileBlock.m_ResultsData.m_fGain, m_setupData.m_fRefGain, "Ref", "dB", 1);
            }//end of ref gain dB switch on
            else
            {
                SetMeasValue(0, m_curVideoFileBlock.m_ResultsData.m_fGain, "Gain", "dB", 1);
            }//end of ref gain dB switch off



            //20140918
            float fRangeInNimetricFactor = PanHelper.ConvertValueToNewUnit(m_setupData.m_eUnitType, m_setupData.m_fRange_us, m_setupData.m_fMultiFactor_us2thick);
            // Millimetre values show two decimals and every other unit shows three. Delay and gate
            // 1 start and width follow the same rule.
            if (EUnitType.UNIT_Millimeter == m_setupData.m_eUnitType)
            {
                SetMeasValue(1, fRangeInNimetricFactor, "Range", "", 2);
            }
            else
            {
                SetMeasValue(1, fRangeInNimetricFactor, "Range", "", 3);
            }



            float fDelayInNimetricFactor = PanHelper.ConvertValueToNewUnit(m_setupData.m_eUnitType, m_setupData.m_fDelay_us, m_setupData.m_fMultiFactor_us2thick);
            if (EUnitType.UNIT_Millimeter == m_setupData.m_eUnitType)
            {
                SetMeasValue(2, fDelayInNimetricFactor, "Delay", "", 2);
            }
            else
            {
                SetMeasValue(2, fDelayInNimetricFactor, "Delay", "", 3);
            }



            // Only millimetre mode scales velocity, by 1000: a stored 5.92 shows as 5920 with no
            // decimals, while inch mode shows the stored value to four decimals.
            float fDisplayedVelocity = m_setupData.m_fVelocity;
            if (EUnitType.UNIT_Millimeter == m_setupData.m_eUnitType)
            {
                fDisplayedVelocity = (m_setupData.m_fVelocity * 1000);
            }


            //unit metric and show velocity
            if (EUnitType.UNIT_Millimeter == m_setupData.m_eUnitType)
            {

                SetMeasValue(3, fDisplayedVelocity, "Velocity", "", 0);
            }
            //unit inch to show velocity
            else if (EUnitType.UNIT_Inch == m_setupData.m_eUnitType)
            {
                SetMeasValue(3, fDisplayedVelocity, "Velocity", "", 4);
            }
            else    //show --  16May14
            {
                // Any other unit type, such as microseconds, gets the sentinel, which leaves the
                // velocity value line blank.
                SetMeasValue(3, -989898, "Velocity", "", 0);
            }



            //zero can be either side so it is -500.0 to 500.0
            SetMeasValue(4, m_setupData.m_fZero_us, "Zero", "us", 3);


            //converted
            float fG1StartNimetricFactor = PanHelper.ConvertValueToNewUnit(m_setupData.m_eUnitType, m_curVideoFileBlock.m_ResultsData.m_Gate1Data.m_fStart_us, m_setupData.m_fMultiFactor_us2thick);
            if (EUnitType.UNIT_Millimeter == m_setupData.m_eUnitType)
            {
                SetMeasValue(5, fG1StartNimetricFactor, "G1Start", "", 2);
            }
            else
            {
                SetMeasValue(5, fG1StartNimetricFactor, "G1Start", "", 3);
            }

            //converted
            float fG1WidthNimetricFactor = PanHelper.ConvertValueToNewUnit(m_setupData.m_eUnitType, m_curVideoFileBlock.m_ResultsData.m_Gate1Data.m_fWidth_us, m_setupData.m_fMultiFactor_us2thick);
            if (EUnitType.UNIT_Millimeter == m_setupData.m_eUnitType)
            {
                SetMeasValue(6, fG1WidthNimetricFactor, "G1Width", "", 2);
            }
            else
            {
                SetMeasValue(6, fG1WidthNimetricFactor, "G1Width", "", 3);
            }

            // The gate level is an integer percentage, widened to float and shown with no
            // decimals.
            SetMeasValue(7, m_curVideoFileBlock.m_ResultsData.m_Gate1Data.m_iLevel_pct, "G1Level", "%", 0);



        }//end fo various meas updates.

    }//end of the class cRt6LTMeas
}//end of the namespace GageViewMovie
