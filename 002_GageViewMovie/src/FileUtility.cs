/*
 * Reads and writes files in a per-application folder under the common application data directory,
 * and stores the folder of the database last opened.
 */
using System;
using System.IO;
using System.Reflection;

namespace GageViewMovie
{
	public class FileUtility
	{
		#region Private Members

		private static string m_strCurrentDatabaseFolder = "";

		#endregion Private Members

		#region Public Methods

		public static StreamWriter OpenCommonApplicationDataFile(string strFileName)
		{
			return OpenCommonApplicationDataFile(strFileName, false);
		}

		/// <summary>
		/// Path.GetFileName drops any directory part, so deletion stays inside the common folder; a
		/// blank name does nothing.
		/// </summary>
		public static void DeleteApplicationDataFile(string strFileName)
		{
			if (strFileName.Trim() != "")
			{
				strFileName = Path.GetFileName(strFileName);

				string strFullName = GetCommonApplicationDataFolder() + "\\" + strFileName;
				if (File.Exists(strFullName))
				{
					File.Delete(strFullName);
				}
			}
		}


		public static StreamWriter OpenCommonApplicationDataFile(string strFileName, bool bAppend)
		{
			StreamWriter oWriter = null;

			// A blank name returns null; otherwise an existing file is overwritten unless bAppend
			// is true.
			if (strFileName.Trim() != "")
			{
				strFileName = Path.GetFileName(strFileName);

				oWriter = new StreamWriter(GetCommonApplicationDataFolder() + "\\" + strFileName, bAppend);
			}

			return oWriter;
		}

		public static string GetCommonApplicationDataFolder()
		{
			// The subfolder is the entry assembly's file name without its extension, e.g. App.exe
			// gives ...\App; the folder is not created here.
			return (Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().Location));
		}

		#endregion Public Methods


		#region CurrentDatabaseFolder

		public static string CurrentDatabaseFolder
		{
			set { m_strCurrentDatabaseFolder = value; }
			get { return m_strCurrentDatabaseFolder; }
		}

		#endregion CurrentDatabaseFolder
	}
}
