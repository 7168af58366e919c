/*
 * Builds SQL text for probe, probe-parameter and version lookups and runs it through the shared
 * CDataManger. Each query method composes a SELECT string and fills a DataTable. The parameter and
 * registration loaders also set a primary key so rows can be found by key. The Get row helpers
 * reload the whole table on every call and return null when nothing matches or loading fails.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;

namespace GageViewMovie
{
	public class DBUtil
	{
		#region Private Members

		/// <summary>
		/// Static, so the version last read by any instance is shared; it is set only when the
		/// DatabaseInfo query returns a table.
		/// </summary>
		private static string m_strPCDatabaseVersion = "";

		private System.Version m_cSurveyVersion = new System.Version();
		public  System.Version m_cPCVersion = new System.Version();

		private ArrayList m_arOleReservedWords = new ArrayList();

		public DataSet m_dsParameter;
		public float m_fRdgMultipyFactor = 1.0f;
		public int WAVEFORM_DATA_OFFSET = 500;
		#endregion Private Members

		#region Initialization

		public DBUtil()
		{
			m_arOleReservedWords = new ArrayList();
			m_arOleReservedWords.Add("size");
			m_arOleReservedWords.Add("image");
			m_arOleReservedWords.Add("memo");
			m_arOleReservedWords.Add("value");
		}

		#endregion Initialization

		#region Database Misc

		public string GetReadingKeyTableCommandString(string strTable, int iReadingKey)
		{
			// For example ("Reading", 12) gives "SELECT * FROM Reading WHERE ReadingKey = 12"; the
			// table name is inserted unquoted.
			return string.Format("SELECT * FROM {0} WHERE ReadingKey = {1}", strTable, iReadingKey);
		}


		public string GetDatabaseVersion()
		{
			string strVersion = "";

			string strSql = "SELECT DatabaseInfo.Version FROM DatabaseInfo";

			// Returns "" when the table is null or has no rows; an empty table sets the cache to
			// "", while a null table leaves the cache unchanged.
			DataTable oTable = FillTable(strSql, "DatabaseInfo");
			if (oTable != null)
			{
				if (oTable.Rows.Count > 0)
				{
					strVersion = oTable.Rows[0]["Version"].ToString();
				}
				m_strPCDatabaseVersion = strVersion;
			}

			return strVersion;
		}

		#endregion Database Misc

		#region Helper Functions

		private DbTransaction BeginTransaction()
		{
			// Each helper below forwards to CDataManger, so every query in this class goes through
			// it.
			return CDataManger.BeginTransaction();
		}

		private DbCommand CreateCommand(string strSql)
		{
			return CDataManger.CreateCommand(strSql);
		}

		private DbCommand CreateCommand(string strSql, DbTransaction transaction)
		{
			return CDataManger.CreateCommand(strSql, transaction);
		}

		private DbDataAdapter CreateAdapter(string strSql)
		{
			return CDataManger.CreateAdapter(strSql);
		}

		private DbCommandBuilder CreateCommandBuilder(DbDataAdapter da)
		{
			return CDataManger.CreateCommandBuilder(da);
		}

		public DataTable FillTable(string strSql, string strTable)
		{
			return CDataManger.s_DataManager.FillTable(strSql, strTable);
		}


		#endregion Helper Functions

		#region Probe

		public DataTable GetProbeInfoTable(int iProbeKey)
		{
			DataSet dsProbeInfo = new DataSet("ProbeType");
			DataTable oProbeInfo = new DataTable("ProbeInfo");
			DataSet dsUnused = new DataSet("ProbeInfo");
			
            string strQuery = string.Format("SELECT Probe.ProbeKey, Probe.Name, ProbeType.Description, Probe.ProbeTypeKey FROM " +
            " Probe, ProbeType " +
            " WHERE Probe.ProbeTypeKey = ProbeType.ProbeTypeKey AND (Probe.ProbeKey ={0})", iProbeKey);

            // The flag is cleared before the query runs, so later LoadProbe calls take only the
            // single fill that runs when the flag is clear.
            CDataManger.m_bUseProbemdf = false;
            CreateAdapter(strQuery).Fill(dsProbeInfo);
            return dsProbeInfo.Tables[0];
		}

		/// <summary>
		/// Loads Probe
		/// Searched by Probe Type, if iProbeType = -1, then return all
		/// </summary>
		/// <param name="iProbeTypeKey"></param>
		/// <returns></returns>
		public DataTable LoadProbe(int iProbeTypeKey)
		{
			DataSet dsProbes = new DataSet("Probe");

			DataTable oProbes = new DataTable("Probe");

			string strQuery = "SELECT * FROM Probe ";

			// Any negative key, not just -1, leaves out the filter; e.g. 3 gives "SELECT * FROM
			// Probe WHERE ProbeTypeKey =3 ORDER BY Name ".
			if (iProbeTypeKey > -1)
			{
				strQuery = strQuery + "WHERE ProbeTypeKey =" + iProbeTypeKey.ToString();
			}

			strQuery += " ORDER BY Name ";

			try
			{
				// With the flag set, the table is filled once. If that fill throws, the flag is
				// cleared and the block below runs the same query again. With the flag clear, only
				// the lower fill runs.
				if (CDataManger.m_bUseProbemdf)
				{
					oProbes = FillTable(strQuery, "Probe");
				}
			}
			catch
			{
				CDataManger.m_bUseProbemdf = false;
			}

			if (false == CDataManger.m_bUseProbemdf)
			{
				oProbes = FillTable(strQuery, "Probe");
			}
			return oProbes;
		}


		/// <summary>
		/// Single element data
		/// </summary>
		/// <returns></returns>
		public DataTable LoadProbeSingleParameters()
		{
			DataColumn[] keys = new DataColumn[1];

			string strSQL = "SELECT ProbeSingleParameters.* FROM  ProbeSingleParameters ";

			DataTable table = FillTable(strSQL, "ProbeSingleParameters");

			// Keying on ProbeKey lets GetProbeSingleParameters use Rows.Find; if ProbeKey has
			// duplicate values, setting the key throws.
			keys[0] = table.Columns["ProbeKey"];
			table.PrimaryKey = keys;
			return table;
		}


		public DataRow GetProbeSingleParameters(int iProbeKey)
		{
			DataRow row = null;
			try
			{
				// Reloads the table on each call; a missing key makes Find return null, and any
				// failure is swallowed and also returns null.
				row = LoadProbeSingleParameters().Rows.Find(iProbeKey);
			}
			catch
			{ }
			return row;
		}


		/// <summary>
		/// Dual elements data
		/// </summary>
		/// <returns></returns>
		public DataTable LoadProbeDualParameters()
		{
			string strSQL = "SELECT ProbeDualParameters.* FROM  ProbeDualParameters ";

			DataColumn[] keys = new DataColumn[1];
			DataTable table = FillTable(strSQL, "ProbeDualParameters");

			keys[0] = table.Columns["ProbeKey"];
			table.PrimaryKey = keys;
			return table;
		}


		public DataRow GetProbeDualParameters(int iProbeKey)
		{
			DataRow row = null;
			try
			{
				row = LoadProbeDualParameters().Rows.Find(iProbeKey);
			}
			catch
			{ }
			return row;
		}


		/// <summary>
		/// Loads Probe DGS Registration Table
		/// When iProbeKey is -1, return all records, otherwise, return only matched records
		/// </summary>
		/// <param name="iProbeKey"></param>
		/// <returns></returns>
		public DataTable LoadProbeRegistration(int iProbeKey)
		{
			DataTable dataCustomCurve = new DataTable("ProbeRegistration");
			DataColumn[] pkeys = new DataColumn[2];
			DataSet dsProbeRegistration = new DataSet("ProbeRegistration");

			string strSQL = "SELECT ProbeRegistration.* FROM  ProbeRegistration ";
			if (iProbeKey > -1)
			{
				strSQL = strSQL + "WHERE ProbeKey = " + iProbeKey.ToString();
			}

            dataCustomCurve = FillTable(strSQL, "ProbeRegistration");

			pkeys[0] = dataCustomCurve.Columns["ProbeKey"];
			// Composite key of ProbeKey and FBHInchValue, so Find needs both values and each pair
			// must be unique.
			pkeys[1] = dataCustomCurve.Columns["FBHInchValue"];
			dataCustomCurve.PrimaryKey = pkeys;

			return dataCustomCurve;
		}


		public int GetProbeKey(string strName)
		{
			int iProbeKey = -1;

			// Single quotes are doubled, so A'B becomes 'A''B'; a null name is searched as an
			// empty name.
			string strSQL = "SELECT * FROM Probe WHERE Name = '" + (strName ?? "").Replace("'", "''") + "'";

			DataTable oTable = FillTable(strSQL, "Probe");

			// With duplicate names the first returned row wins; no match leaves -1.
			if (oTable.Rows.Count > 0)
			{
				iProbeKey = Convert.ToInt32(oTable.Rows[0]["ProbeKey"].ToString());
			}
			return iProbeKey;
		}

		#endregion Probe
	}
}
