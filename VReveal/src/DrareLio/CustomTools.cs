/*
 * Helpers for save dialogs and file names. They force a save dialog's chosen name to the dialog's
 * default extension, classify files as importable images by extension, and split trailing digits
 * off a base name. They also rewrite a MOV file in place through an external tool, keeping the
 * original if that tool fails.
 */
using System;
using System.IO;

using System.Windows.Forms;
using System.Diagnostics;
using System.Xml.Serialization;
using DrareLio.Properties;

namespace DrareLio
{
    public class CustomTools
    {
        private static void FixDialogFileNameExtension(SaveFileDialog dialog)
        {
            string FileName = dialog.FileName;
            int extensionPos = FileName.LastIndexOf('.');

            // Everything after the last dot is replaced; for example, "clip.txt" with DefaultExt
            // "mp4" becomes "clip.mp4".
            FileName = FileName.Substring(0, extensionPos) + "." + dialog.DefaultExt;

            dialog.FileName = FileName;
        }

        public static DialogResult ShowDialog(SaveFileDialog dialog)
        {
            // Clearing the name first keeps a previous choice from being offered again.
            dialog.FileName = "";
            DialogResult res = dialog.ShowDialog();

            if (res == DialogResult.OK)
            {
                FixDialogFileNameExtension(dialog);
            }

            return res;
        }

        // Return true if the file is an image file that we can import into vReveal
        public static bool IsFileAPicture(string inputFileName)
        {
            string extension = "";
            return IsFileAPicture(ref extension, inputFileName);
        }

        public static bool IsFileAPicture(ref string fileExtension, string inputFileName)
        {
            // The extension is the text after the last dot, uppercased so the check ignores case;
            // a name without a dot is treated as one whole extension.
            fileExtension = inputFileName.Substring(inputFileName.LastIndexOf('.') + 1, (inputFileName.Length - (inputFileName.LastIndexOf('.') + 1))).ToUpper();
            bool result =
                (fileExtension == "JPG"
                    || fileExtension == "JPEG"
                    || fileExtension == "GIF"
                    || fileExtension == "PNG"
                    || fileExtension == "TIF"
                    || fileExtension == "TIFF"
                    || fileExtension == "BMP");

            return result;
        }

        /// <summary>
        /// Counts the digits at the end of the name without its extension and returns the remaining
        /// prefix through basicFileName; for "clip0012.jpg" it returns 4 and sets "clip".
        /// </summary>
        public static int DigitsInFileName(ref string basicFileName, string inputFileName)
        {
            string fileName = inputFileName.Substring(0, inputFileName.LastIndexOf('.'));
            int digits = 0;

            for (int i = fileName.Length; i > 0; i--)
            {
                string character = fileName.Substring(i - 1, 1);

                if (String.CompareOrdinal(character, "0") < 0 || String.CompareOrdinal(character, "9") > 0)
                    break;
                else
                    digits++;
            }

            basicFileName = fileName.Substring(0, fileName.Length - digits);

            return digits;
        }

        public static void MOVFormatCorrection(string fileName)
        {
            string folder = fileName.Substring(0, fileName.LastIndexOf('\\') + 1);
            string temp = folder + "~$temp.mov";

            File.Delete(temp);
            // The original is moved aside so the tool can read the temp copy and write its output
            // under the original name.
            File.Move(fileName, temp);

            Process p = new Process();
            string arguments = "\"" + temp + "\" \"" + fileName + "\"";

            p.StartInfo.FileName = Application.StartupPath + "\\qt-faststart.exe";
            p.StartInfo.Arguments = arguments;
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.StartInfo.RedirectStandardError = true;
            bool succeeded = false;
            try
            {
                p.Start();
                p.WaitForExit();
                succeeded = p.ExitCode == 0 && File.Exists(fileName);
            }
            finally
            {
                p.Close();
                p.Dispose();
                // On a nonzero exit code, a missing output or an exception from the tool run, any
                // partial output is deleted and the original is moved back.
                if (!succeeded)
                {
                    File.Delete(fileName);
                    File.Move(temp, fileName);
                }
            }

            File.Delete(temp);
        }


    } // End of Tools
}
