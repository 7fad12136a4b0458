using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using DraneNia.Core;

namespace VReveal
{
  /// <summary>
  /// Keeps the video list in step with files on disk, makes thumbnails, queues stripes and links
  /// snapshots and panoramas to their top-most parent entry.
  /// </summary>
  public class VideoManager : IDisposable
  {
    private EventManager            _eventManager;
    private StripeQueueManager      _stripeQueue;
    private VideoDatabase           _videoDatabase = new VideoDatabase();
    private object                  _databaseSaveLock = new object();
    /// <summary>
    /// When true, Add on an already listed entry regenerates a thumbnail that is missing or has no
    /// size.
    /// </summary>
    public bool                     RefreshAllThumbnails = false;
    /// <summary>
    /// Holds the first file whose thumbnail failed the size check during Add; an empty string means
    /// none so far, and only the setter resets it.
    /// </summary>
    private string                  _firstInvalidScannedVideo = "";
    private Control                 _parentControl = null;
    private Logger                  _logger = null;

    public StripeQueueManager   StripeQueue {
      get {
        return _stripeQueue;
      }
    }

    public event FileSystemEventHandler VideoRemoved;
    public enum CheckVideoState : int 
    { 
      OK, 
      Invalid,
      TooLarge,
    };

    public Control Parent {
      get {
        return _parentControl;
      }
    }

    public VideoManager (Control parentControl)
    {
      // First try to load the database.  If it fails, create a new one
      try {
        // Load probably is not the right name. Should be LoadReadOnly since we save it later via Save().
        _videoDatabase = VideoDatabase.Load(VideoDatabase.Location);
      } catch (Exception) {
        // Any load failure starts an empty library instead of stopping startup.
        _videoDatabase = new VideoDatabase();
      }

      // Remove any invalid videos 
      removeDeletedVideos();

      // Stale entries are dropped before the EventManager is built, so it never sees files that
      // are gone.
      _parentControl = parentControl;

      _eventManager = new EventManager(_parentControl, _videoDatabase);

      _eventManager.AddVideoEntry += new EventManager.AddVideoEventHandler(Events_AddVideoEntry);
      // Must follow the EventManager creation, because parent linking goes through _eventManager.
      ConvertOldDatabase();
      // Created after duplicates are removed, so the initial check sees each file once.
      _stripeQueue = new StripeQueueManager(this);
      _stripeQueue.InitialDatabaseCheck();
      _logger = new Logger(CustomConstants.ApplicationData + "\\thumbgen.log", true);
    }

    public EventManager Events {
      get {
        return _eventManager;
      }
    }

    /// <summary>
    /// This is the live list, not a copy; Add and AddChildEntry change it under
    /// Events.LockVideoEntryList.
    /// </summary>
    public List<VideoEntry> Videos {
      get {
        return _videoDatabase.videoEntryList;
      }
    }

    public void Save ()
    {
      // Saves from different threads are serialized so two writers never write the file at once.
      lock (_databaseSaveLock) {
        _videoDatabase.Save(VideoDatabase.Location);
      }
    }

    private bool LinkVideoToParent(ref VideoEntry childEntry)
    {
      // Check if the video entry has been imported, is a saved video, or a snapshot from the burn tool.
      // if so then there will be a link to the parent video
      VideoEntry    parentEntry = _eventManager.ForceFindParentVideoEntry(ref childEntry);

      return parentEntry != null;
    }

    /// <summary>
    /// Keeps the first entry for each exact, case-sensitive name and drops later copies; with A, B,
    /// A only the third is removed.
    /// </summary>
    private void ConvertOldDatabase()
    {
      // Find any videos that are duplicates

      List<VideoEntry> duplicates = new List<VideoEntry>();

      for (int foundIndex = 0; foundIndex < Videos.Count; ++foundIndex) {
        VideoEntry foundEntry = Videos[foundIndex];

        // Entries already marked as duplicates are neither rescanned nor linked to a parent.
        if (duplicates.IndexOf(foundEntry) < 0) {
          for (int checkIndex = foundIndex + 1; checkIndex < Videos.Count; ++checkIndex) {
            VideoEntry  checkEntry = Videos[checkIndex];

            if (foundEntry != checkEntry && foundEntry.sourceVideoName == checkEntry.sourceVideoName) {
              duplicates.Add(checkEntry);
            }
          }
          // Look for parent/child relationship and setup Flags.Root 
          LinkVideoToParent(ref foundEntry);
        }
      }

      // Remove all duplicates, we won't add them to the graph, but handy when a user clicks on thumbnail 
      foreach (VideoEntry duplicateEntry in duplicates) {
        Videos.Remove(duplicateEntry);
      }
      
      // Release memory now
      duplicates.Clear();
    }

