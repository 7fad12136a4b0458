using Welsano;

namespace Welsano
{
    /// <summary>
    /// Exposes the build's revision text as the static, writable SvnData.Revision.
    /// </summary>
    public class SvnData
    { 
        public static string Revision = "7123M";
    }
}
