/*
 * Builds an HTML fragment for one NewsItem: a paragraph holding a bold title link, the date
 * between br tags, and the description in a nested paragraph. Every value taken from the item is
 * HTML-encoded first. Title "A & B" with link x gives `<p><b><a href='x'>A &amp;
 * B</a></b><br>…<br><p>…</p></p>`.
 */
using System;
using System.Net;
using AldeZo.model;

namespace AldeZo.view.WebView
{
    class NewsItemWeb
    {
        private static String ITEM_TAG = "<p>";
        private static String ITEM_TAG_END = "</p>";

        private static String TITLE_TAG = "<b><a>";
        private static String TITLE_TAG_END = "</a></b>";

        private static String DATE_TAG = "<br>";
        private static String DATE_TAG_END = "<br>";

        private static String DESC_TAG = "<p>";
        private static String DESC_TAG_END = "</p>";
        

        private String htmlContent="";

        public  NewsItemWeb(NewsItem itemModel)
        {

            htmlContent += ITEM_TAG;

            //ADDING TITLE
            htmlContent += CreateTitleLink(itemModel);

            //ADDING DATE
            htmlContent += DATE_TAG + WebUtility.HtmlEncode(itemModel.Date) + DATE_TAG_END;

            //ADDING DESCRIPTION
            htmlContent += DESC_TAG + WebUtility.HtmlEncode(itemModel.Description) + DESC_TAG_END;

            htmlContent += ITEM_TAG_END;
        }

        private String CreateTitleLink(NewsItem itemModel)
        {
            String finalCode="";
            finalCode += TITLE_TAG;
            // The link is inserted into the bare `<a>` of TITLE_TAG. HtmlEncode also encodes
            // single quotes, so a quote in the link stays inside the attribute.
            finalCode = finalCode.Replace("<a>", "<a href='" + WebUtility.HtmlEncode(itemModel.Link) +"'>");
            finalCode += WebUtility.HtmlEncode(itemModel.Title) + TITLE_TAG_END;
            return finalCode;
        }

        public String HtmlContent {
            get {
                return htmlContent;
            }
        }

    }
}
