/*
 * Saves a list of file paths to an XML file in the per-user roaming folder and reads it back. Save
 * removes the file instead of writing it when there is at most one entry. Load returns null on any
 * failure, including a missing file.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace VReveal
{
    public class Arguments
    {
        public string[] files;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild the object in Load.
        /// </summary>
        public Arguments()
        {
        }

        public Arguments(int count)
        {
            // Each slot starts as an empty string rather than null.
            files = new string[count];
            for (int i = 0; i < count; i++)
                files[i] = "";
        }

        public void Save()
        {
            // With zero or one entry no file is kept, so a later Load finds nothing and returns
            // null.
            if (files.GetLength(0) <= 1)
            {
                File.Delete(CustomConstants.argsFileName);
                return;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Arguments));

                // Saving the xml arguments file
                TextWriter writer = new StreamWriter(CustomConstants.argsFileName);
                serializer.Serialize(writer, this);
                writer.Close();
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and not rethrown, so callers continue as if saving
                // succeeded.
                MessageBox.Show(ex.Message);
            }
        }

        public static Arguments Load()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(Arguments));

                TextReader reader = new StreamReader(CustomConstants.argsFileName);
                Arguments args = (Arguments)serializer.Deserialize(reader);
                reader.Close();
                return args;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
