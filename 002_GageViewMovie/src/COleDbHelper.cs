/*
 * Static helpers run Jet OLE DB statements against the file path last assigned to ConnectionString
 * or DatabaseName. Each Execute call goes through buildCommand, which creates a new OleDbCommand
 * on a new connection. The call opens that connection, runs the statement and closes it, so calls
 * share no open state. Single-parameter overloads wrap the parameter in a one-element array, and
 * the no-parameter overloads pass null so that nothing is attached. On failure the reader, scalar
 * and dataset calls return null and ExecuteNonQuery returns false; the identity, adapter,
 * add-table and update calls close the connection and let the exception through. ConnectionString
 * must be set before any call.
 */
using System;
using System.Data.OleDb;
using System.Data;

namespace GageViewMovie
{
    /// <summary>
    /// OleDbHelper 可以根据输入的参数，执行CURD操作，并返回执行结果。
    /// 
    /// 此类的构造方法为 private 型，故开发人员无权使用，只能调用类中提供的函数来实现相应的CURD操作。
    /// </summary>
    public class COleDbHelper
    {
        #region 变量与属性
        /// <summary>
        /// Static and shared by all callers; empty until ConnectionString or DatabaseName is
        /// assigned.
        /// </summary>
        private static string connectionString = "";
        /// <summary>
        /// Raw file path as last assigned, returned by DatabaseName.
        /// </summary>
        private static string strDatabase = "";

        private COleDbHelper()
        {
        }

        /// <summary>
        /// Takes a file path, not a full connection string: assigning C:\a.mdb yields
        /// "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=C:\a.mdb".
        /// </summary>
        public static string ConnectionString
        {
            set
            {
                strDatabase = value;
                connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + value;
            }
            get
            {
                return connectionString;
            }
        }
        /// <summary>
        /// Setting it goes through ConnectionString, so the path and connection string stay in
        /// step.
        /// </summary>
        public static string DatabaseName
        {
            set
            {
                ConnectionString = value;
            }
            get
            {
                return strDatabase;
            }
        }
        #endregion

        #region ExecuteReader

        /// <summary>
        /// 检索数据库
        /// </summary>
        public static OleDbDataReader ExecuteReader(string strSqlString)
        {
            return ExecuteReader(strSqlString, (OleDbParameter[])null);
        }


        /// <summary>
        /// 检索数据库
        /// </summary>
        public static OleDbDataReader ExecuteReader(string strSqlString, OleDbParameter parameter)
        {
            OleDbParameter[] parameters = { parameter };
            return ExecuteReader(strSqlString, parameters);
        }


        /// <summary>
        /// 检索数据库
        /// </summary>
        public static OleDbDataReader ExecuteReader(string strSqlString, OleDbParameter[] parameters)
        {
            // On success the connection stays open for the reader; CommandBehavior.CloseConnection
            // closes it when the reader is closed, so the caller must close or dispose the reader.
            // On failure it closes the connection and returns null.
            OleDbCommand command = buildCommand(strSqlString, parameters);

            try
            {
                command.Connection.Open();

                return command.ExecuteReader(CommandBehavior.CloseConnection);
            }
            catch
            {
                command.Connection.Close();

                return null;
            }
        }
        #endregion

        #region ExecutedScalar Query

        public static object ExecuteScalar(string strSqlString)
        {
            return ExecuteScalar(strSqlString, (OleDbParameter[])null);
        }


        public static object ExecuteScalar(string strSqlString, OleDbParameter parameter)
        {
            OleDbParameter[] parameters = { parameter };
            return ExecuteScalar(strSqlString, parameters);
        }


        public static object ExecuteScalar(string strSqlString, OleDbParameter[] parameters)
        {
            // Returns null both on error and when the query yields no rows, so a null result alone
            // does not show which happened.
            OleDbCommand command = buildCommand(strSqlString, parameters);
            try
            {
                command.Connection.Open();

                object result = command.ExecuteScalar();

                // Clearing detaches the caller's parameter objects so they can be added to another
                // command, because an OleDbParameter may belong to only one collection.
                command.Parameters.Clear();
                command.Connection.Close();

                return result;
            }
            catch (Exception e)
            {
                command.Connection.Close();

                string strMsg;

                strMsg = "Error: " + e.Message + " Line: " + e.Source;
                return null;
            }
        }
        #endregion

        #region ExecuteQuery

        public static bool ExecuteNonQuery(string strSqlString)
        {
            return ExecuteNonQuery(strSqlString, (OleDbParameter[])null);
        }


        public static bool ExecuteNonQuery(string strSqlString, OleDbParameter parameter)
        {
            OleDbParameter[] parameters = { parameter };
            return ExecuteNonQuery(strSqlString, parameters);
        }


        public static bool ExecuteNonQuery(string strSqlString, OleDbParameter[] parameters)
        {
            // True means only that no exception occurred; the affected row count is not checked.
            bool bRet = true;

            OleDbCommand dbCommand = buildCommand(strSqlString, parameters);

            try
            {
                dbCommand.Connection.Open();
                dbCommand.ExecuteNonQuery();

                dbCommand.Parameters.Clear();
                dbCommand.Connection.Close();
            }
            catch (Exception e)
            {
                dbCommand.Connection.Close();

                string strMsg;

                strMsg = "Error: " + e.Message + " Line: " + e.Source;
                bRet = false;
            }

            return bRet;
        }
        #endregion

