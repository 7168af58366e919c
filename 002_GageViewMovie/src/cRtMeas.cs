using System.Windows;
using System.Windows.Controls;

//this class is used to seperate the meas panel between EP650 and 6LT for 
//the launch.
namespace GageViewMovie
{
    /// <summary>
    /// Sends Setup and Update to the measurement panel for the recorded device type. Other device
    /// types draw no panel.
    /// </summary>
    public class cRtMeas
    {
        cRtEpoch650Meas m_rtEp650Meas;
        cRt6LTMeas m_rt6LTMeas;

        //constructor
        public cRtMeas()
        {
            //these classes are shared in both C9900 or R5 platform but with different measurement panels
            //because the display canvas is luagned at differnet location; the setup panel needed ot be
            //redone as well. 20140627
            m_rtEp650Meas = new cRtEpoch650Meas();
            m_rt6LTMeas = new cRt6LTMeas();
        }


        //initalization: only measurement have own canvas panels and in the same x and y offsets 
        //because of this, the routines can be both inherited among two devices or sepearted by device type.
        //the meas seciton has been separated.
        public void init(InkCanvas topCanvas)
        {
            m_rtEp650Meas.init(topCanvas);
            m_rt6LTMeas.init(topCanvas);
        }


        //setup
        public void Setup()
        {

            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650: //epoch 650
                    m_rtEp650Meas.Setup();
                    break;
                case EDeviceType.DEVICE_6LT:   //6 LT
                    m_rt6LTMeas.Setup();
                    break;
            }//end of switch

        }//end of setup in general


        //update -iCurGageMov Rec
        public void Update(int iCurGageMovieRec)
        {
            switch (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType)
            {
                case EDeviceType.DEVICE_EPOCH650: //epoch 650
                    m_rtEp650Meas.Update(iCurGageMovieRec);
                    break;
                case EDeviceType.DEVICE_6LT:   //6 LT
                    m_rt6LTMeas.Update(iCurGageMovieRec);
                    break;
            }//end of switch

        }//end of update in general






    }///end of class 
}//end of namespace
