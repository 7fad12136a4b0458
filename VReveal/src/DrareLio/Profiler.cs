/*
 * Records timings of video processing items and, when enabled, appends one tab-separated row per
 * finished item to profile_process.csv in the local application data folder. ProfileStart stamps
 * startTime, each ProfileRunning call updates realDuration from it, and ProfileFinished writes the
 * row. Each step picks the GPU or CPU ProfilingData of the item by toolConfig.useGPU.
 */
using System;
using System.Windows.Forms;

using DrareLio;
using DraneNia.Processing;
using System.IO;

namespace DrareLio
{
	[Serializable()]
	public class Profiler : IProcessVideoProfiler
	{
		public RenderVideoItem currentTestItem;
		public RenderVideoItem currentItem;

		/// <summary>
		/// Defaults to false, so every Profile method does nothing until Enable is set to true.
		/// </summary>
		bool enable = false;

		public void ProfileStart(RenderVideoItem item)
		{
			RenderToolVideoItem toolItem = item as RenderToolVideoItem;

			if (enable == true && toolItem != null)
			{
				ProfilingData pd = toolItem.toolConfig.useGPU ? toolItem.gpuProfilingData : toolItem.cpuProfilingData;
				pd.startTime = DateTime.Now;
			}
		}

		public void ProfileRunning(RenderVideoItem item, double value)
		{
			RenderToolVideoItem toolItem = item as RenderToolVideoItem;

			if (enable == true && toolItem != null)
			{
				ProfilingData pd = toolItem.toolConfig.useGPU ? toolItem.gpuProfilingData : toolItem.cpuProfilingData;
				// Each progress call overwrites realDuration, so the value written by
				// ProfileFinished is the elapsed time at the last progress call.
				pd.realDuration = DateTime.Now - pd.startTime;
			}
		}

		public void ProfileFinished(RenderVideoItem item)
		{
			ProcessVideoItem it = item as ProcessVideoItem;

			if (enable == true && it != null)
			{
				ProfilingData pd = it.toolConfig.useGPU ? it.gpuProfilingData : it.cpuProfilingData;

				string filename = CustomConstants.LocalApplicationData + "\\profile_process.csv";
				// Checked before opening, because the appending StreamWriter creates the file; the
				// header row is written only for a new file.
				bool exists = File.Exists(filename);
				StreamWriter s = new StreamWriter(filename, true);

				if (exists == false)
				{
					s.WriteLine("Date/Time\tFile\tCPU/GPU\tClean\tSharpen\tContrast\tProc.Time\tSample Time\t% realtime");
				}

				FixConfig fc = it.fixConfig as FixConfig;

				// The last column is real seconds times 100 over processing seconds: 30 s real for
				// 60 s of processingDuration gives 50.00; with doubles, a zero processingDuration
				// yields Infinity or NaN rather than an exception.
				s.WriteLine("{0} {1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}\t{9:0.00}",
					pd.startTime.ToShortDateString(),
					pd.startTime.ToShortTimeString(),
					Path.GetFileName(it.toolConfig.inputFile),
					it.toolConfig.useGPU ? "GPU" : "CPU",
					fc.clean == true ? "Y" : "N",
					fc.sharpen == true ? "Y" : "N",
					fc.contrast == true ? "Y" : "N",
					pd.processingDuration,
					pd.realDuration,
					pd.realDuration.TotalSeconds * 100d / pd.processingDuration.TotalSeconds
				);

				s.Close();
			}
		}

		public void ProfileTestRunning(double value)
		{
		}

		public bool Enable { get { return enable;  } set { enable = value;  } }
		public RenderVideoItem CurrentItem { get { return currentItem; } set { currentItem = value; } }
		public RenderVideoItem CurrentTestItem { get { return currentTestItem;  } set { currentTestItem = value; } }
	}
}
