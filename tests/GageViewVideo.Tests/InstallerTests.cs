/*
 * Every test copies the "installer" folder into its own new temp folder, so tests never share log
 * files. Each test then runs the installers there, sometimes after deleting or rewriting a tool
 * script first. Install and Commit run on one set of installer instances, and Uninstall runs on a
 * fresh set. The assertions read the log files that the tools and installers leave in that folder.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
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
            // The source is the "installer" folder next to the test assembly, so the copy includes
            // every file the build places there, including subfolders.
            string strSource = Path.Combine(Path.GetDirectoryName(typeof(InstallerTests).Assembly.Location), "installer");
            string strFolder = VidFile.TempDir();
            foreach (string strFile in Directory.GetFiles(strSource, "*", SearchOption.AllDirectories))
            {
                // Cutting the source prefix keeps the relative path and its leading separator. For
                // example, a source of ".../installer" and a file at
                // ".../installer/BytescoutRedistributable/x.bat" gives the target folder plus
                // "/BytescoutRedistributable/x.bat".
                string strTarget = strFolder + strFile.Substring(strSource.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(strTarget));
                File.Copy(strFile, strTarget);
            }
            return strFolder;
        }

        private static Installer[] Installers(string strFolder)
        {
            // Assembly.LoadFile loads the DLL from the copied folder, so its location is that temp
            // folder rather than the test output folder.
            Assembly assembly = Assembly.LoadFile(Path.Combine(strFolder, "Communication.dll"));
            // Only types that derive from Installer and carry RunInstaller(true) are kept.
            // Activator.CreateInstance needs a public parameterless constructor on each of them.
            return assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(Installer)) &&
                    t.GetCustomAttributes(typeof(RunInstallerAttribute), false).Cast<RunInstallerAttribute>().Any(a => a.RunInstaller))
                .Select(t => (Installer)Activator.CreateInstance(t))
                .ToArray();
        }

        private static void InstallThenUninstall(string strFolder)
        {
            // One Hashtable goes through Install, Commit and Uninstall, so Uninstall sees whatever
            // Install stored in it.
            Hashtable state = new Hashtable();
            foreach (Installer installer in Installers(strFolder))
            {
                // Each installer gets a fresh InstallContext with no command-line parameters.
                installer.Context = new InstallContext();
                installer.Install(state);
                installer.Commit(state);
            }
            // Calling Installers again gives new instances, so Uninstall cannot rely on fields
            // that were set during Install.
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

            // log.txt (written by wdreg) and Log.txt (written by Uninstall) differ only in case,
            // so these assertions need a case-sensitive file system where they are two files.
            string[] wdregLog = File.ReadAllLines(Path.Combine(strFolder, "log.txt"));
            Assert.Equal("wdreg -compat -inf Epoch6LT.inf -log log.txt install", Assert.Single(wdregLog));
            Assert.Equal("UninstallAsActiveX.bat ran", File.ReadAllText(Path.Combine(strFolder, "UninstallAsActiveX.log")).Trim());
            string strDriverLog = File.ReadAllText(Path.Combine(strFolder, "DriverLog.txt"));
            Assert.Contains("RunInfRegistration Start", strDriverLog);
            // The expected batch path is joined with a backslash rather than Path.Combine, so it
            // must match exactly how the installer logs it.
            Assert.Contains("Run Batch File = " + strFolder + "\\BytescoutRedistributable\\UninstallAsActiveX.bat", strDriverLog);
            Assert.DoesNotContain("Exception", strDriverLog);
            string[] log = File.ReadAllLines(Path.Combine(strFolder, "Log.txt"));
            // Log.txt must hold exactly these two lines in this order: the uninstall start line,
            // then the end line.
            Assert.StartsWith("1. UnInstall Start", log[0]);
            Assert.StartsWith("4. UnInstall End", log[1]);
        }

        [Fact]
        public void MissingToolsAreLoggedWithoutFailingTheInstallOrUninstall()
        {
            string strFolder = InstallFolder();
            // With both tools removed, the test expects each step to log an exception to
            // DriverLog.txt while Install and Uninstall still return normally.
            File.Delete(Path.Combine(strFolder, "wdreg.exe"));
            File.Delete(Path.Combine(strFolder, "BytescoutRedistributable", "UninstallAsActiveX.bat"));

            InstallThenUninstall(strFolder);

            string strDriverLog = File.ReadAllText(Path.Combine(strFolder, "DriverLog.txt"));
            Assert.Contains("RunInfRegistration Exception", strDriverLog);
            Assert.Contains("InstallBytescout Exception", strDriverLog);
            // Only wdreg writes log.txt, so the file does not exist once wdreg.exe is gone.
            Assert.False(File.Exists(Path.Combine(strFolder, "log.txt")));
            string strLog = File.ReadAllText(Path.Combine(strFolder, "Log.txt"));
            Assert.DoesNotContain("Install Exception", strLog);
            Assert.Contains("4. UnInstall End", strLog);
        }

        [Fact]
        public async Task ToolsThatWriteMuchOutputStillFinish()
        {
            string strFolder = InstallFolder();
            // Each tool first writes more than a pipe holds; rewriting the files keeps them runnable.
            string strOutput = "#!/bin/sh\nhead -c 300000 /dev/zero\n";
            foreach (string strTool in new[] { "wdreg.exe", Path.Combine("BytescoutRedistributable", "UninstallAsActiveX.bat") })
            {
                string strFile = Path.Combine(strFolder, strTool);
                // Prepending keeps each original script body after the new lines, so the tool
                // still writes its usual log once the output is done.
                File.WriteAllText(strFile, strOutput + File.ReadAllText(strFile));
            }

            // Running on the thread pool lets the test stop waiting after 60 seconds. WhenAny
            // returns whichever task ends first, and if that is the delay, the assertion fails.
            Task run = Task.Run(() => InstallThenUninstall(strFolder));
            Assert.True(run == await Task.WhenAny(run, Task.Delay(TimeSpan.FromSeconds(60))), "the install hangs");
            // Awaiting rethrows any exception that Install or Uninstall threw inside the task.
            await run;

            Assert.Single(File.ReadAllLines(Path.Combine(strFolder, "log.txt")));
            Assert.True(File.Exists(Path.Combine(strFolder, "UninstallAsActiveX.log")));
        }
    }
}
