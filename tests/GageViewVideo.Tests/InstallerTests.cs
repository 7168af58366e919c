using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace GageViewMovie.Tests
{
    /// <summary>
    /// Runs the installer's custom action as installutil does: each [RunInstaller(true)] installer
    /// of Communication.dll, loaded from an install folder that holds the stand-ins, gets Install and
    /// Commit, then Uninstall with the state Install saved.
    /// </summary>
    public class InstallerTests
    {
        private static string InstallFolder()
        {
            string strSource = Path.Combine(Path.GetDirectoryName(typeof(InstallerTests).Assembly.Location), "installer");
            string strFolder = VidFile.TempDir();
            foreach (string strFile in Directory.GetFiles(strSource, "*", SearchOption.AllDirectories))
            {
                string strTarget = strFolder + strFile.Substring(strSource.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
                File.Copy(strFile, strTarget);
            }
            return strFolder;
        }

        private static Installer[] Installers(string strFolder)
        {
            Assembly assembly = Assembly.LoadFile(Path.Combine(strFolder, "Communication.dll"));
            return assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(Installer)) &&
                    t.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Any(a => a.RunInstaller))
                .Select(t => (Installer)Activator.CreateInstance(t))
                .ToArray();
        }

        private static void InstallThenUninstall(string strFolder)
        {
            Hashtable state = new Hashtable();
            foreach (Installer installer in Installers(strFolder))
            {
                installer.Context = new InstallContext();
                installer.Install(state);
                installer.Commit(state);
            }
            foreach (Installer installer in Installers(strFolder))
            {
                installer.Context = new InstallContext();
                installer.Uninstall(state);
            }
        }

        [Fact]
        public void InstallRegistersTheDriverAndUninstallRunsTheBatch()
        {
            string strFolder = InstallFolder();

            InstallThenUninstall(strFolder);

            string[] wdregLog = File.ReadAllLines(Path.Combine(strFolder, "log.txt"));
            Assert.Equal("wdreg -compat -inf Epoch6LT.inf -log log.txt install", Assert.Single(wdregLog));
            Assert.Equal("UninstallAsActiveX.bat ran", File.ReadAllText(Path.Combine(strFolder, "UninstallAsActiveX.log")).Trim());
            string strDriverLog = File.ReadAllText(Path.Combine(strFolder, "DriverLog.txt"));
            Assert.Contains("RunInfRegistration Start", strDriverLog);
            Assert.Contains("Run Batch File = " + strFolder + "\\BytescoutRedistributable\\UninstallAsActiveX.bat", strDriverLog);
            Assert.DoesNotContain("Exception", strDriverLog);
            string[] log = File.ReadAllLines(Path.Combine(strFolder, "Log.txt"));
            Assert.StartsWith("1. UnInstall Start", log[0]);
            Assert.StartsWith("4. UnInstall End", log[1]);
        }

        [Fact]
        public void MissingDriverToolIsLoggedWithoutFailingTheInstall()
        {
            string strFolder = InstallFolder();
            File.Delete(Path.Combine(strFolder, "wdreg.exe"));

            InstallThenUninstall(strFolder);

            Assert.Contains("RunInfRegistration Exception", File.ReadAllText(Path.Combine(strFolder, "DriverLog.txt")));
            Assert.False(File.Exists(Path.Combine(strFolder, "log.txt")));
            string strLog = File.ReadAllText(Path.Combine(strFolder, "Log.txt"));
            Assert.DoesNotContain("Install Exception", strLog);
            Assert.Contains("4. UnInstall End", strLog);
        }
    }
}
