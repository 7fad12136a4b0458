/*
 * Chooses a parser from the version attribute of the root rss element. Version 2.0 gives
 * Rss2Parser and 0.91 gives Rss091Parser. Any other version, including atom, throws inside the
 * try, and so does a document without an rss root; all of these fall back to RdfRss.
 */
using System;
using System.Xml;
using AldeZo.readers.parsers;


namespace AldeZo.readers
{
    class RssParserFactory
    {
        public static AbstractRssParser createRssParser(XmlDocument rssDoc)
        {

           

            try
            {
                XmlNodeList rss = rssDoc.SelectNodes("rss");
                // Without an rss element, Item(0) is null; the resulting exception falls to the
                // RDF fallback.
                XmlAttributeCollection attributes = rss.Item(0).Attributes;

                String version = "";
                int count = attributes.Count;
                for (int i = 0; i < count; i++)
                {
                    if (attributes[i].Name == "version")
                    {
                        version = attributes[i].Value;
                        System.Console.WriteLine("Version: " + version);
                    }
                }


                switch (version)
                {
                    // Breaking here reaches the throw below, so an atom version also ends in
                    // RdfRss.
                    case "atom" :
                        break;
                    case "2.0":
                       return new Rss2Parser(rssDoc);
                    case "0.91":
                        return new readers.parsers.Rss091Parser(rssDoc);
                }
                // Caught by the handler below, which turns every unsupported version into RdfRss.
                throw new System.Exception("Rss " + version + " is not supported");
                
                
                
                
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Version: RDF or 1.0");
                return new RdfRss(rssDoc);
            }
        }
    }
}
