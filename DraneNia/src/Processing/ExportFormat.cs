using static DraneNia.Core.Common;

namespace DraneNia.Processing
{
  /// <summary>
  /// One entry of ExportFormats: display name, file format, extension and codecs.
  /// </summary>
  public class ExportFormat
  {
    public string name;
    public string ext;
    public ExportFileFormat fileFormat;
    public videoCompression videoComp;
    public audioCompression audioComp;

    public ExportFormat(string name, ExportFileFormat fileFormat, string ext, videoCompression videoComp, audioCompression audioComp)
    {
      this.name = name;
      this.fileFormat = fileFormat;
      this.ext = ext;
      this.videoComp = videoComp;
      this.audioComp = audioComp;
    }
  }
}
