/*
 * Wraps a native processing library in static methods. Each wrapper calls an imported function,
 * and several then read the library's last-error text and turn any non-empty text into an
 * exception. Strings come back in one of two ways: through unmanaged buffers that the caller
 * allocates, converts to managed strings and frees, or through StringBuilder buffers that the
 * native side fills. The quality settings struct and its enums go to native code by reference, so
 * their field order and enum numbering form the binary layout the library reads. Initialization
 * status is fetched from the library on every property read.
 */
using System;
using System.Globalization;

using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;



namespace DraneNia.Core
{
  public class Common
  {
    #region helpers
    /// <summary>
    /// Reads the library's pending error text into a 1024-character buffer. An empty result means
    /// success; any other text is thrown as a plain Exception carrying that message.
    /// </summary>
    public static void CheckResult()
    {
      const int size = 1024;

      StringBuilder buffer = new StringBuilder(size);

      ImportedFunctions.dll_GetLastError(buffer);

      string LastError = buffer.ToString();

      if (LastError != "")
      {
        throw new System.Exception(LastError);
      }
    }

    /// <summary>
    /// Native start-up call; an error the library reports surfaces here as an exception from
    /// CheckResult.
    /// </summary>
    public static void Initialize()
    {
      ImportedFunctions.dll_Init_mdspproc();

      CheckResult();
    }

    /// <summary>
    /// Native shutdown call, checked the same way as Initialize.
    /// </summary>
    public static void Uninitialize()
    {
      ImportedFunctions.dll_Uninit_mdspproc();

      CheckResult();
    }

    /// <summary>
    /// Hands the native call five 16-byte unmanaged buffers, copies each back as an ANSI string and
    /// derives the build timestamp from the date and time text. The buffers are freed only after
    /// every string has been copied, because the managed strings are built from that memory.
    /// </summary>
    public static VersionInfo GetVersion()
    {
      ImportedFunctions.VersionInfoUnmanaged unmanaged;

      // allocate space for the return values
      unmanaged.szBuildDate = Marshal.AllocCoTaskMem(16);
      unmanaged.szBuildTime = Marshal.AllocCoTaskMem(16);
      unmanaged.szRevision = Marshal.AllocCoTaskMem(16);
      unmanaged.szVersion = Marshal.AllocCoTaskMem(16);
      unmanaged.szDistro = Marshal.AllocCoTaskMem(16);

      // make the call
      ImportedFunctions.dll_GetVersionInfo(ref unmanaged);

      // assign to the "normal" structure
      VersionInfo version = new VersionInfo();
      version.szBuildDate = Marshal.PtrToStringAnsi(unmanaged.szBuildDate);
      version.szBuildTime = Marshal.PtrToStringAnsi(unmanaged.szBuildTime);
      version.szRevision = Marshal.PtrToStringAnsi(unmanaged.szRevision);
      version.szVersion = Marshal.PtrToStringAnsi(unmanaged.szVersion);
      version.szDistro = Marshal.PtrToStringAnsi(unmanaged.szDistro);

      // parse the datetime from the string
      version.dtBuildDateTime = ParseDateTimeFromString(version.szBuildDate, version.szBuildTime);

      // now release the memory
      Marshal.FreeCoTaskMem(unmanaged.szBuildDate);
      Marshal.FreeCoTaskMem(unmanaged.szBuildTime);
      Marshal.FreeCoTaskMem(unmanaged.szRevision);
      Marshal.FreeCoTaskMem(unmanaged.szVersion);
      Marshal.FreeCoTaskMem(unmanaged.szDistro);

      // return the version
      return version;
    }


    /// <summary>
    /// Joins date and time with one space and parses them under en-US rules, so month names and
    /// field order are read the same whatever the machine's culture. Text that does not parse
    /// throws FormatException out of GetVersion.
    /// </summary>
    private static DateTime ParseDateTimeFromString(string szDate, string szTime)
    {
      IFormatProvider culture = new System.Globalization.CultureInfo("en-US");

      DateTime date;
      date = DateTime.Parse(szDate + " " + szTime, culture);

      return date;
    }

    /// <summary>
    /// The native side writes one '|'-separated list into a 65536-character Unicode buffer, which
    /// is split into names. For example, "A|B" gives two entries, and an empty list gives a single
    /// empty string rather than an empty array.
    /// </summary>
    public static string[] EnumCaptureDevices(bool video)
    {
      StringBuilder devices = new StringBuilder(65536);

      ImportedFunctions.dll_EnumCaptureDevices(devices, video);

      CheckResult();

      string uselessVar = (devices == null) ? "" : devices.ToString();

      char[] sep = { '|' };

      string[] output = uselessVar.Split(sep);

      return output;
    }

