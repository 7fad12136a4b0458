/*
 * Lets the user choose which folders are monitored and which are excluded, by checking nodes in an
 * owner-drawn shell tree rooted at the desktop, and mirrors both choices in two list views. Init
 * copies the two path lists and builds the tree. Children are enumerated from shell PIDLs only
 * when a node is first expanded or checked, and an empty placeholder child makes the expand button
 * show before that. The folders and notMonitoredFolders lists are the shared state. Check events
 * rewrite them, then CheckAllNodesCurrentlyInTree re-derives every loaded node's check mark from
 * them. OK prunes nested entries before closing, and closing frees node PIDLs and disposes the
 * collected icons.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using DrareLio.Shell;
using DrareLio.Properties;
using DrareLio.Tools;
using TalvaTia;

namespace DrareLio
{
    /// <summary>
    /// Holds the tree, the two path lists and an icon list that grows as nodes are created;
    /// imageList1 indices stored on nodes stay valid only until ClearAllListControls empties that
    /// list.
    /// </summary>
    public class FolderManagerDialog : Form
    {
        /// <summary>
        /// Found by form name among the open forms, so it is null when no open form is called
        /// MainForm or that form is not a MainForm; SetCursor checks for null before using it.
        /// </summary>
        public MainForm mainForm;
        // List of folder discussed
        public List<string> folders = new List<string>();
        /// <summary>
        /// Paths excluded beneath a monitored folder; monitoredByPath treats the nearest listed
        /// ancestor, in either list, as deciding a node's state.
        /// </summary>
        public List<string> notMonitoredFolders = new List<string>();
        /// <summary>
        /// Tree nodes the user checked that stand for entries in folders; matched to paths
        /// case-insensitively, and used to find or uncheck the node for a path.
        /// </summary>
        public List<TreeNode> checkedNodes = new List<TreeNode>();

        /// <summary>
        /// Image indices cached by fillTree so traverseTreeNode reuses one imageList1 entry for
        /// these special folders instead of extracting a new icon per node; -1 means not set and
        /// disables the reuse.
        /// </summary>
        private int dsktpIconIndex = -1;
        private int myDocIconIndex = -1;
        private int myPicIconIndex = -1;
        private int myVidIconIndex = -1;

        /// <summary>
        /// Special folder paths, compared case-insensitively with enumerated paths to reuse icons,
        /// and matched exactly in updateListView to list these folders first under their short
        /// names.
        /// </summary>
        string _myVideo = Shell.Tools.MyVideo();
        string _myPic = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        string _desktop = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        string _myDoc = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
        string _myComp = Shell.Tools.MyComp();
        string _network = Shell.Tools.NetworkFolder();
        string _netHood = Shell.Tools.NetHoodFolder();
        /// <summary>
        /// True when the OS major version is above 5; selects the second half (offset 5) of
        /// imageListStates and removes the 5-pixel left shift when nodes are drawn.
        /// </summary>
        private bool isOSVista;

        /// <summary>
        /// Supplies IID_IShellFolder and the S_OK value that the shell calls below compare against.
        /// </summary>
        private DrareLio.Shell.Const SHCONST;

        private System.ComponentModel.IContainer components;
        private CarmelRenderedButton button3;
        private CarmelRenderedButton button1;
        private TreeView treeView1;
        private ImageList imageList1;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ListView listView2;
        private ColumnHeader columnHeader2;
        private CarmelPanel panelBack;
        private Panel panelRight;
        private Panel panelClient;
        private ToolTip toolTip1;
        private ImageList imageListStates;

        /// <summary>
        /// Constructor
        /// </summary>
        public FolderManagerDialog()
        {
            //
            // Required for Winform
            //
            InitializeComponent();
            FontPatcher.SetSystemFont(this);

            //
            // Mainform pointer initialisation (work even if the FolderManagerDialog was called by the Sources tab in the Status dialog)
            //
            mainForm = Application.OpenForms["MainForm"] as MainForm;
            // Same lookup as mainForm, so the owner is left null when no matching form is open.
            this.Owner = Application.OpenForms["MainForm"] as MainForm;

            //
            // OS version
            //
            isOSVista = Environment.OSVersion.Version.Major > 5;

            SHCONST = new Const();

            //
            // Initialisation of the listview control 
            //
            listView1.Columns[0].Width = listView1.Width;
        }

        /// <summary>
        /// Initialization
        /// </summary>
        /// <param name="monfolders"></param>
        /// <param name="nmfolders"></param>
        public void Init(List<string> monfolders, List<string> nmfolders)
        {
            // Monitored folders
            folders.Clear();
            // Lists are filled before fillTree because node check marks are computed from them;
            // the null node means no tree node is recorded here, and fillTree clears checkedNodes
            // anyway.
            foreach (string s in monfolders)
            {
                AddFolderToFoldersList(s, null);
            }

            // NOT Monitored folders
            notMonitoredFolders.Clear();
            // Entries are copied into this dialog's own list, so later edits do not change the
            // list the caller passed.
            foreach (string s in nmfolders)
            {
                notMonitoredFolders.Add(s);
            }

            // Fill the tree
            fillTree();

            // Update the listview
            updateListView();
        }

        /// <summary>
        /// Sets the location and size of the dialog, if needed. This actually sets and resets the Location and Size properties. 
        /// </summary>
        public void SetSizeAndLocation(Size _size, Point _location)
        {
            // Each dimension is clamped to MinimumSize; for example, a requested width of 300 with
            // a minimum width of 400 gives 400.
            this.Width = Math.Max(this.MinimumSize.Width, _size.Width);
            this.Height = Math.Max(this.MinimumSize.Height, _size.Height);

            // -1 on either axis keeps the current coordinate for that axis only, so a point of
            // (-1, 50) moves just the top edge.
            if (_location.X != -1)
                this.Left = _location.X;

            if (_location.Y != -1)
                this.Top = _location.Y;
        }

        #region Private methods
        /// <summary>
        /// Set Cursor
        /// </summary>
        /// <param name="cur"></param>
        private void SetCursor(Cursor cur)
        {
            // The cursor is also set on the main form, so it shows while the mouse is over either
            // window.
            if (mainForm != null)
                mainForm.Cursor = cur;
            this.Cursor = cur;
        }

        /// <summary>
        /// Builds a FolderData from the path to get a PIDL, then frees that PIDL once the icon is
        /// read, because the temporary FolderData goes out of scope with this call.
        /// </summary>
        private int SetIcon(string dirName, IconReader.EnumFolderType folderType)
        {
            FolderData s = new FolderData(dirName);
            int r = SetIcon(s, folderType);
            Marshal.FreeCoTaskMem(s.pidl);
            return r;
        }

        /// <summary>
        /// Expects tag to be a FolderData; the cast throws for any other type.
        /// </summary>
        private int SetIcon(object tag, IconReader.EnumFolderType folderType)
        {
            IntPtr p = ((FolderData)tag).pidl;
            if (p == IntPtr.Zero)
            {
                // Not a FileSystem folder!
                int rslt = -1;
                // With no PIDL there is nothing to bind to, so the image index of a tree node that
                // FMTools.FindNode matches to this tag is reused, or -1 when none is found.
                TreeNode n = FMTools.FindNode(treeView1.Nodes, tag);
                if (n != null)
                {
                    rslt = n.ImageIndex;
                }
                return rslt;
            }
            return SetIcon(p, folderType);
        }

        /// <summary>
        /// Binds to the item's parent shell folder to get the child-relative PIDL that icon
        /// extraction needs, then releases both the COM wrapper and the raw interface pointer it
        /// came from.
        /// </summary>
        private int SetIcon(IntPtr pidl, IconReader.EnumFolderType folderType)
        {
            IntPtr iFolderPIDL = IntPtr.Zero;
            IntPtr result = IntPtr.Zero;

            API.SHBindToParent(pidl, ref SHCONST.IID_IShellFolder, ref result, ref iFolderPIDL);
            IShellFolder isfParent = (IShellFolder)Marshal.GetTypedObjectForIUnknown(result, typeof(IShellFolder));
            int rslt = SetIconEx(isfParent, iFolderPIDL, folderType);

            if (isfParent != null)
                Marshal.ReleaseComObject(isfParent);

            Marshal.Release(result);

            return rslt;
        }

        /// <summary>
        /// Every successful call appends a new image; with 3 images already in the list the new
        /// icon gets index 3. When no icon is extracted it returns 0, so the node shows the first
        /// image in the list.
        /// </summary>
        private int SetIconEx(IShellFolder isfParent, IntPtr pidl, IconReader.EnumFolderType folderType)
        {
            Icon myIcon = null;
            IconReader.ExtractIcon(isfParent, pidl, IconReader.EnumIconSize.Small, folderType, ref myIcon);
            if (myIcon == null) return 0;

            int iconIndex = 0;
            imageList1.Images.Add(myIcon.ToBitmap());
            iconIndex = imageList1.Images.Count - 1;
            // The icon can be disposed here because the list holds the bitmap made from it.
            myIcon.Dispose();

            return iconIndex;
        }

        /// <summary>
        /// Looks first in checkedNodes, then in the tree; with no node found, a fresh closed-folder
        /// icon is extracted and the tag stays null, which makes listView1_SelectedIndexChanged
        /// search the tree later.
        /// </summary>
        private void SetIconAndNodeForListViewItem(ref ListViewItem item, string folder)
        {
            TreeNode node = null;
            foreach (TreeNode n in checkedNodes)
            {
                // Case-insensitive, so "C:\Data" in the list matches a node tagged "c:\data".
                if (folder.ToUpperInvariant() == FMTools.FolderPathFromTag(n.Tag).ToUpperInvariant())
                {
                    node = n;
                    break;
                }
            }
            if (node == null)
            {
                node = FMTools.FindNode(treeView1.Nodes, folder);
            }
            if (node == null)
            {
                item.ImageIndex = SetIcon(folder, IconReader.EnumFolderType.Closed);
                item.Tag = null;
            }
            else
            {
                item.ImageIndex = node.ImageIndex;
                item.Tag = node;
            }
        }

        /// <summary>
        /// DrawColumnHeader
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="e"></param>
        private void ListViewDrawColumnHeader(ListView listView, DrawListViewColumnHeaderEventArgs e)
        {
            // The header is cleared to the list's background, then covered with a pressed or
            // normal gradient bitmap depending on the selected state.
            Graphics g = e.Graphics;
            g.Clear(listView.BackColor);

            Bitmap bmp = null;
            if ((e.State & ListViewItemStates.Selected) == ListViewItemStates.Selected)
                bmp = Resources.chrome_window_down;
            else
                bmp = Resources.chrome_window_gradient;

            //Draw SplitButton Split Line
            Rectangle destRect = new Rectangle(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height - 2);
            // The whole bitmap is stretched into the header bounds, which are reduced by 2 pixels
            // in height.
            Rectangle srcRect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            g.DrawImage(bmp, destRect, srcRect, GraphicsUnit.Pixel);

            e.DrawText(TextFormatFlags.Default);

            g.Dispose();
            bmp.Dispose();
        }

        /// <summary>
        /// DrawTreeNode
        /// </summary>
        /// <param name="e"></param>
        private void TreeViewDrawNode(DrawTreeNodeEventArgs e)
        {
            // Lays each row out in 18-pixel columns from X: expand button at X, checkbox at X+18,
            // icon at X+36, text at X+54. Before Vista, a level-2 node at bounds.X 0 gets X = 0 +
            // 5 + 2*19 = 43, so its text starts at 97.
            int imageIndex = -1;
            /*
             *  In Vista, dashes appear between items
             */
            int vistaDelta = isOSVista ? 0 : 5;
            int itemHeight = 18;
            int itemXOffset = 19;
            TreeNode node = e.Node;
            Graphics g = e.Graphics;
            Rectangle itemRect = e.Bounds;
            TreeNodeStates nodeState = e.State;

            // Placeholder children carry a null Tag, so they are never painted.
            if (node == null || node.Tag == null || node.Nodes == null)
            {
                return;
            }

            // If more than One root exist, the needed white space between root nodes is not drawn
            if (node.Level > 0)
            {
                // Don't draw child when its parent is not drew
                if (itemRect.Y <= e.Node.Parent.Bounds.Y)
                {
                    return;
                }
            }

            // Computes the start horizontal position of this Node 
            int X = itemRect.X + vistaDelta + node.Level * itemXOffset;

            // Erases the Node
            g.FillRectangle(new SolidBrush(treeView1.BackColor), itemRect);

            // If needed, figures the light selection
            if (node.IsSelected)
            {
                Color hoveredColor = Color.FromArgb(235, 235, 235);
                // The highlight starts one pixel before the icon column and spans the 18-pixel
                // icon plus the measured text width plus 2 pixels.
                Rectangle hover = new Rectangle(X - 1 + 2 * itemHeight, itemRect.Y, itemHeight + (int)g.MeasureString(node.Text, treeView1.Font).Width + 2, itemRect.Height);
                g.FillRectangle(new SolidBrush(hoveredColor), hover);
            }

            // Draws the expand button
            if (((FolderData)node.Tag).Expandable && node.Nodes.Count > 0)
            {
                // Index = set base (0, or 5 on Vista) + 3 when collapsed or + 4 when expanded, so
                // an expanded node on Vista draws image 9, vista_expand_minus. A placeholder child
                // counts, so unexpanded folders still get the button.
                imageIndex = isOSVista ? 5 : 0;
                imageIndex += node.IsExpanded ? 4 : 3;
                imageListStates.Draw(g, new Point(X, itemRect.Y), imageIndex);
            }

            // Draws the checkbox
            if (((FolderData)node.Tag).Selectable)
            {
                // Checkbox index = set base + 0 unchecked, + 1 partly checked, + 2 checked,
                // matching the key order given to imageListStates.
                imageIndex = isOSVista ? 5 : 0;
                if (node.Checked)
                {
                    imageIndex += 2;
                }
                else
                {
                    // Partly checked image ? (has a checked subfolder)
                    bool haveCheckedChild = false;
                    // Partly checked when any monitored path starts with this folder's path plus a
                    // trailing backslash, compared in lower case. For node C:\Data and a listed
                    // C:\Data\Photos, the prefix "c:\data\" matches. A root such as "C:\" already
                    // ends in a backslash and gets no second one.
                    string folderPath = FMTools.FolderPathFromTag(node.Tag).ToLowerInvariant();
                    if (!folderPath.EndsWith("\\")) folderPath += "\\";
                    foreach (string f in folders)
                    {
                        if (f.ToLowerInvariant().StartsWith(folderPath))
                        {
                            haveCheckedChild = true;
                            break;
                        }
                    }
                    if (haveCheckedChild)
                    {
                        imageIndex += 1;
                    }
                }
                imageListStates.Draw(g, new Point(X + itemHeight, itemRect.Y), imageIndex);
            }

            // Draws the icon
            imageIndex = node.IsSelected ? node.SelectedImageIndex : node.ImageIndex;
            if (imageIndex > -1)
            {
                imageList1.Draw(g, new Point(X + 2 * itemHeight, itemRect.Y), imageIndex);
            }

            // Draws the text
            g.DrawString(node.Text, treeView1.Font, new SolidBrush(treeView1.ForeColor), new PointF(X + 3 * itemHeight, itemRect.Y));
        }

        /// <summary>
        /// Add this folder to the monitored folders
        /// </summary>
        /// <param name="fldr"></param>
        private void AddFolderToFoldersList(string fldr, TreeNode node)
        {
            // Appends even when the path is already listed; cleanList's pruning runs only on OK.
            folders.Add(fldr);
            if (node != null)
            {
                checkedNodes.Add(node);
            }
        }

        /// <summary>
        /// Remove this folder from the monitored folders
        /// </summary>
        /// <param name="fldr"></param>
        private void RemoveFolderFromFoldersList(string fldr)
        {
            // Removes the first exact-case entry from folders, but unchecks the first node matched
            // case-insensitively.
            folders.Remove(fldr);
            foreach (TreeNode n in checkedNodes)
            {
                if (fldr.ToUpperInvariant() == FMTools.FolderPathFromTag(n.Tag).ToUpperInvariant())
                {
                    // Setting Checked from code raises AfterCheck with TreeViewAction.Unknown,
                    // which treeView1_AfterCheck ignores, so this does not re-enter the check
                    // logic.
                    n.Checked = false;
                    // The break right after is needed because removing from checkedNodes ends the
                    // enumeration; continuing the foreach would throw.
                    checkedNodes.Remove(n);
                    break;
                }
            }
        }

        /// <summary>
        /// Clear listviews
        /// </summary>
        private void ClearAllListControls()
        {
            // List item tags are dropped first because they point at tree nodes, and node PIDLs
            // are released before the nodes themselves are removed.
            checkedNodes.Clear();
            foreach (ListViewItem item in listView1.Items)
            {
                item.Tag = null;
            }
            listView1.Items.Clear();
            listView2.Items.Clear();
            FMTools.DisposePIDLs(treeView1.Nodes);
            treeView1.Nodes.Clear();
            // Disposing and clearing the images makes every stored image index stale, which is why
            // fillTree recomputes all of them.
            foreach (Image i in imageList1.Images)
            {
                i.Dispose();
            }
            imageList1.Images.Clear();
        }

        /// <summary>
        /// Clean the list of monitored folders (remove duplicate such as parents and childs folders)
        /// </summary>
        /// <returns></returns>
        private void cleanList()
        {
            // Gets a PIDL for each listed path, drops any entry s for which PIDL.IsParent(pidl of
            // another entry d, pidl of s) is true, then frees the PIDLs. Paths for which GetPIDL
            // leaves a zero pointer are skipped when freeing.
            List<IntPtr> pidls = new List<IntPtr>();
            List<string> toBeDeleted = new List<string>();

            IntPtr pidl;
            foreach (string fldr in folders)
            {
                pidl = IntPtr.Zero;
                Shell.Tools.GetPIDL(fldr, ref pidl);
                pidls.Add(pidl);
            }
            for (int s = 0; s < pidls.Count; s++)
            {
                for (int d = 0; d < pidls.Count; d++)
                {
                    // s and d index both pidls and folders, which stay aligned because nothing is
                    // removed until both loops finish; the break keeps an entry from being queued
                    // twice.
                    if (s != d && PIDL.IsParent(pidls[d], pidls[s]))
                    {
                        toBeDeleted.Add(folders[s]);
                        break;
                    }
                }
            }
            foreach (string a in toBeDeleted)
            {
                folders.Remove(a);
            }
            foreach (IntPtr p in pidls)
            {
                if (p != IntPtr.Zero)
                {
                    Marshal.FreeCoTaskMem(p);
                }
            }
        }

        /// <summary>
        /// updateListView
        /// </summary>
        private void updateListView()
        {
            // Monitored folders
            listView1.BeginUpdate();
            listView1.Items.Clear();
            // Works on a copy so each special folder can be taken out once listed without changing
            // folders itself.
            List<string> tmpFolders = new List<string>();
            foreach (string fldr in folders)
            {
                tmpFolders.Add(fldr);
            }

            ListViewItem y;
            // Desktop, documents, pictures and videos come first, in that order, shown by their
            // last path segment; the match is exact-case, so a listed path that differs only in
            // case falls into the sorted remainder.
            if (tmpFolders.IndexOf(_desktop) != -1)
            {
                y = new ListViewItem(new DirectoryInfo(_desktop).Name);
                SetIconAndNodeForListViewItem(ref y, _desktop);
                listView1.Items.Add(y);
                tmpFolders.Remove(_desktop);
            }
            if (tmpFolders.IndexOf(_myDoc) != -1)
            {
                y = new ListViewItem(new DirectoryInfo(_myDoc).Name);
                SetIconAndNodeForListViewItem(ref y, _myDoc);
                listView1.Items.Add(y);
                tmpFolders.Remove(_myDoc);
            }
            if (tmpFolders.IndexOf(_myPic) != -1)
            {
                y = new ListViewItem(new DirectoryInfo(_myPic).Name);
                SetIconAndNodeForListViewItem(ref y, _myPic);
                listView1.Items.Add(y);
                tmpFolders.Remove(_myPic);
            }
            // The videos entry is taken out of the remainder even when its directory is missing,
            // so it is then not listed at all.
            if (tmpFolders.IndexOf(_myVideo) != -1)
            {
                if (Directory.Exists(_myVideo))
                {
                    y = new ListViewItem(new DirectoryInfo(_myVideo).Name);
                    SetIconAndNodeForListViewItem(ref y, _myVideo);
                    listView1.Items.Add(y);
                }
                tmpFolders.Remove(_myVideo);
            }
            // The remaining paths are listed by full path in the default string sort order.
            tmpFolders.Sort();
            foreach (string fldr in tmpFolders)
            {
                y = new ListViewItem(fldr);
                SetIconAndNodeForListViewItem(ref y, fldr);
                listView1.Items.Add(y);
            }
            listView1.EndUpdate();

            // NOT Monitored folders
            listView2.BeginUpdate();
            listView2.Items.Clear();
            // Excluded folders appear in list order, without icons or tree links.
            foreach (string fldr in notMonitoredFolders)
            {
                ListViewItem x = new ListViewItem(fldr);
                listView2.Items.Add(x);
            }
            listView2.EndUpdate();
        }

        #endregion

        #region Public methods
        /// <summary>
        /// FolderManagerDialog_Shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FolderManagerDialog_Shown(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Apply the changes
        /// </summary>
        public void ApplyChanges()
        {
        }
        #endregion

        #region fill tree
        /// <summary>
        /// Click after select
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
        }

        /// <summary>
        /// Fill tree
        /// </summary>
        private void fillTree()
        {
            // Clearing first also empties imageList1, so every icon index below is assigned from
            // scratch.
            ClearAllListControls();

            // Create dektop node entry
            TreeNode desktopNode = new TreeNode(Path.GetFileName(_desktop));

            IntPtr desktopPIDL = IntPtr.Zero;
            // The root node holds the desktop's own PIDL and is flagged as neither a file-system
            // folder nor a file-system ancestor.
            API.SHGetSpecialFolderLocation(IntPtr.Zero, Types.CSIDL.CSIDL_DESKTOP, out desktopPIDL);
            FolderData tag = new FolderData(_desktop, desktopPIDL);
            tag.isFileSystem = false;
            tag.isFileSysAncestor = false;
            desktopNode.Tag = tag;

            // The tag holds a non-zero PIDL here, so the icon comes from binding to its parent
            // folder.
            dsktpIconIndex = SetIcon(desktopNode.Tag, IconReader.EnumFolderType.Closed);
            desktopNode.ImageIndex = dsktpIconIndex;
            desktopNode.SelectedImageIndex = -1;
            // An exact-case match of the desktop path in folders decides the root's check mark.
            if (folders.IndexOf(_desktop) != -1)
            {
                desktopNode.Checked = true;
            }
            else
            {
                desktopNode.Checked = false;
            }
            treeView1.Nodes.Add(desktopNode);

            // Init predefined icons
            myDocIconIndex = SetIcon(_myDoc, IconReader.EnumFolderType.Closed);
            myPicIconIndex = SetIcon(_myPic, IconReader.EnumFolderType.Closed);
            myVidIconIndex = SetIcon(_myVideo, IconReader.EnumFolderType.Closed);

            // Enumerates the desktop's children; the Expand call then raises BeforeExpand, which
            // finds real children already loaded and does not enumerate again.
            traverseTreeNode(desktopNode);

            desktopNode.Expand();

            // Set the checkbox state of the folders contained in the node tree
            treeView1.BeginUpdate();
            // Re-derives the check marks of all loaded nodes below the root from the two path
            // lists.
            CheckAllNodesCurrentlyInTree();
            treeView1.EndUpdate();
        }

        /// <summary>
        /// Adds one node per storage item of shellFolder to listDrives, skipping items for which
        /// conflictWithArmadillo returns true and items whose path starts with _netHood. Each node
        /// gets its own icon and a placeholder child when the shell reports subfolders, and CD-ROM
        /// or removable drives get notReadOnly cleared.
        /// </summary>
        private void EnumDrives(IShellFolder shellFolder, TreeNode node, ref List<TreeNode> listDrives)
        {
            IntPtr pEnumIDList = IntPtr.Zero;
            IEnumIDList enumIDList = null;
            IntPtr pidl = new IntPtr();
            int sizeRequired = 0;

            int result = shellFolder.EnumObjects(IntPtr.Zero, Types.SHCONTF.SHCONTF_STORAGE, ref pEnumIDList);
            if (result == SHCONST.S_OK)
            {
                enumIDList = (IEnumIDList)Marshal.GetTypedObjectForIUnknown(pEnumIDList, typeof(IEnumIDList));
                // sizeRequired holds the number of items fetched, so the loop ends on any result
                // other than S_OK with exactly one item.
                while (enumIDList.Next(1, ref pidl, ref sizeRequired) == SHCONST.S_OK && sizeRequired == 1)
                {
                    if (Shell.Tools.conflictWithArmadillo(shellFolder, pidl))
                    {
                        continue;
                    }

                    string dn = "";
                    string p = "";
                    Shell.Tools.ExtractDisplayName(shellFolder, pidl, ref dn);
                    Shell.Tools.ExtractPath(shellFolder, pidl, ref p);
                    if (p.StartsWith(_netHood))
                    {
                        continue;
                    }

                    TreeNode n = new TreeNode(dn);
                    // The PIDL returned by Next is kept in the node's tag and not freed here.
                    n.Tag = new FolderData(p, pidl);
                    n.ImageIndex = SetIconEx(shellFolder, pidl, IconReader.EnumFolderType.Closed);
                    n.SelectedImageIndex = -1;
                    n.Checked = shouldNodeBeChecked(n, node);

                    // Exclude floppy, cd-rom and zip drives for security reason
                    try
                    {
                        // DriveInfo throws ArgumentException for a path that does not name a
                        // drive, such as an empty path; that exception is swallowed and the node
                        // stays unchanged.
                        DriveInfo di = new DriveInfo(p);
                        if (di.DriveType == DriveType.CDRom
                            || di.DriveType == DriveType.Removable)
                        {
                            ((FolderData)n.Tag).notReadOnly = false;
                        }
                    }
                    catch (ArgumentException)
                    {
                    }

                    // Placeholder child for drives that have subfolders
                    if (((FolderData)n.Tag).Expandable
                        && Shell.Tools.HaveAttribute(shellFolder, pidl, Types.SFGAO.SFGAO_HASSUBFOLDER))
                    {
                        // Placeholder recognised by traverseTreeNode from its empty text, image
                        // index -1 and null tag; it only makes the expand button appear.
                        TreeNode tn = new TreeNode("");
                        tn.ImageIndex = -1;
                        tn.SelectedImageIndex = -1;
                        tn.Tag = null;
                        n.Nodes.Add(tn);
                    }

                    listDrives.Add(n);
                }
                // The enumerator is released only when EnumObjects succeeded; otherwise enumIDList
                // stays null.
                if ((object)enumIDList != null)
                {
                    Marshal.ReleaseComObject(enumIDList);
                    Marshal.Release(pEnumIDList);
                }
            }
        }

        /// <summary>
        /// traverse tree of nodes
        /// </summary>
        /// <param name="node"></param>
        private void traverseTreeNode(TreeNode node)
        {
            // Wraps its own BeginUpdate/EndUpdate around the enumeration, which suits single calls
            // from event handlers.
            traverseTreeNode(node, true);
        }

        /// <summary>
        /// traverse tree of nodes
        /// </summary>
        /// <param name="node"></param>
        private void traverseTreeNode(TreeNode node, bool updateView)
        {
            // Non-expandable nodes below the root are left alone; the root is enumerated whatever
            // its flags.
            if (node == null) return;
            if (node.Tag != null)
            {
                if (!((FolderData)node.Tag).Expandable && node.Level > 0)
                {
                    return;
                }
            }

            SetCursor(Cursors.WaitCursor);
            if (updateView)
            {
                treeView1.BeginUpdate();
            }

            IShellFolder isfDesktop = null;
            try
            {
                // Removing the placeholder turns the node's child count to 0, which triggers
                // enumeration; a node that already holds real children is not enumerated again
                // until the tree is refilled.
                if (node.Nodes.Count == 1)
                {
                    TreeNode c = node.Nodes[0];
                    if (c.Text == "" && c.ImageIndex == -1 && c.Tag == null)
                    {
                        node.Nodes.Clear();
                    }
                }

                // Nodes
                if (node.Nodes.Count == 0)
                {
                    // Children are grouped into buckets that fix their display order: drives,
                    // file-system folders, file-system ancestors, other non-file-system items,
                    // movable items, then links. Each bucket is sorted on its own.
                    List<TreeNode> drives = new List<TreeNode>();
                    List<TreeNode> fileFoldersAndFile = new List<TreeNode>();
                    List<TreeNode> fileSysAncestors = new List<TreeNode>();
                    List<TreeNode> movable = new List<TreeNode>();
                    List<TreeNode> nonFileSystems = new List<TreeNode>();
                    List<TreeNode> readOnlyFolders = new List<TreeNode>();

                    IntPtr enumObject = IntPtr.Zero;
                    IEnumIDList iEnumIDList = null;

                    FMTools.GetShellFolder(node, ref isfDesktop);

                    int res;

                    // For My Computer, drives are enumerated first with the storage flag, and the
                    // folder enumeration below then skips any item whose PIDL equals a drive's, so
                    // no drive is listed twice.
                    bool IAmMyComputer = FMTools.FolderPathFromTag(node.Tag).ToUpperInvariant() == _myComp.ToUpperInvariant();
                    if (IAmMyComputer)
                    {
                        EnumDrives(isfDesktop, node, ref drives);
                    }

                    res = isfDesktop.EnumObjects(IntPtr.Zero, Types.SHCONTF.SHCONTF_FOLDERS, ref enumObject);
                    if (res == SHCONST.S_OK)
                    {
                        // Get the enumeration
                        iEnumIDList = (IEnumIDList)Marshal.GetTypedObjectForIUnknown(enumObject, typeof(IEnumIDList));

                        IntPtr pidl = new IntPtr();
                        int sizeRequired = 0;
                        while (iEnumIDList.Next(1, ref pidl, ref sizeRequired) == SHCONST.S_OK && sizeRequired == 1)
                        {
                            if (Shell.Tools.conflictWithArmadillo(isfDesktop, pidl))
                            {
                                continue;
                            }

                            if (IAmMyComputer)
                            {
                                bool exit = false;
                                foreach (var d in drives)
                                {
                                    if (FMTools.ArePIDLsEqual(isfDesktop, pidl, ((FolderData)d.Tag).pidl))
                                    {
                                        exit = true;
                                        break;
                                    }
                                }
                                if (exit) continue;
                            }

                            string dn = "";
                            string p = "";
                            Shell.Tools.ExtractDisplayName(isfDesktop, pidl, ref dn);
                            Shell.Tools.ExtractPath(isfDesktop, pidl, ref p);
                            if (p.StartsWith(_netHood))
                            {
                                continue;
                            }

                            // A child whose path equals one of the special folders
                            // case-insensitively reuses that folder's cached icon; any other child
                            // appends a new icon to imageList1.
                            bool desktopIcon = dsktpIconIndex != -1 && p.ToUpperInvariant() == _desktop.ToUpperInvariant();
                            bool myDocIcon = myDocIconIndex != -1 && p.ToUpperInvariant() == _myDoc.ToUpperInvariant();
                            bool myPicIcon = myPicIconIndex != -1 && p.ToUpperInvariant() == _myPic.ToUpperInvariant();
                            bool myVidIcon = myVidIconIndex != -1 && p.ToUpperInvariant() == _myVideo.ToUpperInvariant();

                            TreeNode n = new TreeNode(dn);
                            n.Tag = new FolderData(p, pidl);
                            n.ImageIndex = desktopIcon ? dsktpIconIndex : myDocIcon ? myDocIconIndex : myPicIcon ? myPicIconIndex : myVidIcon ? myVidIconIndex : SetIconEx(isfDesktop, pidl, IconReader.EnumFolderType.Closed);
                            n.SelectedImageIndex = -1; // index calculated when the node is selected

                            /* Set extra properties based on attributes
                             */
                            if (!Shell.Tools.HaveAttribute(isfDesktop, pidl, Types.SFGAO.SFGAO_FILESYSTEM))
                            {
                                ((FolderData)n.Tag).isFileSystem = false;
                                // isFileSysAncestor is cleared only for items that are not
                                // themselves on the file system.
                                if (!Shell.Tools.HaveAttribute(isfDesktop, pidl, Types.SFGAO.SFGAO_FILESYSANCESTOR))
                                {
                                    ((FolderData)n.Tag).isFileSysAncestor = false;
                                }
                            }

                            /* Sort the subnodes according to type 
                               then add the nodes to this subtree
                             */
                            if (Shell.Tools.HaveAttribute(isfDesktop, pidl, Types.SFGAO.SFGAO_LINK))
                            {
                                ((FolderData)n.Tag).notReadOnly = false;
                                // Buckets are tested in order of precedence: a link goes to
                                // readOnlyFolders even when it is also movable or on the file
                                // system, and is marked not writable.
                                readOnlyFolders.Add(n);
                            }
                            else if (Shell.Tools.HaveAttribute(isfDesktop, pidl, Types.SFGAO.SFGAO_CANMOVE))
                                movable.Add(n);
                            else if (((FolderData)n.Tag).isFileSystem)
                                fileFoldersAndFile.Add(n);
                            else if (((FolderData)n.Tag).isFileSysAncestor)
                                fileSysAncestors.Add(n);
                            else
                                nonFileSystems.Add(n);

                            // The read-only attribute clears notReadOnly whichever bucket the node
                            // went to.
                            if (Shell.Tools.HaveAttribute(isfDesktop, pidl, Types.SFGAO.SFGAO_READONLY))
                                ((FolderData)n.Tag).notReadOnly = false;

                            // Check mark comes from the path lists; non-selectable nodes stay
                            // unchecked.
                            n.Checked = shouldNodeBeChecked(n, node);


                            // Placeholder child for folders that have subfolders
                            if (((FolderData)n.Tag).Expandable
                                && Shell.Tools.HaveAttribute(isfDesktop, pidl, Types.SFGAO.SFGAO_HASSUBFOLDER))
                            {
                                TreeNode tn = new TreeNode("");
                                tn.ImageIndex = -1;
                                tn.SelectedImageIndex = -1;
                                tn.Tag = null;
                                n.Nodes.Add(tn);
                            }
                        }

                        if ((object)iEnumIDList != null)
                        {
                            Marshal.ReleaseComObject(iEnumIDList);
                            Marshal.Release(enumObject);
                        }
                    }
                    // The shell folder is released whether or not EnumObjects succeeded.
                    Marshal.ReleaseComObject(isfDesktop);

                    // Drives get the true flag when sorted; the five other buckets are sorted with
                    // false.
                    FMTools.SortTreeNodesList(ref drives, true);
                    FMTools.SortTreeNodesList(ref fileFoldersAndFile, false);
                    FMTools.SortTreeNodesList(ref fileSysAncestors, false);
                    FMTools.SortTreeNodesList(ref nonFileSystems, false);
                    FMTools.SortTreeNodesList(ref movable, false);
                    FMTools.SortTreeNodesList(ref readOnlyFolders, false);

                    foreach (TreeNode x in drives)
                    {
                        node.Nodes.Add(x);
                    }
                    foreach (TreeNode x in fileFoldersAndFile)
                    {
                        node.Nodes.Add(x);
                    }
                    foreach (TreeNode x in fileSysAncestors)
                    {
                        node.Nodes.Add(x);
                    }
                    foreach (TreeNode x in nonFileSystems)
                    {
                        node.Nodes.Add(x);
                    }
                    foreach (TreeNode x in movable)
                    {
                        node.Nodes.Add(x);
                    }
                    foreach (TreeNode x in readOnlyFolders)
                    {
                        node.Nodes.Add(x);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during enumeration is only written to the console; the loop below,
                // EndUpdate and the cursor reset still run.
                Console.WriteLine(ex.Message);
            }


            // A child whose path is My Computer is enumerated at once, so drives show as soon as
            // the desktop is filled; false is passed because this call's own BeginUpdate is
            // already active.
            foreach (TreeNode n in node.Nodes)
            {
                if (FMTools.FolderPathFromTag(n.Tag).ToUpperInvariant() == _myComp.ToUpperInvariant())
                {
                    traverseTreeNode(n, false);
                }
            }

            if (updateView)
            {
                treeView1.EndUpdate();
            }

            SetCursor(Cursors.Default);
        }

        /// <summary>
        /// traverse tree of nodes to the specified folder
        /// </summary>
        /// <param name="fldr"></param>
        private void traverseTreeNodeToFolder(string fldr)
        {
            //Make sure the folder exists
            if (!Directory.Exists(fldr)) return;
            if (treeView1.Nodes == null) return;
            //Already exists???
            if (FindNode(fldr) != null) return;

            // Builds the ancestors of fldr, root first, without fldr itself. "C:\Data\Photos"
            // gives ["C:\", "C:\Data"]: the backslash is appended to "C:" below for non-UNC paths.
            // "\\srv\share\dir" gives [_network, "\\srv", "\\srv\share"], because a backslash
            // found at index 1 means the start of a UNC name.
            bool isUNC = fldr.StartsWith("\\\\") || fldr.StartsWith(_netHood);
            List<string> a = new List<string>();
            string s = fldr;
            int indexOf = s.LastIndexOf('\\');
            while (indexOf > -1)
            {
                if (indexOf == 1)
                {
                    s = _network;
                    indexOf = -1;
                }
                else
                {
                    s = s.Substring(0, indexOf);
                    indexOf = s.LastIndexOf('\\');
                }
                a.Insert(0, s);
            }
            if (!isUNC && a.Count > 0)
            {
                a[0] += "\\";
            }

            int startL = -1;
            TreeNode cn = null;

            // Searches from the deepest ancestor up, so expansion starts at the closest node
            // already loaded under the root.
            for (int i = a.Count - 1; i >= 0; i--)
            {
                cn = FindNode(a[i]);
                if (cn != null)
                {
                    startL = i;
                    break;
                }
            }
            if (cn != null)
            {
                // When that node is the network folder, its first step uses traverseNetworkNode,
                // which loads nested levels until it reaches UNC-named children; later steps load
                // one level each.
                bool done = FMTools.FolderPathFromTag(cn.Tag).ToUpperInvariant() == _network.ToUpperInvariant();
                for (int j = startL + 1; j < a.Count && cn != null; j++)
                {
                    if (done)
                    {
                        traverseNetworkNode(cn);
                        done = false;
                    }
                    else
                    {
                        traverseTreeNode(cn, false);
                    }
                    // Moves down one level; the loop ends early when the next ancestor is not
                    // among the loaded children.
                    cn = FMTools.FindNode(cn.Nodes, a[j]);
                }
                if (cn != null)
                {
                    // Loads the deepest ancestor reached, so fldr's own node exists for the
                    // FindNode call that follows in ForceFindNode.
                    traverseTreeNode(cn, false);
                }
            }
        }

        /// <summary>
        /// traverse tree of nodes
        /// </summary>
        /// <param name="node"></param>
        private void traverseNetworkNode(TreeNode node)
        {
            // Loads this node, then recurses into children whose paths do not start with "\\", so
            // descent stops at UNC-named items; placeholder children with null tags are skipped.
            traverseTreeNode(node, false);
            foreach (TreeNode n in node.Nodes)
            {
                if (n.Tag != null && !FMTools.FolderPathFromTag(n.Tag).StartsWith("\\\\"))
                {
                    traverseNetworkNode(n);
                }
            }
        }

        /// <summary>
        /// Check recorded list of folders of folders in the currently node tree
        /// </summary>
        private void CheckAllNodesCurrentlyInTree()
        {
            if (treeView1.Nodes.Count > 0)
            {
                // Starts from the root's children; the root's own check mark is set only by
                // fillTree.
                checkNodeRecursive(treeView1.Nodes[0]);
            }
        }

        private void checkNodeRecursive(TreeNode node)
        {
            foreach (TreeNode n in node.Nodes)
            {
                // Setting Checked here raises AfterCheck with an Unknown action, which the handler
                // ignores, so refreshing does not change the lists.
                n.Checked = monitoredByPath(n);
                checkNodeRecursive(n);
            }
        }

        private bool monitoredByPath(TreeNode node)
        {
            // Walks the node's path up one segment at a time until it meets an exact-case entry in
            // folders (monitored) or notMonitoredFolders (not monitored), stopping at the root.
            // With folders = [C:\Data] and notMonitoredFolders = [C:\Data\Temp], C:\Data\Temp\X
            // stops at C:\Data\Temp and gives false, while C:\Data\Photos stops at C:\Data and
            // gives true.
            string path = FMTools.FolderPathFromTag(node.Tag);
            string t = path;
            string drivePath = @"\";
            if (t.StartsWith(@"\\"))
            {
                // A UNC path's stop point is its server part; "\\srv\share\a" finds the next
                // backslash at 5 and gives "\\SRV".
                int q = t.IndexOf(@"\", 2);
                if (q == -1)
                {
                    q = t.Length;
                }
                drivePath = t.Substring(0, q).ToUpperInvariant();
            }
            else
            {
                try
                {
                    // Any exception from GetPathRoot falls back to "\"; the walk still ends once t
                    // holds no backslash.
                    drivePath = Path.GetPathRoot(t).ToUpperInvariant();
                }
                catch
                {
                    drivePath = @"\";
                }
            }
            /* Find out if folder should be checked or not
             */
            bool monitored = false;
            bool hardCheck = false;
            while (!hardCheck)
            {
                if (folders.Contains(t))
                {
                    monitored = true;
                    hardCheck = true;
                }
                else if (notMonitoredFolders.Contains(t))
                {
                    monitored = false;
                    hardCheck = true;
                }
                if (!hardCheck)
                {
                    // Stops without a match at the root or when no separator is left, leaving
                    // monitored false.
                    if (!t.Contains(@"\") || t.ToUpperInvariant() == drivePath)
                    {
                        break;
                    }
                    else
                    {
                        t = t.Substring(0, t.LastIndexOf(@"\"));
                        // Restores the trailing backslash on a drive, so "C:\Data" steps up to
                        // "C:\", matching list entries and drivePath in that form.
                        if (t.Length == 2 && t[1] == Path.VolumeSeparatorChar)
                        {
                            t += @"\";
                        }
                    }
                }
            }
            return monitored;
        }

        /// <summary>
        /// Copies this node's check mark to every loaded descendant; children not yet enumerated
        /// are not touched.
        /// </summary>
        private void forceCheckNodeRecursive(TreeNode node)
        {
            bool check = node.Checked;
            foreach (TreeNode n in node.Nodes)
            {
                n.Checked = check;
                forceCheckNodeRecursive(n);
            }
        }

        /// <summary>
        /// A non-selectable node is never checked, whatever the path lists say.
        /// </summary>
        private bool shouldNodeBeChecked(TreeNode node, TreeNode parent)
        {
            if (node.Tag != null && !((FolderData)node.Tag).Selectable) return false;
            return monitoredByPath(node);
        }

        /// <summary>
        /// A null parent counts as not monitored, so a check on a node with no parent is always
        /// recorded.
        /// </summary>
        private bool isSubfolderOfNOTMonitoredFolder(TreeNode node)
        {
            if (node == null)
                return true;
            return (!monitoredByPath(node));
        }

        /// <summary>
        /// Walks up the loaded ancestors. The walk stops at a checked, selectable parent (true), or
        /// at a child of the root, where the root's own path decides through the lists. For
        /// C:\Data\Photos under a checked C:\Data, it returns true.
        /// </summary>
        private bool isParentCheckedRecursive(TreeNode node)
        {
            if (node.Parent == null)
                return false;

            if (node.Parent.Level == 0)
                return monitoredByPath(node.Parent);

            if (node.Parent.Checked && ((FolderData)node.Parent.Tag).Selectable)
                return true;

            return isParentCheckedRecursive(node.Parent);
        }

        /// <summary>
        /// Removes from notMonitoredFolders every loaded descendant that is listed there, with
        /// exact-case matching; the starting node passes false, so it is not removed itself, and
        /// the descendants of a removed entry are not visited.
        /// </summary>
        private void NMChildRemoveRecursive(TreeNode node, bool memberOfNMFolders)
        {
            if (memberOfNMFolders)
            {
                notMonitoredFolders.Remove(FMTools.FolderPathFromTag(node.Tag));
            }
            else
            {
                foreach (TreeNode n in node.Nodes)
                {
                    string fp = FMTools.FolderPathFromTag(n.Tag);
                    bool isMember = notMonitoredFolders.IndexOf(fp) > -1;
                    NMChildRemoveRecursive(n, isMember);
                }
            }
        }

        /// <summary>
        /// Force/Traverse to the target node 
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        private TreeNode ForceFindNode(string folder)
        {
            // Loads the ancestors first, so the result is null only when the folder does not exist
            // or its chain cannot be reached through loaded children.
            traverseTreeNodeToFolder(folder);
            return FindNode(folder);
        }

        /// <summary>
        /// Find Node 
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        private TreeNode FindNode(string folder)
        {
            // Searches the root's children, so the root node itself is never returned.
            TreeNode treeNode = treeView1.Nodes[0];
            if (treeNode != null)
            {
                return FMTools.FindNode(treeNode.Nodes, folder);
            }
            return null;
        }
        #endregion
        #region Event
        /// <summary>
        /// CONTROL EVENT: Form closing
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Clears the controls, frees node PIDLs and disposes icons after the base class raises
            // the Closing event.
            base.OnClosing(e);
            ClearAllListControls();
        }

        /// <summary>
        /// CONTROL EVENT: OK button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Pruning runs before closing, so folders holds no nested entries after OK; Cancel
            // leaves the list as edited.
            DialogResult = DialogResult.OK;
            this.cleanList();
            this.Close();
        }

        /// <summary>
        /// CONTROL EVENT: Cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button3_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// CONTROL EVENT: Before select for TreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Index for the selected image
            if (e.Node.SelectedImageIndex == -1)
            {
                // The open-folder icon is extracted by path the first time a node is selected, and
                // then reused from SelectedImageIndex.
                e.Node.SelectedImageIndex = SetIcon(FMTools.FolderPathFromTag(e.Node.Tag), IconReader.EnumFolderType.Open);
            }
        }

        /// <summary>
        /// CONTROL EVENT: Before expand for TreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Loads the node's children when it is expanded, replacing the placeholder.
            traverseTreeNode(e.Node);
        }

        /// <summary>
        /// CONTROL EVENT: Before collapse for TreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_BeforeCollapse(object sender, TreeViewCancelEventArgs e)
        {
            // The root cannot be collapsed; any other level can.
            e.Cancel = e.Node.Level == 0;
        }

        /// <summary>
        /// CONTROL EVENT: Before Check for TreeView
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Clicked item not selectable ?
            if (e.Node.Tag != null)
            {
                if (!((FolderData)e.Node.Tag).Selectable)
                {
                    // Blocks the check change for a non-selectable node, so AfterCheck does not
                    // fire for it.
                    e.Cancel = true;
                    return;
                }
            }

            // Expand
            if (e.Action != TreeViewAction.ByKeyboard && e.Action != TreeViewAction.ByMouse) return;
            // A user check loads the node's children before AfterCheck runs, so the subtree that
            // handler walks is filled; changes made from code return earlier.
            traverseTreeNode(e.Node);
        }

        /// <summary>
        /// CONTROL EVENT: After Check
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeView1_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Only user clicks or keys are handled; the Checked changes made from code inside this
            // handler come back with an Unknown action and stop here.
            if (e.Action != TreeViewAction.ByKeyboard && e.Action != TreeViewAction.ByMouse) return;

            treeView1.BeginUpdate();
            string fldrPath = FMTools.FolderPathFromTag(e.Node.Tag);
            bool check = e.Node.Checked;
            if (check)
            {
                // GUI update (only for regular folders)
                if (folders.IndexOf(fldrPath) > -1)
                {
                    // this will happen in case that the child node is checked and then the parent node is checked
                    // it shouldn't happen in normal tree usage
                    int ind = checkedNodes.IndexOf(e.Node);
                    if (ind == -1)
                    {
                        // The node that stood for this path before is unchecked, its loaded
                        // descendants follow, and e.Node takes its place in checkedNodes.
                        for (int i = 0; i < checkedNodes.Count; i++)
                        {
                            TreeNode n = checkedNodes[i];
                            if (fldrPath.ToUpperInvariant() == FMTools.FolderPathFromTag(n.Tag).ToUpperInvariant())
                            {
                                n.Checked = false;
                                forceCheckNodeRecursive(n);
                                checkedNodes.Remove(n);
                                break;
                            }
                        }
                        checkedNodes.Add(e.Node);
                    }
                }
                // Data update
                else if (!isParentCheckedRecursive(e.Node) || isSubfolderOfNOTMonitoredFolder(e.Node.Parent)) AddFolderToFoldersList(fldrPath, e.Node);

                // Clean from the not monitored folder list 
                if (notMonitoredFolders.IndexOf(fldrPath) != -1) notMonitoredFolders.Remove(fldrPath);

                // cNode is searched among the root's children, so it is null for the root itself.
                TreeNode cNode = this.FindNode(fldrPath);

                // Clean all NOT monitored subfolders
                for (int i = notMonitoredFolders.Count - 1; i >= 0; i--)
                {
                    string f = notMonitoredFolders[i];
                    // Exclusions whose path starts with the checked path, exact-case, are dropped
                    // because the new monitored folder now covers them.
                    if (f.StartsWith(fldrPath))
                        notMonitoredFolders.Remove(f);

                    // All UNC folders will be removed anyway because of the exception at the bottom of the listview when the video folder selecter is called from the context menu
                    else if (!f.StartsWith("\\\\"))
                    {
                        // Clean NOT monitored folders
                        TreeNode node = this.ForceFindNode(f);
                        if (node == null)
                            notMonitoredFolders.Remove(f);
                    }
                }

                // Runs backwards because RemoveFolderFromFoldersList shrinks folders during the
                // loop.
                for (int i = folders.Count - 1; i >= 0; i--)
                {
                    string f = folders[i];
                    // UNC entries are skipped unless the checked path is itself UNC, so checking a
                    // local folder does not expand network locations.
                    if (f.StartsWith("\\\\") && !fldrPath.StartsWith("\\\\"))
                    {
                        continue;
                    }
                    TreeNode node = this.ForceFindNode(f);
                    if (node == null)
                    {
                        this.RemoveFolderFromFoldersList(f);
                    }
                    else if (node.Level > cNode.Level)
                    {
                        // Climbs from the entry's node to cNode's level, stopping at a
                        // non-selectable ancestor. With C:\ at level 2 and cNode C:\Data at level
                        // 3, an entry C:\Data\Photos at level 4 reaches cNode and is removed as
                        // covered; an entry at cNode's own level is kept.
                        do
                        {
                            node = node.Parent;
                        }
                        while (((FolderData)node.Tag).Selectable && node.Level > cNode.Level);
                        if (node == cNode)
                        {
                            this.RemoveFolderFromFoldersList(f);
                        }
                    }
                }
            }
            else
            {
                // Data update
                if (folders.IndexOf(fldrPath) != -1)
                {
                    this.RemoveFolderFromFoldersList(fldrPath);
                }

                // All Child subfolders that are not in the monitored list will be removed anyway
                TreeNode cNode = this.FindNode(fldrPath);
                // Backwards for the same reason as above; entries whose node cannot be found are
                // removed.
                for (int i = folders.Count - 1; i >= 0; i--)
                {
                    string f = folders[i];
                    if (f.StartsWith("\\\\") && !fldrPath.StartsWith("\\\\"))
                    {
                        continue;
                    }
                    TreeNode node = this.ForceFindNode(f);
                    if (node != null)
                    {
                        // Climbs toward cNode's level, stopping at an excluded or non-selectable
                        // ancestor. An entry that reaches cNode sat under the unchecked folder
                        // with no exclusion between, so it is removed from folders directly,
                        // without unchecking its node or touching checkedNodes.
                        while (node.Level > cNode.Level)
                        {
                            node = node.Parent;
                            // Clean child subfolders
                            string n = FMTools.FolderPathFromTag(node.Tag);
                            if (notMonitoredFolders.IndexOf(n) != -1 || !((FolderData)node.Tag).Selectable) break;
                        }
                        if (node == cNode)
                        {
                            folders.Remove(f);
                        }
                    }
                    else
                    {
                        folders.Remove(f);
                    }
                }

                // Data update
                if (isParentCheckedRecursive(e.Node))
                {
                    // When a checked ancestor still covers the node, unchecking records an
                    // exclusion, and exclusions listed below it are dropped because the new one
                    // covers them.
                    if (notMonitoredFolders.IndexOf(fldrPath) == -1) notMonitoredFolders.Add(fldrPath);
                    NMChildRemoveRecursive(e.Node, false);
                }
            }

            // Finally, Check the needed nodes
            CheckAllNodesCurrentlyInTree();

            // The check marks above must be refreshed before EndUpdate so the tree repaints once;
            // the list views are rebuilt last, from the edited lists.
            treeView1.EndUpdate();

            updateListView();
        }

        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Resolves the selected item's tree node, loading the tree as needed, caches it in the
            // item's tag, then selects it and scrolls it into view.
            if (listView1.SelectedItems.Count == 1)
            {
                TreeNode node = (TreeNode)listView1.SelectedItems[0].Tag;
                // A cached root node is treated as missing, so the lookup below runs again.
                if (node != null && node.Level == 0)
                {
                    node = null;
                }
                if (node == null)
                {
                    string fldrPath = listView1.SelectedItems[0].Text;
                    // Short names shown for special folders are mapped back to their full paths,
                    // reversing the naming used by updateListView.
                    if (fldrPath == new DirectoryInfo(_desktop).Name)
                    {
                        fldrPath = _desktop;
                    }
                    if (fldrPath == new DirectoryInfo(_myDoc).Name)
                    {
                        fldrPath = _myDoc;
                    }
                    if (fldrPath == new DirectoryInfo(_myPic).Name)
                    {
                        fldrPath = _myPic;
                    }
                    if (Directory.Exists(_myVideo) && fldrPath == new DirectoryInfo(_myVideo).Name)
                    {
                        fldrPath = _myVideo;
                    }
                    treeView1.BeginUpdate();
                    node = ForceFindNode(fldrPath);
                    listView1.SelectedItems[0].Tag = node;
                    treeView1.EndUpdate();
                }
                if (node != null)
                {
                    treeView1.SelectedNode = node;
                    treeView1.SelectedNode.EnsureVisible();
                }
            }
        }

        private void listView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            this.ListViewDrawColumnHeader(sender as ListView, e);
        }

        private void listView_DrawItem(object sender, DrawListViewItemEventArgs e)
        {
            // List items use the system's default drawing; only the headers are custom-drawn.
            e.DrawDefault = true;
        }

        private void treeView1_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            this.TreeViewDrawNode(e);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// The components container holds the two image lists and the tool tip, so disposing it
        /// disposes them too.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets up the controls: the tree has checkboxes on so BeforeCheck and AfterCheck fire, and
        /// uses OwnerDrawAll so TreeViewDrawNode paints every row. The imageListStates keys are
        /// stored in the order that drawing's index arithmetic relies on: five standard images,
        /// then the same five for Vista.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderManagerDialog));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelBack = new TalvaTia.CarmelPanel();
            this.panelClient = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panelRight = new System.Windows.Forms.Panel();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.listView2 = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.button1 = new TalvaTia.CarmelRenderedButton();
            this.button3 = new TalvaTia.CarmelRenderedButton();
            this.imageListStates = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelBack.SuspendLayout();
            this.panelClient.SuspendLayout();
            this.panelRight.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            resources.ApplyResources(this.imageList1, "imageList1");
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // panelBack
            // 
            this.panelBack.BackColor = System.Drawing.Color.FromArgb(210, 210, 210);
            this.panelBack.BackgroundImageClient = null;
            this.panelBack.BackgroundImageTop = ((System.Drawing.Image)(resources.GetObject("panelBack.BackgroundImageTop")));
            this.panelBack.BackImageStyle = TalvaTia.CarmelPanel.ImageStyle.Stretch;
            this.panelBack.Controls.Add(this.panelClient);
            this.panelBack.Controls.Add(this.panelRight);
            resources.ApplyResources(this.panelBack, "panelBack");
            this.panelBack.Name = "panelBack";
            this.panelBack.ReceiveMouseEvents = true;
            // 
            // panelClient
            // 
            this.panelClient.BackColor = System.Drawing.Color.Transparent;
            this.panelClient.Controls.Add(this.treeView1);
            resources.ApplyResources(this.panelClient, "panelClient");
            this.panelClient.Name = "panelClient";
            // 
            // treeView1
            // 
            this.treeView1.CheckBoxes = true;
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawAll;
            this.treeView1.HideSelection = false;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.Name = "treeView1";
            this.treeView1.ShowLines = false;
            this.treeView1.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCheck);
            this.treeView1.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.treeView1_DrawNode);
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.BeforeCollapse += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCollapse);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeCheck);
            this.treeView1.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeSelect);
            // 
            // panelRight
            // 
            this.panelRight.BackColor = System.Drawing.Color.Transparent;
            this.panelRight.Controls.Add(this.listView1);
            this.panelRight.Controls.Add(this.listView2);
            this.panelRight.Controls.Add(this.button1);
            this.panelRight.Controls.Add(this.button3);
            resources.ApplyResources(this.panelRight, "panelRight");
            this.panelRight.Name = "panelRight";
            // 
            // listView1
            // 
            resources.ApplyResources(this.listView1, "listView1");
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView1.FullRowSelect = true;
            this.listView1.LargeImageList = this.imageList1;
            this.listView1.Name = "listView1";
            this.listView1.OwnerDraw = true;
            this.listView1.ShowItemToolTips = true;
            this.listView1.SmallImageList = this.imageList1;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_DrawColumnHeader);
            this.listView1.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_DrawItem);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // listView2
            // 
            this.listView2.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.listView2.FullRowSelect = true;
            this.listView2.LargeImageList = this.imageList1;
            resources.ApplyResources(this.listView2, "listView2");
            this.listView2.Name = "listView2";
            this.listView2.OwnerDraw = true;
            this.listView2.ShowItemToolTips = true;
            this.listView2.SmallImageList = this.imageList1;
            this.listView2.UseCompatibleStateImageBehavior = false;
            this.listView2.View = System.Windows.Forms.View.Details;
            this.listView2.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.listView_DrawColumnHeader);
            this.listView2.DrawItem += new System.Windows.Forms.DrawListViewItemEventHandler(this.listView_DrawItem);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.ButtonSkinHeight = -1;
            this.button1.ButtonSkinWidth = 75;
            this.button1.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button1.DisabledIconOpacity = ((byte)(255));
            this.button1.DisabledOpacity = ((byte)(255));
            this.button1.DoDPIResize = true;
            this.button1.DrawBorder = true;
            this.button1.Image = ((System.Drawing.Image)(resources.GetObject("button1.Image")));
            this.button1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.ImageDisabled = null;
            this.button1.ImageDown = null;
            this.button1.ImageIcon = null;
            this.button1.ImageIconDisabled = null;
            this.button1.ImageIconDown = null;
            this.button1.ImageIconDownOver = null;
            this.button1.ImageIconOver = null;
            this.button1.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.button1.ImageOver = null;
            this.button1.Name = "button1";
            this.button1.NeighborButton = null;
            this.button1.PreRendered = false;
            this.button1.RenderButtonOnTextChange = true;
            this.button1.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button1.TextLeftOffset = 0;
            this.button1.TextTopOffset = 0;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button3
            // 
            resources.ApplyResources(this.button3, "button3");
            this.button3.ButtonSkinHeight = -1;
            this.button3.ButtonSkinWidth = 75;
            this.button3.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button3.DisabledIconOpacity = ((byte)(255));
            this.button3.DisabledOpacity = ((byte)(255));
            this.button3.DoDPIResize = true;
            this.button3.DrawBorder = true;
            this.button3.Image = ((System.Drawing.Image)(resources.GetObject("button3.Image")));
            this.button3.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.ImageDisabled = null;
            this.button3.ImageDown = null;
            this.button3.ImageIcon = null;
            this.button3.ImageIconDisabled = null;
            this.button3.ImageIconDown = null;
            this.button3.ImageIconDownOver = null;
            this.button3.ImageIconOver = null;
            this.button3.ImageIconPosition = new System.Drawing.Point(-1, -1);
            this.button3.ImageOver = null;
            this.button3.Name = "button3";
            this.button3.NeighborButton = null;
            this.button3.PreRendered = false;
            this.button3.RenderButtonOnTextChange = true;
            this.button3.RenderingSize = TalvaTia.CarmelSkinRenderer.CarmelRenderingButtonSize.Normal;
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.button3.TextLeftOffset = 0;
            this.button3.TextTopOffset = 0;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // imageListStates
            // 
            this.imageListStates.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListStates.ImageStream")));
            this.imageListStates.TransparentColor = System.Drawing.Color.Fuchsia;
            this.imageListStates.Images.SetKeyName(0, "ckbox_unchecked.bmp");
            this.imageListStates.Images.SetKeyName(1, "ckbox_partly_checked.png");
            this.imageListStates.Images.SetKeyName(2, "ckbox_checked.bmp");
            this.imageListStates.Images.SetKeyName(3, "expand_plus.bmp");
            this.imageListStates.Images.SetKeyName(4, "expand_minus.bmp");
            this.imageListStates.Images.SetKeyName(5, "vista_ckbox_unchecked.bmp");
            this.imageListStates.Images.SetKeyName(6, "vista_ckbox_partly_checked.png");
            this.imageListStates.Images.SetKeyName(7, "vista_ckbox_checked.bmp");
            this.imageListStates.Images.SetKeyName(8, "vista_expand_plus.bmp");
            this.imageListStates.Images.SetKeyName(9, "vista_expand_minus.bmp");
            // 
            // FolderManagerDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.Controls.Add(this.panelBack);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderManagerDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.FolderManagerDialog_Shown);
            this.panelBack.ResumeLayout(false);
            this.panelClient.ResumeLayout(false);
            this.panelRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
