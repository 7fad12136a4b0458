/*
 * Reads and writes per-video settings kept in one XML file inside each video's folder, through
 * VideoSettingsList. Loading looks a video up by its bare file name and falls back to new
 * settings. Saving either updates the matching entry or appends a new one, then writes the list
 * back. CheckFiles prunes entries whose video file no longer exists in the folder. Exceptions are
 * caught inside these methods instead of reaching the caller.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace VReveal
{
    class VideoSettingsManager
    {        
        /// <summary>
        /// Always returns an object: a missing file, a missing entry or an unreadable file all
        /// yield new settings built from fileName.
        /// </summary>
        public static VideoSettings Load(string fileName)
        {
            VideoSettings settings = LoadIfExists(fileName);

            if (settings == null)
                settings = new VideoSettings(fileName);

            return settings;
        }

        public static VideoSettings LoadIfExists(string fileName)
        {
            VideoSettings settings = null;

            try 
            {
                string folder = Path.GetDirectoryName(fileName);
                // For "C:\Videos\a.avi" this reads the settings file in C:\Videos and looks for
                // the entry named a.avi.
                VideoSettingsList list = VideoSettingsList.Load(folder + "\\vReveal.settings.xml" );
                if (list != null)
                    settings = list.Find(Path.GetFileName(fileName));             
            }
            catch (Exception)
            {
                // Read or parse errors are treated the same as having no entry.
                settings = null;
            }

            return settings;
        }

        public static void CheckFiles(string folder)
        {
            try
            {
                // Deletes a second settings file of another name from the folder if present.
                if (File.Exists(folder + "\\carmel.settings.xml"))
                    File.Delete(folder + "\\carmel.settings.xml");

                VideoSettingsList list = VideoSettingsList.Load(folder + "\\vReveal.settings.xml");
                if (list != null)
                {
                    bool changed = false;
                    for (int i = 0; i < list.Items.Count; ++i)
                    {
                        // Entry file names are relative to the folder, so each is joined to it
                        // before the existence check.
                        if (File.Exists(folder + "\\" + list.Items[i].fileName) == false)
                        {
                            list.Items.RemoveAt(i);
                            // Stepping back after RemoveAt keeps the shifted entry from being
                            // skipped; removing index 2 of 5 moves the old index 3 into slot 2,
                            // which the loop checks next.
                            --i;
                            changed = true;
                        }
                    }

                    // The file is rewritten only when something was removed.
                    if (changed)
                        list.Save(folder + "\\vReveal.settings.xml");
                }

            }
            catch (Exception) { }
        }

        public static void Save(VideoSettings videoSettings)
        {
            VideoSettingsList list = null;

            try
            {
                list = VideoSettingsList.Load(videoSettings.Folder + "\\vReveal.settings.xml");
                // When the folder has no settings file, Load returns null and this call throws, so
                // the catch below starts a new list; an unreadable file is likewise replaced by a
                // list holding only this entry.
                VideoSettings settings = list.Find(videoSettings.fileName);
                if (settings != null)
                {
                    // The existing entry is updated in place, so its position in the list is kept.
                    settings.CopyFrom(videoSettings);
                }
                else
                {
                    list.Items.Add(videoSettings);
                }
            }
            catch (Exception)
            {
                list = new VideoSettingsList();
                list.Items.Add(videoSettings);
            }

            try
            {
                // Write failures are ignored, and the caller gets no signal.
                list.Save(videoSettings.Folder + "\\vReveal.settings.xml");
            }
            catch (Exception) { }
        }

    }
}
