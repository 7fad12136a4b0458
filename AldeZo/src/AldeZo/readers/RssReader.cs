/*
 * Loads a feed once in the constructor, rebuilds it without namespaces and hands it to the parser
 * the factory picks for it; readTitle and readItems then only delegate to that parser. Failures in
 * loading, choosing a parser or reading all reach the caller as an RssException carrying the
 * underlying message.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using AldeZo.model;

namespace AldeZo.readers
{
    /// <summary>
    /// Reads the feed at an address (a URL or a file) with the parser its version calls for.
    /// </summary>
    public class RssReader
    {
        private AbstractRssParser parser;

        public RssReader(String address)
        {
            try
            {
                XmlDocument feed = new XmlDocument();
                feed.Load(address);
                // The parsers select by local names (rss/channel, RDF/item).
                XmlDocument doc = new XmlDocument();
                // Only the root element is copied, so the XML declaration and any doctype of the
                // loaded feed are left behind.
                doc.AppendChild(CopyLocal(doc, feed.DocumentElement));
                parser = RssParserFactory.createRssParser(doc);
            }
            catch (Exception e)
            {
                throw new RssException(e.Message);
            }
        }

        /// <summary>
        /// Rebuilds an element tree under local names and drops namespace declarations, so
        /// &lt;rdf:RDF xmlns:rdf="..."&gt; becomes &lt;RDF&gt;; attributes sharing a local name
        /// collapse to the last one set.
        /// </summary>
        private static XmlNode CopyLocal(XmlDocument doc, XmlNode node)
        {
            if (node.NodeType != XmlNodeType.Element) return doc.ImportNode(node, false);
            XmlElement copy = doc.CreateElement(node.LocalName);
            foreach (XmlAttribute a in node.Attributes)
                if (a.Prefix != "xmlns" && a.Name != "xmlns") copy.SetAttribute(a.LocalName, a.Value);
            foreach (XmlNode child in node.ChildNodes) copy.AppendChild(CopyLocal(doc, child));
            return copy;
        }

        public String readTitle()
        {
            try { return parser.readTitle(); }
            catch (Exception e) { throw new RssException(e.Message); }
        }

        public List<NewsItem> readItems()
        {
            try { return parser.readItems(); }
            catch (Exception e) { throw new RssException(e.Message); }
        }
    }
}