    /// <summary>
    /// Returns the first entry whose name matches ignoring case, or null when none matches or the
    /// enumeration throws.
    /// </summary>
    public VideoEntry FindEntry(string fileName)
    {
      // Note this check is case-insensitive for older databases.
      lock (Events.LockVideoEntryList) {
        try {
          foreach (VideoEntry videoEntry in _videoDatabase.videoEntryList) {
            // Note this check is always case-insensitive
            if (videoEntry.sourceVideoName.Equals(fileName, StringComparison.CurrentCultureIgnoreCase)) {
              return videoEntry;
            }
          }
        } catch {
          return null;
        }
      } // lock
      return null;
    }

    /// <summary>
    /// Logging failures are ignored so thumbnail generation never fails because of the log.
    /// </summary>
    private void TryWriteLog(string txt)
    {
      try {
        _logger.Write(txt);
      } catch {}
    }

    /// <summary>
    /// Returns the new thumbnail file name, or an empty string when the helper fails, times out or
    /// reports an error; throws only when the helper cannot be run.
    /// </summary>
    public string createThumbnail (string fileName, ref double duration, ref System.Drawing.Size videoSize)
    {
      DateTime      now = DateTime.Now;
      // The tick count keeps names unique, giving e.g. "thumb_638000000000000000.jpg".
      string        thumbFilename = "thumb_" + now.Ticks.ToString() + ".jpg";
      VReveal.Tools.ThumbGen thumbGen = new VReveal.Tools.ThumbGen();

      TryWriteLog(String.Format("STARTED: {0}", fileName));

      // Reset first so any failure leaves duration 0 and an empty size.
      duration = 0;
      videoSize = System.Drawing.Size.Empty;

      VReveal.Tools.ThumbGen.Result res = thumbGen.Create(fileName, VideoDatabase.ThumbPath + "\\" + thumbFilename);
      switch (res) {
        case VReveal.Tools.ThumbGen.Result.NoExe: {
            throw new Exception("Can't access " + Application.StartupPath + "\\thumbgen.exe");
          }
        case VReveal.Tools.ThumbGen.Result.Fail: {
            TryWriteLog("THUMB NOT OK");
            thumbFilename = "";
          }
          break;
        case VReveal.Tools.ThumbGen.Result.Timeout: {
            TryWriteLog("TIMEOUT");
            thumbFilename = "";
          }
          break;
        case VReveal.Tools.ThumbGen.Result.Error: {
            TryWriteLog("ERROR");
            thumbFilename = "";
          }
          break;
        case VReveal.Tools.ThumbGen.Result.OK: {
            videoSize = thumbGen.VideoSize;
            duration = thumbGen.Duration;
            TryWriteLog(String.Format("THUMB OK: {0}", thumbFilename));
          }
          break;
      }
      return thumbFilename;
    }

    /// <summary>
    /// An empty size means the helper gave no size, so the video is Invalid; otherwise only the
    /// height decides.
    /// </summary>
    public CheckVideoState CheckVideoSize(System.Drawing.Size size)
    {
      CheckVideoState state = CheckVideoState.OK;
      if (size.IsEmpty) {
        state = CheckVideoState.Invalid;
      } else {
        if (FixConfig.AllowImport(size.Height)) {
          state = CheckVideoState.OK;
        } else {
          state = CheckVideoState.TooLarge;
        }
      }
      return state;
    }

    public string FirstInvalidScannedVideo {
      get {
        return _firstInvalidScannedVideo;
      }
      set {
        _firstInvalidScannedVideo = value;
      }
    }

    /// <summary>
    /// Videos found by the EventManager are added as non-imported, with a generated thumbnail.
    /// </summary>
    private void Events_AddVideoEntry(object sender, EventManager.AddVideoEventEventArgs e)
    {
      Add(e.videoFileName, "", false);
    }

