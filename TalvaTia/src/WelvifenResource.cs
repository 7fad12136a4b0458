using System.Drawing;

namespace TalvaTia
{
    /// <summary>
    /// Looks up the skin images by name in the vReveal skin set. Every call returns a new Bitmap,
    /// so a caller may draw on it; a name the set does not hold gives null.
    /// </summary>
    public class WelvifenResource
    {
        public static Bitmap GetImage(string name)
        {
            return (Bitmap)Properties.Resources_vReveal.ResourceManager.GetObject(name, Properties.Resources_vReveal.Culture);
        }
    }
}
