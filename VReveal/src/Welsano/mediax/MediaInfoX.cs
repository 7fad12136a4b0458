/*
 * Collects a media file's general, video and audio properties as key/value maps. CreateInfo asks
 * the MediaInfo library for its text report, and FillMap splits that report into sections and
 * lines. ToString prints the three maps back as labeled text, removing characters that XML cannot
 * hold.
 */
using System;
using System.Collections.Generic;
using System.Text;
using MediaInfoLib;
using System.Xml.Serialization;

namespace Welsano.mediax
{
    public class MediaInfoX
    {
        public SerializableDictionary GeneralInfoX = new SerializableDictionary();
        public SerializableDictionary VideoInfoX = new SerializableDictionary();
        public SerializableDictionary AudioInfoX = new SerializableDictionary();
        
        public MediaInfoX()
        {
        }

        /// <summary>
        /// Open must return 1 for the report to be read. Otherwise the maps are left as they were.
        /// </summary>
        public void CreateInfo(string path)
        {
            MediaInfo MI = new MediaInfo();
            if (MI.Open(path) == 1)
            {
                string info = MI.Inform();
                MI.Close();
                FillMap(info);
            }
        }

        /// <summary>
        /// Builds one text block with the sections in a fixed order, General, Video, Audio, with
        /// each entry as key, tabs and filtered value.
        /// </summary>
        public override string ToString()
        {
            string res = "General info:\n";
            foreach (KeyValuePair<string, string> kvp in GeneralInfoX)
            {
                res += kvp.Key + ":\t\t\t\t" + FilterInvalidCharacters(kvp.Value) + "\n";
            }

            res += "\n\nVideo info:\n";
            foreach (KeyValuePair<string, string> kvp in VideoInfoX)
            {
                res += kvp.Key + ":\t\t\t\t" + FilterInvalidCharacters(kvp.Value) + "\n";
            }

            res += "\n\nAudio info:\n";
            foreach (KeyValuePair<string, string> kvp in AudioInfoX)
            {
                res += kvp.Key + ":\t\t\t\t" + FilterInvalidCharacters(kvp.Value) + "\n";
            }

            return res;
        }

        /// <summary>
        /// Fix to remove non-xml valid characters
        /// Valid Unicode Characters 	#x9 | #xA | #xD | [#x20-#xD7FF] | [#xE000-#xFFFD] | [#x10000-#x10FFFF]
        /// http://www.w3.org/TR/REC-xml/#NT-Char
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private string FilterInvalidCharacters(string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char chr in str)
            {
                int code = (int)chr;

                if ((code == 0x9)
                    || (code == 0xA)
                    || (code == 0xD)
                    || ((code >= 0x20) && (code <= 0xD7FF))
                    || ((code >= 0xE000) && (code <= 0xFFFD))
                    || ((code >= 0x10000) && (code <= 0x10FFFF)))
                    sb.Append(chr);
            }
            return sb.ToString();
        }

        private void FillMap(string raw)
        {
            // Splitting on both CR and LF leaves an empty string between each pair, and these are
            // skipped below.
            string[] lines = raw.Split("\r\n".ToCharArray());
            // All maps are cleared, so calling again on another file reports only that file.
            GeneralInfoX.Clear();
            VideoInfoX.Clear();
            AudioInfoX.Clear();

            // Lines before any section header go to General.
            string mode = "General";

            foreach (string line in lines)
            {
                if (line == "")
                    continue;

                // Only the first colon splits, so a value like 00:01:30 stays whole. Example:
                // "Duration : 1mn 30s" gives key Duration and value 1mn 30s.
                int p = line.IndexOf(":");
                if (p != -1)
                {
                    string key = line.Substring(0, p).Trim();
                    string val = line.Substring(p + 1).Trim();
                    // Any exception from Add, for instance on a repeated key, is ignored and that
                    // line is skipped.
                    try
                    {
                        switch(mode)
                        {
                            case "General":
                                GeneralInfoX.Add(key, val);
                                break;
                            case "Video":
                                VideoInfoX.Add(key, val);
                                break;
                            case "Audio":
                                AudioInfoX.Add(key, val);
                                break;
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                {
                    // A line without a colon is a section header. "Video #1" becomes Video, while
                    // an unknown header such as Text matches no case, so its lines are skipped
                    // until the next known header.
                    mode = line.Trim();
                    if (mode.StartsWith("General")) mode = "General";
                    if (mode.StartsWith("Video")) mode = "Video";
                    if (mode.StartsWith("Audio")) mode = "Audio";
                }
            }
        }
    }
}
