using System;
using System.Globalization;

using DraneNia.Core;
using System.IO;
using DraneNia.Processing;
using static DraneNia.Protection.DrmUtil;
using VReveal.Tools.Processing;
using DraneNia;

namespace VReveal
{
    [Serializable]
    public class Profiler : IProcessVideoProfiler
    {
        public RenderVideoItem currentTestItem;
        public RenderVideoItem currentItem;
        bool enable = false;

        public void ProfileStart(RenderVideoItem item)
        {
            RenderToolVideoItem renderTool = item as RenderToolVideoItem;
            if (enable && renderTool != null)
            {
                // Timings go to the GPU or the CPU record, depending on how the item is
                // configured.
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
                // This overwrites realDuration on every progress call, so the last call before
                // finishing holds the elapsed time since start.
                profiling.realDuration = DateTime.Now - profiling.startTime;
            }
        }
        /// <summary>
        /// Only ProcessVideoItem instances are logged. Columns are tab-separated, and one line is
        /// appended per finished item.
        /// </summary>
        public void ProfileFinished(RenderVideoItem item)
        {
            ProcessVideoItem pvItem = item as ProcessVideoItem;
            if (enable && pvItem != null)
            {
                ProfilingData profiling = pvItem.toolConfig.useGPU ? pvItem.gpuProfilingData : pvItem.cpuProfilingData;
                string profileLog = CustomConstants.LocalApplicationData + "\\profile_process.csv";

                // The existence check must come before the StreamWriter opens the file in append
                // mode, because opening it creates the file. The header is written only for a new
                // file.
                bool fileExist = File.Exists(profileLog);

                StreamWriter sw = new StreamWriter(profileLog, true);
                if (!fileExist)
                {
                    sw.WriteLine("Date/Time\tFile\tCPU/GPU\tClean\tSharpen\tContrast\tProc.Time\tSample Time\t% realtime");
                }
                FixConfig fixConfig = pvItem.fixConfig as FixConfig;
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

    /// <summary>
    /// This is one of two panorama passes. PREPROCESS writes parameters to BinFileName, and the
    /// stitch pass reads them back through params_path. The preprocess pass must therefore finish
    /// first.
    /// </summary>
    [Serializable]
    class PanoramaProcessVideoItem : ProcessVideoItem
    {
        public PanoramaMode Step;
        
        public PanoramaProcessVideoItem(PanoramaRenderer parent, ToolConfig toolConfig, FixConfig fixConfig, PanoramaMode mode)
            : base(parent, toolConfig, fixConfig)
        {
            Step = mode;
        }

        private static string BinFileName
        {
            get { return CustomConstants.ApplicationData + "\\panorama.bin"; }
        }

        private void ClaenUpTempFiles()
        {
            // Only the current step's output is removed: the bin file for PREPROCESS, otherwise
            // the final image. Its ".csr" companion goes too.
            string outputFilename = Step == PanoramaMode.Preprocess ? BinFileName : (this._parent as PanoramaRenderer).OutputFileName;
            if (File.Exists(outputFilename)) File.Delete(outputFilename);
            if (File.Exists(outputFilename + ".csr")) File.Delete(outputFilename + ".csr");
        }

        /// <summary>
        /// Leftovers from an interrupted run are deleted before the tool starts, so a failed pass
        /// cannot leave a stale file behind.
        /// </summary>
        protected override void SetupTool(ITool processVideoTool)
        {
            //clean up partial failure file
            ClaenUpTempFiles();
        }

        protected override string CreatePChain()
        {
            //create pchain
            string pchainPathTemp = CustomConstants.LocalApplicationData + "\\pchain_m.ini";
            ConfigWriter w = new ConfigWriter(pchainPathTemp);
            // The names in parentheses are the filter instance names that SetupFilters addresses.
            // Both must change together.
            if (this.Step == PanoramaMode.Preprocess)
            {
                w.AddFilter("DeinterlaceFilter(deinterlace)");
                w.AddFilter("NullFilter( null_filter )");
                w.AddFilter("PanoramaPreprocess( panorama_preprocess )");
            }
            else
            {
                w.AddFilter("DeinterlaceFilter(deinterlace)");
                w.AddFilter("NullFilter( null_filter )");
                w.AddFilter("PanoramaStitch( panorama_stitch )");
                w.WriteString("panorama_stitch", "params_path", BinFileName);
            }
            return pchainPathTemp;
        }

        private bool RestrictPanorama()
        {
            // A limit applies only when either side of the frame exceeds 480. It is imposed for
            // trial builds and for any licence without the PRO feature.
            if (Protection.IsTrialVersion() && (toolConfig.frameSize.Height > 480 || toolConfig.frameSize.Width > 480))
            {
                return true;
            }
            else if (!Protection.CheckFeature(ProtectionFeature.PRO) && 
                (toolConfig.frameSize.Height > 480 || toolConfig.frameSize.Width > 480))
            {
                return true;
            }
            return false;
        }

        protected override void SetupFilters(IFilterConfig filters)
        {
            FixConfig fixConfig = this.fixConfig as FixConfig;

            if (this.Step == PanoramaMode.Preprocess)
            {
                filters.Enable("deinterlace", fixConfig.deinterlacing);
                filters.SetParam("deinterlace", "use_gpu", this.toolConfig.useGPU ? "true" : "false");
                filters.SetParam("deinterlace", "fast", "false");

                // The null filter runs only for a nonzero rotation. The angle uses the invariant
                // culture, so the decimal separator does not depend on locale.
                filters.Enable("null_filter", fixConfig.rotateAngle != 0);
                filters.SetParam("null_filter", "use_gpu", this.toolConfig.useGPU ? "true" : "false");
                filters.SetParam("null_filter", "rotate_angle", fixConfig.rotateAngle.ToString(CultureInfo.InvariantCulture));

                filters.Enable("panorama_preprocess", true);
                filters.SetParam("panorama_preprocess", "params_path", BinFileName);
            }
            else
            {
                filters.Enable("deinterlace", fixConfig.deinterlacing);
                filters.SetParam("deinterlace", "use_gpu", this.toolConfig.useGPU ? "true" : "false");
                filters.SetParam("deinterlace", "fast", "false");

                filters.Enable("null_filter", fixConfig.rotateAngle != 0);
                filters.SetParam("null_filter", "use_gpu", this.toolConfig.useGPU ? "true" : "false");
                filters.SetParam("null_filter", "rotate_angle", fixConfig.rotateAngle.ToString(CultureInfo.InvariantCulture));

                string outputFilename = (this._parent as PanoramaRenderer).OutputFileName;
                filters.Enable("panorama_stitch", true);
                filters.SetParam("panorama_stitch", "image_path", outputFilename);

                // Only the height of the stitched image is capped at 480. Without the cap no
                // panorama_height is set.
                if (RestrictPanorama())
                {
                    filters.SetParam("panorama_stitch", "panorama_height", "480");
                }
            }            
        }
        
        public override string ToString()
        {
            string l = (this.Step == PanoramaMode.Preprocess) ? Localization.useString("strLocPanoramaPreprocess") : Localization.useString("strLocPanoramaCreate");
            return l;
        }
    }
}
