/*
 * Lists the video export choices: each entry pairs a display name and extension with a file format
 * and video and audio codecs, and the list builds five of them in display order. Callers find an
 * entry by file format, then derive quality settings from it.
 */
using System.Collections.Generic;
using DraneNia.Core;
using static DraneNia.Core.Common;

namespace DrareLio.Share
{
    public class ExportFormat
    {
        public string name;
        public string ext;
        public ExportFileFormat fileFormat;
        public videoCompression videoComp;
        public audioCompression audioComp;
        /// <summary>
        /// Starts true; only the DivX entry below replaces it with a compressor check.
        /// </summary>
        public bool available = true;

        public ExportFormat()
        {
        }

        public ExportFormat(string name, ExportFileFormat fileFormat,
            string ext, videoCompression videoComp, audioCompression audioComp)
        {
            this.name = name;
            this.fileFormat = fileFormat;
            this.ext = ext;
            this.videoComp = videoComp;
            this.audioComp = audioComp;
        }

        /// <summary>
        /// Pairs the caller's quality with this entry's codecs only.
        /// </summary>
        public QualitySettings GetSettings(videoQuality quality)
        {
            return new QualitySettings(quality, videoComp, audioComp);
        }
    }

    public class ExportFormats : List<ExportFormat>
    {
        public ExportFormats(bool capture)
        {
            Add(new ExportFormat("Windows Media (WMV)", ExportFileFormat.WMV,
                "wmv", videoCompression.none, audioCompression.none));
            Add(new ExportFormat(Localization.useString("strLocUncompressed"), ExportFileFormat.RAW,
                "avi", videoCompression.none, audioCompression.none));
            Add(new ExportFormat("MJPEG (AVI)", ExportFileFormat.MJPG,
                "avi", videoCompression.mjpeg, audioCompression.none));
            ExportFormat divx = new ExportFormat("DivX (AVI)", ExportFileFormat.DIVX,
                "avi", videoCompression.divx, audioCompression.mp3);
            // If no DivX/MP3 compressor is found, the entry is still listed but marked
            // unavailable.
            divx.available = Common.HasCompressor(new QualitySettings(videoQuality._h1080, videoCompression.divx, audioCompression.mp3));
            Add(divx);
            QualitySettings h264Settings = new QualitySettings(videoQuality._h1080, videoCompression.h264, audioCompression.aac);
            string h264Str = "H.264 (MP4)";
            Add(new ExportFormat(h264Str, ExportFileFormat.MP4,
                "mp4", videoCompression.h264, audioCompression.aac));
        }

        /// <summary>
        /// Returns the first entry with a matching file format, or null; three entries share the
        /// avi extension, so extension is no key.
        /// </summary>
        public ExportFormat Get(ExportFileFormat fileFormat)
        {
            foreach(ExportFormat f in this)
                if (f.fileFormat == fileFormat)
                    return f;
            return null;
        }
    }
}
