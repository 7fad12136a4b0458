using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UploadServer;
using UploadServices;
using Xunit;

/// <summary>
/// The share jobs' uploads against the stand-in server. The code under test runs in an AppDomain
/// whose .config sets OutsideHosts, as vRevealG.exe.config does for the program; the setting is
/// read once per domain, so a domain stands for one address.
/// </summary>
public class UploadServicesTests : IDisposable
{
    readonly StandInServer server;
    readonly Jobs jobs;

    public UploadServicesTests()
    {
        int port = FreePort();
        server = new StandInServer(port);
        server.Accounts["ann@example.com"] = "sea";
        jobs = InDomain(port);
    }

    public void Dispose()
    {
        server.Dispose();
    }

    [Fact]
    public void YouTubeUploadReachesTheServerWithTitleKeywordsAndCategory()
    {
        string file = TempFile(300000);
        Assert.EndsWith(" 100 done", jobs.UploadYouTube(file));
        Received video = Assert.Single(server.Received);
        Assert.Equal("Beach day", video.Field("title"));
        Assert.Equal("sea, sand, waves, ", video.Field("keywords"));
        Assert.Equal("Travel", video.Field("category"));
        Assert.Equal("false", video.Field("private"));
        Assert.Equal(File.ReadAllBytes(file), video.File);
    }

    [Fact]
    public void FacebookVideoPanoramaAndPhotoUploadsReachTheServer()
    {
        string video = TempFile(40960), image = TempFile(5000);
        string[] logs = jobs.UploadFacebook(video, image);
        Assert.Equal("0 10 20 30 40 50 60 70 80 90 done", logs[0]);
        Assert.All(logs, log => Assert.EndsWith("done", log));
        Assert.Equal(new[] { "/me/videos", "/p/", "/me/links", "/me/photos" }, server.Received.Select(r => r.Path));
        Received[] r = server.Received.ToArray();
        Assert.Equal(new[] { "Beach day", "video/x-ms-wmv" }, new[] { r[0].Field("title"), r[0].ContentType });
        Assert.Equal(File.ReadAllBytes(video), r[0].File);
        Assert.Equal(new[] { "1000", "ann", "ann@example.com", "1", "2" }, new[] { "fb_id", "fb_name", "fb_email", "public", "version" }.Select(r[1].Field));
        Assert.Equal(File.ReadAllBytes(image), r[1].File);
        Assert.Equal("/p/2", new Uri(r[2].Field("link")).AbsolutePath);
        Assert.Equal("Waves at noon", r[3].Field("message"));
        Assert.Equal(File.ReadAllBytes(image), r[3].File);
    }

    [Fact]
    public void WrongPasswordIsRefused()
    {
        Assert.Equal("ann", jobs.YouTubeLogin("sea"));
        Assert.Null(jobs.YouTubeLogin("wrong"));
        Assert.False(jobs.FacebookLogin("wrong"));
    }

    [Fact]
    public void UnreachableServerFailsTheConnectionCheckAndTheUpload()
    {
        Jobs offline = InDomain(FreePort());
        Assert.True(jobs.ConnectionExists());
        Assert.False(offline.ConnectionExists());
        Assert.StartsWith("error", offline.UploadYouTube(TempFile(1000)));
    }

    internal static int FreePort()
    {
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    static Jobs InDomain(int port)
    {
        string config = Path.Combine(Path.GetTempPath(), "UploadServicesTests" + port + ".config");
        File.WriteAllText(config, "<configuration><appSettings><add key='OutsideHosts' value='http://127.0.0.1:" + port + "'/></appSettings></configuration>");
        AppDomain domain = AppDomain.CreateDomain("OutsideHosts" + port, null,
            new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
        return (Jobs)domain.CreateInstanceAndUnwrap(typeof(Jobs).Assembly.FullName, typeof(Jobs).FullName);
    }

    static string TempFile(int size)
    {
        string path = Path.GetTempFileName();
        var bytes = new byte[size];
        new Random(size).NextBytes(bytes);
        File.WriteAllBytes(path, bytes);
        return path;
    }

    /// <summary>
    /// The jobs as the share popups run them, inside the configured domain; each upload's log
    /// lists its progress, then how it completed.
    /// </summary>
    public class Jobs : MarshalByRefObject
    {
        const string User = "ann@example.com";

        /// <summary>Runs posted events at once, in order, like a UI thread would.</summary>
        class InOrder : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { d(state); }
        }

        public bool ConnectionExists()
        {
            return Uploader.ConnectionExists();
        }

        /// <summary>As ShareYouTubePopup.Login: the account name, or null when refused.</summary>
        public string YouTubeLogin(string password)
        {
            var uploader = new YouTubeUploader();
            try
            {
                return uploader.Login(User, password) ? uploader.Username : null;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public bool FacebookLogin(string password)
        {
            return new FacebookUploader().Login(User, password);
        }

        public string UploadYouTube(string file)
        {
            var uploader = new YouTubeUploader { Username = User, Password = "sea", File = file };
            uploader.setVideoParameters("Beach day", "Waves at noon", "Travel", "*sea sand.waves");
            uploader.setAdditionalParameters("en-US", true);
            return Run(uploader);
        }

        public string[] UploadFacebook(string video, string image)
        {
            var uploader = new FacebookUploader { fileName = video, title = "Beach day", description = "Waves at noon" };
            uploader.setupBackgroundWorker();
            Assert.True(uploader.Login(User, "sea"));
            string videoLog = Run(uploader);
            uploader.UploadVideo = false;
            uploader.fileName = image;
            uploader.showInPublicGallery = true;
            uploader.version = "2";
            string panoramaLog = Run(uploader);
            uploader.IsPanorama = false;
            return new[] { videoLog, panoramaLog, Run(uploader) };
        }

        static string Run(Uploader uploader)
        {
            SynchronizationContext.SetSynchronizationContext(new InOrder());
            var log = new List<string>();
            var done = new ManualResetEvent(false);
            ProgressChangedEventHandler progress = (s, e) => log.Add(e.ProgressPercentage.ToString());
            RunWorkerCompletedEventHandler completed = (s, e) =>
            {
                log.Add(e.Error != null ? "error " + e.Error.Message : e.Cancelled ? "cancelled" : "done");
                done.Set();
            };
            uploader.ProgressChanged += progress;
            uploader.Completed += completed;
            uploader.Upload();
            done.WaitOne(30000);
            uploader.ProgressChanged -= progress;
            uploader.Completed -= completed;
            return string.Join(" ", log);
        }
    }
}
