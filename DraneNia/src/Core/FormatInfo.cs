/*
 * Holds a media format description in managed strings, with a twin whose strings are raw pointers
 * for marshaling.
 */
using System;

namespace DraneNia.Core
{
  [Serializable()]
  public struct FormatInfo
  {
    public string name;
    public string format;
    public double duration;
    public string fileMask;
  }

  [Serializable()]
  public struct FormatInfoUnmanaged
  {
    public IntPtr name;
    public IntPtr format;
    public double duration;
    public IntPtr fileMask;
  }
}
