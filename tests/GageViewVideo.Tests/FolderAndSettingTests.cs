/*
 * The constructor runs before each test. It points XDG_CONFIG_HOME at a new temporary folder and
 * re-runs Global.Init, so every test begins with an empty user data folder. The folder list is
 * checked for adding, de-duplication, selection and reading back after a save. Settings are
 * checked against the template they start from. The upgrade is checked on survey folders in three
 * states: never upgraded, interrupted part way, and already done.
 */
using System;
using System.IO;
using Xunit;

namespace GageViewMovie.Tests
{
    /// <summary>
    /// Each test starts as a new user: the user data folder (XDG_CONFIG_HOME under Mono) is empty.
    /// </summary>
    public class FolderAndSettingTests
    {
        public FolderAndSettingTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", VidFile.TempDir());
            Global.Init();
        }

        [Fact]
        public void FolderListIsKeptWithItsSelection()
        {
            // A new user's folder list already holds exactly one folder.
            Assert.Single(new MovieDir().SurveyDirRead());

            string strAdded = VidFile.TempDir();
            MovieDir.SurveyDirAddDir(strAdded);
            // The second add of the same folder is dropped: after the save, the list holds the
            // first folder plus this one.
            MovieDir.SurveyDirAddDir(strAdded);
            new MovieDir().SelectDir = strAdded;
            // The selection is set through separate instances and seen by a later one. Setting it
            // to an empty string leaves the earlier selection in place.
            new MovieDir().SelectDir = "";
            MovieDir.SurveyDirSave();

            MovieDir reread = new MovieDir();
            Assert.Equal(2, reread.SurveyDirRead().Count);
            // An added folder goes to the front of the list.
            Assert.Equal(strAdded, reread.SurveyDirRead()[0]);
            Assert.Equal(strAdded, reread.SelectDir);
            Assert.Equal(strAdded, MovieDir.SurveyReadSelectedDir());
        }

        [Fact]
        public void SettingsStartFromTheTemplateAndAreKept()
        {
            // SetupApplication runs before the settings are read, so a new user's settings start
            // from the template. A key that has no value reads back as a single space.
            PanFile.SetupApplication();
            UserSetting setting = new UserSetting();
            setting.Init(false);
            Assert.True(setting.bUserSetting);
            Assert.Equal(" ", setting.ReadSetting("AppWinWidth"));

            setting.WriteSetting("AppWinWidth", "800");
            setting.WriteSetting("NotInTheTemplate", "1");
            setting.SaveSetting();

            UserSetting reread = new UserSetting();
            reread.Init(false);
            Assert.Equal("800", reread.ReadSetting("AppWinWidth"));
            // A key missing from the template is not kept through a save and reload.
            Assert.Equal(" ", reread.ReadSetting("NotInTheTemplate"));
        }

        [Fact]
        public void UpgradeMovesRecordingsOnceAndStopsAtAnUpgradedFolder()
        {
            string strOld = VidFile.TempDir();
            string strInterrupted = VidFile.TempDir();
            string strUpgraded = VidFile.TempDir();
            File.WriteAllText(Path.Combine(strOld, "a.VID"), "vid");
            File.WriteAllText(Path.Combine(strOld, "a.avi"), "avi");
            // An earlier run made this survey's Epoch 650 folder, then stopped before moving c.VID.
            Directory.CreateDirectory(Path.Combine(strInterrupted, "VideoFileEpoch650"));
            File.WriteAllText(Path.Combine(strInterrupted, "c.VID"), "vid");
            Directory.CreateDirectory(Path.Combine(strUpgraded, "VideoFileEpoch650"));
            Directory.CreateDirectory(Path.Combine(strUpgraded, "VideoFile6LT"));
            File.WriteAllText(Path.Combine(strUpgraded, "b.VID"), "vid");
            // Additions go to the front, so the list ends up ordered old, interrupted, upgraded.
            MovieDir.SurveyDirAddDir(strUpgraded);
            MovieDir.SurveyDirAddDir(strInterrupted);
            MovieDir.SurveyDirAddDir(strOld);
            MovieDir.SurveyDirSave();

            PanUpgrade.UpgradeForEpoch6506Lt();

            // Both the .VID and .avi files move into the Epoch 650 folder, and the 6LT folder is
            // created beside it.
            Assert.True(File.Exists(Path.Combine(strOld, "VideoFileEpoch650", "a.VID")));
            Assert.True(File.Exists(Path.Combine(strOld, "VideoFileEpoch650", "a.avi")));
            Assert.False(File.Exists(Path.Combine(strOld, "a.VID")));
            Assert.True(Directory.Exists(Path.Combine(strOld, "VideoFile6LT")));
            Assert.True(File.Exists(Path.Combine(strInterrupted, "VideoFileEpoch650", "c.VID")));
            Assert.True(Directory.Exists(Path.Combine(strInterrupted, "VideoFile6LT")));
            // b.VID staying where it is shows that the folder which already has both subfolders is
            // left as it is.
            Assert.True(File.Exists(Path.Combine(strUpgraded, "b.VID")));
        }
    }
}
