using System;
using System.Collections.Generic;

namespace AldeZo.model
{
    /// <summary>
    /// The feed an RssPresenter reads.
    /// </summary>
    public interface IRssModel
    {
        void SetRssAddress(String address);
        String GetTitle();
        List<NewsItem> GetNewsItems();
    }
}
