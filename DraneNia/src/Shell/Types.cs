/*
 * Mirrors the shell's flag values, structures and COM interfaces so the folder helpers can call
 * the shell directly. The enums go straight into native calls, the structures are filled by the
 * shell and read back, and the interfaces wrap COM objects the shell hands over as raw pointers.
 * Callers check the int results themselves, with 0 meaning success.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DrareLio.Shell
{
  /// <summary>
  /// Shell constants and structures with their Win32 values (shlobj.h, shellapi.h).
  /// </summary>
  public class Types
  {
    public enum CSIDL
    {
      CSIDL_DESKTOP = 0x0000,
      MYVIDEO = 0x000e,
      CSIDL_WINDOWS = 0x0024,
      CSIDL_PROFILE = 0x0028
    }

    /// <summary>
    /// Flags lets several values be combined with | into one grfFlags argument.
    /// </summary>
    [Flags]
    public enum SHCONTF
    {
      FOLDERS = 0x0020,
      /// <summary>
      /// Same value as FOLDERS, so either name selects folders.
      /// </summary>
      SHCONTF_FOLDERS = FOLDERS,
      SHCONTF_INCLUDEHIDDEN = 0x0080,
      SHCONTF_STORAGE = 0x0800
    }

    /// <summary>
    /// Based on uint because SFGAO_HASSUBFOLDER, 0x80000000, does not fit in an int.
    /// </summary>
    [Flags]
    public enum SFGAO : uint
    {
      SFGAO_CANMOVE = 0x00000002,
      SFGAO_STORAGE = 0x00000008,
      SFGAO_LINK = 0x00010000,
      SFGAO_READONLY = 0x00040000,
      SFGAO_FILESYSANCESTOR = 0x10000000,
      SFGAO_FILESYSTEM = 0x40000000,
      SFGAO_HASSUBFOLDER = 0x80000000,
      STORAGE = SFGAO_STORAGE,
      LINK = SFGAO_LINK,
      READONLY = SFGAO_READONLY,
      FILESYSTEM = SFGAO_FILESYSTEM
    }

    [Flags]
    public enum SHGDN
    {
      SHGDN_NORMAL = 0x0000,
      SHGDN_INFOLDER = 0x0001,
      SHGDN_FORPARSING = 0x8000
    }

    /// <summary>
    /// SHGFI_LARGEICON is 0, so it cannot be tested with &amp;; it is what an argument without
    /// SHGFI_SMALLICON means.
    /// </summary>
    [Flags]
    public enum SHGFI
    {
      SHGFI_LARGEICON = 0x0000,
      SHGFI_SMALLICON = 0x0001,
      SHGFI_OPENICON = 0x0002,
      SHGFI_PIDL = 0x0008,
      SHGFI_ICON = 0x0100,
      SHGFI_SYSICONINDEX = 0x4000
    }

    [Flags]
    public enum FILE_ATTRIBUTE
    {
      FILE_ATTRIBUTE_DIRECTORY = 0x0010
    }

    /// <summary>
    /// With the Unicode character set, each ByValTStr field is an inline buffer of that many UTF-16
    /// characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SHFILEINFO
    {
      public IntPtr hIcon;
      public int iIcon;
      public uint dwAttributes;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
      public string szDisplayName;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
      public string szTypeName;
    }

    /// <summary>
    /// Display name returned by IShellFolder.GetDisplayNameOf; uType 0 (STRRET_WSTR) means
    /// pOleStr holds a COM-allocated string that the reader frees. cStrRest pads the union to
    /// its 260 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct STRRET
    {
      public uint uType;
      public IntPtr pOleStr;
      [MarshalAs(UnmanagedType.ByValArray, SizeConst = 256)]
      public byte[] cStrRest;
    }
  }

  /// <summary>
  /// These are instance fields, so callers create a Const to read them, as GetSubFolders does for
  /// IID_IShellFolder.
  /// </summary>
  public class Const
  {
    public int S_OK = 0;
    public int S_FALSE = 1;
    public int MAX_PATH = 260;
    /// <summary>
    /// Marshalled size of SHFILEINFO, computed each time a Const is created.
    /// </summary>
    public int cbFileInfo = Marshal.SizeOf(typeof(Types.SHFILEINFO));
    public Guid IID_IShellFolder = new Guid("000214E6-0000-0000-C000-000000000046");
    public Guid IID_IExtractIcon = new Guid("000214FA-0000-0000-C000-000000000046");
  }

  /// <summary>
  /// The shell folder interface up to GetDisplayNameOf, in vtable order.
  /// </summary>
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214E6-0000-0000-C000-000000000046")]
  public interface IShellFolder
  {
    /// <summary>
    /// PreserveSig returns the HRESULT as an int instead of throwing, which is why the helpers
    /// compare each result with 0.
    /// </summary>
    [PreserveSig] int ParseDisplayName(IntPtr hwnd, IntPtr pbc, [MarshalAs(UnmanagedType.LPWStr)] string pszDisplayName, ref uint pchEaten, out IntPtr ppidl, ref Types.SFGAO pdwAttributes);
    [PreserveSig] int EnumObjects(IntPtr hwnd, Types.SHCONTF grfFlags, out IntPtr ppenumIDList);
    [PreserveSig] int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
    [PreserveSig] int BindToStorage(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv);
    [PreserveSig] int CompareIDs(IntPtr lParam, IntPtr pidl1, IntPtr pidl2);
    [PreserveSig] int CreateViewObject(IntPtr hwndOwner, ref Guid riid, out IntPtr ppv);
    /// <summary>
    /// SizeParamIndex ties the length of apidl to cidl; GetSubFolders passes 1 with a one-element
    /// array.
    /// </summary>
    [PreserveSig] int GetAttributesOf(uint cidl, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 0)] IntPtr[] apidl, ref Types.SFGAO rgfInOut);
    [PreserveSig] int GetUIObjectOf(IntPtr hwndOwner, uint cidl, [MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] IntPtr[] apidl, ref Guid riid, IntPtr rgfReserved, out IntPtr ppv);
    [PreserveSig] int GetDisplayNameOf(IntPtr pidl, Types.SHGDN uFlags, out Types.STRRET pName);
  }

  /// <summary>
  /// Next is the first method after IUnknown, so declaring it alone keeps its vtable slot right; no
  /// other method of the object is reachable through this declaration.
  /// </summary>
  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214F2-0000-0000-C000-000000000046")]
  public interface IEnumIDList
  {
    /// <summary>
    /// With celt 1, rgelt receives one item ID in COM memory that the caller frees, as
    /// GetSubFolders does with FreeCoTaskMem.
    /// </summary>
    [PreserveSig] int Next(int celt, out IntPtr rgelt, out int pceltFetched);
  }

  [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("000214FA-0000-0000-C000-000000000046")]
  public interface IExtractIcon
  {
    [PreserveSig] int GetIconLocation(uint uFlags, [MarshalAs(UnmanagedType.LPWStr)] StringBuilder szIconFile, int cchMax, ref int piIndex, ref int pwFlags);
  }
}
