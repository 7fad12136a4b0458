/*
 * Writes an INI file of filter definitions, deleting any existing file first and numbering entries
 * in the order they are added.
 */
using System.IO;
using System.Windows.Forms;
using System.IniFiles;

namespace DrareLio
{
    public class ConfigWriter : IniFile
    {
        int _filterCount;

        public ConfigWriter(string path)
            : base(path)
        {
            //clear output
            File.Delete(path);
        }

        public void AddFilter(string filterdef)
        {
            // Keys run f0, f1, f2 in call order.
            WriteString("VideoGraph", string.Format("f{0}", _filterCount), filterdef);
            _filterCount++;
        }
    }
}
