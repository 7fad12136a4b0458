/*
 * Two values; ShowAll is zero and therefore the default value.
 */
namespace VReveal
{
    public enum MainFormDisplayMode { ShowAll, PlayerOnly }
}
