// Stand-in for the shell32 functions of DrareLio.Shell.API (Windows shell namespace, special
// folders, icons). The namespace comes from the file system (ShellFolder.cs); icons are blank.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DrareLio.Shell
{
  public class API
  {
    const int E_FILENOTFOUND = unchecked((int)0x80070002);

    public static int SHGetDesktopFolder(out IShellFolder ppshf)
    {
      ppshf = new ShellFolder("");
      return 0;
    }

    public static int SHParseDisplayName(string pszName, IntPtr pbc, out IntPtr ppidl, uint sfgaoIn, out uint psfgaoOut)
    {
      string path = pszName.Replace('\\', '/');
      psfgaoOut = 0;
      ppidl = IntPtr.Zero;
      if (!Directory.Exists(path) && !File.Exists(path))
        return E_FILENOTFOUND;
      ppidl = ShellFolder.PidlOfPath(Path.GetFullPath(path));
      return 0;
    }

    public static int SHGetSpecialFolderLocation(IntPtr hwndOwner, Types.CSIDL nFolder, out IntPtr ppidl)
    {
      StringBuilder path = new StringBuilder();
      uint attributes;
      if (nFolder == Types.CSIDL.CSIDL_DESKTOP)
      {
        ppidl = ShellFolder.Pidl(new string[0]);
        return 0;
      }
      ppidl = IntPtr.Zero;
      return SHGetSpecialFolderPath(hwndOwner, path, nFolder, false) ? SHParseDisplayName(path.ToString(), IntPtr.Zero, out ppidl, 0, out attributes) : E_FILENOTFOUND;
    }

    public static bool SHGetSpecialFolderPath(IntPtr hwndOwner, StringBuilder lpszPath, Types.CSIDL nFolder, bool fCreate)
    {
      Environment.SpecialFolder folder;
      switch (nFolder)
      {
        case Types.CSIDL.CSIDL_DESKTOP: folder = Environment.SpecialFolder.DesktopDirectory; break;
        case Types.CSIDL.MYVIDEO: folder = Environment.SpecialFolder.MyVideos; break;
        case Types.CSIDL.CSIDL_WINDOWS: folder = Environment.SpecialFolder.Windows; break;
        case Types.CSIDL.CSIDL_PROFILE: folder = Environment.SpecialFolder.UserProfile; break;
        default: return false;
      }
      string path = Environment.GetFolderPath(folder);
      if (path == "")
        return false;
      if (fCreate)
        Directory.CreateDirectory(path);
      lpszPath.Append(path);
      return true;
    }

    /// <summary>
    /// Binds the folder holding the last item; ppidlLast points at that item inside pidl.
    /// </summary>
    public static int SHBindToParent(IntPtr pidl, ref Guid riid, out IntPtr ppv, out IntPtr ppidlLast)
    {
      string[] names = ShellFolder.Names(pidl);
      string parent = "";
      int offset = 0;
      for (int i = 0; i < names.Length - 1; i++)
      {
        parent = ShellFolder.Child(parent, names[i]);
        offset += 2 + 2 * names[i].Length;
      }
      ppidlLast = pidl + offset;
      ppv = Marshal.GetComInterfaceForObject(new ShellFolder(parent), typeof(IShellFolder));
      return 0;
    }

    static IntPtr[] blankIcons = new IntPtr[2];

    /// <summary>
    /// There is no system image list: an asked-for icon is a blank one of the asked size (one
    /// handle per size, kept for the process, so the caller's DestroyIcon has nothing to free).
    /// </summary>
    public static IntPtr SHGetFileInfo(IntPtr pidl, Types.FILE_ATTRIBUTE dwFileAttributes, ref Types.SHFILEINFO psfi, int cbFileInfo, Types.SHGFI uFlags)
    {
      psfi = new Types.SHFILEINFO();
      if ((uFlags & Types.SHGFI.SHGFI_ICON) != 0)
      {
        int small = (uFlags & Types.SHGFI.SHGFI_SMALLICON) != 0 ? 1 : 0;
        if (blankIcons[small] == IntPtr.Zero)
        {
          using (System.Drawing.Bitmap blank = new System.Drawing.Bitmap(32 >> small, 32 >> small))
            blankIcons[small] = blank.GetHicon();
        }
        psfi.hIcon = blankIcons[small];
      }
      return IntPtr.Zero;
    }

    /// <summary>
    /// Files hold no Windows icon resources here: the count is always 0.
    /// </summary>
    public static int ExtractIconEx(string lpszFile, int nIconIndex, IntPtr[] phiconLarge, IntPtr[] phiconSmall, int nIcons)
    {
      return 0;
    }

    public static bool ILIsEqual(IntPtr pidl1, IntPtr pidl2)
    {
      int size = PIDL.ItemIDListSize(pidl1);
      if (pidl1 == IntPtr.Zero || pidl2 == IntPtr.Zero || PIDL.ItemIDListSize(pidl2) != size)
        return false;
      for (int i = 0; i < size; i++)
        if (Marshal.ReadByte(pidl1, i) != Marshal.ReadByte(pidl2, i))
          return false;
      return true;
    }
  }
}
