/*
 * Mediates between an IRssView and an IRssModel. SetRssAddress locks the view and passes the
 * address to a BackgroundWorker, where the model builds its reader. When the worker completes, the
 * view is unlocked, and Refresh sends the title, the current page of items and a state to the
 * view. Paging is kept as a page index plus a page size.
 */
using System;
using AldeZo.model;
using AldeZo.view;
using System.ComponentModel;
using System.Collections.Generic;

namespace AldeZo.presenter
{
   public class RssPresenter
    {
       IRssView view;
       IRssModel model;

       BackgroundWorker worker = new BackgroundWorker();
       
  
       public int NumberOfNewsItems{
           get {
               return numOfItems;
           }
           // Resetting to the first page keeps an old index from pointing past the new page
           // layout.
           set{
               numOfItems = value;
               page = 0;
           }
       }

       int numOfItems;
       int page;
        public RssPresenter(IRssView view, IRssModel model)
        {
            this.view = view;
            this.model = model;
            view.SetPresenter(this);
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted+=new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Only the reader is built on the worker thread; the title and items are read lazily
            // later, during Refresh.
            model.SetRssAddress(e.Argument.ToString());
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Unlock comes first, so the items from Refresh go onto the restored plain panel.
            view.Unlock();
            this.Refresh();
        }
       public void SetTitleVisible(bool visible) {
           view.ShowTitle(visible);
       }
       public bool IsTitleVisible() {
           return view.IsTitleVisible();
       }
        /// <summary>
        /// Lock happens even when a load is already running; in that case the new address is
        /// ignored, and the view stays locked until the running load completes.
        /// </summary>
        public void SetRssAddress(String address) {
            view.Lock();
            if (!worker.IsBusy)
            {
                worker.RunWorkerAsync(address);
            }
        }

        /// <summary>
        /// An RssException, such as one from a missing reader, becomes the error state; by then the
        /// title may already be set. Other exceptions propagate.
        /// </summary>
        public void Refresh(){
            try
            {
                view.SetTitle(model.GetTitle());
                view.SetItems(GetItems());
                view.SetState(RssState.valid);
            }
            catch (RssException re) {
                view.SetState(RssState.error);
            }
        }
        /// <summary>
        /// There is no upper bound here; GetItems wraps a page past the end back to page 0.
        /// </summary>
        public void NextPage() {
            page++;
            this.Refresh();
        }
        public void PreviousPage() {
            page--;
            if (page < 0) {
                page = 0; 
                return;
            }
            this.Refresh();
        }

        /// <summary>
        /// With 25 items and 10 per page, page 1 gives items 10-19 and page 2 gives 20-24; page 3
        /// starts at 30, past the end, and wraps to page 0. With 20 items, page 2 has zero items
        /// and recurses to page 0. An empty feed returns an empty list.
        /// </summary>
        private List<NewsItem>GetItems() {

            List<NewsItem> all = model.GetNewsItems();
            int size = all.Count;

            int itenspage = NumberOfNewsItems;
            int start = page * itenspage;
            // A page size of zero or less turns paging off and returns every item.
            if (itenspage < 1)
            {
                return all;
            }
            if (start > size)
            {
                start = 0;
                page = 0;
            }
            if (start + itenspage > size){
                itenspage = size - start;
                if(itenspage == 0) {
                    if (page > 0)
                    {
                        page = 0;
                        return GetItems();
                    }
                    else
                    {
                        page = 0;
                        return new List<NewsItem>();
                    }
                
                
                }
            }
            





            List<NewsItem> someItems = all.GetRange(start, itenspage);
            return someItems;
        }

    }
}
