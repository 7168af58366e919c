/*
 * Plain holder for a data-logger video header: name, description and date/time text, counts,
 * version and per-record flags. The array fields have no initializer and stay null until a caller
 * assigns them.
 */
namespace GageViewMovie
{
    public class cDataLoggerVideoHeader
    {
        public string m_szVideoName_vh;
        public string m_szDescription_vh;
        public string m_szInspectorId_vh;
        public string m_szLocationNote_vh;
        public string m_szDateCreated_vh;
        public string m_szTimeCreated_vh;
        public string m_szDateModified_vh;
        public string m_szTimeModified_vh;

        public int m_iFileType_vh;
        public int m_iTotalVideoRecordCount_vh;
        public int m_iVersion;
        public int m_iTotalVideoFlagCount;
        public int[] m_iVideoRecordFlag;

        public string szGageModelName_vh;

        public int[] m_iReserved;
        public float[] m_fReserved;
    }
}
