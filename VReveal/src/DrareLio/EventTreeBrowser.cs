/*
 * Shows an EventManager's folder hierarchy in a docked TreeView and reports folder selections.
 * EventTree must be set before RefreshBrowser is called. RefreshBrowser discards all nodes and
 * rebuilds them depth-first from EventTree.Folders, storing each EventFolder in its node's Tag.
 * The AfterSelect handler reads that Tag back to raise FolderChanged.
 */
using System.Windows.Forms;
using VReveal;

namespace DrareLio
{
    public class EventTreeBrowser : UserControl
    {
        public delegate void FolderChangedEventHandler(object sender, EventManager.FolderChangedEventArgs e);

        public EventManager EventTree;

        public event FolderChangedEventHandler FolderChanged;

        private System.ComponentModel.IContainer components = null;
        private TreeView treeView;

        public EventTreeBrowser()
        {
            InitializeComponent();
        }

        public void RefreshBrowser()
        {
            // Clear all the nodes
            treeView.Nodes.Clear();

            // Recursively add from root node
            foreach (EventFolder eventFolder in EventTree.Folders)
            {
                AddEventFolderRecursive(treeView.Nodes, eventFolder);
            }
        }

        /// <summary>
        /// Node text comes from the folder's Title. Each folder's children are added under its node
        /// before moving on to the next sibling.
        /// </summary>
        private void AddEventFolderRecursive(TreeNodeCollection nodes, EventFolder eventFolder)
        {
            TreeNode node = nodes.Add(eventFolder.Title);
            node.Tag = eventFolder;

            // Add to immediate children
            foreach (EventFolder eventFolderChild in eventFolder.Folders)
            {
                AddEventFolderRecursive(node.Nodes, eventFolderChild);
            }
        }

        /// <summary>
        /// Searches only the given collection, not nested nodes, comparing Tags with ==. Returns
        /// null when nothing matches.
        /// </summary>
        private TreeNode FindFolderNode(TreeNodeCollection nodes, EventFolder eventFolder)
        {
            foreach (TreeNode node in nodes)
            {
                if (eventFolder == (EventFolder)node.Tag)
                {
                    return node;
                }
            }
            return null;
        }

        private void treeView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (FolderChanged != null)
            {
                // The as cast yields a null folder if a node's Tag is not an EventFolder.
                FolderChanged(this, new EventManager.FolderChangedEventArgs(e.Node.Tag as EventFolder));
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeView = new TreeView();
            this.SuspendLayout();
            // 
            // treeView
            // 
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.Location = new System.Drawing.Point(0, 0);
            this.treeView.Name = "treeView";
            this.treeView.Size = new System.Drawing.Size(150, 150);
            this.treeView.TabIndex = 0;
            this.treeView.AfterSelect += new TreeViewEventHandler(this.treeView_AfterSelect);
            // 
            // EventTreeBrowser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(235, 235, 235);
            this.Controls.Add(this.treeView);
            this.Name = "EventTreeBrowser";
            this.ResumeLayout(false);
        }
    }
}
