/*
 * Base for the feed-format parsers. It holds the loaded XmlDocument, declares reading of the
 * channel title and the items, and offers a helper that pulls an image address out of description
 * markup.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using AldeZo.model;

using System.Xml.XPath;

namespace AldeZo.readers
{
    abstract class AbstractRssParser
    {
        protected XmlDocument rssDoc;

        public AbstractRssParser(XmlDocument xmlDoc)
        {
            this.rssDoc = xmlDoc;
        }

        public abstract String readTitle();

        public abstract List<NewsItem> readItems();

        public abstract List<NewsItem> readNItems(int n);

        /// <summary>
        /// Returns the text between the first `&lt;img src="` and the next double quote, so `x
        /// &lt;img src="a.png"&gt;` gives a.png. A null input, or any exception during the search,
        /// gives "".
        /// </summary>
        protected String TryToFindImageUrl(String plain)
        {
            if(plain=="") return "";
            try
            {
                String picStart = "<img src=\"";
                int index1 = plain.IndexOf(picStart);
                String partialPicUrl = plain.Substring(index1+ picStart.Length);
                int index2 = partialPicUrl.IndexOf("\"");
                String picUrl = partialPicUrl.Substring(0, index2 );
                return picUrl;

            }
            catch (Exception e)
            {

                return "";
            }
        }

    }
}
