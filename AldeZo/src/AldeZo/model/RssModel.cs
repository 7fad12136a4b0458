/*
 * Holds one feed's address, its reader, and a cached title and item list. SetRssAddress builds a
 * new RssReader and clears the caches; Title and NewsItems then fetch from the reader on first
 * access and keep the result until Refresh clears it. If building the reader fails, the reader
 * stays null and the next access to Title or NewsItems throws RssException.
 */
using System;
using System.Collections.Generic;
using AldeZo.readers;


namespace AldeZo.model
{
  public class RssModel : IRssModel
  {

      private RssReader rssReader; //only reader.
      private List<NewsItem> newsItems;//news from reader
      private String title;
      private String address;

      public RssModel()
      {

      }

      /// <summary>
      /// Reset contents, so that it reread
      /// </summary>
      public void Refresh()
      {
          // Clearing both caches makes the next GetTitle or GetNewsItems call the reader again.
          newsItems = null;
          title = null;
      }

      public RssReader RssReader
      {
          get
          {
              // Throws a feed exception rather than returning null, so the presenter can show an
              // error state.
              if (rssReader == null) throw new RssException("RssReader is null");
              return rssReader;
          }
          set
          {

              rssReader = value;
          }
      }

      public void SetRssAddress(String address) {
          this.Address = address;

          try
          {
              this.rssReader = new RssReader(address);
          }
          catch (RssException ex) {
              // The address is still stored, but later reads of Title and NewsItems throw
              // RssException.
              this.rssReader = null;
          }
        
          Refresh();
      }

      public String GetTitle(){
          return Title ;
      }

      public List<NewsItem> GetNewsItems(){
          return NewsItems;
      }

      /// <summary>
      /// With 10 items, n=3 gives a new list of items 0-2, while n=20 returns the cached list
      /// itself; a negative n makes GetRange throw.
      /// </summary>
      public List<NewsItem> GetNNewsItems(int n)
      {
          if (NewsItems.Count < n) { 
              return NewsItems;
          }
          return NewsItems.GetRange(0, n);
      }

      public String Address
      {
          get
          {
              if (address == null) address = "";
              return address;
          }
          set
          {
              address = value;
          }
      }

      public String Title
      {
          get
          {
              // The first read goes to the reader; the result is cached until Refresh or a new
              // address.
              if (title == null) title = RssReader.readTitle(); 
              return title;
          }
          set
          {
              title = value;
          }
      }

      public List<NewsItem> NewsItems {
          get
          {
              if (newsItems == null) newsItems = RssReader.readItems();
              return newsItems;
          }
          private set
          {
              newsItems = value;
          }
      }



    }
}
