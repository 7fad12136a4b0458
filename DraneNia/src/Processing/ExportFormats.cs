/*
 * Lists of ExportFormat entries, each holding a display name, a format id, a file extension and a
 * video and audio codec. ExportFormatForRecording builds a fixed list, while the public
 * constructor builds one whose contents depend on three flags. Get looks an entry up by format id.
 * Within each list every format id appears once, but extensions repeat, as both AVI entries use
 * "avi".
 */
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

using DraneNia.Core;
using static DraneNia.Core.Common;
using DraneNia.Player;
using DraneNia.Protection.Implementations;

namespace DraneNia.Processing
{
    public class ExportFormats : List<ExportFormat>
    {
        /// <summary>
        /// Six entries, all with PCM audio; it includes tif and png image sequences, which the
        /// flag-driven list never offers.
        /// </summary>
        public static ExportFormats ExportFormatForRecording()
        {
            ExportFormats exportFormats = new ExportFormats();
            exportFormats.Add(new ExportFormat("Uncompressed AVI", ExportFileFormat.RAW,"avi",videoCompression.RAW,audioCompression.PCM));
            exportFormats.Add(new ExportFormat("Compressed AVI (MJPEG)", ExportFileFormat.MJPG, "avi", videoCompression.MJPG, audioCompression.PCM));
            exportFormats.Add(new ExportFormat("Windows Media Video WMV", ExportFileFormat.WMV,"wmv",videoCompression.DIVX,audioCompression.PCM));
            exportFormats.Add(new ExportFormat("Sequence of images (jpg)", ExportFileFormat.JPG, "jpg", videoCompression.RAW, audioCompression.PCM));
            exportFormats.Add(new ExportFormat("Sequence of images (tif)", ExportFileFormat.TIF, "tif", videoCompression.RAW, audioCompression.PCM));
            exportFormats.Add(new ExportFormat("Sequence of images (png)", ExportFileFormat.PNG, "png", videoCompression.RAW, audioCompression.PCM));
            return exportFormats;
        }
        /// <summary>
        /// Gives an empty list; the static builder uses it, while outside code must go through the
        /// flag constructor.
        /// </summary>
        protected ExportFormats()
        {
        }
        /// <summary>
        /// capture true with both flags false gives four entries (RAW, MJPG, DV, MP4); capture
        /// false with both flags true gives eight, adding WMV, the two MPEG-TS variants and the JPG
        /// sequence.
        /// </summary>
        public ExportFormats(bool capture, bool enableImageSequence, bool enableMPG)
        {
            Add(new ExportFormat("Uncompressed AVI", ExportFileFormat.RAW, "avi", videoCompression.RAW, audioCompression.PCM));
            Add(new ExportFormat("Compressed AVI (MJPEG)", ExportFileFormat.MJPG, "avi", videoCompression.MJPG, audioCompression.PCM));
            Add(new ExportFormat("Digital video (DV25)", ExportFileFormat.DV, "avi", videoCompression.DV, audioCompression.PCM));
            
            if (!capture)
            {
                Add(new ExportFormat("Windows Media Video (WMV)", ExportFileFormat.WMV, "wmv", videoCompression.DIVX, audioCompression.PCM));
            }

            Add(new ExportFormat("MPEG-4 (H.264)", ExportFileFormat.MP4, "mp4", videoCompression.H264, audioCompression.AAC ));

            if (enableMPG)
            {
                Add(new ExportFormat("MPEG-TS (MPEG2)", ExportFileFormat.MPG_MPEG2, "mpg", videoCompression.MPEG2, audioCompression.PCM));
                Add(new ExportFormat("MPEG-TS (H.264)", ExportFileFormat.MPG_H264, "mpg", videoCompression.H264, audioCompression.PCM));
            }

            if (enableImageSequence)
            {
                Add(new ExportFormat("Sequence of images", ExportFileFormat.JPG, "jpg", videoCompression.RAW, audioCompression.PCM));
            }
        }

        /// <summary>
        /// Linear scan returning the first entry with that id, or null when absent, e.g. TIF on a
        /// list built by the flag constructor.
        /// </summary>
        public ExportFormat Get(ExportFileFormat fileFormat)
        {
            foreach (ExportFormat x in this)
            {
                if (x.fileFormat == fileFormat)
                {
                    return x;
                }
            }

            return null;
        }
    }
}
