/*
 * VidFile assembles a .VID image in memory and writes it out in one step. Header has a fixed size,
 * while Setup and each frame's results block are sized by the model flag given to the constructor.
 * Tests change fields through the static setters and AddFrame. Save then fills in the record count
 * and writes the header, the setup and the frames in that order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GageViewMovie.Tests
{
    /// <summary>
    /// Writes a .VID recording in the layout cGageMovieFile reads: the header, one setup block and
    /// the frames, each field at its byte offset. Fields left alone are zero.
    /// </summary>
    internal class VidFile
    {
        /// <summary>
        /// Each frame is a results block followed by a waveform block. That makes 456 + 2564 = 3020
        /// bytes for the 650 and 384 + 2564 = 2948 bytes for the 6LT.
        /// </summary>
        public const int HEADER_SIZE = 1432;
        public const int SETUP_650_SIZE = 1848;
        public const int SETUP_6LT_SIZE = 1884;
        public const int RESULTS_650_SIZE = 456;
        public const int RESULTS_6LT_SIZE = 384;
        public const int WAVEFORM_SIZE = 2564;
        /// <summary>
        /// AddFrame writes a 4-byte time plus two runs of 640 samples, which is 1284 bytes, so the
        /// last 1280 bytes of each waveform block stay zero.
        /// </summary>
        public const int SAMPLES = 640;

        // Header offsets.
        public const int VIDEO_NAME = 0;
        public const int DESCRIPTION = 66;
        public const int RECORD_COUNT = 348;
        public const int FLAG_COUNT = 356;
        /// <summary>
        /// Flag entries are 4 bytes each starting at 360, so entries past (1160 - 360) / 4 = 200
        /// would run into MODEL_NAME.
        /// </summary>
        public const int FLAG_TABLE = 360;
        public const int MODEL_NAME = 1160;

        // Setup offsets in the Epoch 650 layout.
        public const int VELOCITY = 20;
        /// <summary>
        /// Only the waveform width fields have separate 6LT offsets. The constructor writes
        /// RANGE_US at the same offset in both layouts.
        /// </summary>
        public const int RANGE_US = 24;
        public const int WAVEFORM_GRID_WIDTH = 200;
        public const int WAVEFORM_WIDTH = 204;
        public const int WAVEFORM_GRID_WIDTH_6LT = 108;
        public const int WAVEFORM_WIDTH_6LT = 112;
        public const int SW_API5UE = 496;
        public const int DAC_TYPE = 812;
        public const int DAC_POINT_COUNT = 820;
        public const int DAC_AMP_PCT = 824;
        public const int SW_TVG = 1028;
        public const int TVG_TIME = 1072;
        public const int CURVE_END = 1504;
        public const int SW_DGS_MODE = 1508;
        public const int WARN_LEVEL = 1536;
        public const int DGS_NEAR_FIELD = 1572;
        public const int DGS_G = 1576;
        public const int API_AMAX_X_MSR = 1676;

        /// <summary>
        /// The model flag picks the setup size, the results size and the width offsets.
        /// </summary>
        public readonly bool m_b6LT;
        public readonly byte[] Header = new byte[HEADER_SIZE];
        public readonly byte[] Setup;
        private readonly List<byte[]> m_Frames = new List<byte[]>();

        public VidFile(bool b6LT)
        {
            m_b6LT = b6LT;
            Setup = new byte[b6LT ? SETUP_6LT_SIZE : SETUP_650_SIZE];
            SetString(Header, MODEL_NAME, b6LT ? "Epoch 6LT" : "Epoch 650");
            SetShort(Setup, b6LT ? WAVEFORM_WIDTH_6LT : WAVEFORM_WIDTH, 500);
            SetShort(Setup, b6LT ? WAVEFORM_GRID_WIDTH_6LT : WAVEFORM_GRID_WIDTH, 465);
            SetFloat(Setup, RANGE_US, 10f);
        }

        /// <summary>
        /// Strings are stored as two bytes a character.
        /// </summary>
        public static void SetString(byte[] block, int iOffset, string strValue)
        {
            // Encoding.Unicode is UTF-16 little-endian, and no terminator is written, so any
            // unused bytes after the text stay zero. CopyTo throws if the bytes would run past the
            // end of the block.
            Encoding.Unicode.GetBytes(strValue).CopyTo(block, iOffset);
        }

        public static void SetInt(byte[] block, int iOffset, int iValue)
        {
            // BitConverter uses the machine's byte order, which is little-endian on the usual
            // platforms.
            BitConverter.GetBytes(iValue).CopyTo(block, iOffset);
        }

        public static void SetShort(byte[] block, int iOffset, short iValue)
        {
            BitConverter.GetBytes(iValue).CopyTo(block, iOffset);
        }

        public static void SetFloat(byte[] block, int iOffset, float fValue)
        {
            BitConverter.GetBytes(fValue).CopyTo(block, iOffset);
        }

        public void SetFlags(params int[] records)
        {
            // A second call with fewer records lowers the count but leaves the older entries
            // beyond it in the table.
            SetInt(Header, FLAG_COUNT, records.Length);
            for (int i = 0; i < records.Length; i++)
                SetInt(Header, FLAG_TABLE + 4 * i, records[i]);
        }

        /// <summary>
        /// Adds a frame recorded at iTimeMs whose live trace is sample(i) at point i.
        /// </summary>
        public void AddFrame(int iTimeMs, Func<int, byte> sample)
        {
            int iResults = m_b6LT ? RESULTS_6LT_SIZE : RESULTS_650_SIZE;
            byte[] frame = new byte[iResults + WAVEFORM_SIZE];
            // The time goes in the first four bytes of the waveform block, right after the
            // results.
            SetInt(frame, iResults, iTimeMs);
            for (int i = 0; i < SAMPLES; i++)
            {
                // The same sample goes into both consecutive 640-byte runs, so both traces are
                // identical.
                frame[iResults + 4 + i] = sample(i);
                frame[iResults + 4 + SAMPLES + i] = sample(i);
            }
            m_Frames.Add(frame);
        }

        public string Save(string strPath)
        {
            // The record count is set only at save time, so frames added before any Save call are
            // counted.
            SetInt(Header, RECORD_COUNT, m_Frames.Count);
            using (FileStream file = File.Create(strPath))
            {
                file.Write(Header, 0, Header.Length);
                file.Write(Setup, 0, Setup.Length);
                foreach (byte[] frame in m_Frames)
                    file.Write(frame, 0, frame.Length);
            }
            return strPath;
        }

        public static string TempDir()
        {
            // A new GUID per call gives each caller its own empty directory.
            string strDir = Path.Combine(Path.GetTempPath(), "gvv-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(strDir);
            return strDir;
        }
    }
}
