/*
 * Runs one of two panorama passes, chosen by Step. The preprocess pass writes a parameter file to
 * a fixed path under application data. The stitch pass points its filter at that same file and
 * writes the image to the parent renderer's output name, so it depends on a preprocess pass having
 * produced the parameters. SetupTool first deletes leftover output from the current pass,
 * CreatePChain writes the filter chain file, and SetupFilters enables and configures the filters
 * by the instance names that chain declares.
 */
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
    class PanoramaProcessVideoItem : ProcessVideoItem
    {
        /// <summary>
        /// Selects the pass for both CreatePChain and SetupFilters; any value other than Preprocess
        /// is handled as the stitch pass.
        /// </summary>
        public PanoramaMode Step;
        
        public PanoramaProcessVideoItem(PanoramaRenderer parent, ToolConfig toolConfig, FixConfig fixConfig, PanoramaMode mode)
            : base(parent, toolConfig, fixConfig)
        {
            Step = mode;
        }

        /// <summary>
        /// Shared between passes: preprocess writes to this path and stitch is given it as
        /// params_path.
        /// </summary>
        private static string BinFileName
        {
            get { return CustomConstants.ApplicationData + "\\panorama.bin"; }
        }

        /// <summary>
        /// Removes the current pass's output and its ".csr" companion so a partial result from an
        /// earlier failed run is not reused; preprocess targets the bin file, stitch the renderer's
        /// output file.
        /// </summary>
        private void ClaenUpTempFiles()
        {
            string outputFilename = Step == PanoramaMode.Preprocess ? BinFileName : (this._parent as PanoramaRenderer).OutputFileName;
            if (File.Exists(outputFilename)) File.Delete(outputFilename);
            if (File.Exists(outputFilename + ".csr")) File.Delete(outputFilename + ".csr");
        }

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
            // The name in parentheses is the filter instance name that SetupFilters later passes
            // to Enable and SetParam, so the two methods must use matching names.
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

        /// <summary>
        /// True when width or height exceeds 480 and the build is a trial or lacks the PRO feature;
        /// for example 640x360 gives true, 480x480 gives false.
        /// </summary>
        private bool RestrictPanorama()
        {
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

                // The null filter runs only to rotate; with angle 0 it is disabled but still
                // configured. The angle is formatted with the invariant culture so the value does
                // not depend on the user's locale.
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

                if (RestrictPanorama())
                {
                    // Restricted builds cap the stitched panorama height at 480.
                    filters.SetParam("panorama_stitch", "panorama_height", "480");
                }
            }            
        }
        
        public override string ToString()
        {
            // Gives the localized label for the current pass.
            string l = (this.Step == PanoramaMode.Preprocess) ? Localization.useString("strLocPanoramaPreprocess") : Localization.useString("strLocPanoramaCreate");
            return l;
        }
    }
}
