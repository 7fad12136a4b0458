/*
 * Carries a scroll bar's orientation, maximum and page size as public fields that the constructor
 * sets.
 */
using System.Windows.Forms;

namespace DraneNia.Player
{
    public class ScrollInfoEventArgs
    {

        public int Maximum;
        public int PageSize;
        public ScrollOrientation Orientation;

        public ScrollInfoEventArgs(ScrollOrientation orientation, int maximum, int pageSize)
        {
            Maximum = maximum;
            PageSize = pageSize;
            Orientation = orientation;
        }
    }
}
