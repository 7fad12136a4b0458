/*
 * Stores which video was selected and which report action was chosen, as XML in the
 * application-data report file, and reads it back. Save replaces the file with the current
 * instance and shows any error in a message box. Load returns the stored instance, or null if the
 * file is missing or cannot be parsed.
 */
using System;
using System.IO;
using System.Management;

using System.Windows.Forms;

using System.Xml;
using System.Xml.Serialization;

namespace DrareLio
{
    public class ReopeningStatus
    {
        // About latest report
        public int selectedVideoIndex;
        public string selectedVideoFile;
        public CustomConstants.ReportAction reportAction;

        // Constructor
        public ReopeningStatus() { }

        public ReopeningStatus(int index, string file, CustomConstants.ReportAction action)
        {
            selectedVideoIndex = index;
            selectedVideoFile = file;
            reportAction = action;
        }

        // Methods
        public void Save()
        {
            try
            {
                // The old file is removed inside the try, so a delete failure is reported the same
                // way as a write failure.
                File.Delete(CustomConstants.reportFileName);

                XmlSerializer s = new XmlSerializer(typeof(ReopeningStatus));
                TextWriter w = new StreamWriter(CustomConstants.reportFileName);
                s.Serialize(w, this);

                w.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public static ReopeningStatus Load()
        {
            ReopeningStatus args;

            try
            {
                XmlSerializer s = new XmlSerializer(typeof(ReopeningStatus));
                TextReader r = new StreamReader(CustomConstants.reportFileName);
                // DTD processing is prohibited and no resolver is set, so the file cannot pull in
                // external content.
                XmlReader x = XmlReader.Create(r, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                args = (ReopeningStatus)s.Deserialize(x);

                r.Close();

                return args;
            }
            catch (System.Exception)
            {
                return null;
            }
        }
    }
}
