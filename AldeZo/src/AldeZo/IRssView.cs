using System;
using System.Collections.Generic;
using AldeZo.model;
using AldeZo.presenter;

namespace AldeZo
{
    /// <summary>
    /// The view an RssPresenter drives.
    /// </summary>
    public interface IRssView
    {
        void SetPresenter(RssPresenter p);
        void SetTitle(String title);
        void SetItems(List<NewsItem> items);
        void SetState(RssState state);
        void Lock();
        void Unlock();
        void ShowTitle(bool show);
        bool IsTitleVisible();
    }

    /// <summary>
    /// State of the feed shown by a view; the names the views use for a read feed and a failed one are the same state.
    /// </summary>
    public enum RssState
    {
        valid,
        error,
        LOADING,
        READY = valid,
        NOK = error
    }
}
