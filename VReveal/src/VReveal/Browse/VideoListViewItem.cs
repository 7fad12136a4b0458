using System;
using System.Windows.Forms;

namespace VReveal.Browse
{
    /// <summary>
    /// this is a point of representation for a list of video information 
    /// </summary>
    public class VideoListViewItem : ListViewItem
    {
        /// <summary>
        /// Hides ListViewItem.Index; base-typed references still read the list's own index.
        /// </summary>
        public int Index = 0;

        /// <summary>
        /// Likewise hides ListViewItem.Focused.
        /// </summary>
        public bool Focused = false;

        #region Pulibc Methods
         public VideoListViewItem(string text)
            : base(text)
        {
        }
        #endregion

    }
}
