/*
 * Enums naming the workspace's three settings tabs and its two page arrangements.
 */
namespace VReveal.Fix
{
    using System.Windows.Forms;


    public partial class FixWorkspace : DraneNia.Skin.UserControl
    {
        public enum FixWorkspaceTabs
        {
            Basic,
            Advanced,
            Titles,
        }

        /// <summary>
        /// Horizontal slides the tab host sideways to a page pair; Vertical stacks pages and
        /// toggles their visibility.
        /// </summary>
        private enum Layout
        {
            Horizontal,
            Vertical,
        }
    }
}
