/*
 * Sets the inherited ScrollBar orientation field to horizontal scrolling at construction.
 */
using System.Windows.Forms;

namespace DraneNia.Skin
{
    public class ScrollBarHorizontal : ScrollBar
    {
        public ScrollBarHorizontal()
        {
            _orientation = ScrollOrientation.HorizontalScroll;
        }
    }
}
