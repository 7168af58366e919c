/*
 * Loads a binary movie recording into a cMovieFileInfo. ReadFile opens the file named by
 * strMovieFilename and reads three parts in order: a header, a block of setup values, and as many
 * frames as the header's record count gives, each frame being a results block followed by a
 * waveform. The header's model string sets m_eDeviceType to DEVICE_6LT or DEVICE_EPOCH650, and
 * that value then picks which setup, option, results and live-gate readers run, because the two
 * layouts differ in field order and size. Every reader pulls fixed-size values from the shared
 * m_Reader in strict sequence, with no offsets or markers, so the order of calls is the file
 * layout and a single wrong size shifts every later field. Parse errors are shown through
 * Global.DisplayError rather than passed back to the caller.
 */
using AviFile;
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows;

namespace GageViewMovie
{
    /// <summary>
    /// One instance reads one file: set strMovieFilename, call ReadFile, then take the parsed data
    /// from m_MovieFileInfo. Frames are added to m_MovieFileInfo.m_VideoBlockList and this class
    /// never clears that list, so a second ReadFile on the same instance adds its frames after the
    /// earlier ones.
    /// </summary>
    public class cGageMovieFile
    {
        /// <summary>
        /// Path that ReadFile opens. The same field backs the strMovieFilename property, so setting
        /// either one has the same effect. A null path or one naming no existing file makes
        /// ReadFile return false without opening anything.
        /// </summary>
        public string m_strMovieFilename;  
        
         /// <summary>
         /// Open only while ReadFile runs: it is created there and closed at the end or on an
         /// exception. Every Read helper below reads from it, so they only work inside ReadFile's
         /// sequence, and its position is the only record of how far the parse has got.
         /// </summary>
         public BinaryReader m_Reader;
        /// <summary>
        /// Target of all parsed data. It is created once in the constructor and filled field by
        /// field by the Read methods, so its contents are complete only after ReadFile finishes
        /// without an error.
        /// </summary>
        public cMovieFileInfo m_MovieFileInfo;

        /// <summary>
        /// Only the result holder is created here. The reader is made later, by ReadFile, once the
        /// path is known.
        /// </summary>
        public cGageMovieFile()
        {
            m_MovieFileInfo = new cMovieFileInfo();
        }

        public string strMovieFilename
        {
            set { m_strMovieFilename = value; }
            get { return m_strMovieFilename; }
        }

        /// <summary>
        /// Reads a fixed-width text field of iLen+1 two-byte units and keeps only the first byte of
        /// each unit. For example, with iLen = 32 it consumes 66 bytes, keeps bytes 0, 2, 4 … 64
        /// (33 of them) and stops copying at the first zero. The full width is always consumed even
        /// when the text ends early, which keeps the stream in step for the next field. The
        /// returned string is always iLen+1 characters long, and the slots after the terminator
        /// stay '\0' as part of the string.
        /// </summary>
        private string ReadString(int iLen)
        {
            // Two bytes per character, plus one more unit for the terminator. For example, iLen =
            // 10 gives 22 bytes and iLen = 8 gives 18.
            int len_filled = (iLen + 1) * 2;
            char[] x = new char[len_filled];
            byte temp;
            for (int i = 0; i < len_filled; i++)
            {
                temp = m_Reader.ReadByte();
                // Each byte becomes a char on its own here; the second loop then takes every other
                // one.
                x[i] = (char)temp;
            }
            int j = 0;
            char[] y = new char[iLen + 1];
            // Walks the even offsets only, so the second byte of each unit is dropped and
            // characters above 255 lose their high byte. j can reach at most iLen, which fits y
            // because x.Length / 2 equals iLen + 1.
            for (int i = 0; i < x.Length; i += 2)
            {
                y[j] = x[i];
                
                // A zero ends the copy. The zero itself stays in y, and the slots after it already
                // hold '\0' from allocation.
                if(y[j] == 0)
                    break;

                j++;
            }
            return new string(y);            
        }

        /// <summary>
        /// Four bytes read as a signed integer in the machine's byte order, which is little-endian
        /// on x86 and x64. If the stream ends early, ReadBytes returns a shorter array and
        /// BitConverter.ToInt32 throws ArgumentException, which lands in ReadFile's catch.
        /// </summary>
        private int ReadInt()
        {
            byte[] buffer1 = m_Reader.ReadBytes(4);
            return BitConverter.ToInt32(buffer1, 0);
        }

        /// <summary>
        /// The same four-byte read as ReadInt despite the name, so a field read with it takes four
        /// bytes in the file, not eight.
        /// </summary>
        private int ReadIntLong()
        {
            byte[] buffer1 = m_Reader.ReadBytes(4);
            return BitConverter.ToInt32(buffer1, 0);
        }

        /// <summary>
        /// One byte widened to uint, so values run from 0 to 255. At end of stream ReadBytes
        /// returns an empty array, and indexing it throws IndexOutOfRangeException.
        /// </summary>
        private uint ReadInt8()
        {
            byte[] buffer1 = m_Reader.ReadBytes(1);
            return buffer1[0];
        }

        /// <summary>
        /// Two bytes, unsigned, range 0 to 65535. Used for the 8-byte prefix that opens each setup
        /// and results block.
        /// </summary>
        private ushort ReadUInt16()
        {
            byte[] buffer1 = m_Reader.ReadBytes(2);
            return BitConverter.ToUInt16(buffer1, 0);
          
        }
        /// <summary>
        /// Two bytes, signed, range -32768 to 32767. The value is sign-extended when it is stored
        /// in a wider field.
        /// </summary>
        private short ReadInt16()
        {
            byte[] buffer1 = m_Reader.ReadBytes(2);
            return BitConverter.ToInt16(buffer1, 0);
        }
        /// <summary>
        /// Enumerations are stored as four-byte integers. Callers cast the result, and a number
        /// with no matching enum member is kept as its raw value without any check.
        /// </summary>
        private int ReadEnum()
        {          
            return ReadInt();
        }       
        /// <summary>
        /// Same four-byte layout as ReadEnum, cast to SWITCH with no range check.
        /// </summary>
        private SWITCH ReadSwitch()
        {
            return (SWITCH)ReadInt();
        }

        private int ReadInt32()
        {          
            return ReadInt();
        }
        /// <summary>
        /// Moves the stream on by iLen bytes and throws the data away; used where the layout has
        /// bytes that belong to no field. ReadBytes stops quietly at end of stream, so a short file
        /// is not detected at this point.
        /// </summary>
        private void ReadBuffer(int iLen)
        {          
            m_Reader.ReadBytes(iLen);          
        }
        private short ReadShort()
        {
            byte[] buffer1 = m_Reader.ReadBytes(2);
            return BitConverter.ToInt16(buffer1, 0);
        }
        private uint ReadUInt8()
        {
            byte[] buffer1 = m_Reader.ReadBytes(1);
            return buffer1[0];
        }    
        /// <summary>
        /// Four-byte IEEE single. BinaryReader.ReadSingle reads it little-endian and throws
        /// EndOfStreamException when fewer than four bytes remain.
        /// </summary>
        private float ReadFloat()
        {
            return m_Reader.ReadSingle(); 
        }

        /// <summary>
        /// Booleans take four bytes in the file, but BitConverter.ToBoolean looks only at the first
        /// one: zero gives false and any other value gives true. For example, bytes {1,0,0,0}
        /// decode as true and {0,1,0,0} as false; the other three bytes are consumed only to keep
        /// the position right.
        /// </summary>
        private bool ReadBool()
        {
            byte[] buffer = m_Reader.ReadBytes(4);
            return BitConverter.ToBoolean(buffer, 0);
        }

