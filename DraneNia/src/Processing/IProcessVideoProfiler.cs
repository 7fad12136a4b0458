/*
 * Declares profiling hooks for a render item's start, progress value and finish, plus test
 * progress, switched on or off through Enable.
 */
using System;

namespace DraneNia.Processing
{
  public interface IProcessVideoProfiler
  {
    void ProfileStart(RenderVideoItem item);
    void ProfileRunning(RenderVideoItem item, double value);
    void ProfileFinished(RenderVideoItem item);

    void ProfileTestRunning(double value);

    Boolean Enable { get; set; }
  }
}
