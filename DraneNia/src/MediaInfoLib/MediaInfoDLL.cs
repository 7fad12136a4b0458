using System;
using System.Runtime.InteropServices;
using System.Text;

namespace MediaInfoLib
{
  /// <summary>
  /// Wraps the native MediaInfo library (MediaInfo.dll; under Mono DraneNia.dll.config maps it to
  /// Debian's libmediainfo.so.0). Uses the 8-bit entry points; their text is UTF-8 (the library
  /// reads it through the C.UTF-8 character type).
  /// </summary>
  public class MediaInfo
  {
    [DllImport("MediaInfo.dll")] private static extern IntPtr MediaInfoA_New();
    [DllImport("MediaInfo.dll")] private static extern void MediaInfoA_Delete(IntPtr handle);
    [DllImport("MediaInfo.dll")] private static extern IntPtr MediaInfoA_Open(IntPtr handle, byte[] fileName);
    [DllImport("MediaInfo.dll")] private static extern void MediaInfoA_Close(IntPtr handle);
    [DllImport("MediaInfo.dll")] private static extern IntPtr MediaInfoA_Inform(IntPtr handle, IntPtr reserved);
    [DllImport("MediaInfo.dll")] private static extern IntPtr MediaInfoA_Option(IntPtr handle, byte[] option, byte[] value);

    private IntPtr _handle;

    public MediaInfo()
    {
      _handle = MediaInfoA_New();
      MediaInfoA_Option(_handle, Utf8("setlocale_LC_CTYPE"), Utf8("C.UTF-8"));
    }

    ~MediaInfo()
    {
      if (_handle != IntPtr.Zero)
        MediaInfoA_Delete(_handle);
    }

    /// <summary>
    /// 1 when the file was opened and parsed, 0 otherwise.
    /// </summary>
    public int Open(string fileName)
    {
      return (int)MediaInfoA_Open(_handle, Utf8(fileName));
    }

    /// <summary>
    /// The text report of the open file ("Key : Value" lines under General, Video, Audio...).
    /// </summary>
    public string Inform()
    {
      IntPtr text = MediaInfoA_Inform(_handle, IntPtr.Zero);
      int n = 0;
      while (Marshal.ReadByte(text, n) != 0)
        n++;
      byte[] bytes = new byte[n];
      Marshal.Copy(text, bytes, 0, n);
      return Encoding.UTF8.GetString(bytes);
    }

    public void Close()
    {
      MediaInfoA_Close(_handle);
    }

    private static byte[] Utf8(string s)
    {
      return Encoding.UTF8.GetBytes(s + "\0");
    }
  }
}
