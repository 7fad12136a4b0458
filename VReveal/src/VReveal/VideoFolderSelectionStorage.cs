/*
 * Saves a video folder browser's list-view selection (selected items, focused item, selected
 * asset, asset-list visibility) and writes it back later. StoreSelectionData reads the state into
 * the four fields and FetchSelectionData applies them to a browser. UpdateSoredSelectionData,
 * called between the two, swaps stored items for new items whose VideoEntry has the same
 * sourceVideoName, so the restored state points at current list items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DraneNia.Skin;
using VReveal.Browse;

namespace VReveal
{
    public class VideoFolderSelectionStorage
    {
        /// <summary>
        /// The Focused, Selected Assets and SelectedItems of the VideoListBrowser
        /// </summary>
        List<VideoListViewItem> SelectedItems;
        VideoListViewItem FocusedItem;
        VideoListViewItem SelectedAsset;
        bool AreAssetsVisible = true;

        public VideoFolderSelectionStorage()
        {
            SelectedItems = new List<VideoListViewItem>();
        }

        public VideoEntry SelectedVideoEntry
        {
            get
            {
                if (SelectedItems == null || SelectedItems.Count == 0 || SelectedItems[0] == null || SelectedItems[0] == null)
                    return null;
                else
                    return SelectedItems[0].Tag as VideoEntry;
            }
        }

        public void StoreSelectionData(VideoFolderBrowser vfb)
        {
            SelectedItems.AddRange(vfb.listView.SelectedItems);
            FocusedItem = vfb.listView.Focused;

            // Assets count as visible only when something was selected, so with an empty selection
            // the asset list is hidden on restore.
            AreAssetsVisible = (SelectedItems.Count > 0 && vfb.listView.IsAssetListVisible);
            SelectedAsset = vfb.listView.SelectedAsset;
        }

        public void FetchSelectionData(VideoFolderBrowser vfb)
        {
            vfb.listView.IsAssetListVisible = AreAssetsVisible;
            vfb.listView.Focused = FocusedItem;
            vfb.listView.SelectedItems.AddRange(SelectedItems);

            if (SelectedAsset != null)
                vfb.listView.SelectedAsset = SelectedAsset;

            // Assets are refilled only if the first stored item is still among the list's items,
            // which a prior UpdateSoredSelectionData call can ensure.
            if (AreAssetsVisible && SelectedItems.Count > 0 && vfb.listView.Items.Contains(SelectedItems[0]))
            {
                vfb.listView.FillAssets(SelectedItems[0].Tag as VideoEntry, true);
                vfb.listView.ShowAssets(true);
            }
        }

        public void UpdateSoredSelectionData(ref VideoListViewItem item)
        {
            if (item == null || item.Tag == null || !(item.Tag is VideoEntry))
                return;
            var info = item.Tag as VideoEntry;

            if (FocusedItem != null && info.sourceVideoName == (FocusedItem.Tag as VideoEntry).sourceVideoName)
            {
                item.Focused = true;
                FocusedItem = item;    
            }

            // Stops at the first stored item with a matching source name: only that slot is
            // replaced, and the item is marked selected only when it is the first stored item.
            for (int i = 0; i < SelectedItems.Count; i++)
            {
                if (info.sourceVideoName == (SelectedItems[i].Tag as VideoEntry).sourceVideoName)
                {
                    if (i == 0)
                    {
                        item.Selected = true;
                    }

                    SelectedItems[i] = item;
                    return;
                }
            }
        }
    }
}
