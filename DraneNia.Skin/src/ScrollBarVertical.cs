/*
 * Sets the inherited ScrollBar orientation field to vertical scrolling at construction.
 */
using System.Windows.Forms;

namespace DraneNia.Skin
{
    public class ScrollBarVertical : ScrollBar
    {
        public ScrollBarVertical()
        {
            _orientation = ScrollOrientation.VerticalScroll;
        }

    }
}
