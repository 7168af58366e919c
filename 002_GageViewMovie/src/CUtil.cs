/*
 * Holds shared display constants and small numeric helpers: zero-filling arrays and rounding
 * depths to the nearest multiple of s_fTvgResolution.
 */
using System;
using System.Data.Common;
using System.Windows.Forms;


namespace GageViewMovie
{
    public class CUtil
    {
        public static int s_iRangePixels = 450;
        public static float s_fTvgResolution = 0.01f;

        #region Clears and Initialization

 
        internal void InitializeArray(float[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
                arr[i] = 0.0f;
        }

        internal void InitializeArray(short[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
                arr[i] = 0;
        }

        internal void InitializeArray(int[] arr)
        {
            for (int i = 0; i < arr.Length; i++)
                arr[i] = 0;
        }
        #endregion

        /// <summary>
        /// Rounds half up to the resolution grid: with 0.01, 1.237 gives floor(123.7 + 0.5) = 124,
        /// and 124 × 0.01 = 1.24.
        /// </summary>
        public float ConvertToTvgResolution(float fDepth)
        {
            return Convert.ToSingle(Math.Floor(fDepth/CUtil.s_fTvgResolution + 0.5)*CUtil.s_fTvgResolution);
        }
    }
}
