/*
 * Holds the application-wide video-processing singleton and a helper that picks an unused name for
 * an enhanced output file.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;

using DraneNia.Core;
using DraneNia.Core.Common;
using DraneNia.PChain;
using DraneNia.Processing;

using DrareLio.UsageTracking;
using System.IniFiles;

namespace DrareLio
{
    [Serializable]
    public class ProcessVideo : AbstractProcessVideo
    {
        #region Singleton
        static ProcessVideo _instance;
                
        /// <summary>
        /// Profiling is on only when the General/profiling key in vReveal.ini is exactly true; a
        /// missing key falls back to false.
        /// </summary>
        protected ProcessVideo()
        {

            IniFile ini = new IniFile(CustomConstants.LocalApplicationData + @"\vReveal.ini");
            this.EnableProfiling = (ini.GetString("General", "profiling", "false") == "true");
            this.Profiler = new Profiler();
          
        }

        /// <summary>
        /// Each call replaces the previous instance.
        /// </summary>
        public static void CreateInstance(Control target)
        {
            _instance = new ProcessVideo();
            _instance.controlTarget = target;
        }

        public static ProcessVideo Instance
        {
            get
            {
                return _instance;
            }
        }
        #endregion

        /// <summary>
        /// Tries name_enhanced.ext first, then numbered names. With C:\out, clip and mp4, if
        /// clip_enhanced.mp4 exists it tries clip_enhanced_01.mp4, clip_enhanced_02.mp4 and so on,
        /// returning the first that does not exist. The {2:00} format pads to two digits, so 100
        /// and above print in full.
        /// </summary>
        internal static string GetOutputFileName(string folder, string filename, string extension)
        {
            string outputFileName = folder + @"\" + filename + "_enhanced." + extension;
            if (File.Exists(outputFileName))
            {
                int i = 1;
                do
                {
                    outputFileName = string.Format(@"{0}\{1}_enhanced_{2:00}.{3}", folder, filename, i, extension);
                    i++;
                } while (File.Exists(outputFileName));
                return outputFileName;
            }
            return outputFileName;
        }
    }
}
