/*
 * Implements IDatabase over OLE DB by delegating probe lookups to the shared static
 * CDataManger.s_DataManager, and gathers one probe's rows into a hashtable. Construction points
 * COleDbHelper and the data manager at a database. The static m_strDatabaseName is shared by all
 * instances, so a new data manager is created only when the database name changes.
 */
namespace GageViewMovie
{
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.Odbc;
    using System.Data.OleDb;

    public class cOleDb : IDatabase
    {
        public static String m_strDatabaseName;
        private String strSql = "";
        private ArrayList m_arProbeKeys = new ArrayList();

        public cOleDb()
        {
            InitLookupList();
            m_strDatabaseName = COleDbHelper.DatabaseName;
        }

        /// <summary>
        /// The connection string is also checked as a file path; only when that file exists are the
        /// lookup list and the recorded name updated.
        /// </summary>
        public cOleDb(String strConnection)
        {
            if (m_strDatabaseName != strConnection)
            {
                Close();
            }

            COleDbHelper.ConnectionString = strConnection;
            if (System.IO.File.Exists(strConnection) == true)
            { 
                InitLookupList();
                m_strDatabaseName = COleDbHelper.DatabaseName;
            }
        }

        // Initializes the lookup list based on the database type
        void InitLookupList()
        {
            // Compared against the static name, so repeated construction on the same database
            // skips re-creating the data manager.
            if (m_strDatabaseName != COleDbHelper.DatabaseName)
            {
                m_strDatabaseName = COleDbHelper.DatabaseName;
                CDataManger.m_eDatabaseType = EDatabaseType.DBT_OLE;

                CDataManger dataManager = new CDataManger(m_strDatabaseName, false);
                CDataManger.CreateDataManager(m_strDatabaseName, false);
            }

            // Set on every call, so each construction re-points the shared manager at this
            // database.
            CDataManger.m_eDatabaseType = EDatabaseType.DBT_OLE;
            CDataManger.s_DataManager.Database = m_strDatabaseName;
        }

        public void Close()
        {
        }


        private DataRow GetProbeSingleParameters(int iProbeKey)
        {
            return CDataManger.s_DataManager.dbUtil.GetProbeSingleParameters(iProbeKey);
        }

        public DataRow GetProbeDualParameters(int iProbeKey)
        {
            return CDataManger.s_DataManager.dbUtil.GetProbeDualParameters(iProbeKey);
        }

        public DataTable LoadProbeRegistration(int iProbeKey)
        {
            return CDataManger.s_DataManager.dbUtil.LoadProbeRegistration(iProbeKey);
        }

        public Hashtable GetDGSProbe(String strProbe)
        {
            int iProbeKey = -1;
            Hashtable temp = new Hashtable();

            // Don't need to call translate since it's only numbers and text
            strSql = "SELECT * FROM Probe";
            DataSet dsTemp = new DataSet("Probe");
            COleDbHelper.ExecuteAdapter(dsTemp, strSql, "Probe");

            DataTable dtTemp = dsTemp.Tables[0];
            iProbeKey = CDataManger.s_DataManager.dbUtil.GetProbeKey(strProbe);
            // Keys of zero or less count as not found, and the empty hashtable is returned.
            if (iProbeKey > 0)
            {
                // Load the information from the database
               
                DataTable dt = CDataManger.s_DataManager.dbUtil.GetProbeInfoTable(iProbeKey);
                if (dt.Rows.Count > 0)
                {
                    DataRow dataRow;
                    dataRow = dt.Rows[0];
                    DataRow dataRowSingle = GetProbeSingleParameters(iProbeKey);
                    DataRow dataRowDual = GetProbeDualParameters(iProbeKey);

                    // CDgsProbeInfo chooses its single or dual branch by whether the
                    // ProbeSingleParameters entry is null.
                    temp.Add("ProbeInfo", dataRow);
                    temp.Add("ProbeSingleParameters", dataRowSingle);
                    temp.Add("ProbeDualParameters", dataRowDual);
                    temp.Add("ProbeRegistration", LoadProbeRegistration(iProbeKey));
                }
            }
            return temp;
        }

    }
}