        /// <summary>
        /// Reads the fixed header at the start of the file. It must run first because it sets
        /// m_eDeviceType, which decides how every later block is parsed. The eight leading text
        /// fields take 66, 66, 66, 66, 22, 18, 22 and 18 bytes, 344 in total, given ReadString's
        /// two bytes per unit plus a terminator.
        /// </summary>
        private void ReadHeaderInfo()
        {
            m_MovieFileInfo.m_VideoHeader.m_szVideoName_vh = ReadString(32);
            m_MovieFileInfo.m_VideoHeader.m_szDescription_vh = ReadString(32);
            m_MovieFileInfo.m_VideoHeader.m_szInspectorId_vh = ReadString(32);
            m_MovieFileInfo.m_VideoHeader.m_szLocationNote_vh = ReadString(32);
            m_MovieFileInfo.m_VideoHeader.m_szDateCreated_vh = ReadString(10);
            m_MovieFileInfo.m_VideoHeader.m_szTimeCreated_vh = ReadString(8);
            m_MovieFileInfo.m_VideoHeader.m_szDateModified_vh = ReadString(10);
            m_MovieFileInfo.m_VideoHeader.m_szTimeModified_vh = ReadString(8);
            m_MovieFileInfo.m_VideoHeader.m_iFileType_vh = ReadInt();
            // This count drives ReadEpochMovieContents. It is the exact number of frames read
            // after the setup block, because nothing else in the file marks where the frames end.
            m_MovieFileInfo.m_VideoHeader.m_iTotalVideoRecordCount_vh = ReadInt();
            m_MovieFileInfo.m_VideoHeader.m_iVersion = ReadInt();
            m_MovieFileInfo.m_VideoHeader.m_iTotalVideoFlagCount = ReadInt();
            // The flag table always holds Constants.MAX_NUM_VIDEO_FLAGS four-byte entries,
            // whatever m_iTotalVideoFlagCount says, so the same number of bytes is read every
            // time.
            m_MovieFileInfo.m_VideoHeader.m_iVideoRecordFlag = new int[Constants.MAX_NUM_VIDEO_FLAGS];

            for (int i = 0; i < Constants.MAX_NUM_VIDEO_FLAGS; i++)
            {
                m_MovieFileInfo.m_VideoHeader.m_iVideoRecordFlag[i] = ReadInt();
            }
            // The model name field: ReadString(15) consumes 32 bytes.
            m_MovieFileInfo.m_VideoHeader.szGageModelName_vh = ReadString(15);
            // Contains is ordinal and case-sensitive, and it still matches with the '\0' padding
            // that ReadString leaves at the end. Any other text, including an empty or unreadable
            // name, selects DEVICE_EPOCH650, so that layout is the fallback.
            if(m_MovieFileInfo.m_VideoHeader.szGageModelName_vh.Contains("Epoch 6LT"))
                m_MovieFileInfo.m_eDeviceType = EDeviceType.DEVICE_6LT;
            else
                m_MovieFileInfo.m_eDeviceType = EDeviceType.DEVICE_EPOCH650;

            // Twelve reserved four-byte integers (48 bytes), then twenty reserved floats (80
            // bytes). They are read mainly to reach the fields that follow.
            int iTempLen = 12;
            m_MovieFileInfo.m_VideoHeader.m_iReserved = new int[iTempLen];
            for (int i = 0; i < iTempLen; i++)
            {
                m_MovieFileInfo.m_VideoHeader.m_iReserved[i] = ReadInt();
            }

            m_MovieFileInfo.m_VideoHeader.m_fReserved = new float[20];
            for (int i = 0; i < 20; i++)
            {
                m_MovieFileInfo.m_VideoHeader.m_fReserved[i] = ReadFloat();
            }
            
            // ReadString(20) consumes 42 bytes and ReadString(32) consumes 66. The colour scheme
            // enum then ends the header, and the setup block starts straight after it.
            m_MovieFileInfo.m_strIdName = ReadString(20);
            m_MovieFileInfo.m_strSurveyName = ReadString(32);
            m_MovieFileInfo.m_eColorScheme = (EColorScheme)ReadEnum();
        }

        /// <summary>
        /// Reads the 8-byte prefix, four unsigned 16-bit values, that opens the setup block and
        /// each results block. It fills the object it is given and does not create one, so callers
        /// allocate it first. The values are only stored: nothing here checks the version or
        /// compares the size with the bytes actually read.
        /// </summary>
        private void ReadStructInfo(ref cStructInfo structInfo)
        {
     
                structInfo.m_uiVersion = ReadUInt16();
                structInfo.m_uiSize = ReadUInt16();
                structInfo.m_uiReserved1 = ReadUInt16();
                structInfo.m_uiReserved2 = ReadUInt16();          
        }

        /// <summary>
        /// Reads one 68-byte gate record: five floats (20 bytes), two 16-bit values (4), six enums
        /// (24) and five switches (20). It always creates a new cGateData and stores it through
        /// ref, so whatever the caller's field held before is replaced. Both layouts use it; only
        /// the number of gates read around it differs.
        /// </summary>
        private void ReadGateData(ref cGateData gateData)
        {
            gateData = new cGateData();
            gateData.m_fStart_us = ReadFloat();
            gateData.m_fWidth_us = ReadFloat();
            gateData.m_fMinDepthAlarm_us = ReadFloat();

            // Available2 is read before Available1, here and in the other blocks, because these
            // reserved fields run in descending order in the file.
            gateData.m_fAvailable2 = ReadFloat();
            gateData.m_fAvailable1 = ReadFloat();

            gateData.m_iLevel_pct = ReadInt16();          
            gateData.m_i16Available1 = ReadInt16();

            // Four typed enums and then two reserved ones stored as plain integers; all six take
            // four bytes each.
            gateData.m_eAlarmType = (GATE_ALARM_TYPE)ReadEnum();
            gateData.m_eMeasModeType = (MEAS_MODE_TYPE)ReadEnum();
            gateData.m_eTrackType = (GATE_TRACK_TYPE)ReadEnum();
            gateData.m_ePolarityType = (GATE_POLARITY_TYPE)ReadEnum();
            gateData.m_eAvailable2 = ReadEnum();
            gateData.m_eAvailable1 = ReadEnum();

            // The switches close the record. The next gate or block starts directly after the
            // fifth one.
            gateData.m_swStatus = ReadSwitch();
            gateData.m_swAutoFreeze = ReadSwitch();
            gateData.m_sw1stPeak_EdgeMode = ReadSwitch();
            gateData.m_swAvailable2 = ReadSwitch();
            gateData.m_swAvailable1 = ReadSwitch();   
        }
        
        /// <summary>
        /// Reads a 52-byte block: one integer, eleven floats and one four-byte boolean. Unlike
        /// ReadGateData, it writes into the object it is given and does not allocate one, so the
        /// option readers create it first.
        /// </summary>
        private void ReadDGSCalculations(ref cDGS_CALCULATIONS dgsCalcuations)
        {
            dgsCalcuations.m_iDGSCurrentProbeNumber = ReadInt();
            dgsCalcuations.m_fEffectiveDiameter = ReadFloat();
            dgsCalcuations.m_fLambda = ReadFloat();
            dgsCalcuations.m_fNearFieldDistance = ReadFloat();
            dgsCalcuations.m_fDGS_G = ReadFloat();
            dgsCalcuations.m_fDGS_Sv = ReadFloat();
            dgsCalcuations.m_fDGS_Effective_ACV = ReadFloat();
            dgsCalcuations.m_fDGS_VMax = ReadFloat();
            dgsCalcuations.m_fFactorWarningLevel = ReadFloat();
            dgsCalcuations.m_fRefdB_Curve_Value = ReadFloat();
            dgsCalcuations.m_fFinal_Max_Curve_Value = ReadFloat();
            dgsCalcuations.m_fPeakPosition_in = ReadFloat();
            // The last field is a four-byte boolean, of which only the first byte decides the
            // value.
            dgsCalcuations.m_bPeakFound = ReadBool();
        }