    /// <summary>
    /// Same buffer size, marshaling and splitting rules as EnumCaptureDevices, applied to the
    /// filter list.
    /// </summary>
    public static string[] EnumAllFilters()
    {
      StringBuilder filters = new StringBuilder(65536);

      ImportedFunctions.dll_EnumAllFilters(filters);

      CheckResult();

      string uselessVar = (filters == null) ? "" : filters.ToString();

      char[] sep = { '|' };

      string[] output = uselessVar.Split(sep);

      return output;
    }

    /// <summary>
    /// The settings struct is passed by reference to the native dialog, so the caller gets the
    /// changes the dialog makes.
    /// </summary>
    public static void ShowCompressorDialog(Control parent, StreamType type, ref QualitySettings settings)
    {
      // Reading parent.Handle makes Windows Forms create the control's window if it does not exist
      // yet. The stream type is passed as its integer value.
      ImportedFunctions.dll_ShowCompressorDialog(parent.Handle, (int)type, ref settings);

      CheckResult();
    }

    /// <summary>
    /// The settings parameter is a copy, so changes the native side makes through the reference do
    /// not reach the caller. result stays false unless the native side sets it, and no error text
    /// is read here.
    /// </summary>
    public static bool HasCompressor(QualitySettings settings)
    {
      bool result = false;

      ImportedFunctions.dll_HasCompressor(ref settings, ref result);

      return result;
    }

    /// <summary>
    /// Passes a 256-byte unmanaged buffer, reads it back as an ANSI string up to the first zero
    /// byte, and frees it before returning.
    /// </summary>
    public static string getSMARTSerialNumber()
    {
      IntPtr serialPointer = Marshal.AllocCoTaskMem(256);
      ImportedFunctions.dll_GetSmartSerial(serialPointer);
      string serialString = Marshal.PtrToStringAnsi(serialPointer);
      Marshal.FreeCoTaskMem(serialPointer);

      return serialString;
    }

    #endregion

    /// <summary>
    /// Managed copy of the version strings, plus the timestamp parsed from the build date and time.
    /// </summary>
    public struct VersionInfo
    {
      public string szVersion;
      public string szRevision;
      public string szBuildDate;
      public string szBuildTime;
      public DateTime dtBuildDateTime;
      public string szDistro;
    }

    public enum ProcessingStatus
    {
      OK,
      ERROR,
      CUDAERROR,
      GPUOUTOFMEM
    };

    public enum InitializeStatus
    {
      OK,
      COMPILING,
      /// <summary>
      /// CoreDone is an alias of COMPILING, so both have the value 1 and compare equal.
      /// </summary>
      CoreDone = COMPILING
    };

    public enum videoQuality
    {
      Low,
      Medium,
      High
    }

    /// <summary>
    /// Stored in QualitySettings and sent to native code as an integer, so member order sets the
    /// numbers the library receives.
    /// </summary>
    public enum videoCompression
    {
      RAW,
      MJPG,
      DIVX,
      XVID,
      DV,
      H264,
      MPEG2,
      H264_SONIC
    }

    /// <summary>
    /// Also sent to native code as an integer inside QualitySettings; reordering members changes
    /// those numbers.
    /// </summary>
    public enum audioCompression
    {
      PCM,
      MP3,
      AC3,
      AAC,
      AAC_SONIC,
      REMOVE_AUDIO
    }

    /// <summary>
    /// Marshaled by reference in declaration order, so adding, removing or reordering fields
    /// changes the layout native code reads. The three bools take one byte each because of the I1
    /// attributes.
    /// </summary>
    [Serializable()]
    public struct QualitySettings
    {
      public videoQuality quality;
      public videoCompression vcompression;
      public audioCompression acompression;
      public int cudaEncodingDevice;
      public int captureWidth;
      public int captureHeight;
      public long captureTimePerFrame;
     
      public int outputWidth;
      public int outputHeight;
      public int outputScalingMethod;
      public long outputTimePerFrame;

      [MarshalAs(UnmanagedType.I1)]
      public bool videoSink;

      [MarshalAs(UnmanagedType.I1)]
      public bool streaming;

      [MarshalAs(UnmanagedType.I1)]
      public bool mediaLooksPriority;

