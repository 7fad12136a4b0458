/*
 * Base for video processing items that render through a tool identified as DSProcessVideo. Render
 * copies the timing, quality and segment settings from toolConfig into named tool parameters. It
 * then calls the subclass hooks in a fixed order: SetupTool, CreatePChain for the chain string,
 * and SetupFilters on the video filter config. Last comes the tool's Process with the input and
 * output files, and toolConfig.processed is set only if Process returns without an exception.
 */
using System;
using System.Diagnostics;
using DraneNia.Core;

namespace DraneNia.Processing
{
    [Serializable]
    public abstract class ProcessVideoItem : RenderToolVideoItem
    {
        public ProcessVideoItem(AbstractProcessVideo parent, ToolConfig toolConfig, IBackendConfig fixConfig)
            : base(parent, "DSProcessVideo", toolConfig, fixConfig)
        {
        }

        protected override void Render(ITool processVideoTool)
        {
            processVideoTool.SetParam("start", RenderVideoItem.TimestampToString(toolConfig.startTimestamp));
            processVideoTool.SetParam("end", RenderVideoItem.TimestampToString(toolConfig.endTimestamp));
            processVideoTool.SetParam("duration", RenderVideoItem.TimestampToString(toolConfig.duration));
            processVideoTool.SetParam("video_quality", toolConfig.qualitySettings.quality.ToString());
            // ToString("G") gives the enum member's name, and it is lowercased here, so a member
            // named Xyz is sent as xyz.
            processVideoTool.SetParam("video_compression", toolConfig.qualitySettings.vcompression.ToString("G").ToLower());
            processVideoTool.SetParam("audio_compression", toolConfig.qualitySettings.acompression.ToString("G").ToLower());
            processVideoTool.SetParam("segment_size", toolConfig.segmentSize.ToString());
            processVideoTool.SetParam("segment_overlap", toolConfig.segmentOverlap.ToString());
            // Booleans are sent as the literal strings true and false.
            processVideoTool.SetParam("medialooks_priority", toolConfig.qualitySettings.mediaLooksPriority ? "true" : "false");
            processVideoTool.SetParam("output_time_per_frame", toolConfig.qualitySettings.outputTimePerFrame.ToString());

            // Runs after all common parameters have been set.
            SetupTool(processVideoTool);

            string fc = CreatePChain();

            // Filters come from the video stream only.
            IFilterConfig filters = processVideoTool.GetFilterConfig(StreamType.video);

            SetupFilters(filters);

            processVideoTool.Process(toolConfig.inputFile, toolConfig.outputFile, fc, filters);

            toolConfig.processed = true;
        }

        protected abstract void SetupTool(ITool tool);
        protected abstract string CreatePChain();
        protected abstract void SetupFilters(IFilterConfig filters);
    }
}
