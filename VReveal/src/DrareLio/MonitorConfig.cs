/*
 * Builds, persists and queries the set of folders the program watches for video files. Init seeds
 * the monitored list with the videos, pictures and Desktop folders and the excluded list with
 * certain Desktop namespace entries; Save and Load round-trip the public fields through XML.
 * isMonitored resolves a folder to monitored or not by comparing shell item ID lists against both
 * lists, preferring an exact match, then the nearest listed ancestor. checkExtension tests a file
 * name against a fixed, process-wide extension list that the first constructed instance fills.
 */
namespace DrareLio
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Xml.Serialization;
	using Shell;
	using System.Runtime.InteropServices;
	using System.Drawing;

    public class MonitorConfig
    {
        /// <summary>
        /// Static, so XmlSerializer neither writes nor reads it; it is shared by all instances and
        /// filled once by the first constructor call.
        /// </summary>
        private static List<string> _regExtensions = new List<string>();

        /// <summary>
        /// Monitored folder paths; an exact or nearest-ancestor match here makes isMonitored return
        /// true.
        /// </summary>
        public List<string> folders = new List<string>();
        /// <summary>
        /// Excluded folder paths; these override a monitored ancestor when they are the closer
        /// match.
        /// </summary>
        public List<string> nmfolders = new List<string>();
        public Size fmSize = new Size(0, 0);
        public Point fmLocation = new Point(-1, -1);
        public bool showWelcomeMessage = true;
        public bool active = true;

        /// <summary>
        /// Load and the XML deserializer both go through this constructor, so the extension list is
        /// ready even when no instance was built by hand.
        /// </summary>
        public MonitorConfig()
        {
            if (_regExtensions.Count == 0)
            {
                addExtensions();
            }
        }

        /// <summary>
        /// Full path of the XML file under the per-user application data folder; Save and Load take
        /// a file name, so callers pass this.
        /// </summary>
        public static string Location
        {
            get
            {
                return CustomConstants.ApplicationData + @"\monitor.xml";
            }
        }

        /// <summary>
        /// Adds defaults to the current lists rather than replacing them, so calling it twice
        /// duplicates entries.
        /// </summary>
        public void Init()
        {
            // mydocPath holds the Desktop path, added after the videos and pictures folders, each
            // only if it exists on disk.
            string mydocPath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            CheckAndAddFolder(Shell.Tools.MyVideo());
            CheckAndAddFolder(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
            CheckAndAddFolder(mydocPath);
            // enumerate not monitored folders
            IShellFolder folder = null;
            IntPtr ptrEnumerator = IntPtr.Zero;

            Shell.Tools.GetDesktopShellFolder(ref folder);
            Const @const = new Const();
            // Enumerates only folder items directly under the Desktop namespace root; if this
            // fails, no excluded folders are added.
            int hr = folder.EnumObjects(IntPtr.Zero, Types.SHCONTF.SHCONTF_FOLDERS, ref ptrEnumerator);
            if (hr == @const.S_OK)
            {
                string personalFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                string curProfile = Shell.Tools.CurProfile();
                IEnumIDList enumerator = (IEnumIDList) Marshal.GetTypedObjectForIUnknown(ptrEnumerator,
                    typeof (IEnumIDList));
                IntPtr pidl = IntPtr.Zero;
                int fetched = 0;

                // One item per Next call; the loop ends when Next stops returning S_OK or returns
                // nothing.
                while (enumerator.Next(1, ref pidl, ref fetched) == @const.S_OK && fetched == 1)
                {
                    bool isFileSystemAncestor = false; // это потому что простые папки помечаются флагом
                    // у некторых папок (например на рабочем столе) такой флаг не выставляется
                    // их мы добавляем к не мониторящимся уже сразу
                    bool removable = false; // внешние запоминающие устройсва типа флоппи или флешек
                    bool network = false; // сетевые папки
                    // Items lacking FILESYSANCESTOR are flagged and always excluded; items that
                    // have it but lack FOLDER are skipped entirely.
                    if (!Shell.Tools.HaveAttribute(folder, pidl, Types.SFGAO.FILESYSANCESTOR))
                    {
                        isFileSystemAncestor = true;
                    }
                    else if (!Shell.Tools.HaveAttribute(folder, pidl, Types.SFGAO.FOLDER))
                    {
                        continue;
                    }
                    // NONENUMERATED items are treated as network locations and excluded, like
                    // removable drives.
                    removable = Shell.Tools.HaveAttribute(folder, pidl, Types.SFGAO.REMOVABLE);
                    network = Shell.Tools.HaveAttribute(folder, pidl, Types.SFGAO.NONENUMERATED);
                    // также не будем мониторить сетевые папки и флоппи/флэшки
                    string currentPath = "";
                    Shell.Tools.ExtractPath(folder, pidl, ref currentPath);
                    if (currentPath != "")
                    {
                        // An item is excluded if any flag is set or its path equals the Personal
                        // folder or the current profile path, compared case-insensitively.
                        if (isFileSystemAncestor || removable || network || (currentPath.ToLowerInvariant() == personalFolder.ToLowerInvariant()) || (currentPath.ToLowerInvariant() == curProfile.ToLowerInvariant()))
                        {
                            nmfolders.Add(currentPath);
                        }
                    }
                }
                // Releases the wrapper and the raw enumerator pointer obtained from EnumObjects.
                if ((enumerator != null))
                {
                    Marshal.ReleaseComObject(enumerator);
                    Marshal.Release(ptrEnumerator);
                }
            }
            // Runs whether or not enumeration succeeded, releasing the Desktop folder obtained
            // above.
            Marshal.ReleaseComObject(folder);
        }

        /// <summary>
        /// Missing folders are silently skipped, so the monitored list only gets existing paths.
        /// </summary>
        private void CheckAndAddFolder(string folderName)
        {
            if (Directory.Exists(folderName))
            {
                folders.Add(folderName);
            }
        }

        /// <summary>
        /// Entries are lowercase with a leading dot, matching the form checkExtension builds from a
        /// file name.
        /// </summary>
        private static void addExtensions()
        {
            _regExtensions.Add(".3gp");
            _regExtensions.Add(".3g2");
            _regExtensions.Add(".asf");
            _regExtensions.Add(".avi");
            _regExtensions.Add(".divx");
            _regExtensions.Add(".dv");
            _regExtensions.Add(".flv");
            _regExtensions.Add(".m1v");
            _regExtensions.Add(".m2v");
            _regExtensions.Add(".m2t");
            _regExtensions.Add(".m2ts");
            _regExtensions.Add(".mkv");
            _regExtensions.Add(".mov");
            _regExtensions.Add(".mp4");
            _regExtensions.Add(".mts");
            _regExtensions.Add(".mpeg");
            _regExtensions.Add(".mpeg1");
            _regExtensions.Add(".mpeg2");
            _regExtensions.Add(".mpeg4");
            _regExtensions.Add(".mpg");
            _regExtensions.Add(".ogm");
            _regExtensions.Add(".vob");
            _regExtensions.Add(".wmv");
        }

        /// <summary>
        /// Serializes every public field: both folder lists, window size and location, and the two
        /// flags.
        /// </summary>
        public void Save(string fileName)
        {
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(MonitorConfig));
            StreamWriter sw = new StreamWriter(fileName);
            xs.Serialize(sw,this);
            sw.Close();
        }

        /// <summary>
        /// Deserialization errors are rethrown after the reader is closed in finally; a missing
        /// file throws before the try, from the StreamReader constructor.
        /// </summary>
        public static MonitorConfig Load(string fileName)
        {
            MonitorConfig mc = new MonitorConfig();
            System.Xml.Serialization.XmlSerializer xs = new System.Xml.Serialization.XmlSerializer(typeof(MonitorConfig));
            StreamReader sr = new StreamReader(fileName);
            try
            {
                mc = (MonitorConfig)xs.Deserialize(sr);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                sr.Close();
            }
            return mc;
        }
        /// <summary>
        /// remove monitored folders that autors (moron idiots) deleted from file sustem without removing
        /// them from our program
        /// </summary>
        internal void removeDeletedFolders()
        {
            // After a removal the next entry shifts into index i, so i is decremented to check
            // that slot again.
            for (int i = 0; i < folders.Count; i++)
            {
                if (!Directory.Exists(folders[i]))
                {
                    folders.Remove(folders[i]);
                    i--;
                }
            }
            return;
        }

        /// <summary>
        /// GetExtension returns the dot and suffix, e.g. "clip.AVI" gives ".avi", which is found; a
        /// name without an extension gives "" and returns false.
        /// </summary>
        public bool checkExtension(string fileName)
        {
            string strExt = System.IO.Path.GetExtension(fileName).ToLower();
            return (_regExtensions.IndexOf(strExt) >= 0);
        }

        /// <summary>
        /// Converts every listed path to an item ID list, runs the three-argument overload, then
        /// frees each non-zero list; that overload can reuse lists a caller builds once.
        /// </summary>
        internal bool isMonitored(string folderName)
        {
            List<IntPtr> monPIDLS = new List<IntPtr>();
            List<IntPtr> notMonPIDLS = new List<IntPtr>();
            foreach (string s in folders)
            {
                IntPtr pidl = IntPtr.Zero;
                Shell.Tools.GetPIDL(s, ref pidl);
                monPIDLS.Add(pidl);
            }
            foreach (string s in nmfolders)
            {
                IntPtr pidl = IntPtr.Zero;
                Shell.Tools.GetPIDL(s, ref pidl);
                notMonPIDLS.Add(pidl);
            }
            bool result = isMonitored(folderName, monPIDLS, notMonPIDLS);
            foreach (IntPtr pidl in monPIDLS)
            {
                if (pidl != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(pidl);
                }
            }
            foreach (IntPtr pidl in notMonPIDLS)
            {
                if (pidl != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(pidl);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns false when nothing matches; the caller keeps ownership of both lists, while the
        /// item ID lists built here are freed before returning.
        /// </summary>
        internal bool isMonitored(string folderName, List<IntPtr> monPIDLS, List<IntPtr> notMonPIDLS)
        {
            bool result = false;
            bool finished = false;
            IntPtr pidl = IntPtr.Zero;
            Shell.Tools.GetPIDL(folderName, ref pidl);

            // An exact match in the monitored list wins and skips all further checks.
            foreach (IntPtr monPidl in monPIDLS)
            {
                if (API.ILIsEqual(pidl, monPidl))
                {
                    result = true;
                    finished = true;
                    break;
                }
            }
            if (!finished)
            {
                foreach (IntPtr notMonPidl in notMonPIDLS)
                {
                    if (API.ILIsEqual(pidl, notMonPidl))
                    {
                        result = false;
                        finished = true;
                        break;
                    }
                }
            }
            // pidl is trimmed toward the root until it matches a monitored entry, and workPidl, a
            // second copy, until it matches an excluded entry.
            if (!finished)
            {
                IntPtr workPidl = IntPtr.Zero;
                Shell.Tools.GetPIDL(folderName, ref workPidl);
                bool foundMonitored = false;
                bool foundNotMonitored = false;

                while (PIDL.ILRemoveLastID(ref pidl))
                {
                    foreach (IntPtr monPidl in monPIDLS)
                    {
                        if (API.ILIsEqual(pidl, monPidl))
                        {
                            foundMonitored = true;
                            break;
                        }
                    }
                    if (foundMonitored)
                        break;
                }

                while (PIDL.ILRemoveLastID(ref workPidl))
                {
                    foreach (IntPtr monPidl in notMonPIDLS)
                    {
                        if (API.ILIsEqual(workPidl, monPidl))
                        {
                            foundNotMonitored = true;
                            break;
                        }
                    }
                    if (foundNotMonitored)
                        break;
                }

                // Different end points mean at least one search stopped early; the longer list is
                // the nearer ancestor. E.g. monitored C:\Videos, excluded C:\Videos\Private, query
                // C:\Videos\Private\a: the excluded list is longer, so the result is false.
                if (!API.ILIsEqual(pidl, workPidl))
                {
                    int szM = PIDL.ItemIDListSize(pidl);
                    int szNM = PIDL.ItemIDListSize(workPidl);
                    result = szM > szNM;
                }
                else if (foundMonitored)
                {
                    // Both searches stopped on the same list, which happens when one path is in
                    // both lists, so monitored takes precedence.
                    result = true;
                }
                else if (foundNotMonitored)
                {
                    result = false;
                }
                else
                {
                    // With no item ID match, falls back to exact, case-sensitive string matches
                    // while trimming at backslashes, e.g. "D:\a\b", then "D:\a", then "D:",
                    // stopping there.
                    result = false;
                    bool goon = false;
                    string curDir = folderName;
                    while (!goon)
                    {
                        if (folders.Contains(curDir))
                        {
                            result = true;
                            goon = true;
                        }
                        else if (nmfolders.Contains(curDir))
                        {
                            result = false;
                            goon = true;
                        }
                        if (!goon)
                        {
                            if (!curDir.Contains(@"\"))
                                break;
                            curDir = curDir.Substring(0, curDir.LastIndexOf(@"\"));
                        }
                    }
                }

                // workPidl exists only on this branch, so it is freed here; pidl is freed below on
                // every path.
                if (workPidl != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(workPidl);
                }
            }
            if (pidl != IntPtr.Zero)
            {
                Marshal.FreeCoTaskMem(pidl);
            }
            return result;
        }
    }
}
