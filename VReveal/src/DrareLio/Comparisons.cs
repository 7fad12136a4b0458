/*
 * Orders VideoFolderBrowser items for sorting, by title or by date, ascending or descending. The
 * four public methods fix the criterion and direction, and each delegates to one comparer. That
 * comparer breaks ties, then forces imported entries and the recording folder to the front
 * whatever the direction.
 */
using System;
using System.Management;

using System.Windows.Forms;

namespace DrareLio
{
    public class Comparisons
    {
        #region Standard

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

        /// <summary>
        /// Returns a negative value when vfb1 sorts first; null items sort before any non-null
        /// item, and two nulls are equal.
        /// </summary>
        private static int CompareFolderBrowsers(VideoFolderBrowser vfb1, VideoFolderBrowser vfb2, CustomConstants.VFBSortCriteria criteria, CustomConstants.SortOrder order)
        {
            if (vfb1 == null)
            {
                if (vfb2 == null)
                    return 0;
                else
                {
                    return -1;
                }
            }
            if (vfb2 == null)
                return 1;

            int result = 0;

            switch (criteria)
            {
                case CustomConstants.VFBSortCriteria.Name:
                    result = vfb1.EventFolder.Title.CompareTo(vfb2.EventFolder.Title);
                    break;

                case CustomConstants.VFBSortCriteria.Date:
                    result = vfb1.EventFolder.Date.CompareTo(vfb2.EventFolder.Date);
                    break;
            }

            // The cast to object makes this a reference check, so comparing an item with itself
            // skips the tie-breaks and the front-placement rules below and returns the plain
            // comparison.
            if (vfb1 != (object)vfb2)
            {

                if (result == 0)
                {
                    // Equal dates fall back to title; for example, two folders with the same date
                    // titled "B" and "A" give a positive result, placing "A" first in ascending
                    // order.
                    if (criteria == CustomConstants.VFBSortCriteria.Date)
                        result = vfb1.EventFolder.Title.CompareTo(vfb2.EventFolder.Title);

                    // If the folder names are the same, and both are on the disk, we sort by path
                    if (result == 0 && vfb1.EventFolder.Entry.eventType == EventEntry.Type.Folder && vfb2.EventFolder.Entry.eventType == EventEntry.Type.Folder)
                        result = vfb1.EventFolder.Entry.eventPath.CompareTo(vfb2.EventFolder.Entry.eventPath);

                }
            }

            // Negating here reverses the criterion and the tie-breaks, but not the placement
            // below, which is applied afterwards.
            if (order == CustomConstants.SortOrder.Descending)
                result *= -1;

            if (vfb1 != (object)vfb2)
            {
                // An imported vfb1 gives -1 before vfb2 is examined, so imported entries come
                // first in both directions.
                if (vfb1.EventFolder.Entry.eventType == EventEntry.Type.Imported)
                {
                    result = -1;
                }
                else if (vfb2.EventFolder.Entry.eventType == EventEntry.Type.Imported)
                {
                    result = 1;
                }
                else
                {
                    // Paths are lowercased on both sides, so matching the recording folder ignores
                    // case.
                    string recordings = FixPlayer.RecordingFolder.ToLowerInvariant();

                    if (vfb1.EventFolder.Entry.eventPath.ToLowerInvariant() == recordings)
                    {
                        result = -1;
                    }
                    else if (vfb2.EventFolder.Entry.eventPath.ToLowerInvariant() == recordings)
                    {
                        result = 1;
                    }
                }
            }
            return result;
        }

        #endregion
    }
}
