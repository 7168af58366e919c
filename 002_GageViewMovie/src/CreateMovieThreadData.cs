/*
 * Holds a start slide, a stop slide and an output movie file name together as one object, all set
 * once in the constructor.
 */
namespace GageViewMovie
{
    class CreateMovieThreadData
    {
        public int m_iStartSlide;
        public int m_iStopSlide;
        public string m_strOutputMoiveFilename;

        public CreateMovieThreadData(int iStartSlide, int iStopSlide, string strOutputMoiveFilename)
        {
            m_iStartSlide = iStartSlide;
            m_iStopSlide = iStopSlide;
            m_strOutputMoiveFilename = strOutputMoiveFilename;
        }
    }
}
