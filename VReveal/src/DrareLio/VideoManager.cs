/*
 * Keeps a catalog of video files and of dated events, stored as XML under the application data
 * folder, and keeps it in step with file and folder changes. VideoManager loads the database when
 * it is built and falls back to an empty one if loading fails. It then drops entries whose source
 * files are gone and builds an EventManager over the database. Add, Update, Delete and Rename look
 * up entries by full path. They call the EventManager's Place or Remove as entries change, and
 * they skip thumbnail work while an entry's Saving flag is set. Thumbnails come from
 * Tools.ThumbGen into the thumbs folder, and nothing reaches disk until Save is called.
 */
using System;
using System.Collections.Generic;
using DraneNia.Core;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Drawing;

namespace DrareLio
{
    public class VideoEntry
    {
        /// <summary>
        /// These are bit flags that can be combined, with Saving kept apart from the low bits at
        /// 0x100.
        /// </summary>
        [Flags]
        public enum Flags
        {
            None = 0,
            Modified = 1,
            Saved = 2,
            Imported = 4,
            Saving = 0x100,
        }
        public string sourceVideoName = "";
        public string thumbName = "";
        public string caption;
        public DateTime dateCreated;
        public DateTime dateModified;
        public Flags flags = Flags.None;
        public double duration;
        public Size videoSize;

        /// <summary>
        /// Setting ORs every bit of the mask in, and clearing ANDs with its complement, leaving the
        /// other bits alone. For example, 0x104 (Imported|Saving) cleared of Imported becomes
        /// 0x100.
        /// </summary>
        internal void SetFlags(Flags flags, bool set)
        {
            if (set) this.flags |= flags;
            else this.flags &= ~flags;
        }
    }

    public class EventEntry    // user defined events.  
    {
        public enum Type
        {
            Custom,
            Folder,
            Month,
            Day,
            Imported,
        }

        public DateTime eventDate;
        public string eventTitle = "";
        public Type eventType;
        public string eventPath = "";

        /// <summary>
        /// XmlSerializer needs this public parameterless constructor to rebuild entries when the
        /// database is loaded.
        /// </summary>
        public EventEntry()
        {
        }

        public EventEntry(DateTime date, string title, Type type)
        {
            eventDate = date;
            eventTitle = title;
            eventType = type;
        }
    }

    /// <summary>
    /// This is the root object given to XmlSerializer, so its public list fields make up the XML
    /// content.
    /// </summary>
    public class VideoDatabase
    {
        public static string Location { get { return CustomConstants.ApplicationData + "\\database.xml"; } }
        public static string ThumbPath { get { return CustomConstants.ApplicationData + "\\thumbs"; } }

        public List<VideoEntry> videoEntryList = new List<VideoEntry>();

