/*
 * Plain holder of four unsigned 16-bit fields: version, size, two reserved.
 */
using System;

namespace GageViewMovie
{
    public class cStructInfo
    {
        public UInt16 m_uiVersion;
        public UInt16 m_uiSize;
        public UInt16 m_uiReserved1;
        public UInt16 m_uiReserved2;
    }
}
