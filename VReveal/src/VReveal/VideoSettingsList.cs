/*
 * Keeps a folder's per-video settings in one XML file, serialized with XmlSerializer from the
 * Items list plus a version string. Save stamps the running assembly's version, clears the hidden
 * attribute, writes the file, then hides it again. Load does the same unhide, read and re-hide,
 * and sets each entry's Folder to the directory the file was read from. Find looks an entry up by
 * file name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace VReveal
{
    [XmlRoot(Namespace = "www.dranenia.com", ElementName = "vRevealSettings")]
    public class VideoSettingsList
    {
        /// <summary>
        /// Read once per process; Save copies it into Version before each write.
        /// </summary>
        private static System.Version s_Version = Assembly.GetExecutingAssembly().GetName().Version;

        public string Version = "";
        /// <summary>
        /// Each entry is written as a repeated VideoSettingsList element directly under the root,
        /// with no wrapper element.
        /// </summary>
        [XmlElement("VideoSettingsList")]
        public List<VideoSettings> Items = new List<VideoSettings>();

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to create instances during Load.
        /// </summary>
        public VideoSettingsList()
        {
        }

        public void Save(string path)
        {
            StreamWriter sw = null;

            Version = s_Version.ToString();
            XmlSerializer s = new XmlSerializer(typeof(VideoSettingsList));
            // Opening a hidden file for overwrite throws UnauthorizedAccessException, so the
            // attribute is reset before the writer is created.
            if (File.Exists(path)) File.SetAttributes(path, FileAttributes.Normal);

            try
            {
                sw = new StreamWriter(path);
                s.Serialize(sw, this);
                sw.Close();
                if (File.Exists(path)) File.SetAttributes(path, FileAttributes.Hidden);
            }
            catch (Exception ex)
            {
                // On failure the writer is closed and the file re-hidden before the exception is
                // rethrown, so a partly written file stays hidden.
                if (sw != null) sw.Close();
                if (File.Exists(path)) File.SetAttributes(path, FileAttributes.Hidden);
                throw ex;
            }
        }

        public static VideoSettingsList Load(string path)
        {
            VideoSettingsList videoList = null;
            XmlSerializer s = new XmlSerializer(typeof(VideoSettingsList));
            StreamReader sr = null;

            try
            {
                // A missing file is not an error: the method returns null, and callers test for
                // that.
                if (File.Exists(path))
                {
                    File.SetAttributes(path, FileAttributes.Normal);
                    sr = new StreamReader(path);
                    videoList = (VideoSettingsList)s.Deserialize(sr);
                    sr.Close();
                    File.SetAttributes(path, FileAttributes.Hidden);

                    string folder = Path.GetDirectoryName(path);
                    // Folder comes from the path passed in, so every loaded entry points at the
                    // directory holding this file.
                    foreach (VideoSettings settings in videoList.Items)
                        settings.Folder = folder;
                }
            }
            catch (Exception ex)
            {
                if (sr != null) sr.Close();
                if (File.Exists(path)) File.SetAttributes(path, FileAttributes.Hidden);
                throw ex;
            }

            return videoList;
        }

        /// <summary>
        /// Exact, case-sensitive match on the bare file name; the first match wins, and null means
        /// no entry.
        /// </summary>
        public VideoSettings Find(string fileName)
        {
            foreach (VideoSettings item in Items)
                if (item.fileName == fileName)
                    return item;

            return null;
        }
    }
}
