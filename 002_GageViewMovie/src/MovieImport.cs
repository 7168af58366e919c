/*
 * Keeps the settings and progress counters for importing into a target file, plus small records
 * that describe entries in an import list. A MovieImport instance takes its Name, Filename and
 * SurveyDir through properties, and two 500000-byte buffers are allocated when it is constructed.
 * ImportStart must run before progress is tracked: it deletes any file already at Filename and
 * resets Status to zero against a new maximum. MovieImportData holds status, name and date strings
 * for display, and MovieImportCloudData adds the URL the entry is downloaded from.
 */
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Windows.Threading;
using System.Drawing;
using Newtonsoft.Json;

namespace GageViewMovie
{
    public class MovieImport
    {
        string m_strName;
        string m_strFilename;
        string m_strSurveyDir;
        double m_Status;
        double m_iMaxStatus;
        byte[] m_byteData;
        byte[] m_byteResponse;
        /// <summary>
        /// Field initializers run before the constructor body, so these sizes set the lengths of
        /// the buffers allocated there.
        /// </summary>
        int m_iResSize = 500000;
        int m_iOutputSize = 500000;

        public MovieImport()
        {
            m_byteData = new byte[m_iOutputSize];
            m_byteResponse = new byte[m_iResSize];
        }
        public string Name
        {
            get
            {
                return (m_strName);
            }
            set
            {
                m_strName = value;
            }
        }
        public string Filename
        {
            get
            {
                return (m_strFilename);
            }
            set
            {
                m_strFilename = value;
            }
        }
        public string SurveyDir
        {
            get
            {
                return (m_strSurveyDir);
            }
            set
            {
                m_strSurveyDir = value;
            }
        }
        public double Status
        {
            get
            {
                return (m_Status);
            }
            set
            {
                m_Status = value;
            }
        }

        /// <summary>
        /// Returns false only when an IOException is raised, after reporting it through
        /// Global.DisplayError; other exceptions from File.Delete propagate to the caller. A null
        /// Filename makes File.Exists return false, so no deletion happens and the counters are
        /// still reset.
        /// </summary>
        public bool ImportStart(int iMaxStatus)
        {
            try
            {
                if (File.Exists(m_strFilename))
                {
                    File.Delete(m_strFilename);
                }
                m_iMaxStatus = iMaxStatus;
                Status = 0;
            }
            catch (IOException ioe)
            {
                Global.DisplayError(ioe);
                return false;
            }
            return true;
        }

        /// <summary>
        /// The MemoryStream is left open because Image.FromStream needs its source stream for as
        /// long as the returned image is used.
        /// </summary>
        System.Drawing.Image GetImage(byte[] byteArray)
        {
            MemoryStream ms = new MemoryStream(byteArray);
            System.Drawing.Image returnImage = System.Drawing.Image.FromStream(ms);
            return returnImage;
        }

        void GetWaveFormBitmapFile(string strWaveFormBmpFilename)
        {
        }

        public bool ImportCreateWaveformBitmap()
        {
            return (true);
        }

        public bool ImportRead(ref bool bDone)
        {
            return (true);
        }
    }

    public class MovieImportData
    {
        public string Status { get; set; }
        public string Name { get; set; }
        public string Date { get; set; }

        public MovieImportData()
        {
            Status = "";
            Name = "";
            Date = "";
        }

        /// <summary>
        /// Status is not assigned here, so it stays null, unlike the empty string the parameterless
        /// constructor gives it.
        /// </summary>
        public MovieImportData(string SurveyNM, string CreateDt)
        {
            Name = SurveyNM;
            Date = CreateDt;
        }
    }

    /// <summary>
    /// A recording in the cloud store: MovieImportData with the address it downloads from.
    /// </summary>
    public class MovieImportCloudData : MovieImportData
    {
        public string Url { get; set; }

        /// <summary>
        /// Name and Date are set by the base constructor, so Status is also null in every instance
        /// made this way.
        /// </summary>
        public MovieImportCloudData(string SurveyNM, string CreateDt, string DownloadUrl)
            : base(SurveyNM, CreateDt)
        {
            Url = DownloadUrl;
        }
    }
}