        #region ExecuteQueryIdentity

        public static object ExecuteNonQueryIdentity(string strSqlString)
        {
            return ExecuteNonQueryIdentity(strSqlString, (OleDbParameter[])null);
        }


        public static object ExecuteNonQueryIdentity(string strSqlString, OleDbParameter parameter)
        {
            OleDbParameter[] parameters = { parameter };
            return ExecuteNonQueryIdentity(strSqlString, parameters);
        }


        public static object ExecuteNonQueryIdentity(string strSqlString, OleDbParameter[] parameters)
        {
            string strMsg;
            OleDbCommand command = buildCommand(strSqlString, parameters);

            try
            {
                command.Connection.Open();
                command.ExecuteNonQuery();

                // Parameters are cleared before the command is reused for SELECT @@IDENTITY, which
                // takes none.
                command.Parameters.Clear();

                object result = getIdentity(command);

                command.Connection.Close();

                return result;
            }
            catch (Exception e)
            {
                command.Connection.Close();
                strMsg = "Error: " + e.Message + " Line: " + e.Source;

                throw e;
            }
        }
        #endregion

        #region 
        /// <summary>
        /// Always returns a table: a failed query yields an empty new DataTable rather than null.
        /// </summary>
        public static DataTable ExecuteDataTable(string strSqlString, string strTableName)
        {
            DataTable dt = new DataTable();
            DataSet ds = ExecuteDataSet(strSqlString, strTableName, (OleDbParameter[])null);
            if (ds != null)
            {
                // The DataSet is new, so its first table is the one filled under strTableName.
                dt = ds.Tables[0];
            }
            return dt;
        }
        public static DataTable ExecuteDataTable(string strSqlString, string strTableName, OleDbParameter parameter)
        {
            DataTable dt = new DataTable();
            OleDbParameter[] parameters = { parameter };
            DataSet ds = ExecuteDataSet(strSqlString, strTableName, parameters);
            if (ds != null)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }
       public static DataTable ExecuteDataTable(string strSqlString, string strTableName, OleDbParameter[] parameters)
        {
            DataTable dt = new DataTable();
            DataSet ds = ExecuteDataSet(strSqlString, strTableName, parameters);
            if (ds != null)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }
        #endregion

        #region ExecuteDataSet Query

        public static DataSet ExecuteDataSet(string strSqlString, string strTableName)
        {
            return ExecuteDataSet(strSqlString, strTableName, (OleDbParameter[])null);
        }


        public static DataSet ExecuteDataSet(string strSqlString, string strTableName, OleDbParameter parameter)
        {
            OleDbParameter[] parameters = { parameter };
            return ExecuteDataSet(strSqlString, strTableName, parameters);
        }


        /// <summary>
        /// Because the connection is opened explicitly, Fill leaves it open, so it is closed here
        /// after filling.
        /// </summary>
        public static DataSet ExecuteDataSet(string strSqlString, string strTableName, OleDbParameter[] parameters)
        {
            OleDbCommand command = buildCommand(strSqlString, parameters);
            try
            {
                using (OleDbDataAdapter adapter = new OleDbDataAdapter())
                {
                    command.Connection.Open();
                    adapter.SelectCommand = command;
                    DataSet dataSet = new DataSet(strTableName);
                    adapter.Fill(dataSet, strTableName);

                    command.Parameters.Clear();
                    command.Connection.Close();

                    return dataSet;
                }
            }
            catch (Exception e)
            {
                command.Connection.Close();

                string strMsg;

                strMsg = "Error: " + e.Message + " Line: " + e.Source;
                return null;
            }
        }
        /// <summary>
        /// The select is run only so OleDbCommandBuilder can derive insert, update and delete
        /// commands from its schema; update and delete need a key column in the result. It returns
        /// true whenever Update did not throw.
        /// </summary>
        public static bool UpdateDataSet(DataSet ds, string strSqlString, string strTableName)
        {
            OleDbCommand command = buildCommand(strSqlString, null);

            using (OleDbDataAdapter adapter = new OleDbDataAdapter())
            {
                command.Connection.Open();
                adapter.SelectCommand = command;
                // Not used again: constructing the builder attaches it to the adapter, which is
                // all Update needs.
                OleDbCommandBuilder cb = new OleDbCommandBuilder(adapter);
                try
                {
                    adapter.Update(ds, strTableName);
                }
                finally
                {
                    command.Connection.Close();
                }
            }
            return true;
        }


        public static OleDbDataAdapter ExecuteAdapter(DataSet ds, string strSqlString, string strTableName)
        {
            return ExecuteAdapter(ds, strSqlString, strTableName, (OleDbParameter[])null);
        }


