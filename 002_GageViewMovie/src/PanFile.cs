using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace GageViewMovie
{
    /// <summary>
    /// The folders the program uses. The images and the settings template ship beside the program;
    /// the template is put in the system data folder, where UserSetting copies it from on a user's
    /// first run, and each user's settings and folder list live in the user system data folder.
    /// </summary>
    public static class PanFile
    {
        public static String GetAppDir()
        {
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }

        /// <summary>
        /// Relative, as the readings load their icons through relative URIs: the images are read
        /// from the ImageFiles folder of the folder the program runs in, its own when started.
        /// </summary>
        public static String GetImageDir()
        {
            return "ImageFiles";
        }

        /// <summary>
        /// The folder of the program's data for all users, as FileUtility names it, but after this
        /// program rather than whichever one started the process.
        /// </summary>
        public static String GetSystemDataDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + GetAppName();
        }

        public static String GetUserSystemDataDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + GetAppName();
        }

        private static String GetAppName()
        {
            return Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().Location);
        }

        public static String GetTempDir()
        {
            return GetUserSystemDataDir() + "\\Temp";
        }

        /// <summary>
        /// Shows the folder in the file manager, making it first if it is not there yet.
        /// </summary>
        public static void OpenDir(String strTitle, String strDir)
        {
            try
            {
                Directory.CreateDirectory(strDir);
                Process.Start(strDir);
            }
            catch (Exception e)
            {
                Global.DisplayError(strTitle + ": " + e.Message);
            }
        }

        /// <summary>
        /// Returns the movie file the user picks, or "" when the picker is cancelled.
        /// </summary>
        public static String OpenMovieDir(String strTitle, String strDir)
        {
            String strFilename = "";
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = strTitle;
            dlg.InitialDirectory = strDir;
            dlg.RestoreDirectory = true;
            dlg.Filter = "Movie Files (*.avi)|*.avi|All Files (*.*)|*.*";
            if (dlg.ShowDialog() == DialogResult.OK)
                strFilename = dlg.FileName;
            dlg.Dispose();
            return strFilename;
        }

        /// <summary>
        /// Makes the folders the program writes to and puts the settings template that ships with
        /// the program in the system data folder, unless the same one is there already.
        /// </summary>
        public static void SetupApplication()
        {
            Directory.CreateDirectory(GetUserSystemDataDir());
            Directory.CreateDirectory(GetTempDir());
            Directory.CreateDirectory(GetSystemDataDir());
            String strTemplate = "\\" + Global.strSystemProgramName + ".UserSetting.xml";
            String strShipped = GetAppDir() + "\\SystemData" + strTemplate;
            String strInPlace = GetSystemDataDir() + strTemplate;
            if (!File.Exists(strInPlace) || File.GetLastWriteTimeUtc(strInPlace) != File.GetLastWriteTimeUtc(strShipped))
                File.Copy(strShipped, strInPlace, true);
        }
    }
}
