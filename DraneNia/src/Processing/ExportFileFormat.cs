/*
 * Enumerates the video and still-image file formats offered for export.
 */
namespace DraneNia.Processing
{
  public enum ExportFileFormat
  {
    RAW,
    MJPG,
    XVID,
    DV,
    WMV,
    MP4,
    MPG_H264,
    MPG_MPEG2,
    BMP,
    JPG,
    TIF,
    PNG
  };  
}
