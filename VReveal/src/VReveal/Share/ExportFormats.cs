/*
 * Builds a fixed list of video export choices, each pairing a display name and file extension with
 * a container format and the video and audio codecs to write. Callers look up a choice by its
 * container enum through Get. They then pass a quality level to GetSettings to get QualitySettings
 * carrying that format's codecs.
 */
using System.Collections.Generic;
using Microsoft.Win32.SafeHandles;
using System.Security.Permissions;

using static DraneNia.Core.Common;

namespace VReveal.Share
{
    public class ExportFormat
    {
        public string name;
        public string ext;
        public ExportFileFormat fileFormat;
        public videoCompression videoComp;
        public audioCompression audioComp;

        public bool available = true;
                
        public ExportFormat()
        {
        }

        public ExportFormat(string name, ExportFileFormat fileFormat, string ext, videoCompression videoComp, audioCompression audioComp)
        {
            this.name = name;
            this.fileFormat = fileFormat;
            this.ext = ext;
            this.videoComp = videoComp;
            this.audioComp = audioComp;
        }

        /// <summary>
        /// The caller supplies the quality, while the codecs always come from this format. So High
        /// yields H264/AAC settings for MP4 but MJPG/PCM for MJPEG.
        /// </summary>
        public QualitySettings GetSettings(videoQuality quality)
        {
            return new QualitySettings(quality, videoComp, audioComp, true);
        }
    }

    public class ExportFormats : List<ExportFormat>
    {
        /// <summary>
        /// Entries are added in a fixed order: WMV, uncompressed, MJPEG, MP4.
        /// </summary>
        public ExportFormats(bool capture)
        {
            this.Add(new ExportFormat("Windows Media (WMV)", ExportFileFormat.WMV, "wmv", videoCompression.RAW, audioCompression.PCM));
            // This is the only entry whose display name comes from localization.
            this.Add(new ExportFormat(Localization.useString("strLocUncompressed"), ExportFileFormat.RAW, "avi", videoCompression.RAW, audioCompression.PCM));
            this.Add(new ExportFormat("MJPEG (AVI)", ExportFileFormat.MJPG, "avi", videoCompression.MJPG, audioCompression.PCM));
            QualitySettings qualities = new QualitySettings(videoQuality.High, videoCompression.H264, audioCompression.AAC, true);
            string s = "H.264 (MP4)";
            this.Add(new ExportFormat(s, ExportFileFormat.MP4, "mp4", videoCompression.H264, audioCompression.AAC));
        }

        /// <summary>
        /// Matches on the container enum rather than the extension, since the uncompressed and
        /// MJPEG entries both use avi. The first match wins, and null means no entry has that
        /// format.
        /// </summary>
        public ExportFormat Get(ExportFileFormat fileFormat)
        {
            foreach (ExportFormat format in this)
                if (format.fileFormat == fileFormat)
                    return format;
            return null;
        }
    }
}
