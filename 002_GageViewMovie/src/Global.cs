/*
 * Holds process-wide shared state in one static class: the serial port used to reach the gauge,
 * its online flag, the loaded movie file, program names and the current survey folder. Init and
 * SetDebugMode set the names and the debug flag from marker files. The layout helpers read the
 * setup data of the loaded movie file, so gageMovieFile must be assigned before they are called.
 * CheckOnLine combines a WMI scan for the virtual serial port with MainPort.SetupPort to decide
 * IsOnLine.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Management;

namespace GageViewMovie
{
    public static class Global
    {
        #region General Variable

        public static Boolean m_IsOnLine;
        /// <summary>
        /// Must be assigned before CheckOnLine or any gauge import runs, because they call it
        /// without a null check.
        /// </summary>
        public static PanSerialPort m_MainPort;
        /// <summary>
        /// Read through m_MovieFileInfo by GetWaveFormNumPT, IsFullScreen and GetGridHeight, which
        /// throw NullReferenceException while it is null.
        /// </summary>
        public static cGageMovieFile m_gageMovieFile;
        private static String m_strCurSelDir;
        private static String m_strErrorMessage;
        private static Boolean m_bDebug;
        private static String m_strProgramName;
        private static String m_strSystemProgramName;
        #endregion

        public static cGageMovieFile gageMovieFile
        {
            get { return m_gageMovieFile; }
            set { m_gageMovieFile = value; }
        }

        public static String m_strUpgradePath;
        public static String strUpgradePath
        {
            get { return m_strUpgradePath; }
            set { m_strUpgradePath = value; }
        }

        /// <summary>
        /// Builds the settings path from the user system data folder, strSystemProgramName and
        /// "_Dir.xml", so Init must run first. Before Init the name is null, which concatenates as
        /// empty and gives a path ending in "\_Dir.xml".
        /// </summary>
        public static String GetAppXMLFilename()
        {
            return PanFile.GetUserSystemDataDir() + @"\" +
                Global.strSystemProgramName + @"_Dir.xml";
        }

        public static PanSerialPort MainPort
        {
            get { return m_MainPort; }
            set { m_MainPort = value; }
        }
        public static Boolean IsOnLine
        {
            get { return m_IsOnLine; }
            set { m_IsOnLine = value; }
        }


        // This is Global Error Display function to Dump all Exception Error message 
        // into screen
        public static void DisplayError(Exception theException)
        {
            String strError;

            // The checks run in order and the first match wins. Contains is case-sensitive here,
            // so only messages with exactly this wording get the reconnect advice.
            if (theException.Message.Contains("The port is closed.") == true)
            {
                strError = @"ERROR: " + theException.Message + "\n\n" + 
                    "Please Unplug and Replug the USB to Connect the Gage.";
            }
            else if (theException.Message.Contains("The device is not connected.") == true)
            {
                strError = @"ERROR: " + theException.Message + "\n\n" +
                    "Please Unplug and Replug the USB to Connect the Gage.";
            }
            else if (theException.Message.Contains("The write timed out.") == true)
            {
                strError = @"ERROR: " + theException.Message + "\n\n" +
                    "The Device does not Reponse.  Please Restart the Gage.";
            }
            else if (theException.Message.Contains("The process cannot access the file") == true)
            {
                strError = "ERROR: " + theException.Message + "\n\nPlease close the File and try again.";
            }
            else
            {
                // Any unrecognized error gets the full dump: message, throwing method, source and
                // stack trace, separated by blank lines.
                strError = @"Error: ";
                strError += theException.Message;
                strError += "\n\nTargetSite: ";
                strError += theException.TargetSite;
                strError += "\n\nSource: ";
                strError += theException.Source;
                strError += "\n\nStackTrace: ";
                strError += theException.StackTrace;
            }
            
            MessageBox.Show(strError);
        }

        public static void DisplayError(String strError)
        {
            MessageBox.Show("Error: " + strError, "Error", MessageBoxButton.OK);
        }

        // Debug flag for GageViewMovie
        // If file c:\\DebugFiles\\DebugGageViewMovie.txt exist then
        // GageViewMovie is in debug mode
        public static Boolean bDebug
        {
            get { return m_bDebug; }
            set { m_bDebug = value; }
        }

        // name for error message
        public static String strErrorMessage
        {
            get { return m_strErrorMessage; }
            set { m_strErrorMessage = value; }
        }

        public static String strProgramName
        {
            get { return m_strProgramName; }
            set { m_strProgramName = value; }
        }

        public static String strSystemProgramName
        {
            get { return m_strSystemProgramName; }
            set { m_strSystemProgramName = value; }
        }

        // Global:  strCurSelDir
        // Movie directory's name
        //
        public static String strCurSelDir
        {
            get { return m_strCurSelDir; }
            set { m_strCurSelDir = value; }
        }

        /// <summary>
        /// Starts from the default names and switches only the display name when the marker text
        /// file sits in the application folder. strSystemProgramName is the same either way, so the
        /// GetAppXMLFilename path does not change. Any exception during the check is ignored and
        /// the defaults remain.
        /// </summary>
        public static void Init()
        {
            strProgramName = "GageView Video";
            strSystemProgramName = "GageViewVideo";

            // This is to test if the executable is GageView Movie or GageView Video
            try
            {
                if (File.Exists(PanFile.GetAppDir() + @"\GageViewMovie.txt") == true)
                {
                    strProgramName = "GageView Movie";
                }
            }
            catch (Exception)
            { }
        }

        public static void SetDebugMode()
        {
            // This is to test if the executable is in debug mode
            bDebug = false;
            // The flag was cleared just above, so a failed check leaves debug mode off; the
            // failure itself is shown through DisplayError.
            try
            {
                if (File.Exists(@"C:\DebugFiles\DebugGageViewMovie.txt") == true)
                {
                    bDebug = true;
                }
            }
            catch (Exception exc)
            {
                Global.DisplayError(exc);
            }
        }

        public static int GetWaveFormNumPT()
        {
            cSetupData setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;
            return setupData.m_iWaveformWidth;
        }

        /// <summary>
        /// True only for the inspection screen with pull-out mode off; any other screen type, or
        /// pull-out on, gives false.
        /// </summary>
        public static Boolean IsFullScreen()
        {
            cSetupData setupData = Global.gageMovieFile.m_MovieFileInfo.m_SetupData;
            if (setupData.m_eScreenType == EScreenType.Screen_Inspection &&
                setupData.m_swPullOutMode == SWITCH.OFF) return true;
            return false;
        }
        /// <summary>
        /// Starts from Constants.GRID_HEIGHT. Only DEVICE_6LT files switch to the LT6 heights, and
        /// for those IsFullScreen picks the full-screen value; other device types ignore the screen
        /// mode.
        /// </summary>
        public static int GetGridHeight()
        {
            int iHeight = Constants.GRID_HEIGHT;
            if (Global.gageMovieFile.m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT)
            {
                iHeight = Constants.LT6_GRID_HEIGHT;
                if (IsFullScreen()) iHeight = Constants.LT6_GRID_HEIGHT_FULL;
            }
            return iHeight;
        }




        // To Scan Serial Port for 6LT
        // For 6LT USB Viritual Port
        // USB\VID_1245&PID_0097
        // USB\VID_1245&PID_00B7
        // USB\VID_1245&PID_00C7
        public static String Get6LTVirtualPortNumber()
        {
            // An empty string is the not-found signal that CheckOnLine tests for, so it stays
            // empty unless a port number is parsed.
            string strPortName = "";
            // Lists every Plug and Play entity through WMI. The result collection is disposed by
            // the using block and the searcher in the finally; query failures are not caught here
            // and reach the caller.
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("select * from Win32_PnPEntity");
            try
            {
                using (ManagementObjectCollection results = searcher.Get())
                foreach (ManagementObject queryObj in results)
                {
                    // An entity with no PNPDeviceID gives an empty ID and is passed over.
                    String strID = Convert.ToString(queryObj["PNPDeviceID"]);
                    // Accepts only entities whose device ID contains one of the three listed
                    // fragments. The first one whose name carries a COM suffix ends the loop.
                    if (strID.Contains("VID_1245&PID_00B7") ||
                        strID.Contains("VID_1245&PID_0097") ||
                        strID.Contains("VID_1245&PID_00C7"))
                    {
                        String name = queryObj["Name"].ToString();
                        // For a name like "USB Serial Device (COM7)", "(COM" is found at 18, so
                        // the substring from 19 is "COM7)". The ")" is then at 4, and Substring(3,
                        // 1) gives "7", which becomes "COM7" below. A name that starts with "(COM"
                        // gives index 0 and is skipped.
                        Int32 index = name.IndexOf("(COM");
                        if (index > 0)
                        {
                            name = name.Substring(index + 1);
                            Int32 index2 = name.IndexOf(")");
                            strPortName = name.Substring(3, index2 - 3);
                            break;
                        }
                    }
                }
            }
            finally
            {
                searcher.Dispose();
            }
            if (strPortName != "")
            {
                strPortName = "COM" + strPortName;
            }
            return strPortName;
        }

        public static Boolean Support6LT()
        {
            // Unconditionally true, so the import dialog always adds the second device entry and
            // selects it.
            return true;
        }

        /// <summary>
        /// If no matching port is found, the flag is forced off. If the port is present and the
        /// flag is already on, the method returns true without prompting. Otherwise the user is
        /// asked to connect and press OK, and MainPort.SetupPort alone decides the result, with no
        /// second scan.
        /// </summary>
        public static Boolean CheckOnLine()
        {
            if (Get6LTVirtualPortNumber() == "")
            {
                IsOnLine = false;
            }
            if (!IsOnLine)
            {
                MessageBox.Show("\n1.Connect Device to PC via USB.\n\n" +
                    "2.Press OK When it is Ready.\n\n",
                    "Warning: Connect to Device");

                IsOnLine = MainPort.SetupPort();
            }

            if (!IsOnLine)
            {
                MessageBox.Show("Warning: Device is not Connected to PC via USB.");
            }

            return IsOnLine;
        }
    }
}
