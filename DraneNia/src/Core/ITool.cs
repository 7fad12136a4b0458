/*
 * Declares a processing tool. It is created by name and configured with string parameters and
 * per-stream filter configurations. It then processes an input file into an output file and can be
 * terminated or destroyed, with events reported through IToolEvents as a tool, event type and
 * value.
 */
using System;

namespace DraneNia.Core
{
  public interface ITool
  {
    IToolEvents Events { get; }

    bool SetParam(string paramName, String value);
    String GetParam(string paramName);

    IFilterConfig GetFilterConfig(StreamType streamType);

    void Terminate();
    void Process(String inputFile, String outputFile, String configFile, IFilterConfig filters);

    void Create(String toolName);
    void Destroy();
  }

  public enum StreamType
  {
    none,
    video,
    audio,
    data,
    /// <summary>
    /// player shares video's value 1, so the two compare equal.
    /// </summary>
    player = video
  }

  public enum StreamSourceType
  {
    FFMpeg,
    DirectShow
  }

  public delegate void ToolEventHandler(ITool tool, Tool.EventType eventType, double value);

  #region Tool Event Interface
  public interface IToolEvents
  {
    event ToolEventHandler CallbackEvent;

    void OnCallbackEvent(ITool tool, Tool.EventType eventType, double value);
  }
  #endregion
}