    /// <summary>
    /// For "C:\v\clip.avi" this looks for "C:\v\clip_snapshot*.jpg" and "C:\v\clip_panorama*.jpg"
    /// and lists any not yet known.
    /// </summary>
    private void FindImagesForVideo(VideoEntry videoEntry)
    {
      string    filenameNoExt = Path.GetFileNameWithoutExtension(videoEntry.sourceVideoName);
      
      // Images and enhanced copies are products themselves, so they are not searched for their own
      // products.
      if (filenameNoExt.Contains("_enhanced") || filenameNoExt.Contains("_snapshot") || filenameNoExt.Contains("_panorama")) {
        // Exit immediately since this thumbnail entry is for a product of a thumbnail 
        return;
      }
      
      // Build the directory part of the path
      string    path = Path.GetDirectoryName(videoEntry.sourceVideoName);

      // A root directory such as "C:\" already ends with a separator; a bare file name gives an
      // empty directory and no separator.
      if (path != "" && !path.EndsWith(Path.DirectorySeparatorChar.ToString())) {
        path = path + Path.DirectorySeparatorChar;
      }

      filenameNoExt = (path + filenameNoExt).Trim();

      List<VideoEntry>      foundVideoEntries = new List<VideoEntry>();

      // Add snapshots *only* - unsaved enhanced images don't need to appear
      string[]      foundFiles = _eventManager.FindFiles(filenameNoExt, "_snapshot*.jpg");
      
      foreach (string foundFile in foundFiles) {
        // Files already listed are skipped so rescanning adds no duplicates.
        if (FindEntry(foundFile) == null) {
          foundVideoEntries.Add(AddChildEntry(videoEntry.sourceVideoName, foundFile, VideoEntry.Flags.Saved, VideoEntry.FlagsEx.Snapshot));
        }
      }

      // Add panoramas *only* - unsaved panoramas don't need to appear
      foundFiles = _eventManager.FindFiles(filenameNoExt, "_panorama*.jpg");
      
      foreach (string foundFile in foundFiles) {
        if (FindEntry(foundFile) == null) {
          foundVideoEntries.Add(AddChildEntry(videoEntry.sourceVideoName, foundFile, VideoEntry.Flags.Saved, VideoEntry.FlagsEx.Panorama));
        }
      }

      {
        // Remove spaces cause by FindEntry NULL check
        for (int i = foundVideoEntries.Count - 1; i >= 0; --i) {
          // AddChildEntry returns null when the parent is not in the list.
          if (foundVideoEntries[i] == null) {
            foundVideoEntries.RemoveAt(i);
          }
        }

        if (foundVideoEntries.Count == 0) {
          return;
        }

        foreach (VideoEntry foundVideoEntry in foundVideoEntries) {
          // Gives each new image its thumbnail, then saves once for the whole batch.
          Update(foundVideoEntry.sourceVideoName);
        }
        Save();
      }
    }