        /// <summary>
        /// Sixteen floats, 64 bytes: six _ref values, six _msr values, then m_fApiK, m_fApiDI and
        /// two reserved floats, in that file order. Only the DEVICE_EPOCH650 option block contains
        /// this record.
        /// </summary>
        private void ReadApi5ueData(ref cApi5ueData Api5ueData)
        {

            Api5ueData.m_fApiAMaxX_ref = ReadFloat();
            Api5ueData.m_fApiAMaxY_ref = ReadFloat();
            Api5ueData.m_fApiT1X_ref = ReadFloat();
            Api5ueData.m_fApiT1Y_ref = ReadFloat();
            Api5ueData.m_fApiT2X_ref = ReadFloat();
            Api5ueData.m_fApiT2Y_ref = ReadFloat();
            Api5ueData.m_fApiAMaxX_msr = ReadFloat();
            Api5ueData.m_fApiAMaxY_msr = ReadFloat();
            Api5ueData.m_fApiT1X_msr = ReadFloat();
            Api5ueData.m_fApiT1Y_msr = ReadFloat();
            Api5ueData.m_fApiT2X_msr = ReadFloat();
            Api5ueData.m_fApiT2Y_msr = ReadFloat();
            Api5ueData.m_fApiK = ReadFloat();
            Api5ueData.m_fApiDI = ReadFloat();
            Api5ueData.m_fFutureAvailable2 = ReadFloat();
            Api5ueData.m_fFutureAvailable1 = ReadFloat();
        }

        /// <summary>
        /// 92 bytes: eight floats, nine four-byte integers and six four-byte booleans. Only the
        /// DEVICE_EPOCH650 option block reads it.
        /// </summary>
        private void ReadBScanResults(ref cBScanResults bScanResults)
        {
            bScanResults.m_fMaxBScanThick = ReadFloat();
            bScanResults.m_fLowAlarmThick = ReadFloat();
            bScanResults.m_fHighAlarmThick = ReadFloat();
            bScanResults.m_fTakeReadingEvery = ReadFloat();
            bScanResults.m_fStartCoordinate = ReadFloat();
            bScanResults.m_fFutureAvailable3 = ReadFloat();
            bScanResults.m_fFutureAvailable2 = ReadFloat();
            bScanResults.m_fFutureAvailable1 = ReadFloat();
            // ReadInt32 is the same four-byte read as ReadInt.
            bScanResults.m_i32ReadingCount = ReadInt32();
            bScanResults.m_i32CurrentIndex = ReadInt32();
            bScanResults.m_i32MinMaxIndex = ReadInt32();
            bScanResults.m_i32AScanIndex = ReadInt32();
            bScanResults.m_i32ReviewIndex = ReadInt32();
            bScanResults.m_i32DisplayIndex = ReadInt32();
            bScanResults.m_i32StartOffset = ReadInt32();
            bScanResults.m_i32FutureAvailable2 = ReadInt32();
            bScanResults.m_i32FutureAvailable1 = ReadInt32();
            // Six booleans of four bytes each; only the first byte of each decides true or false.
            bScanResults.m_bSaveMin = ReadBool();
            bScanResults.m_boolLeftToRight = ReadBool();
            bScanResults.m_boolColor = ReadBool();
            bScanResults.m_boolFutureAvailable3 = ReadBool();
            bScanResults.m_boolFutureAvailable2 = ReadBool();
            bScanResults.m_boolFutureAvailable1 = ReadBool();
        }
        
        /// <summary>
        /// Option block of the DEVICE_EPOCH650 layout. It matches Read6LTSTOptData field for field
        /// up to the DGS calculations, then diverges: this version reads m_bd_eApi5ueState, the AWS
        /// values, a reference depth, the cApi5ueData and cBScanResults sub-records, the DAC view
        /// type and nine reserved integers. Each device needs its own reader, because a field moved
        /// or dropped puts every later field off.
        /// </summary>
        private void ReadEpoch650STOptData(ref cOptData optData)
        {
            // The object is created here and stored through ref, so afterwards the field holds
            // this instance whatever the caller put in it.
            optData = new cOptData();
                             
            optData.m_bd_eDacType = (DAC_TYPE)ReadEnum();           
            optData.m_bd_eDactvgState = (DACTVG_STATE)ReadEnum();
            optData.m_bd_iNoOfDactvgPoints = ReadInt();
            // The DAC amplitude table always takes 50 floats (200 bytes) in the file. All 50 are
            // read no matter how many m_bd_iNoOfDactvgPoints says are in use.
            optData.m_bd_fDacAmp_pct = new float[50];
            for (int i = 0; i < 50; i++)
            {
                optData.m_bd_fDacAmp_pct[i] = ReadFloat();
            }
            optData.m_bd_fFirstPointGain = ReadFloat();                      
            optData.m_bd_swTvg = ReadSwitch();
            optData.m_bd_swRefDbCorrect = ReadSwitch();
            optData.m_bd_iThickDacCurveIndex = ReadInt();           
            optData.m_bd_eCurveType = (DB_CURVE_TYPE)ReadEnum();           
            // The custom curve count is a 16-bit value followed by two bytes that belong to no
            // field. They are skipped so that the curve array is read from the right offset.
            optData.m_bd_iCustomCurveCount = ReadInt16();
            ReadBuffer(2);
            // Fixed-length arrays: Constants.MAX_CUSTOM_CURVE_SIZE floats, then two arrays of
            // Constants.TVG_BUF_SIZE floats. Each one is read in full whatever
            // m_bd_iCustomCurveCount or m_bd_iTvgLength say.
            optData.m_bd_fCustomCurveDb = new float[Constants.MAX_CUSTOM_CURVE_SIZE];
            for (int i = 0; i < Constants.MAX_CUSTOM_CURVE_SIZE; i++)
            {
                optData.m_bd_fCustomCurveDb[i] = ReadFloat();
            }
            optData.m_bd_fTvgTime = new float[Constants.TVG_BUF_SIZE];
            for (int i = 0; i < Constants.TVG_BUF_SIZE; i++)
            {
                optData.m_bd_fTvgTime[i] = ReadFloat();
            }
            optData.m_bd_fTvgGain = new float[Constants.TVG_BUF_SIZE];
            for (int i = 0; i < Constants.TVG_BUF_SIZE; i++)
            {
                optData.m_bd_fTvgGain[i] = ReadFloat();
            }
            // The TVG length is stored after both TVG arrays, not before them, so it cannot be
            // used to size those reads.
            optData.m_bd_iTvgLength = ReadInt();
            optData.m_bd_fCurveGainStep = ReadFloat();
            optData.m_bd_fCurveGain = ReadFloat();
            optData.m_bd_fMeasCurveMultiplier = ReadFloat();
            optData.m_bd_fAlarmCurveMultiplier = ReadFloat();
            optData.m_bd_piCurveData = ReadInt();
            optData.m_bd_pfCurveData = ReadFloat();
            optData.m_bd_iCurveStart = ReadInt();
            optData.m_bd_iCurveEnd = ReadInt();
            optData.m_bd_swDgsMode = ReadSwitch();
            optData.m_bd_eDgsState = (DGS_STATE)ReadEnum();
            optData.m_bd_eProbeName = (PROBE_NAME)ReadEnum();
            optData.m_bd_fReflectDia_in = ReadFloat();
            optData.m_bd_fDeltaVK = ReadFloat();
            optData.m_bd_fDeltaVT = ReadFloat();
            optData.m_bd_fRegLevel_in = ReadFloat();
            optData.m_bd_fWarnLevel = ReadFloat();
            optData.m_bd_fAcvSpecimen_db_in = ReadFloat();
            optData.m_bd_fAcvCalBlock_db_in = ReadFloat();
            optData.m_bd_eProbeType = (PROBE_TYPE)ReadEnum();
            optData.m_bd_eReflectorType = (REFLECTOR_TYPE)ReadEnum();
            optData.m_bd_piWarningCurveData = ReadInt();
            // Created before the call because ReadDGSCalculations fills an existing object rather
            // than making one.
            optData.m_bd_stDgsCalculations = new cDGS_CALCULATIONS();
            ReadDGSCalculations(ref optData.m_bd_stDgsCalculations);
            // From here the DEVICE_EPOCH650 layout departs from the 6LT one. This state value and
            // the reference depth after the AWS group exist only in this layout.
            optData.m_bd_eApi5ueState = (API5UE_STATE)ReadEnum();
            optData.m_bd_iAws_RefLevelPercent = ReadInt();
            optData.m_bd_fAws_A = ReadFloat();
            optData.m_bd_fAws_B = ReadFloat();
            optData.m_bd_fAws_C = ReadFloat();
            optData.m_bd_fAws_D = ReadFloat();
            optData.m_bd_fApi5ueRefDepth_in = ReadFloat();
            optData.m_bd_eTvgMode = (TVG_MODE)ReadEnum();
            optData.m_bd_swBEA = ReadSwitch();
            optData.m_bd_swCndacZerodBLine = ReadSwitch();          
            // The two sub-records, 64 and 92 bytes, exist only in this layout. Each is allocated
            // first because its reader fills an object rather than creating it.
            optData.m_bd_stApi5ueData = new cApi5ueData();
            ReadApi5ueData(ref optData.m_bd_stApi5ueData);
            optData.m_bd_stBScanResults = new cBScanResults();
            ReadBScanResults(ref optData.m_bd_stBScanResults);
            // In this layout the DAC view type comes after the sub-records. The 6LT block reads it
            // right after its switches.
            optData.m_bd_eDacViewType = (EDacViewType)ReadEnum();
            optData.m_bd_iFutureAvailable9 = ReadInt();
            optData.m_bd_iFutureAvailable8 = ReadInt();
            optData.m_bd_iFutureAvailable7 = ReadInt();
            optData.m_bd_iFutureAvailable6 = ReadInt();
            optData.m_bd_iFutureAvailable5 = ReadInt();
            optData.m_bd_iFutureAvailable4 = ReadInt();
            optData.m_bd_iFutureAvailable3 = ReadInt();
            optData.m_bd_iFutureAvailable2 = ReadInt();
            optData.m_bd_iFutureAvailable1 = ReadInt();
        }

