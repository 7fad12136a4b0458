/*
 * Keeps video thumbnails packed side by side in one bitmap strip, each in a slot imageSize.Width
 * wide, along with each thumbnail's real size, its name and a running checksum of the names. Add
 * draws into the managed strip. GetHBitmap, GetHBitmapAndClear and SaveAsync turn the strip into a
 * GDI HBITMAP and may drop the managed copy, which Add and SaveAsync rebuild from the handle.
 * SaveAsync has a BackgroundWorker write a cache file holding the JPEG image followed by
 * big-endian sizes, count and checksum. Load reads that file back from its tail: checksum, then
 * image, then sizes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using DrareLio;
using System.IO;
using TalvaTia;

namespace DrareLio
{
    public class MemoryBitmapForThumbnails
    {
        /// <summary>
        /// On doit avoir un event déclencheur de la fin de sauvegarde car
        /// on utilise le HBitmap pour content le MemoryBitmap
        /// </summary>
        public event EventHandler BitmapValidChanged;

        private List<Size> thumbImageSizes = new List<Size>();  // Stocke pour chaque miniature, la dimension.
        private IntPtr _hbitmap = IntPtr.Zero;                  // hBitmap pour toutes les miniatures
        public uint checksumVideoNames = 0;                     // etablit une verification de quantité de données pour les noms de fichiers.
        private List<string> thumbNames = new List<string>();   // Stocke pour chaque miniature, son nom pour verification ulterieure.
        private VideoFolderBrowser parentVFB = null;            // utilise parentVFB.listView
        private Size  imageSize = new Size(0, 0);               // image standard des miniatures
        private Bitmap thumbImages = null;                      // bitmap pour les miniatures
        private Bitmap copyOfThumbImagesForSaving = null;       // copie pour le workerThread de la sauvegarde.
        /// <summary>
        /// Streams opened by doSave, LoadSizes and LoadChecksum are listed here while open. doSave
        /// refuses to write a file whose name is in this list, and the finalizer closes any stream
        /// still present.
        /// </summary>
        private List<FileStream> openedStreams = new List<FileStream>();

        public MemoryBitmapForThumbnails(VideoFolderBrowser _vfb, Size _imageSize)
        {
            parentVFB = _vfb;                                   // utilise parentVFB.listView
            imageSize = _imageSize;                             // image standard des miniatures
        }

        /// <summary>
        /// Closes every stream still recorded in openedStreams when the object is collected.
        /// </summary>
        ~MemoryBitmapForThumbnails()
        {
            foreach (FileStream fs in openedStreams)
                fs.Close();
        }

        /// <summary>
        /// The GDI handle built from the strip, or IntPtr.Zero when none exists. A caller holding
        /// this value should note that ClearHBitmap, GetHBitmap and SaveAsync delete and replace
        /// it.
        /// </summary>
        public IntPtr hBitmap
        {
            get { return _hbitmap; }
        }

        /// <summary>
        /// Frees the GDI object with DeleteObject before forgetting it, so replacing the handle
        /// does not leak it. Calling this twice is harmless because the field is reset to zero.
        /// </summary>
        public void ClearHBitmap()
        {
            if (_hbitmap != IntPtr.Zero) CarmelWin32APIs.DeleteObject(_hbitmap);
            _hbitmap = IntPtr.Zero;
        }


        /// <summary>
        /// Builds a fresh HBITMAP from the managed strip and deletes any earlier one. If any slot
        /// still has a zero width or height, the sizes are reread from the cache file. When that
        /// reread fails the handle is dropped, so a handle is only kept once every slot has a size.
        /// Nothing happens when no managed bitmap is held.
        /// </summary>
        public void GetHBitmap()
        {
            if (thumbImages != null)
            {
                ClearHBitmap();
                _hbitmap = thumbImages.GetHbitmap();
                bool doLoadSizes = false;
                if (_hbitmap != IntPtr.Zero)
                {
                    for (int i = 0; i < this.Count; i++)
                    {
                        Size sz = this.ThumbImageSize(i);
                        if (sz.Width == 0 || sz.Height == 0)
                        {
                            doLoadSizes = true;
                            break;
                        }
                    }
                }

                // LoadSizes also resets every name to an empty string. It fails unless the stored
                // count matches the list view's item count.
                if (doLoadSizes && !LoadSizes())
                {
                    ClearHBitmap();
                }

                // generates a BitmapValidChanged event if registered and if control exists.
                if (_hbitmap != IntPtr.Zero && parentVFB.Parent != null && parentVFB.parentBrowser != null && BitmapValidChanged != null)
                    parentVFB.parentBrowser.BeginInvoke(BitmapValidChanged, new object[] { this, new EventArgs() });
            }
        }

        /// <summary>
        /// Used by Load so that only the GDI handle stays in memory. The managed strip is disposed
        /// right after conversion, and Add or SaveAsync rebuild it from the handle.
        /// </summary>
        private void GetHBitmapAndClear()
        {
            if (thumbImages != null)
            {
                GetHBitmap();
                thumbImages.Dispose();
                thumbImages = null;
            }
        }

        /// <summary>
        /// Releases both image forms but keeps sizes, names and checksum, unlike Clear.
        /// </summary>
        public void ClearBitmaps()
        {
            if (thumbImages != null) thumbImages.Dispose();
            thumbImages = null;
            ClearHBitmap();
        }

        /// <summary>
        /// clears all thumbimages, hbitmap and thumb names from memory
        /// </summary>
        public void Clear()
        {
            ClearBitmaps();
            thumbImageSizes.Clear();
            thumbNames.Clear();
            checksumVideoNames = 0;
        }

        /// <summary>
        /// The count comes from the size list, not from the bitmap. Setting it discards everything,
        /// including the checksum, then allocates a strip of value slots. For example, value 4 with
        /// a 160x90 image size gives a 640x90 24-bit bitmap with four zero sizes and four empty
        /// names. Setting 0 leaves everything empty.
        /// </summary>
        public int Count
        {
            get { return thumbImageSizes.Count; }
            set
            {
                Clear();
                if (value == 0) return;
                //_imageSize minimal non nul
                thumbImages = new System.Drawing.Bitmap(value * imageSize.Width, imageSize.Height, PixelFormat.Format24bppRgb);
                for (int i = 0; i < value; i++)
                {
                    thumbImageSizes.Add(new Size(0, 0));
                    thumbNames.Add("");
                }
            }
        }

        public int ThumbImageWidth(int index)
        {
            return thumbImageSizes[index].Width;
        }

        public int ThumbImageHeight(int index)
        {
            return thumbImageSizes[index].Height;
        }

        public Size ThumbImageSize(int index)
        {
            return thumbImageSizes[index];
        }

        /// <summary>
        /// Checks if the thumb at index already exists with same width/height etc.
        /// </summary>
        /// <param name="name">Note that name is filename without extension & path.</param>
        public bool ThumbImageExists(int index, string name)
        {
            // A slot counts as present only when it lies inside the list, has both dimensions
            // non-zero and was stored under exactly the same name. A negative index reaches the
            // list indexer, which throws.
            bool exists = true;
            if (Count <= index)
            {
                exists = false; // does not exist
            }
            else
            {
                Size sz = thumbImageSizes[index];
                if (sz.Width == 0 || thumbImageSizes[index].Height == 0) exists = false;
                else if (thumbNames[index] != name) exists = false;
            }
            return exists;
        }

        /// <summary>
        /// Out-of-range indexes are ignored. The checksum is not updated here, unlike in Add.
        /// </summary>
        public void SetThumbName(int index, string name)
        {
            if (index >= 0 && index < Count) thumbNames[index] = name;
        }

        /// <summary>
        /// Adds up the character codes and wraps around in uint. For example, "ab" gives 97 + 98 =
        /// 195. The sum ignores order, so "ba" gives the same value, and an empty string gives 0.
        /// </summary>
        public static uint CheckSum(string str)
        {
            uint val = 0;
            for (int i = 0; i < str.Length; i++)
                val += (uint)(str[i]);
            return val;
        }

        /// <summary>
        /// Draws bmp, scaled to width by height, into slot index, whose left edge is index *
        /// imageSize.Width. For example, index 2 with a 160-pixel slot draws at x = 320. The name's
        /// checksum is added to the running total on every call, including when a slot is
        /// overwritten.
        /// </summary>
        public void Add(int index, Bitmap bmp, int width, int height, string name)
        {
            // Growing the count goes through the Count setter. That setter clears every existing
            // thumbnail, name and the checksum before it allocates the larger strip.
            if (index >= Count) Count = index + 1;
            // The managed strip may already have been disposed in favour of the handle, so it is
            // rebuilt from the handle before drawing.
            if (thumbImages == null) thumbImages = Bitmap.FromHbitmap(this.hBitmap);

            checksumVideoNames += CheckSum(name);
            thumbNames[index] = name;
            thumbImageSizes[index] = new Size(width, height);
            Graphics gbmp = Graphics.FromImage(thumbImages);
            Rectangle r = new Rectangle(0, 0, bmp.Width, bmp.Height);
            Rectangle rTarget = new Rectangle(index * imageSize.Width, 0, width, height);
            gbmp.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            gbmp.DrawImage(bmp, rTarget, r, GraphicsUnit.Pixel);
            gbmp.Dispose();
        }

        /// <summary>
        /// The rectangle covers only the stored size inside the slot, not the whole slot width.
        /// </summary>
        public Rectangle ThumbRect(int index)
        {
            return new Rectangle(imageSize.Width * index, 0, thumbImageSizes[index].Width, thumbImageSizes[index].Height);
        }

        private string _membmpFileName = null;

        /// <summary>
        /// Built once and then cached, so EventFolder and its Entry must be set before first use.
        /// For example, a title "Trip" and a path checksum of 1234 give
        /// ApplicationData\cache\Trip_1234.mem.
        /// </summary>
        private string MemBmpFileName        // need eventfolder & entry.eventPath
        { 
            get
            {
                if (_membmpFileName == null)
                    _membmpFileName = CustomConstants.ApplicationData + @"\cache\" + parentVFB.EventFolder.Title + "_" + CheckSum(parentVFB.EventFolder.Entry.eventPath).ToString() + ".mem";
                return _membmpFileName;
            } 
        }

        private Image _imageGlass = Properties.Resources.thumb_glossy;

        private BackgroundWorker workerSave = null; // must preserve for UI-safe cancelation if needed.

        /// <summary>
        /// Starts a background save, or does nothing while a save is still running. The worker gets
        /// its own copy of the strip, while this side keeps the refreshed handle. The managed strip
        /// is disposed afterwards, so later Add calls rebuild it from the handle.
        /// </summary>
        public void SaveAsync()
        {
            // cancels if worker is active.
            if (workerSave != null && workerSave.IsBusy) return;

            if (copyOfThumbImagesForSaving != null) copyOfThumbImagesForSaving.Dispose();
            copyOfThumbImagesForSaving = null;

            // copies thumInages to copyOfThumbImages.
            if (thumbImages == null && this.hBitmap != IntPtr.Zero) thumbImages = Bitmap.FromHbitmap(this.hBitmap);
            if (thumbImages != null)
            {
                copyOfThumbImagesForSaving = new Bitmap(thumbImages);
                // The GDI handle is refreshed to keep the newest pixels.
                ClearHBitmap();
                _hbitmap = thumbImages.GetHbitmap();
                thumbImages.Dispose();
                thumbImages = null;
            }
            if (copyOfThumbImagesForSaving != null)
            {
                // save to memFileName async
                workerSave = new BackgroundWorker();
                workerSave.WorkerSupportsCancellation = true;
                workerSave.DoWork += new DoWorkEventHandler(workerSave_DoWork);
                workerSave.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workerSave_RunWorkerCompleted);
                workerSave.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Runs after the worker finishes, on the starting thread when that thread has a
        /// synchronization context. It releases the copy and the worker so the next SaveAsync can
        /// create a new one.
        /// </summary>
        void workerSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (copyOfThumbImagesForSaving != null) copyOfThumbImagesForSaving.Dispose();
            copyOfThumbImagesForSaving = null;
            workerSave.Dispose();
            workerSave = null;
        }

        /// <summary>
        /// Runs on a worker thread, so MemBmpFileName may be computed here for the first time.
        /// </summary>
        void workerSave_DoWork(object sender, DoWorkEventArgs e)
        {
            doSave(MemBmpFileName);
        }

        /// <summary>
        /// Writes the cache layout: the JPEG image, then each slot's width and height as two
        /// big-endian 4-byte ints, then the count, then the name checksum. Three thumbnails, for
        /// example, add 24 + 4 + 4 = 32 bytes after the image. Nothing is written when this
        /// instance already has the file open, when the file cannot be created, or when no copy
        /// exists.
        /// </summary>
        public void doSave(string fileName)
        {
            string sFolder = Path.GetDirectoryName(fileName);
            if (!Directory.Exists(sFolder)) Directory.CreateDirectory(sFolder);

            foreach (FileStream fs in openedStreams) if (fs.Name == fileName) return;

            if (copyOfThumbImagesForSaving != null)
            {
                FileStream fos = null;
                try
                {
                    fos = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None);
                }
                catch 
                {
                    return;
                }
                AddStreamToOpenedList(fos);

                try
                {
                    copyOfThumbImagesForSaving.Save(fos, ImageFormat.Jpeg);
                    // Moving to the end places the trailer directly after whatever the JPEG
                    // encoder wrote.
                    fos.Seek(0, SeekOrigin.End);
                    // CheckSum added at the end
                    //saves Size objects with their byte bit structure as bytes
                    List<byte[]> bytesSizes = thumbImageSizes.ConvertAll<byte[]>(MemoryBitmapForThumbnails.SizeToByteArray);
                    foreach (byte[] val in bytesSizes)
                        fos.Write(val, 0, 8);
                    //saves  count with their byte bit structure as bytes
                    byte[] bytesCount = MemoryBitmapForThumbnails.IntToByteArray(this.Count);
                    fos.Write(bytesCount, 0, 4);
                    //save the check sum to ensure the same files are saved & loaded
                    byte[] bytesCheckSum = MemoryBitmapForThumbnails.UintToByteArray(checksumVideoNames);
                    fos.Write(bytesCheckSum, 0, 4);
                }
                finally
                {
                    fos.Close();
                    openedStreams.Remove(fos);
                }
                // The copy is disposed here as well, so a direct call to doSave also consumes it.
                if (copyOfThumbImagesForSaving != null)
                {
                    copyOfThumbImagesForSaving.Dispose();
                    copyOfThumbImagesForSaving = null;
                }
            }
        }

        private void AddStreamToOpenedList(FileStream fs)
        {
            if (fs != null) openedStreams.Add(fs);
        }

        /// <summary>
        /// Reads the stored checksum into checksumVideoNames, replacing the in-memory value. It
        /// then loads the image, converts it to a handle and reads the sizes. Any failing step
        /// makes the whole call return false. On success the list view is repainted so it draws
        /// from the new handle.
        /// </summary>
        public bool Load()
        {
            string fileName = MemBmpFileName;

            bool ok = LoadChecksum(fileName);     // check sum verification

            if (ok)
            {
                ClearBitmaps();
                // Decoding reads the JPEG part of the file. An unreadable image leaves the strip
                // null and hBitmap zero, which fails the next check.
                try { thumbImages = new Bitmap(fileName); }
                catch { thumbImages = null; }
                GetHBitmapAndClear();
                ok = (this.hBitmap != IntPtr.Zero);

                if (ok) ok = LoadSizes(fileName);   // sizes.

            }

            if (ok)
            {
                parentVFB.listView.Invalidate();
            }

            return ok;
        }

        public bool LoadSizes()
        {
            return LoadSizes(MemBmpFileName);
        }

        // fileName en entrée
        private bool LoadSizes(string fileName)
        {
            // Reads the trailer backwards. The count sits 8 bytes before the end, just ahead of
            // the checksum, and the sizes start 8 * (Count + 1) bytes before the end. With Count
            // 3, for example, the 24 size bytes plus 8 trailer bytes begin 32 bytes back. Success
            // needs the last size read in full and a count equal to the list view's item count.
            bool ok = false;
            byte[] bytesCount = new byte[4];
            byte[] bytesSize = new byte[8];
            FileStream fos = null;
            try
            {
                fos = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch
            {
                return false;
            }
            openedStreams.Add(fos);
            try
            {
                fos.Seek(-8, SeekOrigin.End);
                int bytesRead = fos.Read(bytesCount, 0, 4);
                if (bytesRead == 4)
                {
                    int count = MemoryBitmapForThumbnails.ByteArrayToInt(bytesCount);
                    this.thumbImageSizes.Clear();
                    this.thumbNames.Clear();
                    //construct a list of empty Size to be filled next
                    for (int i = 0; i < count; i++)
                    {
                        thumbImageSizes.Add(new Size(0, 0));
                        thumbNames.Add("");
                    }
                    fos.Seek(-8 * (this.Count + 1), SeekOrigin.End);    // including Count info.
                    for (int i = 0; i < this.Count; i++)
                    {
                        bytesRead = fos.Read(bytesSize, 0, 8);
                        if (bytesRead == 8)
                        {
                            thumbImageSizes[i] = ByteArrayToSize(bytesSize);
                            // Only a full read of the final slot sets ok, so a stored count of 0
                            // always fails.
                            ok = (i == this.Count - 1);
                        }
                    }
                }
            }
            catch { ok = false; }
            finally
            {
                fos.Close();
                openedStreams.Remove(fos);
            }

            return (ok && this.Count == parentVFB.listView.Items.Count);
        }

        public bool LoadChecksum()
        {
            return LoadChecksum(MemBmpFileName);
        }

        // returns true whether bitmap contains the same number of files (so file changes)
        private bool LoadChecksum(string fileName)
        {
            // Returns false for a missing file, a file shorter than 4 bytes, a short read, or a
            // stored checksum of 0. Whenever four bytes are read, the value is copied into
            // checksumVideoNames, including a 0.
            if (!File.Exists(fileName))
                return false;
            FileStream fos = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            if (fos.Length < 4)
            {
                fos.Close();
                return false;
            }
            openedStreams.Add(fos);
            bool ok = false;

            byte[] bytesCheckSum = new byte[4];
            try
            {
                fos.Seek(-4, SeekOrigin.End);
                int bytesRead = fos.Read(bytesCheckSum, 0, 4);
                if (bytesRead == 4)
                {
                    checksumVideoNames = MemoryBitmapForThumbnails.ByteArrayToUint(bytesCheckSum);
                    ok = true;
                }
            }
            catch { }
            finally
            {
                fos.Close();
                openedStreams.Remove(fos);
            }

            return ok && checksumVideoNames != 0;
        }

        /// <summary>
        /// Packs width then height big-endian, most significant byte first. For example, width 300
        /// (0x12C) becomes 0, 0, 1, 44. ByteArrayToSize reverses this.
        /// </summary>
        public static byte[] SizeToByteArray(Size sz)
        {
            return new byte[] {
                (byte)(sz.Width >> 24), (byte)(((0xFF0000 & sz.Width)) >> 16), (byte)(((0xFF00 & sz.Width)) >> 8), (byte)((0xFF & sz.Width)),
                (byte)(sz.Height >> 24), (byte)(((0xFF0000 & sz.Height)) >> 16), (byte)(((0xFF00 & sz.Height)) >> 8), (byte)((0xFF & sz.Height)) };
        }

        /// <summary>
        /// Uses the same big-endian layout for a signed int. For example, -1 becomes four 0xFF
        /// bytes, and ByteArrayToInt turns them back into -1 because the top byte shifted by 24
        /// sets the sign bit.
        /// </summary>
        public static byte[] IntToByteArray(int val)
        {
            return new byte[] {
                (byte)(val >> 24), (byte)(((0xFF0000 & val)) >> 16), (byte)(((0xFF00 & val)) >> 8), (byte)((0xFF & val))
            };
        }

        /// <summary>
        /// Unsigned form of the same layout, used for the name checksum.
        /// </summary>
        public static byte[] UintToByteArray(uint val)
        {
            return new byte[] {
                (byte)(val >> 24), (byte)(((0xFF0000 & val)) >> 16), (byte)(((0xFF00 & val)) >> 8), (byte)((0xFF & val))
            };
        }

        /// <summary>
        /// Rebuilds width from bytes 0 to 3 and height from bytes 4 to 7. For example, 0, 0, 1, 44
        /// gives 256 + 44 = 300.
        /// </summary>
        public static Size ByteArrayToSize(byte[] bytes)
        {
            Size sz = new Size(0, 0);
            int a = bytes[0];
            sz.Width = a << 24;
            a = bytes[1];
            sz.Width += a << 16;
            a = bytes[2];
            sz.Width += a << 8;
            sz.Width += bytes[3];
            a = bytes[4];
            sz.Height = a << 24;
            a = bytes[5];
            sz.Height += a << 16;
            a = bytes[6];
            sz.Height += a << 8;
            sz.Height += bytes[7];
            return sz;
        }

        /// <summary>
        /// Reads the first four bytes as a big-endian uint, so the array must hold at least four
        /// bytes.
        /// </summary>
        public static uint ByteArrayToUint(byte[] bytes)
        {
            uint val = 0;
            uint a = bytes[0];
            val = a << 24;
            a = bytes[1];
            val += a << 16;
            a = bytes[2];
            val += a << 8;
            val += bytes[3];
            return val;
        }

        /// <summary>
        /// Signed form used for the stored count; a first byte of 0x80 or more yields a negative
        /// value.
        /// </summary>
        public static int ByteArrayToInt(byte[] bytes)
        {
            int val = 0;
            int a = bytes[0];
            val = a << 24;
            a = bytes[1];
            val += a << 16;
            a = bytes[2];
            val += a << 8;
            val += bytes[3];
            return val;
        }

    }
}