    /// <summary>
    /// Returns the existing entry when the name is already listed, ignoring case; otherwise builds,
    /// lists and places a new one.
    /// </summary>
    public VideoEntry Add(string fileName, string thumbName, bool imported)
    {
      VideoEntry videoEntry = FindEntry(fileName);

      if (videoEntry == null) {
        videoEntry = new VideoEntry();
        videoEntry.sourceVideoName = fileName;
        videoEntry.dateCreated = File.GetCreationTime(fileName);
        videoEntry.dateModified = File.GetLastWriteTime(fileName);

        videoEntry.SetFlags(VideoEntry.Flags.Imported, VideoEntry.FlagsEx.None, imported);

        if ((videoEntry.flags & VideoEntry.Flags.Saving) == 0) {
          videoEntry.fileSize = VideoEntry.GetFileSize(fileName);

          // An empty thumbName asks for a generated thumbnail; an invalid or too large video ends
          // with no thumbnail.
          if (thumbName == "") {
            videoEntry.thumbName = createThumbnail(fileName, ref videoEntry.duration, ref videoEntry.videoSize);
            if (CheckVideoSize(videoEntry.videoSize) != CheckVideoState.OK) {
              videoEntry.thumbName = "";
              if (_firstInvalidScannedVideo == "") {
                _firstInvalidScannedVideo = fileName;
              }
            }
          } else {
            videoEntry.thumbName = thumbName;
          }
        }

        // Open VideoSettings, check if for empty
        VideoSettings videoSettings = VideoSettingsManager.Load(fileName);

        // Marks the entry Modified when its saved settings hold filters within the video's
        // duration.
        videoEntry.SetFlags(VideoEntry.Flags.Modified, VideoEntry.FlagsEx.None, videoSettings.HasFilters(videoEntry.duration));

        // FindImagesForVideo calls FindEntry and AddChildEntry, which take this lock again; C#
        // locks are reentrant on the same thread.
        lock (Events.LockVideoEntryList) {
          // The scanner and the folder watcher add on their own threads: the first keeps the file.
          if (FindEntry(fileName) != null) {
            return FindEntry(fileName);
          }
          Videos.Add(videoEntry);

          FindImagesForVideo(videoEntry);
        } // lock 

        // Create a new view to show this
        Events.Place(videoEntry);
      } else {
        // The video has already been imported
        if ((videoEntry.flags & VideoEntry.Flags.Saving) == 0) {
          if (RefreshAllThumbnails || imported) {
            // Update any thumbnail that is missing, but we need to screw RefreshAllThumbnails
            // when we add an existing video (yes, it is the exact opposite of what RefreshAllThumbnails
            // should mean in VideoManager::Add, but it works if it is nested with Imported
            UpdateThumbnail(videoEntry);
          }
        }
      }

      // If there is a thumb, then create a graph for it
      if (videoEntry != null && videoEntry.thumbName != "") {
        if(!Browse.ThumbDatabase.HasThumb(videoEntry.sourceVideoName))
          Browse.ThumbDatabase.AddThumbAsync(null, videoEntry.sourceVideoName, VideoDatabase.ThumbPath + "\\" + videoEntry.thumbName);
        createStripe(videoEntry);
      }


      return videoEntry;
    }

    private void createStripe(VideoEntry videoEntry)
    {
      _stripeQueue.Add(videoEntry);
    }

    /// <summary>
    /// Regenerates only when the name is empty, the size is unknown or the file is gone.
    /// </summary>
    private void UpdateThumbnail(VideoEntry videoEntry)
    {
      if (videoEntry.thumbName == "" || videoEntry.videoSize.IsEmpty || !File.Exists(VideoDatabase.ThumbPath + "\\" + videoEntry.thumbName)) {
        videoEntry.thumbName = createThumbnail(videoEntry.sourceVideoName, ref videoEntry.duration, ref videoEntry.videoSize);
        if (CheckVideoSize(videoEntry.videoSize) != CheckVideoState.OK) {
          videoEntry.thumbName = "";
        }
      }
    }

    /// <summary>
    /// Always regenerates; the old file is removed first and the new name comes from the current
    /// ticks.
    /// </summary>
    private void RecreateThumbnail(VideoEntry videoEntry)
    {
      if (videoEntry.thumbName != "" && File.Exists (VideoDatabase.ThumbPath + "\\" + videoEntry.thumbName)) {
        File.Delete(VideoDatabase.ThumbPath + "\\" + videoEntry.thumbName);
      }
      videoEntry.thumbName = createThumbnail(videoEntry.sourceVideoName, ref videoEntry.duration, ref videoEntry.videoSize);
    }

    /// <summary>
    /// An unknown name is added instead; the result is always true, and entries being saved are
    /// left alone.
    /// </summary>
    public bool Update(string fileName)
    {
      VideoEntry videoEntry = FindEntry(fileName);
      if (videoEntry != null) {
        if ((videoEntry.flags & VideoEntry.Flags.Saving) == 0) {
          RecreateThumbnail(videoEntry);
          if (videoEntry.thumbName != "") {
            if(!Browse.ThumbDatabase.HasThumb(videoEntry.sourceVideoName))
              Browse.ThumbDatabase.AddThumbAsync(null, videoEntry.sourceVideoName, VideoDatabase.ThumbPath + "\\" + videoEntry.thumbName);
          }
          videoEntry.dateModified = File.GetLastWriteTime(fileName);
          videoEntry.fileSize = VideoEntry.GetFileSize(fileName);
        }
      } else {
        Add(fileName, "", false);
      }

      return true;
    }

