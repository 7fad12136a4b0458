/*
 * Four values, where Default is zero and three fixed resolutions follow it.
 */
namespace VReveal
{
    public enum FastPreviewResolution
    {
        Default,
        Res240p,
        Res360p,
        Res480p,
    }
}
