using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace GageViewMovie
{
    /// <summary>
    /// The list of recording folders and the one selected, kept between runs in the file that
    /// Global.GetAppXMLFilename() names. Every instance shares the list and the selection.
    /// </summary>
    public class MovieDir
    {
        private static List<string> s_DirList = new List<string>();
        private static string s_strSelectDir = "";

        /// <summary>
        /// Being given no folder ("") leaves the selected folder as it was.
        /// </summary>
        public string SelectDir
        {
            get { return s_strSelectDir; }
            set
            {
                if (value != "")
                    s_strSelectDir = value;
            }
        }

        /// <summary>
        /// Reads the list and the selection from the file. The list is never empty: with no file,
        /// or none listed, it holds the default folder in My Documents, which is made if missing.
        /// </summary>
        public List<string> SurveyDirRead()
        {
            s_DirList = new List<string>();
            s_strSelectDir = "";
            string strFilename = Global.GetAppXMLFilename();
            if (File.Exists(strFilename))
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(strFilename);
                s_strSelectDir = xmlDoc.DocumentElement.GetAttribute("Selected");
                foreach (XmlNode node in xmlDoc.DocumentElement.SelectNodes("Dir"))
                    s_DirList.Add(node.InnerText);
            }
            if (s_DirList.Count == 0)
            {
                string strDefaultDir = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) +
                    "\\" + Global.strSystemProgramName;
                Directory.CreateDirectory(strDefaultDir);
                s_DirList.Add(strDefaultDir);
            }
            return new List<string>(s_DirList);
        }

        /// <summary>
        /// Puts a folder first in the list, unless it is listed already.
        /// </summary>
        public static void SurveyDirAddDir(string strDir)
        {
            if (!s_DirList.Contains(strDir))
                s_DirList.Insert(0, strDir);
        }

        public static void SurveyDirSave()
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement root = xmlDoc.CreateElement("MovieDir");
            root.SetAttribute("Selected", s_strSelectDir);
            xmlDoc.AppendChild(root);
            foreach (string strDir in s_DirList)
                root.AppendChild(xmlDoc.CreateElement("Dir")).InnerText = strDir;
            Directory.CreateDirectory(PanFile.GetUserSystemDataDir());
            xmlDoc.Save(Global.GetAppXMLFilename());
        }

        /// <summary>
        /// Returns the folder the user picks, or "" when the picker is cancelled.
        /// </summary>
        public string SurveyGetDirLocation()
        {
            return PanHelper.GetLocation(s_strSelectDir, "Select a Folder for the Video Files");
        }

        /// <summary>
        /// The selected folder as saved, or "" when none is.
        /// </summary>
        public static string SurveyReadSelectedDir()
        {
            new MovieDir().SurveyDirRead();
            return s_strSelectDir;
        }
    }
}
