/*
 * Stores a point table as three parallel ArrayLists of time, depth and gain values, kept the same
 * length because AddPointData clears and refills all three together. Count reads the size of the
 * time list, while m_nPoints holds the count passed to the last fill.
 */
using System;
using System.Collections;

namespace GageViewMovie
{
    public class cATvgTable
    {
        public int m_nPoints;
        public ArrayList m_arTime = new ArrayList();
        public ArrayList m_arDepth = new ArrayList();
        public ArrayList m_arGain = new ArrayList();
        public bool m_bTableView;

        public cATvgTable()
        {
        }

        /// <summary>
        /// Empties all three lists and zeroes the point count, so a refill never appends to older
        /// points.
        /// </summary>
        public void Reset()
        {
            this.m_arTime.Clear();
            this.m_arDepth.Clear();
            this.m_arGain.Clear();
            this.m_nPoints = 0;
        }

        /// <summary>
        /// Fills the table from three arrays; a null array returns false and changes nothing. Only
        /// the first iNoOfDactvgPoints entries of each array are copied: arrays of 10 with a count
        /// of 4 keep elements 0 to 3. Exceptions are shown through Global.DisplayError and not
        /// rethrown.
        /// </summary>
        public bool AddPointData(float[] arTime, float[] arDepth, float[] arGain, int iNoOfDactvgPoints)
        {
            bool bResult = true;
            try
            {
                if ((arTime == null) || ((arDepth == null) || (arGain == null)))
                {
                    bResult = false;
                }
                else if ((arTime.Length == arDepth.Length) && (arTime.Length == arGain.Length))
                {
                    // Reset runs only once all three arrays are known to match in length, so
                    // arrays of unequal length leave the previous points in place.
                    this.Reset();
                    this.m_nPoints = iNoOfDactvgPoints;
                    for (int i = 0; i < this.m_nPoints; i++)
                    {
                        this.m_arTime.Add(arTime[i]);
                    }
                    for (int j = 0; j < this.m_nPoints; j++)
                    {
                        this.m_arDepth.Add(arDepth[j]);
                    }
                    for (int k = 0; k < this.m_nPoints; k++)
                    {
                        this.m_arGain.Add(arGain[k]);
                    }
                }
            }
            catch (Exception exception)
            {
                Global.DisplayError(exception);
            }
            return bResult;
        }

        internal int Count
        {
            get
            {
                return this.m_arTime.Count;
            }
        }
    }
}
