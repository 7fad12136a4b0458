/*
 * Comparison routines for sorting VideoFolderBrowser items by their event folder's title or date,
 * in either order. The four public methods take two items and return an int, so they can be passed
 * as sort delegates. Each forwards to one private routine that picks the field by criteria and
 * then applies the order. Null items rank before all others.
 */
using System;

namespace VReveal
{
    public class Comparisons
    {
        public static int CompareFolderBrowsersByNameAsc(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2)
        {
            return CompareFolderBrowsers(vfb1, vfb2, CustomConstants.VFBSortCriteria.Name, CustomConstants.SortOrder.Ascending);
        }

        public static int CompareFolderBrowsersByDateAsc(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2)
        {
            return CompareFolderBrowsers(vfb1, vfb2, CustomConstants.VFBSortCriteria.Date, CustomConstants.SortOrder.Ascending);
        }

        public static int CompareFolderBrowsersByNameDes(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2)
        {
            return CompareFolderBrowsers(vfb1, vfb2, CustomConstants.VFBSortCriteria.Name, CustomConstants.SortOrder.Descending);
        }

        public static int CompareFolderBrowsersByDateDes(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2)
        {
            return CompareFolderBrowsers(vfb1, vfb2, CustomConstants.VFBSortCriteria.Date, CustomConstants.SortOrder.Descending);
        }

        private static int CompareFolderBrowsers(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2, CustomConstants.VFBSortCriteria criteria, CustomConstants.SortOrder order)
        {
            // Casting to object makes these reference checks, so any == overload on the type is
            // bypassed. These returns come before the descending reversal, so nulls stay first in
            // both orders: (null, x) gives -1 even for Descending.
            if ((object)vfb1 == null)
            {
                if ((object)vfb2 == null)
                    return 0;  
                else
                    return -1;
            }
            else if ((object)vfb2 == null)
                return 1;

            // Stays 0 if criteria matches neither case, and the tie-break below then orders by
            // title.
            int returnValue = 0;
            // Example: titles "A" and "B" by Name give a negative value, which becomes positive
            // when Descending.
            switch (criteria)
            {
                case CustomConstants.VFBSortCriteria.Name:
                    returnValue = vfb1.EventFolder.Title.CompareTo(vfb2.EventFolder.Title);
                    break;

                case CustomConstants.VFBSortCriteria.Date:
                    // Date uses its own CompareTo, so ordering follows that type's natural order.
                    returnValue = vfb1.EventFolder.Date.CompareTo(vfb2.EventFolder.Date);
                    break;
            }

            // If descending order, reverse the result of the comparison.
            if (order == CustomConstants.SortOrder.Descending)
                returnValue *= -1;

            // Distinct items that compare equal are ordered by the other field, ascending whatever
            // the requested order, so the comparison returns 0 only when both fields match, for
            // the same object or for two nulls.
            if ((object)vfb1 != (object)vfb2 && returnValue == 0)
                returnValue = criteria == CustomConstants.VFBSortCriteria.Name
                    ? vfb1.EventFolder.Date.CompareTo(vfb2.EventFolder.Date)
                    : string.Compare(vfb1.EventFolder.Title, vfb2.EventFolder.Title);

            // Sign alone matters to callers; magnitudes from CompareTo are passed through
            // unchanged.
            return returnValue;
        }
    }
}
