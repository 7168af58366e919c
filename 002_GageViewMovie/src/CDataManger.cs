/*
 * Keeps one database connection shared by every instance and a per-instance cache of parameter
 * objects keyed by EParamType. CreateDataManager builds the singleton once. When given a path, it
 * tries to open a Jet OLE DB file through CreateDb and ConnectDatabase; it then records the
 * thread's culture and asks dbUtil for the database version. The static command, adapter and
 * transaction helpers all use whatever m_cnDT currently holds. ConnectDatabase or the constructor
 * must therefore have set it first. Parameter objects are created lazily by GetDataObject, and the
 * value getter and setter only see types already created that way.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Globalization;
using System.Data;
using System.Data.Common;
using System.Threading;
using System.Windows.Forms;

namespace GageViewMovie
{
    public class CDataManger
    {
        #region Classes
        /// <summary>
        /// Static and shared: ConnectDatabase replaces it, CloseDatabase sets it to null, and every
        /// static helper reads it.
        /// </summary>
        public static DbConnection m_cnDT = null;
        /// <summary>
        /// One CData per parameter type, filled on first request by GetDataObject.
        /// </summary>
        private Dictionary<EParamType, CData> s_htData = new Dictionary<EParamType, CData>();
        #endregion
        #region Public variables

        public static bool m_bUseProbemdf = false;
        public static EDatabaseType m_eDatabaseType = EDatabaseType.DBT_SQL;
        /// <summary>
        /// Static, so each new instance and each Database assignment overwrites it for all
        /// instances.
        /// </summary>
        private static string m_strDatabase = "";
        /// <summary>
        /// Assigned only by CreateDataManager, and only while it is still null.
        /// </summary>
        public static CDataManger s_DataManager = null;
        public EDataMode m_eDataMode;
        public DBUtil dbUtil;
        public static CWaveForm s_cWaveForm = null;
        public CVelocity<float, float> m_oVelocityData;
        public CUnits<int, string> m_oUnitData;
        public CUtil m_oUtil;
        public List<EOperationalMode> m_arModeList;
        public NumberFormatInfo m_nfiCurrentFormat;
        public CultureInfo m_ciCulture;
        #endregion

        // creator
        public CDataManger() : this("", false) 
        {
        }
        /// <summary>
        /// When the path is non-empty it tries to connect first; ConnectDatabase switches the type
        /// to DBT_OLE, so the SqlConnection fallback below is created only when no OLE connection
        /// was made and the type is still DBT_SQL.
        /// </summary>
        public CDataManger(string strDatabase, bool bServer)
        {
            m_strDatabase = strDatabase;
			
            // bServer is forwarded, but the two-argument CreateDb passes a fixed device string
            // instead of using it.
            if (strDatabase != "")
                CreateDb(strDatabase, bServer);
            
			if(m_eDatabaseType == EDatabaseType.DBT_SQL && m_cnDT == null)
				m_cnDT = new System.Data.SqlClient.SqlConnection(); 

            dbUtil = new DBUtil();           
            m_arModeList = new List<EOperationalMode>();
        }

        /// <summary>
        /// Keeps eMode in the list exactly while oData's value equals nCondition, with no
        /// duplicates; e.g. value 3 and condition 3 add the mode once, and a later value 2 removes
        /// it.
        /// </summary>
        public void UpdateModeArray(CData oData, int nCondition, EOperationalMode eMode)
        {
            int nMessageDataNumirec;

            nMessageDataNumirec = Convert.ToInt32(oData.GetNumirecValue());
            int nFind = m_arModeList.IndexOf(eMode);

            if (nMessageDataNumirec == nCondition)
            {
                if (nFind == -1)
                    m_arModeList.Add(eMode);
            }
            else
            {
                if (nFind != -1)
                    m_arModeList.RemoveAt(nFind);
            }
        }

        public string GetAppPath()
        {
            // Directory of the executing assembly's first module, always ending in a backslash.
            return Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().GetModules()[0].FullyQualifiedName) + @"\";
        }
        /// <summary>
        /// The database arguments matter only on the first call; later calls just refresh culture
        /// and rerun the version query.
        /// </summary>
        public static void CreateDataManager(string strDatabase,bool bServer)
        {
            if(s_DataManager == null)
                s_DataManager = new CDataManger(strDatabase,bServer);

            s_DataManager.m_ciCulture = new CultureInfo(Thread.CurrentThread.CurrentCulture.TextInfo.LCID);
            s_DataManager.m_nfiCurrentFormat = s_DataManager.m_ciCulture.NumberFormat;
            s_DataManager.dbUtil.GetDatabaseVersion();
        }

        #region Database Helper
        /// <summary>
        /// Binds the command to the shared connection, so m_cnDT must be non-null here.
        /// </summary>
        internal static DbCommand CreateCommand(string strSql)
        {
            DbCommand cmdCommand = m_cnDT.CreateCommand();
            cmdCommand.CommandText = strSql;
            return cmdCommand;
        }

		internal static DbCommand CreateCommand(string strSql, System.Data.Common.DbTransaction transaction)
        {
            DbCommand cmdCommand = CreateCommand(strSql);
            cmdCommand.Transaction = transaction;
            return cmdCommand;
        }

        internal static DbCommandBuilder CreateCommandBuilder(DbDataAdapter da)
        {
			return null;
        }

        internal static DbDataAdapter CreateAdapter(string strSql)
        {
            return new System.Data.OleDb.OleDbDataAdapter(strSql, (System.Data.OleDb.OleDbConnection)m_cnDT);
        }
        #endregion

		/// <summary>
		/// Opens the shared connection on demand, since BeginTransaction needs an open connection.
		/// </summary>
		public static DbTransaction BeginTransaction()
		{
			if(m_cnDT.State == ConnectionState.Closed) m_cnDT.Open();
			return m_cnDT.BeginTransaction();
		}
		
		/// <summary>
		/// Returns null on any failure after writing the message to the console, so callers must
		/// check for null.
		/// </summary>
		public DataTable FillTable(string strSql, string strTable)
		{
			DataTable dt = null;
			try
			{
				DataSet ds = new DataSet(strTable);
				CreateAdapter(strSql).Fill(ds, strTable);
				dt = ds.Tables[0];
			}
			catch(Exception ex)
			{
				Console.WriteLine("Error: " + ex.Message);
			}
			return dt;
		}
		
        public string Database
        {
            get { return m_strDatabase; }
            set
            {
                m_strDatabase = value;
                ConnectDatabase(m_strDatabase);
            }
        }

        /// <summary>
        /// Sets the OLE mode, builds a Jet 4.0 connection string for the file and opens it at once;
        /// an exception from Open reaches the caller.
        /// </summary>
        public void ConnectDatabase(string strDatabase)
        {
            string strExt = Path.GetExtension(strDatabase).ToLower();

            m_eDatabaseType = EDatabaseType.DBT_OLE;

            System.Data.OleDb.OleDbConnectionStringBuilder csb = new System.Data.OleDb.OleDbConnectionStringBuilder(); 
            csb["Provider"] = "Microsoft.Jet.OLEDB.4.0";
            csb["Data Source"] = strDatabase;

            // A connection already open is closed before it is replaced.
            if (m_cnDT != null)
                m_cnDT.Close();
            m_cnDT = new System.Data.OleDb.OleDbConnection(csb.ConnectionString);
            m_cnDT.Open();
        }

        /// <summary>
        /// A missing connection is reported as Closed instead of throwing.
        /// </summary>
        public ConnectionState DatabaseConnectionState
        {
            get
            {
                if (m_cnDT == null)
                    return ConnectionState.Closed;
                else
                    return m_cnDT.State;
            }
        }
        
        /// <summary>
        /// Succeeds only if the file exists and the connection ends up Open; the log path keeps the
        /// folder and base name with a .log extension, e.g. C:\d\run.mdb gives C:\d\run.log.
        /// </summary>
        public bool CreateDb(string strDeviceType, string strDatabase)
        {
            bool bret = false;
            String strLogFile = Path.Combine(Path.GetDirectoryName(strDatabase), Path.GetFileNameWithoutExtension(strDatabase) + ".log");
            if (File.Exists(strDatabase))
            {
                try
                {
                    bret = true;
                    ConnectDatabase(strDatabase);
                }
                catch { }
            }

            // bret stays true even if ConnectDatabase threw, so the actual connection state
            // decides the result, and the log is removed whenever the file existed.
            if (bret)
            {
                bret = (DatabaseConnectionState == ConnectionState.Open);
                DeleteDebugInfo(strLogFile);
            }
            return bret;
        }

        public bool CreateDb(string strDatabase, bool bServer)
        {
            return CreateDb("device_epochxt", strDatabase);
        }

        #region Database State

        /// <summary>
        /// After this, OpenDatabase does nothing until ConnectDatabase creates a new connection.
        /// </summary>
        public void CloseDatabase()
        {
            int i = 0;
            if (m_cnDT != null)
            {
                while (m_cnDT.State != ConnectionState.Open && i < 5)
                {
                    i++;
                }
                m_cnDT.Close();
                m_cnDT = null;
            }
        }

        public void OpenDatabase()
        {
            if (m_cnDT != null)
                m_cnDT.Open();
        }

        private StreamWriter OpenDebugInfo(string str)
        {
            return FileUtility.OpenCommonApplicationDataFile(str);
        }

        private void DeleteDebugInfo(string strFile)
        {
            FileUtility.DeleteApplicationDataFile(strFile);
        }
        #endregion

        #region Data Object Manipulations

        /// <summary>
        /// New objects are named after the enum member with "param_" removed, so a member param_X
        /// gets the name X.
        /// </summary>
        public CData GetDataObject(EParamType eType)
        {
            CData oData = s_htData.ContainsKey(eType) ? s_htData[eType] : null;
            if (oData == null)
            {// Does not already exist
                oData = new CData(eType);
                oData.Name = eType.ToString().Replace("param_", "");
                s_htData.Add(eType, oData);
            }
            return oData;
        }

        /// <summary>
        /// Unknown types yield a boxed float 0 without creating an entry.
        /// </summary>
        public object GetDataObjectValue(EParamType eType)
        {
            if (!s_htData.ContainsKey(eType))
                return (float)0.0;
            return s_htData[eType].GetNumirecValue();
        }

        /// <summary>
        /// Returns false for any type never created through GetDataObject.
        /// </summary>
        public bool SetDataObjectValue(EParamType eType, object objValue)
        {
            if (!s_htData.ContainsKey(eType))
                return false;
            return s_htData[eType].SetValue(objValue);
        }
        #endregion
        public EDataMode DataMode { get { return m_eDataMode; } set { m_eDataMode = value; } }
    }
}
