/*
 * Lets XmlSerializer round-trip the map: WriteXml writes item elements inside a wrapper the
 * serializer writes itself, and ReadXml consumes that wrapper and reads each child's key and value
 * attributes.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Welsano
{
    /// <summary>
    /// String map that XmlSerializer can write: one &lt;item key="..." value="..." /&gt; element per
    /// entry, in insertion order.
    /// </summary>
    public class SerializableDictionary : Dictionary<string, string>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // An empty wrapper has no end tag, so ReadEndElement must not run for it.
            bool empty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (empty)
                return;
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                // A repeated key keeps its last value, and a missing key attribute makes a null
                // key, which the indexer rejects by throwing.
                this[reader.GetAttribute("key")] = reader.GetAttribute("value");
                reader.Skip();
            }
            reader.ReadEndElement();
        }

        public void WriteXml(XmlWriter writer)
        {
            foreach (KeyValuePair<string, string> kvp in this)
            {
                writer.WriteStartElement("item");
                writer.WriteAttributeString("key", kvp.Key);
                writer.WriteAttributeString("value", kvp.Value);
                writer.WriteEndElement();
            }
        }
    }
}