    /// <summary>
    /// Returns false when the entry is unknown or being saved; otherwise the entry and its saved
    /// children leave the list even if deleting the thumbnail throws, and the result then is false.
    /// </summary>
    public bool Delete(string fileName)
    {
      VideoEntry videoEntry = FindEntry(fileName);

      if (videoEntry != null && (videoEntry.flags & VideoEntry.Flags.Saving) == 0) {
        // Assume success, unless we catch an exception below
        bool success = true;

        try {
          // Delete the thumbnail path as well
          if (videoEntry.thumbName != "") {
            File.Delete(VideoDatabase.ThumbPath + "\\" + videoEntry.thumbName);
          }
        } catch (Exception ) {
          success = false;
        } finally {
          // Remove any savedVideos - we don't actually delete the files
          // Don't check Flags.Saved since the snapshot or panorama may not have been saved
          VideoEntry parentVideoEntry = FindEntry(videoEntry.parentVideoName);
          if (parentVideoEntry != null && parentVideoEntry != videoEntry && parentVideoEntry.SavedVideos.Contains(videoEntry)) {
            parentVideoEntry.SavedVideos.Remove(videoEntry);
          }

          // Child image files stay on disk; only their entries and graphs go.
          foreach (VideoEntry savedVideoEntry in videoEntry.SavedVideos) {
            string  savedFilename = savedVideoEntry.sourceVideoName;

            _videoDatabase.videoEntryList.Remove(savedVideoEntry);
            _eventManager.Remove(savedVideoEntry);

            // Update Event graphs
            TriggerVideoRemoved(savedFilename);    // "savedFilename" is already updated when passed
          }

          videoEntry.SavedVideos.Clear ();

          // Delete the entry from the database
          _videoDatabase.videoEntryList.Remove(videoEntry);
          
          // Remove the graph
          _eventManager.Remove(videoEntry);

          // Update Event graphs
          TriggerVideoRemoved(fileName);
        }
        return success;
      }

      // the file was not present or is being saved
      return false;
    }

    /// <summary>
    /// Invoke runs the handlers on the parent control's thread and blocks until they finish;
    /// "C:\v\a.avi" is passed as "C:\v" and "a.avi".
    /// </summary>
    private void TriggerVideoRemoved(string fileName)
    {
      if (VideoRemoved != null) {
        _parentControl.Invoke(VideoRemoved, this, new FileSystemEventArgs(System.IO.WatcherChangeTypes.Deleted, Path.GetDirectoryName(fileName), Path.GetFileName(fileName)));
      }        
    }

    /// <summary>
    /// Only this entry's name changes; children keep their parentVideoName. Returns false when the
    /// old name is unknown.
    /// </summary>
    public bool Rename(string oldFileName, string fileName)
    {
      VideoEntry videoEntry = FindEntry(oldFileName);
      if (videoEntry != null) {
        videoEntry.sourceVideoName = fileName;
        return true;
      }
      return false;
    }

    // When the videolist.xml is loaded, it may contain a stale entry.
    // This needs to be removed
    internal void removeDeletedVideos()
    {
      // Runs before the EventManager exists, so no graphs are touched; stepping idx back re-checks
      // the entry that shifted into the freed slot.
      for (int idx = 0; idx < _videoDatabase.videoEntryList.Count; ++idx) {
        VideoEntry videoEntry = _videoDatabase.videoEntryList[idx];
        if (!File.Exists (videoEntry.sourceVideoName)) {
          _videoDatabase.videoEntryList.RemoveAt(idx);
          --idx;
        }
      }
    }


    // Delete from the list of available videos all videos in folderName.
    // This is needed as FileSystemWatcher when deleting a folder will not trigger child-folder events
    // We have to do it our selves, therefore we keep track of all relevants in WinMain and trigger manually

    internal void RemoveFolder(string folderName)
    {
      // Walks backwards because Delete can remove several entries at once, including children; idx
      // is clamped to the shrunken list.
      for (int idx = _videoDatabase.videoEntryList.Count - 1; idx >= 0; idx--) {
        if (idx >= _videoDatabase.videoEntryList.Count) {
          idx = _videoDatabase.videoEntryList.Count - 1;
        }
        if (idx < 0) {
          return;
        }

        VideoEntry    entry = _videoDatabase.videoEntryList[idx];
        // Imported entries are kept even when their folder goes away.
        if ((entry.flags & VideoEntry.Flags.Imported) == 0) {
          string        dirName = Path.GetDirectoryName(entry.sourceVideoName);
          if (IsInFolder(dirName, folderName)) {
            Delete(entry.sourceVideoName);
          }
        }
      }
    }

