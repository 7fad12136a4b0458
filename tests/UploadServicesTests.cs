using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UploadServices;
using Xunit;

/// <summary>
/// The uploads against an address where no server listens. The code under test runs in an
/// AppDomain whose .config sets OutsideHosts there, as the tests' App.config sets it for the stand-in
/// server; the setting is read once per domain, so a domain stands for one address.
/// </summary>
public class UploadServicesTests
{
    [Fact]
    public void UnreachableServerFailsTheConnectionCheckAndTheUpload()
    {
        TestProgram.Start();
        Jobs offline = InDomain(FreePort());
        Assert.True(Uploader.ConnectionExists());
        Assert.False(offline.ConnectionExists());
        Assert.StartsWith("error", offline.UploadYouTube(TempFile(1000)));
        // two uploads at once each complete on their own
        Assert.All(new Jobs().UploadYouTubeAtOnce(TempFile(20000000), TempFile(1000)), log => Assert.EndsWith("100 done", log));
    }

    static int FreePort()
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

        public string UploadYouTube(string file)
        {
            return Run(YouTube(file))[0];
        }

        public string[] UploadYouTubeAtOnce(string file, string other)
        {
            return Run(YouTube(file), YouTube(other));
        }

        static YouTubeUploader YouTube(string file)
        {
            var uploader = new YouTubeUploader { Username = User, Password = "sea", File = file };
            uploader.setVideoParameters("Beach day", "Waves at noon", "Travel", "*sea sand.waves");
            uploader.setAdditionalParameters("en-US", true);
            return uploader;
        }

        /// <summary>Starts the uploads one after the other, then waits for all of them.</summary>
        static string[] Run(params Uploader[] uploaders)
        {
            SynchronizationContext.SetSynchronizationContext(new InOrder());
            var logs = uploaders.Select(u => new List<string>()).ToArray();
            var done = uploaders.Select(u => new ManualResetEvent(false)).ToArray();
            for (int i = 0; i < uploaders.Length; i++)
            {
                List<string> log = logs[i];
                ManualResetEvent finished = done[i];
                uploaders[i].ProgressChanged += (s, e) => log.Add(e.ProgressPercentage.ToString());
                uploaders[i].Completed += (s, e) =>
                {
                    log.Add(e.Error != null ? "error " + e.Error.Message : e.Cancelled ? "cancelled" : "done");
                    finished.Set();
                };
            }
            foreach (Uploader uploader in uploaders)
                uploader.Upload();
            WaitHandle.WaitAll(done, 30000);
            return logs.Select(log => string.Join(" ", log)).ToArray();
        }
    }
}
