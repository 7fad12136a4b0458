/*
 * Two values; Preprocess is zero and therefore the default value.
 */
namespace VReveal
{
    public enum PanoramaMode { Preprocess, Stitch }
}
