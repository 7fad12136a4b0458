// Stands in for Google's GData .NET client library (Google.GData.Client, served by no package
// registry): only the members UploadServices.YouTubeUploader uses.
using System;
using System.ComponentModel;

namespace Google.GData.Client
{
    public class GDataCredentials
    {
        internal readonly string Username, Password;

        public GDataCredentials(string username, string password)
        {
            Username = username;
            Password = password;
        }
    }

    /// <summary>
    /// Settings for the HTTP requests a service makes; Timeout is in milliseconds.
    /// </summary>
    public class GDataRequestFactory
    {
        public int Timeout { get; set; } = 100000;
        public bool KeepAlive { get; set; } = true;
    }

    public class AtomEntry
    {
    }

    /// <summary>
    /// A file sent as the media part of an upload, with the given MIME type.
    /// </summary>
    public class MediaFileSource
    {
        internal readonly string Path, ContentType;

        public MediaFileSource(string path, string mimeType)
        {
            Path = path;
            ContentType = mimeType;
        }
    }

    public class AsyncOperationProgressEventArgs : ProgressChangedEventArgs
    {
        public AsyncOperationProgressEventArgs(int progressPercentage, object userState)
            : base(progressPercentage, userState)
        {
        }
    }

    public class AsyncOperationCompletedEventArgs : AsyncCompletedEventArgs
    {
        public AsyncOperationCompletedEventArgs(Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
        }
    }

    public delegate void AsyncOperationProgressEventHandler(object sender, AsyncOperationProgressEventArgs e);
    public delegate void AsyncOperationCompletedEventHandler(object sender, AsyncOperationCompletedEventArgs e);
}
