/*
 * Declares a video player wrapper. It is created on a parent window handle with a CUDA device and
 * renderer type, then opens a file or segment mask with quality settings. After that it can play,
 * pause, step, seek and report position, end of stream and playback statistics. It can also
 * capture to two output file names, stream to a URL, apply a filter configuration to a region of
 * interest, and map points through named filters. Reprocessing start, stop and error notifications
 * and end-of-paint notifications arrive through IPlayerWrapperEvents, each with a native handle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace DraneNia.Player
{
  public delegate void CallbackFcn(EventType eventType, DraneNia.Core.Common.ProcessingStatus status);

  public interface IPlayerWrapper
  {
    DraneNia.Player.IPlayerWrapperEvents Events { get; }

    Control SecondaryPlayer { get; set; }

    void SetVolume(int volume);
    void Create(IntPtr parentControlHandle, int CUDADeviceId, RendererType rendererType);

    Core.MediaInfo GetMediaInfo();

    PlaybackStats GetPlaybackStats();

    IRenderers Renderers { get; }
    void Open(String fileName, String pchainPath, Core.Common.QualitySettings settings, String multiSegmentMask, double initialFrameRate);
    void Close();
    void Play();
    void Pause();
    void Destroy();

    void StepForward();
    /// <summary>
    /// Settings go by reference, so an implementation can pass changed values back to the caller.
    /// </summary>
    void SetCapture(string outputFileNameO, string outputFileNameE, ref Core.Common.QualitySettings settings);

    void SetStreaming(string url);

    bool IsIPSource();

    Size GetVideoSize();

    double GetPosition();
    void Seek(double timeStamp);

    bool GetEOS();
    bool Playing { get; }
    bool Opened { get; }
    string VideoName { get; set; }

    DraneNia.Core.IFilterConfig GetFilterConfig();
    void SetFilterConfig(DraneNia.Core.IFilterConfig filterConfig, Rectangle roi, DraneNia.Core.StreamType streamType);

    string GetProcessingError();

    int GetCUDADevice();
    void SetCUDADevice(int devid);

    Point TransformForward(Point point, string filterName);
    Point TransformBackward(Point point, string filterName);
    void SetOutputSettings(Size outputSize, int scalingMethod, double frameRate);
    void SetRealTime(bool realTime);
  }

  public delegate void VideoSizeChangedEventHandler(object sender, VideoSizeChangedEventArgs eventArgs);
  public delegate void ReprocessErrorEventHandler(object sender, ReprocessErrorEventArgs eventArgs);

  public interface IPlayerWrapperEvents
  {
    event System.EventHandler ReprocessStarted;
    event System.EventHandler ReprocessStopped;
    event ReprocessErrorEventHandler ReprocessError;
    event System.EventHandler EndPaint;

    void OnReprocessStarted(IntPtr handle);
    void OnReprocessStopped(IntPtr handle);
    void OnReprocessError(IntPtr handle, DraneNia.Core.Common.ProcessingStatus status, string error);
    void OnEndPaint(IntPtr handle);
  }

  /// <summary>
  /// The four event kinds that CallbackFcn receives together with a processing status.
  /// </summary>
  public enum EventType
  {
    StartProcessing,
    EndProcessing,
    ProcessingError,
    EndPaint
  }
}
