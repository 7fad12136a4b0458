// Stand-in for the Windows shell namespace behind IShellFolder / IEnumIDList: the desktop holds
// My Computer, the home folder and the Desktop directory's folders; My Computer holds "/"; the
// rest are file-system directories. Each item ID carries the item's name in UTF-16: an absolute
// path or "::{CLSID}" names a folder by itself, other names are relative to the parent.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace DrareLio.Shell
{
  class ShellFolder : IShellFolder
  {
    const int E_FAIL = unchecked((int)0x80004005);
    const int E_NOTIMPL = unchecked((int)0x80004001);
    static readonly string Computer = Tools.MyComp();

    // "" is the desktop.
    readonly string _path;

    internal ShellFolder(string path)
    {
      _path = path;
    }

    internal static IntPtr Pidl(IList<string> names)
    {
      int size = 2;
      foreach (string n in names)
        size += 2 + 2 * n.Length;
      IntPtr pidl = Marshal.AllocCoTaskMem(size);
      int pos = 0;
      foreach (string n in names)
      {
        Marshal.WriteInt16(pidl, pos, (short)(2 + 2 * n.Length));
        Marshal.Copy(n.ToCharArray(), 0, pidl + pos + 2, n.Length);
        pos += 2 + 2 * n.Length;
      }
      Marshal.WriteInt16(pidl, pos, 0);
      return pidl;
    }

    internal static string[] Names(IntPtr pidl)
    {
      List<string> names = new List<string>();
      int pos = 0, cb;
      while (pidl != IntPtr.Zero && (cb = (ushort)Marshal.ReadInt16(pidl, pos)) != 0)
      {
        char[] name = new char[(cb - 2) / 2];
        Marshal.Copy(pidl + pos + 2, name, 0, name.Length);
        names.Add(new string(name));
        pos += cb;
      }
      return names.ToArray();
    }

    /// <summary>
    /// The canonical list of an absolute path: My Computer, "/", then one item per directory.
    /// </summary>
    internal static IntPtr PidlOfPath(string path)
    {
      List<string> names = new List<string> { Computer, "/" };
      names.AddRange(path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries));
      return Pidl(names);
    }

    internal static string Child(string folder, string name)
    {
      return name.StartsWith("/") || name.StartsWith("::") ? name : folder.TrimEnd('/') + "/" + name;
    }

    string Resolve(IntPtr pidl)
    {
      string path = _path;
      foreach (string name in Names(pidl))
        path = Child(path, name);
      return path;
    }

    static Types.SFGAO Attributes(string path)
    {
      const Types.SFGAO ancestor = Types.SFGAO.SFGAO_FILESYSANCESTOR | Types.SFGAO.SFGAO_HASSUBFOLDER;
      if (path == "" || path == Computer)
        return ancestor;
      try
      {
        DirectoryInfo dir = new DirectoryInfo(path);
        if (!dir.Exists)
          return 0;
        Types.SFGAO a = Types.SFGAO.SFGAO_FILESYSTEM | Types.SFGAO.SFGAO_FILESYSANCESTOR | Types.SFGAO.SFGAO_STORAGE;
        if (path != "/")
          a |= Types.SFGAO.SFGAO_CANMOVE;
        if ((dir.Attributes & FileAttributes.ReadOnly) != 0)
          a |= Types.SFGAO.SFGAO_READONLY;
        if ((dir.Attributes & FileAttributes.ReparsePoint) != 0)
          a |= Types.SFGAO.SFGAO_LINK;
        if (dir.GetDirectories().Length > 0)
          a |= Types.SFGAO.SFGAO_HASSUBFOLDER;
        return a;
      }
      catch (Exception)
      {
        return 0;
      }
    }

    List<string> Children(Types.SHCONTF flags)
    {
      List<string> names = new List<string>();
      // Files are never listed, even under SHCONTF_NONFOLDERS, which the Windows shell honours.
      if ((flags & (Types.SHCONTF.SHCONTF_FOLDERS | Types.SHCONTF.SHCONTF_STORAGE)) == 0)
        return names;
      if (_path == Computer)
        names.Add("/");
      else if (_path == "")
      {
        names.Add(Computer);
        names.Add(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile));
        string desktop = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        if (Directory.Exists(desktop))
          names.AddRange(Directory.GetDirectories(desktop));
      }
      else if ((flags & Types.SHCONTF.SHCONTF_FOLDERS) != 0)
      {
        foreach (string dir in Directory.GetDirectories(_path))
        {
          string name = Path.GetFileName(dir);
          if (!name.StartsWith(".") || (flags & Types.SHCONTF.SHCONTF_INCLUDEHIDDEN) != 0)
            names.Add(name);
        }
      }
      names.Sort(string.CompareOrdinal);
      return names;
    }

    public int EnumObjects(IntPtr hwnd, Types.SHCONTF grfFlags, out IntPtr ppenumIDList)
    {
      ppenumIDList = IntPtr.Zero;
      try
      {
        ppenumIDList = Marshal.GetComInterfaceForObject(new EnumIDList(Children(grfFlags)), typeof(IEnumIDList));
        return 0;
      }
      catch (Exception)
      {
        return E_FAIL;
      }
    }

    public int BindToObject(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv)
    {
      string path = Resolve(pidl);
      ppv = IntPtr.Zero;
      if (path != "" && path != Computer && !Directory.Exists(path))
        return E_FAIL;
      ppv = Marshal.GetComInterfaceForObject(new ShellFolder(path), typeof(IShellFolder));
      return 0;
    }

    /// <summary>
    /// Orders by parsing name: 0 when both name the same folder, else 1 or 0xFFFF (-1).
    /// </summary>
    public int CompareIDs(IntPtr lParam, IntPtr pidl1, IntPtr pidl2)
    {
      // lParam, which names the column in the Windows shell, is ignored, so only the parsing name
      // decides.
      return (ushort)Math.Sign(string.CompareOrdinal(Resolve(pidl1), Resolve(pidl2)));
    }

    public int GetAttributesOf(uint cidl, IntPtr[] apidl, ref Types.SFGAO rgfInOut)
    {
      for (int i = 0; i < cidl; i++)
        rgfInOut &= Attributes(Resolve(apidl[i]));
      return 0;
    }

    public int GetDisplayNameOf(IntPtr pidl, Types.SHGDN uFlags, out Types.STRRET pName)
    {
      string path = Resolve(pidl);
      string name = (uFlags & Types.SHGDN.SHGDN_FORPARSING) != 0 ? path
        : path == Computer ? "Computer" : path == "/" ? "/" : Path.GetFileName(path);
      pName = new Types.STRRET();
      pName.pOleStr = Marshal.StringToCoTaskMemUni(name);
      return 0;
    }

    /// <summary>
    /// This and the three methods below give E_NOTIMPL, where the Windows shell folder implements
    /// them.
    /// </summary>
    public int ParseDisplayName(IntPtr hwnd, IntPtr pbc, string pszDisplayName, ref uint pchEaten, out IntPtr ppidl, ref Types.SFGAO pdwAttributes)
    {
      ppidl = IntPtr.Zero;
      return E_NOTIMPL;
    }

    public int BindToStorage(IntPtr pidl, IntPtr pbc, ref Guid riid, out IntPtr ppv)
    {
      ppv = IntPtr.Zero;
      return E_NOTIMPL;
    }

    public int CreateViewObject(IntPtr hwndOwner, ref Guid riid, out IntPtr ppv)
    {
      ppv = IntPtr.Zero;
      return E_NOTIMPL;
    }

    public int GetUIObjectOf(IntPtr hwndOwner, uint cidl, IntPtr[] apidl, ref Guid riid, IntPtr rgfReserved, out IntPtr ppv)
    {
      ppv = IntPtr.Zero;
      return E_NOTIMPL;
    }
  }

  class EnumIDList : IEnumIDList
  {
    readonly Queue<string> _names;

    internal EnumIDList(IEnumerable<string> names)
    {
      _names = new Queue<string>(names);
    }

    public int Next(int celt, out IntPtr rgelt, out int pceltFetched)
    {
      rgelt = IntPtr.Zero;
      pceltFetched = 0;
      if (_names.Count == 0)
        return 1;
      // This returns one item per call whatever celt asks, while shell enumerators may fill up to
      // celt and give S_FALSE when fewer remain.
      rgelt = ShellFolder.Pidl(new string[] { _names.Dequeue() });
      pceltFetched = 1;
      return 0;
    }
  }
}
