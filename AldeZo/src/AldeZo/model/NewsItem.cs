/*
 * Data holder for one feed entry. Each getter replaces a null field with an empty string and
 * stores it, so readers never get null back even if a null was assigned.
 */
using System;

namespace AldeZo.model
{
    public class NewsItem
    {
        private String title;
        private String link;
        private String description;
        /// <summary>
        /// Kept as the raw date text from the feed; it is never parsed.
        /// </summary>
        private String date;

        public String Title{
            get{
                if(title == null) title = "";
                return title;
            }
            // Null is accepted here; the next read turns it into "".
            set{
                title = value;
            }
        }

        public String Link{
            get
            {
                if (link == null) link = "";
                return link;
            }
            set{
                link = value;
            }
        }
        public String Description{
            get
            {
                if (description == null) description = "";
                return description;
            }
            set{
                description = value;
            }
        }
        public String Date{
            get
            {
                if (date == null) date = "";
                return date;
            }
            set{
                date = value;
            }
        }


    }
}
