/*
 * Fetches the YouTube category document and turns its assignable categories into YtCategoryInfo
 * items. GetCategories requests the URL and loads the response into an XmlDocument with no
 * resolver. It then walks the children of the document's second top-level node, keeping each
 * atom:category that has a yt:assignable child and copying its term and label attributes. Any
 * failure is printed and the categories gathered so far are returned, so callers get an empty or
 * partial list rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Net;
using System.IO;
using System.Xml.Serialization;

namespace UploadServices.YouTubeTools
{
    public class YouTubeTools
    {
        static String DEFAULT_URL = OutsideHosts.Map("http://gdata.youtube.com/schemas/2007/categories.cat");
        static String LANG_SUFFIX = "?hl=";

        static public List<YtCategoryInfo> GetCategories(String locale)
        {
            List<YtCategoryInfo> categoryList = new List<YtCategoryInfo>();
            String urlCandidate = DEFAULT_URL;
            //check for langugage and adjust url if needed
            if (locale != null && locale.Length > 1) urlCandidate = DEFAULT_URL + LANG_SUFFIX + locale;
            try
            {
                //instantiate Request and get Response
                WebRequest req = WebRequest.Create(urlCandidate);
                WebResponse response = req.GetResponse();
                //read response as XML document
                Stream stream = response.GetResponseStream();
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the document are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(stream);
                response.Close();
                //get child nodes of whole document
                XmlNodeList allNodes = xmlDoc.ChildNodes;
                //get child nodes of actual search result content
                XmlNodeList nodesOfInterest = allNodes.Item(1).ChildNodes;
                //iterate over all entries
                int count = nodesOfInterest.Count;
                // Item(1) above is the second top-level node, such as the root element after an
                // XML declaration; if the document has fewer nodes, the resulting exception ends
                // in the catch.
                for (int i = 0; i < count; i++)
                {
                    XmlNode xmlNode = nodesOfInterest[i];
                    // Names are compared together with their prefixes, so the document must use
                    // exactly "atom:" and "yt:".
                    if (xmlNode.Name == "atom:category")
                    {
                        bool assignable = false;
                        XmlNodeList children = xmlNode.ChildNodes;
                        foreach (var item in children)
                        {
                            XmlNode node = (XmlNode)item;
                            if (node.Name == "yt:assignable")
                                assignable = true;
                        }
                        if (assignable)
                        {
                            XmlAttributeCollection attributes = xmlNode.Attributes;
                            var entry = new YtCategoryInfo();

                            foreach (var item in attributes)
                            {
                                XmlAttribute attrNode = (XmlAttribute)item;
                                if (attrNode.Name == "term")
                                    entry.CategoryTerm = attrNode.Value;
                                else if (attrNode.Name == "label")
                                    entry.CategoryLabel = attrNode.Value;

                                Console.WriteLine(attrNode.Name + "  " + attrNode.Value);
                            }

                            if (entry.CategoryLabel != null)
                                if (entry.CategoryTerm != null){
                                    categoryList.Add(entry);}
                        }
                    }   
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }

            return categoryList;
        }
    }
}
