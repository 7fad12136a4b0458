/*
 * Processing item for the performance rating: it applies the default one-click fix with automatic
 * color off and one cleaning matching frame, runs at high process priority, and processes through
 * a fixed four-filter chain file.
 */
using DraneNia.Processing;
using System.Diagnostics;

using DrareLio.Language;

namespace DrareLio
{
	/// <summary>
	/// Video item used to rate processing performance
	/// </summary>
	[System.Serializable]
	public class RatingVideoItem : ProcessVideoItem
	{
		public RatingVideoItem(AbstractProcessVideo parent, ToolConfig toolConfig)
			: base(parent, toolConfig, new FixConfig())
		{
			// Replaces the empty FixConfig passed to the base constructor with the default
			// one-click configuration before adjusting it.
			fixConfig = FixConfig.CreateDefaultOneClickFixConfig();
			(fixConfig as FixConfig).colorAuto = false;

			(fixConfig as FixConfig).cleanMatchingFrames = 1;

			PriorityClass = ProcessPriorityClass.High;
		}

		protected override void SetupTool(DraneNia.Core.ITool processVideoTool)
		{
			// cuda_device always comes from GPUDeviceId; cuda_encoding_device receives -1 whether
			// or not the GPU is used.
			processVideoTool.SetParam("cuda_device", toolConfig.GPUDeviceId.ToString());

			if (toolConfig.useGPU == true)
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
			// Writes to the same path on every call, so each rating item overwrites the chain
			// file.
			string filename = CustomConstants.LocalApplicationData + "\\pchain_rating.ini";
			ConfigWriter w = new ConfigWriter(filename);

			w.AddFilter("SRFilter(superresolution)");
			w.AddFilter("SharpenFilter( sharpen )");
			w.AddFilter("ClaheFilter( clahe_filter )");
			w.AddFilter("HistAdjFilter( light_color )");
			
			return filename;
		}

		protected override void SetupFilters(DraneNia.Core.IFilterConfig filterConfig)
		{
			FixConfig fc = fixConfig as FixConfig;

			// Filter parameters come from the fix configuration, passed the item's GPU flag.
			fc.SetupFilters(filterConfig, toolConfig.useGPU);
		}

		public override string ToString()
		{
			// Progress text is the localized prefix followed by "GPU..." or "CPU...".
			string s = Localization.useString("strLocCalcRatingFor");

			return s + " " + (toolConfig.useGPU ? "GPU" : "CPU") + "...";
		}
	}
}
