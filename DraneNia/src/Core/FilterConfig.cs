using System;
using System.Runtime.InteropServices;
using System.Text;

namespace DraneNia.Core
{
  /// <summary>
  /// The engine's filter chain behind the handle of wPlayerGetFilterConfig or
  /// wToolGetFilterConfig. Made in the runtime process and used from the UI over remoting. The
  /// bool answers are the native returns: 0 means failure.
  /// </summary>
  public class FilterConfig : MarshalByRefObject, IFilterConfig
  {
    private IntPtr _handle;

    public FilterConfig(IntPtr handle)
    {
      _handle = handle;
    }

    public IntPtr Handle
    {
      get { return _handle; }
    }

    public bool SetParam(string filterName, string paramName, String value)
    {
      return ImportedFunctions.dll_SetParam(_handle, filterName, paramName, value) != 0;
    }

    public bool SetParamQuery(string filterName, string paramName)
    {
      return ImportedFunctions.dll_SetParamQuery(_handle, filterName, paramName) != 0;
    }

    /// <summary>
    /// The engine writes the value into a 256-character buffer.
    /// </summary>
    public string GetParam(string filterName, string paramName)
    {
      StringBuilder value = new StringBuilder(256);
      ImportedFunctions.dll_GetParam(_handle, filterName, paramName, value);
      return value.ToString();
    }

    public bool Enable(String filterName, bool enabled)
    {
      return ImportedFunctions.dll_Enable(_handle, filterName, enabled) != 0;
    }

    public bool AddFilter(String filterName, String className)
    {
      return ImportedFunctions.dll_AddFilter(_handle, filterName, className) != 0;
    }

    public void Dump(String fileName)
    {
      ImportedFunctions.dll_Dump(_handle, fileName);
      Common.CheckResult();
    }

    // The UI keeps the remote filter chain between calls, so the lease never ends.
    public override object InitializeLifetimeService()
    {
      return null;
    }

    internal class ImportedFunctions
    {
      [DllImport("mdspproc.dll", EntryPoint = "wFiltersSetParam")]
      public static extern int dll_SetParam(IntPtr hFilters, string filterName, string paramName, string value);

      [DllImport("mdspproc.dll", EntryPoint = "wFiltersSetParamQuery")]
      public static extern int dll_SetParamQuery(IntPtr hFilters, string filterName, string paramName);

      [DllImport("mdspproc.dll", EntryPoint = "wFiltersGetParam")]
      public static extern int dll_GetParam(IntPtr hFilters, string filterName, string paramName, StringBuilder value);

      [DllImport("mdspproc.dll", EntryPoint = "wFiltersEnable")]
      public static extern int dll_Enable(IntPtr hFilters, string filterName, bool enabled);

      [DllImport("mdspproc.dll", EntryPoint = "wFiltersAddFilter")]
      public static extern int dll_AddFilter(IntPtr hFilters, string filterName, string className);

      [DllImport("mdspproc.dll", EntryPoint = "wFiltersDump")]
      public static extern int dll_Dump(IntPtr hFilters, [MarshalAs(UnmanagedType.LPWStr)] string fileName);
    }
  }
}
