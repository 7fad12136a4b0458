/*
 * Enumerations for file-open options, info kinds, info options and stream kinds. The file options
 * use power-of-two values 1, 2 and 4.
 */
namespace MediaInfoLib
{
  public enum InfoFileOptions
  {
    FileOption_Nothing = 0x00,
    FileOption_Recursive = 0x01,
    FileOption_CloseAll = 0x02,
    FileOption_Max = 0x04
  };

  public enum InfoKind
  {
    Name,
    Text,
    Measure,
    Options,
    NameText,
    MeasureText,
    Info,
    HowTo
  };

  public enum InfoOptions
  {
    ShowInInform,
    Support,
    ShowInSupported,
    TypeOfValue
  };

  public enum StreamKind
  {
    General,
    Video,
    Audio,
    Text,
    Chapters,
    Image,
  };
}
