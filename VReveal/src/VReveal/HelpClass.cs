/*
 * Opens the help file's keyword index at a given keyword; the first call sets the static file name
 * by constructing an instance.
 */
using System.Windows.Forms;

namespace VReveal
{
    public class HelpClass
    {
        public static string helpfileUrl;

        public HelpClass()
        {
            helpfileUrl = "CARMELHELP.CHM";
        }

        public static void ShowHelp(string keyword)
        {
            if (helpfileUrl == null) { new HelpClass(); }
            Help.ShowHelp(null, helpfileUrl, HelpNavigator.KeywordIndex, keyword);
        }
        
    }
}
