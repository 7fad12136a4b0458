/*
 * Declares named-filter configuration: string parameters set, queried and read, filters enabled or
 * added by class name, and the setup dumped to a file.
 */
using System;

namespace DraneNia.Core
{
  public interface IFilterConfig
  {
    bool SetParam(string filterName, string paramName, String value);

    bool SetParamQuery(string filterName, string paramName);

    string GetParam(string filterName, string paramName);

    bool Enable(String filterName, bool enabled);

    bool AddFilter(String filterName, String className);

    void Dump(String fileName);

    IntPtr Handle { get; }
  }
}
