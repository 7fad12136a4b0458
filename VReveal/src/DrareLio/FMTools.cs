using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DrareLio.Shell;

namespace DrareLio
{
    /// <summary>
    /// Helpers for the folder tree, whose nodes carry a FolderData tag holding a pidl relative to
    /// the parent folder and a path.
    /// </summary>
    public class FMTools
    {
        // Retourne le ShellFolder du node
		public static void GetShellFolder(TreeNode node, ref IShellFolder shellFolder)
		{
			Const C = new Const();
			int lRes;
			IntPtr nextPIDL = IntPtr.Zero;
			IntPtr lPIDLPtr = IntPtr.Zero;
			TreeNode currentNode = node;
			List<IntPtr> nodes = new List<IntPtr>();

			//Get the parent nodes to access their relative IShellFolder interfaces
			while (currentNode.Level > 0)
			{
				nodes.Insert(0, ((FolderData)currentNode.Tag).pidl);
				currentNode = currentNode.Parent;
			}

			//Get the desktop IShellFolder interface
			Tools.GetDesktopShellFolder(ref shellFolder);

			// Binds from the desktop down one relative pidl per level; after this loop shellFolder
			// is the folder of node itself.
			for (int i = 0; i < nodes.Count; i++)
			{
				nextPIDL = nodes[i];
				Guid iidShellFolder = C.IID_IShellFolder;
				lRes = shellFolder.BindToObject(nextPIDL, IntPtr.Zero, ref iidShellFolder, out lPIDLPtr);
				// On a failed bind the loop stops and shellFolder is set to null, so no ancestor
				// folder is returned in place of the node's folder.
				if (lRes != C.S_OK) { shellFolder = null; break; }   //Error
                shellFolder = (IShellFolder)Marshal.GetTypedObjectForIUnknown(lPIDLPtr, typeof(IShellFolder));
                // The managed wrapper holds its own reference, so the raw pointer returned by
                // BindToObject is released here.
                Marshal.Release(lPIDLPtr);
			}
            nodes.Clear();		
		}

        public static bool ArePIDLsEqual(IShellFolder shf, IntPtr pidl_1, IntPtr pidl_2)
		{
			// CompareIDs returns zero when both pidls name the same item relative to shf; the low
			// word of a non-zero result gives the order.
			return shf.CompareIDs(IntPtr.Zero, pidl_1, pidl_2) == 0;
		}

		/// <summary>
		/// Frees every tagged pidl in the subtree; children of an untagged node are skipped, and
		/// the pidl fields are not reset to zero afterwards.
		/// </summary>
		public static void DisposePIDLs(TreeNodeCollection nodes)
		{
            foreach (TreeNode node in nodes)
			{
				if (node.Tag != null)
				{
					if (((FolderData)node.Tag).pidl != IntPtr.Zero) Marshal.FreeCoTaskMem(((FolderData)node.Tag).pidl);
					DisposePIDLs(node.Nodes);
				}
			}
		}

        public static string FolderPathFromTag(object tag)
        {
            // Anything that is not FolderData, including null, yields an empty path, so such nodes
            // sort first by path.
            if (tag != null && tag is FolderData)
                return ((FolderData)tag).path;
            return "";
        }

        public static void SortTreeNodesList(ref List<TreeNode> list, bool byPath)
        {
            list.Sort(delegate(TreeNode tn1, TreeNode tn2)
            {
                return byPath ?
                    FolderPathFromTag(tn1.Tag).CompareTo(FolderPathFromTag(tn2.Tag)) :
                    tn1.Text.CompareTo(tn2.Text);
            });
        }

        /// <summary>
        /// This does a recursive search through the nodes and their children
        /// and returns the first node whose folder path matches the tag's path.
        /// </summary>
        public static TreeNode FindNode(TreeNodeCollection nodes, object tag)
        {
            return FindNode(nodes, FolderPathFromTag(tag));
        }

        /// <summary>
        /// Depth-first, parent before children; an empty nodePath matches the first untagged node
        /// found.
        /// </summary>
        public static TreeNode FindNode(TreeNodeCollection nodes, string nodePath)
        {
            foreach (TreeNode tn in nodes)
            {
                if (FolderPathFromTag(tn.Tag) == nodePath)
                    return tn;

                TreeNode ret = FindNode(tn.Nodes, nodePath);
                if (ret != null)
                    return ret;
            }
            return null;
        }

    }
}
