using System.Collections;
using System.Data;

namespace GageViewMovie
{
    /// <summary>
    /// Builds the empty tables that the probe and DAC code fill row by row.
    /// </summary>
    public static class DatabaseUtility
    {
        /// <summary>
        /// A table of the given name with one text column for each name, in order.
        /// </summary>
        public static DataTable CreatDataTable(string strTableName, ArrayList arColumnNames)
        {
            DataTable dt = new DataTable(strTableName);
            foreach (object oColumnName in arColumnNames)
                dt.Columns.Add(oColumnName.ToString());
            return dt;
        }

        public static DataTable CreatDataTable(string strTableName, string[] arColumnNames)
        {
            return CreatDataTable(strTableName, new ArrayList(arColumnNames));
        }
    }
}