      /// <summary>
      /// Sets every field, as a struct constructor must: RAW video, PCM audio, CUDA device -1, zero
      /// sizes and frame times, and no sink or streaming.
      /// </summary>
      public QualitySettings(videoQuality q, bool mediaLooks)
      {
        quality = q;
        vcompression = videoCompression.RAW;
        acompression = audioCompression.PCM;
        cudaEncodingDevice = -1;
        captureWidth = 0;
        captureHeight = 0;
        captureTimePerFrame = 0;
        outputWidth = 0;
        outputHeight = 0;
        outputScalingMethod = 0;
        outputTimePerFrame = 0;
        videoSink = false;
        streaming = false;
        mediaLooksPriority = mediaLooks;
      }

      /// <summary>
      /// Same defaults as the other constructor, except that the caller supplies the video and
      /// audio compression.
      /// </summary>
      public QualitySettings(videoQuality q, videoCompression c, audioCompression a, bool mediaLooks)
      {
        quality = q;
        vcompression = c;
        acompression = a;
        cudaEncodingDevice = -1;
        captureWidth = 0;
        captureHeight = 0;
        captureTimePerFrame = 0;
        outputWidth = 0;
        outputHeight = 0;
        outputScalingMethod = 0;
        outputTimePerFrame = 0;
        videoSink = false;
        streaming = false;
        mediaLooksPriority = mediaLooks;
      }
    }

    #region internal imports
    /// <summary>
    /// All entry points come from the same library; the managed names use a dll_ prefix where the
    /// exported names use w. The GetLastError StringBuilder has no CharSet and so marshals as ANSI,
    /// while the two enumeration imports marshal as Unicode.
    /// </summary>
    internal class ImportedFunctions
    {
      private const string DLL_NAME = "mdspproc.dll";

      //------------------------------------
      [DllImport("mdspproc.dll", EntryPoint = "wInit_mdspproc")]
      public static extern int dll_Init_mdspproc();

      [DllImport("mdspproc.dll", EntryPoint = "wUninit_mdspproc")]
      public static extern int dll_Uninit_mdspproc();

      [DllImport("mdspproc.dll", EntryPoint = "wGetVersionInfo")]
      public static extern int dll_GetVersionInfo(ref VersionInfoUnmanaged ver);

      [DllImport("mdspproc.dll", EntryPoint = "wSetLastError")]
      public static extern int dll_SetLastError(string errstr);

      [DllImport("mdspproc.dll", EntryPoint = "wGetLastError")]
      public static extern int dll_GetLastError(StringBuilder errstr);

      [DllImport("mdspproc.dll", EntryPoint = "wEnumCaptureDevices", CharSet = CharSet.Unicode)]
      public static extern int dll_EnumCaptureDevices([In, Out] StringBuilder deviceList, bool video);

      [DllImport("mdspproc.dll", EntryPoint = "wEnumAllFilters", CharSet = CharSet.Unicode)]
      public static extern int dll_EnumAllFilters([In, Out] StringBuilder deviceList);

      [DllImport("mdspproc.dll", EntryPoint = "wShowCompressorDialog")]
      public static extern int dll_ShowCompressorDialog(IntPtr Handle, int type, ref QualitySettings settings);

      [DllImport("mdspproc.dll", EntryPoint = "wHasCompressor")]
      public static extern int dll_HasCompressor(ref QualitySettings settings, ref bool result);

      [DllImport("mdspproc.dll", EntryPoint="wGetSmartSerial")]
      public static extern int dll_GetSmartSerial(IntPtr name);

      [DllImport("mdspproc.dll", EntryPoint="wGetInitStatus")]
      public static extern int dll_GetInitStatus();

      /// <summary>
      /// Pointers to buffers that GetVersion allocates, lets the native call fill, and then frees.
      /// Field order is the layout the native side sees.
      /// </summary>
      public struct VersionInfoUnmanaged
      {
        public IntPtr szVersion;
        public IntPtr szRevision;
        public IntPtr szBuildDate;
        public IntPtr szBuildTime;
        public IntPtr szDistro;
      }
    }
    #endregion

    /// <summary>
    /// Casts the native integer straight to the enum without a check, so any value other than 0 or
    /// 1 becomes an unnamed InitializeStatus.
    /// </summary>
    public static InitializeStatus InitStatus
    {
      get
      {
        return (InitializeStatus)ImportedFunctions.dll_GetInitStatus();
      }
    }
  }
}