        /// <summary>
        /// Option block of the DEVICE_6LT layout. Its first part matches ReadEpoch650STOptData
        /// through the DGS calculations. After that it has no cApi5ueData or cBScanResults records,
        /// reads m_bd_eDacViewType straight after the switches, adds two more switches, and ends
        /// with a reserved tail of 25 floats, 10 integers, 10 four-byte booleans and 10 more
        /// integers, 220 bytes in all.
        /// </summary>
        private void Read6LTSTOptData(ref cOptData optData)
        {
            optData = new cOptData();

            optData.m_bd_eDacType = (DAC_TYPE)ReadEnum();
            optData.m_bd_eDactvgState = (DACTVG_STATE)ReadEnum();
            optData.m_bd_iNoOfDactvgPoints = ReadInt();
            optData.m_bd_fDacAmp_pct = new float[50];
            for (int i = 0; i < 50; i++)
            {
                optData.m_bd_fDacAmp_pct[i] = ReadFloat();
            }
            optData.m_bd_fFirstPointGain = ReadFloat();
            optData.m_bd_swTvg = ReadSwitch();
            optData.m_bd_swRefDbCorrect = ReadSwitch();
            optData.m_bd_iThickDacCurveIndex = ReadInt();
            optData.m_bd_eCurveType = (DB_CURVE_TYPE)ReadEnum();
            // The same 16-bit count followed by two skipped bytes as in the 650 option block.
            optData.m_bd_iCustomCurveCount = ReadInt16();
            ReadBuffer(2);
            optData.m_bd_fCustomCurveDb = new float[Constants.MAX_CUSTOM_CURVE_SIZE];
            for (int i = 0; i < Constants.MAX_CUSTOM_CURVE_SIZE; i++)
            {
                optData.m_bd_fCustomCurveDb[i] = ReadFloat();
            }
            optData.m_bd_fTvgTime = new float[Constants.TVG_BUF_SIZE];
            for (int i = 0; i < Constants.TVG_BUF_SIZE; i++)
            {
                optData.m_bd_fTvgTime[i] = ReadFloat();
            }
            optData.m_bd_fTvgGain = new float[Constants.TVG_BUF_SIZE];
            for (int i = 0; i < Constants.TVG_BUF_SIZE; i++)
            {
                optData.m_bd_fTvgGain[i] = ReadFloat();
            }
            optData.m_bd_iTvgLength = ReadInt();
            optData.m_bd_fCurveGainStep = ReadFloat();
            optData.m_bd_fCurveGain = ReadFloat();
            optData.m_bd_fMeasCurveMultiplier = ReadFloat();
            optData.m_bd_fAlarmCurveMultiplier = ReadFloat();
            optData.m_bd_piCurveData = ReadInt();
            optData.m_bd_pfCurveData = ReadFloat();
            optData.m_bd_iCurveStart = ReadInt();
            optData.m_bd_iCurveEnd = ReadInt();
            optData.m_bd_swDgsMode = ReadSwitch();
            optData.m_bd_eDgsState = (DGS_STATE)ReadEnum();
            optData.m_bd_eProbeName = (PROBE_NAME)ReadEnum();
            optData.m_bd_fReflectDia_in = ReadFloat();
            optData.m_bd_fDeltaVK = ReadFloat();
            optData.m_bd_fDeltaVT = ReadFloat();
            optData.m_bd_fRegLevel_in = ReadFloat();
            optData.m_bd_fWarnLevel = ReadFloat();
            optData.m_bd_fAcvSpecimen_db_in = ReadFloat();
            optData.m_bd_fAcvCalBlock_db_in = ReadFloat();
            optData.m_bd_eProbeType = (PROBE_TYPE)ReadEnum();
            optData.m_bd_eReflectorType = (REFLECTOR_TYPE)ReadEnum();
            optData.m_bd_piWarningCurveData = ReadInt();
            optData.m_bd_stDgsCalculations = new cDGS_CALCULATIONS();
            ReadDGSCalculations(ref optData.m_bd_stDgsCalculations);
            // The AWS group follows the DGS record directly here. There is no state value before
            // it and no reference depth after it.
            optData.m_bd_iAws_RefLevelPercent = ReadInt();
            optData.m_bd_fAws_A = ReadFloat();
            optData.m_bd_fAws_B = ReadFloat();
            optData.m_bd_fAws_C = ReadFloat();
            optData.m_bd_fAws_D = ReadFloat();           
            optData.m_bd_eTvgMode = (TVG_MODE)ReadEnum();
            optData.m_bd_swBEA = ReadSwitch();
            optData.m_bd_swCndacZerodBLine = ReadSwitch();
            // Read at this point in this layout, and followed by two switches that the 650 block
            // does not have.
            optData.m_bd_eDacViewType = (EDacViewType)ReadEnum();
            optData.m_bd_swDac2080 = ReadSwitch();
            optData.m_bd_swGainCurve = ReadSwitch();
            optData.m_bd_fFutureAvailable25 = ReadFloat();
            optData.m_bd_fFutureAvailable24 = ReadFloat();
            optData.m_bd_fFutureAvailable23 = ReadFloat();
            optData.m_bd_fFutureAvailable22 = ReadFloat();
            optData.m_bd_fFutureAvailable21 = ReadFloat();
            optData.m_bd_fFutureAvailable20 = ReadFloat();
            optData.m_bd_fFutureAvailable19 = ReadFloat();
            optData.m_bd_fFutureAvailable18 = ReadFloat();
            optData.m_bd_fFutureAvailable17 = ReadFloat();
            optData.m_bd_fFutureAvailable16 = ReadFloat();
            optData.m_bd_fFutureAvailable15 = ReadFloat();
            optData.m_bd_fFutureAvailable14 = ReadFloat();
            optData.m_bd_fFutureAvailable13 = ReadFloat();
            optData.m_bd_fFutureAvailable12 = ReadFloat();
            optData.m_bd_fFutureAvailable11 = ReadFloat();
            optData.m_bd_fFutureAvailable10 = ReadFloat();
            optData.m_bd_fFutureAvailable9 = ReadFloat();
            optData.m_bd_fFutureAvailable8 = ReadFloat();
            optData.m_bd_fFutureAvailable7 = ReadFloat();
            optData.m_bd_fFutureAvailable6 = ReadFloat();
            optData.m_bd_fFutureAvailable5 = ReadFloat();
            optData.m_bd_fFutureAvailable4 = ReadFloat();
            optData.m_bd_fFutureAvailable3 = ReadFloat();
            optData.m_bd_fFutureAvailable2 = ReadFloat();
            optData.m_bd_fFutureAvailable1 = ReadFloat();
            // ReadIntLong reads four bytes, the same as ReadInt, so these ten fields take 40
            // bytes.
            optData.m_bd_i32FutureAvailable10 = ReadIntLong();
            optData.m_bd_i32FutureAvailable9 = ReadIntLong();
            optData.m_bd_i32FutureAvailable8 = ReadIntLong();
            optData.m_bd_i32FutureAvailable7 = ReadIntLong();
            optData.m_bd_i32FutureAvailable6 = ReadIntLong();
            optData.m_bd_i32FutureAvailable5 = ReadIntLong();
            optData.m_bd_i32FutureAvailable4 = ReadIntLong();
            optData.m_bd_i32FutureAvailable3 = ReadIntLong();
            optData.m_bd_i32FutureAvailable2 = ReadIntLong();
            optData.m_bd_i32FutureAvailable1 = ReadIntLong();
            // Ten booleans of four bytes each; only the first byte of each is tested.
            optData.m_bd_bFutureAvailable10 = ReadBool();
            optData.m_bd_bFutureAvailable9 = ReadBool();
            optData.m_bd_bFutureAvailable8 = ReadBool();
            optData.m_bd_bFutureAvailable7 = ReadBool();
            optData.m_bd_bFutureAvailable6 = ReadBool();
            optData.m_bd_bFutureAvailable5 = ReadBool();
            optData.m_bd_bFutureAvailable4 = ReadBool();
            optData.m_bd_bFutureAvailable3 = ReadBool();
            optData.m_bd_bFutureAvailable2 = ReadBool();
            optData.m_bd_bFutureAvailable1 = ReadBool();
            optData.m_bd_iFutureAvailable10 = ReadInt();
            optData.m_bd_iFutureAvailable9 = ReadInt();
            optData.m_bd_iFutureAvailable8 = ReadInt();
            optData.m_bd_iFutureAvailable7 = ReadInt();
            optData.m_bd_iFutureAvailable6 = ReadInt();
            optData.m_bd_iFutureAvailable5 = ReadInt();
            optData.m_bd_iFutureAvailable4 = ReadInt();
            optData.m_bd_iFutureAvailable3 = ReadInt();
            optData.m_bd_iFutureAvailable2 = ReadInt();
            optData.m_bd_iFutureAvailable1 = ReadInt();
        }

