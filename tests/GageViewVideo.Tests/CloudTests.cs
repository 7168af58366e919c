/*
 * Runs PanCloudMgr against a CloudStoreServer on a free loopback port, with the list and upload
 * addresses written into the user's settings before each PanCloudMgr is made. CloudAt gives every
 * test its own temporary user data folder and settings, so addresses saved by one test don't reach
 * the next. A successful round trip is checked by uploading two files, listing them and
 * downloading each back byte for byte. Failures are checked through a 404, a response with no
 * recording in it and a port with nothing listening.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using CloudStore;
using PanTypes;
using Xunit;

namespace GageViewMovie.Tests
{
    /// <summary>
    /// PanCloudMgr against the cloud store stand-in on loopback, its addresses set in the user's
    /// settings as a user would.
    /// </summary>
    public class CloudTests
    {
        /// <summary>
        /// Binding port 0 lets the system pick an unused port, which is read back and released so
        /// the server can bind it. The port is only known to be free at that moment.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int iPort = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return iPort;
        }

        /// <summary>
        /// The environment variable is set before Global.Init and PanFile.SetupApplication so that
        /// the settings land in the new temporary folder. The settings are saved before PanCloudMgr
        /// is made, as the second test also does when it changes the list address.
        /// </summary>
        private static PanCloudMgr CloudAt(string strBaseAddress)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", VidFile.TempDir());
            Global.Init();
            PanFile.SetupApplication();
            UserSetting setting = new UserSetting();
            setting.Init(false);
            // The server answers any GET outside /data/ with its list and stores any PUT or POST
            // whatever its path, so these paths only have to be well-formed addresses.
            setting.WriteSetting("CloudFileListUrl", strBaseAddress + "IoT/v1/api/devices/firmware/url/");
            setting.WriteSetting("CloudUploadUrl", strBaseAddress + "post.php");
            setting.SaveSetting();
            return new PanCloudMgr();
        }

        [Fact]
        public void UploadedRecordingsAreListedAndDownloadAsUploaded()
        {
            // Dispose closes the listener, which ends the server's thread at the end of the block.
            using (CloudStoreServer server = new CloudStoreServer(FreePort()))
            {
                PanCloudMgr cloud = CloudAt(server.BaseAddress);
                string strDir = VidFile.TempDir();
                // All 256 byte values, in order, so a changed, dropped or shifted byte fails the
                // comparison.
                byte[] first = new byte[256];
                for (int i = 0; i < first.Length; i++)
                    first[i] = (byte)i;
                File.WriteAllBytes(Path.Combine(strDir, "First.VID"), first);
                File.WriteAllBytes(Path.Combine(strDir, "Second.VID"), new byte[] { 0xFF, 0x00, 0x80, 0xC3 });

                Assert.True(cloud.UploadFile(Path.Combine(strDir, "First.VID")));
                Assert.True(cloud.UploadFile(Path.Combine(strDir, "Second.VID")));
                bool bOk = false;
                FileList list = cloud.GetFileListOnCloud(ref bOk);

                Assert.True(bOk);
                // The server numbers uploads from 1 in the order they arrive and lists them in
                // that order, taking each name from the upload's Content-Disposition header.
                Assert.Equal(new[] { "First.VID", "Second.VID" }, list.filedata.ConvertAll(f => f.name));
                string strTarget = Path.Combine(strDir, "Imported.VID");
                // The store sends a text head ending in "Upload contains PUT data:" before the
                // bytes, so equal bytes show that only what follows the head reaches the file.
                Assert.True(cloud.DownLoadFile(list.filedata[0].downloadUrl, strTarget));
                Assert.Equal(first, File.ReadAllBytes(strTarget));
                // The same target is written again, so the second download has to replace the
                // first download's contents.
                Assert.True(cloud.DownLoadFile(list.filedata[1].downloadUrl, strTarget));
                Assert.Equal(new byte[] { 0xFF, 0x00, 0x80, 0xC3 }, File.ReadAllBytes(strTarget));
            }
        }

        [Fact]
        public void FailedRequestsSayFailedAndKeepTheFileThere()
        {
            using (CloudStoreServer server = new CloudStoreServer(FreePort()))
            {
                PanCloudMgr cloud = CloudAt(server.BaseAddress);
                string strTarget = Path.Combine(VidFile.TempDir(), "Kept.VID");
                File.WriteAllBytes(strTarget, new byte[] { 7, 7, 7 });

                // No such recording: the store answers 404.
                Assert.False(cloud.DownLoadFile(server.BaseAddress + "data/9", strTarget));
                // The list is no recording: it has none of a recording's markers.
                Assert.False(cloud.DownLoadFile(server.BaseAddress + "list", strTarget));
                // Neither failed download has touched the three bytes written before them.
                Assert.Equal(new byte[] { 7, 7, 7 }, File.ReadAllBytes(strTarget));

                UserSetting setting = new UserSetting();
                setting.Init(false);
                // Pointing the list address at the 404 path makes the list request fail; bOk
                // starts true, so false shows it was set.
                setting.WriteSetting("CloudFileListUrl", server.BaseAddress + "data/9");
                setting.SaveSetting();
                bool bOk = true;
                new PanCloudMgr().GetFileListOnCloud(ref bOk);
                Assert.False(bOk);
            }
        }

        [Fact]
        public void WithTheStoreDownNothingSucceeds()
        {
            // FreePort releases the port and no server is started on it, so nothing listens at
            // this address.
            string strBaseAddress = "http://127.0.0.1:" + FreePort() + "/";
            PanCloudMgr cloud = CloudAt(strBaseAddress);
            string strFile = Path.Combine(VidFile.TempDir(), "Down.VID");
            File.WriteAllBytes(strFile, new byte[] { 1, 2, 3 });

            bool bOk = true;
            cloud.GetFileListOnCloud(ref bOk);

            Assert.False(bOk);
            Assert.False(cloud.UploadFile(strFile));
            Assert.False(cloud.DownLoadFile(strBaseAddress + "data/1", strFile + ".copy"));
        }
    }
}
