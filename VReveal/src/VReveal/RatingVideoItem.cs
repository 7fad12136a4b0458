/*
 * Configures a ProcessVideoItem for a rating pass. It uses the default one-click fix settings
 * without automatic colour, runs the tool at high priority and passes the GPU device ids. It also
 * writes a four-filter processing chain and hands filter setup to FixConfig.
 */
using System;
using DraneNia.Core;
using System.Windows.Forms;
using DraneNia.Processing;
using System.Diagnostics;

namespace VReveal
{
    [Serializable]
    public class RatingVideoItem : ProcessVideoItem
    {

        public RatingVideoItem(AbstractProcessVideo parent, ToolConfig toolConfig)
            : base(parent, toolConfig, new FixConfig())
        {
            // The FixConfig passed to the base is replaced here, so only this default set with the
            // two overrides below is used.
            this.fixConfig = FixConfig.CreateDefaultOneClickFixConfig();
            (this.fixConfig as FixConfig).colorAuto = false;
            (this.fixConfig as FixConfig).cleanMatchingFrames = 1;
            base.PriorityClass = ProcessPriorityClass.High;
        }

	    protected override void SetupTool(ITool processVideoTool)
        {
            processVideoTool.SetParam("cuda_device", this.toolConfig.GPUDeviceId.ToString());

		    if (this.toolConfig.useGPU)
		    {
                processVideoTool.SetParam("cuda_encoding_device", this.toolConfig.GPUDeviceId.ToString());
            }
		    else
		    {
                // Without GPU use, encoding gets -1, while cuda_device still carries the
                // configured id.
                processVideoTool.SetParam("cuda_encoding_device", "-1");
		    }
        }

	    protected override string CreatePChain()
        {
            string pChainFilename = CustomConstants.LocalApplicationData + "\\pchain_rating.ini";

		    ConfigWriter cw = new ConfigWriter(pChainFilename);
            // Filters are registered in this order for pchain_rating.ini under local application
            // data, and that path is returned.
            cw.AddFilter("SRFilter(superresolution)");
            cw.AddFilter("SharpenFilter( sharpen )");
            cw.AddFilter("ClaheFilter( clahe_filter )");
            cw.AddFilter("HistAdjFilter( light_color )");
            return pChainFilename;
        }

	    protected override void SetupFilters(IFilterConfig filterConfig)
        {
            FixConfig fixconfig = (FixConfig)this.fixConfig;
            fixconfig.SetupFilters(filterConfig, this.toolConfig.useGPU);
        }

        public override string ToString()
        {
            string s = Localization.useString("strLocCalcRatingFor");
            // Example: a GPU run gives the localized label, a space and GPU...; a missing key
            // leaves only the leading space.
            return s + " " + (this.toolConfig.useGPU ? "GPU" : "CPU") + "...";
        }

    }

}
