/*
 * Models one node of the video library tree that EventManager builds: the root, a year, month or
 * day grouping, or a source directory. Each node holds child nodes and the video entries placed
 * directly in it. The title is derived from the node's entry, cached, and rebuilt only when Entry
 * is replaced. Filter calls walk the node's own videos plus their saved derivatives, checking
 * flags with ShouldDisplay and text with MatchString. The Find overloads search the subtree depth
 * first and return the first hit in child-list order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using VReveal;
using System.IO;

namespace VReveal
{
    public class EventFolder
    {
        private EventManager _eventManager;
        /// <summary>
        /// Source of the node's type, date, path and explicit title; every title and date lookup
        /// reads through it.
        /// </summary>
        private EventEntry _eventEntry;

        /// <summary>
        /// Null only for the root; EventManager.Remove uses it to drop emptied nodes from the list
        /// that holds them.
        /// </summary>
        public EventFolder Parent;
        private List<EventFolder> _folders = new List<EventFolder>();
        /// <summary>
        /// Entries placed directly in this node; derivative captures live in each entry's
        /// SavedVideos rather than here.
        /// </summary>
        private List<VideoEntry> _videos = new List<VideoEntry>();
        private string _title = "";

        public EventFolder(EventManager eventManager, EventEntry eventEntry, EventFolder parent)
        {
            _eventManager = eventManager;
            _eventEntry = eventEntry;
            // The title is computed while _videos is still empty, so a Day node gets no
            // common-folder prefix until Entry is assigned again.
            _title = getTitle();
            Parent = parent;
        }
        public EventFolder(EventManager eventManager, string folderPath, EventFolder parent)
        {
            _eventManager = eventManager;
            // The path-only entry is what makes this a source-directory node for getTitle and
            // Find.
            _eventEntry = new EventEntry(folderPath);
            _title = getTitle();
            Parent = parent;
        }
        public DateTime Date
        {
            get
            {
                return _eventEntry.eventDate;
            }
        }
        public EventEntry Entry
        {
            get
            {
                return _eventEntry;
            }
            set
            {
                _eventEntry = value;
                // Reassigning the entry is the only way the cached title is refreshed.
                _title = getTitle();
            }
        }
        public string Title
        {
            get
            {
                return _title;
            }
        }
        /// <summary>
        /// A non-empty explicit title wins; otherwise a name is built from the entry type, and any
        /// type not handled below shows as ???.
        /// </summary>
        private string getTitle()
        {
            if (_eventEntry.eventTitle != "")
            {
                return _eventEntry.eventTitle;
            }

            if (_eventEntry.eventType == EventEntry.Type.Folder)
            {
                // A path ending in a separator has an empty file name, so the directory name is
                // tried next; a drive root yields nothing from either and falls through to the
                // bracketed root label.
                string name = Path.GetFileName(_eventEntry.eventPath);
                if ((name == null) || (name == ""))
                {
                    name = Path.GetDirectoryName(_eventEntry.eventPath);
                }
                if ((name == null) || (name == ""))
                {
                    // Directory and volume separators are stripped from the root text so only the
                    // device name sits inside the brackets; an empty result becomes "...".
                    string deviceId = FMTools.GetPathRoot(_eventEntry.eventPath).Replace(Path.DirectorySeparatorChar.ToString(), "").Replace(Path.VolumeSeparatorChar.ToString(), "");
                    if (deviceId == "")
                    {
                        deviceId = "...";
                    }
                    name = "[ " + deviceId + " ]";
                }

                return name;
            }

            if (_eventEntry.eventType == EventEntry.Type.Year)
            {
                // Renders only the four-digit year, e.g. any date in 2010 gives 2010.
                return string.Format("{0:yyyy}", _eventEntry.eventDate, Folders.Count);
            }
            if (_eventEntry.eventType == EventEntry.Type.Month)
            {
                // The Y format is the culture's year-month pattern, so the text depends on the
                // current culture.
                return string.Format("{0:Y}", _eventEntry.eventDate);
            }
            if (_eventEntry.eventType == EventEntry.Type.Day)
            {
                // A Day title is prefixed with the directory shared by its thumbnailed videos,
                // e.g. "trip - " followed by the culture's month-day text.
                string commonFolder = getCommonFolder();
                if (commonFolder != "")
                {
                    return string.Format("{0} - {1:M}", commonFolder, _eventEntry.eventDate);
                }
                else
                {
                    return string.Format("{0:M}", _eventEntry.eventDate);
                }
            }
            return "???";
        }

        /// <summary>
        /// Returns the last segment of the directory that the videos with a thumbnail come from;
        /// videos without a thumbnail are ignored. An empty list, no thumbnailed video, or two
        /// different directories give an empty string. For D:\a\trip\x.mp4 and D:\a\trip\y.mp4 the
        /// result is trip.
        /// </summary>
        private string getCommonFolder()
        {
            if (_videos.Count == 0)
            {
                return "";
            }
            string commonFolder = "";
            bool isCommon = true;
            foreach (VideoEntry entry in _videos)
            {
                if (entry.thumbName != "")
                {
                    if (commonFolder == "")
                    {
                        commonFolder = Path.GetDirectoryName(entry.sourceVideoName);
                        isCommon = true;
                    }
                    else
                    {
                        if (commonFolder != Path.GetDirectoryName(entry.sourceVideoName))
                        {
                            isCommon = false;
                        }
                    }
                }
            }

            return isCommon ? Path.GetFileName(commonFolder) : "";
        }
        public List<VideoEntry> Videos
        {
            get
            {
                return _videos;
            }
        }

        /// <summary>
        /// Splits the search text on spaces and commas and requires every token to occur somewhere
        /// in matchString, ignoring case and order. An empty search matches everything, and so does
        /// text made only of separators, since it yields no tokens. Example: "beach, 2010" matches
        /// Beach_2010.mp4 but not beach.mp4.
        /// </summary>
        public static bool MatchString(string searchString, string matchString)
        {
            if (searchString == "")
            {
                return true;
            }
            string[] searchParams = searchString.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string searchToken in searchParams)
            {
                if (matchString.IndexOf(searchToken, StringComparison.InvariantCultureIgnoreCase) < 0)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Maps each entry passing both filters to its position among the entries that passed the
        /// flag filter, counting base and saved videos in list order. All text tokens must match
        /// within one target: the file name, this node's title, or the parent's title unless the
        /// parent is titled Root. Tokens are not spread across targets, so "beach 2010" misses
        /// beach.mp4 in a node titled 2010.
        /// </summary>
        public Dictionary<VideoEntry, int> ValidVideosList(string searchString, VideoEntry.FlagsEx searchFlags)
        {
            int index = 0;

            Dictionary<VideoEntry, int> validEntryList = new Dictionary<VideoEntry, int>();
            for (int i = 0; i < _videos.Count; i++)
            {
                List<VideoEntry> sourceVideos = new List<VideoEntry>();
                // Base entries are considered unless only asset filters are set; saved derivatives
                // join when Favorite or any asset filter is set. With no flags, only base entries
                // are looked at.
                bool selectedFilterIsFavorite = (searchFlags & VideoEntry.FlagsEx.Favorite) != 0;
                bool selectedFilterIsAutoCaptured = (searchFlags & VideoEntry.AnyAssetFlag) != 0;
                if (selectedFilterIsFavorite || !selectedFilterIsAutoCaptured)
                {
                    sourceVideos.Add(_videos[i]);
                }
                if (selectedFilterIsFavorite || selectedFilterIsAutoCaptured)
                {
                    sourceVideos.AddRange(_videos[i].SavedVideos);
                }
                foreach (VideoEntry videoEntry in sourceVideos)
                {
                    // Entries without a thumbnail are skipped entirely and do not advance the
                    // index.
                    if (videoEntry.thumbName != "")
                    {
                        if (ShouldDisplay(videoEntry, searchFlags))
                        {
                            string sourceFileName = Path.GetFileName(videoEntry.sourceVideoName);
                            bool matchFile = MatchString(searchString, sourceFileName);
                            bool matchFolder1 = MatchString(searchString, Title);
                            bool matchFolder2 = Parent != null && Parent.Title != "Root" && MatchString(searchString, Parent.Title);
                            if (matchFile || matchFolder1 || matchFolder2)
                            {
                                // The key check keeps the first index if the same entry is reached
                                // twice.
                                if (!validEntryList.ContainsKey(videoEntry))
                                {
                                    validEntryList.Add(videoEntry, index);
                                }
                            }
                            // The index advances for every flag-matching entry, even when the text
                            // did not match, so values can have gaps and reflect the unfiltered
                            // display order.
                            ++index;
                        }
                    }
                }
            }
            return validEntryList;
        }
        /// <summary>
        /// Builds the full list just to count it, so it costs as much as ValidVideosList.
        /// </summary>
        public int ValidVideosCount(string searchString, VideoEntry.FlagsEx searchFlags)
        {
            return ValidVideosList(searchString, searchFlags).Count;
        }
        /// <summary>
        /// With no flags, only entries carrying none of the AnyAssetFlag bits show. Favorite alone
        /// shows favorites, and capture kinds alone show entries of any checked kind. Favorite with
        /// capture kinds shows favorites of a single kind, picked in the order Snapshot, Panorama,
        /// Video, so Favorite|Snapshot|Video shows only favorite snapshots. If neither Favorite nor
        /// a capture kind is set, nothing shows.
        /// </summary>
        public static bool ShouldDisplay(VideoEntry videoEntry, VideoEntry.FlagsEx searchFlags)
        {
            if (searchFlags == VideoEntry.FlagsEx.None)
            {
                return !videoEntry.ContainsFlagsEx(VideoEntry.AnyAssetFlag);
            }

            bool show = false;

            bool checkedFilterIsFavorite = (searchFlags & VideoEntry.FlagsEx.Favorite) != 0;
            bool checkedFilterIsSnapshot = (searchFlags & VideoEntry.FlagsEx.Snapshot) != 0;
            bool checkedFilterIsPanorama = (searchFlags & VideoEntry.FlagsEx.Panorama) != 0;
            bool checkedFilterIsVideo = (searchFlags & VideoEntry.FlagsEx.Video) != 0;

            bool checkedFilterIsCapture = checkedFilterIsSnapshot || checkedFilterIsPanorama || checkedFilterIsVideo;
            bool videoIsFavorite = checkedFilterIsFavorite && videoEntry.ContainsFlagsEx(VideoEntry.FlagsEx.Favorite);
            bool videoIsSnapshot = checkedFilterIsSnapshot && videoEntry.ContainsFlagsEx(VideoEntry.FlagsEx.Snapshot);
            bool videoIsPanorama = checkedFilterIsPanorama && videoEntry.ContainsFlagsEx(VideoEntry.FlagsEx.Panorama);
            bool videoIsVideo = checkedFilterIsVideo && videoEntry.ContainsFlagsEx(VideoEntry.FlagsEx.Video);
            bool videoIsCapture = videoIsSnapshot || videoIsPanorama || videoIsVideo;

            if (!checkedFilterIsCapture)
            {
                show = videoIsFavorite;
            }
            else if (!checkedFilterIsFavorite)
            {
                show = videoIsCapture;
            }
            else if (checkedFilterIsSnapshot)
            {
                show = videoIsFavorite && videoIsSnapshot;
            }
            else if (checkedFilterIsPanorama)
            {
                show = videoIsFavorite && videoIsPanorama;
            }
            else if (checkedFilterIsVideo)
            {
                show = videoIsFavorite && videoIsVideo;
            }

            return show;
        }

        /// <summary>
        /// Counts direct children with at least one displayable video of their own; grandchildren
        /// are not looked at, so a child holding only subfolders counts as empty.
        /// </summary>
        public int ValidFoldersCount(string searchString, VideoEntry.FlagsEx searchFlags)
        {
            int index = 0;
            for (int i = 0; i < _folders.Count; i++)
            {
                if (_folders[i].ValidVideosCount(searchString, searchFlags) > 0)
                {
                    ++index;
                }
            }
            return index;
        }
        public List<EventFolder> Folders
        {
            get
            {
                return _folders;
            }
        }

        /// <summary>
        /// Pre-order search: this node is tested before its children, and the first match in
        /// child-list order is returned, or null when nothing matches.
        /// </summary>
        public EventFolder Find(DateTime dateTime, EventEntry.Type folderType)
        {
            if (_eventEntry.eventType == folderType)
            {
                if (Matches(dateTime))
                {
                    return this;
                }
            }
            foreach (EventFolder folder in Folders)
            {
                EventFolder foundEvent = folder.Find(dateTime, folderType);
                if (foundEvent != null)
                {
                    return foundEvent;
                }
            }

            return null;
        }

        /// <summary>
        /// Compares at the granularity of the node type: year for Year, year and month for Month,
        /// calendar day for Day. Folder and other types never match a date.
        /// </summary>
        private bool Matches(DateTime dateTime)
        {
            if (_eventEntry.eventType == EventEntry.Type.Year)
            {
                DateTime currentYear = new DateTime(dateTime.Year, 1, 1);
                DateTime folderYear = new DateTime(Date.Year, 1, 1);
                if (folderYear == currentYear)
                {
                    return true;
                }
            }
            if (_eventEntry.eventType == EventEntry.Type.Month)
            {
                DateTime currentMonth = new DateTime(dateTime.Year, dateTime.Month, 1);
                DateTime folderMonth = new DateTime(Date.Year, Date.Month, 1);
                if (folderMonth == currentMonth)
                {
                    return true;
                }
            }
            if (_eventEntry.eventType == EventEntry.Type.Day)
            {
                if (Date.Date == dateTime.Date)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Folder nodes match on exact, case-sensitive path equality; other types match the cached
        /// title, and an empty name matches the first node of that type reached.
        /// </summary>
        public EventFolder Find(string folderName, EventEntry.Type folderType)
        {
            if (folderType == _eventEntry.eventType)
            {
                if (folderType == EventEntry.Type.Folder)
                {
                    if (_eventEntry.eventPath == folderName)
                    {
                        return this;
                    }
                }
                else
                {
                    if ((folderName == "") || (Title == folderName))
                    {
                        return this;
                    }
                }
            }
            foreach (EventFolder folder in Folders)
            {
                EventFolder foundEvent = folder.Find(folderName, folderType);
                if (foundEvent != null)
                {
                    return foundEvent;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches this node's list and its descendants; derivatives held only in SavedVideos are
        /// not found and give null.
        /// </summary>
        public EventFolder Find(VideoEntry videoEntry)
        {
            if (_videos.IndexOf(videoEntry) >= 0)
            {
                return this;
            }

            foreach (EventFolder folder in Folders)
            {
                EventFolder foundEvent = folder.Find(videoEntry);
                if (foundEvent != null)
                {
                    return foundEvent;
                }
            }

            return null;
        }

    }
}
