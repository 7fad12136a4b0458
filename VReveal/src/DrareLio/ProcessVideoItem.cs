/*
 * Configures one video-processing run by overriding base-class hooks. It sets CUDA device
 * parameters on the tool, writes a processing-chain ini file under local application data and
 * returns its path, then applies filter settings from the fix and tool configuration.
 */
using System;
using System.IO;
using DraneNia.Processing;
using DraneNia.Core;
using System.Windows.Forms;
using System.Globalization;

namespace DrareLio
{
    [System.Serializable]
    class ProcessVideoItem : DraneNia.Processing.ProcessVideoItem
	{
        public ProcessVideoItem(AbstractProcessVideo parent, ToolConfig toolConfig, FixConfig fixConfig)
            : base(parent, toolConfig, fixConfig)
        {
        }

		protected override void SetupTool(ITool processVideoTool)
        {
            FixConfig fixConfigB = (FixConfig)fixConfig;

            processVideoTool.SetParam("cuda_device", toolConfig.GPUDeviceId.ToString());

            if (toolConfig.useGPU)
            {
		        processVideoTool.SetParam("cuda_encoding_device", "-1");
            }
            else
            {
			    processVideoTool.SetParam("cuda_encoding_device", "-1");                
            }
        }

		protected override string CreatePChain()
	    {
		    String filename = CustomConstants.LocalApplicationData+"\\pchain_r.ini";
		    // The last argument is true only for AVI output, matched case-insensitively:
		    // "clip.AVI" gives ".avi", so true.
		    FixConfig.CreatePChain(filename, toolConfig.compareMode, 
				    Path.GetExtension(toolConfig.outputFile).ToLower()==".avi");

		    return filename;
	    }

		protected override void SetupFilters(IFilterConfig filters)
		{
            FixConfig fixConfigB = (FixConfig)fixConfig;
            fixConfigB.SetupFilters(filters, toolConfig.useGPU);
            filters.SetParam("resize_output", "height", toolConfig.frameSize.Height.ToString());     
            // Invariant culture keeps the text independent of the user's locale.
            filters.SetParam("resize_output", "pixel_aspect", 
                toolConfig.videoAspect.Width.ToString(System.Globalization.CultureInfo.InvariantCulture));

            // Zero means no rate was set; skipping it also avoids dividing by zero.
            if (toolConfig.frameRate != 0)
            {
                // Frame duration in 100-nanosecond ticks, truncated: 25 fps gives 400000 and 30
                // fps gives 333333.
                int s = (int)(10000000 / toolConfig.frameRate);
                filters.SetParam("cf_filter", "time_per_frame", s.ToString());
            }
		}
	}
}
