/*
 * Keeps the folders watched for videos (folders) and the folders excluded from watching
 * (nmfolders), along with window size, window position and two flags. XmlSerializer stores these
 * public fields as XML. Init fills the watched list with the video, pictures and desktop folders
 * that exist, and fills the excluded list by enumerating items of the desktop shell folder.
 * isMonitored settles a folder's status from both lists: first by exact PIDL match, then by
 * nearest matching ancestor, then by parent path strings. The video extension list is static; the
 * first constructor fills it, and both extension checks share it.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using DrareLio;
using DrareLio.Shell;
using static DrareLio.Shell.Types;

using System.Drawing;
using System.Management;


namespace VReveal
{
    public class MonitorConfig
    {
        public List<String> folders = new List<string>();
        public List<String> nmfolders = new List<String>();
        /// <summary>
        /// Static and private, so it is not written to monitor.xml; it is filled once, when the
        /// first instance finds it empty.
        /// </summary>
        private static List<String> _regExtensions = new List<String>();
        public Size fmSize = new Size(0,0);
        public Point fmLocation = new Point(-1, -1);
        public Boolean showWelcomeMessage = true;
        public Boolean active = true;

        public MonitorConfig()
        {
            if (_regExtensions.Count == 0)
            {
                addExtensions();
            }
        }

        public static string Location
        {
            get { return CustomConstants.ApplicationData + "\\monitor.xml"; }
        }

	    /// <summary>
	    /// Only appends, so calling it twice on one instance duplicates entries.
	    /// </summary>
	    public void Init()
        {
            string dsk = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            CheckAndAddFolder(DrareLio.Shell.Tools.MyVideo());
            CheckAndAddFolder(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));
            CheckAndAddFolder(dsk);
            IShellFolder ppshf = null;
            IntPtr pidl = IntPtr.Zero;

            DrareLio.Shell.Tools.GetDesktopShellFolder(ref ppshf);
            Const consts = new Const(); 
            
            // Enumerates only the desktop's folder items; pidl receives the enumerator interface
            // pointer, which is wrapped below as IEnumIDList.
            int hr = ppshf.EnumObjects(IntPtr.Zero, SHCONTF.FOLDERS, out pidl);

            if (hr == consts.S_OK)
            {
                string pm = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
                String mp = DrareLio.Shell.Tools.CurProfile();

                IEnumIDList ie = (IEnumIDList)Marshal.GetObjectForIUnknown(pidl);

                IntPtr rg;
                int pceltFetched;
                // Fetches one child item per call and stops when Next no longer returns S_OK or
                // fetches nothing.
                while (ie.Next(1, out rg, out pceltFetched) == consts.S_OK && pceltFetched == 1)
                {
                    Boolean outsideFileSystem = false;
                    Boolean monitor = false;
                    Boolean library = false;
                    
                    // Items outside the file system are marked for exclusion; file-system items
                    // without the storage attribute are skipped.
                    if (!DrareLio.Shell.Tools.HaveAttribute(ppshf, rg, SFGAO.FILESYSTEM))
                    {
                        outsideFileSystem = true;
                    }
                    else if (!DrareLio.Shell.Tools.HaveAttribute(ppshf, rg, SFGAO.STORAGE))
                    {
                        continue;
                    }

                    monitor = DrareLio.Shell.Tools.HaveAttribute(ppshf, rg, SFGAO.LINK);
                    library = DrareLio.Shell.Tools.HaveAttribute(ppshf, rg, SFGAO.READONLY);
                    String fname = "";
                    DrareLio.Shell.Tools.ExtractPath(ppshf, rg, ref fname);
                    if (fname != "")
                    {
                        // A path is excluded when its item is outside the file system, a link or
                        // read-only, or when it matches the Personal folder or the CurProfile()
                        // path, ignoring case. Other items are not added to either list.
                        if (outsideFileSystem || monitor || library || 
                            fname.ToLowerInvariant() == pm.ToLowerInvariant() ||
                            fname.ToLowerInvariant() == mp.ToLowerInvariant())
                        {
                            nmfolders.Add(fname);
                        }
                    }

                }

                if (ie != null)
                {
                    // Releases both the managed wrapper and the raw interface pointer returned by
                    // EnumObjects.
                    if (Marshal.IsComObject(ie)) Marshal.ReleaseComObject(ie);
                    Marshal.Release(pidl);
                }
            }

            if (Marshal.IsComObject(ppshf)) Marshal.ReleaseComObject(ppshf);
        }

        private void CheckAndAddFolder(string folderName)
        {
            if (System.IO.Directory.Exists(folderName))
            {
                folders.Add(folderName);
            }
        }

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
            _regExtensions.Add(".m4v");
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
            _regExtensions.Add(".m4v");
        }

        public void Save(string fileName)
        {
            // Watched folders that no longer exist are pruned before writing; excluded folders are
            // written unchanged.
            this.removeDeletedFolders();

            XmlSerializer ser = new XmlSerializer(typeof(MonitorConfig));
            StreamWriter writer = new StreamWriter(fileName);
            ser.Serialize(writer, this);
            writer.Close();
        }

        /// <summary>
        /// A missing or unreadable file throws from the StreamReader constructor, before the try.
        /// Deserialization errors are rethrown after the reader is closed. The instance created
        /// first is replaced by the deserialized one.
        /// </summary>
        public static MonitorConfig Load(string fileName)
        {
            MonitorConfig config = new MonitorConfig();
            XmlSerializer ser = new XmlSerializer(typeof(MonitorConfig));
            StreamReader reader = new StreamReader(fileName);
            try
            {
                config = (MonitorConfig)ser.Deserialize(reader);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                reader.Close();
            }

            return config;
        }

        private void removeDeletedFolders()
        {
            for (int i = 0; i < this.folders.Count; ++i)
            {
                if (!System.IO.Directory.Exists(this.folders[i]))
                {
                    this.folders.Remove(this.folders[i]);
                    // Steps back so the element that shifted into slot i is also checked.
                    i--;
                }
            }
        }

        public Boolean checkExtension(string fileName)
        {
            // Case-insensitive: clip.MP4 gives .mp4 and matches; a name with no extension gives an
            // empty string and does not match.
            string extension = Path.GetExtension(fileName).ToLower();
            return (_regExtensions.IndexOf(extension) >= 0);
        }

        /// <summary>
        /// Static twin of checkExtension; it depends on the list being filled, which happens only
        /// after some instance has been constructed.
        /// </summary>
        public static Boolean CheckExtension(string fileName)
        {
            string extension = Path.GetExtension(fileName).ToLower();
            return (MonitorConfig._regExtensions.IndexOf(extension) >= 0);
        }

        internal bool isMonitored(string folderName)
        {
            // Builds a PIDL for each listed folder, asks the overload, then frees every non-zero
            // PIDL it made.
            List<IntPtr> lmons = new List<IntPtr>();
            List<IntPtr> lnmons = new List<IntPtr>();


            foreach (string st in this.folders)
            {
                IntPtr mpidl = IntPtr.Zero;
                DrareLio.Shell.Tools.GetPIDL(st, ref mpidl);
                lmons.Add(mpidl);
            }

            foreach (string st in this.nmfolders)
            {
                IntPtr mpidl = IntPtr.Zero;
                DrareLio.Shell.Tools.GetPIDL(st, ref mpidl);
                lnmons.Add(mpidl);
            }

            Boolean rez = isMonitored(folderName, lmons, lnmons);

            foreach (IntPtr pd in lmons)
            {
                if (pd != IntPtr.Zero) { Marshal.FreeCoTaskMem(pd); }
            }
            foreach (IntPtr pd in lnmons)
            {
                if (pd != IntPtr.Zero) { Marshal.FreeCoTaskMem(pd); }
            }


            return rez;
        }

        /// <summary>
        /// Decides in order. An exact match among the monitored PIDLs gives true; an exact match
        /// among the excluded PIDLs gives false. Otherwise the nearest monitored and nearest
        /// excluded ancestors are compared, and as a last resort parent path strings are checked
        /// against folders and nmfolders.
        /// </summary>
        internal bool isMonitored(string folderName, List<IntPtr> monPIDLS, List<IntPtr> notMonPIDLS)
        {
            Boolean rez = false;
            Boolean stop = false;

            IntPtr ipPIDL = IntPtr.Zero;
            DrareLio.Shell.Tools.GetPIDL(folderName, ref ipPIDL);

	        foreach(IntPtr pidl in monPIDLS) 
	        {
		        if(API.ILIsEqual(ipPIDL,pidl)) 
		        {
			        rez = true;
			        stop=true;
			        break;
		        }
	        }

            if(!stop) 
	        {
                foreach (IntPtr pidl in notMonPIDLS)
                {
			        if(API.ILIsEqual(ipPIDL,pidl)) 
			        {
				        rez = false;
				        stop=true;
				        break;
			        }
		        }
	        }


            if(!stop)
            {

		        // A second PIDL of the same folder, so one copy can be trimmed toward a monitored
		        // ancestor and the other toward an excluded one.
		        IntPtr cpidl = IntPtr.Zero;
		        DrareLio.Shell.Tools.GetPIDL(folderName,ref cpidl);

		        Boolean ismonitored = false;
                Boolean isnotmonitored = false;
          

		        // Drops the last ID each round until the remaining parent equals a monitored PIDL
		        // or nothing more can be removed.
		        while (PIDL.ILRemoveLastID(ref ipPIDL))
                {
			        foreach(IntPtr pidl in monPIDLS) 
			        {
				        if(API.ILIsEqual(ipPIDL,pidl))  
				        {
					        ismonitored = true; //Try to find out if any parent in monitored
					        break;
				        }
			        }
			        if(ismonitored) { break; }
		        }
		        while(PIDL.ILRemoveLastID(ref cpidl)) 
		        {
			        foreach(IntPtr pidl in notMonPIDLS) {
				        if(API.ILIsEqual(cpidl,pidl))     
				        {
					        isnotmonitored = true; //Try to find out if any parent in Monitor subfolders 
					        break;
				        }
			        }
			        if(isnotmonitored) { break; }
		        }


		        // Different stopping points mean the two searches ended at different depths, and
		        // the deeper, larger PIDL is the closer ancestor. Example: for C:\V\A\B with
		        // C:\V\A monitored and C:\V excluded, ipPIDL stops at C:\V\A and cpidl at C:\V, so
		        // icl1 > icl2 and the result is true.
		        if(!API.ILIsEqual(ipPIDL,cpidl))
		        {
			        int icl1 = PIDL.ItemIDListSize(ipPIDL);
			        int icl2 = PIDL.ItemIDListSize(cpidl);

			        rez = (icl1 > icl2);
		        } 
		        else if(ismonitored) { rez = true; }
		        else if(isnotmonitored) { rez = false; }
		        else 
		        {
			        // Reached when both trims stopped at the same PIDL and neither search found a
			        // match; the default is not monitored.
			        rez = false;
			        Boolean found = false;
                    
			        string foldParent = folderName; //If none of previous worked, try to find if any of parents is monitored or not
			        // Strips one trailing path segment per round and compares exact,
			        // case-sensitive strings. C:\Videos\Trip is tried, then C:\Videos, then C:,
			        // and the loop ends once no backslash remains.
			        while(!found)
			        {
				        if(this.folders.Contains(foldParent)) { rez = true; found = true; }
				        else if(this.nmfolders.Contains(foldParent)) { rez = false; found = true; }
				        if(!found)
				        {
					        if(!foldParent.Contains("\\")) { break; }
					        foldParent = foldParent.Substring(0,foldParent.LastIndexOf("\\"));
				        }
			        }
		        }
                // cpidl is freed inside this branch; ipPIDL is freed below on every path.
                if (cpidl != IntPtr.Zero) { Marshal.FreeCoTaskMem(cpidl); }

	        }
            
            if(ipPIDL != IntPtr.Zero) { Marshal.FreeCoTaskMem(ipPIDL); }

            return rez;
        }
    }

}
