/*
 * Defines the panorama processing job and its two passes. PanoramaProcessVideo fixes where the
 * finished image is written. Each PanoramaProcessVideoItem is one of two passes. The Preprocess
 * pass runs panorama_preprocess to write panorama.bin, and the Stitch pass reads that file and
 * runs light_color and panorama_stitch to write panorama.jpg. Stitch depends on the Preprocess
 * output, so Preprocess must run first. Before a pass runs, SetupTool deletes that pass's previous
 * output and its .csr sidecar.
 */
using System;
using DraneNia.Core;
using DraneNia.Processing;
using System.Windows.Forms;
using System.IniFiles;
using DraneNia.PChain;

namespace DrareLio
{
    [Serializable]
    public class PanoramaProcessVideo : AbstractProcessVideo
    {
        public string OutputFileName
        {
            get
            {
                return CustomConstants.ApplicationData + @"\panorama.jpg";
            }
        }

        
        public PanoramaProcessVideo(Control target)
        {
            controlTarget = target;
        }

    }

    [Serializable]
    class PanoramaProcessVideoItem : ProcessVideoItem
    {
        public PanoramaMode Step;

        private static string BinFileName
        {
            get
            {
                return CustomConstants.ApplicationData + @"\panorama.bin";
            }
        }

        private void ClaenUpTempFiles()
        {
            // Deleting the .csr next to the image keeps ImageCroppingTool from reusing a crop
            // rectangle saved for an earlier panorama.
            string fileName = (Step == PanoramaMode.Preprocess) ? BinFileName : (_parent as PanoramaProcessVideo).OutputFileName;
            if(System.IO.File.Exists(fileName))
            {
                System.IO.File.Delete(fileName);
            }
            if(System.IO.File.Exists(fileName + ".csr"))
            {
                System.IO.File.Delete(fileName + ".csr");
            }
        }

        protected override void SetupTool(DraneNia.Core.ITool processVideoTool)
        {
            ClaenUpTempFiles();
        }

        protected override string CreatePChain()
        {
            // The returned path names the chain file; its filter list depends on Step.
            string filename = CustomConstants.LocalApplicationData + @"\pchain_m.ini";

            ConfigWriter pchainfile = new ConfigWriter(filename);
            if(Step == PanoramaMode.Preprocess)
            {
                pchainfile.AddFilter("PanoramaPreprocess( panorama_preprocess )");
            }
            else
            {
                pchainfile.AddFilter("HistAdjFilter( light_color )");
                pchainfile.AddFilter("PanoramaStitch( panorama_stitch )");
                // Points the stitch filter at the parameters written by the Preprocess pass.
                pchainfile.WriteString("panorama_stitch", "params_path", BinFileName);
            }
            return filename;
        }

        protected override void SetupFilters(DraneNia.Core.IFilterConfig filters)
        {
            if(Step == PanoramaMode.Preprocess)
            {
                filters.Enable("panorama_preprocess", true);
                filters.SetParam("panorama_preprocess", "params_path", BinFileName);
            }
            else
            {
                filters.Enable("light_color", true);
                filters.SetParam("light_color", "auto_contrast", "true");

                // Stitch writes to the parent's fixed output path, which PanoramaRenderer later
                // opens for cropping.
                string outputFileName = (_parent as PanoramaProcessVideo).OutputFileName;
                filters.Enable("panorama_stitch", true);
                 
                filters.SetParam("panorama_stitch", "image_path", outputFileName);
            }
        }

        public override string ToString()
        {
            string ret = (Step == PanoramaMode.Preprocess) ? Localization.useString("strLocPanoramaPreprocess") : Localization.useString("strLocPanoramaCreate");
            return ret;
        }

        public PanoramaProcessVideoItem(AbstractProcessVideo parent, ToolConfig toolConfig, PanoramaMode mode)
            : base(parent, toolConfig, new FixConfig())
        {
            Step = mode;
        }
    }
      

}
