/*
 * Sets up one video processing job for the external tool: it picks the CUDA devices, writes a
 * processing-chain file whose content depends on compare mode and whether the output is AVI, and
 * sets filter parameters. These overrides read the tool and fix settings held by the base class
 * and cast the fix settings to the VReveal type. When fade slides are enabled, it renders them to
 * bitmap files and passes their paths to the blend setup.
 */
using System;
using System.IO;
using System.Drawing.Imaging;
using System.Globalization;
using System.Drawing;

using DraneNia.Core;
using DraneNia.Processing;
using VReveal.Fix;


namespace VReveal
{
    [Serializable]
    public class ProcessVideoItem : DraneNia.Processing.ProcessVideoItem
    {
        public ProcessVideoItem(AbstractProcessVideo parent, ToolConfig toolConfig, FixConfig fixConfig) :
                                base(parent, toolConfig, fixConfig)
        {

        }

        protected override void SetupTool(ITool processVideoTool)
        {
            FixConfig fixConfig = (FixConfig)this.fixConfig;

            // The decode device is always the configured GPU; only the encoder falls back to "-1"
            // when GPU use is off.
            processVideoTool.SetParam("cuda_device", this.toolConfig.GPUDeviceId.ToString());
            if (this.toolConfig.useGPU)
            {
                processVideoTool.SetParam("cuda_encoding_device", this.toolConfig.GPUDeviceId.ToString());
            }
            else
            {
                processVideoTool.SetParam("cuda_encoding_device", "-1");
            }
        }

        protected override string CreatePChain()
        {
            // The chain file has a fixed path, so each call overwrites the previous one.
            string pchainFile = CustomConstants.LocalApplicationData + "\\pchain_r.ini";
            // The extension is lowercased first, so "clip.AVI" counts as AVI.
            FixConfig.CreatePChain(pchainFile, toolConfig.compareMode, Path.GetExtension(toolConfig.outputFile).ToLower() == ".avi");

            return pchainFile;
        }

        protected override void SetupFilters(IFilterConfig filters)
        {
            FixConfig fixConfig = (FixConfig)this.fixConfig;
            fixConfig.SetupFilters(filters, this.toolConfig.useGPU);

            filters.SetParam("resize_output", "height", this.toolConfig.frameSize.Height.ToString());
            // Invariant culture keeps the number format the same on any machine locale.
            filters.SetParam("resize_input", "pixel_aspect", this.toolConfig.videoAspect.Width.ToString(CultureInfo.InvariantCulture));

            // Both paths are built whether or not slides are enabled, and they keep backslashes;
            // only the saved file path swaps in the platform separator.
            string slideInFile = CustomConstants.LocalApplicationData + "\\slide_in_process.bmp";
            string slideOutFile = CustomConstants.LocalApplicationData + "\\slide_out_process.bmp";

            if (fixConfig.slideBlendIn)
            {
                using (Bitmap slide = SlideTemplateCollection.Render(fixConfig.slideBlendInConfig, this.toolConfig.frameSize, fixConfig.slideBlendInConfig.TemplateName))
                {
                    // If rendering returns null, no slide file is written.
                    if (slide != null)
                    {
                        slide.Save(slideInFile.Replace('\\', Path.DirectorySeparatorChar));
                    }
                }
            }

            if (fixConfig.slideBlendOut)
            {
                using (Bitmap slide = SlideTemplateCollection.Render(fixConfig.slideBlendOutConfig, this.toolConfig.frameSize, fixConfig.slideBlendOutConfig.TemplateName))
                {
                    if (slide != null)
                    {
                        slide.Save(slideOutFile.Replace('\\', Path.DirectorySeparatorChar));
                    }
                }
            }

            // An end timestamp of 0 means the whole clip: with a duration of 120, the blend end
            // becomes 120.
            fixConfig.SetupBlendEffects(filters,
                                        this.toolConfig.startTimestamp,
                                        this.toolConfig.endTimestamp == 0 ? this.toolConfig.duration : this.toolConfig.endTimestamp,
                                        slideInFile,
                                        slideOutFile);
        }
    }
} // namespace VReveal
