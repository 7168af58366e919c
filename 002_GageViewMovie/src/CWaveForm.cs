/*
 * Plain holder for waveform display settings; WaveformWidth reads and writes WBSIZE, which starts
 * at 275.
 */
using System.Data.Common;
using System.Windows.Forms;

namespace GageViewMovie
{
    public class CWaveForm
    {
        public bool bToggle;
        public int nTime;
        public float fFramesperSec;      
        public short  WBSIZE = 275;
       
        //creator
        public CWaveForm()
        {
        }

        public short WaveformWidth
        {
          get {return WBSIZE;}
          set{WBSIZE = value;}
        }
    }
}