        public List<EventEntry> eventEntryList = new List<EventEntry>();
        /// <summary>
        /// XmlSerializer also runs this constructor during Load, so the database and thumbnail
        /// folders exist before any thumbnail is written there.
        /// </summary>
        public VideoDatabase()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Location));
            Directory.CreateDirectory(ThumbPath);
        }

        /// <summary>
        /// Serializes the whole object to fileName, and any exception is swallowed, so the caller
        /// gets no signal that the write did not happen.
        /// </summary>
        public void Save(string fileName)
        {
            try
            {
                XmlSerializer s = new XmlSerializer(typeof(VideoDatabase));
                StreamWriter stream = new StreamWriter(fileName);
                s.Serialize(stream, this);
                stream.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deserialization errors reach the caller after the reader is closed. A missing file
        /// throws from the StreamReader constructor, before the try block.
        /// </summary>
        public static VideoDatabase Load(string fileName)
        {
            VideoDatabase vd;

            XmlSerializer s = new XmlSerializer(typeof(VideoDatabase));
            StreamReader stream = new StreamReader(fileName);
            try
            {
                vd = (VideoDatabase)s.Deserialize(stream);
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                stream.Close();
            }
            return vd;
        }
    }

    public class VideoManager
    {
        private EventManager _eventManager;
        /// <summary>
        /// Starts out empty so the manager still has a usable database when Load throws in the
        /// constructor.
        /// </summary>
        private VideoDatabase _videoDatabase = new VideoDatabase();

        /// <summary>
        /// Delete raises this with WatcherChangeTypes.Deleted and the directory and file name of
        /// the removed path.
        /// </summary>
        public event FileSystemEventHandler VideoRemoved;  // when something like .vrv4 files get removed due to a deleted or renamed source video.

        /// <summary>
        /// When true, Add also runs UpdateThumbnail for entries that already exist, even when they
        /// are not imported.
        /// </summary>
        public bool RefreshAllThumbnails = false;

        private Control _parentControl; // invoke invalidate handler properly from alien threads
        private DraneNia.Core.Logger _logger = null;

        /// <summary>
        /// Pruning runs before the EventManager is built, so it starts from entries whose files
        /// existed at load time. Load failures of any kind leave the empty database.
        /// </summary>
        public VideoManager(Control parentControl)
        {
            try
            {
                _videoDatabase = VideoDatabase.Load(VideoDatabase.Location);
            }
            catch (Exception)
            {
            }
            removeDeletedVideos();
            _parentControl = parentControl;
            _eventManager = new EventManager(_parentControl, _videoDatabase);

            _logger = new Logger(CustomConstants.ApplicationData + "\\thumbgen.log", true);
        }

        public Control Parent
        {
            get { return _parentControl; }
        }

        public EventManager Events
        {
            get
            {
                return _eventManager;
            }
        }

        /// <summary>
        /// Returns the live list, so changes made by callers go straight into the database that
        /// Save writes.
        /// </summary>
        public List<VideoEntry> Videos
        {
            get
            {
                return _videoDatabase.videoEntryList;
            }
        }

        public void Save()
        {
            _videoDatabase.Save(VideoDatabase.Location);
        }

        /// <summary>
        /// Find the manager's reference to the video entry corresponding to the given filename.
        /// </summary>
        /// <param name="fileName">the fully qualified filename.  Not to be confuesd with source video name</param>
        /// <returns>null if not found.  Otherwise the desired reference</returns>
        // sourceVideoName = FileName
        // Should be fully qualified name.  Not all on the same path.
        public VideoEntry FindEntry(string fileName)
        {
            // Does a linear scan that returns the first entry matching under a current-culture,
            // case-insensitive comparison. Any exception during the scan, such as a null
            // sourceVideoName, also gives null.
            try
            {
                foreach (VideoEntry ve in _videoDatabase.videoEntryList)
                {
                    if (ve.sourceVideoName.Equals(fileName, StringComparison.CurrentCultureIgnoreCase))
                        return ve;
                }

            }
            catch
            {
                return null;
            }
            return null;
        }

        /// <summary>
        /// Hours are dropped. For 3725.456 s: minutes = (3725/60)%60 = 2, seconds = 3725%60 = 5,
        /// and hsecs = 372545%100 = 45, giving "02:05.45".
        /// </summary>
        private string TimestampToString(double timestamp)
        {
            int minutes = ((int)timestamp / 60) % 60;
            int seconds = ((int)timestamp) % 60;
            int hsecs = ((int)(timestamp * 100)) % 100;
            string s = string.Format("{0:00}:{1:00}.{2:00}", minutes, seconds, hsecs);
            return s;
        }
        /// <summary>
        /// Logging failures are ignored so thumbnail generation goes on.
        /// </summary>
        private void TryWriteLog(string txt)
        {
            try
            {
                _logger.Write(txt);
            }
            catch { }
        }

        /// <summary>
        /// Extract a thumbnail from the given video file.
        /// </summary>
        /// <param name="fileName">The path to the video source</param>
        /// <returns>The filename of the new thumbnail (not the full path)</returns>
        public string createThumbnail(string fileName, ref double duration, ref Size videoSize)
        {
            DateTime now = DateTime.Now;
            // The name comes from the current tick count and has no directory, so callers join it
            // with ThumbPath.
            string thumbFile = "thumb_" + now.Ticks.ToString() + ".jpg";

            Tools.ThumbGen tg = new Tools.ThumbGen();

            TryWriteLog(String.Format("STARTED: {0}", fileName));

            // The outputs are reset first, so every non-OK result leaves duration 0 and an empty
            // size, which CheckVideoSize reports as Invalid.
            duration = 0;
            videoSize = Size.Empty;
            Tools.ThumbGen.Result ret = tg.Create(fileName, VideoDatabase.ThumbPath + "\\" + thumbFile);
            // NoExe throws, while Fail, Timeout and Error return "". OK fills in the size and
            // duration, and any other value keeps the generated name without them.
            switch (ret)
            {
                default:
                    break;
                case Tools.ThumbGen.Result.NoExe:
                    throw new Exception("Can't access " + Application.StartupPath + "\\thumbgen.exe");
                case Tools.ThumbGen.Result.Fail:
                    TryWriteLog("THUMB NOT OK");
                    thumbFile = "";
                    break;
                case Tools.ThumbGen.Result.Timeout:
                    TryWriteLog("TIMEOUT");
                    thumbFile = "";
                    break;
                case Tools.ThumbGen.Result.Error:
                    TryWriteLog("ERROR");
                    thumbFile = "";
                    break;
                case Tools.ThumbGen.Result.OK:
                    {
                        videoSize = tg.VideoSize;
                        duration = tg.Duration;
                        TryWriteLog(String.Format("THUMB OK: {0}", thumbFile));
                        break;
                    }
            }
            return thumbFile;
        }

        public enum CheckVideoState
        {
            OK,
            Invalid,
            TooLarge,
        }

        /// <summary>
        /// An empty size, which a failed thumbnail leaves behind, is Invalid. Otherwise
        /// FixConfig.AllowImport on the height decides between OK and TooLarge.
        /// </summary>
        public CheckVideoState CheckVideoSize(Size size)
        {
            CheckVideoState state = CheckVideoState.OK;

            if (size.IsEmpty)
            {
                // unrecognized format
                state = CheckVideoState.Invalid;
            }
            else if (FixConfig.AllowImport(size.Height))
            {
                state = CheckVideoState.OK;
            }
            else
            {
                // too big
                state = CheckVideoState.TooLarge;
            }

            return state;
        }

        /// <summary>
        /// Returns the existing entry or a newly created one, never null, unless a file-system or
        /// thumbnail call throws.
        /// </summary>
        public VideoEntry Add(string fileName, bool imported)
        {
            VideoEntry entry = FindEntry(fileName);

            if (entry == null)
            {
                entry = new VideoEntry();
                entry.sourceVideoName = fileName;

                entry.dateCreated = File.GetCreationTime(fileName);
                entry.dateModified = File.GetLastWriteTime(fileName);
                entry.SetFlags(VideoEntry.Flags.Imported, imported);
                if ((entry.flags & VideoEntry.Flags.Saving) == 0)
                {
                    entry.thumbName = createThumbnail(fileName, ref entry.duration, ref entry.videoSize);
                    // For example, a timed-out thumbnail leaves the size empty, the result is
                    // Invalid, and thumbName is cleared to "".
                    if (CheckVideoSize(entry.videoSize) != CheckVideoState.OK)
                        entry.thumbName = "";
                }

                // Determine whether there are filters already in place.
                VideoSettings vSettings = VideoSettingsManager.Load(fileName);
                // Modified mirrors whether saved settings already hold filters for this duration,
                // which is 0 if thumbnail creation failed.
                entry.SetFlags(VideoEntry.Flags.Modified, vSettings.HasFilters(entry.duration));

                // Add video entry
                _videoDatabase.videoEntryList.Add(entry);

                _eventManager.Place(entry);
            }
            else
            {
                // video may have changed out from under us.
                // It's possible that the file is being renamed and there could be a moment when 
                // the findEntry can find based on the new name.  Or the file is being deleted.
                // If it failed before let it try again.  Otherwise it's always failing.

                if (imported || 0 == (entry.flags & VideoEntry.Flags.Imported))
                {
                    // A plain (non-import) Add on an entry already marked Imported keeps the flag
                    // and does not place the entry again.
                    entry.SetFlags(VideoEntry.Flags.Imported, imported);
                    _eventManager.Place(entry);
                }

                if ((entry.flags & VideoEntry.Flags.Saving) == 0)
                {
                    if (RefreshAllThumbnails || imported)
                    {
                        // UpdateThumbnail only regenerates when the thumbnail is missing or
                        // unusable.
                        UpdateThumbnail(entry);
                    }
                }
            }
            return entry;
        }

        /// <summary>
        /// Keeps an existing thumbnail unless its name is empty, the stored size is empty, or the
        /// file is gone from ThumbPath. A new one is cleared when the size check fails.
        /// </summary>
        private void UpdateThumbnail(VideoEntry videoEntry)
        {
            if (videoEntry.thumbName == "" || videoEntry.videoSize.IsEmpty ||
                !File.Exists(VideoDatabase.ThumbPath + "\\" + videoEntry.thumbName))
            {
                videoEntry.thumbName = createThumbnail(videoEntry.sourceVideoName, ref videoEntry.duration, ref videoEntry.videoSize);

                if (CheckVideoSize(videoEntry.videoSize) != CheckVideoState.OK)
                    videoEntry.thumbName = "";
            }
        }
        /// <summary>
        /// Always deletes the old thumbnail file, if any, and regenerates. Unlike UpdateThumbnail,
        /// it keeps the new name even when the size check would fail.
        /// </summary>
        private void RecreateThumbnail(VideoEntry videoEntry)
        {
            if (videoEntry.thumbName != "" &&
                File.Exists(VideoDatabase.ThumbPath + "\\" + videoEntry.thumbName))
            {
                File.Delete(VideoDatabase.ThumbPath + "\\" + videoEntry.thumbName);
            }
            videoEntry.thumbName = createThumbnail(videoEntry.sourceVideoName, ref videoEntry.duration, ref videoEntry.videoSize);
        }

        /// <summary>
        /// For a known entry that is not Saving, the thumbnail is rebuilt and dateModified
        /// refreshed. An unknown path is added as non-imported. The result is always true.
        /// </summary>
        public bool Update(string fileName)
        {
            VideoEntry entry = FindEntry(fileName);

            if (entry != null)
            {
                if ((entry.flags & VideoEntry.Flags.Saving) == 0)
                {
                    RecreateThumbnail(entry);
                    entry.dateModified = File.GetLastWriteTime(fileName);
                }
            }
            else
            {
                this.Add(fileName, false);
            }
            return true;
        }

        /// <summary>
        /// Returns false when the path is unknown or the entry is Saving. Otherwise it returns true
        /// only if deleting the thumbnail threw nothing.
        /// </summary>
        public bool Delete(string fileName)
        {
            VideoEntry entry = FindEntry(fileName);

            if (entry != null)
            {
                if ((entry.flags & VideoEntry.Flags.Saving) == 0)
                {
                    bool trapped = true;
                    try
                    {
                        // An empty thumbName skips the file call, and File.Delete does not throw
                        // for a file that does not exist.
                        if (entry.thumbName != "") File.Delete(VideoDatabase.ThumbPath + "\\" + entry.thumbName);
                    }
                    catch (Exception)
                    {
                        trapped = false;
                    }
                    finally
                    {
                        // This runs in finally, so the entry leaves the list and the EventManager,
                        // and VideoRemoved fires, even when deleting the thumbnail threw.
                        _videoDatabase.videoEntryList.Remove(entry);

                        _eventManager.Remove(entry);

                        if (VideoRemoved != null)
                        {
                            VideoRemoved(this, new FileSystemEventArgs(WatcherChangeTypes.Deleted, 
                                Path.GetDirectoryName(fileName), Path.GetFileName(fileName)));
                        }
                    }
                    return trapped;
                }
            }
            return false;
        }

        /// <summary>
        /// Changes only the stored path. Dates, thumbnail and event placement stay as they were.
        /// </summary>
        public bool Rename(string oldFileName, string fileName)
        {
            VideoEntry entry = FindEntry(oldFileName);

            if (entry != null)
            {
                entry.sourceVideoName = fileName;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Runs from the constructor before the EventManager exists and only edits the list.
        /// </summary>
        internal void removeDeletedVideos()
        {
            for (int i = 0; i < _videoDatabase.videoEntryList.Count; i++)
            {
                if (!(File.Exists(_videoDatabase.videoEntryList[i].sourceVideoName)))
                {
                    _videoDatabase.videoEntryList.RemoveAt(i);
                    // Stepping back re-checks index i, which now holds the entry that shifted down
                    // after RemoveAt.
                    i--;
                }
            }
        }

        /// <summary>
        /// Walks backwards because Delete removes items. Entries flagged Imported are kept even
        /// when they sit inside folderName.
        /// </summary>
        internal void RemoveFolder(string folderName)
        {
            for (int i = _videoDatabase.videoEntryList.Count - 1; i >= 0; i--)
            {
                // Clamps i in case the list shrank by more than one during a Delete call, so the
                // index stays in range.
                if (i >= _videoDatabase.videoEntryList.Count)
                    i = _videoDatabase.videoEntryList.Count - 1;

                if (i < 0) break;
                VideoEntry entry = _videoDatabase.videoEntryList[i];
                if (0 == (entry.flags & VideoEntry.Flags.Imported))
                {
                    string s = Path.GetDirectoryName(entry.sourceVideoName);
                    // Matches folderName itself and its subfolders.
                    if (IsInFolder(s, folderName))
                    {
                        Delete(entry.sourceVideoName);
                    }
                }
            }
        }

        /// <summary>
        /// Applies to imported entries too. For example, old "C:\Videos\", new "D:\Clips" and entry
        /// "C:\Videos\Trip\a.mp4" give a trimmed old length of 9, a suffix "\Trip\a.mp4", and the
        /// result "D:\Clips\Trip\a.mp4".
        /// </summary>
        internal void RenameFolder(string oldFolderName, string folderName)
        {
            foreach (VideoEntry entry in _videoDatabase.videoEntryList)
            {
                string s = Path.GetDirectoryName(entry.sourceVideoName);
                // Only the leading oldFolderName part of the path is replaced.
                if (IsInFolder(s, oldFolderName))
                {
                    entry.sourceVideoName = folderName.TrimEnd('\\', '/') +
                        entry.sourceVideoName.Substring(oldFolderName.TrimEnd('\\', '/').Length);
                }
            }
        }

        /// <summary>
        /// Uses an ordinal, case-insensitive match after trimming trailing separators from folder.
        /// It matches the folder itself or any path below it, so "C:\Videos2" does not count as
        /// inside "C:\Videos".
        /// </summary>
        private static bool IsInFolder(string dir, string folder)
        {
            string f = folder.TrimEnd('\\', '/');
            return dir.Equals(f, StringComparison.OrdinalIgnoreCase) ||
                dir.StartsWith(f + "\\", StringComparison.OrdinalIgnoreCase) ||
                dir.StartsWith(f + "/", StringComparison.OrdinalIgnoreCase);
        }

    }
}
