/*
 * Static helpers that pull an attribute or element text out of raw markup by plain substring
 * search, with no XML parsing. Any exception during the search, including one from null input,
 * makes them return "".
 */
using System;
namespace AldeZo.readers
{
    public class ParsingTools
    {
        /// <summary>
        /// The value after `&lt;tag src="` up to the next "/&gt;", with all double quotes removed:
        /// `&lt;img src="a.png"/&gt;` with tag img gives `a.png"` and then a.png.
        /// </summary>
        public static String TryToFindImageSrc(String platinContent, String tag)
        {
            if (platinContent == "") return "";
            try
            {
                String picStart = "<"+tag+" src=\"";
                int index1 = platinContent.IndexOf(picStart);
                String partialPicUrl = platinContent.Substring(index1 + picStart.Length);
                int index2 = partialPicUrl.IndexOf("/>");
                String picUrl = partialPicUrl.Substring(0, index2);
                String comRelewas = picUrl.Replace("\"","");
                return comRelewas;

            }
            catch (Exception e)
            {

                return "";
            }
        }


        /// <summary>
        /// Text between the first `&lt;tag&gt;` and the next `&lt;/tag&gt;`:
        /// `&lt;b&gt;hi&lt;/b&gt;` with tag b gives hi. An opening tag that carries attributes is
        /// not matched.
        /// </summary>
        public static String TryToFindTagValue(String platinContent, String tag)
        {
            if (platinContent == "") return "";
            try
            {
                String picStart = "<" + tag + ">";
                int index1 = platinContent.IndexOf(picStart);
                String partialPicUrl = platinContent.Substring(index1 + picStart.Length);
                int index2 = partialPicUrl.IndexOf("</" + tag + ">");
                String picUrl = partialPicUrl.Substring(0, index2);
                return picUrl;

            }
            catch (Exception e)
            {

                return "";
            }
        }
    }
}
