/*
 * Parser for RSS 0.91 documents, read with the same rss/channel paths as the 2.0 parser. Each
 * item's title, link, description and pubDate come from the value of the element's last child.
 * Each field is read in its own try block, so one bad element leaves only that field empty. The
 * channel title is read without such protection.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using AldeZo.model;

namespace AldeZo.readers.parsers
{
    class Rss091Parser : AbstractRssParser
    {
        public Rss091Parser(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
            

        }

        /// <summary>
        /// Delegates to readNItems with the full count; a feed with no items gives an empty list.
        /// </summary>
        override public List<NewsItem> readItems()
        {
            XmlNodeList allNews = rssDoc.SelectNodes("rss/channel/item");
            List<NewsItem> newsList = new List<NewsItem>();
            if (allNews != null && allNews.Count > 0)
            {
                newsList = readNItems(allNews.Count);
            }

            return newsList;
        }

        /// <summary>
        /// n is capped at the item count, so 5 items with n=3 give the first 3; n of zero or less
        /// gives an empty list.
        /// </summary>
        override public List<NewsItem> readNItems(int n)
        {
            XmlNodeList allNews = rssDoc.SelectNodes("rss/channel/item");
            List<NewsItem> newsList = new List<NewsItem>();
            if (allNews != null && allNews.Count > 0)
            {
                int nitens = allNews.Count;
                if (n < nitens ) nitens = n;
                for (int i = 0; i < nitens; i++)
                {

                    String title = "";
                    String link = "";
                    String desc = "";
                    String date = "";



                    try
                    {
                        XmlNode aTitleNode = allNews.Item(i).SelectSingleNode("title");
                        // An element with no children makes LastChild null and throws; the catch
                        // leaves the field "". A null Value becomes "" in NewsItem.
                        if (aTitleNode != null) title = aTitleNode.LastChild.Value;
                    }
                    catch (Exception e)
                    {
                    }

                    try
                    {
                        XmlNode linkTitleNode = allNews.Item(i).SelectSingleNode("link");
                        if (linkTitleNode != null) link = linkTitleNode.LastChild.Value;
                    }
                    catch (Exception e)
                    {
                    }


                    try
                    {
                        
                        XmlNode descriptionTitleNode = allNews.Item(i).SelectSingleNode("description");
                        if (descriptionTitleNode != null) desc = descriptionTitleNode.LastChild.Value;
                        // The returned image address is discarded; desc keeps the full description
                        // text.
                        this.TryToFindImageUrl(desc);
                    }
                    catch (Exception e)
                    {
                    }

                    try
                    {
                        XmlNode pubDateTitleNode = allNews.Item(i).SelectSingleNode("pubDate");
                        if(pubDateTitleNode != null) date = pubDateTitleNode.LastChild.Value;
                    }
                    catch (Exception e)
                    {
                    }


                    // An item is added even when every field ended up empty.
                    NewsItem aNewsItem = new NewsItem();
                        aNewsItem.Date = date;
                        aNewsItem.Description = desc;
                        aNewsItem.Link = link;
                        aNewsItem.Title = title;
                   newsList.Add(aNewsItem);
                }
                
            }
            return newsList;
        }
       

        override public String readTitle()
        {
            XmlNodeList channelTitleList = rssDoc.SelectNodes("rss/channel/title");
            // There is no try here: without a channel title, Item(0) is null and the exception
            // propagates to the caller.
            XmlNode channelTitle = channelTitleList.Item(0).LastChild;
            if (null != channelTitle)
            {
                String value = channelTitle.Value;
                return value;
            }
            return "";
        }
    }
}
