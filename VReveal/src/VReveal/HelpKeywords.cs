/*
 * Six values, declared internal, so visible only inside this assembly.
 */
namespace VReveal
{
    internal enum HelpKeywords { Browse, Fix, Edit, File, Print, Share }

}
