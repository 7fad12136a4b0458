/*
 * Runs the performance rating: it builds a CPU item and a GPU item that process a sample video
 * from the application folder, shows a modal progress form, and turns each item's elapsed time
 * into a rating. CreateVideoItems first runs ThumbGen on the sample to get its duration and frame
 * size, and returns null if that step fails. RatingModalProgressForm times each item from its
 * start event to its finish event and writes the result into the static cpuRating or gpuRating
 * fields, which the renderer reads.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Windows.Forms;

using DrareLio.Tools;
using DraneNia.Processing;
using DraneNia.Core;
using DraneNia.Core.Common;
using DrareLio.Language;
using DrareLio.UsageTracking;

namespace DrareLio.Tools.Processing
{
	[Serializable()]
	public class RatingRenderer : AbstractModalRenderer
	{
		public static bool FeatureAvailable = false;

		private RatingProcessVideo ratingProcessVideo = null;
		private string TEST_VIDEO = Application.StartupPath + "\\sample.wmv";
		private static string TEST_SNAPSHOT = CustomConstants.LocalApplicationData + "\\test_snap.jpg";

		/// <summary>
		/// Static and shared by all renderers; -1 means the rating has not been measured yet.
		/// </summary>
		public static double cpuRating = -1d;
		public static double gpuRating = -1d;

		/// <summary>
		/// Both items write to the paths named by these strings; any existing file there is deleted
		/// before the items are built.
		/// </summary>
		private static string OUT_CPU = "null";
		private static string OUT_GPU = "null";

		/// <summary>
		/// Cpu rating
		/// </summary>
		public double CpuRating
		{
			get { return cpuRating; }
			private set { cpuRating = value; }
		}

		public double GpuRating
		{
			get { return gpuRating; }
			private set { gpuRating = value; }
		}

		public RatingRenderer(MainForm target)
			: base(target)
		{
		}

		public override void CheckAndSetEnabled()
		{
			// Disabled while the shared ProcessVideo instance is busy, and enabled when no
			// instance exists.
			Enabled = !(ProcessVideo.Instance != null && ProcessVideo.Instance.Busy());
		}

		protected override List<ProcessVideoItem> CreateVideoItems()
		{
			ThumbGen tg = new ThumbGen();

			// Besides the snapshot, this fills tg.Duration and tg.VideoSize used below; any result
			// other than OK aborts.
			ThumbGen.Result res = tg.Create(TEST_VIDEO, TEST_SNAPSHOT);

			if( res != ThumbGen.Result.OK)
			{
				return null;
			}

			// Failures to delete old outputs are ignored.
			try
			{
				if (File.Exists(OUT_CPU) == true) { File.Delete(OUT_CPU); }
				if (File.Exists(OUT_GPU) == true) { File.Delete(OUT_GPU); }
			}
			catch( Exception )
			{
			}

			// Setup items
			ToolConfig toolCpuConfig = new ToolConfig();
			toolCpuConfig.inputFile = TEST_VIDEO;
			toolCpuConfig.useGPU = false;
			toolCpuConfig.duration = tg.Duration;
			toolCpuConfig.outputFile = OUT_CPU;
			// The CPU item receives the sample size as frameSize, while the GPU item receives it
			// as videoAspect.
			toolCpuConfig.frameSize = tg.VideoSize;
			toolCpuConfig.qualitySettings = new QualitySettings(videoQuality.High, videoCompression.Max, audioCompression.Med);
			toolCpuConfig.qualitySettings.mediaLooksPriority = desktopConfig.mediaLooksPriority;
			toolCpuConfig.compareMode = false;
			toolCpuConfig.GPUDeviceId = desktopConfig.CUDADeviceId;

			RatingVideoItem cpuItem = new RatingVideoItem(processVideo, toolCpuConfig);

			ToolConfig toolGpuConfig = new ToolConfig();
			toolGpuConfig.inputFile = TEST_VIDEO;
			toolGpuConfig.useGPU = true;
			toolGpuConfig.duration = tg.Duration;
			toolGpuConfig.outputFile = OUT_GPU;
			toolGpuConfig.qualitySettings = new QualitySettings(videoQuality.High, videoCompression.Max, audioCompression.Med);
			toolGpuConfig.qualitySettings.mediaLooksPriority = desktopConfig.mediaLooksPriority;
			toolGpuConfig.compareMode = false;
			toolGpuConfig.videoAspect = tg.VideoSize;
			toolGpuConfig.GPUDeviceId = desktopConfig.CUDADeviceId;

			RatingVideoItem gpuItem = new RatingVideoItem(processVideo, toolGpuConfig);

			// The CPU item comes first, then the GPU item.
			return new List<ProcessVideoItem>( new ProcessVideoItem[] { cpuItem, gpuItem } );
		}

		protected override AbstractModalProgressForm CreateProgressForm()
		{
			AbstractModalProgressForm form = new RatingModalProgressForm(mainForm);

			// The base constructor calls this once per renderer, so the processing object is bound
			// to this renderer's own form.
			if (ratingProcessVideo == null)
			{
				ratingProcessVideo = new RatingProcessVideo(form);
			}

			form.ProcessVideo = ratingProcessVideo;

			return form;
		}

		protected override void OnProgressFormOk()
		{
			// Prints both static ratings, -1 for one not measured.
			Console.WriteLine(cpuRating);
			Console.WriteLine(gpuRating);
		}
	}

	class RatingModalProgressForm : AbstractModalProgressForm
	{
		/// <summary>
		/// Reset in OnProcessingStarted, so the timing starts from the most recent start event.
		/// </summary>
		private DateTime startTime = DateTime.Now;

		public RatingModalProgressForm(System.Windows.Forms.Form owner)
			: base(owner)
		{
		}

		override protected void OnProcessingTerminated(DraneNia.Processing.ProcessVideoEventArgs e)
		{
			// Termination and error both report a cancelled rating to BBPing.
			BBPing.CancelProcessing(BBPing.ProcessingType.rating);
		}

		override protected void OnProcessingFinished(DraneNia.Processing.ProcessVideoEventArgs eventArgs)
		{
			BBPing.StopProcessing(BBPing.ProcessingType.rating);

			// Store the rating
			RatingVideoItem item = eventArgs.item as RatingVideoItem;

			if (item == null)
			{
				// Any finished item that is not a RatingVideoItem throws instead of storing a
				// rating.
				throw new Exception("Rating error");
			}

			TimeSpan diff = DateTime.Now - startTime;

			if (item.toolConfig.useGPU == true)
			{
				double d = diff.TotalMilliseconds;
				// The rating is inversely proportional to elapsed time: 8000 ms gives 24000 / 8000
				// = 3.0, and 4000 ms gives 6.0.
				d = 1000d * 24d / d;

				RatingRenderer.gpuRating = d;
			}
			else
			{
				double d = diff.TotalMilliseconds;
				d = 1000d * 24d / d;

				RatingRenderer.cpuRating = d;
			}

			Console.WriteLine(diff.ToString());
		}

		override protected void OnProcessingError(DraneNia.Processing.ProcessVideoErrorEventArgs eventArgs)
		{
			BBPing.CancelProcessing(BBPing.ProcessingType.rating);
		}

		override protected void OnProcessingStarted(DraneNia.Processing.ProcessVideoEventArgs eventArgs)
		{
			BBPing.StartProcessing(BBPing.ProcessingType.rating);

			startTime = DateTime.Now;
		}

		override protected bool Cancel()
		{
			string s = "Are you sure you want to cancel Performance Indexer?";

			// Cancels only when the user answers Yes.
			if (MessageBox.Show(s, Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				return true;
			}

			return false;
		}

	}
}
