/*
 * Plain record that ties a probe's type string and name to an integer key.
 */
namespace GageViewMovie
{
	using System;

    public class CDgsProbes
    {
        public String m_strType;
        public String m_strName;
        public int m_iKey;

        public CDgsProbes()
        {
            // Empty initialization
        }

        public CDgsProbes(String strType, String strName, int iKey)
        {
            m_strType = strType;
            m_strName = strName;
            m_iKey = iKey;
        }
    }
}
