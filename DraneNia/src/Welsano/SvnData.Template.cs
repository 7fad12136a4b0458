using Welsano;

namespace Welsano
{
    /// <summary>
    /// Declares SvnData with a static, writable Revision string.
    /// </summary>
    public class SvnData
    { 
        public static string Revision = "$WCREV$M";
    }
}
