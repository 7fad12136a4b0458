/*
 * Feeds RSS text through RssPresenter and RssModel from a temporary file and checks what the
 * presenter pushes into a recording view. Read writes the feed to disk, limits the presenter to
 * one item and gives it the file path as the address. It then blocks until the view's first
 * SetState call. The tests check the final state, title and single item, or the NOK state for
 * broken input.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using AldeZo;
using AldeZo.model;
using AldeZo.presenter;
using Xunit;

public class RssTests
{
    /// <summary>
    /// Records the last title, items and state the presenter sets; the other IRssView members do
    /// nothing.
    /// </summary>
    class View : IRssView
    {
        public string Title;
        public List<NewsItem> Items;
        public RssState State = RssState.LOADING;
        public readonly ManualResetEvent Done = new ManualResetEvent(false);
        public void SetPresenter(RssPresenter p) { }
        public void SetTitle(string title) { Title = title; }
        public void SetItems(List<NewsItem> items) { Items = items; }
        /// <summary>
        /// Done is set by any SetState call, not only READY or NOK, so Read returns on the first
        /// state the presenter reports.
        /// </summary>
        public void SetState(RssState state) { State = state; Done.Set(); }
        public void Lock() { }
        public void Unlock() { }
        public void ShowTitle(bool show) { }
        public bool IsTitleVisible() { return false; }
    }

    static View Read(string feed)
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, feed);
        View view = new View();
        RssPresenter presenter = new RssPresenter(view, new RssModel());
        // Limits the view to one item, so each two-item feed below yields only First.
        presenter.NumberOfNewsItems = 1;
        presenter.SetRssAddress(path);
        // Waits at most ten seconds; a timeout fails the test here.
        Assert.True(view.Done.WaitOne(10000));
        return view;
    }

    /// <summary>
    /// The same channel in RSS 2.0, 0.91 and RDF-based 1.0 form; in the last one the items sit
    /// beside the channel rather than inside it.
    /// </summary>
    [Theory]
    [InlineData("<rss version=\"2.0\"><channel><title>News</title><item><title>First</title><link>http://a/1</link></item><item><title>Second</title></item></channel></rss>")]
    [InlineData("<rss version=\"0.91\"><channel><title>News</title><item><title>First</title><link>http://a/1</link></item><item><title>Second</title></item></channel></rss>")]
    [InlineData("<rdf:RDF xmlns:rdf=\"http://www.w3.org/1999/02/22-rdf-syntax-ns#\" xmlns=\"http://purl.org/rss/1.0/\"><channel><title>News</title></channel><item><title>First</title><link>http://a/1</link></item><item><title>Second</title></item></rdf:RDF>")]
    public void PresenterShowsTitleAndFirstPageOfTheFeed(string feed)
    {
        View view = Read(feed);
        Assert.Equal(RssState.READY, view.State);
        Assert.Equal("News", view.Title);
        Assert.Equal("First", Assert.Single(view.Items).Title);
        Assert.Equal("http://a/1", view.Items[0].Link);
    }

    /// <summary>
    /// One feed is cut off inside the channel title; the other has a root element that is neither
    /// rss nor rdf:RDF.
    /// </summary>
    [Theory]
    [InlineData("<rss version=\"2.0\"><channel><title>News")]
    [InlineData("<feed><entry/></feed>")]
    public void UnreadableFeedGivesErrorState(string feed)
    {
        Assert.Equal(RssState.NOK, Read(feed).State);
    }
}
