/*
 * Checks the engine chain from three sides. First, opening a missing file through the Player
 * raises the engine's own error text, while the generated clip opens with its real size, frame
 * rate and duration. Second, a one-item batch render either finishes, with progress up to the end
 * timestamp, or is terminated and leaves no output. Third, the licence stays Trial even after a
 * key is installed. The static constructor runs first and supplies both the runtime path and the
 * clip that every test reads.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DraneNia.Core;
using DraneNia.Player;
using DraneNia.Processing;
using Xunit;

// The engine chain as the program joins it: the UI-side classes start vRevealR.exe (beside the test
// assembly, as beside vRevealG.exe) and drive the engine stand-in libmdspproc.so in it over IPC.
public class EngineTests
{
	/// <summary>
	/// A fresh name per run in the temp folder, so parallel or earlier runs cannot collide; the
	/// outputs add ".out.avi" or ".t.avi" to it.
	/// </summary>
	static readonly string Video = Path.Combine(Path.GetTempPath(), "enginetest" + Guid.NewGuid().ToString("N") + ".avi");

	static EngineTests()
	{
		// Under dotnet test Application.StartupPath is the test host's folder, not this one; a rooted
		// name puts the runtime beside the test assembly.
		IPCHelper.RuntimeExecutable = Path.Combine(Path.GetDirectoryName(typeof(EngineTests).Assembly.Location), "vRevealR.exe");
		// Builds a 2-second 320x240 test pattern at 25 fps; the size, frame rate, duration and
		// progress assertions all rest on these numbers.
		Process ff = Process.Start(new ProcessStartInfo("ffmpeg", "-loglevel error -y -f lavfi -i testsrc=size=320x240:rate=25 -t 2 " + Video) { UseShellExecute = false });
		ff.WaitForExit();
	}

	/// <summary>
	/// Keeps the WinForms message loop turning while waiting for done, for up to 60 seconds, and
	/// fails the test if done is still false after that.
	/// </summary>
	static void PumpUntil(Func<bool> done)
	{
		Stopwatch w = Stopwatch.StartNew();
		while (!done() && w.Elapsed.TotalSeconds < 60)
		{
			Application.DoEvents();
			Thread.Sleep(20);
		}
		Assert.True(done());
	}

	class Batch : AbstractProcessVideo
	{
		/// <summary>
		/// The batch only needs a target control; the test hands it a form whose window already
		/// exists.
		/// </summary>
		public Batch(Control target) { controlTarget = target; }
	}

	class Item : ProcessVideoItem
	{
		/// <summary>
		/// Every item gets its own Backend, whose Copy returns the same instance.
		/// </summary>
		public Item(AbstractProcessVideo parent, ToolConfig config) : base(parent, config, new Backend()) { }
		protected override void SetupTool(ITool tool) { }
		protected override string CreatePChain() { return ""; }
		/// <summary>
		/// Only the clean filter is switched on, and the item builds no processing chain.
		/// </summary>
		protected override void SetupFilters(IFilterConfig filters) { filters.Enable("clean", true); }
	}

	class Backend : IBackendConfig
	{
		public IBackendConfig Copy() { return this; }
		public bool HasFilters { get { return true; } }
	}

	[Fact]
	public void PlayerOpensAVideoThroughTheRuntime()
	{
		using (Form host = new Form())
		{
			Player player = new Player(host);
			try
			{
				// the engine's error text comes back as the exception (Common.CheckResult in the runtime)
				Exception e = Assert.ThrowsAny<Exception>(() => player.Open(Video + ".none", "", new Common.QualitySettings(), "", 0));
				Assert.Contains("Cannot open video file", e.Message);

				player.Open(Video, "", new Common.QualitySettings(), "", 0);
				Assert.True(player.Opened);
				Assert.Equal(new Size(320, 240), player.OriginalVideoSize);
				Assert.Equal(25.0, player.MediaInfo.Video.frameRate);
				Assert.Equal(2.0, player.MediaInfo.Format.duration, 1);
			}
			finally
			{
				player.Close(true);
			}
		}
	}

	[Fact]
	public void RenderRunsToFinishedOrIsTerminated()
	{
		using (Form target = new Form())
		{
			// Reading Handle creates the form's window before any render starts; the form itself
			// is never shown.
			IntPtr handle = target.Handle;
			foreach (bool terminate in new[] { false, true })
			{
				Batch batch = new Batch(target);
				// endTimestamp and duration both cover the whole 2-second clip, so the last
				// reported progress value is 2.0.
				ToolConfig config = new ToolConfig { inputFile = Video, outputFile = Video + (terminate ? ".t.avi" : ".out.avi"), endTimestamp = 2, duration = 2 };
				batch.Items.Add(new Item(batch, config));
				double progress = 0; bool finished = false, terminated = false;
				batch.Processing += (s, e) => progress = e.Value;
				batch.ProcessingFinished += (s, e) => finished = true;
				batch.ProcessingTerminated += (s, e) => terminated = true;

				batch.Render();
				if (terminate)
				{
					// Termination waits for the first progress report, so the engine is stopped
					// while it is actually running.
					PumpUntil(() => progress > 0);
					batch.Terminate();
				}
				PumpUntil(() => !batch.Busy());

				Assert.Equal(!terminate, finished);
				Assert.Equal(terminate, terminated);
				if (terminate)
					Assert.False(File.Exists(config.outputFile));
				else
				{
					Assert.Equal(2.0, progress, 3);
					// With only the clean filter, the finished output is expected to be exactly as
					// long in bytes as the input.
					Assert.Equal(new FileInfo(Video).Length, new FileInfo(config.outputFile).Length);
				}
			}
		}
	}

	[Fact]
	public void TheLicenceStaysTrial()
	{
		Assert.Equal(vRevealProtection.Type.Trial, vRevealProtection.State);
		Assert.False(vRevealProtection.PremiumVersion);
		Assert.Equal(0, vRevealProtection.ImportedFunctions.InstallKey("KEY", "ACTIVATION"));
		Assert.Equal(vRevealProtection.Type.Trial, vRevealProtection.State);
	}
}
