namespace VReveal
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Resources;
    using System.Xml.Serialization;

    #region Create NamePair as a Class

    // We use this class to store the caption and file name
    public class VideoEntry
    {
        [Flags]
            public enum Flags
        {
            None = 0,
            Modified = 0x1,
            Saved = 0x2,
            Imported = 0x4,
            Saving = 0x8
        }

        [Flags]
            public enum FlagsEx
        {
            None = 0,
            Favorite = 0x1,
            Panorama = 0x2,
            Snapshot = 0x4,
            Video = 0x8, 
        }


        /// <summary>
        /// Static, so XmlSerializer skips it. Pass it to ContainsFlagsEx to test whether an entry
        /// has any asset kind set.
        /// </summary>
        public static FlagsEx AnyAssetFlag = FlagsEx.Panorama | FlagsEx.Snapshot | FlagsEx.Video;

        /// <summary>
        /// Not written to XML, so after Load every entry's SavedVideos is an empty list.
        /// </summary>
        [XmlIgnore]
        public List<VideoEntry>  SavedVideos = new List<VideoEntry>();

        public string caption;
        public DateTime dateCreated;
        public DateTime dateModified;
        public long fileSize;
        public Flags flags;
        public FlagsEx flagsEx;
        public double duration;
        public Size videoSize;

        /// <summary>
        /// A get-only property, so XmlSerializer does not write it; it is recomputed on each read.
        /// </summary>
        public int SavedVideosValidCount
        {
            get
            {
                int savedVideoCount = 0;

                foreach (VideoEntry video in SavedVideos)
                {
                    // Only the empty string is excluded, so an entry whose thumbName is null still
                    // counts as valid.
                    if (video.thumbName != "")
                    {
                        savedVideoCount++;
                    }
                }

                return savedVideoCount;
            }
        }

        public string sourceVideoName = "";

        public string parentVideoName = "";

        public string thumbName = "";

        public VideoEntry()
        {
        }


        internal static long GetFileSize(string fileName)
        {
            // Returns 0 both for an empty file and for a missing or unreadable one.
            long filesize = 0;
            try
            {
                FileInfo info = new FileInfo(fileName);
                filesize = info.Length;
            }
            catch
            {
                filesize = 0;
            }

            return filesize;
        }

        internal void SetFlags(Flags flagsToSet, FlagsEx flagsExToSet, bool set)
        {
            if (set)
            {
                this.flags |= flagsToSet;
                this.flagsEx |= flagsExToSet;
            }
            else
            {
                // Clearing masks out only the given bits, so passing None for one enum leaves that
                // enum unchanged. One call cannot set bits in one enum and clear bits in the
                // other.
                this.flags = (Flags)((int)this.flags & ~(int)flagsToSet);
                this.flagsEx = (FlagsEx)((int)this.flagsEx & ~(int)flagsExToSet);
            }
        }

        internal bool ContainsFlags(Flags checkForFlags)
        {
            // True if any of the given bits is set, not all of them; passing None always returns
            // false.
            return ((this.flags & checkForFlags) != 0);
        }

        internal bool ContainsFlagsEx(FlagsEx checkForFlags)
        {
            return ((this.flagsEx & checkForFlags) != 0);
        }

        [XmlIgnore]
        public bool IsImage
        {
            get
            {
                // A null sourceVideoName or an invalid path throws here and ends up as false.
                try
                {
                    // Extract file extension and check if image based on that
                    string extension = Path.GetExtension(this.sourceVideoName).ToLower();
                    // Only these four extensions count as images, compared after lower-casing.
                    if ((extension == ".jpg") || (extension == ".bmp") || (extension == ".png") || (extension == ".tif"))
                    {
                        return true;
                    }
                }
                catch (Exception)
                {
                }

                return false;
            }
        }
    }

    #endregion

    // Using XmlSerializer has two prerequisites. The XML-based class must have a default constructor and 
    // the other classes or object-type properties must be marked with XmlInclude
    // we use this to Serialize the database or NameCollection
    public class VideoDatabase
    {
        private bool _loaded;

        public List<VideoEntry> videoEntryList = new List<VideoEntry>();
        public List<EventEntry>  eventEntryList = new List<EventEntry>();


        public static string Location
        {
            get
            {
                return CustomConstants.ApplicationData + "\\database.xml";
            }
        }

        public static string DemoLocation
        {
            get
            {
                return CustomConstants.ApplicationData + "\\database.demo.xml";
            }
        }

        public static string ThumbPath
        {
            get
            {
                return CustomConstants.ApplicationData + "\\thumbs";
            }
        }


        #region Constructors

        // Must have a parameterless constructor with XmlSerializer
        public VideoDatabase()
        {
            // XmlSerializer also runs this constructor during Load, so loading creates the data
            // and thumbs folders too.
            Directory.CreateDirectory(Path.GetDirectoryName(Location));
            Directory.CreateDirectory(ThumbPath);
            _loaded = true;
        }

        #endregion

        public void Save(string fileName)
        {
            if (!_loaded)
            {
                throw new Exception("VideoDatabase.Save() called before VideoDatabase.Load()");
            }

            // Every failure propagates to the caller. The
            // target file is overwritten.
            try
            {

                // we use the XMLSerializer to store the Database to Xml for easy storage off
                XmlSerializer xs = new XmlSerializer(typeof(VideoDatabase));
                StreamWriter sw = new StreamWriter(fileName);
                xs.Serialize(sw, this);
                sw.Close();
            }
            catch (Exception)
            {
                throw;
            }
        }


        public static VideoDatabase Load(string fileName)
        {
            VideoDatabase returnDatabase;

            // we then use the FileReader to load the collections back from XML file
            System.Xml.Serialization.XmlSerializer x = new System.Xml.Serialization.XmlSerializer(typeof(VideoDatabase));
            StreamReader reader = null;
            try
            {
                // we use the XML deserializer to reconstruct the object back from XML file
                reader = new StreamReader(fileName);
                // Errors propagate to the caller, as in Save, so a missing or malformed file
                // throws.
                returnDatabase = (VideoDatabase)x.Deserialize(reader);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }

            return returnDatabase;
        }
    }
}
