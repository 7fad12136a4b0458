using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

namespace DrareLio.Shell
{
  /// <summary>
  /// Folder helpers over the shell namespace. Parsing names are file-system paths, or "::{CLSID}"
  /// for virtual folders such as My Computer.
  /// </summary>
  public class Tools
  {
    public static string MyVideo()
    {
      return SpecialFolderPath(Types.CSIDL.MYVIDEO);
    }

    public static string CurProfile()
    {
      return SpecialFolderPath(Types.CSIDL.CSIDL_PROFILE);
    }

    public static string MyComp()
    {
      return "::{20D04FE0-3AEA-1069-A2D8-08002B30309D}";
    }

    public static string NetworkFolder()
    {
      return "::{F02C1A0D-BE21-4350-88B0-7367FC96EF3C}";
    }

    /// <summary>
    /// The network places folder; items whose path starts with it are network placeholders.
    /// </summary>
    public static string NetHoodFolder()
    {
      return "::{208D2C60-3AEA-1069-A2D7-08002B30309D}";
    }

    public static void GetDesktopShellFolder(ref IShellFolder shellFolder)
    {
      API.SHGetDesktopFolder(out shellFolder);
    }

    /// <summary>
    /// Absolute item ID list of a path, allocated with COM memory (the caller frees it); stays
    /// IntPtr.Zero when the path cannot be parsed, e.g. because it does not exist.
    /// </summary>
    public static void GetPIDL(string path, ref IntPtr pidl)
    {
      uint attributes;
      if (API.SHParseDisplayName(path, IntPtr.Zero, out pidl, 0, out attributes) != 0)
        pidl = IntPtr.Zero;
    }

    public static bool HaveAttribute(IShellFolder shellFolder, IntPtr pidl, Types.SFGAO attribute)
    {
      Types.SFGAO attributes = attribute;
      return shellFolder.GetAttributesOf(1, new IntPtr[] { pidl }, ref attributes) == 0 && (attributes & attribute) != 0;
    }

    public static void ExtractDisplayName(IShellFolder shellFolder, IntPtr pidl, ref string name)
    {
      DisplayName(shellFolder, pidl, Types.SHGDN.SHGDN_INFOLDER, ref name);
    }

    public static void ExtractPath(IShellFolder shellFolder, IntPtr pidl, ref string path)
    {
      DisplayName(shellFolder, pidl, Types.SHGDN.SHGDN_FORPARSING, ref path);
    }

    /// <summary>
    /// Items the folder dialogs must not open because they clash with the copy protection.
    /// None is known in this namespace.
    /// </summary>
    public static bool conflictWithArmadillo(IShellFolder shellFolder, IntPtr pidl)
    {
      return false;
    }

    /// <summary>
    /// Paths of the file-system folders directly below the folder of an absolute item ID list.
    /// </summary>
    public static List<string> GetSubFolders(IntPtr pidl)
    {
      List<string> folders = new List<string>();
      IShellFolder desktop = null;
      IntPtr ptr, item;
      int fetched;
      Guid iid = new Const().IID_IShellFolder;

      GetDesktopShellFolder(ref desktop);
      if (desktop.BindToObject(pidl, IntPtr.Zero, ref iid, out ptr) != 0)
        return folders;
      IShellFolder folder = (IShellFolder)Marshal.GetObjectForIUnknown(ptr);
      Marshal.Release(ptr);
      if (folder.EnumObjects(IntPtr.Zero, Types.SHCONTF.SHCONTF_FOLDERS, out ptr) != 0)
        return folders;
      IEnumIDList items = (IEnumIDList)Marshal.GetObjectForIUnknown(ptr);
      Marshal.Release(ptr);
      while (items.Next(1, out item, out fetched) == 0 && fetched == 1)
      {
        string path = "";
        if (HaveAttribute(folder, item, Types.SFGAO.SFGAO_FILESYSTEM))
        {
          ExtractPath(folder, item, ref path);
          folders.Add(path);
        }
        Marshal.FreeCoTaskMem(item);
      }
      return folders;
    }

    private static string SpecialFolderPath(Types.CSIDL csidl)
    {
      StringBuilder path = new StringBuilder(260);
      API.SHGetSpecialFolderPath(IntPtr.Zero, path, csidl, false);
      return path.ToString();
    }

    private static void DisplayName(IShellFolder shellFolder, IntPtr pidl, Types.SHGDN flags, ref string name)
    {
      Types.STRRET strret;
      if (shellFolder.GetDisplayNameOf(pidl, flags, out strret) == 0 && strret.uType == 0)
      {
        name = Marshal.PtrToStringUni(strret.pOleStr);
        Marshal.FreeCoTaskMem(strret.pOleStr);
      }
    }
  }
}
