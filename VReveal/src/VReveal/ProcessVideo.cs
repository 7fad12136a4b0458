using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using static DraneNia.Protection.DrmUtil;
using DraneNia.Processing;
using System.IniFiles;


namespace VReveal
{
	/// <summary>
	/// Create a subset of AbstractProcessVideo which contains methods that depend on what GUI constructs
	/// are available for the current target build.
	/// </summary>
	[Serializable]
	public class ProcessVideo : AbstractProcessVideo
	{
		/// <summary>
		/// Holds the single instance; stays null until CreateInstance runs, so Instance returns
		/// null before that.
		/// </summary>
		private static ProcessVideo _instance = null;		

		/// <summary>
		/// Class constructor. Given how this project is laid out, this method will be a protected method.
		/// To create an instance of this class use the CreateInstance static method
		/// </summary>
		protected ProcessVideo() : base()
		{
			// Get this ini file from a central location, so we can use the same file everywhere
			IniFile ini = new IniFile((CustomConstants.LocalApplicationData + "\\vReveal.ini"));

			// Read only the default ini file to get this setting
			EnableProfiling = ini.GetString("General", "profiling", "false") == "true";
			// Built whether or not profiling is on; only EnableProfiling reflects the ini switch.
			this.Profiler = new Profiler();
		}

		/// <summary>
		/// Creates an instance of this class
		/// </summary>
		/// <param name="target"></param>
		public static void CreateInstance(Control target)
		{
			// Each call replaces the previous instance, so callers holding the old one keep a
			// different object.
			_instance = new ProcessVideo();
			_instance.controlTarget = target;
		}

		/// <summary>
		/// Return the instance to the caller
		/// </summary>
		public static new ProcessVideo Instance
		{
			get
			{
				return _instance;
			}
		}

		//-----------------------------------------------------
		// Filename generation for output files
		//-----------------------------------------------------

		internal static string GetUniqueFileName(string folder, string filename, string type, string extension)
		{
			// A blank or whitespace type adds no suffix, e.g. "clip" + "" + "mp4" gives
			// "clip.mp4".
			string suffix = ((type.Trim() == "") ? ("") : ("_" + type));
			string outFilename = folder + "\\" + filename + suffix + "." + extension;
			// Only the file system at this moment is checked, so two callers can receive the same
			// name before either writes it.
			if (File.Exists(outFilename))
			{
				int count = 1;
				do
				{
					// Once a name is taken the counter is two-digit padded and the type is always
					// inserted, e.g. "clip_enhanced_01.avi", then "_02"; with a blank type this
					// yields "clip__01.avi". Counts past 99 simply widen.
					outFilename = string.Format("{0}\\{1}_{2}_{3:00}.{4}", folder, filename, type, count, extension);
					++count;
				} while (File.Exists(outFilename));

				return outFilename;
			}
			else
			{
				return outFilename;
			}
		}

		internal static string GetEnhancedFileName(string videoName, string extension)
		{
			// Output goes beside the source video, e.g. "C:\v\a.avi" with "mp4" gives
			// "C:\v\a_enhanced.mp4".
			return GetUniqueFileName(Path.GetDirectoryName(videoName), Path.GetFileNameWithoutExtension(videoName), "enhanced", extension);
		}

		internal static string GetPanoramaFileName(string videoName, string extension)
		{
			return GetUniqueFileName(Path.GetDirectoryName(videoName), Path.GetFileNameWithoutExtension(videoName), "panorama", extension);
		}

		internal static string GetSnapshotFileName(string videoName, string extension)
		{
			return GetUniqueFileName(Path.GetDirectoryName(videoName), Path.GetFileNameWithoutExtension(videoName), "snapshot", extension);
		}
	}
}
