/*
 * Runs thumbgen.exe from the application folder on a video to write a snapshot image and parses
 * the video's duration, width and height from the tool's standard output. Create starts the
 * process, reads output asynchronously through the handler, kills it after 15 seconds, and decides
 * success solely by whether the snapshot file exists afterwards. Duration and VideoSize hold
 * whatever values were parsed during Create.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DrareLio.Tools
{
	class ThumbGen
	{
		public enum Result { OK, Fail, Timeout, Error, NoExe };

		private double _duration = 0.0;
		private Size _videoSize = new Size();

		public double Duration
		{
			get { return _duration; }
		}

		public Size VideoSize
		{
			get { return _videoSize; }
		}

		private void ExecuteFfmpegProcess(string args, string workingFolder)
		{
			Process p = new Process();

			// Throws instead of returning a code when ffmpeg.exe is absent from the application
			// folder.
			if (!File.Exists(Application.StartupPath + "\\ffmpeg.exe"))
			{
				throw new Exception("Can't access " + Application.StartupPath + "\\ffmpeg.exe");
			}

			p.StartInfo.FileName = Application.StartupPath + "\\ffmpeg.exe";
			p.StartInfo.WorkingDirectory = workingFolder;
			p.StartInfo.Arguments = args;
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.CreateNoWindow = true;

			p.WaitForExit(10000);

			if (p != null)
			{
				p.Close();
				p.Dispose();
				p = null;
			}
		}

		public Result Create(string fileName, string thumbFile)
		{
			// Returns before starting anything, leaving thumbFile untouched.
			if (!File.Exists(Application.StartupPath + "\\thumbgen.exe"))
			{
				return Result.NoExe;
			}

			Result result = Result.Timeout;

			try
			{
				Process p = new Process();

				p.StartInfo.FileName = Application.StartupPath + "\\thumbgen.exe";
				p.StartInfo.WorkingDirectory = Application.StartupPath;
				p.StartInfo.Arguments = string.Format("\"{0}\" \"{1}\"", fileName, thumbFile);
				p.StartInfo.UseShellExecute = false;
				p.StartInfo.CreateNoWindow = true;
				p.StartInfo.RedirectStandardOutput = true;
				p.OutputDataReceived += new DataReceivedEventHandler(thumbgenProcess_OutputDataReceived);
		
				p.Start();
				p.BeginOutputReadLine();

				// Waits at most 15000 ms; on timeout, output reading is cancelled and the process
				// killed.
				if (!p.WaitForExit(15 * 1000))
				{
					result = Result.Timeout;
					p.CancelOutputRead();
					p.Kill();
				}
				else
				{
					// After the timed wait succeeds, the untimed WaitForExit also waits for the
					// redirected output to be drained, so the handler has parsed all lines before
					// reading is cancelled.
					p.WaitForExit();
					p.CancelOutputRead();
				}

				if (p != null)
				{
					p.Close();
					p.Dispose();
					p = null;
				}
			}
			catch (Exception)
			{
				result = Result.Error;
			}

			// Overrides Timeout and Error, so Create returns only NoExe, OK or Fail.
			if (File.Exists(thumbFile))
			{
				result = Result.OK;
			}
			else
			{
				result = Result.Fail;
			}

			return result;
		}

		private void thumbgenProcess_OutputDataReceived(object sender, DataReceivedEventArgs e)
		{
			// Each line is checked for all three markers; the text after a marker is converted,
			// e.g. "#duration = 12.5" sets 12.5 using the invariant culture.
			if (!string.IsNullOrEmpty(e.Data))
			{
				string s = "#duration = ";
				string tail = "";

				int pos = e.Data.IndexOf(s);

				if (pos >= 0)
				{
					tail = e.Data.Substring(pos + s.Length);
					_duration = Convert.ToDouble(tail, System.Globalization.CultureInfo.InvariantCulture);
				}

				s = "#width = ";
				pos = e.Data.IndexOf(s);

				if (pos >= 0)
				{
					tail = e.Data.Substring(pos + s.Length);
					_videoSize.Width = Convert.ToInt32(tail);
				}

				s = "#height = ";
				pos = e.Data.IndexOf(s);

				if (pos >= 0)
				{
					tail = e.Data.Substring(pos + s.Length);
					_videoSize.Height = Convert.ToInt32(tail);
				}
			}
		}
	}
}
