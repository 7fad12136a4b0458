namespace DraneNia.Core
{
  /// <summary>
  /// Feature numbers for IProtection.CheckFeature. PRO is the full licence, which the installed
  /// vReveal protection checks as its panorama feature (1); the others are the tokens of
  /// wGetWelsanoProtectionFeatures that ArmadilloProtection reads.
  /// </summary>
  public class ProtectionFeature
  {
    public const int PRO = 1;
    public const int Spotlight = 16;
    public const int GPU = 17;
    public const int IP = 18;
    public const int Geomosaicing = 19;
    public const int GMD = 20;
    public const int MultiStream = 21;
  }
}
