/*
 * Two values; RemovableDrive is zero and therefore the default value.
 */
namespace VReveal
{
    public enum ImporterSource { RemovableDrive, PortableDevice}
}
