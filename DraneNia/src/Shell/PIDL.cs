using System;
using System.Runtime.InteropServices;

namespace DrareLio.Shell
{
  /// <summary>
  /// Helpers over an item ID list in COM memory: items of a 2-byte size followed by their bytes,
  /// ended by a zero size.
  /// </summary>
  public class PIDL
  {
    /// <summary>
    /// Bytes of all items, without the terminator; 0 for an empty or null list.
    /// </summary>
    public static int ItemIDListSize(IntPtr pidl)
    {
      int size = 0, cb;
      if (pidl == IntPtr.Zero)
        return 0;
      while ((cb = (ushort)Marshal.ReadInt16(pidl, size)) != 0)
        size += cb;
      return size;
    }

    /// <summary>
    /// Ends the list before its last item, in place, so it names the parent. False when the list
    /// is already empty (the desktop).
    /// </summary>
    public static bool ILRemoveLastID(ref IntPtr pidl)
    {
      int last = -1, pos = 0, cb;
      if (pidl == IntPtr.Zero)
        return false;
      while ((cb = (ushort)Marshal.ReadInt16(pidl, pos)) != 0)
      {
        last = pos;
        pos += cb;
      }
      if (last < 0)
        return false;
      Marshal.WriteInt16(pidl, last, 0);
      return true;
    }

    /// <summary>
    /// True when child lies anywhere below parent: parent's items start child's longer list.
    /// </summary>
    public static bool IsParent(IntPtr parent, IntPtr child)
    {
      int size = ItemIDListSize(parent);
      if (parent == IntPtr.Zero || ItemIDListSize(child) <= size)
        return false;
      for (int i = 0; i < size; i++)
        if (Marshal.ReadByte(parent, i) != Marshal.ReadByte(child, i))
          return false;
      return true;
    }
  }
}
