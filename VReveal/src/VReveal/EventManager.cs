/*
 * Builds and maintains the folder tree for the video database under a root node titled Root. In
 * folder view each video goes under a year node and then a node for its source directory; in event
 * view it goes under a month node. Videos recognised as enhanced or saved derivatives are attached
 * to their parent entry's SavedVideos instead of the tree. The parent is located by recorded name,
 * by the _enhanced naming rule, or by a file on disk. Tree changes are reported through events
 * marshalled onto the parent control's thread and muted during Rebuild, and tree access is
 * serialised on a lock that callers can also take.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.IO;
using DraneNia.Core;

namespace VReveal
{
    public class EventManager
    {
        public enum ViewType
        {
            FolderView,
            EventView,
        }

        public class FolderChangedEventArgs : EventArgs
        {
            public EventFolder eventFolder;
            public FolderChangedEventArgs(EventFolder eventFolder)
            {
                this.eventFolder = eventFolder;
            }
        }

        public class VideoChangedEventArgs : EventArgs
        {
            public EventFolder eventFolder;
            public VideoEntry videoEntry;
            public VideoChangedEventArgs(EventFolder eventFolder, VideoEntry videoEntry)
            {
                this.eventFolder = eventFolder;
                this.videoEntry = videoEntry;
            }
        }

        /// <summary>
        /// Carries the path of a parent file found on disk but absent from the database.
        /// </summary>
        public class AddVideoEventEventArgs : EventArgs
        {
            public string videoFileName = "";
            public AddVideoEventEventArgs(string videoFileName)
            {
                this.videoFileName = videoFileName;
            }
        }

        public delegate void FolderChangedEventHandler(object sender, FolderChangedEventArgs e);
        public event FolderChangedEventHandler FolderAdded;
        public event FolderChangedEventHandler FolderRemoved;

        public delegate void VideoChangedEventHandler(object sender, VideoChangedEventArgs e);
        public event VideoChangedEventHandler VideoAdded;
        public event VideoChangedEventHandler VideoRemoved;

        public delegate void AddVideoEventHandler(object sender, AddVideoEventEventArgs e);
        /// <summary>
        /// Raised directly on the calling thread, not through the parent control, when a
        /// derivative's parent exists only on disk.
        /// </summary>
        public event AddVideoEventHandler AddVideoEntry;

        private Logger _logger;
        public Logger Logger
        {
            get
            {
                return _logger;
            }
        }

        /// <summary>
        /// Cleared during Rebuild so no per-entry events fire for the whole database; every On*
        /// method checks it.
        /// </summary>
        private bool _sendEvents = true;
        private ViewType _viewType;
        private VideoDatabase _videoDatabase;
        private EventFolder _rootFolder;
        private Control _parentControl;
        /// <summary>
        /// Guards the root's child lists, the view type and the SavedVideos lists that Rebuild
        /// clears; LockVideoEntryList exposes it for code that must read the tree consistently.
        /// </summary>
        private object _lockVideoEntryList = new object();
        public EventManager(Control parentControl, VideoDatabase videoDatabase)
        {
            _logger = new Logger(CustomConstants.ApplicationData + @"\eventManager.log", true);
            _logger.Enabled = false;
            _parentControl = parentControl;
            _videoDatabase = videoDatabase;
            // The root is a Custom entry titled Root; EventFolder.ValidVideosList relies on that
            // title to leave the root out of text matching.
            _rootFolder = new EventFolder(this, new EventEntry(new DateTime(), "Root", EventEntry.Type.Custom), null);
            // Events are muted inside Rebuild, so constructing the manager raises none.
            Rebuild(ViewType.FolderView);
        }

        public EventFolder Root
        {
            get
            {
                return _rootFolder;
            }
        }
        public List<EventFolder> Folders
        {
            get
            {
                return _rootFolder.Folders;
            }
        }

        /// <summary>
        /// Clears the tree and all SavedVideos lists under the lock, then re-places every database
        /// entry with events muted. Clearing SavedVideos first matters because Place appends
        /// derivatives to them again; without it each rebuild would duplicate every derivative.
        /// Place takes the lock per entry, so other threads can interleave between entries.
        /// </summary>
        public void Rebuild(ViewType viewType)
        {
            lock (_lockVideoEntryList)
            {
                _rootFolder.Folders.Clear();
                _viewType = viewType;
                foreach (VideoEntry videoEntry in _videoDatabase.videoEntryList)
                {
                    videoEntry.SavedVideos.Clear();
                }
            }

            _sendEvents = false;

            try
            {
                // Count is read on every pass, so entries appended to the list during the loop are
                // placed as well.
                for (int i = 0; i <  _videoDatabase.videoEntryList.Count; i++)
                {
                    VideoEntry videoEntry = _videoDatabase.videoEntryList[i];
                    Place(videoEntry);
                }

            }
            finally
            {
                // Restored in finally so an exception from Place does not leave events muted.
                _sendEvents = true;
            }
        }

        /// <summary>
        /// Each lookup wrapper holds the lock only for the search; the returned node can change
        /// once it is released.
        /// </summary>
        public EventFolder Find(DateTime dateTime, EventEntry.Type folderType)
        {
            EventFolder foundFolder;
            lock (_lockVideoEntryList)
            {
                foundFolder = _rootFolder.Find(dateTime, folderType);
            }
            return foundFolder;
        }
        internal EventFolder Find(VideoEntry videoEntry)
        {
            EventFolder foundFolder;
            lock (_lockVideoEntryList)
            {
                foundFolder = _rootFolder.Find(videoEntry);
            }
            return foundFolder;
        }
        public EventFolder Find(string folderName, EventEntry.Type folderType)
        {
            EventFolder foundFolder;
            lock (_lockVideoEntryList)
            {
                foundFolder = _rootFolder.Find(folderName, folderType);
            }
            return foundFolder;
        }

        /// <summary>
        /// Only appends to the database's event list; no node is created and no event is raised.
        /// </summary>
        public void AddEventEntry(EventEntry eventEntry)
        {
            _videoDatabase.eventEntryList.Add(eventEntry);
        }
        /// <summary>
        /// Orders nodes of the same type newest first, so 2011 sorts before 2009. Nodes of
        /// different types compare as equal, and List.Sort is unstable, so their relative order is
        /// not defined.
        /// </summary>
        private int eventFolderComparison(EventFolder folder1, EventFolder folder2)
        {
            if (folder1.Entry.eventType != folder2.Entry.eventType)
            {
                return 0;
            }
            if (folder2.Entry.eventDate > folder1.Entry.eventDate)
            {
                return 1;
            }
            if (folder2.Entry.eventDate < folder1.Entry.eventDate)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Sorts videos by file name alone, case-insensitively under the current culture;
        /// directories are ignored.
        /// </summary>
        private int videoEntryComparison(VideoEntry entry1, VideoEntry entry2)
        {
            string v1 = Path.GetFileName(entry1.sourceVideoName);
            string v2 = Path.GetFileName(entry2.sourceVideoName);
            return string.Compare(v1, v2, true, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Derives a parent path without extension by cutting the file name at its first _enhanced
        /// and re-attaching the directory, so D:\v\clip_enhanced2.mp4 gives D:\v\clip. Names
        /// without the marker give an empty string. The search is case-sensitive, and Trim drops
        /// spaces before the marker, so clip _enhanced.mp4 also gives D:\v\clip.
        /// </summary>
        private string FindEnhancedVideoParentFilePathWithoutExtension(VideoEntry childEntry)
        {
            string childName = Path.GetFileNameWithoutExtension(childEntry.sourceVideoName);
            if (childName.IndexOf("_enhanced") < 0)
            {
                return "";
            }
            string parentFolder = Path.GetDirectoryName(childEntry.sourceVideoName);
            // A root directory such as D:\ already ends in a separator and must not get a second
            // one; an empty directory leaves the bare name.
            if ((parentFolder != "") && (!parentFolder.EndsWith("\\")))
            {
                parentFolder = parentFolder + "\\";
            }
            childName = parentFolder + childName.Substring(0, childName.IndexOf("_enhanced"));
            return childName.Trim();
        }

        /// <summary>
        /// Lists files in the same directory named like the derived base with any extension and
        /// keeps those MonitorConfig.CheckExtension accepts. It returns the path only when exactly
        /// one remains. clip.mp4 plus clip.avi, both accepted, is ambiguous and returns an empty
        /// string.
        /// </summary>
        private string FindEnhancedVideoParentFileName(VideoEntry childEntry)
        {
            string childName = FindEnhancedVideoParentFilePathWithoutExtension(childEntry);
            if (childName == "")
            {
                return "";
            }

            int numParentCandidates = 0;
            string[] fileList = FindFiles(childName, ".*");
            for (int i = fileList.Length-1; i >= 0; --i)
            {
                if (!MonitorConfig.CheckExtension(fileList[i]))
                {
                    // Rejected files are blanked rather than removed, so the array can be scanned
                    // again below.
                    fileList[i] = "";
                    continue;
                }
                ++numParentCandidates;
            }
            if (numParentCandidates != 1)
            {
                return "";
            }
            string parentFile = "";
            foreach (string candidate in fileList)
            {
                if (candidate != "")
                {
                    parentFile = candidate;
                    break;
                }
            }
            return parentFile;
        }

        /// <summary>
        /// Finds a database entry whose path without extension equals the derived base, ignoring
        /// case. It reads the list unlocked, so its caller takes the lock.
        /// </summary>
        private VideoEntry FindEnhancedVideoParent(VideoEntry childEntry)
        {
            string childName = FindEnhancedVideoParentFilePathWithoutExtension(childEntry);
            if (childName == "")
            {
                return null;
            }
            foreach (VideoEntry parentEntry in _videoDatabase.videoEntryList)
            {
                string parentExtension = Path.GetExtension(parentEntry.sourceVideoName);
                string parentName = parentEntry.sourceVideoName.Substring(0, parentEntry.sourceVideoName.LastIndexOf(parentExtension));
                if (parentName.ToLowerInvariant() == childName.ToLowerInvariant())
                {
                    return parentEntry;
                }
            }
            return null;
        }

        /// <summary>
        /// Applies only to entries whose path contains _enhanced or that carry Saved or Saving. A
        /// recorded parentVideoName is matched exactly against source paths. Otherwise the parent
        /// is inferred by name from the database; if it is only on disk, AddVideoEntry is raised
        /// and null returned. A found parent gets the child marked Saved and Video unless
        /// ContainsFlagsEx reports the Panorama|Snapshot mask, and its path recorded so later calls
        /// take the exact-match branch.
        /// </summary>
        public VideoEntry ForceFindParentVideoEntry(ref VideoEntry childEntry)
        {
            VideoEntry parentEntry = null;
            if (childEntry.sourceVideoName.Contains("_enhanced") || (childEntry.flags & (VideoEntry.Flags.Saved | VideoEntry.Flags.Saving)) != 0)
            {
                if (childEntry.parentVideoName != "")
                {
                    lock (_lockVideoEntryList)
                    {
                        for (int i = 0; i < _videoDatabase.videoEntryList.Count; i++)
                        {
                            VideoEntry parentEntryCandidate = _videoDatabase.videoEntryList[i];
                            if (childEntry.parentVideoName == parentEntryCandidate.sourceVideoName)
                            {
                                parentEntry = parentEntryCandidate;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    lock (_lockVideoEntryList)
                    {
                        parentEntry = FindEnhancedVideoParent(childEntry);
                    }
                    if (parentEntry == null)
                    {
                        string parentName = FindEnhancedVideoParentFileName(childEntry);
                        // A null result here means Place puts the child into the tree as a
                        // standalone video during this call.
                        if ((parentName != "") && (AddVideoEntry != null))
                        {
                            AddVideoEntry(this, new AddVideoEventEventArgs(parentName));
                        }
                    }
                }
            }
            if (parentEntry != null)
            {
                if (!childEntry.ContainsFlagsEx(VideoEntry.FlagsEx.Panorama | VideoEntry.FlagsEx.Snapshot))
                {
                    childEntry.SetFlags(VideoEntry.Flags.Saved, VideoEntry.FlagsEx.Video, true);
                }
                childEntry.parentVideoName = parentEntry.sourceVideoName;
            }
            return parentEntry;
        }

        /// <summary>
        /// Searches only the top level of baseName's directory for names starting with baseName's
        /// file name plus patternSuffix; Directory.GetFiles throws if that directory does not
        /// exist.
        /// </summary>
        public string[] FindFiles(string baseName, string patternSuffix)
        {
            return Directory.GetFiles(Path.GetDirectoryName(baseName),
                                              Path.GetFileName(baseName) + patternSuffix,
                                              SearchOption.TopDirectoryOnly);
        }

        public object LockVideoEntryList
        {
            get
            {
                return _lockVideoEntryList;
            }
        }

        /// <summary>
        /// Derivatives go to their parent's SavedVideos with no tree change and no event. Other
        /// entries are inserted under the lock, and each new node or video is kept sorted, with the
        /// event arguments recorded. Events are raised only after the lock is released, because
        /// Invoke waits for the UI thread, and a handler there taking the same lock would otherwise
        /// deadlock.
        /// </summary>
        public void Place(VideoEntry videoEntry)
        {
            FolderChangedEventArgs yearFolderAddedEvent = null;
            FolderChangedEventArgs folderAddedEvent = null;
            VideoChangedEventArgs videoChangedEvent = null;

            VideoEntry parentEntry = ForceFindParentVideoEntry(ref videoEntry);
            if (parentEntry != null)
            {
                parentEntry.SavedVideos.Add(videoEntry);
                return;
            }

            lock (_lockVideoEntryList)
            {
                if (_viewType == ViewType.EventView)
                {
                    // Event view has two levels: a month node directly under the root, created on
                    // first use, holding the videos.
                    EventFolder foundEvent = _rootFolder.Find(videoEntry.dateModified, EventEntry.Type.Month);
                    if (foundEvent == null)
                    {
                        EventEntry monthEventEntry = new EventEntry(videoEntry.dateModified, "", EventEntry.Type.Month);
                        foundEvent = new EventFolder(this, monthEventEntry, _rootFolder);
                        _rootFolder.Folders.Add(foundEvent);
                        _rootFolder.Folders.Sort(eventFolderComparison);
                        folderAddedEvent = new FolderChangedEventArgs(foundEvent);
                    }

                    foundEvent.Videos.Add(videoEntry);
                    // The list is re-sorted after each insertion so it stays ordered by file name.
                    foundEvent.Videos.Sort(videoEntryComparison);
                    videoChangedEvent = new VideoChangedEventArgs(foundEvent, videoEntry);
                }
                else
                {
                    DateTime videoDateTime = videoEntry.dateModified;
                    EventFolder foundEvent = _rootFolder.Find(videoDateTime, EventEntry.Type.Year);
                    if (foundEvent == null)
                    {
                        EventEntry yearEventEntry = new EventEntry(videoDateTime, "", EventEntry.Type.Year);
                        foundEvent = new EventFolder(this, yearEventEntry, _rootFolder);
                        _rootFolder.Folders.Add(foundEvent);
                        _rootFolder.Folders.Sort(eventFolderComparison);
                        yearFolderAddedEvent = new FolderChangedEventArgs(foundEvent);
                    }

                    // The directory lookup is limited to this year's subtree, so a directory with
                    // videos from two years gets one node under each year.
                    EventFolder subFolder = foundEvent.Find(Path.GetDirectoryName(videoEntry.sourceVideoName), EventEntry.Type.Folder);

                    if (subFolder == null)
                    {
                        subFolder = new EventFolder(this, Path.GetDirectoryName(videoEntry.sourceVideoName), foundEvent);
                        foundEvent.Folders.Add(subFolder);
                        foundEvent.Folders.Sort(eventFolderComparison);
                        // One call can create both a year node and a directory node, so the year
                        // event is kept separately and raised first.
                        folderAddedEvent = new FolderChangedEventArgs(subFolder);
                    }
                    // An entry already in the directory node is skipped, so placing it again
                    // changes nothing and raises no video event.
                    if ((subFolder != null) && subFolder.Videos.IndexOf(videoEntry) == -1)
                    {
                        subFolder.Videos.Add(videoEntry);
                        subFolder.Videos.Sort(videoEntryComparison);
                        videoChangedEvent = new VideoChangedEventArgs(subFolder, videoEntry);
                    }
                }
            }

            if (yearFolderAddedEvent != null)
            {
                OnFolderAdded(yearFolderAddedEvent);
            }

            if (folderAddedEvent != null)
            {
                OnFolderAdded(folderAddedEvent);
            }

            if (videoChangedEvent != null)
            {
                OnVideoAdded(videoChangedEvent);
            }
        }

        /// <summary>
        /// Each On* method raises only when a handler is attached, events are not muted, and the
        /// control is alive with a handle; Invoke runs the handler on the control's thread and
        /// blocks until it returns.
        /// </summary>
        private void OnVideoAdded(VideoChangedEventArgs videoChangedEventArgs)
        {
            if ((VideoAdded != null) && _sendEvents && !_parentControl.Disposing && !_parentControl.IsDisposed && (_parentControl.IsHandleCreated == true))
            {
                _parentControl.Invoke(VideoAdded, new object[] { this, videoChangedEventArgs });
            }
        }

        private void OnVideoRemoved(VideoChangedEventArgs videoChangedEventArgs)
        {
            if ((VideoRemoved != null) && _sendEvents && !_parentControl.Disposing && !_parentControl.IsDisposed && (_parentControl.IsHandleCreated == true))
            {
                _parentControl.Invoke(VideoRemoved, new object[] { this, videoChangedEventArgs });
            }
        }

        private void OnFolderAdded(FolderChangedEventArgs folderChangedEventArgs)
        {
            if ((FolderAdded != null) && _sendEvents && !_parentControl.Disposing && !_parentControl.IsDisposed && (_parentControl.IsHandleCreated == true))
            {
                _parentControl.Invoke(FolderAdded, new object[] { this, folderChangedEventArgs });
            }
        }

        private void OnFolderRemoved(FolderChangedEventArgs folderChangedEventArgs)
        {
            if ((FolderRemoved != null) && _sendEvents && !_parentControl.Disposing && !_parentControl.IsDisposed && (_parentControl.IsHandleCreated == true))
            {
                _parentControl.Invoke(FolderRemoved, new object[] { this, folderChangedEventArgs });
            }
        }

        /// <summary>
        /// Repeats until the entry is in no node, so an entry listed in several nodes is removed
        /// from all. A node left with no displayable videos under the default filter is dropped
        /// from its parent's list. That parent is then dropped from the root when it has neither
        /// displayable videos nor child nodes with any. The default filter counts only thumbnailed
        /// entries without asset flags, so a node whose remaining videos all fail that test counts
        /// as empty.
        /// </summary>
        internal void Remove(VideoEntry videoEntry)
        {
            EventFolder foundEvent = null;

            do
            {
                foundEvent = _rootFolder.Find(videoEntry);

                if (foundEvent != null)
                {
                    // List.Remove takes out only the first occurrence; the outer loop handles
                    // further copies.
                    foundEvent.Videos.Remove(videoEntry);
                    OnVideoRemoved(new VideoChangedEventArgs(foundEvent, videoEntry));

                    if (foundEvent.ValidVideosCount("", VideoEntry.FlagsEx.None) == 0)
                    {
                        EventFolder parentFolder = foundEvent.Parent;
                        OnFolderRemoved(new FolderChangedEventArgs(foundEvent));
                        // Removal is from the folder's own parent list, so a subfolder emptied
                        // in folder view leaves its year folder's list.
                        (parentFolder ?? _rootFolder).Folders.Remove(foundEvent);

                        if (parentFolder != null)
                        {
                            if ((parentFolder.ValidFoldersCount("", VideoEntry.FlagsEx.None) == 0) && (parentFolder.ValidVideosCount("", VideoEntry.FlagsEx.None) == 0))
                            {
                                OnFolderRemoved(new FolderChangedEventArgs(parentFolder));
                                _rootFolder.Folders.Remove(parentFolder);
                            }
                        }
                    }


                }
            } while (foundEvent != null);
        }
    }
}