    // Rename all channels on VideoManager List of this folder
    // This is needed as FileSystemWatcher when renaming a folder will not trigger child-folder events
    // We have to do it our selves, therefore we keep track of all relevants in WinMain and trigger manually

    internal void  RenameFolder(string oldFolderName, string folderName)
    {
      // foreach is allowed here because only names change, never the list; only the leading
      // oldFolderName part of the path is rewritten.
      foreach (VideoEntry entry in _videoDatabase.videoEntryList) {
        string      dirName = Path.GetDirectoryName(entry.sourceVideoName);
        if (IsInFolder(dirName, oldFolderName)) {
          entry.sourceVideoName = folderName.TrimEnd('\\', '/') + entry.sourceVideoName.Substring(oldFolderName.TrimEnd('\\', '/').Length);
        }
      }
    }

    private static bool IsInFolder(string dirName, string folderName)
    {
      string folder = folderName.TrimEnd('\\', '/');
      return dirName == folder || dirName.StartsWith(folder + "\\", StringComparison.Ordinal) || dirName.StartsWith(folder + "/", StringComparison.Ordinal);
    }

    /// <summary>
    /// Returns the input name when the entry is unknown or its parent name is blank.
    /// </summary>
    internal string GetParentEntryFileName(string entryFileName)
    {
      string  parentFileName = entryFileName;
      VideoEntry    videoEntry = FindEntry(entryFileName);

      if (videoEntry != null && videoEntry.parentVideoName.Trim () != "") {
        parentFileName = videoEntry.parentVideoName;
      }
      return parentFileName;
    }

    /// <summary>
    /// Returns null when the parent is not listed. A child of a child points at the top-most
    /// parent, so a snapshot of "a_enhanced.avi" whose parent is "a.avi" gets "a.avi".
    /// </summary>
    internal VideoEntry AddChildEntry(string parentFile, string childFile, VideoEntry.Flags flags, VideoEntry.FlagsEx flagsEx)
    {
      VideoEntry    parentEntry = FindEntry(parentFile);
      if (parentEntry != null) {
        // Set the ultra-parent as the parent of this childEntry
        string        ultraParentFile = GetParentEntryFileName(parentFile);
        VideoEntry    childEntry = new VideoEntry();

        childEntry.sourceVideoName = childFile;
        childEntry.parentVideoName = ultraParentFile;

        // If the parent is imported then the child is as well.
        childEntry.SetFlags(VideoEntry.Flags.Imported, VideoEntry.FlagsEx.None, (parentEntry.flags & VideoEntry.Flags.Imported) != 0);
        // Applied after the Imported flag so both sets of bits end up on the child.
        childEntry.SetFlags(flags, flagsEx, true);

        lock (Events.LockVideoEntryList) {
          Videos.Add(childEntry);
        }
        Events.Place(childEntry);

        return childEntry;
      }
      return null;
    }

    #region IDispose

    /// <summary>
    /// Only the stripe queue is released here.
    /// </summary>
    public void Dispose()
    {
      _stripeQueue.Dispose();
    }

    #endregion

    /// <summary>
    /// Replaces the whole library with the demo database, repointing each demo entry whose file
    /// name matches one of files; unmatched entries keep their demo paths.
    /// </summary>
    internal void PrepareCache(string[] files)
    {
      VideoDatabase videoDatabase = VideoDatabase.Load(VideoDatabase.DemoLocation);

      foreach(string file in files) {
        VideoEntry entry = null;
        foreach(VideoEntry videoEntry in videoDatabase.videoEntryList) {
          string  name1 = Path.GetFileName(videoEntry.sourceVideoName);
          string  name2 = Path.GetFileName(file);

          // String.Equals is ordinal and case-sensitive, unlike FindEntry, and the first matching
          // demo entry wins.
          if (name1.Equals(name2)) {
            entry = videoEntry;
            break;
          }
        }
        if (entry != null) {
          entry.sourceVideoName = file;
        }
      }
 
      _videoDatabase.videoEntryList = videoDatabase.videoEntryList;
      _videoDatabase.Save(VideoDatabase.Location);

      foreach(VideoEntry videoEntry in _videoDatabase.videoEntryList) {
        Browse.ThumbDatabase.AddThumbAsync(null, videoEntry.sourceVideoName, VideoDatabase.ThumbPath+ "\\" +videoEntry.thumbName);
      }
      Events.Rebuild(EventManager.ViewType.FolderView);
    }

  } // class
} // namespace
