/*
 * Caches video thumbnails as JPEG blobs in a single-table SQLite file, keyed by video name. Open
 * checks or rebuilds the file, opens one shared static connection and starts a background worker.
 * Close stops the worker and closes that connection, so Open must come before every other call.
 * Callers queue work through AddThumbAsync; the worker drains the queue in one transaction per
 * pass, scaling each source image to the fixed thumbnail size before inserting it, then asks each
 * affected control to repaint on its UI thread. HasThumb and GetThumb read entries back by video
 * name and return false or null on any failure.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace VReveal.Browse
{
    public class ThumbDatabase
    {
        private static Thread _thread = null;
        private static SQLiteConnection _connection = null;
        private static Size thumbSize = new Size(240, 160);
        /// <summary>
        /// Guards _asyncThumbList, which callers add to while the worker reads and removes from it.
        /// </summary>
        private static object _asyncThumbListLock = new object();
        /// <summary>
        /// New entries go to index 0 and the worker also takes index 0, so the most recently queued
        /// request is handled first.
        /// </summary>
        private static List<ThumbAsyncData> _asyncThumbList = new List<ThumbAsyncData>();
        /// <summary>
        /// Set by Close; the worker checks it between polls and between items of a pass.
        /// </summary>
        private static bool _threadTerminated = false;

        /// <summary>
        /// One queued request: the video key, the image file to scale, and an optional control to
        /// repaint once the thumbnail is stored.
        /// </summary>
        private class ThumbAsyncData
        {
            public Control control;
            public string fileName;
            public string thumbName;

            public ThumbAsyncData(Control control, string fileName, string thumbName)
            {
                this.control = control;
                this.fileName = fileName;
                this.thumbName = thumbName;
            }
        }

        public static string Location
        {
            get
            {
                return CustomConstants.ApplicationData + "\\thumbCache.db";
            }
        }

        public static void Open()
        {
            // The file is checked and, if unusable, recreated on separate short-lived connections
            // before the shared connection is opened, and the worker starts only after that
            // connection is open.
            if (!CheckDatabase())
            {
                RecreateDatabase();
            }

            _thread = new Thread(new ThreadStart(threadFunc));
            _connection = new SQLiteConnection("Data Source = " + Location + "; Cache Size = 10000000");
            _connection.Open();
            _thread.Start();
        }

        public static void Close()
        {
            // The worker finishes its current item, commits the pass so far and leaves its loop;
            // Join waits for that before the connection is closed.
            _threadTerminated = true;
            _thread.Join();
            if (_connection != null)
            {
                _connection.Close();
            }
        }

        private static void AddThumb(string fileName, string thumbName, SQLiteCommand command, SQLiteParameter nameParam, SQLiteParameter thumbParam)
        {
            try
            {
                // Backslashes become the platform separator so Windows-style paths resolve; the
                // source is disposed once scaled.
                Bitmap source = (Bitmap)Image.FromFile(thumbName.Replace('\\', Path.DirectorySeparatorChar));
                Bitmap thumb = VReveal.Tools.ThumbGen.CreateImageThumb(source, new Rectangle(0, 0, source.Width, source.Height), thumbSize);
                source.Dispose();

                nameParam.Value = fileName;

                ImageCodecInfo codec = GetEncoder(ImageFormat.Jpeg);
                MemoryStream stream = new MemoryStream();
                EncoderParameters encoderParams = new EncoderParameters(1);
                // Quality 100 asks the JPEG encoder for its least lossy output.
                EncoderParameter quality = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, 100L);
                encoderParams.Param[0] = quality;
                thumb.Save(stream, codec, encoderParams);

                thumbParam.Value = stream.ToArray();
                // videoName is the primary key, so a second insert for the same name fails; that
                // exception is swallowed here, which keeps the existing thumbnail.
                command.ExecuteNonQuery();
            }
            catch (Exception)
            {
            }
        }

        private static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            // Returns the installed codec whose format GUID matches, or null if none does.
            ImageCodecInfo[] codecs = ImageCodecInfo.GetImageDecoders();
            foreach (ImageCodecInfo codec in codecs)
            {
                if (codec.FormatID == format.Guid)
                {
                    return codec;
                }
            }
            return null;
        }

        public static void AddThumbAsync(Control control, string fileName, string thumbName)
        {
            // Only queues the request; nothing is written until the worker's next poll, within
            // about 200 ms.
            lock (_asyncThumbListLock)
            {
                _asyncThumbList.Insert(0, new ThumbAsyncData(control, fileName, thumbName));
            }
        }

        public static bool HasThumb(string fileName)
        {
            bool found = false;
            try
            {
                // Any failure, such as the connection not being open, leaves found false.
                SQLiteCommand command = new SQLiteCommand("select thumb from thumbs where videoName = @myparam", _connection);
                SQLiteParameter nameParam = new SQLiteParameter("@myparam");
                command.Parameters.Add(nameParam);
                nameParam.Value = fileName;

                SQLiteDataReader reader = command.ExecuteReader();
                found = reader.Read();
                reader.Close();
            }
            catch (Exception)
            {
            }
            return found;
        }

        /// <summary>
        /// Scales an image file to the thumbnail size without using the database; returns null if
        /// the file cannot be loaded or scaled.
        /// </summary>
        public static Bitmap GetThumbFromFile(string thumbName)
        {
            try
            {
                Bitmap source = (Bitmap)Image.FromFile(thumbName.Replace('\\', Path.DirectorySeparatorChar));
                Bitmap thumb = VReveal.Tools.ThumbGen.CreateImageThumb(source, new Rectangle(0, 0, source.Width, source.Height), thumbSize);
                source.Dispose();
                return thumb;
            }
            catch (Exception)
            {
            }
            return null;
        }

        public static Bitmap GetThumb(string fileName)
        {
            Bitmap thumb = null;
            try
            {
                using (SQLiteCommand command = new SQLiteCommand("select thumb from thumbs where videoName = @myparam", _connection))
                {
                    SQLiteParameter nameParam = new SQLiteParameter("@myparam");
                    command.Parameters.Add(nameParam);
                    nameParam.Value = fileName;

                    using (SQLiteDataReader reader = command.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            // Column 0 holds the JPEG bytes written by AddThumb.
                            byte[] data = (byte[])reader.GetValue(0);
                            // The stream is left open because a bitmap created from a stream needs
                            // it for as long as the bitmap is used.
                            MemoryStream stream = new MemoryStream(data);
                            thumb = (Bitmap)Image.FromStream(stream, false, false);
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            return thumb;
        }

        public static void threadFunc()
        {
            while (!_threadTerminated)
            {
                // Polls every 200 ms instead of being signalled by AddThumbAsync.
                Thread.Sleep(200);

                ThumbAsyncData item = null;
                List<Control> controlsToRefresh = new List<Control>();

                if (_asyncThumbList.Count > 0)
                {
                    // All inserts in one pass share one transaction and one command whose two
                    // parameters are rebound per item, so a pass of 50 thumbnails commits once
                    // rather than 50 times.
                    using (SQLiteTransaction transaction = _connection.BeginTransaction())
                    {
                        SQLiteCommand command = new SQLiteCommand(_connection);
                        command.CommandText = "INSERT INTO thumbs VALUES(@myparam, @myparam2)";
                        SQLiteParameter nameParam = new SQLiteParameter("@myparam");
                        SQLiteParameter thumbParam = new SQLiteParameter("@myparam2");
                        command.Parameters.Add(nameParam);
                        command.Parameters.Add(thumbParam);

                        do
                        {
                            item = null;
                            // The item is only read under the lock and removed after processing,
                            // so AddThumbAsync is not blocked while an image is scaled; requests
                            // queued meanwhile are taken next in this same pass.
                            lock (_asyncThumbListLock)
                            {
                                if (_asyncThumbList.Count > 0)
                                {
                                    item = _asyncThumbList[0];
                                }
                            }

                            if (item != null)
                            {
                                try
                                {
                                    AddThumb(item.fileName, item.thumbName, command, nameParam, thumbParam);
                                    // Each control is collected once, so many thumbnails for the
                                    // same control cause one repaint.
                                    if (item.control != null && controlsToRefresh.IndexOf(item.control) == -1)
                                    {
                                        controlsToRefresh.Add(item.control);
                                    }
                                }
                                catch (Exception)
                                {
                                }

                                lock (_asyncThumbListLock)
                                {
                                    // Removal is by reference, so it finds the item even after
                                    // newer requests have moved it away from index 0.
                                    _asyncThumbList.Remove(item);
                                }
                            }
                        }
                        while (item != null && !_threadTerminated);

                        transaction.Commit();
                    }
                }

                foreach (Control control in controlsToRefresh)
                {
                    try
                    {
                        // Invalidate runs on the control's UI thread; BeginInvoke throws
                        // InvalidOperationException when the control has no window handle, and
                        // that control is skipped.
                        control.BeginInvoke(new MethodInvoker(control.Invalidate));
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }
        }

        private static void RecreateDatabase()
        {
            if (File.Exists(Location))
            {
                File.Delete(Location);
            }

            SQLiteConnection.CreateFile(Location);
            SQLiteConnection connection = new SQLiteConnection("Data Source = " + Location);
            connection.Open();
            // videoName is the primary key, so each name has at most one thumbnail.
            SQLiteCommand command = new SQLiteCommand("create table thumbs ( videoName varchar(260) primary key, thumb blob)", connection);
            command.ExecuteNonQuery();
            connection.Close();
        }

        private static bool CheckDatabase()
        {
            bool valid = false;
            SQLiteConnection connection = null;
            try
            {
                connection = new SQLiteConnection("Data Source = " + Location);
                connection.Open();
                // Reading the thumbs table is the validity test: a missing table or unreadable
                // file throws, which leaves valid false and makes Open rebuild the database.
                SQLiteCommand command = new SQLiteCommand("select count(*) from thumbs", connection);
                SQLiteDataReader reader = command.ExecuteReader();
                reader.Close();
                valid = true;
            }
            catch (Exception)
            {
            }
            finally
            {
                if (connection != null)
                {
                    connection.Close();
                }
            }
            return valid;
        }
    }
}
