// Stand-in for the AviFile library, which no package registry serves. It writes a real
// uncompressed AVI (RIFF) file: one video stream of 24-bit frames, with an idx1 index, that
// players open. Only the members the program calls are here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace AviFile
{
    /// <summary>
    /// One AVI file being written; Close finishes the headers and the index.
    /// </summary>
    public class AviManager
    {
        private FileStream m_File;
        private BinaryWriter m_Writer;
        private VideoStream m_Stream;

        public AviManager(string strFileName, bool bOpenExisting)
        {
            m_File = new FileStream(strFileName, bOpenExisting ? FileMode.Open : FileMode.Create, FileAccess.ReadWrite);
            m_Writer = new BinaryWriter(m_File);
        }

        /// <summary>
        /// Starts the file's one video stream with firstFrame as its first frame; every frame
        /// has the first one's size. The compressed flag is taken but frames are always stored
        /// uncompressed.
        /// </summary>
        public VideoStream AddVideoStream(bool bCompressed, double dFrameRate, Bitmap firstFrame)
        {
            m_Stream = new VideoStream(m_Writer, dFrameRate, firstFrame.Width, firstFrame.Height);
            m_Stream.AddFrame(firstFrame);
            return m_Stream;
        }

        public void Close()
        {
            if (m_Stream != null)
                m_Stream.Finish();
            m_Writer.Close();
        }
    }

    public class VideoStream
    {
        private const int AVIF_HASINDEX = 0x10;
        private const int AVIIF_KEYFRAME = 0x10;
        private const int RATE_SCALE = 1000;

        private readonly BinaryWriter m_Writer;
        private readonly int m_iWidth;
        private readonly int m_iHeight;
        private readonly int m_iFrameSize;
        private readonly int m_iRate;
        private readonly List<long> m_FrameOffsets = new List<long>();
        private long m_lMoviStart;

        internal VideoStream(BinaryWriter writer, double dFrameRate, int iWidth, int iHeight)
        {
            m_Writer = writer;
            m_iWidth = iWidth;
            m_iHeight = iHeight;
            m_iFrameSize = RowSize * iHeight;
            m_iRate = Math.Max(1, (int)Math.Round(dFrameRate * RATE_SCALE));
            WriteHeaders();
        }

        private int RowSize { get { return (m_iWidth * 3 + 3) & ~3; } }

        /// <summary>
        /// Appends one frame, stored bottom-up as a 24-bit DIB.
        /// </summary>
        public void AddFrame(Bitmap frame)
        {
            byte[] data = new byte[m_iFrameSize];
            BitmapData bits = frame.LockBits(new Rectangle(0, 0, m_iWidth, m_iHeight),
                ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
            try
            {
                for (int y = 0; y < m_iHeight; y++)
                    Marshal.Copy(new IntPtr(bits.Scan0.ToInt64() + (long)y * bits.Stride), data,
                        (m_iHeight - 1 - y) * RowSize, m_iWidth * 3);
            }
            finally
            {
                frame.UnlockBits(bits);
            }
            m_FrameOffsets.Add(m_Writer.BaseStream.Position - m_lMoviStart);
            WriteFourCC("00db");
            m_Writer.Write(m_iFrameSize);
            m_Writer.Write(data);
        }

        private void WriteHeaders()
        {
            WriteFourCC("RIFF"); m_Writer.Write(0); WriteFourCC("AVI ");
            WriteFourCC("LIST"); m_Writer.Write(4 + 64 + 12 + 64 + 48); WriteFourCC("hdrl");
            WriteFourCC("avih"); m_Writer.Write(56);
            m_Writer.Write((int)(1000000L * RATE_SCALE / m_iRate));   // microseconds a frame
            m_Writer.Write((int)Math.Min(int.MaxValue, (long)m_iFrameSize * m_iRate / RATE_SCALE));
            m_Writer.Write(0);                 // padding granularity
            m_Writer.Write(AVIF_HASINDEX);
            m_Writer.Write(0);                 // total frames, set by Finish
            m_Writer.Write(0);                 // initial frames
            m_Writer.Write(1);                 // streams
            m_Writer.Write(m_iFrameSize);
            m_Writer.Write(m_iWidth);
            m_Writer.Write(m_iHeight);
            m_Writer.Write(new byte[16]);
            WriteFourCC("LIST"); m_Writer.Write(4 + 64 + 48); WriteFourCC("strl");
            WriteFourCC("strh"); m_Writer.Write(56);
            WriteFourCC("vids"); WriteFourCC("DIB ");
            m_Writer.Write(0);                 // flags
            m_Writer.Write(0);                 // priority and language
            m_Writer.Write(0);                 // initial frames
            m_Writer.Write(RATE_SCALE);
            m_Writer.Write(m_iRate);
            m_Writer.Write(0);                 // start
            m_Writer.Write(0);                 // length in frames, set by Finish
            m_Writer.Write(m_iFrameSize);
            m_Writer.Write(-1);                // quality
            m_Writer.Write(m_iFrameSize);      // sample size
            m_Writer.Write((short)0); m_Writer.Write((short)0);
            m_Writer.Write((short)m_iWidth); m_Writer.Write((short)m_iHeight);
            WriteFourCC("strf"); m_Writer.Write(40);
            m_Writer.Write(40);                // BITMAPINFOHEADER size
            m_Writer.Write(m_iWidth);
            m_Writer.Write(m_iHeight);
            m_Writer.Write((short)1);          // planes
            m_Writer.Write((short)24);         // bits a pixel
            m_Writer.Write(0);                 // BI_RGB
            m_Writer.Write(m_iFrameSize);
            m_Writer.Write(new byte[16]);
            WriteFourCC("LIST"); m_Writer.Write(0);
            m_lMoviStart = m_Writer.BaseStream.Position;
            WriteFourCC("movi");
        }

        /// <summary>
        /// Writes the index and fills in the sizes and counts the headers left open.
        /// </summary>
        internal void Finish()
        {
            Stream stream = m_Writer.BaseStream;
            long lMoviEnd = stream.Position;
            WriteFourCC("idx1");
            m_Writer.Write(m_FrameOffsets.Count * 16);
            foreach (long lOffset in m_FrameOffsets)
            {
                WriteFourCC("00db");
                m_Writer.Write(AVIIF_KEYFRAME);
                m_Writer.Write((int)lOffset);
                m_Writer.Write(m_iFrameSize);
            }
            long lEnd = stream.Position;
            Patch(4, (int)(lEnd - 8));
            Patch(48, m_FrameOffsets.Count);                        // avih total frames
            Patch(140, m_FrameOffsets.Count);                       // strh length
            Patch(m_lMoviStart - 4, (int)(lMoviEnd - m_lMoviStart));
            stream.Seek(lEnd, SeekOrigin.Begin);
        }

        private void Patch(long lPosition, int iValue)
        {
            m_Writer.BaseStream.Seek(lPosition, SeekOrigin.Begin);
            m_Writer.Write(iValue);
        }

        private void WriteFourCC(string strCode)
        {
            m_Writer.Write(System.Text.Encoding.ASCII.GetBytes(strCode));
        }
    }
}
