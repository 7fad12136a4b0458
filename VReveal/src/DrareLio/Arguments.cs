/*
 * Persists a list of file paths as XML in the application-data arguments file and reads it back.
 * Save writes the current instance with XmlSerializer, or deletes the file when there is at most
 * one entry. Load rebuilds an instance from that file and returns null on any failure.
 */
using System;
using System.IO;

using System.Windows.Forms;

using System.Xml;
using System.Xml.Serialization;

namespace DrareLio
{
    public class Arguments
    {
        // About latest report
        public string[] files;

        // Constructor
        public Arguments() { }
        /// <summary>
        /// Fills every slot with an empty string so no entry is null when serialized.
        /// </summary>
        public Arguments(int count)
        {
            files = new string[count];

            for (int i = 0; i < count; i++)
            {
                files[i] = "";
            }
        }

        // Methods
        public void Save()
        {
            // With zero or one entry nothing is stored, and any earlier file is removed.
            if (files.GetLength(0) <= 1)
            {
                File.Delete(CustomConstants.argsFileName);
                return;
            }

            try
            {
                XmlSerializer s = new XmlSerializer(typeof(Arguments));
                TextWriter w = new StreamWriter(CustomConstants.argsFileName);
                s.Serialize(w, this);

                w.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        public static Arguments Load()
        {
            Arguments args;

            try
            {
                XmlSerializer s = new XmlSerializer(typeof(Arguments));
                TextReader r = new StreamReader(CustomConstants.argsFileName);
                XmlReader x = XmlReader.Create(r, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null });
                args = (Arguments)s.Deserialize(x);

                r.Close();

                return args;
            }
            catch (System.Exception)
            {
                // A missing or unreadable file gives null, so callers must check for it.
                return null;
            }
        }
    }
}
