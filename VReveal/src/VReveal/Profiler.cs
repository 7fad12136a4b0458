/*
 * Records the processing time of video items and appends one tab-separated row per finished item
 * to profile_process.csv in the local application data folder. It acts only while Enable is true,
 * and only on RenderToolVideoItem items for start and progress and on ProcessVideoItem items for
 * finish. ProfileStart stamps the start time, each ProfileRunning call overwrites the elapsed
 * time, and ProfileFinished writes the last elapsed time as the sample time. The item's useGPU
 * flag picks the GPU or CPU profiling record.
 */
using System;
using System.IO;

using DraneNia.Core;
using DraneNia.Processing;
using VReveal.Tools.Processing;

namespace VReveal
{
    [Serializable]
    public class Profiler : IProcessVideoProfiler
    {
        public RenderVideoItem currentTestItem;
        public RenderVideoItem currentItem;
        /// <summary>
        /// False by default, so every Profile call does nothing until Enable is set to true.
        /// </summary>
        bool enable = false;

        public void ProfileStart(RenderVideoItem item)
        {
            RenderToolVideoItem renderTool = item as RenderToolVideoItem;
            if (enable && renderTool != null)
            {
                ProfilingData profiling = renderTool.toolConfig.useGPU ? renderTool.gpuProfilingData : renderTool.cpuProfilingData;

                profiling.startTime = DateTime.Now;
            }
        }

        public void ProfileRunning(RenderVideoItem item, double value)
        {
            RenderToolVideoItem renderTool = item as RenderToolVideoItem;
            if (enable && renderTool != null)
            {
                ProfilingData profiling = renderTool.toolConfig.useGPU ? renderTool.gpuProfilingData : renderTool.cpuProfilingData;
                // Recomputed on every progress call, so at finish it holds the time from start to
                // the last progress report.
                profiling.realDuration = DateTime.Now - profiling.startTime;
            }
        }
        public void ProfileFinished(RenderVideoItem item)
        {
            ProcessVideoItem pvItem = item as ProcessVideoItem;
            if (enable && pvItem != null)
            {
                ProfilingData profiling = pvItem.toolConfig.useGPU ? pvItem.gpuProfilingData : pvItem.cpuProfilingData;
                string profileLog = CustomConstants.LocalApplicationData + "\\profile_process.csv";

                // Checked before the append-mode writer creates the file, so the header row goes
                // only into a new file.
                bool fileExist = File.Exists(profileLog);

                StreamWriter sw = new StreamWriter(profileLog, true);
                if (!fileExist)
                {
                    sw.WriteLine("Date/Time\tFile\tCPU/GPU\tClean\tSharpen\tContrast\tProc.Time\tSample Time\t% realtime");
                }
                FixConfig fixConfig = pvItem.fixConfig as FixConfig;
                // The date and time share the first column, joined by a space. The last column is
                // sample time as a percentage of processing time: 30 s of sample over 60 s of
                // processing writes 50.00.
                sw.WriteLine("{0} {1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9:0.00}", profiling.startTime.ToShortDateString(), profiling.startTime.ToShortTimeString(),
                    Path.GetFileName(pvItem.toolConfig.inputFile),
                    pvItem.toolConfig.useGPU ? "GPU" : "CPU",
                    fixConfig.clean ? "Y" : "N",
                    fixConfig.sharpen ? "Y" : "N",
                    fixConfig.contrast ? "Y" : "N",
                    profiling.processingDuration, profiling.realDuration,
                    profiling.realDuration.TotalSeconds * 100.0 / profiling.processingDuration.TotalSeconds);

                sw.Close();
            }
        }

        public void ProfileTestRunning(double value)
        {
            if (enable)
            {
            }
        }

        public bool Enable
        {
            get
            {
                return enable;
            }
            set
            {
                enable = value;
            }
        }

        public RenderVideoItem CurrentItem
        {
            get { return currentItem; }
            set { currentItem = value; }
        }

        public RenderVideoItem CurrentTestItem
        {
            get { return currentTestItem; }
            set { currentTestItem = value; }
        }
    }
}