        /// <summary>
        /// Setup block of the DEVICE_EPOCH650 layout, read straight after the header. In order it
        /// holds: the 8-byte prefix, 46 floats, eleven 16-bit values, two skipped bytes, ten more
        /// 16-bit values, 45 enums, 49 switches, three gate records and the option block. Changing
        /// the count of any group shifts every field after it.
        /// </summary>
        private void ReadEpoch650SetupInfo()
        {

            // Allocated first because ReadStructInfo fills an existing object.
            m_MovieFileInfo.m_SetupData.m_StructInfo = new cStructInfo();
            ReadStructInfo(ref m_MovieFileInfo.m_SetupData.m_StructInfo);
            m_MovieFileInfo.m_SetupData.m_fGain = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fRefGain = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fScanDbGain = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fVelocity = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fRange_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fDelay_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fZero_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fAngle = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fThick = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fXValue = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fCscDia = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fPreZoomRange_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fPreZoomDelay_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fRawDataStart_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fRawDataLength_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fAlarmInterval_s = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fMultiFactor_us2thick = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fMultiFactor_thick2us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFrequency = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fCscAlpha = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fGifVelocity = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fPreIfRunRange = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fPreIfRunDelay = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fBScanLowWarningThick = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fBScanHighWarningThick = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fDBGridLowWarningThick = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fDBGridHighWarningThick = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fG2BeaGain = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fBScanTakeReadingEvery = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fBScanStartCoordinate = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fBScanEncoderPulses = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable15 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable14 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable13 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable12 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable11 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable10 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable9 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable8 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable7 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable6 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable5 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable4 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable3 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable2 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable1 = ReadFloat();
            // Eleven signed 16-bit fields (22 bytes) follow the floats.
            m_MovieFileInfo.m_SetupData.m_iReject = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iMeasurementRate = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iPulserWidth = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iEnergy = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iWaveformGridWidth = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iWaveformGridHeight = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iWaveformWidth = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iWaveformHeight = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_redMsrReadingBits = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_eFilterType_French = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_eXducerCurrent = ReadInt16();
            // Two bytes after the eleventh 16-bit value belong to no field. Counting from the
            // start of the block, 8 + 46×4 + 22 = 214, so the skip brings the position to 216
            // before the next ten 16-bit values.
            ReadBuffer(2);
            m_MovieFileInfo.m_SetupData.m_i16FutureAvailable10 = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_i16FutureAvailable9 = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_i16FutureAvailable8 = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_i16FutureAvailable7 = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_i16FutureAvailable6 = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_i16FutureAvailable5 = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_i16FutureAvailable4 = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_i16FutureAvailable3 = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_i16FutureAvailable2 = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_i16FutureAvailable1 = ReadInt16();
            // Forty-five four-byte enums run from here up to the switches, the last fifteen of
            // them reserved.
            m_MovieFileInfo.m_SetupData.m_eScreenType = (EScreenType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eReadingSelMode = (EReadingMode)ReadEnum();

            m_MovieFileInfo.m_SetupData.m_eReading1Type = (EReadingType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eReading2Type = (EReadingType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eReading3Type = (EReadingType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eReading4Type = (EReadingType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eReading5Type = (EReadingType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eUnitType = (EUnitType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eVelocityUnitType = (EUnitType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eThicknessResType = (EResolutionType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eAmplitudeResType = (EResolutionType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eXAxisScaleType = (EXAxisScaleType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eYAxisScaleType = (EYAxisScaleType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eRectifyType = (RECTIFY_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eDampType = (DAMP_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eTransModeType = (MODE_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_ePulserType = (PULSER_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFilterType = (FILTER_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFilterGroup = (EFilterGroup)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eHostMeasTrigType = (HOST_MEAS_TRIG_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eCscMode = (ECscMode)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eWaveformAveraging = (EWaveformAveraging)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eAscanMode = (EAscanMode)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eBScanGridSize = (EGridSize)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eBScanDirection = (EScanDirection)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eBScanDisplayColor = (EDisplayColor)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eDBGridDisplayColor = (EDisplayColor)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eDBGridSize = (EGridSize)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eBScanMode = (EScanMode)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable15 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable14 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable13 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable12 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable11 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable10 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable9 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable8 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable7 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable6 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable5 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable4 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable3 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable2 = ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFutureAvailable1 = ReadEnum();
            // Forty-nine four-byte switches, the last fifteen of them reserved.
            m_MovieFileInfo.m_SetupData.m_swRefGain = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swPeakMemory = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swScanning = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFreeze = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swZoom = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swAws = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swBaselineCal = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swAlarmBeep = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swBaselineBreak = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swMeasEnable = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swPeakReset = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFilledLive = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFilledPeak = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swManualPrf = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swGetRawData = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swCompositeAlarm = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swReceiverPowerStrobe = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swSRamPowerStrobe = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swAnalogPowerEnable = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swHighVoltagePowerStrobe = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swAToDPowerStrobe = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swApi5ue = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swPeakHold = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swEss = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swCscStatusOk = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swTemplate = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swInternalTest = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swGateIfRun = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swCorrosionGage = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swBScan = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swDBGrid = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swCorrosionAutoMode = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swCurveConnectZero = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swBScanStopOnLos = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable15 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable14 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable13 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable12 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable11 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable10 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable9 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable8 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable7 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable6 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable5 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable4 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable3 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable2 = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFutureAvailable1 = ReadSwitch();
            // Three gate records of 68 bytes each. ReadGateData replaces each field with a new
            // object.
            ReadGateData(ref m_MovieFileInfo.m_SetupData.m_Gate1Data);
            ReadGateData(ref m_MovieFileInfo.m_SetupData.m_Gate2Data);
            ReadGateData(ref m_MovieFileInfo.m_SetupData.m_GateifData);           
            m_MovieFileInfo.m_SetupData.m_optData = new cOptData();
            // The option block is the last part of the setup block. The frame data starts right
            // after it.
            ReadEpoch650STOptData(ref m_MovieFileInfo.m_SetupData.m_optData);
        }

        /// <summary>
        /// Setup block of the DEVICE_6LT layout. Compared with the 650 block it has 23 floats
        /// before the 16-bit values, the two skipped bytes in a different place, a second damping
        /// value, a second transmission mode, a pulser selection and a corrosion mode, and no
        /// B-scan enums. It has 31 switches, then 40 reserved floats, 40 reserved integers, two
        /// gate records instead of three, and the 6LT option block.
        /// </summary>
        private void Read6LTSetupInfo()
        {

            m_MovieFileInfo.m_SetupData.m_StructInfo = new cStructInfo();
            ReadStructInfo(ref m_MovieFileInfo.m_SetupData.m_StructInfo);
            m_MovieFileInfo.m_SetupData.m_fGain = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fRefGain = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fScanDbGain = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fVelocity = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fRange_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fDelay_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fZero_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fAngle = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fThick = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fXValue = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fCscDia = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fPreZoomRange_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fPreZoomDelay_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fRawDataStart_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fRawDataLength_us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fAlarmInterval_s = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fMultiFactor_us2thick = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fMultiFactor_thick2us = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFrequency = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fCscAlpha = ReadFloat();
            // The floats that sit between m_fCscAlpha and m_fDBGridLowWarningThick in the 650
            // layout are not present here, so the DB-grid warning values follow the CSC value
            // directly.
            m_MovieFileInfo.m_SetupData.m_fDBGridLowWarningThick = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fDBGridHighWarningThick = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fG2BeaGain = ReadFloat();           
            m_MovieFileInfo.m_SetupData.m_iReject = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iMeasurementRate = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iPulserWidth = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iEnergy = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iWaveformGridWidth = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iWaveformGridHeight = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iWaveformWidth = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_iWaveformHeight = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_redMsrReadingBits = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_eFilterType_French = ReadInt16();
            m_MovieFileInfo.m_SetupData.m_eXducerCurrent = ReadInt16();          
            // Unlike the 650 block, no bytes are skipped straight after the eleven 16-bit values;
            // these two enums come first.
            m_MovieFileInfo.m_SetupData.m_eScreenType = (EScreenType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eReadingSelMode = (EReadingMode)ReadEnum();
            // Here the two skipped bytes come after the screen type and the reading mode. Counting
            // from the start of the block, 8 + 23×4 + 22 + 8 = 130, so the skip moves the position
            // to 132.
            ReadBuffer(2);
            // The five reading types use E6LTReadingType rather than EReadingType, at the same
            // four bytes each.
            m_MovieFileInfo.m_SetupData.m_e6LTReading1Type = (E6LTReadingType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_e6LTReading2Type = (E6LTReadingType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_e6LTReading3Type = (E6LTReadingType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_e6LTReading4Type = (E6LTReadingType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_e6LTReading5Type = (E6LTReadingType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eUnitType = (EUnitType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eVelocityUnitType = (EUnitType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eThicknessResType = (EResolutionType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eAmplitudeResType = (EResolutionType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eXAxisScaleType = (EXAxisScaleType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eYAxisScaleType = (EYAxisScaleType)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eRectifyType = (RECTIFY_TYPE)ReadEnum();

            m_MovieFileInfo.m_SetupData.m_eDampType = (DAMP_TYPE)ReadEnum();
            // The second damping value, the second transmission mode and the pulser selection
            // below exist only in this layout.
            m_MovieFileInfo.m_SetupData.m_eDampType2 = (DAMP_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eTransModeType = (MODE_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eTransModeType2 = (MODE_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_ePulserSelect = (PULSER_SELECT)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_ePulserType = (PULSER_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFilterType = (FILTER_TYPE)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eFilterGroup = (EFilterGroup)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eHostMeasTrigType = (HOST_MEAS_TRIG_TYPE)ReadEnum();

            m_MovieFileInfo.m_SetupData.m_eCscMode = (ECscMode)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eWaveformAveraging = (EWaveformAveraging)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eAscanMode = (EAscanMode)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eCorrosionMode = (ECorrosionMode)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eDBGridDisplayColor = (EDisplayColor)ReadEnum();
            m_MovieFileInfo.m_SetupData.m_eDBGridSize = (EGridSize)ReadEnum();

            // Thirty-one switches with no reserved ones among them. The reserved values in this
            // layout come after the switches, as floats and integers.
            m_MovieFileInfo.m_SetupData.m_swRefGain = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swPeakMemory = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swScanning = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFreeze = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swZoom = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swAws = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swBaselineCal = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swAlarmBeep = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swBaselineBreak = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swMeasEnable = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swPeakReset = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFilledLive = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swFilledPeak = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swManualPrf = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swGetRawData = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swCompositeAlarm = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swReceiverPowerStrobe = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swSRamPowerStrobe = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swAnalogPowerEnable = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swHighVoltagePowerStrobe = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swReceiverDiffAmpPowerStrobe = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swAToDPowerStrobe = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swPeakHold = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swEss = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swCscStatusOk = ReadSwitch();            
            m_MovieFileInfo.m_SetupData.m_swInternalTest = ReadSwitch();            
            m_MovieFileInfo.m_SetupData.m_swCorrosionGage = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swDBGrid = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swCorrosionAutoMode = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swCurveConnectZero = ReadSwitch();
            m_MovieFileInfo.m_SetupData.m_swPullOutMode = ReadSwitch();
            // Eighty reserved values follow: 40 floats and then 40 four-byte integers, 320 bytes
            // in total.
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable40 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable39 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable38 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable37 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable36 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable35 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable34 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable33 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable32 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable31 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable30 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable29 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable28 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable27 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable26 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable25 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable24 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable23 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable22 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable21 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable20 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable19 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable18 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable17 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable16 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable15 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable14 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable13 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable12 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable11 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable10 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable9 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable8 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable7 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable6 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable5 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable4 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable3 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable2 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_fFutureAvailable1 = ReadFloat();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable40 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable39 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable38 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable37 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable36 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable35 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable34 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable33 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable32 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable31 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable30 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable29 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable28 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable27 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable26 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable25 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable24 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable23 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable22 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable21 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable20 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable19 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable18 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable17 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable16 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable15 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable14 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable13 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable12 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable11 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable10 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable9 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable8 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable7 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable6 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable5 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable4 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable3 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable2 = ReadInt();
            m_MovieFileInfo.m_SetupData.m_iFutureAvailable1 = ReadInt();
            // Only two gate records here. The third gate that the 650 setup block reads is not
            // part of this layout.
            ReadGateData(ref m_MovieFileInfo.m_SetupData.m_Gate1Data);
            ReadGateData(ref m_MovieFileInfo.m_SetupData.m_Gate2Data);

            m_MovieFileInfo.m_SetupData.m_optData = new cOptData();
            Read6LTSTOptData(ref m_MovieFileInfo.m_SetupData.m_optData);
        }

        /// <summary>
        /// Live measurement record for one gate in a DEVICE_EPOCH650 frame, 68 bytes: eight floats,
        /// two integers, three floats, two integers and two switches. The corrosion sound path
        /// comes after the two curve integers and the switches come last. Read6LTMeasGateRealTime
        /// uses a different order and length, so the two are not interchangeable. Each call
        /// replaces the caller's field with a new cMeasGateRealTime.
        /// </summary>
        private void ReadEpoch650MeasGateRealTime(ref cMeasGateRealTime measGRT)
        {
           
                measGRT = new cMeasGateRealTime();

                measGRT.m_fGateAmplitude_pct = ReadFloat();

                measGRT.m_fGateMinAmplitude_pct = ReadFloat();
                measGRT.m_fGateMaxAmplitude_pct = ReadFloat();
                measGRT.m_fGateSoundPath_us = ReadFloat();
                measGRT.m_fGateMinDepth_us = ReadFloat();
                measGRT.m_fGateMaxDepth_us = ReadFloat();
                measGRT.m_fGateCurveRatio = ReadFloat();
                measGRT.m_fGatePeakDepth_us = ReadFloat();
										// The two curve integers come before the corrosion sound
										// path in this layout.
										measGRT.m_iGateCurvePosition = ReadInt();
										measGRT.m_iGateCurveHeight = ReadInt();
										measGRT.m_fGateSoundPath_Corrosion_us = ReadFloat();
										measGRT.m_fFutureAvailable2 = ReadFloat();
										measGRT.m_fFutureAvailable1 = ReadFloat();
										measGRT.m_iFutureAvailable2 = ReadInt();
										measGRT.m_iFutureAvailable1 = ReadInt();
                // The two switches close this record. The next gate's record starts directly after
                // them.
                measGRT.m_swGateCrossing = ReadSwitch();
                measGRT.m_swGateAlarmTriggered = ReadSwitch(); 
        }

        /// <summary>
        /// Live measurement record for one gate in a DEVICE_6LT frame, 92 bytes: eight floats, the
        /// corrosion sound path, two curve integers, the two switches, then five reserved floats
        /// and five reserved integers. Each call replaces the caller's field with a new
        /// cMeasGateRealTime.
        /// </summary>
        private void Read6LTMeasGateRealTime(ref cMeasGateRealTime measGRT)
        {

            measGRT = new cMeasGateRealTime();

            measGRT.m_fGateAmplitude_pct = ReadFloat();

            measGRT.m_fGateMinAmplitude_pct = ReadFloat();
            measGRT.m_fGateMaxAmplitude_pct = ReadFloat();
            measGRT.m_fGateSoundPath_us = ReadFloat();
            measGRT.m_fGateMinDepth_us = ReadFloat();
            measGRT.m_fGateMaxDepth_us = ReadFloat();
            measGRT.m_fGateCurveRatio = ReadFloat();
            measGRT.m_fGatePeakDepth_us = ReadFloat();

            // Here the corrosion sound path comes before the curve integers, the reverse of the
            // 650 record.
            measGRT.m_fGateSoundPath_Corrosion_us = ReadFloat();

            measGRT.m_iGateCurvePosition = ReadInt();
            measGRT.m_iGateCurveHeight = ReadInt();

            // The switches sit in the middle of this record, before the reserved values, not at
            // its end.
            measGRT.m_swGateCrossing = ReadSwitch();
            measGRT.m_swGateAlarmTriggered = ReadSwitch();

            measGRT.m_fFutureAvailable5 = ReadFloat();
            measGRT.m_fFutureAvailable4 = ReadFloat();
            measGRT.m_fFutureAvailable3 = ReadFloat();
            measGRT.m_fFutureAvailable2 = ReadFloat();
            measGRT.m_fFutureAvailable1 = ReadFloat();
            measGRT.m_iFutureAvailable5 = ReadInt();
            measGRT.m_iFutureAvailable4 = ReadInt();
            measGRT.m_iFutureAvailable3 = ReadInt();
            measGRT.m_iFutureAvailable2 = ReadInt();
            measGRT.m_iFutureAvailable1 = ReadInt();
        }

        /// <summary>
        /// Reads one frame's waveform, which has the same layout for both devices: a four-byte time
        /// value, then four arrays of Constants.MAX_WAVEFORM_LEN single bytes each. A frame's
        /// waveform therefore takes 4 + 4 × MAX_WAVEFORM_LEN bytes, and each sample is stored as a
        /// uint from 0 to 255.
        /// </summary>
        private void ReadWaveformData(ref cWaveformData waveformData)
        {
            try
            {
                // ReadIntLong is a four-byte read, like ReadInt.
                waveformData.m_iTimeInMillisec = ReadIntLong();
               
                // Each array is allocated at the full fixed length and filled one byte per sample;
                // the file gives no per-frame sample count.
                waveformData.m_iMaxData = new uint[Constants.MAX_WAVEFORM_LEN];
                for (int i = 0; i < Constants.MAX_WAVEFORM_LEN; i++)
                {                   
                    waveformData.m_iMaxData[i] = ReadInt8();
                }
                waveformData.m_iMinData = new uint[Constants.MAX_WAVEFORM_LEN];
                for (int i = 0; i < Constants.MAX_WAVEFORM_LEN; i++)
                {                   
                    waveformData.m_iMinData[i] = ReadInt8();
                }

                waveformData.m_iPeakmemMaxData = new uint[Constants.MAX_WAVEFORM_LEN];
                for (int i = 0; i < Constants.MAX_WAVEFORM_LEN; i++)
                {
                    waveformData.m_iPeakmemMaxData[i] = ReadInt8();
                }
                waveformData.m_iPeakmemMinData = new uint[Constants.MAX_WAVEFORM_LEN];
                for (int i = 0; i < Constants.MAX_WAVEFORM_LEN; i++)
                {
                    waveformData.m_iPeakmemMinData[i] = ReadInt8();
                }
            }
            catch (System.Exception eSysEx)
            {
                // The exception is shown here and not rethrown. ReadVideoFileBlock therefore still
                // returns the block, and ReadEpochMovieContents goes on to the next record from
                // wherever the stream stopped.
                Global.DisplayError(eSysEx);
            }
        }        

        /// <summary>
        /// Results block of a DEVICE_EPOCH650 frame: the 8-byte prefix, five readings and three
        /// gains (32 bytes), two leg enums (8), three live gate records (3 × 68) and three gate
        /// records (3 × 68). In total 8 + 32 + 8 + 204 + 204 = 456 bytes.
        /// </summary>
        private void ReadEpoch650ResultsData(ref cResultsData resultData)
        {
            // Allocated here because ReadStructInfo fills an existing object.
            resultData.m_StructInfo = new cStructInfo();
            ReadStructInfo(ref resultData.m_StructInfo);
            resultData.m_fReading1 = ReadFloat();
            resultData.m_fReading2 = ReadFloat();
            resultData.m_fReading3 = ReadFloat();
            resultData.m_fReading4 = ReadFloat();
            resultData.m_fReading5 = ReadFloat();
            resultData.m_fGain = ReadFloat();
            resultData.m_fRefGain = ReadFloat();
            resultData.m_fScanDbGain = ReadFloat();
            resultData.m_eLegGate1 = (LEG_TYPE)ReadEnum();
            resultData.m_eLegGate2 = (LEG_TYPE)ReadEnum();
            // The live records are read for gate 1, gate 2 and then the third gate, the same order
            // that the gate settings below use.
            ReadEpoch650MeasGateRealTime(ref resultData.m_MeasGate1RealTime);
            ReadEpoch650MeasGateRealTime(ref resultData.m_MeasGate2RealTime);
            ReadEpoch650MeasGateRealTime(ref resultData.m_MeasGateifRealTime);
            ReadGateData(ref resultData.m_Gate1Data);
            ReadGateData(ref resultData.m_Gate2Data);
            ReadGateData(ref resultData.m_GateifData);
        }

        /// <summary>
        /// Results block of a DEVICE_6LT frame: the prefix, 32 bytes of readings and gains, two leg
        /// enums, two live gate records (2 × 92), two gate records (2 × 68) and 16 reserved bytes.
        /// In total 8 + 32 + 8 + 184 + 136 + 16 = 384 bytes.
        /// </summary>
        private void Read6LTResultsData(ref cResultsData resultData)
        {
            resultData.m_StructInfo = new cStructInfo();
            ReadStructInfo(ref resultData.m_StructInfo);
            resultData.m_fReading1 = ReadFloat();
            resultData.m_fReading2 = ReadFloat();
            resultData.m_fReading3 = ReadFloat();
            resultData.m_fReading4 = ReadFloat();
            resultData.m_fReading5 = ReadFloat();
            resultData.m_fGain = ReadFloat();
            resultData.m_fRefGain = ReadFloat();
            resultData.m_fScanDbGain = ReadFloat();
            resultData.m_eLegGate1 = (LEG_TYPE)ReadEnum();
            resultData.m_eLegGate2 = (LEG_TYPE)ReadEnum();
            // Only two live gate records in this layout, both read with the 92-byte 6LT reader.
            Read6LTMeasGateRealTime(ref resultData.m_MeasGate1RealTime);
            Read6LTMeasGateRealTime(ref resultData.m_MeasGate2RealTime);
            ReadGateData(ref resultData.m_Gate1Data);
            ReadGateData(ref resultData.m_Gate2Data);
            resultData.m_fFutureAvailable2 = ReadFloat();
            resultData.m_fFutureAvailable1 = ReadFloat();
            resultData.m_iFutureAvailable2 = ReadInt();
            resultData.m_iFutureAvailable1 = ReadInt();
        }


        /// <summary>
        /// Builds one frame. The results layout follows the model detected from the header, and the
        /// waveform that comes after is the same for both models. m_bFlag always starts false here;
        /// RtDisplay.setupGageMovie sets it from the header's flag table.
        /// </summary>
        private cVideoFileBlock ReadVideoFileBlock()
        {
            cVideoFileBlock VideoFileBlock = new cVideoFileBlock();
           
            VideoFileBlock.m_bFlag = false;

            VideoFileBlock.m_ResultsData = new cResultsData();

            // The device type from the header is the only thing that picks the results layout. The
            // two layouts are 456 and 384 bytes long, so a wrongly detected model puts every frame
            // after the first out of step.
            if (m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT)
            {
                Read6LTResultsData(ref VideoFileBlock.m_ResultsData);
            }
            else
            {
                ReadEpoch650ResultsData(ref VideoFileBlock.m_ResultsData);
            }

            // The waveform follows the results directly, with no marker between them.
            VideoFileBlock.m_WaveformData = new cWaveformData();

            ReadWaveformData(ref VideoFileBlock.m_WaveformData);
            
            return VideoFileBlock;
        }

        /// <summary>
        /// Reads exactly m_iTotalVideoRecordCount_vh frames back to back. The file holds no
        /// per-frame size or marker, so the count and the per-frame layout together decide where
        /// each frame starts. A count of zero or less reads no frames at all.
        /// </summary>
        private void ReadEpochMovieContents()
        {
            for (int i = 0; i < m_MovieFileInfo.m_VideoHeader.m_iTotalVideoRecordCount_vh; i++)
            {
                // Each frame is added in file order, right after it is read.
                cVideoFileBlock videoBlock = ReadVideoFileBlock();
             
                m_MovieFileInfo.m_VideoBlockList.Add(videoBlock);
            }          
        }

        /// <summary>
        /// Entry point. It returns false only when the path names no existing file; File.Exists
        /// also gives false for a null or empty path. Once the file is open it returns true even
        /// after an exception, which is caught, shown through Global.DisplayError and not rethrown.
        /// In that case m_MovieFileInfo holds whatever was read up to the failure.
        /// </summary>
        public bool ReadFile()
        {            
            try
            {                
                m_strMovieFilename = strMovieFilename;
                if (!File.Exists(m_strMovieFilename))
                {                                        
                    return false;
                }
                // FileMode.Open requires the file to exist. It is opened for reading only, so a
                // read-only file, or one that another program only reads, can be read too.
                m_Reader = new BinaryReader(File.Open(m_strMovieFilename, FileMode.Open, FileAccess.Read, FileShare.Read));

                // Header first, because it sets m_eDeviceType; then the setup block that matches
                // that device; then the frames. This order follows the file and cannot change,
                // since each reader carries on from where the previous one stopped.
                ReadHeaderInfo();
                if (m_MovieFileInfo.m_eDeviceType == EDeviceType.DEVICE_6LT)
                {
                    Read6LTSetupInfo();
                }
                else
                {
                    ReadEpoch650SetupInfo();
                }
                ReadEpochMovieContents();

                // Closing the BinaryReader also closes the FileStream under it. Any bytes after
                // the last frame are left unread.
                m_Reader.Close();
               
            }
            catch (System.Exception eSysEx)
            {
                // Closes the reader if one has been assigned, so the file handle is released after
                // a failed parse. When File.Open itself fails on the first call, m_Reader is still
                // null and this step is skipped.
                if (m_Reader != null)
                    m_Reader.Close();
                Global.DisplayError(eSysEx);
            }
            // Reached after both a clean read and a caught exception, which is why true does not
            // by itself mean the file was fully parsed.
            return true;
        }
    }
}
