// Stand-in for the cloud store that PanCloudMgr lists, downloads and uploads recordings through,
// which can't be had here. It is a small HTTP server on 127.0.0.1 that keeps in memory what is
// PUT to it, answers any other GET with the list of what it keeps (the JSON array of file records
// that PanCloudMgr reads), and serves each upload at the address the list gives, as a dump that
// ends with "Upload contains PUT data:" and the bytes as uploaded.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Mime;
using System.Text;
using System.Threading;
using Newtonsoft.Json;

namespace CloudStore
{
    public class CloudStoreServer : IDisposable
    {
        private class StoredFile
        {
            public int id;
            public string name;
            public int size;
            public string downloadUrl;
            public string dateCreated;
            [JsonIgnore] public byte[] data;
        }

        private readonly HttpListener m_Listener = new HttpListener();
        private readonly List<StoredFile> m_Files = new List<StoredFile>();
        private readonly Thread m_Thread;

        public string BaseAddress { get; private set; }

        public CloudStoreServer(int iPort)
        {
            BaseAddress = "http://127.0.0.1:" + iPort + "/";
            m_Listener.Prefixes.Add(BaseAddress);
            m_Listener.Start();
            m_Thread = new Thread(Serve) { IsBackground = true };
            m_Thread.Start();
        }

        private void Serve()
        {
            while (m_Listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = m_Listener.GetContext();
                }
                catch (HttpListenerException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                try
                {
                    Answer(context.Request, context.Response);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private void Answer(HttpListenerRequest request, HttpListenerResponse response)
        {
            byte[] body;
            lock (m_Files)
            {
                if (request.HttpMethod == "PUT" || request.HttpMethod == "POST")
                {
                    MemoryStream data = new MemoryStream();
                    request.InputStream.CopyTo(data);
                    StoredFile file = new StoredFile();
                    file.id = m_Files.Count + 1;
                    file.name = new ContentDisposition(request.Headers["Content-Disposition"]).FileName;
                    file.data = data.ToArray();
                    file.size = file.data.Length;
                    file.downloadUrl = BaseAddress + "data/" + file.id;
                    file.dateCreated = DateTime.UtcNow.ToString("s");
                    m_Files.Add(file);
                    body = Encoding.ASCII.GetBytes("Stored " + file.name);
                }
                else if (request.Url.AbsolutePath.StartsWith("/data/"))
                {
                    int iId;
                    if (!int.TryParse(request.Url.AbsolutePath.Substring(6), out iId) || iId < 1 || iId > m_Files.Count)
                    {
                        response.StatusCode = 404;
                        return;
                    }
                    byte[] head = Encoding.ASCII.GetBytes("TLS_SNI=127.0.0.1\nUpload contains PUT data:\n");
                    byte[] data = m_Files[iId - 1].data;
                    body = new byte[head.Length + data.Length];
                    head.CopyTo(body, 0);
                    data.CopyTo(body, head.Length);
                }
                else
                {
                    response.ContentType = "application/json";
                    body = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(m_Files));
                }
            }
            response.OutputStream.Write(body, 0, body.Length);
        }

        public void Dispose()
        {
            m_Listener.Close();
        }

        /// <summary>
        /// CloudStore.exe [port]: serves on 127.0.0.1 (port 8080 unless given) until stopped.
        /// </summary>
        public static void Main(string[] args)
        {
            int iPort = (args.Length > 0) ? int.Parse(args[0]) : 8080;
            using (CloudStoreServer server = new CloudStoreServer(iPort))
            {
                Console.WriteLine("Cloud store stand-in at " + server.BaseAddress + " (Ctrl+C stops it)");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
