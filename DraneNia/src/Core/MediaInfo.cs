using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace DraneNia.Core
{
  /// <summary>
  /// What the engine reports about the open file: the format plus the video and audio streams.
  /// Crosses remoting from the runtime to the UI.
  /// </summary>
  [Serializable()]
  public class MediaInfo
  {
    public FormatInfo Format;
    public VideoStreamInfo Video = new VideoStreamInfo();
    public StreamInfo Audio = new StreamInfo(StreamType.audio);
  }

  /// <summary>
  /// Filled by wPlayerGetStreamInfo / wPlayerQueryStreamInfo, which receive a pointer to the
  /// sequential layout of the runtime type; type tells the engine which stream to describe.
  /// </summary>
  [Serializable()]
  [StructLayout(LayoutKind.Sequential)]
  public class StreamInfo
  {
    public StreamType type;

    public StreamInfo(StreamType type)
    {
      this.type = type;
    }
  }

  /// <summary>
  /// Native layout after type: int Width, int Height, double frameRate, float aspectWidth,
  /// float aspectHeight (the display aspect, e.g. 16 and 9).
  /// </summary>
  [Serializable()]
  [StructLayout(LayoutKind.Sequential)]
  public class VideoStreamInfo : StreamInfo
  {
    public int Width;
    public int Height;
    public double frameRate;
    public float aspectWidth;
    public float aspectHeight;

    public VideoStreamInfo() : base(StreamType.video)
    {
    }

    public Size Size
    {
      get { return new Size(Width, Height); }
    }
  }
}
