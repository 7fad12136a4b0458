/*
 * Static helpers used across the program. They set a GPU status label's text and underline, and
 * force a saved file name onto the dialog's default extension. They also test names for picture
 * extensions and split trailing digits off a file name. The last rewrites a MOV file by running
 * qt-faststart.exe from the application folder, putting the original back when that fails.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;

using DraneNia.Skin;


namespace VReveal
{
    public class CustomTools
    {
        public static void SetGPUonText(DraneNia.Skin.Label label)
        {
            // The localized string key depends on Program.LlanoGPUVisionDetected, and underlining
            // marks the detected case.
            string gpuText = Program.LlanoGPUVisionDetected ? Localization.useString("strLocGPULlanoVisionAccelerated") : Localization.useString("strLocGPUOn");
            label.Text = gpuText;

            // A new Font is built only when the underline state has to change, not on every call.
            if(label.Font.Underline != Program.LlanoGPUVisionDetected)
            {
                FontStyle fontStyle = (FontStyle)(Program.LlanoGPUVisionDetected ? (FontStyle.Underline) : (FontStyle.Regular));
                label.Font = new Font(label.Font, fontStyle);
            }
        }
        private static void FixDialogFileNameExtension(SaveFileDialog dialog)
        {
            string name = dialog.FileName;
            int pos = name.LastIndexOf('.');
            // Everything after the last dot is replaced: "clip.avi" with DefaultExt "mp4" becomes
            // "clip.mp4".
            name = name.Substring(0, pos) + "." + dialog.DefaultExt;
            dialog.FileName = name;
        }
        public static DialogResult ShowDialog(SaveFileDialog dialog)
        {
            // Clearing the name keeps a previous choice from being offered again.
            dialog.FileName = "";
            DialogResult result = dialog.ShowDialog(); 
            if (result == DialogResult.OK)
            {
                // The name is rewritten only when the user confirmed with OK.
                FixDialogFileNameExtension(dialog);
            }
            return result;
        }
        public static bool IsFileAPicture(string inputFileName)
        {
            string fileExtension = "";
            // Overload for callers that do not need the extension back.
            return (IsFileAPicture(ref fileExtension, inputFileName));
        }
        public static bool IsFileAPicture(ref string fileExtension, string inputFileName)
        {
            // Text after the last dot, uppercased, so matching ignores case: "a.Jpeg" gives
            // "JPEG". With no dot the whole name becomes the extension, so "README" is not a
            // picture.
            fileExtension = inputFileName.Substring(inputFileName.LastIndexOf('.') + 1, inputFileName.Length - inputFileName.LastIndexOf('.') - 1).ToUpper();
            return ((fileExtension == "JPG") || (fileExtension == "JPEG") || (fileExtension == "GIF") || (fileExtension == "PNG") || (fileExtension == "TIF") || (fileExtension == "TIFF") || (fileExtension == "BMP"));
        }

        public static int DigitsInFileName(ref string basicFileName,string inputFileName)
        {
            // Returns how many digits end the name before its extension and stores the part before
            // them in basicFileName, e.g. "img0042.png" gives 4 and "img".
            string noExtFileName = inputFileName.Substring(0, inputFileName.LastIndexOf('.'));
            int charPos;
            int ndigits = 0;

            for (charPos = noExtFileName.Length; charPos > 0; charPos--)
            {
                // Ordinal comparison against "0" and "9" counts only ASCII digits, and the first
                // non-digit from the end stops the count.
                if (string.CompareOrdinal(noExtFileName.Substring(charPos - 1, 1), "0") < 0 || string.CompareOrdinal(noExtFileName.Substring(charPos - 1, 1), "9") > 0)
                {
                    break;
                }
                ndigits++;
            }
            // A stem made only of digits yields an empty basicFileName.
            basicFileName = noExtFileName.Substring(0, noExtFileName.Length - ndigits);
            return ndigits;
        }

        public static void MOVFormatCorrection(string fileName) {
            // Directory including its trailing backslash, so the temp file sits next to the
            // original.
            string path = fileName.Substring(0, (fileName.LastIndexOf('\\') + 1));
            string tempFile = path + "~$temp.mov";

            // A temp file left from an earlier run is removed first, since File.Move fails when
            // the target exists.
            File.Delete(tempFile);
            File.Move(fileName, tempFile);
            
            Process process = new Process();
            // Each path is quoted so spaces survive; the temp copy is the input and the original
            // name is the output.
            string arguments = "\"" + tempFile + "\" " + "\"" + fileName + "\"";
            process.StartInfo.FileName = Application.StartupPath + "\\qt-faststart.exe";
            process.StartInfo.Arguments = arguments;
            process.StartInfo.UseShellExecute = false;
            process.StartInfo.CreateNoWindow = true;
            process.StartInfo.RedirectStandardError = true;
            bool succeeded = false;
            try
            {
                process.Start();
                process.WaitForExit();
                // Success needs both exit code 0 and an output file under the original name.
                succeeded = process.ExitCode == 0 && File.Exists(fileName);
            }
            finally
            {
                process.Close();
                process.Dispose();
                // Runs even when Start throws, so the original is restored before the exception
                // propagates.
                if (!succeeded)
                {
                    // No usable output was written, so the original is put back under its own name.
                    File.Delete(fileName);
                    File.Move(tempFile, fileName);
                }
            }

            // After a restore the temp file is already gone and this Delete does nothing.
            File.Delete(tempFile);
        }
    }
}
