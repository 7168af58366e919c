using System;

namespace GageViewMovie
{
    /// <summary>
    /// Maps a recorded 0-255 sample to a height above the bottom of the grid. The drawing classes
    /// multiply the height by their m_fYScale (0.93 for the 310 pixel grid, 0.79 for the 260 pixel
    /// one), so FULL_SCALE is the top of either grid. A sample spans 0-110 % of screen height when
    /// rectified and -110 to +110 % around 127.5 as RF; a 0-100 % screen stretches that by 1.1 and
    /// stops at the top and bottom of the grid.
    /// </summary>
    public class RtScaleData
    {
        public const int FULL_SCALE = 329;

        public int[] scale_s0_100p_rectify = new int[256];
        public int[] scale_s0_110p_rectify = new int[256];
        public int[] scale_s0_100p_rf = new int[256];
        public int[] scale_s0_110p_rf = new int[256];

        public RtScaleData()
        {
            for (int i = 0; i < 256; i++)
            {
                double fHeight110 = i * FULL_SCALE / 255.0;
                scale_s0_110p_rectify[i] = (int)Math.Round(fHeight110);
                scale_s0_110p_rf[i] = (int)Math.Round(fHeight110);
                scale_s0_100p_rectify[i] = ToGrid(fHeight110 * 1.1);
                scale_s0_100p_rf[i] = ToGrid(FULL_SCALE / 2.0 + (fHeight110 - FULL_SCALE / 2.0) * 1.1);
            }
        }

        private static int ToGrid(double fHeight)
        {
            return (int)Math.Round(Math.Max(0, Math.Min(FULL_SCALE, fHeight)));
        }
    }
}
