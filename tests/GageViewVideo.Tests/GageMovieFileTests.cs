/*
 * Writes a recording in each device layout with VidFile and reads it back through
 * cGageMovieFile.ReadFile. The header texts, device type, waveform width, frames and record flags
 * must come back as written. A path with no file behind it must make ReadFile return false instead
 * of throwing.
 */
using System.IO;
using Xunit;

namespace GageViewMovie.Tests
{
    public class GageMovieFileTests
    {
        private static cGageMovieFile Read(string strPath)
        {
            cGageMovieFile movie = new cGageMovieFile();
            movie.strMovieFilename = strPath;
            Assert.True(movie.ReadFile());
            return movie;
        }

        [Theory]
        [InlineData(false, EDeviceType.DEVICE_EPOCH650)]
        [InlineData(true, EDeviceType.DEVICE_6LT)]
        public void ReadsEachLayoutAsWritten(bool b6LT, EDeviceType eDeviceType)
        {
            // There are three frames, at 0, 100 and 200 ms, and point i of frame f holds (i + f) %
            // 256. For frame 2, point 0 is 2 and point 255 is 257 % 256 = 1.
            VidFile vid = new VidFile(b6LT);
            VidFile.SetString(vid.Header, VidFile.VIDEO_NAME, "Weld 7");
            VidFile.SetString(vid.Header, VidFile.DESCRIPTION, "North pipe");
            vid.SetFlags(1, 2);
            for (int iFrame = 0; iFrame < 3; iFrame++)
                vid.AddFrame(100 * iFrame, i => (byte)((i + iFrame) % 256));
            string strPath = vid.Save(Path.Combine(VidFile.TempDir(), "Weld7.VID"));

            cMovieFileInfo info = Read(strPath).m_MovieFileInfo;

            // The header's text fields come back padded with NUL characters, so these are trimmed
            // before comparing.
            Assert.Equal("Weld 7", info.m_VideoHeader.m_szVideoName_vh.TrimEnd('\0'));
            Assert.Equal("North pipe", info.m_VideoHeader.m_szDescription_vh.TrimEnd('\0'));
            Assert.Equal(eDeviceType, info.m_eDeviceType);
            Assert.Equal(500, info.m_SetupData.m_iWaveformWidth);
            Assert.Equal(3, info.m_VideoBlockList.Count);
            cWaveformData frame = ((cVideoFileBlock)info.m_VideoBlockList[2]).m_WaveformData;
            Assert.Equal(200, frame.m_iTimeInMillisec);
            Assert.Equal(2u, frame.m_iMaxData[0]);
            Assert.Equal(257u % 256, frame.m_iMinData[255]);
            // Two flags were set, so the count is 2 and the third slot stays 0.
            Assert.Equal(2, info.m_VideoHeader.m_iTotalVideoFlagCount);
            Assert.Equal(new[] { 1, 2, 0 }, new[] { info.m_VideoHeader.m_iVideoRecordFlag[0],
                info.m_VideoHeader.m_iVideoRecordFlag[1], info.m_VideoHeader.m_iVideoRecordFlag[2] });
        }

        [Fact]
        public void MissingFileGivesFalse()
        {
            cGageMovieFile movie = new cGageMovieFile();
            movie.strMovieFilename = Path.Combine(VidFile.TempDir(), "none.VID");
            Assert.False(movie.ReadFile());
        }
    }
}
