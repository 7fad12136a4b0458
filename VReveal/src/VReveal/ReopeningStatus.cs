/*
 * Saves the selected video's index, its file and a report action to an XML file in the per-user
 * roaming folder, and reads them back. Save shows any error in a message box. Load returns null
 * when the file is missing or cannot be read.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace VReveal
{
    public class ReopeningStatus
    {
        public int selectedVideoIndex;
        public string selectedVideoFile;
        public CustomConstants.ReportAction reportAction;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to rebuild the object in Load.
        /// </summary>
        public ReopeningStatus()
        {
        }

        public ReopeningStatus(int index, string file, CustomConstants.ReportAction action) {
            selectedVideoIndex = index;
            selectedVideoFile = file;
            reportAction = action;
        }

        public void Save()
        {
            try
            {
                // The old file goes first, so if a later step fails no earlier status survives and
                // Load returns null.
                File.Delete(CustomConstants.reportFileName);

                XmlSerializer serializer = new XmlSerializer(typeof(ReopeningStatus));

                // Saving the xml report
                TextWriter writer = new StreamWriter(CustomConstants.reportFileName);
                serializer.Serialize(writer, this);
                writer.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Callers must handle null, which stands for both a missing file and unreadable content.
        /// </summary>
        public static ReopeningStatus Load()
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ReopeningStatus));

                TextReader reader = new StreamReader(CustomConstants.reportFileName);
                ReopeningStatus rs = (ReopeningStatus)serializer.Deserialize(reader);
                reader.Close();
                return rs;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
