/*
 * Plain data holder pairing a cATvgTable, created empty with each instance, with raw data strings,
 * parameter and point hashtables, counts, start and end indices and per-curve heights.
 */
using System.Collections;

namespace GageViewMovie
{
    public class cATvgInfo
    {
        public cATvgTable m_cAvgTable = new cATvgTable();
        public string m_strData;
        public string m_strIFdata;
        public Hashtable m_htParameters;
        public Hashtable m_htPointData;
        public bool m_bView;
        public int m_nPoints;
        public int m_nCurves;
        public int m_iStart;
        public int m_iEnd;
        public int[] m_nCurveHeigtht;
    }
}
