/*
 * Serializable settings for one processing run: input and output files, time range, frame size,
 * quality, segment layout, GPU choice and status flags. Copy returns a shallow MemberwiseClone, in
 * which value fields are copied and reference-type fields are shared with the original.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using static DraneNia.Core.Common;

namespace DraneNia.Processing
{
    [Serializable]
    public class ToolConfig
    {
        public String inputFile;
        public String outputFile;
        public Boolean useGPU = true;

        public Double startTimestamp;
        public Double endTimestamp;
        public Double duration;

        public Size frameSize = new Size(320, 240);
        public QualitySettings qualitySettings = new QualitySettings();

        public bool compareMode;
        public bool processed;
        public bool regionOnly;

        public System.Drawing.SizeF videoAspect = System.Drawing.SizeF.Empty;

        public int segmentSize;
        public int segmentOverlap;

        public int GPUDeviceId;

        public ToolConfig Copy()
        {
            return (ToolConfig)(this.MemberwiseClone());
        }
    }
}
