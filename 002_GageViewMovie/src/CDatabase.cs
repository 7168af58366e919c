/*
 * Opens a database file through OLE DB and keeps it in static fields shared by all instances.
 * Database(path) returns the new cOleDb as IDatabase, or shows any exception in a message box and
 * returns null; the type query always reports OLE and the Express check always reports false.
 */
using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Windows.Forms;
using System.IO;

namespace GageViewMovie
{
    public class CDatabase
    {
        public static String strDatabaseName;
        public static cOleDb oleDb;

        public IDatabase Database(string strDatabase)
        {
            try
            {
                string xtn = Path.GetExtension(strDatabase).ToLower().Replace(".", "");
                
                // The folder is set before the connection is built, so if the cOleDb constructor
                // throws, the folder has already changed while oleDb and strDatabaseName keep
                // their previous values.
                FileUtility.CurrentDatabaseFolder = Path.GetDirectoryName(strDatabase);
                oleDb = new cOleDb(strDatabase);
                strDatabaseName = strDatabase;
                return oleDb;
            }
            catch (Exception e)
            {
                string str = e.Message;
                MessageBox.Show("Exception Message = " + e.Message + "\n Exception Source = " + e.Source + "\n Exception StackTrace = " + e.StackTrace);
            }
            return null;
        }

        /// <summary>
        /// Returns the database type, which is always OLE
        /// </summary>
        /// <param name="strDatabaseName"></param>
        /// <returns></returns>
        public EDatabaseType QueryDatabaseType(string strDatabaseName)
        {
            return EDatabaseType.DBT_OLE;
        }

	    public bool IsSQLServerExpressInstalled()
	    {
		    return false;
	    }
    }
}
