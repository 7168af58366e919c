using System;
using System.Collections.Generic;
using System.IO;

namespace GageViewMovie
{
    public class PanUpgrade
    {
        /// <summary>
        /// Moves each survey's *.VID and *.avi files into a VideoFileEpoch650 subfolder and creates
        /// an empty VideoFile6LT folder beside it.
        /// </summary>
        public static void UpgradeForEpoch6506Lt()
        {

            try
            {
                MovieDir dirRead = new MovieDir();
                //read surveys
                List<string> strlist = dirRead.SurveyDirRead();
                string strNewDir = "";
                for (int i = 0; i < strlist.Count; i++)
                {
                    strNewDir = strlist[i] + "\\VideoFileEpoch650";
                    // An existing VideoFile6LT folder, made once all files are moved, marks that
                    // survey as already upgraded. The loop then stops, so surveys later in the list
                    // are not visited either, on the assumption that everything after it was
                    // upgraded too.
                    if (!Directory.Exists(strlist[i] + "\\VideoFile6LT"))
                    {
                        Directory.CreateDirectory(strNewDir);
                        string type = "*.VID";
                        string[] files = Directory.GetFiles(strlist[i], type);
                        string newFileName = "";
                        foreach (var file in files)
                        {
                            newFileName = strNewDir + "\\" + Path.GetFileName(file);
                            // File.Move throws if the target name already exists. The catch below
                            // then ends the whole upgrade; the survey has no VideoFile6LT folder
                            // yet, so the next start tries it again.
                            File.Move(file, newFileName);
                        }
                        type = "*.avi";
                        string[] files2 = Directory.GetFiles(strlist[i], type);
                        foreach (var file in files2)
                        {
                            newFileName = strNewDir + "\\" + Path.GetFileName(file);
                            File.Move(file, newFileName);
                        }
                        strNewDir = strlist[i] + "\\VideoFile6LT";
                        Directory.CreateDirectory(strNewDir);
                    }
                    else
                    {
                        break;
                    }

                }
            }
            catch (Exception ex)
            {
                Global.DisplayError(ex);
            }

        }
    }
}
