/*
 * Fetches a JSON list of downloadable files from a configured address, downloads one file by
 * cutting its payload out of the surrounding server text, and uploads a local file with an HTTP
 * PUT. Both service addresses are read once, in the constructor, from the user settings. The
 * public methods block on each request and report failure as false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using Newtonsoft.Json;
using GageViewMovie;

namespace PanTypes
{
    /// <summary>
    /// One entry of the cloud list; Json.NET fills these properties by matching the JSON field
    /// names.
    /// </summary>
    public class Filedata
    {
        public int id { get; set; }
        public int firmwareId { get; set; }
        public int modelDefinitionId { get; set; }
        public string name { get; set; }
        public string version { get; set; }
        public string versionH { get; set; }
        public int size { get; set; }
        public int requiredSize { get; set; }
        public string checksum { get; set; }
        public string downloadUrl { get; set; }
        public string dateCreated { get; set; }
        public object lastUpdated { get; set; }
        public int typeId { get; set; }
        public object minVersion { get; set; }
        public int deviceCategoryId { get; set; }
        public string description { get; set; }
        public string versionHPadded { get; set; }
        public bool requiresReset { get; set; }
    }

    /// <summary>
    /// Wraps the list so the bare JSON array in the response can be deserialized as an object
    /// property.
    /// </summary>
    public class FileList
    {
        public List<Filedata> filedata { get; set; }
    }
    public class PanCloudMgr
    {
        /// <summary>
        /// Holds the result of the latest GetFileListOnCloud call; each call replaces it with a new
        /// instance.
        /// </summary>
        FileList m_fileList = null;

        // The cloud store's addresses come from the user settings; a setting left empty keeps the
        // address the program was made with.
        private const string DEFAULT_FILE_LIST_URL = "https://firmware-api.example/IoT/v1/api/devices/firmware/url/?tubeSerialNumber=0&detectorSerialNumber=0&digitalBoardSerialNumber=PCBA-10214-0001%7C13%7CS10575%7C160711%7CCRE-010003";
        private const string DEFAULT_UPLOAD_URL = "https://posttestserver.com/post.php";
        private string m_strFileListUrl;
        private string m_strUploadUrl;

        /// <summary>
        /// Settings are read once here, so later changes to them take effect only for a new
        /// instance.
        /// </summary>
        public PanCloudMgr()
        {
            UserSetting setting = new UserSetting();
            setting.Init(false);
            m_strFileListUrl = ReadUrlSetting(setting, "CloudFileListUrl", DEFAULT_FILE_LIST_URL);
            m_strUploadUrl = ReadUrlSetting(setting, "CloudUploadUrl", DEFAULT_UPLOAD_URL);
        }

        /// <summary>
        /// Surrounding whitespace is trimmed, so a value of only spaces also falls back to the
        /// default.
        /// </summary>
        private static string ReadUrlSetting(UserSetting setting, string strSetting, string strDefault)
        {
            string strUrl = setting.ReadSetting(strSetting).Trim();
            return (strUrl == "") ? strDefault : strUrl;
        }
        /// <summary>
        /// Returns the cached list whatever happens; when the request fails, the caller gets a
        /// fresh FileList whose filedata is null, with bOk false.
        /// </summary>
        public FileList GetFileListOnCloud(ref bool bOk)
        {
            bOk = false;
            m_fileList = new FileList();
            try
            {
                bOk = GetFileListRequest(ref m_fileList);
           }
            catch (Exception ex)
            {
                return m_fileList;
            }
            return m_fileList;
            
        }
        /// <summary>
        /// Replaces fileList only after a successful status and parse; any error leaves the
        /// caller's object untouched and returns false.
        /// </summary>
        private bool GetFileListRequest(ref FileList fileList)
        {
            string strResult = "";
            try
            {

                var client = new HttpClient();

                client.DefaultRequestHeaders.Accept.Clear();
                client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
                var queryString = HttpUtility.ParseQueryString(string.Empty);
                // Request headers
                client.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", "<SUBSCRIPTION_KEY>");
                var uri = m_strFileListUrl;
                // Blocks through Result until the response arrives.
                var response = client.GetAsync(uri);
                if (response.Result.IsSuccessStatusCode)
                {
                    strResult = response.Result.Content.ReadAsStringAsync().Result;
                    // The body is a bare array, so it is wrapped as an object: "[{...}]" becomes
                    // "{ \"filedata\": [{...}]}", which maps onto FileList.filedata.
                    strResult = "{ \"filedata\": " + strResult + "}";
                    fileList = (FileList)JsonConvert.DeserializeObject(strResult, typeof(FileList));
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Returns true only when the payload was cut out and written to strFilename.
        /// </summary>
        public bool DownLoadFile(string strDownLoadFilenameUrl, string strFilename)
        {
            try
            {
                var client = new HttpClient();

                client.DefaultRequestHeaders.Accept.Clear();

                 var response = client.GetAsync(strDownLoadFilenameUrl);
                if (response.Result.IsSuccessStatusCode)
                {
                    //This is your file in a bytearray!   
                    var fileBytes = response.Result.Content.ReadAsByteArrayAsync().Result;

                    // One byte a character, so the recording's bytes come back unchanged.
                    Encoding byteEncoding = Encoding.GetEncoding("ISO-8859-1");
                    String strContentDecode = byteEncoding.GetString(fileBytes);
                 
                    // The marker picks which layout the response has and so how the payload is cut
                    // out.
                    if (strContentDecode.Contains("TLS_SNI"))
                    {
                        //Edit file from  posttestserver
                        string strSubKey = "Upload contains PUT data:";
                        int iFrom = strContentDecode.IndexOf(strSubKey);
                        if (iFrom < 0)
                            return false;
                        // Skips the key and one character after it, so the kept text starts at the
                        // following character.
                        iFrom += strSubKey.Length + 1;
                        strContentDecode = strContentDecode.Substring(iFrom, strContentDecode.Length - iFrom);
            
                        //Edit file from  posttestserver
                    }
                    else
                    { 
                        //Edit file from  custom server
                        int iFrom = strContentDecode.IndexOf("filename=");
                        // If "filename=" is absent, IndexOf gives -1 and Substring throws, which
                        // the catch turns into false.
                        strContentDecode = strContentDecode.Substring(iFrom, strContentDecode.Length - iFrom);
                        iFrom = strContentDecode.IndexOf(".VID");
                        if (iFrom < 0)
                            return false;
                        // Starts 9 characters past the start of ".VID" and drops the last 43
                        // characters: for a 200-character string with ".VID" at 20, the kept text
                        // runs from 29 with length 200 - 29 - 43 = 128. A string too short for
                        // this makes Substring throw, giving false.
                        iFrom += 9;
                        int iTo = 43;
                        strContentDecode = strContentDecode.Substring(iFrom, strContentDecode.Length - iFrom -iTo);
                        //Edit file from  custom server
                    }
                    byte[] bytesSaveToFile;
                    // Encoding back with the same one-byte encoding turns each character into its
                    // original byte.
                    bytesSaveToFile = byteEncoding.GetBytes(strContentDecode);
                    // The file already there goes only once the new content is in hand.
                    if (File.Exists(strFilename))
                    {
                        File.Delete(strFilename);
                    }
                    // Writes the payload bytes as the whole new file.
                    System.IO.File.WriteAllBytes(strFilename, bytesSaveToFile);

                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sends the file as the PUT body with an attachment disposition carrying its path; it
        /// returns true only on a success status, and false on any exception.
        /// </summary>
        public bool UploadFile(string strFilename)
        {
            bool bResult = false;
            try
            {
                using (var httpClientHandler = new HttpClientHandler())
                {
                    var fileStream = new FileInfo(strFilename);
                    var address = m_strUploadUrl;

                    // The base address and the PUT target are the same configured address.
                    using (var httpClient = new HttpClient(httpClientHandler) { BaseAddress = new Uri(address) })
                    {
                        var content = new StreamContent(fileStream.OpenRead())
                        {
                            Headers = { ContentDisposition = new ContentDispositionHeaderValue("attachment") { FileName = fileStream.Name } }
                        };
                        // Blocks until the server answers.
                        var response = httpClient.PutAsync(address, content).Result;

                        if (response.IsSuccessStatusCode)
                        {
                            var message = response.Content.ReadAsStringAsync().Result;
                            bResult = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return bResult;
            }

            return bResult;
        }
    }
}
