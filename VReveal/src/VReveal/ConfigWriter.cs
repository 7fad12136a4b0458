/*
 * Writes a fresh filter-chain INI: the constructor deletes the old file, and each AddFilter writes
 * the next key f0, f1, … under VideoGraph.
 */
using System.IniFiles;
using System.IO;

namespace VReveal
{
    public class ConfigWriter : IniFile
    {
        public ConfigWriter(string path)
            : base(path)
        {
            File.Delete(path);
        }

        public void AddFilter(string filterdef)
        {
            WriteString("VideoGraph", string.Format("f{0}", _filterCount), filterdef);
            _filterCount++;
        }

        private int _filterCount = 0;
    }
}
