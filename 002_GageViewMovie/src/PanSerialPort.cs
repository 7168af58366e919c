using System;
using System.IO;
using System.IO.Ports;
using System.Text;

namespace GageViewMovie
{
    /// <summary>
    /// The link to the 6LT gage over its USB virtual serial port. The commands and framing below
    /// are the program's side of the link: a command is one ASCII line ending in CR LF, and the gage
    /// answers with a line "OK n" followed by n bytes of data, or with "ERR". A port that is closed
    /// and cannot be opened, a gage that does not answer in time, or a name the gage does not have
    /// gives false.
    /// </summary>
    public class PanSerialPort
    {
        private const int BAUD_RATE = 115200;
        private const int TIMEOUT_MS = 5000;
        private const int BLOCK_SIZE = 4096;
        private const string LINE_END = "\r\n";
        private const string REPLY_OK = "OK";
        private const string CMD_DATA_REV_MODE = "DATAREV";    // DATAREV 1|0
        private const string CMD_GET_DIR = "GETDIR";           // OK n + CRLF-separated names
        private const string CMD_FILE_EXIST = "EXIST";         // EXIST name -> OK 0 or ERR
        private const string CMD_GET_FILE = "GETFILE";         // GETFILE name -> OK n + the file
        private const string CMD_PUT_FILE = "PUTFILE";         // PUTFILE name n -> OK 0, the file, OK 0

        private SerialPort m_Port;

        /// <summary>
        /// Looks for the gage's port; Global.IsOnLine follows the result.
        /// </summary>
        public bool SetupPort()
        {
            bool bOk = false;
            try
            {
                string strPortName = Global.Get6LTVirtualPortNumber();
                if (strPortName != "")
                {
                    m_Port = new SerialPort(strPortName, BAUD_RATE, Parity.None, 8, StopBits.One);
                    m_Port.ReadTimeout = TIMEOUT_MS;
                    m_Port.WriteTimeout = TIMEOUT_MS;
                    m_Port.Encoding = Encoding.ASCII;
                    m_Port.NewLine = LINE_END;
                    bOk = true;
                }
            }
            catch (Exception)
            {
            }
            Global.IsOnLine = bOk;
            return bOk;
        }

        public bool OpenPort(bool bShowError)
        {
            try
            {
                if (m_Port == null)
                    return false;
                if (!m_Port.IsOpen)
                    m_Port.Open();
                m_Port.DiscardInBuffer();
                return true;
            }
            catch (Exception e)
            {
                if (bShowError)
                    Global.DisplayError(e);
                return false;
            }
        }

        public void ClosePort()
        {
            if (m_Port != null && m_Port.IsOpen)
                m_Port.Close();
        }

        /// <summary>
        /// With true the gage waits to receive data from the program; with false it sends.
        /// </summary>
        public void SetDataRevMode(bool bReceive)
        {
            int iLength;
            SendCommand(CMD_DATA_REV_MODE + " " + (bReceive ? "1" : "0"), out iLength);
        }

        /// <summary>
        /// The gage's recordings, one name a line, separated by CR LF.
        /// </summary>
        public bool GetInternalDir(ref string strDir)
        {
            int iLength;
            if (!SendCommand(CMD_GET_DIR, out iLength))
                return false;
            byte[] data = new byte[iLength];
            if (!ReadData(data, null))
                return false;
            strDir = Encoding.ASCII.GetString(data);
            return true;
        }

        public bool IsGageMovieFileExit(string strName)
        {
            int iLength;
            return SendCommand(CMD_FILE_EXIST + " " + strName, out iLength);
        }

        /// <summary>
        /// Copies a recording from the gage into strTargetFile, moving the dialog's progress bar.
        /// </summary>
        public bool GetGageMovieFile(SurveyImportDlg dlg, string strName, string strTargetFile)
        {
            int iLength;
            if (!SendCommand(CMD_GET_FILE + " " + strName, out iLength))
                return false;
            dlg.SetupProcessBar(iLength);
            byte[] data = new byte[iLength];
            if (!ReadData(data, dlg.UpdateProgressBar))
                return false;
            Directory.CreateDirectory(Path.GetDirectoryName(strTargetFile));
            File.WriteAllBytes(strTargetFile, data);
            return true;
        }

        /// <summary>
        /// Sends the recording at strPath to the gage under strName, moving the dialog's progress bar.
        /// </summary>
        public bool GageMovieFileExport(SurveyExportDlg dlg, string strPath, string strName)
        {
            byte[] data = File.ReadAllBytes(strPath);
            int iLength;
            if (!SendCommand(CMD_PUT_FILE + " " + strName + " " + data.Length, out iLength))
                return false;
            dlg.SetupProcessBar(data.Length);
            try
            {
                for (int iSent = 0; iSent < data.Length; iSent += BLOCK_SIZE)
                {
                    m_Port.Write(data, iSent, Math.Min(BLOCK_SIZE, data.Length - iSent));
                    dlg.UpdateProgressBar(Math.Min(iSent + BLOCK_SIZE, data.Length));
                }
                return ReadReply(out iLength);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sends one command, opening the port if it is closed (OpenPort drops any stale input), and
        /// reads the gage's answer line.
        /// </summary>
        private bool SendCommand(string strCommand, out int iLength)
        {
            iLength = 0;
            if (!OpenPort(false))
                return false;
            try
            {
                m_Port.Write(strCommand + LINE_END);
                return ReadReply(out iLength);
            }
            catch (Exception)
            {
                return false;
            }
        }

        private bool ReadReply(out int iLength)
        {
            iLength = 0;
            string[] reply = m_Port.ReadLine().Trim().Split(' ');
            return reply[0] == REPLY_OK && (reply.Length < 2 || int.TryParse(reply[1], out iLength));
        }

        /// <summary>
        /// Fills data in pieces of BLOCK_SIZE, telling the progress how many bytes have come.
        /// </summary>
        private bool ReadData(byte[] data, Action<double> progress)
        {
            try
            {
                int iRead = 0;
                while (iRead < data.Length)
                {
                    iRead += m_Port.Read(data, iRead, Math.Min(BLOCK_SIZE, data.Length - iRead));
                    if (progress != null)
                        progress(iRead);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