        public static OleDbDataAdapter ExecuteAdapter(DataSet ds, string strSqlString, string strTableName, OleDbParameter parameter)
        {
            OleDbParameter[] parameters = { parameter };
            return ExecuteAdapter(ds, strSqlString, strTableName, parameters);
        }


        /// <summary>
        /// Fills ds and returns the adapter with its select command still attached. The connection
        /// is closed afterwards, but a later Fill would reopen it.
        /// </summary>
        public static OleDbDataAdapter ExecuteAdapter(DataSet ds, string strSqlString, string strTableName, OleDbParameter[] parameters)
        {
            OleDbCommand cmd = buildCommand(strSqlString, parameters);
            OleDbDataAdapter adpt = new OleDbDataAdapter();

            cmd.Connection.Open();

            adpt.SelectCommand = cmd;

            try
            {
                adpt.Fill(ds, strTableName);
            }
            finally
            {
                cmd.Connection.Close();
            }

            cmd.Parameters.Clear();

            return adpt;
        }


        public static void ExecuteDataSetAddTable(DataSet ds, string strSqlString, string strTableName)
        {
            ExecuteDataSetAddTable(ds, strSqlString, strTableName, (OleDbParameter[])null);
        }


        public static void ExecuteDataSetAddTable(DataSet ds, string strSqlString, string strTableName, OleDbParameter parameter)
        {
            OleDbParameter[] parameters = { parameter };
            ExecuteDataSetAddTable(ds, strSqlString, strTableName, parameters);
        }


        /// <summary>
        /// Fill adds the table to an existing DataSet, or merges rows into a table already there
        /// under that name.
        /// </summary>
        public static void ExecuteDataSetAddTable(DataSet ds, string strSqlString, string strTableName, OleDbParameter[] parameters)
        {
            OleDbCommand command = buildCommand(strSqlString, parameters);

            using (OleDbDataAdapter adapter = new OleDbDataAdapter(command))
            {
                command.Connection.Open();

                try
                {
                    adapter.Fill(ds, strTableName);
                }
                finally
                {
                    command.Connection.Close();
                }

                command.Parameters.Clear();
            }
        }
        #endregion

        #region ProtectedorInternalFunctions

        /// <summary>
        /// Throws if any parameter is still held by another command, which is why each Execute call
        /// clears its parameters after use.
        /// </summary>
        private static void attachParameters(OleDbParameter[] parameters, OleDbCommand dbCommand)
        {
            foreach (OleDbParameter parameter in parameters)
            {
                dbCommand.Parameters.Add(parameter);
            }
        }


        /// <summary>
        /// A fresh connection per command means each call sees the connection string current at
        /// that moment.
        /// </summary>
        private static OleDbCommand buildCommand(string strSqlString, OleDbParameter[] parameters)
        {
            OleDbCommand command = new OleDbCommand();

            command.CommandText = strSqlString;

            command.Connection = getConnection();

            if (parameters != null)
            {
                attachParameters(parameters, command);
            }

            return command;
        }


        private static OleDbConnection getConnection()
        {
            return new OleDbConnection(connectionString);
        }


        /// <summary>
        /// Reuses the caller's command and its still-open connection so the identity comes from the
        /// same session.
        /// </summary>
        private static object getIdentity(OleDbCommand dbCommand)
        {
            dbCommand.CommandText = "SELECT @@IDENTITY";
            return dbCommand.ExecuteScalar();
        }
        #endregion


        /// <summary>
        /// Returns null when no connection string is set or when opening or reading the schema
        /// fails.
        /// </summary>
        internal static DataTable GetTables()
        {
            string strFactory = "System.Data.OleDb";

            System.Data.Common.DbProviderFactory dbFactory = System.Data.Common.DbProviderFactories.GetFactory(strFactory);

            DataTable dt = null;
            using (System.Data.Common.DbConnection con = dbFactory.CreateConnection())
            {
                con.ConnectionString = connectionString;
                if (connectionString != "")
                {

                    // The fourth restriction is the table type, so only tables of type "Table" are
                    // listed.
                    string[] restrictions = { null, null, null, "Table" };

                    try
                    {
                        con.Open();

                        dt = con.GetSchema("Tables", restrictions);

                        con.Close();
                    }
                    catch (Exception) { }
                }
            }
            return dt;
        }

        /// <summary>
        /// Lists column names in schema-row order; the third restriction slot is the table name.
        /// Failures to open are not caught here, and an unknown table gives an empty array.
        /// </summary>
        internal static string[] GetTableColumns(string strTable)
        {
            string[] str = null;
            string strFactory = "System.Data.OleDb";

            System.Data.Common.DbProviderFactory dbFactory = System.Data.Common.DbProviderFactories.GetFactory(strFactory);
            
            DataTable dt = null;
            using(System.Data.Common.DbConnection con = dbFactory.CreateConnection())
            {
                con.ConnectionString = connectionString;

                string[] restrictions = {null, null, strTable, null};

                con.Open();

                dt = con.GetSchema("Columns", restrictions);

                con.Close();

                str = new string[dt.Rows.Count];

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    str[i] = dt.Rows[i]["COLUMN_NAME"].ToString();
                }
            }

            return str;
        }
    }
}
